using Sudoku;
using Xunit;
using Assert = Xunit.Assert;

namespace SudokuAssistant.Tests
{
	/// <summary>
	/// The solving techniques and rules behind the Sudoku window's buttons, on a SudokuGrid whose
	/// squares all start with nine candidates.
	/// </summary>
	public class SudokuRulesTests
	{
		SudokuGrid Grid = new SudokuGrid();

		/// <summary>
		/// Removes number from the candidates of the squares (row, column) pairs name.
		/// </summary>
		void Eliminate(int number, params int[] squares)
		{
			for (int i = 0; i < squares.Length; i += 2)
			{
				ValidChoices choices = Grid.GetChoices(squares[i], squares[i + 1]);
				choices.Eliminate(number);
				Grid.SetChoices(squares[i], squares[i + 1], choices);
			}
		}

		string[] SolveOne()
		{
			Grid.Solve(false, false);
			return (string[])Grid.GetExplanationList().ToArray(typeof(string));
		}

		[Fact]
		public void SoleSurvivorPlacesTheOnlySquareForANumber()
		{
			Eliminate(3, 0, 0, 0, 1, 0, 2, 0, 3, 0, 5, 0, 6, 0, 7, 0, 8);

			string[] explanation = SolveOne();
			Assert.Equal(3, Grid.GetValue(0, 4));
			Assert.Contains("cell in Row 1 that can be 3.", explanation);
		}

		[Fact]
		public void HiddenPairsAndTriplesKeepOnlyTheirNumbers()
		{
			for (int number = 1; number <= 2; number++)
			{
				Eliminate(number, 0, 2, 0, 3, 0, 4, 0, 5, 0, 6, 0, 7, 0, 8);
			}
			Assert.Contains("Twins: Found 1 & 2 in row 1", SolveOne());
			Assert.Equal("1 2 ", Grid.GetChoices(0, 0).ToString());
			Assert.Equal("1 2 ", Grid.GetChoices(0, 1).ToString());
			Assert.Equal("3 4 5 6 7 8 9 ", Grid.GetChoices(0, 2).ToString());

			Grid.Clear();
			for (int number = 4; number <= 6; number++)
			{
				Eliminate(number, 0, 1, 0, 2, 1, 0, 1, 2, 2, 0, 2, 1);
			}
			Assert.Contains("Triplets: Found 4, 5, & 6 in Minigrid 1", SolveOne());
			Assert.Equal("4 5 6 ", Grid.GetChoices(1, 1).ToString());
			Assert.Equal("1 2 3 7 8 9 ", Grid.GetChoices(1, 2).ToString());
		}

		[Fact]
		public void PointingTripletsClearTheirMinigridOrTheirLine()
		{
			// 5 can go only in the top row of minigrid 1 within row 1, so the rest of the
			// minigrid loses it.
			Eliminate(5, 0, 3, 0, 4, 0, 5, 0, 6, 0, 7, 0, 8);
			Assert.Contains("Removing 5 from same minigrid", SolveOne());
			Assert.True(Grid.GetChoices(1, 0).IsEliminated(5));
			Assert.True(Grid.GetChoices(2, 2).IsEliminated(5));
			Assert.False(Grid.GetChoices(0, 0).IsEliminated(5));
			Assert.False(Grid.GetChoices(3, 0).IsEliminated(5));

			// 5 can go only in the left column of minigrid 1, so the rest of column 1 loses it.
			Grid.Clear();
			Eliminate(5, 0, 1, 0, 2, 1, 1, 1, 2, 2, 1, 2, 2);
			Assert.Contains("Removing 5 from same column", SolveOne());
			Assert.True(Grid.GetChoices(3, 0).IsEliminated(5));
			Assert.True(Grid.GetChoices(8, 0).IsEliminated(5));
			Assert.False(Grid.GetChoices(0, 0).IsEliminated(5));
			Assert.False(Grid.GetChoices(3, 1).IsEliminated(5));
		}

		[Fact]
		public void RepeatedValuesInAColumnOrMinigridAreInvalid()
		{
			Grid.SetValue(0, 4, 7);
			Grid.SetValue(8, 4, 7);
			Grid.SetValue(3, 0, 2);
			Grid.SetValue(5, 2, 2);
			Grid.SetValue(4, 8, 7);
			Grid.AutoEliminate();

			Assert.False(Grid.IsValid(0, 4));
			Assert.False(Grid.IsValid(8, 4));
			Assert.False(Grid.IsValid(3, 0));
			Assert.False(Grid.IsValid(5, 2));
			Assert.True(Grid.IsValid(4, 8));
		}

		[Fact]
		public void ChoicesListAndCombineTheNumbersLeft()
		{
			Assert.Equal("1, 3, & 7", new ValidChoices("1 3 7").ListValuesRemaining());
			Assert.Equal("2 & 4", new ValidChoices("2 4").ListValuesRemaining());
			Assert.Equal("5", new ValidChoices("5").ListValuesRemaining());
			Assert.Equal("", new ValidChoices("").ListValuesRemaining());

			ValidChoices choices = new ValidChoices("1 2 3 4");
			choices.Eliminate(new ValidChoices("3 4 5"));
			Assert.Equal("1 2 ", choices.ToString());
			choices.Restore(new ValidChoices("4 9"));
			Assert.Equal("1 2 4 9 ", choices.ToString());
		}
	}
}
