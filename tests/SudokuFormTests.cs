/*
 * Drives a shown SudokuForm as a user would. The 81 squares come in row-major order from the
 * form's private array. Typing goes through the squares' protected mouse and key handlers, and
 * buttons and menu items are clicked with PerformClick. Open and Save raise the file dialogs'
 * FileOk directly, so no system dialog appears. Boards are compared as 81-character strings with
 * '.' for an empty square. Each test gets a fresh form and temp file, and Dispose removes both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sudoku;
using Xunit;
using Assert = Xunit.Assert;

namespace SudokuAssistant.Tests
{
	/// <summary>
	/// The Sudoku window, created directly as the tests' way behind the licence check, driven
	/// through its own buttons, menu items, dialogs' events and squares' mouse and key events.
	/// </summary>
	public class SudokuFormTests : IDisposable
	{
		// A solved grid, row by row; Puzzle blanks some of its squares.
		const string Answer = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";
		const string Puzzle = "534678.12672.95348198342567.5976142342685379171392485696153728428741963534528617.";

		SudokuForm Form;
		SudokuSquare[] Squares;
		/// <summary>
		/// GetTempFileName creates the empty file at once, and Dispose deletes it.
		/// </summary>
		string TempFile = Path.GetTempFileName();

		public SudokuFormTests()
		{
			Form = new SudokuForm();
			Form.Show();
			Squares = FormDriver.Field<SudokuSquare[]>(Form, "SudokuSquares");
		}

		public void Dispose()
		{
			Form.Dispose();
			File.Delete(TempFile);
		}

		void Click(string button)
		{
			FormDriver.Field<Button>(Form, button).PerformClick();
		}

		string[] Explanations()
		{
			ListBox list = FormDriver.Field<ListBox>(Form, "InfoListBox");
			string[] lines = new string[list.Items.Count];
			list.Items.CopyTo(lines, 0);
			return lines;
		}

		void Enter(string grid)
		{
			for (int i = 0; i < 81; i++)
			{
				// Subtracting '0' turns the character '5' into 5, and '.' squares stay unset.
				if (grid[i] != '.') Squares[i].SetValue(grid[i] - '0', true);
			}
		}

		string Values()
		{
			string values = "";
			// GetValue returns 0 for an empty square.
			foreach (SudokuSquare square in Squares) values += square.GetValue() == 0 ? "." : square.GetValue().ToString();
			return values;
		}

		static void MouseDown(SudokuSquare square, MouseButtons button)
		{
			// A single click at (5, 5). The button decides what later keys do: after a left click
			// they set the value, after a right click they toggle candidates.
			FormDriver.Call(square, "OnMouseDown", new MouseEventArgs(button, 1, 5, 5, 0));
		}

		static void Key(SudokuSquare square, Keys key, char typed)
		{
			// KeyDown carries the key code and KeyPress the typed character. Delete passes '\0'
			// because it types no character.
			FormDriver.Call(square, "OnKeyDown", new KeyEventArgs(key));
			FormDriver.Call(square, "OnKeyPress", new KeyPressEventArgs(typed));
		}

		void FileOk(string dialog, string fileName)
		{
			FileDialog fileDialog = FormDriver.Field<FileDialog>(Form, dialog);
			fileDialog.FileName = fileName;
			// OnFileOk is protected, so it is called by name. The uncancelled args let the form's
			// handler run as it would after a real OK.
			FormDriver.Call(fileDialog, "OnFileOk", new CancelEventArgs());
		}

		[Fact]
		public void ClicksAndKeysSetValuesAndCandidates()
		{
			// Index 10 is row 2, column 2.
			SudokuSquare square = Squares[10];
			MouseDown(square, MouseButtons.Left);
			Key(square, Keys.D5, '5');
			Assert.Equal(5, square.GetValue());
			Assert.Equal("5", square.ValueLabel.Text);
			Key(square, Keys.NumPad7, '7');
			Assert.Equal(7, square.GetValue());
			// A letter leaves the value unchanged.
			Key(square, Keys.A, 'a');
			Assert.Equal(7, square.GetValue());
			Key(square, Keys.Delete, '\0');
			Assert.Equal(0, square.GetValue());
			Assert.Equal("", square.ValueLabel.Text);
			Key(square, Keys.D4, '4');
			Key(square, Keys.Back, '\b');
			Assert.Equal(0, square.GetValue());

			// In candidate mode, 3 and 8 are removed, leaving "1 2 4 5 6 7 9 ". A second 3
			// restores 3, and none of these keys sets a value.
			MouseDown(square, MouseButtons.Right);
			Key(square, Keys.D3, '3');
			Key(square, Keys.D8, '8');
			Assert.True(square.ChoiceIsEliminated(3));
			Assert.Equal("1 2 4 5 6 7 9 ", square.ChoicesLabel.Text);
			Key(square, Keys.D3, '3');
			Key(square, Keys.Space, ' ');
			Assert.False(square.ChoiceIsEliminated(3));
			Assert.True(square.ChoiceIsEliminated(8));
			Assert.Equal(0, square.GetValue());
		}

		[Fact]
		public void HintExplainsWithoutChangingTheSquares()
		{
			Enter(Puzzle);
			Click("HintButton");

			string[] lines = Explanations();
			Assert.Equal("Hint", lines[0]);
			Assert.Equal("A number can be removed from ", lines[2]);
			Assert.Equal(Puzzle, Values());
			// Square 6 (row 1, column 7) is blank in Puzzle and still has nine candidates, so Hint
			// eliminated nothing.
			Assert.Equal(9, Squares[6].GetChoices().ValuesRemaining());
		}

		[Fact]
		public void AutoEliminateRemovesRuledOutCandidates()
		{
			Click("AutoEliminateButton");
			Assert.Contains("No choices can be eliminated.", Explanations());

			// Square 8 shares row 1, square 72 shares column 1 and square 20 shares the minigrid.
			// Square 40, in the centre, shares none of them, so it keeps 5.
			Squares[0].SetValue(5, true);
			Click("AutoEliminateButton");
			Assert.True(Squares[8].ChoiceIsEliminated(5));
			Assert.True(Squares[72].ChoiceIsEliminated(5));
			Assert.True(Squares[20].ChoiceIsEliminated(5));
			Assert.False(Squares[40].ChoiceIsEliminated(5));
			Assert.Equal(5, Squares[0].GetValue());
			Assert.Contains("there is a 5 in Row 1.", Explanations());
		}

		[Fact]
		public void SolveOnePlacesOneValue()
		{
			Enter(Puzzle);
			Click("SolveOneButton");
			// The first Solve One only removes a candidate and places nothing.
			Assert.Equal(new string[] { "Solve One", "-----------------", "Eliminated the number 1", "from Cell 1, 7 because", "there is a 1 in Row 1.", "" }, Explanations());
			Assert.Equal(Puzzle, Values());

			// Auto Eliminate leaves 9 as the only candidate of square 6, so the next Solve One
			// places it.
			Click("AutoEliminateButton");
			Click("SolveOneButton");
			Assert.Contains("Elimination: Cell 1, 7 can only be 9.", Explanations());
			Assert.Equal(Puzzle.Replace("534678.12", "534678912"), Values());
		}

		[Fact]
		public void SolveAllSolvesAndStopsAtAConflict()
		{
			Click("SolveButton");
			// On an empty board there is nothing to solve.
			Assert.Contains("Unable to solve anything at this time.", Explanations());

			Enter(Puzzle);
			Click("SolveButton");
			Assert.Equal(Answer, Values());
			Assert.Equal("Solve All", Explanations()[0]);

			Click("ResetButton");
			// Two 5s in row 1 conflict. Both are marked red, and only one elimination is made
			// before solving stops.
			Squares[0].SetValue(5, true);
			Squares[1].SetValue(5, true);
			Click("SolveButton");
			Assert.Equal(Color.Red, Squares[0].ValueLabel.ForeColor);
			Assert.Equal(Color.Red, Squares[1].ValueLabel.ForeColor);
			Assert.Single(Array.FindAll(Explanations(), line => line.StartsWith("Eliminated")));
		}

		[Fact]
		public void ResetEmptiesTheBoardAndTheList()
		{
			Enter(Puzzle);
			Click("HintButton");
			Click("ResetButton");

			Assert.Equal(new string('.', 81), Values());
			Assert.Empty(Explanations());
			Assert.Equal(9, Squares[0].GetChoices().ValuesRemaining());
		}

		[Fact]
		public void OpenLoadsAPuzzleFile()
		{
			// Nine rows of nine squares, as SudokuXMLReader reads them: square 1 of row 1 is empty
			// with candidates 1 and 2, every other square of row 1 and of row 9 holds its column's
			// number, and the rows between are empty.
			string file = "<?xml version=\"1.0\"?>\n<Solution>\n";
			for (int row = 1; row <= 9; row++)
			{
				file += " <SolutionRow row=\"" + row + "\">\n";
				for (int column = 1; column <= 9; column++)
				{
					// Row 1 (except column 1) and row 9 hold their column number, and every other
					// square holds 0.
					int value = (row == 1 && column > 1) || row == 9 ? column : 0;
					// Choices are written in ValidChoices.ToString's form, with each number
					// followed by a space.
					string choices = row == 1 && column == 1 ? "1 2 " : "1 2 3 4 5 6 7 8 9 ";
					file += "  <SolutionColumn column=\"" + column + "\" value=\"" + value + "\" choices=\"" + choices + "\" />\n";
				}
				file += " </SolutionRow>\n";
			}
			File.WriteAllText(TempFile, file + "</Solution>\n");
			// The hint fills the list, so the test can see Open clear it.
			Click("HintButton");

			FileOk("openFileDialog1", TempFile);
			Assert.Empty(Explanations());
			Assert.Equal(".23456789" + new string('.', 63) + "123456789", Values());
			Assert.Equal("1 2 ", Squares[0].GetChoices().ToString());

			// An empty file name leaves the board as it was.
			FileOk("openFileDialog1", "");
			Assert.Equal(2, Squares[1].GetValue());
		}

		[Fact]
		public void SaveThenOpenGivesTheBoardBack()
		{
			Enter(Puzzle);
			// Removing 4 and 7 checks that candidates, and not only values, survive a save and
			// reopen.
			Squares[6].GetChoices().Eliminate(4);
			Squares[6].GetChoices().Eliminate(7);
			FileOk("saveFileDialog1", TempFile);

			XmlDocument saved = new XmlDocument();
			saved.Load(TempFile);
			Assert.Equal(9, saved.SelectNodes("/Solution/SolutionRow").Count);
			// Nine rows of nine columns make 81 squares.
			Assert.Equal(81, saved.SelectNodes("/Solution/SolutionRow/SolutionColumn").Count);

			Click("ResetButton");
			FileOk("openFileDialog1", TempFile);
			Assert.Equal(Puzzle, Values());
			Assert.Equal("1 2 3 5 6 8 9 ", Squares[6].GetChoices().ToString());
		}

		[Fact]
		public void ExitClosesTheWindow()
		{
			FormDriver.Field<MenuItem>(Form, "FileExitMenuItem").PerformClick();
			// Exit may either dispose the form or only hide it.
			Assert.True(Form.IsDisposed || !Form.Visible);
		}

		[Fact]
		public void HelpFileIsACompiledHelpFileBesideTheProgram()
		{
			string helpFile = FormDriver.Field<string>(Form, "helpFile");
			// CodeBase is a URI, so LocalPath turns it into a file path before its folder is
			// taken.
			string path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(SudokuForm).Assembly.CodeBase).LocalPath), helpFile);
			byte[] header = new byte[4];
			using (FileStream chm = File.OpenRead(path)) chm.Read(header, 0, 4);
			Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(header));

			// These items are only clicked, so any exception they throw fails the test.
			FormDriver.Field<MenuItem>(Form, "HelpContentsMenuItem").PerformClick();
			FormDriver.Field<MenuItem>(Form, "HelpIndexMenuItem").PerformClick();
		}

		[Fact]
		public void AboutBoxClosesWithItsOkButton()
		{
			DialogResult result = DialogResult.None;
			// The handler is registered first because the About box is modal: PerformClick returns
			// only after the box closes.
			FormDriver.WhenShown<AboutForm>(delegate(AboutForm about)
			{
				FormDriver.Field<Button>(about, "OKButton").PerformClick();
				result = about.DialogResult;
			});
			FormDriver.Field<MenuItem>(Form, "HelpAboutMenuItem").PerformClick();
			Assert.Equal(DialogResult.OK, result);
		}
	}
}
