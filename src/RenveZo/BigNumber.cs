/*
 * Signed integers of any length in base 36, kept as a string of digit characters 0-9 and A-Z, most
 * significant first, plus a separate sign flag. Every arithmetic operator first splits on the
 * operand signs. It then hands unsigned magnitudes to AddPositive or SubtractPositive, using the
 * comparison operators to put the larger magnitude first, and finally sets the sign and strips
 * leading zeros. Multiplication builds on a one-digit product, and division repeats
 * DividePositive, which itself counts additions. Single digits and their wrap-around carries come
 * from BigNumberDigit. The comparison operators decide by length before digits, so they rely on
 * strings already stripped of leading zeros.
 */
using System;

namespace RenveZo
{
	/// <summary>
	/// Summary description for BigNumber.
	/// </summary>
	public class BigNumber
	{
		/// <summary>
		/// Magnitude digits, most significant first, without the sign. Most methods index its first
		/// character, so it must hold at least one character whenever they run.
		/// </summary>
		private String NumberString;
		/// <summary>
		/// True for values below zero; keeping the sign only here lets the digit routines work on
		/// unsigned strings.
		/// </summary>
		private bool Negative;

		// Begin Constructors

		public BigNumber()
		{
			// The empty digit string is only a starting point: AddPositive and SubtractPositive
			// prepend digits to it, while RemoveLeadingZeros and ToString would throw on it while
			// it stays empty.
			NumberString = "";
			Negative = false;
		} // End Constructor

		/// <summary>
		/// Copies both the digits and the sign, so the new number compares and prints the same as
		/// the source.
		/// </summary>
		public BigNumber( BigNumber bigNumber )
		{
			NumberString = bigNumber.NumberString;
			Negative = bigNumber.Negative;
		}

		/// <summary>
		/// A leading '-' sets the sign and is dropped from the digits; any other string is stored
		/// as given, including lowercase letters, which digit comparisons still read as 10 to 35.
		/// An empty string throws, since its first character is read.
		/// </summary>
		public BigNumber( String numberString )
		{
			if( numberString[ 0 ] == '-' )
			{
				Negative = true;
				NumberString = numberString.Substring( 1, numberString.Length - 1 );
			}
			else
			{
				NumberString = numberString;
			}
			RemoveLeadingZeros();
		} // End Constructor

		/// <summary>
		/// Converts by finding how many base-36 digits the value needs, then peeling them off from
		/// the most significant end. For 100 the first loop stops at 36^2 = 1296, so there are two
		/// digits; 100 / 36 = 2 leaves 28, which becomes 'S', giving "2S". The value is widened to
		/// long before negation so that int.MinValue also converts. Zero skips the digit loop and
		/// becomes "0".
		/// </summary>
		public BigNumber( int number )
		{
			BigNumberDigit digit = new BigNumberDigit();
			long testNum = number;
			if( number < 0 )
			{
				Negative = true;
				testNum = testNum * -1;
			}
			else
			{
				Negative = false;
			}
			int exponent = 0;
			long exponentvalue = 1;
			// After this loop exponent is the digit count and exponentvalue is the first power of
			// 36 above the value.
			while( testNum >= exponentvalue )
			{
				exponent += 1;
				exponentvalue = exponentvalue * 36;
			}
			int countdigits = 0;
			if( exponent > 0 )
			{
				NumberString = "";
				exponent -= 1;
				// Step back to the highest power that fits, which is the place value of the
				// leading digit.
				exponentvalue = exponentvalue / 36;
				while( exponent >= 0 )
				{
					// Each quotient is below 36 because the higher places were already subtracted,
					// so it fits in one digit.
					int digitvalue = (int)( testNum / exponentvalue );
					digit.Assign( digitvalue );
					NumberString = NumberString + digit.ToString();
					testNum -= digitvalue * exponentvalue;
					exponentvalue = exponentvalue / 36;
					exponent -= 1;
					countdigits += 1;
				}
			}
			else
			{
				NumberString = "0";
			}			
		} // End Constructor

		// End Constructors
		
		// Begin Public Functions

		public BigNumber Assign( BigNumber bigNumber )
		{
			NumberString = bigNumber.NumberString;
			Negative = bigNumber.Negative;
			return this;
		} // End Function

		/// <summary>
		/// Same parsing as the string constructor, returning this so calls can be chained.
		/// </summary>
		public BigNumber Assign( String numberString )
		{
			if( numberString[ 0 ] == '-' )
			{
				Negative = true;
				NumberString = numberString.Substring( 1, numberString.Length - 1 );
			}
			else
			{
				// Needed here, unlike in the constructor, because an earlier value may have left
				// the sign set.
				Negative = false;
				NumberString = numberString;
			}
			RemoveLeadingZeros();
			return this;
		} // End Function

		/// <summary>
		/// Same conversion as the int constructor, applied to an existing object and returning
		/// this.
		/// </summary>
		public BigNumber Assign( int number )
		{
			BigNumberDigit digit = new BigNumberDigit();
			long testNum = number;
			if( number < 0 )
			{
				Negative = true;
				testNum = testNum * -1;
			}
			else
			{
				Negative = false;
			}
			int exponent = 0;
			long exponentvalue = 1;
			while( testNum >= exponentvalue )
			{
				exponent += 1;
				exponentvalue = exponentvalue * 36;
			}
			int countdigits = 0;
			if( exponent > 0 )
			{
				NumberString = "";
				exponent -= 1;
				exponentvalue = exponentvalue / 36;
				while( exponent >= 0 )
				{
					int digitvalue = (int)( testNum / exponentvalue );
					digit.Assign( digitvalue );
					NumberString = NumberString + digit.ToString();
					testNum -= digitvalue * exponentvalue;
					exponentvalue = exponentvalue / 36;
					exponent -= 1;
					countdigits += 1;
				}
			}
			else
			{
				NumberString = "0";
			}			
			return this;
		} // End Function

		// End Public Functions

		// Begin Operator Overrides

		public static BigNumber operator +( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			// Addition by sign cases. Equal signs add the magnitudes and keep the sign. Different
			// signs subtract the smaller magnitude from the larger and take the sign of the
			// larger. Equal magnitudes with different signs fall to the branches that leave the
			// sign positive, so 5 + -5 gives "0".
			BigNumber newBigNumber = new BigNumber();
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true ) //Subtraction
				{
					BigNumber tempNumber = new BigNumber();
					// Working on a copy keeps the caller's operand signed; only the copy is made
					// positive for the comparison and the subtraction.
					tempNumber.Assign( bigNumber2 );
					tempNumber.Negative = false;
					if( bigNumber1 < tempNumber) //tempnumber is larger than bg1
					{
						newBigNumber = newBigNumber.SubtractPositive( tempNumber, bigNumber1 );
						newBigNumber.Negative = true;
					}
					else
					{
						newBigNumber = newBigNumber.SubtractPositive( bigNumber1, tempNumber );
					}
				}
				else //True Addition
				{
					newBigNumber = newBigNumber.AddPositive( bigNumber1, bigNumber2 );
				}
			}
			else //bignumber1.Negative == true
			{
				BigNumber tempNumber1 = new BigNumber();
				tempNumber1.Assign( bigNumber1 );
				tempNumber1.Negative = false;
				if( bigNumber2.Negative == true )//Addition ** Re: -a1 + -a2 = -(a1 + a2)
				{
					BigNumber tempNumber2 = new BigNumber();
					tempNumber2.Assign( bigNumber2 );
					tempNumber2.Negative = false;
					newBigNumber = newBigNumber.AddPositive( tempNumber1, tempNumber2 );
					newBigNumber.Negative = true;
				}
				else //Subtraction
				{
					if( bigNumber2 < tempNumber1 ) //Answer is negative
					{
						newBigNumber = newBigNumber.SubtractPositive( tempNumber1, bigNumber2 );
						newBigNumber.Negative = true;
					}
					else//tempNumber1 is smaller than bigNumber2
					{
						newBigNumber = newBigNumber.SubtractPositive( bigNumber2, tempNumber1 );
						newBigNumber.Negative = false;
					}
				}
			}
			// SubtractPositive keeps the full length of its first argument, so zeros left at the
			// front are stripped here.
			newBigNumber.RemoveLeadingZeros();
			return newBigNumber;
		} // Operator +

		public static BigNumber operator -( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			// Subtraction reduced to the same magnitude routines. a - -b adds the magnitudes, and
			// -a - b adds them and negates. The other two cases subtract the smaller magnitude
			// from the larger and take the sign from whichever was larger. Equal magnitudes reach
			// branches that give a positive zero.
			BigNumber newBigNumber = new BigNumber();
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true )
				{
					BigNumber tempNumber = new BigNumber();
					tempNumber.Assign( bigNumber2 );
					tempNumber.Negative = false;
					newBigNumber = newBigNumber.AddPositive( bigNumber1, tempNumber );
				}
				else //bignumber2 is false
				{
					if( bigNumber1 >= bigNumber2 )
					{
						newBigNumber = newBigNumber.SubtractPositive( bigNumber1, bigNumber2 );
					}
					else
					{
						newBigNumber = newBigNumber.SubtractPositive( bigNumber2, bigNumber1 );
						newBigNumber.Negative = true;
					}
				}
			}
			else //Bignumber1.Negative == true
			{
				BigNumber tempNumber1 = new BigNumber();
				tempNumber1.Assign( bigNumber1 );
				tempNumber1.Negative = false;
				if( bigNumber2.Negative == false ) //Addition; -a - b = -(a + b)
				{
					newBigNumber = newBigNumber.AddPositive( tempNumber1, bigNumber2 );
					newBigNumber.Negative = true;
				}
				else //-a - -b = b - a
				{
					BigNumber tempNumber2 = new BigNumber();
					tempNumber2.Assign( bigNumber2 );
					tempNumber2.Negative = false;
					if( tempNumber1 > tempNumber2 )
					{
						newBigNumber = newBigNumber.SubtractPositive( tempNumber1, tempNumber2 );
						newBigNumber.Negative = true;
					}
					else
					{
						newBigNumber = newBigNumber.SubtractPositive( tempNumber2, tempNumber1 );
						newBigNumber.Negative = false;
					}
				}
			}
			newBigNumber.RemoveLeadingZeros();
			return newBigNumber;
		} // Operator -

		public static BigNumber operator *( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			// Schoolbook multiplication. Each digit of the second operand, from the least
			// significant, scales a copy of the first operand; the partial product is shifted by
			// appending exp zeros and added to the running total. For "12" * "21": 1 times "12"
			// gives "12", then 2 times "12" with one zero gives "240", and the sum is "252", that
			// is 38 * 73 = 2774.
			BigNumber newBigNumber = new BigNumber(0);
			BigNumber localMult = new BigNumber(0);
			// Both operands are stripped in place, so the caller's objects can lose leading zeros
			// as a side effect.
			bigNumber1.RemoveLeadingZeros();
			bigNumber2.RemoveLeadingZeros();
			BigNumberDigit digit2 = new BigNumberDigit(0);
			String exp = "";
			for( int i = 0; i < bigNumber2.NumberString.Length; i += 1 )
			{
				int exponent = bigNumber2.NumberString.Length - 1 - i;
				digit2.Assign( bigNumber2.NumberString[ exponent ] );
				localMult.Assign( bigNumber1 );
				// The digit product returns a new number with no sign set, so each partial product
				// is a magnitude; the sign is applied once after the loop.
				localMult *= digit2;
				// Each appended zero multiplies by 36, once per place already processed.
				localMult.NumberString += exp;
				localMult.RemoveLeadingZeros();
				newBigNumber = localMult + newBigNumber;
				exp += "0";
			}
			if( ( bigNumber1.Negative == true && bigNumber2.Negative == true ) || ( bigNumber1.Negative == false && bigNumber2.Negative == false ) )
			{
				newBigNumber.Negative = false;
			}
			else
			{
				// Mixed signs give a negative result unless the product is zero, so zero never
				// carries a minus sign here.
				newBigNumber.Negative = newBigNumber.NumberString != "0";
			}
			newBigNumber.RemoveLeadingZeros();
			return newBigNumber;
		} // Operator *

		public static BigNumber operator *( BigNumber bigNumber1, BigNumberDigit bigNumberDigit )
		{
			// Multiplies a magnitude by one digit from the least significant end, carrying between
			// places; the result has no sign set. A digit product is at most 35 * 35 = 1225, which
			// is a carry of 34 and a remainder of 1. Adding the previous carry can wrap the low
			// digit once more, so the next carry is at most 35 and still fits in one digit. For
			// "ZZ" * Z each place gives 1 with carry 34, the upper place becomes 1 + 34 = Z, and
			// the final carry Y is prepended: "YZ1".
			BigNumberDigit baseDigit = new BigNumberDigit(0);
			BigNumberDigit carryValue = new BigNumberDigit(0);
			bigNumber1.RemoveLeadingZeros();
			BigNumber localReturn = new BigNumber();
			for( int i = 0; i < bigNumber1.NumberString.Length; i += 1 )
			{
				int charMap = bigNumber1.NumberString.Length - 1 - i;
				baseDigit.Assign( bigNumber1.NumberString[ charMap ] );
				baseDigit *= bigNumberDigit;
				// Read the product's carry before the addition below, because the + operator
				// returns a new digit whose multiply carry is zero.
				int digitCarry = baseDigit.MultCarry();
				baseDigit += carryValue;
				carryValue.Assign( digitCarry );
				// Adding the old carry wrapped past 35, which adds one more to the next place.
				if( baseDigit.Carry() )
				{
					carryValue += 1;
				}
				localReturn.NumberString = baseDigit.ToString() + localReturn.NumberString;
			}
			if( carryValue > 0 )
			{
				localReturn.NumberString = carryValue.ToString() + localReturn.NumberString;
			}
			localReturn.RemoveLeadingZeros();
			return localReturn;
		}	// Operator *

		/// <summary>
		/// Long division on magnitudes. chunk starts with as many leading digits of the dividend as
		/// the divisor has. Each pass finds one quotient digit, keeps the remainder in chunk, and
		/// brings down the next dividend digit. The result is negative when the signs differ, and
		/// a zero divisor throws DivideByZeroException.
		/// </summary>
		public static BigNumber operator /( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			// valueAfterDivide is both the quotient being built and the object whose
			// DividePositive is called; that method reads only its arguments.
			BigNumber valueAfterDivide = new BigNumber(0);
			BigNumber chunk = new BigNumber(0);
			BigNumber divided = new BigNumber(0);
			bigNumber1.RemoveLeadingZeros();
			bigNumber2.RemoveLeadingZeros();
			if( bigNumber2.NumberString == "0" )
			{
				throw new DivideByZeroException();
			}
			// The divisor's sign is cleared so that DividePositive and the comparisons work on
			// magnitudes; the dividend's sign does not matter because only its digits are read.
			BigNumber divisor = new BigNumber( bigNumber2 );
			divisor.Negative = false;
			int pointer = bigNumber2.NumberString.Length;
			int endLoc = pointer;
			// A dividend shorter than the divisor skips the loop, so the quotient stays zero.
			chunk.NumberString = bigNumber1.NumberString.ToString().Substring( 0, Math.Min( pointer, bigNumber1.NumberString.Length ) );
			while( endLoc <= bigNumber1.NumberString.Length )
			{
				// chunk starts with the divisor's length, and each remainder is below the divisor
				// before one digit is added, so chunk stays below 36 times the divisor and the
				// count is a single digit. For "Z0" / "5": chunk "Z" gives 7 with remainder 0,
				// then "0" gives 0, so the quotient is "70", which is 1260 / 5 = 252.
				divided = valueAfterDivide.DividePositive( chunk, divisor );
				// Subtracting the matched multiple leaves the remainder, and the next dividend
				// digit is appended to it.
				chunk -= ( divided * divisor );
				valueAfterDivide.NumberString += divided.NumberString;
				valueAfterDivide.RemoveLeadingZeros();
				if( endLoc < bigNumber1.NumberString.Length )
				{
					chunk.NumberString += bigNumber1.NumberString[ endLoc ];
					// Stripping keeps chunk comparable by length, which the comparison operators
					// check before looking at digits.
					chunk.RemoveLeadingZeros();
				}
				endLoc += 1;
			}
			valueAfterDivide.RemoveLeadingZeros();
			valueAfterDivide.Negative = bigNumber1.Negative != bigNumber2.Negative && valueAfterDivide.NumberString != "0";
			return valueAfterDivide;
		} // Operator /

		/// <summary>
		/// Decides by sign first: a non-negative value is at least any negative one. Between two
		/// non-negatives the longer digit string wins, and equal lengths are compared digit by
		/// digit from the most significant. Between two negatives every test is reversed. Finishing
		/// the loop with no difference means the values are equal, which counts as true here.
		/// </summary>
		public static bool operator >=( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			bool equal = false;
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true )
				{
					equal = true;
				}
				else
				{
					// Check that string lengths are not different before comparing.
					if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
					{
						equal = true;
					}
					else
					{
						if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
						{
							equal = false;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 > digit2 )
								{
									equal = true;
									search = false;
								}
								else
								{
									if( digit1 < digit2 )
									{
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = true;
							}
						}
					}

				}
			}
			else
			{
				if( bigNumber2.Negative == true )
				{
					// check that string lengths are not different.
					if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
					{
						equal = true;
					}
					else
					{
						if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
						{
							equal = false;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 < digit2 )
								{
									equal = true;
									search = false;
								}
								else
								{
									if( digit2 < digit1 )
									{
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = true;
							}
						}
					}
				}
				else
				{
					equal = false;
				}
			}
			return equal;
		} // Operator >=

		/// <summary>
		/// Same structure as &gt;=, except that finishing the digit loop with no difference means
		/// equal and gives false.
		/// </summary>
		public static bool operator >( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			bool equal = false;
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true )
				{
					equal = true;
				}
				else
				{
					// Check strings for different.
					if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
					{
						equal = true;
					}
					else
					{
						if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
						{
							equal = false;
						}
						else
						{
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 > digit2 )
								{
									equal = true;
									search = false;
								}
								else
								{
									if( digit1 < digit2 )
									{
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = false;
							}
						}
					}

				}
			}
			else
			{
				if( bigNumber2.Negative == true )
				{
					// check that string lengths are not different.
					if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
					{
						equal = true;
					}
					else
					{
						if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
						{
							equal = false;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 < digit2 )
								{
									equal = true;
									search = false;
								}
								else
								{
									if( digit2 < digit1 )
									{
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = false;
							}
						}
					}
				}
				else
				{
					equal = false;
				}
			}
			return equal;
		} // Operator >

		/// <summary>
		/// Mirror of &gt;=: a non-negative value is never at most a negative one, a negative value
		/// always is at most a non-negative one, and equal values give true.
		/// </summary>
		public static bool operator <=( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			bool equal = false;
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true )
				{
					equal = false;
				}
				else
				{
					// Check that string lengths are not different before comparing.
					if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
					{
						equal = false;
					}
					else
					{
						if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
						{
							equal = true;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 > digit2 )
								{
									equal = false;
									search = false;
								}
								else
								{
									if( digit2 > digit1 )
									{
										equal = true;
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = true;
							}
						}
					}

				}
			}
			else
			{
				if( bigNumber2.Negative == true )
				{
					// check that string lengths are not different.
					if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
					{
						equal = false;
					}
					else
					{
						if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
						{
							equal = true;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 < digit2 )
								{
									equal = false;
									search = false;
								}
								else
								{
									if( digit2 < digit1 )
									{
										search = false;
										equal = true;
									}
								}
							}
							if( search == true )
							{
								equal = true;
							}
						}
					}
				}
				else
				{
					equal = true;
				}
			}
			return equal;
		} // Operator <=

		/// <summary>
		/// Mirror of &gt;, with equal values giving false.
		/// </summary>
		public static bool operator <( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			bool equal = false;
			if( bigNumber1.Negative == false )
			{
				if( bigNumber2.Negative == true )
				{
					equal = false;
				}
				else
				{
					// Check strings for different.
					if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
					{
						equal = false;
					}
					else
					{
						if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
						{
							equal = true;
						}
						else
						{
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 > digit2 )
								{
									equal = false;
									search = false;
								}
								else
								{
									if( digit2 > digit1 )
									{
										equal = true;
										search = false;
									}
								}
							}
							if( search == true )
							{
								equal = false;
							}
						}
					}

				}
			}
			else
			{
				if( bigNumber2.Negative == true )
				{
					// check that string lengths are not different.
					if( bigNumber1.NumberString.Length < bigNumber2.NumberString.Length )
					{
						equal = false;
					}
					else
					{
						if( bigNumber1.NumberString.Length > bigNumber2.NumberString.Length )
						{
							equal = true;
						}
						else
						{
							// String lengths are the same, do a comparison.
							bool search = true;
							for( int i = 0; ( search == true ) && ( i < bigNumber1.NumberString.Length ); i += 1 )
							{
								BigNumberDigit digit1 = new BigNumberDigit( bigNumber1.NumberString[ i ] );
								BigNumberDigit digit2 = new BigNumberDigit( bigNumber2.NumberString[ i ] );
								if( digit1 < digit2 )
								{
									equal = false;
									search = false;
								}
								else
								{
									if( digit2 < digit1 )
									{
										search = false;
										equal = true;
									}
								}
							}
							if( search == true )
							{
								equal = false;
							}
						}
					}
				}
				else
				{
					equal = true;
				}
			}
			return equal;
		} // Operator <

		// End Operator Overrides

		// Begin Private Functions

		private BigNumber AddPositive( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			// Adds two magnitudes place by place from the right; where the shorter one has run
			// out, its place is simply skipped. Each place starts with the carry from the previous
			// place. At most one of the two additions can wrap, since 1 + 35 wraps to 0 and 0 + 35
			// cannot, so the flag is taken from the second addition only when the first did not
			// set it. For "Z" + "1": 0 + Z = Z, Z + 1 wraps to 0 with a carry, and the final "1"
			// is prepended, giving "10".
			BigNumber localResult = new BigNumber();		// For this attempt, choose to make a result variable.
			BigNumberDigit digit = new BigNumberDigit();
			BigNumberDigit digit1 = new BigNumberDigit();
			BigNumberDigit digit2 = new BigNumberDigit();
			int number1Length = bigNumber1.NumberString.Length;
			int number2Length = bigNumber2.NumberString.Length;
			int forSize = number1Length;
			if( number2Length > number1Length )
			{
				forSize = number2Length;
			}
			bool carryFlag = false;
			for( int i = 1; i <= forSize; i += 1 )
			{
				if( carryFlag == true )
				{
					digit = digit.IntToBig(1);
				}
				else
				{
					digit = digit.IntToBig(0);
				}
				carryFlag = false;
				if( number1Length >= i )
				{
					digit1 = new BigNumberDigit( bigNumber1.NumberString[ number1Length - i ] );
					digit = digit + digit1;
					carryFlag = digit.Carry();
				}
				if( number2Length >= i )
				{
					digit2 = new BigNumberDigit( bigNumber2.NumberString[ number2Length - i ] );
					digit = digit + digit2;
					if( carryFlag == false )
					{
						carryFlag = digit.Carry();
					}
				}
				localResult.NumberString = digit.ToString() + localResult.NumberString;
			}
			if( carryFlag == true )
			{
				localResult.NumberString = "1" + localResult.NumberString;
			}
			return localResult;
		} // End function

		/// <summary>
		/// Subtracts the second magnitude from the first, which must be at least as large, because
		/// only the first operand's length is walked; callers check this with the comparison
		/// operators. Each place subtracts the digits, then the previous borrow, and only one of
		/// these can wrap. For "10" - "1": 0 - 1 wraps to Z with a borrow, then 1 - 0 - 1 = 0,
		/// giving "0Z", which callers strip to "Z".
		/// </summary>
		private BigNumber SubtractPositive( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			BigNumber localResult = new BigNumber();
			BigNumberDigit digit = new BigNumberDigit();
			BigNumberDigit digit1 = new BigNumberDigit();
			BigNumberDigit digit2 = new BigNumberDigit();
			int number1Length = bigNumber1.NumberString.Length;
			int number2Length = bigNumber2.NumberString.Length;
			int forSize = number1Length;
			bool carryFlag = false;
			bool digCarry = false;
			for( int i = 1; i <= forSize; i += 1 )
			{
				digit = digit.IntToBig( 0 );
				if( number1Length >= i )
				{
					digit1 = new BigNumberDigit( bigNumber1.NumberString[ number1Length - i ] );
					digit = digit + digit1;
				}
				if( number2Length >= i )
				{
					digit2 = new BigNumberDigit( bigNumber2.NumberString[ number2Length - i ] );
					digit = digit - digit2;
				}
				digCarry = digit.Carry();
				if( carryFlag == true )
				{
					digit -= 1;
				}
				if( digCarry == false )
				{
					digCarry = digit.Carry();
				}
				carryFlag = digCarry;
				localResult.NumberString = digit.ToString() + localResult.NumberString;
			}
			return localResult;
		} // End function
	
		/// <summary>
		/// Counts how many whole multiples of the divisor fit in the dividend by adding the divisor
		/// repeatedly until the running sum passes it. The divide operator keeps the dividend below
		/// 36 times the divisor, so the count is 0 to 35 and the returned number is one digit. A
		/// zero divisor would never pass, which is why the divide operator checks for it first.
		/// </summary>
		private BigNumber DividePositive( BigNumber bigNumber1, BigNumber bigNumber2 )
		{
			BigNumber testValue = new BigNumber( bigNumber2 );
			int divisions = 0;
			while( bigNumber1 >= testValue )
			{
				testValue += bigNumber2;
				divisions += 1;
			}
			BigNumber retValue = new BigNumber( divisions );
			return retValue;
		} // End function

		/// <summary>
		/// Drops '0' characters from the front but always keeps the last character, so zero stays
		/// "0". The string must not be empty, because its first character is read before the length
		/// is checked.
		/// </summary>
		public void RemoveLeadingZeros()
		{
			while( NumberString[ 0 ] == '0' && NumberString.Length > 1 )
			{
				NumberString = NumberString.Remove( 0, 1 );
			}
		} // End function
		
		/// <summary>
		/// Strips the stored digits before printing, so this call also changes the object, and
		/// prefixes '-' when the sign is set.
		/// </summary>
		public override String ToString()
		{
			RemoveLeadingZeros();
			if( Negative == true )
			{
				return "-" + NumberString;
			}
			return NumberString;
		} // End function

		// End Private Functions
	}	// End Class BigNumber
}	// End Namespace RenveZo
