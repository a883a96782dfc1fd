/*
 * Hosts a puzzle grid of 81 SudokuSquare controls that are created and placed in code, backed by a
 * SudokuGrid model. Throughout, square index i stands for row i/9 and column i%9. Solve All, Solve
 * One and Auto Eliminate follow the same sequence: copy the squares into the grid, run the grid
 * operation, append the grid's explanations to the info list, copy the grid back into the squares,
 * then show either the value or the choices of each square. Open and Save hand the chosen file to
 * the grid's FromXML and ToXML once the dialog confirms a name.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;



namespace Sudoku
{
	/// <summary>
	/// Main form holding the puzzle grid and the solver controls.
	/// </summary>
	public class SudokuForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button SolveButton;
		private System.Windows.Forms.Button ResetButton;
		private System.Windows.Forms.Button SolveOneButton;
    /// <summary>
    /// Row-major: square i holds row i/9, column i%9, so index 30 is row 3, column 3.
    /// </summary>
    private SudokuSquare[] SudokuSquares;
		private System.Windows.Forms.ContextMenu contextMenu1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
    private SudokuGrid Grid;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.PictureBox pictureBox6;
    private System.Windows.Forms.PictureBox pictureBox7;
    private System.Windows.Forms.PictureBox pictureBox8;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem FileSaveMenuItem;
    private System.Windows.Forms.MenuItem FileMenuItem;
    private System.Windows.Forms.MenuItem FileOpenMenuItem;
    private System.Windows.Forms.MenuItem FileExitMenuItem;
    private System.Windows.Forms.MenuItem HelpMenuItem;
    private System.Windows.Forms.MenuItem HelpContentsMenuItem;
    private System.Windows.Forms.MenuItem HelpAboutMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.Button HintButton;
    private System.Windows.Forms.ListBox InfoListBox;
    private System.Windows.Forms.Button AutoEliminateButton;
    private System.Windows.Forms.MenuItem HelpIndexMenuItem;
    private const String helpFile = "SudokuHelp.chm";

    public SudokuForm()
		{
			//
			// Required for Windows Form Designer support
			//
      InitializeComponent();

      // fill in the squares array
      Grid = new SudokuGrid();
      // The squares are built here rather than in InitializeComponent, and each must be added to
      // Controls to appear; InitSquares then positions them, so it has to run after this loop.
      SudokuSquares = new SudokuSquare[81];

      for ( int i = 0; i < 81; i++ )
      {
        SudokuSquares[i] = new SudokuSquare();
        this.Controls.Add( SudokuSquares[i] );
      }

      // initialize the squares
      InitSquares();

      // initialize the grid
      InitializeGrid();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SudokuForm));
      this.SolveButton = new System.Windows.Forms.Button();
      this.AutoEliminateButton = new System.Windows.Forms.Button();
      this.ResetButton = new System.Windows.Forms.Button();
      this.SolveOneButton = new System.Windows.Forms.Button();
      this.contextMenu1 = new System.Windows.Forms.ContextMenu();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.pictureBox3 = new System.Windows.Forms.PictureBox();
      this.pictureBox4 = new System.Windows.Forms.PictureBox();
      this.pictureBox5 = new System.Windows.Forms.PictureBox();
      this.pictureBox6 = new System.Windows.Forms.PictureBox();
      this.pictureBox7 = new System.Windows.Forms.PictureBox();
      this.pictureBox8 = new System.Windows.Forms.PictureBox();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.FileMenuItem = new System.Windows.Forms.MenuItem();
      this.FileOpenMenuItem = new System.Windows.Forms.MenuItem();
      this.FileSaveMenuItem = new System.Windows.Forms.MenuItem();
      this.FileExitMenuItem = new System.Windows.Forms.MenuItem();
      this.HelpMenuItem = new System.Windows.Forms.MenuItem();
      this.HelpContentsMenuItem = new System.Windows.Forms.MenuItem();
      this.HelpIndexMenuItem = new System.Windows.Forms.MenuItem();
      this.HelpAboutMenuItem = new System.Windows.Forms.MenuItem();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.HintButton = new System.Windows.Forms.Button();
      this.InfoListBox = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // SolveButton
      // 
      this.SolveButton.BackColor = System.Drawing.SystemColors.ControlDark;
      this.SolveButton.Location = new System.Drawing.Point(304, 488);
      this.SolveButton.Name = "SolveButton";
      this.SolveButton.Size = new System.Drawing.Size(72, 40);
      this.SolveButton.TabIndex = 162;
      this.SolveButton.Text = "Solve All";
      this.SolveButton.Click += new System.EventHandler(this.SolveButton_Click);
      // 
      // AutoEliminateButton
      // 
      this.AutoEliminateButton.BackColor = System.Drawing.SystemColors.ControlDark;
      this.AutoEliminateButton.Location = new System.Drawing.Point(128, 488);
      this.AutoEliminateButton.Name = "AutoEliminateButton";
      this.AutoEliminateButton.Size = new System.Drawing.Size(72, 40);
      this.AutoEliminateButton.TabIndex = 163;
      this.AutoEliminateButton.Text = "Auto Eliminate";
      this.AutoEliminateButton.Click += new System.EventHandler(this.AutoEliminateButton_Click);
      // 
      // ResetButton
      // 
      this.ResetButton.BackColor = System.Drawing.SystemColors.ControlDark;
      this.ResetButton.Location = new System.Drawing.Point(392, 488);
      this.ResetButton.Name = "ResetButton";
      this.ResetButton.Size = new System.Drawing.Size(72, 40);
      this.ResetButton.TabIndex = 164;
      this.ResetButton.Text = "Reset";
      this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
      // 
      // SolveOneButton
      // 
      this.SolveOneButton.BackColor = System.Drawing.SystemColors.ControlDark;
      this.SolveOneButton.Location = new System.Drawing.Point(216, 488);
      this.SolveOneButton.Name = "SolveOneButton";
      this.SolveOneButton.Size = new System.Drawing.Size(72, 40);
      this.SolveOneButton.TabIndex = 165;
      this.SolveOneButton.Text = "Solve One";
      this.SolveOneButton.Click += new System.EventHandler(this.SolveOneButton_Click);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(22, 22);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(458, 4);
      this.pictureBox1.TabIndex = 166;
      this.pictureBox1.TabStop = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(22, 174);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(458, 4);
      this.pictureBox2.TabIndex = 167;
      this.pictureBox2.TabStop = false;
      // 
      // pictureBox3
      // 
      this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
      this.pictureBox3.Location = new System.Drawing.Point(22, 326);
      this.pictureBox3.Name = "pictureBox3";
      this.pictureBox3.Size = new System.Drawing.Size(458, 4);
      this.pictureBox3.TabIndex = 168;
      this.pictureBox3.TabStop = false;
      // 
      // pictureBox4
      // 
      this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
      this.pictureBox4.Location = new System.Drawing.Point(22, 478);
      this.pictureBox4.Name = "pictureBox4";
      this.pictureBox4.Size = new System.Drawing.Size(460, 4);
      this.pictureBox4.TabIndex = 169;
      this.pictureBox4.TabStop = false;
      // 
      // pictureBox5
      // 
      this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
      this.pictureBox5.Location = new System.Drawing.Point(22, 22);
      this.pictureBox5.Name = "pictureBox5";
      this.pictureBox5.Size = new System.Drawing.Size(4, 458);
      this.pictureBox5.TabIndex = 170;
      this.pictureBox5.TabStop = false;
      // 
      // pictureBox6
      // 
      this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
      this.pictureBox6.Location = new System.Drawing.Point(478, 22);
      this.pictureBox6.Name = "pictureBox6";
      this.pictureBox6.Size = new System.Drawing.Size(4, 460);
      this.pictureBox6.TabIndex = 171;
      this.pictureBox6.TabStop = false;
      // 
      // pictureBox7
      // 
      this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
      this.pictureBox7.Location = new System.Drawing.Point(174, 22);
      this.pictureBox7.Name = "pictureBox7";
      this.pictureBox7.Size = new System.Drawing.Size(4, 458);
      this.pictureBox7.TabIndex = 172;
      this.pictureBox7.TabStop = false;
      // 
      // pictureBox8
      // 
      this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
      this.pictureBox8.Location = new System.Drawing.Point(326, 22);
      this.pictureBox8.Name = "pictureBox8";
      this.pictureBox8.Size = new System.Drawing.Size(4, 458);
      this.pictureBox8.TabIndex = 173;
      this.pictureBox8.TabStop = false;
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.FileMenuItem,
                                                                              this.HelpMenuItem});
      // 
      // FileMenuItem
      // 
      this.FileMenuItem.Index = 0;
      this.FileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.FileOpenMenuItem,
                                                                                  this.FileSaveMenuItem,
                                                                                  this.FileExitMenuItem});
      this.FileMenuItem.Text = "&File";
      // 
      // FileOpenMenuItem
      // 
      this.FileOpenMenuItem.Index = 0;
      this.FileOpenMenuItem.Text = "&Open";
      this.FileOpenMenuItem.Click += new System.EventHandler(this.FileOpenMenuItem_Click);
      // 
      // FileSaveMenuItem
      // 
      this.FileSaveMenuItem.Index = 1;
      this.FileSaveMenuItem.Text = "&Save";
      this.FileSaveMenuItem.Click += new System.EventHandler(this.FileSaveMenuItem_Click);
      // 
      // FileExitMenuItem
      // 
      this.FileExitMenuItem.Index = 2;
      this.FileExitMenuItem.Text = "E&xit";
      this.FileExitMenuItem.Click += new System.EventHandler(this.FileExitMenuItem_Click);
      // 
      // HelpMenuItem
      // 
      this.HelpMenuItem.Index = 1;
      this.HelpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                  this.HelpContentsMenuItem,
                                                                                  this.HelpIndexMenuItem,
                                                                                  this.HelpAboutMenuItem});
      this.HelpMenuItem.Text = "&Help";
      // 
      // HelpContentsMenuItem
      // 
      this.HelpContentsMenuItem.Index = 0;
      this.HelpContentsMenuItem.Text = "&Contents";
      this.HelpContentsMenuItem.Click += new System.EventHandler(this.HelpContentsMenuItem_Click);
      // 
      // HelpIndexMenuItem
      // 
      this.HelpIndexMenuItem.Index = 1;
      this.HelpIndexMenuItem.Text = "&Index";
      this.HelpIndexMenuItem.Click += new System.EventHandler(this.HelpIndexMenuItem_Click);
      // 
      // HelpAboutMenuItem
      // 
      this.HelpAboutMenuItem.Index = 2;
      this.HelpAboutMenuItem.Text = "&About Sudoku Solver";
      this.HelpAboutMenuItem.Click += new System.EventHandler(this.HelpAboutMenuItem_Click);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
      // 
      // HintButton
      // 
      this.HintButton.BackColor = System.Drawing.SystemColors.ControlDark;
      this.HintButton.Location = new System.Drawing.Point(40, 488);
      this.HintButton.Name = "HintButton";
      this.HintButton.Size = new System.Drawing.Size(72, 40);
      this.HintButton.TabIndex = 174;
      this.HintButton.Text = "Hint";
      this.HintButton.Click += new System.EventHandler(this.HintButton_Click);
      // 
      // InfoListBox
      // 
      this.InfoListBox.BackColor = System.Drawing.Color.Ivory;
      this.InfoListBox.Location = new System.Drawing.Point(496, 24);
      this.InfoListBox.Name = "InfoListBox";
      this.InfoListBox.Size = new System.Drawing.Size(200, 498);
      this.InfoListBox.TabIndex = 175;
      // 
      // SudokuForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(712, 542);
      this.Controls.Add(this.InfoListBox);
      this.Controls.Add(this.HintButton);
      this.Controls.Add(this.pictureBox8);
      this.Controls.Add(this.pictureBox7);
      this.Controls.Add(this.pictureBox6);
      this.Controls.Add(this.pictureBox5);
      this.Controls.Add(this.pictureBox4);
      this.Controls.Add(this.pictureBox3);
      this.Controls.Add(this.pictureBox2);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.SolveOneButton);
      this.Controls.Add(this.ResetButton);
      this.Controls.Add(this.AutoEliminateButton);
      this.Controls.Add(this.SolveButton);
      this.Menu = this.mainMenu1;
      this.Name = "SudokuForm";
      this.Text = "Sudoku Assistant from www.puzzle-helper.example";
      this.Load += new System.EventHandler(this.SudokuForm_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.SudokuForm_Paint);
      this.ResumeLayout(false);

    }
		#endregion

    private void InitSquares()
    {
      for ( int i = 0; i < 81; i++ )
      {
        // TabIndex follows the index, so tabbing moves left to right and then down a row.
        SudokuSquares[i].Location = new Point( BoxColumnLocation(i), BoxRowLocation(i) );
        SudokuSquares[i].TabIndex = i;
        SudokuSquares[i].ClearValue();
        SudokuSquares[i].ResetChoices();
      }
    }

    private void ShowSolutions()
    {
      for ( int i = 0; i < 81; i++ )
      {
        ShowSolution(i);
      }
    }

    private void ShowSolution(int index)
    {
      SudokuSquares[index].ShowValue();
    }

    private void ShowChoice(int index)
    {
      SudokuSquares[index].ShowValueIfPresent();
    }

    /// <summary>
    /// Each cell is 48 pixels tall, with a 32-pixel margin and 8 more pixels after every third row
    /// to leave room for the thick separators; index 30 gives row 3, so 3*48 + 32 + 1*8 = 184.
    /// </summary>
    private int BoxRowLocation(int index)
    {

      int rownum = index/9;
      return ( rownum*48 + 32 + (rownum/3)*8 );
    }

    /// <summary>
    /// Same formula for columns: index 30 gives column 3, so x is also 184, while index 8 gives
    /// column 8, so 8*48 + 32 + 2*8 = 432.
    /// </summary>
    private int BoxColumnLocation(int index)
    {
      int colnum = index%9;
      return ( colnum*48 + 32 + (colnum/3)*8 );
    }

    private void SolveButton_Click(object sender, System.EventArgs e)
    {
      // The squares may hold user edits the grid has not seen, so they are copied in before every
      // grid operation.
      CopyUserInputToGrid();
      Grid.Solve(true, false);
      UpdateInfoListBox();
      CopyGridToUserInput();
      ShowSolutionIfPresent();
    }

    private void AutoEliminateButton_Click(object sender, System.EventArgs e)
    {
      CopyUserInputToGrid();
      Grid.AutoEliminate();
      UpdateInfoListBox();
      CopyGridToUserInput();
      ShowSolutionIfPresent();
    }

    private void ResetButton_Click(object sender, System.EventArgs e)
    {
      InitializeGrid();
    }

    /// <summary>
    /// Shared by the constructor and Reset; Grid must already exist, because Clear runs before the
    /// squares are reset.
    /// </summary>
    private void InitializeGrid()
    {
      Grid.Clear();

      InitSquares();

      ShowSolutions();

      InfoListBox.Items.Clear();
    }

    private void CopyUserInputToGrid()
		{
      int r = 0, c =0;
			for ( int i = 0; i < 81; i++ )
			{
        c = i%9;
        r = i/9;
				Grid.SetValue( r, c, SudokuSquares[i].GetValue() );
				Grid.SetChoices( r, c, SudokuSquares[i].GetChoices() );
			}
		}

    private void CopyGridToUserInput()
    {
      int r = 0, c =0;
      for ( int i = 0; i < 81; i++ )
      {
        c = i%9;
        r = i/9;
        // The grid's validity flag travels with the value so the square can show it.
        SudokuSquares[i].SetValue( Grid.GetValue(r,c), Grid.IsValid(r,c) );
        SudokuSquares[i].SetChoices( Grid.GetChoices(r,c) );
      }
    }

    /// <summary>
    /// Solved squares show their value; the others show a value only if one is present.
    /// </summary>
    private void ShowSolutionIfPresent()
    {
      int r = 0, c =0;
      for ( int i = 0; i < 81; i++ )
      {
        c = i%9;
        r = i/9;
        if ( Grid.LocationSolved(r,c) )
        {
          ShowSolution(i);
        }
        else
        {
          ShowChoice(i);
        }
      }
    }

    /// <summary>
    /// Differs from Solve All only in the first argument passed to Solve.
    /// </summary>
    private void SolveOneButton_Click(object sender, System.EventArgs e)
    {
      CopyUserInputToGrid();
      Grid.Solve(false, false);
      UpdateInfoListBox();
      CopyGridToUserInput();
      ShowSolutionIfPresent();
    }

    private void SudokuForm_Load(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Explanations are appended, never cleared here, so the list grows across actions until Reset
    /// or Open.
    /// </summary>
    private void UpdateInfoListBox()
    {
      ArrayList InfoList = Grid.GetExplanationList();
      foreach (Object i in InfoList)
      {
        InfoListBox.Items.Add( i );
      }
      // Selecting the last item scrolls to the newest explanation; on an empty list this sets -1,
      // which leaves nothing selected.
      InfoListBox.SelectedIndex = InfoListBox.Items.Count - 1;
    }

    private void FileSaveMenuItem_Click(object sender, System.EventArgs e)
    {
        saveFileDialog1.Filter = "Sudoku files (*.sud)|*.sud|All files (*.*)|*.*";
        saveFileDialog1.ShowDialog();
    }

    private void FileOpenMenuItem_Click(object sender, System.EventArgs e)
    {
        openFileDialog1.Filter = "Sudoku files (*.sud)|*.sud|All files (*.*)|*.*";
        openFileDialog1.ShowDialog();
    }

    private void FileExitMenuItem_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Runs only after the user confirms a file. The old explanations are dropped, because they
    /// describe the previous puzzle.
    /// </summary>
    private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
      String file = openFileDialog1.FileName;

      Grid.FromXML( file );

      this.InfoListBox.Items.Clear();

      CopyGridToUserInput();

      // Shows every square's value instead of using ShowSolutionIfPresent.
      ShowSolutions();
    }

    private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
      String file = saveFileDialog1.FileName;

      // The squares are copied first so the file holds what is on screen, not the grid's last
      // computed state.
      CopyUserInputToGrid();
      Grid.ToXML(file);
    }

    /// <summary>
    /// Every repaint resets each square's background colour.
    /// </summary>
    private void SudokuForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      for ( int i = 0; i < 81; i++ )
      {
        SudokuSquares[i].ClearBackColor();
      }
    }

    /// <summary>
    /// Unlike the other solve buttons, the grid is not copied back, so the squares stay unchanged
    /// and only the info list shows the hint.
    /// </summary>
    private void HintButton_Click(object sender, System.EventArgs e)
    {
      CopyUserInputToGrid();
      Grid.Solve(false, true);
      UpdateInfoListBox();
    }

    private void HelpContentsMenuItem_Click(object sender, System.EventArgs e)
    {
      System.Windows.Forms.HelpNavigator nav = System.Windows.Forms.HelpNavigator.TableOfContents;
      System.Windows.Forms.Help.ShowHelp(this, helpFile, nav);
    }

    private void HelpIndexMenuItem_Click(object sender, System.EventArgs e)
    {
      System.Windows.Forms.Help.ShowHelpIndex(this, helpFile);
    }

    private void HelpAboutMenuItem_Click(object sender, System.EventArgs e)
    {
      AboutForm aboutForm1 = new AboutForm();
      aboutForm1.ShowDialog( this );
      // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
      aboutForm1.Dispose();
    }
	}
}
