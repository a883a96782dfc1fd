using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sudoku
{
	/// <summary>
	/// A single square of the puzzle grid, showing either its value or its choices.
	/// </summary>
	public class SudokuSquare : System.Windows.Forms.UserControl
	{
		// Color definitions for setting the background color of choices/squares
		private Color BACKGROUND_COLOR_HIGHLIGHTED_CHOICES;
		private Color BACKGROUND_COLOR_NORMAL;
		private Color BACKGROUND_COLOR_HIGHLIGHTED_VALUE;

		/// <summary>
		/// Each square contains a control that can hold characters.
		/// In the original implementation, the user could directly modify
		/// the control for data entry. In the current implementation, the
		/// user never accesses the control directly. The Value variable
		/// describes the value in the square.
		/// </summary>
		private TextBox ValueTextBox;

		/// <summary>
		/// Starts true and is only changed through SetValue. Clearing to 0 resets it to true, so an
		/// empty square is never shown in red.
		/// </summary>
		private bool IsValid;			// The value in the square may not be valid,
										// such as when a duplicate is entered.

		public Label ChoicesLabel;		// the label for containing the list of possible valid choices.
		public Label ValueLabel;		// The label when the user sets the value of the square.
		/// <summary>
		/// 0 means no value. Otherwise it holds 1 to 9, which SetValue and the text handler
		/// enforce.
		/// </summary>
		public int Value;				// stores the value to be created when the user clicks on the square.
		private ValidChoices Choices;	// the Choices structure contains the list of possible choices.

		/// <summary>
		/// Set by KeyDown and read by KeyPress, which the platform raises after KeyDown for the
		/// same key.
		/// </summary>
		private bool NumberEntered;		// used to determine if the user actually entered a legal number
		/// <summary>
		/// Tracks which label is in front, because SendToBack alone gives no way to ask which view
		/// is visible.
		/// </summary>
		private bool DisplayingChoices; // used to determine if the ChoicesLabel or the ValueLabel is displayed.

		private System.ComponentModel.Container components = null;

			
		/// <summary>
		/// To begin with, each square displays the choices until the user
		/// enters a valid number. The user can enter a valid number either by
		/// typing it on the keyboard after selecting the square, or she can
		/// click the right button on the squre to highlight the choices.
		/// </summary>
		public SudokuSquare()
		{
			InitializeComponent();

			// Initializes the color values
			BACKGROUND_COLOR_HIGHLIGHTED_CHOICES	= Color.LightBlue;
			BACKGROUND_COLOR_NORMAL					= Color.Ivory;
			BACKGROUND_COLOR_HIGHLIGHTED_VALUE		= Color.LightGreen;

			// turns off the context menu.
			ValueLabel.ContextMenu = new ContextMenu();

			Value = 0; // No value has been created
			IsValid = true; // Has no relevance until the user changes it.

			Choices = new ValidChoices(); // Create a new default list of valid choices
			// Both labels stay visible and overlap at (0, 0). The view is chosen purely by
			// z-order, so sending ValueLabel back starts the square in the choices view.
			ValueLabel.SendToBack();
			ValueLabel.Visible = true;
			ValueLabel.ForeColor = Color.Black;

			ChoicesLabel.BackColor = BACKGROUND_COLOR_NORMAL;
			ChoicesLabel.Visible = true;
			NumberEntered = false;
			DisplayingChoices = true;

			ValueLabel.BackColor = BACKGROUND_COLOR_NORMAL;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ValueTextBox = new System.Windows.Forms.TextBox();
			this.ChoicesLabel = new System.Windows.Forms.Label();
			this.ValueLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ValueTextBox
			// 
			this.ValueTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ValueTextBox.Location = new System.Drawing.Point(42, 42);
			this.ValueTextBox.Name = "ValueTextBox";
			this.ValueTextBox.Size = new System.Drawing.Size(40, 40);
			this.ValueTextBox.TabIndex = 2;
			this.ValueTextBox.Text = "";
			this.ValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ValueTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SudokuSquare_KeyDown);
			this.ValueTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox_MouseDown);
			this.ValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SudokuSquare_KeyPress);
			this.ValueTextBox.TextChanged += new System.EventHandler(this.ValueTextBox_TextChanged);
			// 
			// ChoicesLabel
			// 
			this.ChoicesLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ChoicesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ChoicesLabel.Location = new System.Drawing.Point(0, 0);
			this.ChoicesLabel.Name = "ChoicesLabel";
			this.ChoicesLabel.Size = new System.Drawing.Size(40, 40);
			this.ChoicesLabel.TabIndex = 1;
			this.ChoicesLabel.Text = "1 2 3 4 5 6 7 8 9";
			this.ChoicesLabel.Validating += new System.ComponentModel.CancelEventHandler(this.ChoicesLabel_Validating);
			this.ChoicesLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChoicesLabel_MouseDown);
			// 
			// ValueLabel
			// 
			this.ValueLabel.BackColor = System.Drawing.Color.White;
			this.ValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ValueLabel.Location = new System.Drawing.Point(0, 0);
			this.ValueLabel.Name = "ValueLabel";
			this.ValueLabel.Size = new System.Drawing.Size(40, 40);
			this.ValueLabel.TabIndex = 3;
			this.ValueLabel.Text = "";
			this.ValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ValueLabel.Validating += new System.ComponentModel.CancelEventHandler(this.ValueLabel_Validating);
			this.ValueLabel.TextChanged += new System.EventHandler(this.ValueTextBox_TextChanged);
			this.ValueLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ValueTextBox_MouseDown);
			// 
			// SudokuSquare
			// 
			this.Controls.Add(this.ValueLabel);
			this.Controls.Add(this.ChoicesLabel);
			this.Controls.Add(this.ValueTextBox);
			this.Name = "SudokuSquare";
			this.Size = new System.Drawing.Size(42, 42);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SudokuSquare_KeyPress);
			this.Load += new System.EventHandler(this.SudokuSquare_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SudokuSquare_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SudokuSquare_MouseDown);
			this.ResumeLayout(false);
		}
		#endregion

		private void SudokuSquare_Load(object sender, System.EventArgs e)
		{
			// Nothing special happens on the loading of a square.
		}

		/// <summary>
		/// The SudokuSquare class is a derived class from the base
		/// UserControl class. It has two user options; the value or
		/// the choice, which are selected with the left and right mouse
		/// buttons, respectively.
		/// </summary>
		private void ValueTextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: 
					// Refreshing the parent lets it clear highlights on other squares before this
					// one is highlighted. Swapping the order would wipe out the new highlight.
					this.Parent.Refresh();	// The form must refresh its display in order to
											// remove the highlighting for the highlighted squares.
					ShowValue();	// The square must switch to displaying the value.
					// This must come after ShowValue, because ShowValue does not set a color.
					// Reversing the order would leave the label unhighlighted.
					ValueLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_VALUE;
					break;
				case MouseButtons.Right:
					this.Parent.Refresh();	// The form must refresh its display in order to
											// remove the highlighting for the highlighted squares.
					ShowChoice();	// The square must switch to displaying the choices.
					// This must come after ShowChoice, which resets ChoicesLabel to the normal
					// color. Done earlier, the highlight would be overwritten.
					ChoicesLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_CHOICES;
					break;
			}
			// Focus is needed so that the next digit key goes to this square's KeyDown and
			// KeyPress handlers.
			this.Focus();			// Make sure that the square that was just clicked
									// has keyboard focus.
			Invalidate();			// Force the control to update its graphic display.
		}

		/// <summary>
		/// The SudokuSquare class is a derived class from the base
		/// UserControl class. It has two user options; the value or
		/// the choice, which are selected with the left and right mouse
		/// buttons, respectively.
		/// </summary>
		private void ChoicesLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: 
					this.Parent.Refresh();	// The form must refresh its display in order to
											// remove the highlighting for the highlighted squares.
					ShowValue(); // The square must switch to showing the value
					ValueLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_VALUE;
					break;
				case MouseButtons.Right:
					this.Parent.Refresh();	// The form must refresh its display in order to
											// remove the highlighting for the highlighted squares.
					ShowChoice();	// The square must switch to displaying the choices.
					// As in the other mouse handlers, the highlight has to follow ShowChoice or
					// ShowChoice would reset it.
					ChoicesLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_CHOICES;
					break;
			}
			this.Focus();			// Make sure that the square that was just clicked
									// has keyboard focus.
			Invalidate();			// Force the control to update its graphic display.
		}

		/// <summary>
		/// The SudokuSquare class is a derived class from the base
		/// UserControl class. It has two user options; the value or
		/// the choice, which are selected with the left and right mouse
		/// buttons, respectively.
		/// </summary>
		private void SudokuSquare_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left: // The form must refresh its display in order to
										// remove the highlighting for the highlighted squares.
					this.Parent.Refresh();
					ShowValue();
					ValueLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_VALUE;
					break;
				case MouseButtons.Right: // The form must refresh its display in order to
										 // remove the highlighting for the highlighted squares.
					this.Parent.Refresh();
					ShowChoice(); // The square must switch to displaying the choices.
					// As in the other mouse handlers, the highlight has to follow ShowChoice or
					// ShowChoice would reset it.
					ChoicesLabel.BackColor = BACKGROUND_COLOR_HIGHLIGHTED_CHOICES;
					break;
			}
			this.Focus();			// Make sure that the square that was just clicked
									// has keyboard focus.
			Invalidate();			// Force the control to update its graphic display.
		}

		/// <summary>
		/// This method sets the display to show the ChoicesLabel,
		/// which is the label that shows the current possible
		/// numbers that are candidates for that square.
		/// </summary>
		public void ShowChoice()
		{
			this.ValueLabel.SendToBack();
			this.DisplayingChoices = true;
			this.ChoicesLabel.BackColor = BACKGROUND_COLOR_NORMAL;
		}

		/// <summary>
		/// This method is used in response to the form's refresh.
		/// Since a form refresh normally only updates squares that
		/// need visual refreshing, this method is need to clear those
		/// squares that were not refreshed but that need clearing of
		/// the colored backgrounds.
		/// </summary>
		public void ClearBackColor()
		{
			// Only highlight colors are reset, so a background set on purpose for any other reason
			// is kept.
			if (this.ChoicesLabel.BackColor == BACKGROUND_COLOR_HIGHLIGHTED_CHOICES)
			{
				this.ChoicesLabel.BackColor = BACKGROUND_COLOR_NORMAL;
			}
			if (this.ValueLabel.BackColor == BACKGROUND_COLOR_HIGHLIGHTED_VALUE)
			{
				this.ValueLabel.BackColor = BACKGROUND_COLOR_NORMAL;
			}
		}

		/// <summary>
		/// This method sets the display to show the ValueLabel,
		/// which has the number that is used either as input or as the
		/// calculated value of the cell.
		/// </summary>
		public void ShowValue()
		{
			this.ChoicesLabel.SendToBack();
			this.DisplayingChoices = false;
		}

		/// <summary>
		/// This method sets the display to show the ValueLabel if the
		/// label is not empty, showing the ChoicesLabel otherwise. Used
		/// when the user sets a value of the cell.
		/// </summary>
		public void ShowValueIfPresent()
		{
			// An empty label falls back to the choices view, so a cleared square never shows a
			// blank value.
			if (this.ValueLabel.Text != "") this.ShowValue();
			else this.ShowChoice();
		}

		/// <summary>
		/// This method sets the value for the square. Checks
		/// that the new value is between 1 and 9. It also takes
		/// a paramter that determines if the value is valid or not
		/// in terms of the puzzle.
		/// </summary>
		/// <param name="newValue"></param>
		/// <param name="isValid"></param>
		public void SetValue(int newValue, bool isValid)
		{
			// Values outside 1 to 9, other than 0, are ignored and leave the square unchanged. For
			// example, SetValue(12, false) does nothing.
			if (newValue >= 1 && newValue <= ValidChoices.MAX_NUMBERS)
			{
				//Set the new Value only if its valid.
				if(newValue != Value)
				{
					Value = newValue;
					this.ValueLabel.Text = newValue.ToString();
				}
				// The color changes only when validity flips, which avoids needless repaints when
				// the same state is set again.
				if(isValid != IsValid)
				{
					IsValid = isValid;
					
					if(IsValid==true)
					{
						//When the square is valid, the text is black
						this.ValueLabel.ForeColor = Color.Black; //Sets the font color
					}
					else
					{
						//When the square is invalid, the text is red
						this.ValueLabel.ForeColor = Color.Red; 
					}
				}
            }
			// 0 clears the square and always returns it to valid black text, whatever isValid
			// says.
			if(newValue==0)
			{
				Value = 0;
				this.ValueLabel.Text = "";
				this.IsValid = true; //It is empty, so default validation should be true
				this.ValueLabel.ForeColor = Color.Black; //Sets the font color
			}
		}

		/// <summary>
		/// This method clears the value of the square.
		/// </summary>
		public void ClearValue()
		{
			// Unlike SetValue(0, ...), this leaves IsValid and the text color as they were, so an
			// invalid square that is cleared and then given a new value keeps its red color.
			Value = 0;
			this.ValueLabel.Text = "";
			this.ValueLabel.BackColor = BACKGROUND_COLOR_NORMAL;
		}

		/// <summary>
		/// This method returns the stored value for the square.
		/// </summary>
		/// <returns></returns>
		public int GetValue()
		{
			return Value;
		}

		/// <summary>
		/// If the value of the text is changed by the user, make sure that
		/// it is a valid number. Otherwise, reset.
		/// </summary>
		private void ValueTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// try to convert the value of the string into a number between 1 and 9.
			// If we succeed, store the number as the value of this square.
			// else if text remains, select the label;
			// otherwise set the Value to 0.

			int newNumber = 0;

			try
			{
				// This parses ValueLabel and not ValueTextBox, because the handler is wired to
				// both controls' TextChanged. Non-numeric or empty text throws, is swallowed, and
				// leaves newNumber at 0.
				newNumber = Convert.ToInt16(ValueLabel.Text);
			}
			catch
			{
				// do nothing
			}

			if (newNumber >= 1 && newNumber <= ValidChoices.MAX_NUMBERS)
			{
				Value = newNumber;
				// Setting the text to the same string does not raise TextChanged again, so this
				// does not recurse. For example, "05" is normalized to "5" and raises the handler
				// once more.
				ValueLabel.Text = newNumber.ToString();
				return;
			}
			else
			{
				if (ValueLabel.Text.Length > 0)
				{
					// Text that is neither empty nor 1 to 9 keeps the previous Value.
					ValueLabel.Select();
				}
				else
				{
					Value = 0;
				}
			}
		}

		/// <summary>
		/// This method takes a set of valid choices and stores
		/// them in the Choices data structure.
		/// </summary>
		public void SetChoices(ValidChoices choices)
		{
			// The reference is stored, not copied, so later changes by the caller show up in this
			// square and the other way round. Use the ValidChoices copy constructor to keep them
			// apart.
			Choices = choices;
			UpdateChoiceDisplay();
		}

		/// <summary>
		/// This method returns the current set of valid choices
		/// stored in the Sudoku square.
		/// </summary>
		/// <returns></returns>
		public ValidChoices GetChoices()
		{
			return Choices;
		}

		/// <summary>
		/// This method resets the valid choices of the square
		/// back to the state when the square was initially
		/// created.
		/// </summary>
		public void ResetChoices()
		{
			// ChoicesLabel is rewritten here directly because Reset itself does not refresh the
			// display.
			ChoicesLabel.Text = "1 2 3 4 5 6 7 8 9";
			Choices.Reset();
		}

		/// <summary>
		/// This method is used to eliminate one choice
		/// fromt he possible set of choices.
		/// </summary>
		/// <param name="number"></param>
		public void EliminateChoice(int number)
		{
			// The display is not refreshed here. Callers must call UpdateChoiceDisplay afterwards.
			// The number must be 1 to 9, or indexing throws.
			Choices.Eliminate(number);
		}

		/// <summary>
		/// This method is used restore one choice to
		/// the set of possible choices.
		/// </summary>
		/// <param name="number"></param>
		public void RestoreChoice(int number)
		{
			Choices.Restore(number);
		}

		/// <summary>
		/// This method is used to determine if the square has the desired
		/// number eliminated from the set of valid moves.
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
		public bool ChoiceIsEliminated(int number)
		{
			return(Choices.IsEliminated(number));
		}

		/// <summary>
		/// This method, called internally by the SudokuSquare class, is
		/// used to reconstruct the set of numbers that the square is allowed
		/// to have.
		/// </summary>
		public void UpdateChoiceDisplay()
		{
			ChoicesLabel.Text = "";
			// The result is built from scratch in ascending order with a trailing space. For
			// example, with 2 and 5 eliminated the label reads "1 3 4 6 7 8 9 ".
			for (int i = 1; i <= ValidChoices.MAX_NUMBERS; i++)
			{
				if (!Choices.IsEliminated(i))
				{
					ChoicesLabel.Text = ChoicesLabel.Text + i.ToString() + " ";
				}
			}
		}

		/// <summary>
		/// Also see the SudokuSquare_KeyPress method. When the user
		/// enters a key, the KeyDown method is called before the
		/// KeyPress method. Since the KeyDown method allows control
		/// keys to be passed through, we need to determine if the user
		/// entered a number first. The use of the NumberEntered variable
		/// is a sort of 'poor-man's' event to label when the user has
		/// actually entered a number.
		/// </summary>
		private void SudokuSquare_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// True means the key was neither a digit key nor Delete or Backspace, which blocks
			// KeyPress from acting on it.
			bool someKeyWasPressed = false;

			// if the user pressed a number from the top keypad, we are happy with the
			// input as long as the input is between 1 and 9.

			if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) // the user did not type a number from the top keypad
			{
				// Then if the user pressed a number from the right keypad, we are happy
				// with the input as long as the input is between 1 and 9.
				if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
				{
					// Then if the user pressed a delete key or a backspace key,
					// we erase any changes and set everything back to the
					// original default values
					if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
					{
						// Throw away any input and restore back to default setting
						SetValue(0, true);
					}
					else
					{
						// Neither of the previous options
						someKeyWasPressed = true;
					}
				}
			}

			// Delete and Backspace also leave NumberEntered true. Their KeyPress characters do not
			// parse as digits, so they end up as value 0.
			NumberEntered = !someKeyWasPressed;
		}

		/// <summary>
		/// Note that only the actual numbers are allowed to be passed
		/// through like this. This function is used to determine if the user
		/// clicked the button to remove a choice or if she changed the value
		/// of the cell.
		/// </summary>
		private void SudokuSquare_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int value = 0;

			if (NumberEntered) // it has been indicated that she did enter a number
			{
				String keyString = e.KeyChar.ToString();
				try
				{
					// KeyChar is a single character, so only "0" to "9" parse. Anything else
					// throws and becomes 0.
					value = Convert.ToInt32(keyString);
				}
				catch
				{
					value = 0;
				}

				if (DisplayingChoices) // if the user wishes to edit choices,
				{
					// In the choices view, a digit toggles that candidate. Pressing the same digit
					// twice restores it.
					if (value != 0)
					{
						Choices.Toggle(value);
					}
					// Handled is set even for 0, so no digit character reaches the TextBox while
					// choices are shown.
					UpdateChoiceDisplay();
					e.Handled = true;
				}
				else
				{
					if (value != 0) // if the user entered a valid number,
					{
						SetValue(value, true);
						e.Handled = true;
					}
				}
			}
		}

		private void ChoicesLabel_Validating(Object sender, CancelEventArgs e)
		{
			ChoicesLabel.BackColor = BACKGROUND_COLOR_NORMAL;
		}

		private void ValueLabel_Validating(Object sender, CancelEventArgs e)
		{
			ValueLabel.BackColor = BACKGROUND_COLOR_NORMAL;
		}
	}

	/// <summary>
	/// The ValidChoices class allows the user to create a set of the digits
	/// from 1 to 9 and manipulate their membership in the set by adding/removing
	/// numbers from a list of eliminations. Initially, no numbers are eliminated,
	/// which means that all numbers from 1 to 9 are possible valid choices.
	/// </summary>
	public class ValidChoices
	{
		/// <summary>
		/// The ValidChoices methods take numbers from 1 to MAX_NUMBERS and store them at index
		/// number - 1. A number outside that range throws IndexOutOfRangeException.
		/// </summary>
		public const int MAX_NUMBERS = 9;

		// One flag per number, indexed by number - 1.
		private bool [] NumbersEliminated; 

		/// <summary>
		/// The default constructor starts with no numbers eliminated.
		/// </summary>
		public ValidChoices()
		{
			NumbersEliminated	= new bool[MAX_NUMBERS];
			Reset();
		}

		/// <summary>
		/// This is a new constructor that checks the initial string for already known
		/// numbers.  It builds the list of all possible choices and then makes sure
		/// none of the known choices are included.
		/// </summary>
		public ValidChoices(string choiceString)
		{
			NumbersEliminated	= new bool[MAX_NUMBERS];
			Reset();
			
			// Every number that does not appear in the string is eliminated.
			for (int i = 1; i <= MAX_NUMBERS; i++)
			{
				// This matches single characters in the string, so the separators do not matter.
				// For example, "1, 5 & 9" leaves 1, 5 and 9 and eliminates the rest.
				if (choiceString.IndexOf(i.ToString(), 0) == -1)
				{
					Eliminate(i); // overloaded method; eliminates one element/number;
				}
			}
		}

		/// <summary>
		/// This is a copy constructor - it makes an exact copy of the choices by hand.
		/// </summary>
		public ValidChoices(ValidChoices choices)
		{
			// This allocates a new array, so the copy and the source never share state.
			NumbersEliminated	= new bool[MAX_NUMBERS];
			Reset();
			for (int i = 1; i <= MAX_NUMBERS; i++)
			{
				if (choices.IsEliminated(i))
				{
					Eliminate(i); // overloaded method; eliminates one element/number
				}
			}
		}

		/// <summary>
		/// This method restores all numbers to the set of possible choices.
		/// </summary>
		public void Reset()
		{
			for(int i=0;i<MAX_NUMBERS;i++) NumbersEliminated[i] = false;  
		}

		/// <summary>
		/// This method allows numbers to be eliminated from the
		/// choices.
		/// </summary>
		/// <param name="number"></param>
		public void Eliminate(int number) 
		{
			int index = number-1;
			NumbersEliminated[index] = true;
		}
		
		/// <summary>
		/// This method allows the user to take one list of choices and eliminate them all from
		/// the other list of choices. For example, if the ChoiceSet is 5 6 7 8, then
		/// all of these numbers are eliminated from the crrent list of choices.
		/// </summary>
		/// <param name="choiceSet"></param>
		public void Eliminate(ValidChoices choiceSet) 
		{
			// The argument's remaining choices, not its eliminated ones, are removed from this
			// set. For example, with choiceSet {5, 6, 7, 8}, those four become eliminated here.
			for (int i = 1; i <= MAX_NUMBERS; i++)
			{
				if(!choiceSet.IsEliminated(i))
				{
					Eliminate(i); // overloaded method; eliminates one element/number
				}
				
			}
		}

		/// <summary>
		/// This method is used to restore one element to the choices.
		/// </summary>
		/// <param name="number"></param>
		public void Restore(int number) 
		{
			int index = number-1;
			NumbersEliminated[index] = false;
		}

		/// <summary>
		/// This method is restore all elements of the second set back into the possible choices.
		/// For example, if the ChoiceSet is 5 6, then both of these numbers are restored to
		/// the current list of choices.
		/// </summary>
		/// <param name="choiceSet"></param>
		public void Restore(ValidChoices choiceSet) 
		{
			for (int i = 1; i <= MAX_NUMBERS; i++)
			{
				// This mirrors Eliminate(ValidChoices): numbers still possible in choiceSet become
				// possible here, and all others are left as they are.
				if(!choiceSet.IsEliminated(i))
				{
					Restore(i); // overloaded method; restores one element/number
				}
				
			}
		}

		/// <summary>
		/// This method is used to toggle a number from eliminated to not eliminated
		/// or vice versa. If the user clicks on a shown choice, eliminate it by calling
		/// toggle. If the user clicks on an already removed number, restore it by calling
		/// toggle.
		/// </summary>
		/// <param name="number"></param>
		public void Toggle(int number) 
		{
			int index = number-1;
			NumbersEliminated[index] = !(NumbersEliminated[index]);
		}

		/// <summary>
		/// This method is used to determine if a particular number has been eliminated.
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
		public bool IsEliminated(int number) 
		{
			// the array is indexed from zero

			int index = number-1;
			return(NumbersEliminated[index]);
		}

		/// <summary>
		/// This method allows the user to determine how many choices are left
		/// after the eliminations have been applied to the current list of choices.
		/// </summary>
		public int ValuesRemaining()
		{
			int choices = 0;
			for(int i=1;i<=MAX_NUMBERS;i++)
			{
				if(!IsEliminated(i))
				{
					choices++;
				}
			}
			return choices;
		}

		/// <summary>
		/// This method allows the user to print out the remaining choices.
		/// </summary>
		public override string ToString()
		{
			string result = "";
			for(int i=1;i<=MAX_NUMBERS;i++)
			{
				if(!IsEliminated(i)) 
				{
					result = result + i.ToString() + " ";
				}
			}
			return result;
		}

		/// <summary>
		/// This method outputs the current choices separated by commas and labels the last pair
		/// with an ampersand.
		/// </summary>
		/// <returns></returns>
		public string ListValuesRemaining()
		{	
			string result = "";
			// numberLeft counts down the choices still to be written, so the separator depends on
			// the position from the end. For example, {1,3,7} gives "1, 3, & 7", {2,4} gives "2 &
			// 4", {5} gives "5", and no choices give "".
			int remaining = ValuesRemaining();
			int numberLeft = remaining;
			for(int i=1;i<=MAX_NUMBERS;i++)
			{
				if(!IsEliminated(i))
				{
					result += i.ToString();
					if (numberLeft > 2) 
					{
						result += ", ";
					}
					else if (numberLeft == 2)
					{
						if (remaining > 2)
						{
							result += ", & ";
						}
						else
						{
							result += " & ";
						}
					}					
					numberLeft--;
				}
			}
			return result;
		}
	}
}
