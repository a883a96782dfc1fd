/*
 * One base-36 digit, stored both as its character 0-9 or A-Z and as its value 0 to 35, together
 * with the carry left by the last arithmetic operation. Addition and subtraction wrap the value
 * back into range and set a flag for a carry or borrow of one. Multiplication instead keeps the
 * whole number of 36s in a separate count. Every operator returns a new digit, so BigNumber reads
 * Carry or MultCarry on the result straight after each operation.
 */
using System;

namespace RenveZo
{
	/// <summary>
	/// Summary description for BigNumberDigit.
	/// </summary>
	public class BigNumberDigit
	{
		/// <summary>
		/// Character and value are set together by the constructors and Assign, each derived from
		/// the other.
		/// </summary>
		private char DigitChar;
		private int	 DigitValue;
		/// <summary>
		/// Set by + and - when the result wrapped; the constructors and Assign clear it.
		/// </summary>
		private bool CarryFlag;
		/// <summary>
		/// How many 36s the last multiplication overflowed; for two digits this is 0 to 34.
		/// </summary>
		private int  CarryValue;

		// Public Constructors

		public BigNumberDigit()
		{
			DigitChar = '0';
			DigitValue = 0;
			CarryFlag = false;
		} // End Constructor

		/// <summary>
		/// Goes through the character and back, so a value outside 0 to 35 becomes '0' with value
		/// 0.
		/// </summary>
		public BigNumberDigit( int digit )
		{
			DigitChar	= IntToChar( digit );
			DigitValue	= CharToInt( DigitChar );
			CarryFlag	= false;
		} // End Constructor

		public BigNumberDigit( BigNumberDigit bigNumberdigit )
		{
			DigitChar		= bigNumberdigit.DigitChar;
			DigitValue		= bigNumberdigit.DigitValue;
			CarryFlag		= bigNumberdigit.CarryFlag;
		} // End Constructor

		/// <summary>
		/// Value first, then character, which upper-cases letters: 'a' and 'A' both give value 10
		/// and character 'A'. Any other non-digit character becomes 0.
		/// </summary>
		public BigNumberDigit( Char numberChar )
		{
			DigitValue = CharToInt( numberChar );
			DigitChar = IntToChar( DigitValue );
			CarryFlag	= false;
		} // End Constructor

		// End Public Constructors

		// Begin Public Funcions

		public BigNumberDigit Assign( int digit )
		{
			DigitChar	= IntToChar( digit );
			DigitValue	= CharToInt( DigitChar );
			CarryFlag	= false;
			return this;
		} // End Public Function

		public BigNumberDigit Assign( char numberChar )
		{
			DigitValue	= CharToInt( numberChar );
			DigitChar	= IntToChar( DigitValue );
			CarryFlag	= false;
			return this;
		} // End Public Function

		// End Public Functions

		// Begin Public Operator Overrides

		public static BigNumberDigit operator +( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			// Sums the values. A result above 35 has 36 removed and sets the carry, so 20 + 20
			// gives 4 with a carry. Only one 36 is removed, so sums up to 71 come out right.
			BigNumberDigit localResult;
			bool localCarry = false;
			int localValue = digit1.DigitValue + digit2.DigitValue;
			if( localValue > 35 )
			{
				localValue = localValue - 36;
				localCarry = true;
			}
			localResult = new BigNumberDigit( localValue );
			localResult.CarryFlag = localCarry;
			return localResult;
		} // End Operator +

		/// <summary>
		/// Digit plus an int, used by BigNumber to add a carry, with the same single wrap.
		/// </summary>
		public static BigNumberDigit operator +( BigNumberDigit digit1, int digit2 )
		{
			BigNumberDigit localResult;
			bool localCarry = false;
			int localValue = digit1.DigitValue + digit2;
			if( localValue > 35 )
			{
				localValue = localValue - 36;
				localCarry = true;
			}
			localResult = new BigNumberDigit( localValue );
			localResult.CarryFlag = localCarry;
			return localResult;
		} // End Operator +

		public static BigNumberDigit operator -( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			// A difference below zero gets 36 added and sets the flag as a borrow: 3 - 5 gives 34
			// with a borrow.
			BigNumberDigit localResult;
			bool localCarry = false;
			int localValue = digit1.DigitValue - digit2.DigitValue;
			if( localValue < 0 )
			{
				localValue = localValue + 36;
				localCarry = true;
			}
			localResult = new BigNumberDigit( localValue );
			localResult.CarryFlag = localCarry;
			return localResult;
		} // End Operator -

		public static BigNumberDigit operator -( BigNumberDigit digit1, int digit2 )
		{
			BigNumberDigit localResult;
			bool localCarry = false;
			int localValue = digit1.DigitValue - digit2;
			if( localValue < 0 )
			{
				localValue = localValue + 36;
				localCarry = true;
			}
			localResult = new BigNumberDigit( localValue );
			localResult.CarryFlag = localCarry;
			return localResult;
		} // End Operator -

		public static BigNumberDigit operator *( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			BigNumberDigit localResult;
			// Splits the product into a remainder digit and a count of 36s: 20 * 20 = 400 gives
			// digit 4 and CarryValue 11. The wrap flag stays false.
			int multValue = digit1.DigitValue * digit2.DigitValue;
			int mult36 = multValue / 36;
			multValue = multValue - ( mult36 * 36 );    //Gets remainder of multValue/36
			localResult = new BigNumberDigit( multValue );
			localResult.CarryValue = mult36;
			return localResult;
		} // End Operator *

		/// <summary>
		/// All comparisons look only at the numeric value, so 'a' and 'A' compare equal.
		/// </summary>
		public static bool operator >( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) > ( digit2.DigitValue ) )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator >

		public static bool operator >( BigNumberDigit digit1, int digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) > digit2 )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator >

		public static bool operator <( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) < ( digit2.DigitValue ) )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator <

		public static bool operator <( BigNumberDigit digit1, int digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) < digit2 )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator <

		public static bool operator <=( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) <= ( digit2.DigitValue ) )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator <=

		public static bool operator <=( BigNumberDigit digit1, int digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) <= digit2 )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator <=

		public static bool operator >=( BigNumberDigit digit1, BigNumberDigit digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) >= ( digit2.DigitValue ) )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator >=

		public static bool operator >=( BigNumberDigit digit1, int digit2 )
		{
			bool retValue = false;
			if( ( digit1.DigitValue ) >= digit2 )
			{
				retValue = true;
			}
			return retValue;
		} // End Operator >=

		// End Public Operator Overrides

		// Begin Public Functions

		public override String ToString()
		{
			String retVal = new String( DigitChar, 1 );
			return retVal;
		} // End Public Function

		/// <summary>
		/// Maps '0'-'9' to 0-9 and letters of either case to 10-35 by subtracting a fixed character
		/// code: 'a' minus 'W' and 'A' minus '7' both give 10. Anything else maps to 0.
		/// </summary>
		public int CharToInt( char digitChar )
		{
			int localInt = Convert.ToInt32( digitChar );
			int retVal = 0;
			if( localInt >= 48 && localInt <= 57 )
			{
				retVal = localInt - Convert.ToInt32( '0' );
			}
			else
			{
				if( localInt >= 97 && localInt <= 122 )
				{
					retVal = localInt - Convert.ToInt32( 'W' );
				}
				else
				{
					if( localInt >= 65 && localInt <= 90 )
					{
						retVal = localInt - Convert.ToInt32( '7' );
					}
					else
					{
						retVal = 0;
					}
				}
			}
			return retVal;
		} // End Public Function

		/// <summary>
		/// Letters always come out upper-case, and values outside 0 to 35 become '0'.
		/// </summary>
		public char IntToChar( int digitValue )
		{
			char retVal = '0';
			if( digitValue >= 0 && digitValue <= 9 )
			{
				retVal = Convert.ToString( digitValue )[ 0 ];
			}
			else
			{
				if( digitValue >= 10 && digitValue <= 35 )
				{
					retVal = Convert.ToChar( digitValue - 10 + 65 );
				}
				else
				{
					retVal = '0';
				}
			}
			return retVal;
		} // End Public Function

		/// <summary>
		/// Ignores this instance and returns a new digit, so callers use it only as a factory.
		/// </summary>
		public BigNumberDigit IntToBig( int digitValue )
		{
			BigNumberDigit retDig = new BigNumberDigit( digitValue );
			return retDig;
		} // End Public Function

		public bool Carry()
		{
			return CarryFlag;
		} // End Public Function

		public int MultCarry()
		{
			return CarryValue;
		} // End Public Function

			//End Public Functions
	}	// End Class
} // End Namespace RenveZo
