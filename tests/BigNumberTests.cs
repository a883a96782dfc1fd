/*
 * Checks base-36 big-number arithmetic, whose digits run 0-9 then A-Z. Lower-case letters read as
 * upper case, and ToString gives upper-case digits with a leading minus for negatives. Operands
 * come in each sign combination, so a carry, borrow or sign slip shows as a different string.
 */
using System;
using RenveZo;
using Xunit;

namespace SudokuAssistant.Tests
{
	/// <summary>
	/// Base-36 arithmetic that the installation ID and the codes are made with.
	/// </summary>
	public class BigNumberTests
	{
		static BigNumber N(string digits)
		{
			return new BigNumber(digits);
		}

		[Fact]
		public void AddsWithCarriesAndSigns()
		{
			// Z is 35, and 35 + 1 = 36, which is written "10".
			Assert.Equal("10", (N("Z") + N("1")).ToString());
			// 1Z is 71, and 71 + 71 = 142 = 3×36 + 34, which is "3Y".
			Assert.Equal("3Y", (N("1Z") + N("1Z")).ToString());
			Assert.Equal("B", (N("a") + N("1")).ToString());
			Assert.Equal("-3", (N("5") + N("-8")).ToString());
			Assert.Equal("3", (N("-5") + N("8")).ToString());
			Assert.Equal("-3", (N("-8") + N("5")).ToString());
			Assert.Equal("-D", (N("-5") + N("-8")).ToString());
			Assert.Equal("0", (N("5") + N("-5")).ToString());
		}

		[Fact]
		public void SubtractsWithBorrowsAndSigns()
		{
			// 10000 is 36^4, so subtracting 1 borrows through all four zeros.
			Assert.Equal("ZZZZ", (N("10000") - N("1")).ToString());
			// 12971 − 1295 = 11676 = 9×1296 + 12, which is "90C".
			Assert.Equal("90C", (N("A0B") - N("ZZ")).ToString());
			Assert.Equal("-2", (N("3") - N("5")).ToString());
			Assert.Equal("8", (N("3") - N("-5")).ToString());
			Assert.Equal("-8", (N("-3") - N("5")).ToString());
			Assert.Equal("2", (N("-3") - N("-5")).ToString());
			Assert.Equal("-2", (N("-5") - N("-3")).ToString());
			Assert.Equal("0", (N("-5") - N("-5")).ToString());
		}

		[Fact]
		public void MultipliesWithCarriesAndSigns()
		{
			// 1295² = 1677025 = 35×36³ + 34×36² + 0×36 + 1.
			Assert.Equal("ZY01", (N("ZZ") * N("ZZ")).ToString());
			Assert.Equal("FSY9XS4FTO", (N("HELLO") * N("WORLD")).ToString());
			Assert.Equal("-36", (N("-12") * N("3")).ToString());
			Assert.Equal("6", (N("-2") * N("-3")).ToString());
			// A whole number times a single digit: 1295 × 35 = 45325, which is "YZ1".
			Assert.Equal("YZ1", (N("ZZ") * new BigNumberDigit('Z')).ToString());
		}

		[Fact]
		public void DividesDroppingTheRemainder()
		{
			Assert.Equal("ZZ", (N("ZY01") / N("ZZ")).ToString());
			Assert.Equal("1OQWV8NU", (N("HELLOWORLD") / N("ABC")).ToString());
			// 100 / 7 is 14, which is "E", and the remainder is dropped.
			Assert.Equal("E", (new BigNumber(100) / new BigNumber(7)).ToString());
			Assert.Equal("0", (N("5") / N("7")).ToString());
			Assert.Equal("0", (N("5") / N("ZZ")).ToString());
			// The quotient truncates toward zero, giving −14 rather than −15.
			Assert.Equal("-E", (new BigNumber(-100) / new BigNumber(7)).ToString());
			Assert.Equal("-E", (new BigNumber(100) / new BigNumber(-7)).ToString());
			Assert.Throws<DivideByZeroException>(() => N("5") / N("0"));
		}

		[Fact]
		public void ConvertsIntegersOfAnySizeAndReassigns()
		{
			// 60466176 is 36^5.
			Assert.Equal("100000", new BigNumber(60466176).ToString());
			// Assign returns the number itself, so calls can chain.
			Assert.Equal("ZIK0ZJ", new BigNumber().Assign(int.MaxValue).ToString());
			// Assigning also replaces the earlier negative sign.
			Assert.Equal("A", new BigNumber("-5").Assign("A").ToString());
		}

		[Fact]
		public void ComparesBySignLengthAndDigits()
		{
			Assert.True(N("100") > N("ZZ"));
			Assert.True(N("ZY") < N("ZZ"));
			// Among negatives the smaller magnitude is larger, and ZZ (1295) is below 100 (1296).
			Assert.True(N("-ZZ") > N("-100"));
			Assert.True(N("-ZZ") < N("-ZY"));
			Assert.True(N("1") > N("-Z"));
			Assert.True(N("-1") < N("1"));
			Assert.True(N("AB") >= N("AB") && N("AB") <= N("AB"));
			Assert.False(N("AB") > N("AB") || N("AB") < N("AB"));
			Assert.True(N("-AB") >= N("-AB") && N("-AB") <= N("-AB"));
			Assert.False(N("-AB") > N("-AB") || N("-AB") < N("-AB"));
			Assert.False(N("-1") >= N("0"));
			Assert.False(N("0") <= N("-1"));
		}

		[Fact]
		public void DigitsWrapWithCarryAndBorrow()
		{
			// 20 + 30 = 50 = 36 + 14, so the digit is E and Carry is set.
			BigNumberDigit sum = new BigNumberDigit(20) + new BigNumberDigit(30);
			Assert.Equal("E", sum.ToString());
			Assert.True(sum.Carry());
			// 3 − 5 wraps to 34 (Y), and Carry flags the borrow.
			BigNumberDigit difference = new BigNumberDigit(3) - new BigNumberDigit(5);
			Assert.Equal("Y", difference.ToString());
			Assert.True(difference.Carry());
			// 20 × 20 = 400 = 11×36 + 4, so the digit is 4 and MultCarry is 11.
			BigNumberDigit product = new BigNumberDigit(20) * new BigNumberDigit(20);
			Assert.Equal("4", product.ToString());
			Assert.Equal(11, product.MultCarry());
			Assert.Equal(35, new BigNumberDigit('z').CharToInt('z'));
		}
	}
}
