using System;
using System.Diagnostics;

namespace Sudoku
{
	/// <summary>
	/// A simple utility class for programming by contract.
	/// 
	/// The C# compiler does not support the assert function, so the class Assert
	/// makes up for it.
	/// </summary>
	public class Assert
	{
		/// <summary>
		/// Thrown whenever an assertion fails.
		/// </summary>
		public class FailedException : ApplicationException
		{
			public FailedException(string s) : base(s)
			{
			}
		}

		/// <summary>
		/// The Test method is used for adding assertions to the code.
		/// 
		/// It takes a condition, which if it fails (or evaluates to false)
		/// and ASSERT is defined, causes a FailedException to be thrown.
		/// </summary>
		/// <param name="condition"></param>
		[Conditional("ASSERT")]
		public static void Test(bool condition)
		{
			// Because of the Conditional attribute, calls to this method are removed entirely
			// unless ASSERT is defined, so the condition expression is never evaluated in those
			// builds.
			if (condition) return;
			throw new FailedException("Assertion failed.");
		}

		/// <summary>
		/// The second Test method allows a message string to be associated
		/// with the failed assertion.
		/// 
		/// It takes a condition, which if it fails (or evaluates to false)
		/// and ASSERT is defined, causes a FailedException to be thrown.
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="message"></param>

		[Conditional("ASSERT")]
		public static void Test(bool condition, string message)
		{
			if (condition) return;
			// A null message gives "Assertion '' failed." because string concatenation treats null
			// as empty.
			throw new FailedException("Assertion '" + message + "' failed.");
		}
	}
}
