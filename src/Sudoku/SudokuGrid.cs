namespace Sudoku 
{
	using System.IO;
	using System.Collections;

	public class SudokuGrid 
	{
		// The solution grid will contain an int value for each row/col of the 9x9 board.
		// If the value is greater than 0 then it is a solution to that row and col.
		// If it is 0 then the row & col needs more work and is still unsolved.
		int[,] SolutionGrid;

		// The Choices Grid contains 729 possible choices.  There are 9 rows, 9 columns,
		// and 9 possible choices for each space on the sudoku board.  I.E. 9*9*9 = 729
		bool[,,] ChoicesGrid;

		// The ValidEntry grid will have a true value for locations in which the SolutionGrid
		// is a valid entry and false otherwise
		bool[,] ValidEntryGrid;

		public SudokuGrid()
		{
			// Candidates are indexed by digit minus one: [row, col, 0] is the digit 1 and [row,
			// col, 8] is the digit 9.
			SolutionGrid = new int[9,9];
			ChoicesGrid = new bool[9,9,9];
			ValidEntryGrid = new bool[9,9];
			ExplanationArrayList = new ArrayList();
			// Clear needs ExplanationArrayList to exist already, so it must be created before this
			// call.
			Clear();
		}

		/// <summary>
		/// Called by constructor to initialize all grids;
		/// </summary>
		public void Clear()
		{
			int rowCount, colCount, numberCount;
			numberCount = 0;

			// initialize the solution grid
			for (rowCount=0; rowCount<9; rowCount++)
				for (colCount=0; colCount<9; colCount++)
					SolutionGrid[rowCount, colCount] = 0;

			// initialize the choices grid
			for (rowCount=0; rowCount<9; rowCount++)
				for (colCount=0; colCount<9; colCount++)
					for (numberCount=0; numberCount<9; numberCount++)
					{
						ChoicesGrid[rowCount, colCount, numberCount] = true;
					}

			ExplanationArrayList.Clear();
		}

		public int GetValue(int row, int col)
		{
			return SolutionGrid[row,col];
		}

		public void SetValue(int row, int col, int val)
		{
			SolutionGrid[row,col] = val;
		}

		/// <summary>
		/// The result loses only the digits whose candidate flag is false. Whatever ValidChoices
		/// holds on construction is assumed to be all nine.
		/// </summary>
		public ValidChoices GetChoices(int row, int col)
		{
			ValidChoices tmpChoices = new ValidChoices();
			for (int i=0; i<9; i++)
			{
				//This excerpt means it has found a number used thats crossed out
				if(!ChoicesGrid[row, col, i])
				{
					//Eliminate it
					tmpChoices.Eliminate(i+1);
				}
			}
			return tmpChoices;
		}

		/// <summary>
		/// This overwrites all nine flags for the cell, so any candidate not listed in choices ends
		/// up eliminated.
		/// </summary>
		public void SetChoices(int row, int col, ValidChoices choices)
		{
			for (int i=0; i<9; i++)
			{
				ChoicesGrid[row, col, i] = !choices.IsEliminated(i+1);
			}
		}
		#region Update Functions
		//This function is called everytime the SudokuBoard is repainted
		public void Update()
		{
			UpdateKnownValues();
			EliminateChoices();
			ValidateChoices();
		}

		/// <summary>
		/// This makes at most one elimination per call, trying rows, then columns, then minigrids.
		/// A blank line is added only when something changed, to close that explanation entry.
		/// </summary>
		private bool EliminateOneChoice(bool hintOnly)
		{
			bool rtn = false;
			
			//Check for one choice in a row
			rtn = EliminateOneChoiceFromRow(hintOnly);

			if (!rtn)
			{
				//Check for one choice in a Column
				rtn = EliminateOneChoiceFromColumn(hintOnly);
			}

			if (!rtn)
			{
				//Check for one choice in a Block
				rtn = EliminateOneChoiceFromMiniGrid(hintOnly);
			}

			if (rtn)
			{
				ExplanationArrayList.Add("");
			}

			return rtn;
		}

		private bool EliminateOneChoiceFromRow(bool hintOnly)
		{
			bool rtn = false;
			// Check for unique location for choices in Rows
			// If only one location exits then it can be solved
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				for (int colCount=0; colCount<9; colCount++)
				{
					for (int numberCount=0; numberCount<9; numberCount++)
					{
						// Solved cells are skipped. UpdateKnownValues leaves their own digit as a
						// candidate, and that digit always appears in their own row.
						if (ChoicesGrid[rowCount, colCount, numberCount])
						{
							// Need to handle location solved problem here because
							// Choices are still valid even if we have a problem child.
							if (!LocationSolved(rowCount, colCount))
							{
								// Once rtn is set, the loops still run to the end but nothing else
								// is touched. Each call therefore removes or hints exactly one
								// candidate.
								if (!rtn)
								{
									if (RowHasNumber(rowCount, numberCount + 1))
									{
										rtn = true;

										if (hintOnly)
										{
											ExplanationArrayList.Add("A number can be removed from ");
											ExplanationArrayList.Add("Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because the");
											ExplanationArrayList.Add("number is used in Row " + (rowCount + 1).ToString() + ".");
										}
										else
										{
											ChoicesGrid[rowCount, colCount, numberCount] = false;
											ExplanationArrayList.Add("Eliminated the number " + (numberCount + 1).ToString());
											ExplanationArrayList.Add("from Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because");
											ExplanationArrayList.Add("there is a " + (numberCount + 1).ToString() + " in Row " + (rowCount + 1).ToString() + ".");
										}
									}
								}
							}
						}				
					}
				}
			}
		
			return rtn;
		}

		private bool EliminateOneChoiceFromColumn(bool hintOnly)
		{
			bool rtn = false;
			
			// Check for unique location for choices in columns
			// If only one location exits then it can be solved
			for (int colCount=0; colCount<9; colCount++)
			{
				for (int rowCount=0; rowCount<9; rowCount++)
				{
					for (int numberCount=0; numberCount<9; numberCount++)
					{
						if (ChoicesGrid[rowCount, colCount, numberCount])
						{
							// Need to handle location solved problem here because
							// Choices are still valid even if we have a problem child.
							if (!LocationSolved(rowCount, colCount))
							{
								if (!rtn)
								{
									if (ColumnHasNumber(colCount, numberCount + 1))
									{
										rtn = true;
										if (hintOnly)
										{
											ExplanationArrayList.Add("A number can be removed from ");
											ExplanationArrayList.Add("Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because the");
											ExplanationArrayList.Add("number is used in Column " + (colCount + 1).ToString() + ".");
										}
										else
										{
											ChoicesGrid[rowCount, colCount, numberCount] = false;
											ExplanationArrayList.Add("Eliminated the number " + (numberCount + 1).ToString());
											ExplanationArrayList.Add("from Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because");
											ExplanationArrayList.Add("there is a " + (numberCount + 1).ToString() + " in Column " + (colCount + 1).ToString() + ".");
										}
									}
								}
							}					
						}
					}
				}
			}
		
			return rtn;
		}

		private bool EliminateOneChoiceFromMiniGrid(bool hintOnly)
		{
			bool rtn = false;

			// Check for unique location for choices of numbers in the miniblocks.
			// If only one location exits for for a particular number choice then 
			// it can be solved
			for (int block=0; block<9; block++)
			{
				// Minigrids are numbered 0 to 8 row by row. For example, block 5 starts at row 3,
				// column 6.
				int rowStart = (block / 3) * 3;
				int colStart = (block % 3) * 3;
				for (int rowCount=rowStart; rowCount<rowStart+3; rowCount++)
				{
					for (int colCount=colStart; colCount<colStart+3; colCount++)
					{
						for (int numberCount=0; numberCount<9; numberCount++)
						{
							if (ChoicesGrid[rowCount, colCount, numberCount])
							{							
								// Need to handle location solved problem here because
								// Choices are still valid even if we have a problem child.
								if (!LocationSolved(rowCount, colCount))
								{
									if (!rtn)
									{
										if (MiniGridHasNumber(block, numberCount + 1))
										{
											rtn = true;

											if (hintOnly)
											{
												ExplanationArrayList.Add("A number can be removed from ");
												ExplanationArrayList.Add("Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because the");
												ExplanationArrayList.Add("number is used in Minigrid " + (block + 1).ToString() + ".");
											}
											else
											{
												ChoicesGrid[rowCount, colCount, numberCount] = false;
												ExplanationArrayList.Add("Eliminated the number " + (numberCount + 1).ToString());
												ExplanationArrayList.Add("from Cell " + (rowCount + 1).ToString() + ", " + (colCount + 1).ToString() + " because");
												ExplanationArrayList.Add("there is a " + (numberCount + 1).ToString() + " in Minigrid " + (block + 1).ToString() + ".");
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			return rtn;
		}

		/// <summary>
		/// This repeats single eliminations until none is left. Values are synced first so that
		/// solved cells keep only their own digit and are never pruned.
		/// </summary>
		public void AutoEliminate()
		{
			bool eliminated = true;
			int numEliminated = 0;
			ExplanationArrayList.Add("Auto Eliminate");
			ExplanationArrayList.Add("----------------------");

			UpdateKnownValues();
			// This always ends, because each pass that reports a change clears one flag and there
			// are only 729 flags.
			do
			{
				eliminated = EliminateOneChoice(false);

				if (eliminated)
				{
					numEliminated++;
				}
			}
			while (eliminated);

			ValidateChoices();
			
			// Only when nothing was removed is a closing message added. Otherwise each elimination
			// has already written its own lines.
			if (numEliminated == 0)
			{
				ExplanationArrayList.Add("No choices can be eliminated.");
				ExplanationArrayList.Add("");
			}
		}

		//Updates what numbers currently exist in the solution row
		void UpdateKnownValues()
		{
			int rowCount, colCount;
			int numberCount = 0;

			// Check every location in the Solution Grid				
			for (rowCount = 0; rowCount<9; rowCount++)
			{
				for (colCount = 0; colCount<9; colCount++)
				{
					// If there is a known solution in SolutionGrid[rowCount][colCount]
					if (SolutionGrid[rowCount, colCount] != 0)
					{
						// Eliminate all possible choices from the known square using the
						// Choices Grid and marking as false
						for (numberCount = 0; numberCount<9; numberCount++)
						{
							// Skip all choices but the known value.
							if (SolutionGrid[rowCount, colCount] == numberCount+1)
							{
								ChoicesGrid[rowCount, colCount, numberCount] = true;
							}
							else
							{
								// Eliminate all other choices.
								ChoicesGrid[rowCount, colCount, numberCount] = false;
							}
						}
					}
				}
			}
		}
		#endregion
		#region Eliminate Choices
		/// <summary>
		/// Only rows, columns and minigrids that already hold a placed value are used. This removes
		/// candidates but never places a digit.
		/// </summary>
		void EliminateChoices()
		{
			//Helper function - All it does is call CheckRow 9 times
			CheckRows();

			//Helper function - All it does is call CheckColumn 9 times.
			//Thus, go through the possible numbers that can be in the column
			//and cross out the ones that are already used in another row of that column in the solution matrix
			CheckColumns();

			//Helper function - All it does is call CheckBlock 9 times.
			//Thus, eliminates choices that are already used in the 3x3 block
			CheckBlocks();
		}
		void CheckRows()
		{
			// Eliminate choices that are already known for rows.
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				CheckRow(rowCount);
			}
		}
		// Grids that have already been solved should be skipped so the choices
		// are not changed.  This function eliminates what numbers (of the 9 possible it tests)
		// are already used in the solution grid for that row
		void CheckRow(int rowIndex)
		{
			// Eliminate choices that are already know for a particular row.
			for (int colCount=0; colCount<9; colCount++)
			{
				for (int numberCount=0; numberCount<9; numberCount++)
				{
					// Only flags that are still true are rewritten, so this can clear a candidate
					// but never restore one.
					if (ChoicesGrid[rowIndex, colCount, numberCount] &&
						!LocationSolved(rowIndex, colCount))
					{
						ChoicesGrid[rowIndex, colCount, numberCount] =
							!RowHasNumber(rowIndex, numberCount + 1);
					}
				}
			}
		}
		void CheckColumns()
		{
			// Eliminate choices that are already known for columns.
			for (int colCount=0; colCount<9; colCount++)
			{
				CheckColumn(colCount);
			}
		}
		void CheckColumn(int colIndex)
		{
			// Eliminate choices that are already known for a particular column.
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				for (int numberCount=0; numberCount<9; numberCount++)
				{
					if (ChoicesGrid[rowCount, colIndex, numberCount] &&
						!LocationSolved(rowCount, colIndex))
					{
						ChoicesGrid[rowCount, colIndex, numberCount] =
							!ColumnHasNumber(colIndex, numberCount + 1);
					}
				}
			}
		}
		void CheckBlocks()
		{
			// Eliminate choices that are already known for blocks.
			for (int block=0; block<9; block++)
			{
				CheckBlock(block);
			}
		}
		void CheckBlock(int block)
		{
			// Eliminate choices that are already known for a particular block.
			int rowStart = (block / 3) * 3;
			int colStart = (block % 3) * 3;
			for (int rowCount=rowStart; rowCount<rowStart+3; rowCount++)
			{
				for (int colCount=colStart; colCount<colStart+3; colCount++)
				{
					for (int numberCount=0; numberCount<9; numberCount++)
					{
						if (ChoicesGrid[rowCount, colCount, numberCount] &&
							!LocationSolved(rowCount, colCount))
						{
							ChoicesGrid[rowCount, colCount, numberCount] =
								!MiniGridHasNumber(block, numberCount + 1);
						}
					}
				}
			}
		}
		#endregion
		#region Check Valid Numbers
		// Utility Functions that check whether a certain number type already exists in a
		// Row/Column/Block depending on the functions parameters.
		bool RowHasNumber(int rowIndex, int number)
		{
			bool rtn = false;
			for (int colCount=0; colCount<9; colCount++)
			{
				if (SolutionGrid[rowIndex, colCount] == number)
				{
					rtn = true;
				}
			}
			return rtn;
		}
		bool ColumnHasNumber(int colIndex, int number)
		{
			bool rtn = false;
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				if (SolutionGrid[rowCount, colIndex] == number)
				{
					rtn = true;
				}
			}
			return rtn;
		}
		bool MiniGridHasNumber(int block, int number)
		{
			bool rtn = false;

			int rowStart = (block / 3) * 3;
			int colStart = (block % 3) * 3;

			for (int rowCount=rowStart; rowCount<rowStart+3; rowCount++)
			{
				for (int colCount=colStart; colCount<colStart+3; colCount++)
				{
					if (SolutionGrid[rowCount, colCount] == number)
					{
						rtn = true;
					}
				}
			}

			return rtn;
		}
		#endregion

		// true if not 0
		public bool LocationSolved(int row, int col)
		{
			return (SolutionGrid[row, col] != 0);
		}

		#region Solving
		/// <summary>
		/// Techniques are tried from simplest to most involved, and each pass stops at the first
		/// one that reports a change. In solve-one or hint mode, the loop runs one pass only.
		/// </summary>
		public void Solve(bool solveAll, bool hintOnly)
		{
			bool changed = false;
			bool continueSolving = true;
			int numSolved = 0;

			if (solveAll)
			{
				ExplanationArrayList.Add("Solve All");
				ExplanationArrayList.Add("-----------------");
			}
			else
			{
				if (!hintOnly)
				{
					ExplanationArrayList.Add("Solve One");
					ExplanationArrayList.Add("-----------------");
				}
				else
				{
					ExplanationArrayList.Add("Hint");
					ExplanationArrayList.Add("-------");
				}
			}

			UpdateKnownValues();
			do
			{
				// This reset makes the first test below always true, so the chain starts again
				// from the simplest technique on every pass.
				changed = false;

				if (!changed)
				{
					changed = SolveLocationsForOneRemainingChoice(hintOnly);
				}
				if (!changed)
				{
					changed = EliminateOneChoice(hintOnly);
				}
				if (!changed)
				{
					changed = SolveLocationsForSoleSurvivor(hintOnly);
				}
				if (!changed)
				{
					changed = SolveRows(hintOnly);
				}
				if (!changed)
				{
					changed = SolveColumns(hintOnly);
				}
				if (!changed)
				{
					changed = SolveMiniGrids(hintOnly);
				}
				if (!changed)
				{
					changed = SolveForPointingPairsAndTriples(hintOnly);
				}

				if (changed)
				{
					numSolved++;
				}
				// Values are resynced after each pass so newly placed digits collapse their own
				// cells' candidates. If a conflict is found, solve-all stops.
				UpdateKnownValues();
				continueSolving = ValidateChoices();
			}
			while ((changed) &&
				((solveAll) && (continueSolving != false)));

			// numSolved counts passes, not cells. A hint that found something still counts, so the
			// message appears only when no technique applied.
			if (numSolved == 0)
			{
				ExplanationArrayList.Add("Unable to solve anything at this time.");
				ExplanationArrayList.Add("");
			}
		}
		bool SolveMiniGrids(bool hintOnly)
		{
			bool rtn = false;
			// Solve for minigrids
			for (int miniGrid = 0; miniGrid < 9; miniGrid++)
			{
				if (!rtn)
					if (SolveMiniGrid(miniGrid, hintOnly))
						rtn = true;
			}
			return rtn;
		}
		/// <summary>
		/// At most one cell is solved per call. After rtn is set, the remaining cells are skipped.
		/// </summary>
		bool SolveLocationsForOneRemainingChoice(bool hintOnly)
		{
			bool rtn = false;
			// solve locations with only one remaining choice
			for (int row = 0; row < 9; row++)
			{
				for (int col = 0; col < 9; col++)
				{
					if (!LocationSolved(row, col))
						if (!rtn)
							if (SolveLocationForOneRemainingChoice(row, col, hintOnly))
								rtn = true;
				}
			}
			return rtn;
		}
		bool SolveLocationsForSoleSurvivor(bool hintOnly)
		{
			bool rtn = false;
			// solve locations that are the only place a number can go
			for (int row = 0; row < 9; row++)
			{
				for (int col = 0; col < 9; col++)
				{
					if (!LocationSolved(row, col))
						if (!rtn)
							if (SolveLocationForSoleSurvivor(row, col, hintOnly))
								rtn = true;
				}
			}
			return rtn;
		}
		bool SolveLocationForOneRemainingChoice(int row, int col, bool hintOnly)
		{
			bool rtn = false;

			if (OneChoiceRemainsForSquare(row, col))
			{
				rtn = true;
				// The hint names the row only, not the column or the value, so the answer is not
				// given away.
				if (hintOnly)
				{
					ExplanationArrayList.Add("Elimination: A cell in Row " + (row + 1).ToString());
					ExplanationArrayList.Add("has only one valid choice remaining.");
				}
				else
				{
					// This is reached only when exactly one candidate remains, so RemainingChoice
					// always returns a digit from 1 to 9 here.
					SolutionGrid[row, col] = RemainingChoice(row, col);
					ExplanationArrayList.Add("Elimination: Cell " + (row + 1).ToString() + 
						", " + (col + 1).ToString() + 
						" can only be " + SolutionGrid[row, col] + ".");
				}
				ExplanationArrayList.Add("");
				
			}

			return rtn;
		}
		bool SolveLocationForSoleSurvivor(int row, int col, bool hintOnly)
		{
			bool rtn = false;
			// Check to see if current location's choices are valid for any other
			// column/row/block. If so then it is the only thing that can go there.
			if (IsOnlySquareThatCanBe(row, col, hintOnly))
			{
				rtn = true;
			}
			return rtn;
		}

		bool OneChoiceRemainsForSquare(int row, int col)
		{
			int numValidChoices = 0;
			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					numValidChoices++;
				}
			}
			return (numValidChoices == 1);
		}

		/// <summary>
		/// This returns the highest remaining digit, counting from 1, or 0 if there are no
		/// candidates. Callers check first that there is exactly one.
		/// </summary>
		int RemainingChoice(int row, int col)
		{
			int rtn = 0;

			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					rtn = i+1; // zero relative array value.
				}
			}

			return rtn;
		}

		/// <summary>
		/// number counts from 1. Solved cells count too, because they keep their own digit as a
		/// candidate.
		/// </summary>
		int NumInRowThatCanBe(int row, int number)
		{
			int rtn = 0;
			for (int col = 0; col < 9; col++)
			{
				if (ChoicesGrid[row, col, number - 1])
				{
					rtn++;
				}
			}
			return rtn;
		}

		int NumInColumnThatCanBe(int col, int number)
		{
			int rtn = 0;
			for (int row = 0; row < 9; row++)
			{
				if (ChoicesGrid[row, col, number - 1])
				{
					rtn++;
				}
			}
			return rtn;
		}

		int NumInBlockThatCanBe(int block, int number)
		{
			int rtn = 0;
			int rowStart = (block / 3) * 3;
			int colStart = (block % 3) * 3;

			for (int row = rowStart; row < rowStart + 3; row++)
			{
				for (int col = colStart; col < colStart + 3; col++)
				{
					if (ChoicesGrid[row, col, number - 1])
					{
						rtn++;
					}
				}
			}
			return rtn;
		}
		
		// This function, IsOnlySquareThatCanBe, takes the current row and column
		// and checks everything in that row/column/box for the possible choices
		// If only 1 of the possible choices is in that particular row/column/box,
		// then that value is set into the solution grid at that row and column
		bool IsOnlySquareThatCanBe(int row, int col, bool hintOnly)
		{
			bool rtn = false;
			int block;
			// Check a particular location for solve-ablilty based on the other choices
			// for row, column, and block.
        
			// Check numbers in rows for unique location
			block = (row / 3) * 3 + col/3;
			for (int number = 1; !rtn && number <= 9; number++)
			{
				// A count of one, together with this cell holding the candidate, proves the digit
				// can only go here.
				if ((NumInRowThatCanBe(row, number) == 1) &&
					(ChoicesGrid[row, col, number - 1]))
				{
					rtn = true;
					if (hintOnly)
					{
						ExplanationArrayList.Add("Sole Survivor: A cell in Row " + (row + 1).ToString() + " is");
						ExplanationArrayList.Add("the only cell in the row ");
						ExplanationArrayList.Add("that can be a certain number.");
					}
					else
					{
						SolutionGrid[row, col] = number;
						ExplanationArrayList.Add("Sole Survivor: Cell " + (row + 1).ToString() + ", " + (col + 1).ToString() + " is the only");
						ExplanationArrayList.Add("cell in Row " + (row + 1).ToString() + " that can be " + SolutionGrid[row, col] + ".");
					}
					ExplanationArrayList.Add("");
				}

				// Check numbers in columns for unique location
				if (!rtn)
				{
					if ((NumInColumnThatCanBe(col, number) == 1) &&
						(ChoicesGrid[row, col, number - 1]))
					{
						rtn = true;
						if (hintOnly)
						{
							ExplanationArrayList.Add("Sole Survivor: A cell in Column " + (col + 1).ToString() + " is");
							ExplanationArrayList.Add("the only cell in the column ");
							ExplanationArrayList.Add("that can be a certain number.");
						}
						else
						{
							SolutionGrid[row, col] = number;
							ExplanationArrayList.Add("Sole Survivor: Cell " + (row + 1).ToString() +
								", " + (col + 1).ToString() + " is the only");
							ExplanationArrayList.Add("cell in Column " + (col + 1).ToString() + " that can be " + SolutionGrid[row, col] + ".");
						}
						ExplanationArrayList.Add("");
					}
				}
				// Check numbers in blocks for unique location
				if (!rtn)
				{
					if ((NumInBlockThatCanBe(block, number) == 1) &&
						(ChoicesGrid[row, col, number - 1]))
					{
						rtn = true;
						if (hintOnly)
						{
							ExplanationArrayList.Add("Sole Survivor: A cell in Minigrid " + (block + 1).ToString() + " is");
							ExplanationArrayList.Add("the only cell in the minigrid ");
							ExplanationArrayList.Add("that can be a certain number.");
						}
						else
						{
							SolutionGrid[row, col] = number;
							ExplanationArrayList.Add("Sole Survivor: Cell " + (row + 1).ToString() + 
								", " + (col + 1).ToString() + " is the only");
							ExplanationArrayList.Add("cell in Minigrid " + (block + 1).ToString() + " that can be " + SolutionGrid[row, col] + ".");
						}
						ExplanationArrayList.Add("");
					}
				}
				
			}

			return rtn;
		}

		/// <summary>
		/// The grid is rebuilt from scratch each call. All three checks always run, so every
		/// conflict gets flagged, not just the first one.
		/// </summary>
		bool ValidateChoices()
		{
			bool validRows = true;
			bool validCols = true;
			bool validBoxes = true;

			// Initialize the ValidEntry grid dialog
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				for (int colCount=0; colCount<9; colCount++)
				{
					ValidEntryGrid[rowCount,colCount] = true;
				}
			}

			validRows = ValidateRows();
			validCols = ValidateColumns();
			validBoxes = ValidateBoxes();
			if (validRows && validCols && validBoxes)
				return true;
			
			return false;
		}

		bool ValidateRows()
		{
			bool rtn = true;
			int rowCount, colCount;
			for (rowCount=0; rowCount<9; rowCount++)
				for (colCount=0; colCount<9; colCount++)
					for (int tmpColCount=0; tmpColCount<9; tmpColCount++)
						if ((colCount < tmpColCount) &&
							(SolutionGrid[rowCount,tmpColCount] == SolutionGrid[rowCount,colCount]) &&
							(SolutionGrid[rowCount,colCount] != 0))
						{
							ValidEntryGrid[rowCount, colCount] = false;
							ValidEntryGrid[rowCount, tmpColCount] = false;
							rtn = false;
						}
			return rtn;
		}
		bool ValidateColumns()
		{
			bool rtn = true;
			int rowCount, tmpRowCount, colCount;
			for (colCount=0; colCount<9; colCount++)
				for (rowCount=0; rowCount<9; rowCount++)
					for (tmpRowCount=0; tmpRowCount<9; tmpRowCount++)
						if ((tmpRowCount > rowCount) &&
							(SolutionGrid[tmpRowCount,colCount] == SolutionGrid[rowCount,colCount]) &&
							(SolutionGrid[rowCount,colCount] != 0))
						{
							ValidEntryGrid[rowCount, colCount] = false;
							ValidEntryGrid[tmpRowCount, colCount] = false;
							rtn = false;
						}
			return rtn;
		}
		bool ValidateBoxes()
		{
			// Checks for repeat values in a minigrid
			bool rtn = true;
			for (int block=0; block<9; block++)
			{
				int rowStart = (block / 3) * 3;
				int colStart = (block % 3) * 3;

				for (int i = 0; i < 9; i++)
				{
					for (int j = 0; j < 9; j++)
					{
						if (i < j)
						{
							// i and j are positions 0 to 8 inside the block, read row by row. For
							// example, i = 5 is offset row 1, column 2.
							int iRow = i / 3  + rowStart;
							int iCol = i % 3 + colStart;
							int jRow = j / 3 + rowStart;
							int jCol = j % 3 + colStart;
							if ((SolutionGrid[jRow,jCol] == SolutionGrid[iRow,iCol]) && (SolutionGrid[iRow,iCol] != 0))
							{
								ValidEntryGrid[iRow, iCol] = false;
								ValidEntryGrid[jRow, jCol] = false;
								rtn = false;
							}
						}
					}
				}
			}
			return rtn;
		}

		public bool IsValid(int row, int col)
		{
			return ValidEntryGrid[row, col];
		}

		// Called by solve function: 
		//  order determined in solve function.
		bool SolveRows(bool hintOnly)
		{
			bool rtn = false;
			// Solve for rows
			for (int rowCount=0; rowCount<9; rowCount++)
			{
				if (!rtn)
					if (SolveRow(rowCount, hintOnly))
						rtn = true;
			}
			return rtn;
		}

		bool SolveRow(int row, bool hintOnly)
		{
			bool rtn = false;
			// Solve floaters for current row
			rtn = SolveRowForTwin(row, hintOnly);

			if (!rtn)
			{
				// Solve floaters for current row
				rtn = SolveRowForTriplet(row, hintOnly);
			}

			return rtn;
		}

		/// <summary>
		/// firstFreeSpace and secondFreeSpace are digit indices, not columns. They step through
		/// pairs of digits that are not yet placed in the row.
		/// </summary>
		bool SolveRowForTwin(int row, bool hintOnly)
		{
			// First check for twins in this row.  If there are
			// two squares in this row that have the same two choices
			// then eliminate these two possiblities from all other sqaures.

			int firstFreeSpace, secondFreeSpace;
			bool rtn = false;
			int colValidChoicesCnt = 0;
			int[] colValidChoices = new int[9];

			// find two free spaces
			for (firstFreeSpace = 0; firstFreeSpace <= 7; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (RowHasNumber(row, firstFreeSpace+1) == false)
					break;
			}

			// test row by using firstFreeSpace and secondFreeSpace
			while ((firstFreeSpace <= 7) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 8; secondFreeSpace++)
				{
					if (RowHasNumber(row, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 8) && !rtn)
				{
					// get valid choices for the two free spaces.
					colValidChoicesCnt = 0;
					// This lists every cell in the row where either digit is still possible. If
					// there are exactly two such cells, both digits must go into that pair.
					for (int col = 0; col <= 8; col++)
					{
						if (ChoicesGrid[row, col, firstFreeSpace] ||
							ChoicesGrid[row, col, secondFreeSpace])
						{
							colValidChoices[colValidChoicesCnt] = col;
							colValidChoicesCnt++;
						}
					}

					// If the two cells hold any other digits, those are removed. rtn is set only
					// when a candidate actually changed, so a twin that is already tidy does not
					// count.
					if (colValidChoicesCnt == 2)
					{
						// Found twins.
						if (hintOnly)
						{
							ExplanationArrayList.Add("Twins: Found twins in row " + (row+1).ToString());
						}
						else
						{
							ExplanationArrayList.Add("Twins: Found " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString() + " in row " + (row +1).ToString());
						}
						for (int col = 0; col <= 8; col++)
						{
							if ((col != colValidChoices[0]) && (col != colValidChoices[1]))
							{
								// if there are any valid choices available besides our targets,
								// then we can consider this a real find!
								if (ChoicesGrid[row, col, firstFreeSpace] ||
									ChoicesGrid[row, col, secondFreeSpace])
								{
									rtn = true;
									if (!hintOnly)
									{
										ChoicesGrid[row, col, firstFreeSpace] = false;
										ChoicesGrid[row, col, secondFreeSpace] = false;
										ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString());
										ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (col+1).ToString());
									}
								}
							}
							else
							{
								if ((col == colValidChoices[0]) ||
									(col == colValidChoices[1]))
								{
									for (int numberCount = 0; numberCount <= 8; numberCount++)
									{
										if ((numberCount != (firstFreeSpace)) &&
											(numberCount != (secondFreeSpace)))
										{
											if (ChoicesGrid[row, col, numberCount])
											{
												rtn = true;
												if (!hintOnly)
												{
													ChoicesGrid[row, col, numberCount] = false;
													ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
													ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (col+1).ToString());
												}
											}
										}
									}
								}
							}
						}
						// Only the "Found" header was added if nothing changed, so removing the
						// last line takes exactly that header back out.
						if (!rtn)
						{
							// remove the last line from explanation because we didn't eliminate any choices
							ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
						}
						else
						{
							ExplanationArrayList.Add("");
						}
					}

					secondFreeSpace++;
					// Digits already placed in the row are skipped. The index can go past 8 here
					// and then ends the loop through the while condition.
					while (RowHasNumber(row, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				firstFreeSpace++;
				while (RowHasNumber(row, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}

		/// <summary>
		/// This is the same scheme as the twin search, but with three unplaced digits and exactly
		/// three cells that can hold any of them.
		/// </summary>
		bool SolveRowForTriplet(int row, bool hintOnly)
		{
			// look for rows that have three free spaces that all have the 
			// same three choices.
			int firstFreeSpace, secondFreeSpace, thirdFreeSpace;
			bool rtn = false;
			int colValidChoicesCnt = 0;
			int[] colValidChoices = new int[9];

			// The first digit stops at index 6 so that two higher digits are always left for the
			// second and third.
			for (firstFreeSpace = 0; firstFreeSpace <= 6; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (RowHasNumber(row, firstFreeSpace+1) == false)
					break;
			}

			while ((firstFreeSpace <= 6) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 7; secondFreeSpace++)
				{
					if (RowHasNumber(row, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 7) && !rtn)
				{
					for (thirdFreeSpace = secondFreeSpace + 1; thirdFreeSpace <= 8; thirdFreeSpace++)
					{
						if (RowHasNumber(row, thirdFreeSpace+1) == false)
							break;
					}

					while ((thirdFreeSpace <= 8) && !rtn)
					{
						// get valid choices for the three free spaces.
						colValidChoicesCnt = 0;
						for (int col = 0; col <= 8; col++)
						{
							if (ChoicesGrid[row, col, firstFreeSpace] ||
								ChoicesGrid[row, col, secondFreeSpace] ||
								ChoicesGrid[row, col, thirdFreeSpace])
							{
								colValidChoices[colValidChoicesCnt] = col;
								colValidChoicesCnt++;
							}
						}

						if (colValidChoicesCnt == 3)
						{
							// Found Triplets
							if (hintOnly)
							{
								ExplanationArrayList.Add("Triplets: Found triplets in Row " + (row+1).ToString());
							}
							else
							{
								ExplanationArrayList.Add("Triplets: Found " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString() + " in Row " + (row +1).ToString());
							}
							for (int col = 0; col <= 8; col++)
							{
								if ((col != colValidChoices[0]) && (col != colValidChoices[1]) && (col != colValidChoices[2]))
								{
									// if there are any valid choices available besides our targets,
									// then we can consider this a real find!
									if (ChoicesGrid[row, col, firstFreeSpace] ||
										ChoicesGrid[row, col, secondFreeSpace] ||
										ChoicesGrid[row, col, thirdFreeSpace])
									{
										rtn = true;
										if (!hintOnly)
										{
											ChoicesGrid[row, col, firstFreeSpace] = false;
											ChoicesGrid[row, col, secondFreeSpace] = false;
											ChoicesGrid[row, col, thirdFreeSpace] = false;
											ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString());
											ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (col+1).ToString());
										}
									}
								}
								else
								{
									if ((col == colValidChoices[0]) ||
										(col == colValidChoices[1]) ||
										(col == colValidChoices[2]))
									{
										for (int numberCount = 0; numberCount <= 8; numberCount++)
										{
											if ((numberCount != (firstFreeSpace)) &&
												(numberCount != (secondFreeSpace)) &&
												(numberCount != (thirdFreeSpace)))
											{
												if (ChoicesGrid[row, col, numberCount])
												{
													rtn = true;
													if (!hintOnly)
													{
														ChoicesGrid[row, col, numberCount] = false;
														ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
														ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (col+1).ToString());
													}
												}
											}
										}
									}
								}
							}
							if (!rtn)
							{
								// remove the last line from explanation because we didn't eliminate any choices
								ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
							}
							else
							{
								ExplanationArrayList.Add("");
							}
						}

						thirdFreeSpace++;
						while (RowHasNumber(row, thirdFreeSpace+1) && (thirdFreeSpace <= 8))
							thirdFreeSpace++;
					}

					secondFreeSpace++;
					while (RowHasNumber(row, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				// we start a new loop.
				firstFreeSpace++;
				while (RowHasNumber(row, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}

		// Called by solve function: 
		//  order determined in solve function.
		bool SolveColumns(bool hintOnly)
		{
			bool rtn = false;
			// Solve for Columns
			for (int colCount = 0; colCount < 9; colCount++)
			{
				if (!rtn)
					if (SolveColumn(colCount, hintOnly))
						rtn = true;
			}
			return rtn;
		}

		bool SolveColumn(int col, bool hintOnly)
		{
			bool rtn = false;
			// Solve floaters for current col
			rtn = SolveColumnForTwin(col, hintOnly);

			if (!rtn)
			{
				// Solve floaters for current col
				rtn = SolveColumnForTriplet(col, hintOnly);
			}

			return rtn;
		}

		/// <summary>
		/// This mirrors SolveRowForTwin down a column. The free spaces are digit indices, and
		/// rowValidChoices holds row numbers.
		/// </summary>
		bool SolveColumnForTwin(int column, bool hintOnly)
		{
			// First check for twins in this column.  If there are
			// two squares in this column that have the same two choices
			// then eliminate these two possiblities from all other sqaures.

			// find two free spaces
			int firstFreeSpace, secondFreeSpace;
			bool rtn = false;
			int rowValidChoicesCnt = 0;
			int[] rowValidChoices = new int[9];

			for (firstFreeSpace = 0; firstFreeSpace <= 7; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (ColumnHasNumber(column, firstFreeSpace+1) == false)
					break;
			}

			// test column by using firstFreeSpace and secondFreeSpace
			while ((firstFreeSpace <= 7) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 8; secondFreeSpace++)
				{
					if (ColumnHasNumber(column, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 8) && !rtn)
				{
					// get valid choices for the two free spaces.
					rowValidChoicesCnt = 0;
					for (int row = 0; row <= 8; row++)
					{
						if (ChoicesGrid[row, column, firstFreeSpace] ||
							ChoicesGrid[row, column, secondFreeSpace])
						{
							rowValidChoices[rowValidChoicesCnt] = row;
							rowValidChoicesCnt++;
						}
					}

					if (rowValidChoicesCnt == 2)
					{
						// Found twins.
						if (hintOnly)
						{
							ExplanationArrayList.Add("Twins: Found twins in Column " + (column+1).ToString());
						}
						else
						{
							ExplanationArrayList.Add("Twins: Found " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString() + " in Column " + (column +1).ToString());
						}
						for (int row = 0; row <= 8; row++)
						{
							if ((row != rowValidChoices[0]) && (row != rowValidChoices[1]))
							{
								// if there are any valid choices available besides our targets,
								// then we can consider this a real find!
								if (ChoicesGrid[row, column, firstFreeSpace] ||
									ChoicesGrid[row, column, secondFreeSpace])
								{
									rtn = true;
									if (!hintOnly)
									{
										ChoicesGrid[row, column, firstFreeSpace] = false;
										ChoicesGrid[row, column, secondFreeSpace] = false;
										ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString());
										ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (column+1).ToString());
									}
								}
							}
							else
							{
								if ((row == rowValidChoices[0]) ||
									(row == rowValidChoices[1]))
								{
									for (int numberCount = 0; numberCount <= 8; numberCount++)
									{
										if ((numberCount != (firstFreeSpace)) &&
											(numberCount != (secondFreeSpace)))
										{
											if (ChoicesGrid[row, column, numberCount])
											{
												rtn = true;
												if (!hintOnly)
												{
													ChoicesGrid[row, column, numberCount] = false;
													ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
													ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (column+1).ToString());
												}
											}
										}
									}
								}
							}
						}
						if (!rtn)
						{
							// remove the last line from explanation because we didn't eliminate any choices
							ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
						}
						else
						{
							ExplanationArrayList.Add("");
						}
					}

					secondFreeSpace++;
					while (ColumnHasNumber(column, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				firstFreeSpace++;
				while (ColumnHasNumber(column, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}

		/// <summary>
		/// This mirrors SolveRowForTriplet down a column.
		/// </summary>
		bool SolveColumnForTriplet(int column, bool hintOnly)
		{
			// look for Columns that have three free spaces that all have the 
			// same three choices.
			int firstFreeSpace, secondFreeSpace, thirdFreeSpace;
			bool rtn = false;
			int rowValidChoicesCnt = 0;
			int[] rowValidChoices = new int[9];

			for (firstFreeSpace = 0; firstFreeSpace <= 6; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (ColumnHasNumber(column, firstFreeSpace+1) == false)
					break;
			}

			while ((firstFreeSpace <= 6) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 7; secondFreeSpace++)
				{
					if (ColumnHasNumber(column, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 7) && !rtn)
				{
					for (thirdFreeSpace = secondFreeSpace + 1; thirdFreeSpace <= 8; thirdFreeSpace++)
					{
						if (ColumnHasNumber(column, thirdFreeSpace+1) == false)
							break;
					}

					while ((thirdFreeSpace <= 8) && !rtn)
					{
						// get valid choices for the three free spaces.
						rowValidChoicesCnt = 0;
						for (int row = 0; row <= 8; row++)
						{
							if (ChoicesGrid[row, column, firstFreeSpace] ||
								ChoicesGrid[row, column, secondFreeSpace] ||
								ChoicesGrid[row, column, thirdFreeSpace])
							{
								rowValidChoices[rowValidChoicesCnt] = row;
								rowValidChoicesCnt++;
							}
						}

						if (rowValidChoicesCnt == 3)
						{
							// Found Triplets
							if (hintOnly)
							{
								ExplanationArrayList.Add("Triplets: Found triplets in Column " + (column+1).ToString());
							}
							else
							{
								ExplanationArrayList.Add("Triplets: Found " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString() + " in Column " + (column +1).ToString());
							}
							for (int row = 0; row <= 8; row++)
							{
								if ((row != rowValidChoices[0]) && (row != rowValidChoices[1]) && (row != rowValidChoices[2]))
								{
									// if there are any valid choices available besides our targets,
									// then we can consider this a real find!
									if (ChoicesGrid[row, column, firstFreeSpace] ||
										ChoicesGrid[row, column, secondFreeSpace] ||
										ChoicesGrid[row, column, thirdFreeSpace])
									{
										rtn = true;
										if (!hintOnly)
										{
											ChoicesGrid[row, column, firstFreeSpace] = false;
											ChoicesGrid[row, column, secondFreeSpace] = false;
											ChoicesGrid[row, column, thirdFreeSpace] = false;
											ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString());
											ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (column+1).ToString());
										}
									}
								}
								else
								{
									if ((row == rowValidChoices[0]) ||
										(row == rowValidChoices[1]) ||
										(row == rowValidChoices[2]))
									{
										for (int numberCount = 0; numberCount <= 8; numberCount++)
										{
											if ((numberCount != (firstFreeSpace)) &&
												(numberCount != (secondFreeSpace)) &&
												(numberCount != (thirdFreeSpace)))
											{
												if (ChoicesGrid[row, column, numberCount])
												{
													rtn = true;
													if (!hintOnly)
													{
														ChoicesGrid[row, column, numberCount] = false;
														ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
														ExplanationArrayList.Add("from Cell " + (row+1).ToString() + ", " + (column+1).ToString());
													}
												}
											}
										}
									}
								}
							}
							if (!rtn)
							{
								// remove the last line from explanation because we didn't eliminate any choices
								ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
							}
							else
							{
								ExplanationArrayList.Add("");
							}
						}

						thirdFreeSpace++;
						while (ColumnHasNumber(column, thirdFreeSpace+1) && (thirdFreeSpace <= 8))
							thirdFreeSpace++;
					}

					secondFreeSpace++;
					while (ColumnHasNumber(column, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				// we start a new loop.
				firstFreeSpace++;
				while (ColumnHasNumber(column, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}

		bool SolveMiniGrid(int miniGrid, bool hintOnly)
		{
			bool rtn = false;
			// Solve floaters for current Grid
			rtn = SolveMiniGridForTwin(miniGrid, hintOnly);

			if (!rtn)
			{
				// Solve floaters for current Grid
				rtn = SolveMiniGridForTriplet(miniGrid, hintOnly);
			}

			return rtn;
		}

		/// <summary>
		/// This mirrors the row twin search inside a minigrid. gridSpace runs from 0 to 8 row by
		/// row, so for example space 4 is the block's centre cell.
		/// </summary>
		bool SolveMiniGridForTwin(int miniGrid, bool hintOnly)
		{
			// First check for twins in this Grid.  If there are
			// two squares in this Grid that have the same two choices
			// then eliminate these two possiblities from all other sqaures.

			// find two free spaces
			int firstFreeSpace, secondFreeSpace;
			bool rtn = false;
			int gridValidChoicesCnt = 0;
			int[] gridValidChoices = new int[9];
			int rowStart = (miniGrid / 3) * 3;
			int colStart = (miniGrid % 3) * 3;

			for (firstFreeSpace = 0; firstFreeSpace <= 7; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (MiniGridHasNumber(miniGrid, firstFreeSpace+1) == false)
					break;
			}

			// test square by using firstFreeSpace and secondFreeSpace
			while ((firstFreeSpace <= 7) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 8; secondFreeSpace++)
				{
					if (MiniGridHasNumber(miniGrid, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 8) && !rtn)
				{
					// get valid choices for the two free spaces.
					gridValidChoicesCnt = 0;
					for (int gridSpace = 0; gridSpace <= 8; gridSpace++)
					{
						int rowCount = (gridSpace / 3) + rowStart;
						int colCount = (gridSpace % 3) + colStart;

						if (ChoicesGrid[rowCount, colCount, firstFreeSpace] ||
							ChoicesGrid[rowCount, colCount, secondFreeSpace])
						{
							gridValidChoices[gridValidChoicesCnt] = gridSpace;
							gridValidChoicesCnt++;
						}
					}

					if (gridValidChoicesCnt == 2)
					{
						// Found twins.
						if (hintOnly)
						{
							ExplanationArrayList.Add("Twins: Found twins in Minigrid " + (miniGrid+1).ToString());
						}
						else
						{
							ExplanationArrayList.Add("Twins: Found " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString() + " in Minigrid " + (miniGrid +1).ToString());
						}
						for (int gridSpace = 0; gridSpace <= 8; gridSpace++)
						{
							int rowCount = (gridSpace / 3) + rowStart;
							int colCount = (gridSpace % 3) + colStart;

							if ((gridSpace != gridValidChoices[0]) && (gridSpace != gridValidChoices[1]))
							{
								// if there are any valid choices available besides our targets,
								// then we can consider this a real find!
								if (ChoicesGrid[rowCount, colCount, firstFreeSpace] ||
									ChoicesGrid[rowCount, colCount, secondFreeSpace])
								{
									rtn = true;
									if (!hintOnly)
									{
										ChoicesGrid[rowCount, colCount, firstFreeSpace] = false;
										ChoicesGrid[rowCount, colCount, secondFreeSpace] = false;
										ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + " & " + (secondFreeSpace + 1).ToString());
										ExplanationArrayList.Add("from Cell " + (rowCount+1).ToString() + ", " + (colCount+1).ToString());
									}
								}
							}
							else
							{
								if ((gridSpace == gridValidChoices[0]) ||
									(gridSpace == gridValidChoices[1]))
								{
									for (int numberCount = 0; numberCount <= 8; numberCount++)
									{
										if ((numberCount != (firstFreeSpace)) &&
											(numberCount != (secondFreeSpace)))
										{
											if (ChoicesGrid[rowCount, colCount, numberCount])
											{
												rtn = true;
												if (!hintOnly)
												{
													ChoicesGrid[rowCount, colCount, numberCount] = false;
													ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
													ExplanationArrayList.Add("from Cell " + (rowCount+1).ToString() + ", " + (colCount+1).ToString());
												}
											}
										}
									}
								}
							}
						}
						if (!rtn)
						{
							// remove the last line from explanation because we didn't eliminate any choices
							ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
						}
						else
						{
							ExplanationArrayList.Add("");
						}
					}

					secondFreeSpace++;
					while (MiniGridHasNumber(miniGrid, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				firstFreeSpace++;
				while (MiniGridHasNumber(miniGrid, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}

		/// <summary>
		/// This mirrors the row triplet search inside a minigrid.
		/// </summary>
		bool SolveMiniGridForTriplet(int miniGrid, bool hintOnly)
		{
			// look for Squares that have three free spaces that all have the 
			// same three choices.
			int firstFreeSpace, secondFreeSpace, thirdFreeSpace;
			bool rtn = false;
			int gridValidChoicesCnt = 0;
			int[] gridValidChoices = new int[9];	
			int rowStart = (miniGrid / 3) * 3;
			int colStart = (miniGrid % 3) * 3;

			for (firstFreeSpace = 0; firstFreeSpace <= 6; firstFreeSpace++)
			{
				// as soon as we find the first free space we can break and look for 2nd.
				if (MiniGridHasNumber(miniGrid, firstFreeSpace+1) == false)
					break;
			}

			while ((firstFreeSpace <= 6) && !rtn)
			{
				for (secondFreeSpace = firstFreeSpace + 1; secondFreeSpace <= 7; secondFreeSpace++)
				{
					if (MiniGridHasNumber(miniGrid, secondFreeSpace+1) == false)
						break;
				}

				while ((secondFreeSpace <= 7) && !rtn)
				{
					for (thirdFreeSpace = secondFreeSpace + 1; thirdFreeSpace <= 8; thirdFreeSpace++)
					{
						if (MiniGridHasNumber(miniGrid, thirdFreeSpace+1) == false)
							break;
					}

					while ((thirdFreeSpace <= 8) && !rtn)
					{
						// get valid choices for the three free spaces.
						gridValidChoicesCnt = 0;
						for (int gridSpace = 0; gridSpace <= 8; gridSpace++)
						{
							int rowCount = (gridSpace / 3) + rowStart;
							int colCount = (gridSpace % 3) + colStart;
							if (ChoicesGrid[rowCount, colCount, firstFreeSpace] ||
								ChoicesGrid[rowCount, colCount, secondFreeSpace] ||
								ChoicesGrid[rowCount, colCount, thirdFreeSpace])
							{
								gridValidChoices[gridValidChoicesCnt] = gridSpace;
								gridValidChoicesCnt++;
							}
						}

						if (gridValidChoicesCnt == 3)
						{
							// Found Triplets
							if (hintOnly)
							{
								ExplanationArrayList.Add("Triplets: Found triplets in Minigrid " + (miniGrid+1).ToString());
							}
							else
							{
								ExplanationArrayList.Add("Triplets: Found " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString() + " in Minigrid " + (miniGrid +1).ToString());
							}
							for (int gridSpace = 0; gridSpace <= 8; gridSpace++)
							{
								int rowCount = (gridSpace / 3) + rowStart;
								int colCount = (gridSpace % 3) + colStart;
								if ((gridSpace != gridValidChoices[0]) && (gridSpace != gridValidChoices[1]) && (gridSpace != gridValidChoices[2]))
								{
									// if there are any valid choices available besides our targets,
									// then we can consider this a real find!
									if (ChoicesGrid[rowCount, colCount, firstFreeSpace] ||
										ChoicesGrid[rowCount, colCount, secondFreeSpace] ||
										ChoicesGrid[rowCount, colCount, thirdFreeSpace])
									{
										rtn = true;
										if (!hintOnly)
										{
											ChoicesGrid[rowCount, colCount, firstFreeSpace] = false;
											ChoicesGrid[rowCount, colCount, secondFreeSpace] = false;
											ChoicesGrid[rowCount, colCount, thirdFreeSpace] = false;
											ExplanationArrayList.Add("Eliminating numbers " + (firstFreeSpace + 1).ToString() + ", " + (secondFreeSpace + 1).ToString() + ", & " + (thirdFreeSpace + 1).ToString());
											ExplanationArrayList.Add("from Cell " + (rowCount+1).ToString() + ", " + (colCount+1).ToString());
										}
									}
								}
								else
								{
									if ((gridSpace == gridValidChoices[0]) ||
										(gridSpace == gridValidChoices[1]) ||
										(gridSpace == gridValidChoices[2]))
									{
										for (int numberCount = 0; numberCount <= 8; numberCount++)
										{
											if ((numberCount != (firstFreeSpace)) &&
												(numberCount != (secondFreeSpace)) &&
												(numberCount != (thirdFreeSpace)))
											{
												if (ChoicesGrid[rowCount, colCount, numberCount])
												{
													rtn = true;
													if (!hintOnly)
													{
														ChoicesGrid[rowCount, colCount, numberCount] = false;
														ExplanationArrayList.Add("Eliminating number " + (numberCount + 1).ToString());
														ExplanationArrayList.Add("from Cell " + (rowCount+1).ToString() + ", " + (colCount+1).ToString());
													}
												}
											}
										}
									}
								}
							}
							if (!rtn)
							{
								// remove the last line from explanation because we didn't eliminate any choices
								ExplanationArrayList.RemoveAt(ExplanationArrayList.Count - 1);
							}
							else
							{
								ExplanationArrayList.Add("");

							}
						}

						thirdFreeSpace++;
						while (MiniGridHasNumber(miniGrid, thirdFreeSpace+1) && (thirdFreeSpace <= 8))
							thirdFreeSpace++;
					}

					secondFreeSpace++;
					while (MiniGridHasNumber(miniGrid, secondFreeSpace+1) && (secondFreeSpace <= 8))
						secondFreeSpace++;
				}

				// we start a new loop.
				firstFreeSpace++;
				while (MiniGridHasNumber(miniGrid, firstFreeSpace+1) && (firstFreeSpace <= 8))
					firstFreeSpace++;
			}

			return rtn;
		}
		bool HasPair(int row, int col)
		{
			// check to see if a row/col has only two numbers as possible choices
			int totChoices = 0;
			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					totChoices++;
				}
			}
			return (totChoices == 2);
		}
		int ChoicesRemaining(int row, int col)
		{
			int rtn = 0;
			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					rtn++;
				}
			}
			return rtn;
		}
		bool HasMatchingPair(int row, int col, int match1, int match2)
		{
			// check to see if row/col has match in match1 place AND
			// match2 place.  I.E. if return value 7 3 is returned 
			// then the choices will be 7 & 3 and no other choices
			bool rtn = false;
			if ((HasPair(row,col)) &&
				(ChoicesGrid[row, col, match1]) &&
				(ChoicesGrid[row, col, match2]))
			{
				rtn = true;
			}
			return rtn;
		}
		bool HasMatchingTriplet(int row, int col, int match1, int match2, int match3)
		{
			bool rtn = true;

			if (ChoicesRemaining(row, col) <= 3)
			{
				for (int i=0; i<9; i++)
				{
					if (ChoicesGrid[row, col, i])
					{
						if ((i != match1) || (i != match2) || (i != match3))
							rtn = false;
					}
				}
			}
			else
			{
				rtn = false;
			}
			return rtn;
		}

		/// <summary>
		/// The outputs are candidate indices counting from 0, not digits. An index of 0 means
		/// either the digit 1 or no second candidate.
		/// </summary>
		void GetTwoChoices(int row, int col, out int choice1, out int choice2)
		{
			// returns two possible numbers for the specifed location.
			// if there is only one possible number then 0 will be returned
			// in the second parameter.
			choice1 = 0;
			choice2 = 0;
			int totChoices = 0;
			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					if (totChoices == 0)
					{
						choice1 = i;
					}
					else if (totChoices == 1)
					{
						choice2 = i;
					}
					totChoices++;
				}
			}
		}
		/// <summary>
		/// The outputs are candidate indices counting from 0. Missing ones stay -1, which cannot be
		/// confused with a real index.
		/// </summary>
		void GetThreeChoices(int row, int col, out int choice1, out int choice2, out int choice3)
		{
			// returns three possible numbers for the specifed location.
			// if there is only one or two possible number then -1 will be returned
			// in the second or third parameters
			choice1 = -1;
			choice2 = -1;
			choice3 = -1;
			int totChoices = 0;
			for (int i=0; i<9; i++)
			{
				if (ChoicesGrid[row, col, i])
				{
					if (totChoices == 0)
					{
						choice1 = i;
					}
					else if (totChoices == 1)
					{
						choice2 = i;
					}
					else if (totChoices == 2)
					{
						choice3 = i;
					}
					totChoices++;
				}
			}
		}
		#endregion

		/// <summary>
		/// Rows and columns are written counting from 1, each cell with its value and its remaining
		/// candidates.
		/// </summary>
		public void ToXML(string fileName)
		{
			SudokuFileWriter theFileWriter = new SudokuFileWriter(fileName);
			Solution theSolution = new Solution();

			for (int row = 0; row < 9; row++)
			{
				int rowValue = row + 1;
				theSolution.AddRow(rowValue);
				for (int col = 0; col < 9; col++)
				{
					int squareValue = SolutionGrid[row, col];
					int colValue = col + 1;
					
					theSolution.AddColumn(colValue, squareValue, GetChoices(row, col));
				}
			}
			theSolution.ToXML(theFileWriter);

			theFileWriter.Close();
		}

		/// <summary>
		/// An empty file name does nothing. Otherwise the board is cleared before reading, so a
		/// read that fails part way leaves an empty or partly loaded board. The reader is still
		/// closed.
		/// </summary>
		public void FromXML(string fileName)
		{
			SudokuXMLReader theReader = null;
			bool hasSolution = false;
			bool hasRow = false;
			int rowValue = 0;
			bool hasColumn = false;
			int colValue = 0;
			int squareValue = -1;
			// This default is used only until FindColumn overwrites it through its out parameter.
			string validChoices = "1 2 3 4 5 6 7 8 9";

			if (fileName != "")
			{
				try
				{
					// Create a new Sudoku File Reader
					theReader = new SudokuXMLReader(fileName);
					Clear();
					// call find Solution
					hasSolution = theReader.FindSolution();

					if (hasSolution)
					{
						for (int i = 1; i <= 9; i++)
						{
							rowValue = 0;
							// call find row and store in a row object
							hasRow = theReader.FindRow(out rowValue);
							if (hasRow)
							{
								for (int j = 1; j <= 9; j++)
								{
									colValue = 0;
									// call find column and store this in the column object 
									hasColumn = theReader.FindColumn(out colValue, out squareValue, out validChoices);
									// call SudokuGrid.SetValue 
									if (hasColumn)
									{
										// The file stores positions counting from 1, and the grid
										// counts from 0.
										SetValue(rowValue - 1, colValue - 1, squareValue);
										ValidChoices tmpChoice = new ValidChoices(validChoices);
										SetChoices(rowValue -1, colValue -1, tmpChoice);
									}
								}
							}
						}

						// evaluate what is valid now
						ValidateChoices();
					}
				}
				finally
				{
					if (theReader != null)
					{
						theReader.Close();
					}
				}
			}
		}

		bool SolveForPointingPairsAndTriples(bool hintOnly)
		{
			bool rtn = false;
			rtn = SolveForHorizontalPointingPairsAndTriples(hintOnly);

			if (!rtn)
			{
				rtn = SolveForVerticalPointingPairsAndTriples(hintOnly);
			}

			return rtn;
		}

		/// <summary>
		/// There are 27 horizontal triplets, one for each three cells of a row inside a single
		/// minigrid. Index t covers the row-major squares 3t to 3t+2, so t = 4 is row 1, columns 3
		/// to 5.
		/// </summary>
		bool SolveForHorizontalPointingPairsAndTriples(bool hintOnly)
		{
			bool rtn = false;
			ValidChoices triplet1ValidChoices, triplet2ValidChoices, triplet3ValidChoices;
			int otherTriplet1Index, otherTriplet2Index;
			int removeCnt = 0;

			// for each of the 27 triplets
			for (int tripletIndex = 0; tripletIndex < 27 && !rtn; tripletIndex++)
			{
				// get valid choices for that triplet
				triplet1ValidChoices = GetValidChoicesInHorizontalTriplet(tripletIndex);

				// get valid choices for other triplets
				GetOtherTripletsInSameRow(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);
				triplet2ValidChoices = GetValidChoicesInHorizontalTriplet(otherTriplet1Index);
				triplet3ValidChoices = GetValidChoicesInHorizontalTriplet(otherTriplet2Index);

				// combine other triplet choices
				triplet2ValidChoices.Restore(triplet3ValidChoices);

				// eliminate combined triplets from original triplet
				triplet1ValidChoices.Eliminate(triplet2ValidChoices);

				// if any valid choices remain, look to remove them from other triplets in block
				if (triplet1ValidChoices.ValuesRemaining() > 0)
				{
					// In solve mode the four explanation lines are written before it is known
					// whether anything changes. The RemoveRange below takes them back out if
					// nothing did.
					if (!hintOnly)
					{
						ExplanationArrayList.Add("Found Horizontal Pointing Pair or");
						ExplanationArrayList.Add("Triplet in " + HorizontalTriplet(tripletIndex));
						ExplanationArrayList.Add("Removing " + triplet1ValidChoices.ListValuesRemaining() + " from same minigrid");
						ExplanationArrayList.Add("");
					}

					// get valid choices for other triplets in same block
					GetOtherHorizontalTripletsInSameBox(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);

					// eliminate the valid choices
					removeCnt = EliminateChoicesInHorizontalTriplet(triplet1ValidChoices, otherTriplet1Index, hintOnly);
					removeCnt += EliminateChoicesInHorizontalTriplet(triplet1ValidChoices, otherTriplet2Index, hintOnly);
					// The eliminate helpers count candidates even in hint mode, so a count above
					// zero also means there is a hint to give.
					if (removeCnt > 0)
					{
						// if any choices eliminated we have solved
						rtn = true;
						if (hintOnly)
						{
							ExplanationArrayList.Add("Found Horizontal Pointing Pair or");
							ExplanationArrayList.Add("Triplet in " + HorizontalTriplet(tripletIndex));
							ExplanationArrayList.Add("");
						}
					}
					else if (!hintOnly)
					{
						// otherwise cleanup
						ExplanationArrayList.RemoveRange(ExplanationArrayList.Count - 4, 4);
					}
				}

				// look for sole survivors in triplet for same row
				if (!rtn)
				{
					// get valid choices for that triplet
					triplet1ValidChoices = GetValidChoicesInHorizontalTriplet(tripletIndex);

					// get valid choices for other triplets
					GetOtherHorizontalTripletsInSameBox(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);
					triplet2ValidChoices = GetValidChoicesInHorizontalTriplet(otherTriplet1Index);
					triplet3ValidChoices = GetValidChoicesInHorizontalTriplet(otherTriplet2Index);

					// combine other triplet choices
					triplet2ValidChoices.Restore(triplet3ValidChoices);

					// eliminate combined triplets from original triplet
					triplet1ValidChoices.Eliminate(triplet2ValidChoices);

					// if any valid choices remain, look to remove them from other triplets in block
					if (triplet1ValidChoices.ValuesRemaining() > 0)
					{
						if (!hintOnly)
						{
							ExplanationArrayList.Add("Found Horizontal Pointing Pair or");
							ExplanationArrayList.Add("Triplet in " + HorizontalTriplet(tripletIndex));
							ExplanationArrayList.Add("Removing " + triplet1ValidChoices.ListValuesRemaining() + " from same row");
							ExplanationArrayList.Add("");
						}

						// get valid choices for other triplets in same row
						GetOtherTripletsInSameRow(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);

						// eliminate the valid choices
						removeCnt = EliminateChoicesInHorizontalTriplet(triplet1ValidChoices, otherTriplet1Index, hintOnly);
						removeCnt += EliminateChoicesInHorizontalTriplet(triplet1ValidChoices, otherTriplet2Index, hintOnly);
						if (removeCnt > 0)
						{
							// if any choices eliminated we have solved
							rtn = true;
							if (hintOnly)
							{
								ExplanationArrayList.Add("Found Horizontal Pointing Pair or");
								ExplanationArrayList.Add("Triplet in " + HorizontalTriplet(tripletIndex));
								ExplanationArrayList.Add("");
							}
						}
						else if (!hintOnly)
						{
							// otherwise cleanup
							ExplanationArrayList.RemoveRange(ExplanationArrayList.Count - 4, 4);
						}
					}
				}
			}

			return rtn;
		}

		/// <summary>
		/// Starting from an empty set, this gathers every digit that is a candidate in any of the
		/// triplet's three cells.
		/// </summary>
		ValidChoices GetValidChoicesInHorizontalTriplet(int tripletIndex)
		{
			// initialize return value
			ValidChoices choices = new ValidChoices("");

			// int triplet-index is zero relative
			//   thus, first square in triplet is 
			int triplet = tripletIndex * 3;

			for (int squareOffset = 0; squareOffset < 3; squareOffset++)
			{
				int square = triplet + squareOffset;
				int row = square / 9;
				int col = square % 9;

				for (int choice = 0; choice < 9; choice++)
				{
					if (ChoicesGrid[row, col, choice])
					{
						choices.Restore(choice + 1);
					}
				}
			}

			return choices;
		}

		/// <summary>
		/// Only candidates that are still set are counted, so the result is the number of flags
		/// cleared, or that would be cleared in hint mode.
		/// </summary>
		int EliminateChoicesInHorizontalTriplet(ValidChoices choices, int tripletIndex, bool hintOnly)
		{
			// initialize return value
			int numRemovedCnt = 0;
			// int triplet-index is zero relative
			//   thus, first square in triplet is 
			int triplet = tripletIndex * 3;

			for (int squareOffset = 0; squareOffset < 3; squareOffset++)
			{
				int square = triplet + squareOffset;
				int row = square / 9;
				int col = square % 9;

				for (int choice = 0; choice < 9; choice++)
				{
					if (!choices.IsEliminated(choice + 1))
						if (ChoicesGrid[row, col, choice])
						{
							if (!hintOnly)
							{
								ChoicesGrid[row, col, choice] = false;
							}
							numRemovedCnt++;
						}
				}
			}

			return numRemovedCnt;
		}

		/// <summary>
		/// Triplets 3r, 3r+1 and 3r+2 make up row r. This returns the two triplets that share the
		/// given triplet's row.
		/// </summary>
		void GetOtherTripletsInSameRow(int tripletIndex, out int triplet1Index, out int triplet2Index)
		{
			int position = tripletIndex % 3;

			triplet1Index = 0;
			triplet2Index = 0;
			if (position == 0)
			{
				// 0 1,2
				triplet1Index = tripletIndex + 1;
				triplet2Index = tripletIndex + 2;
			}
			else if (position == 1)
			{
				// 1 0,2
				triplet1Index = tripletIndex - 1;
				triplet2Index = tripletIndex + 1;
			}
			else
			{
				// 2 0, 1
				triplet1Index = tripletIndex - 2;
				triplet2Index = tripletIndex - 1;
			}
		}

		/// <summary>
		/// Within a band, triplets 3 apart lie in the same minigrid. For example, triplet 4 pairs
		/// with 1 and 7.
		/// </summary>
		void GetOtherHorizontalTripletsInSameBox(int tripletIndex, out int triplet1Index, out int triplet2Index)
		{
			int position = (tripletIndex / 3) % 3;

			triplet1Index = 0;
			triplet2Index = 0;
			if (position == 0)
			{
				triplet1Index = tripletIndex + 3;
				triplet2Index = tripletIndex + 6;
			}
			else if (position == 1)
			{
				triplet1Index = tripletIndex - 3;
				triplet2Index = tripletIndex + 3;
			}
			else
			{
				triplet1Index = tripletIndex - 6;
				triplet2Index = tripletIndex - 3;
			}
		}

		/// <summary>
		/// This mirrors the horizontal version using vertical triplets, which are three cells of a
		/// column inside one minigrid.
		/// </summary>
		bool SolveForVerticalPointingPairsAndTriples(bool hintOnly)
		{
			bool rtn = false;
			ValidChoices triplet1ValidChoices, triplet2ValidChoices, triplet3ValidChoices;
			int otherTriplet1Index, otherTriplet2Index;
			int removeCnt = 0;

			// for each of the 27 triplets
			for (int tripletIndex = 0; tripletIndex < 27 && !rtn; tripletIndex++)
			{
				// get valid choices for that triplet
				triplet1ValidChoices = GetValidChoicesInVerticalTriplet(tripletIndex);

				// get valid choices for other triplets
				GetOtherTripletsInSameColumn(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);
				triplet2ValidChoices = GetValidChoicesInVerticalTriplet(otherTriplet1Index);
				triplet3ValidChoices = GetValidChoicesInVerticalTriplet(otherTriplet2Index);

				// combine other triplet choices
				triplet2ValidChoices.Restore(triplet3ValidChoices);

				// eliminate combined triplets from original triplet
				triplet1ValidChoices.Eliminate(triplet2ValidChoices);

				// if any valid choices remain, look to remove them from other triplets in block
				if (triplet1ValidChoices.ValuesRemaining() > 0)
				{
					if (!hintOnly)
					{
						ExplanationArrayList.Add("Found Vertical Pointing Pair or");
						ExplanationArrayList.Add("Triplet in " + VerticalTriplet(tripletIndex));
						ExplanationArrayList.Add("Removing " + triplet1ValidChoices.ListValuesRemaining() + " from same minigrid");
						ExplanationArrayList.Add("");
					}

					// get valid choices for other triplets in same block
					GetOtherVerticalTripletsInSameBox(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);

					// eliminate the valid choices
					removeCnt = EliminateChoicesInVerticalTriplet(triplet1ValidChoices, otherTriplet1Index, hintOnly);
					removeCnt += EliminateChoicesInVerticalTriplet(triplet1ValidChoices, otherTriplet2Index, hintOnly);
					if (removeCnt > 0)
					{
						// if any choices eliminated we have solved
						rtn = true;
						if (hintOnly)
						{
							ExplanationArrayList.Add("Found Vertical Pointing Pair or");
							ExplanationArrayList.Add("Triplet in " + VerticalTriplet(tripletIndex));
							ExplanationArrayList.Add("");
						}
					}
					else if (!hintOnly)
					{
						// otherwise cleanup
						ExplanationArrayList.RemoveRange(ExplanationArrayList.Count - 4, 4);
					}
				}

				// look for sole survivors in triplet for same column
				if (!rtn)
				{
					// get valid choices for that triplet
					triplet1ValidChoices = GetValidChoicesInVerticalTriplet(tripletIndex);

					// get valid choices for other triplets
					GetOtherVerticalTripletsInSameBox(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);
					triplet2ValidChoices = GetValidChoicesInVerticalTriplet(otherTriplet1Index);
					triplet3ValidChoices = GetValidChoicesInVerticalTriplet(otherTriplet2Index);

					// combine other triplet choices
					triplet2ValidChoices.Restore(triplet3ValidChoices);

					// eliminate combined triplets from original triplet
					triplet1ValidChoices.Eliminate(triplet2ValidChoices);

					// if any valid choices remain, look to remove them from other triplets in block
					if (triplet1ValidChoices.ValuesRemaining() > 0)
					{
						if (!hintOnly)
						{
							ExplanationArrayList.Add("Found Vertical Pointing Pair or");
							ExplanationArrayList.Add("Triplet in " + VerticalTriplet(tripletIndex));
							ExplanationArrayList.Add("Removing " + triplet1ValidChoices.ListValuesRemaining() + " from same column");
							ExplanationArrayList.Add("");
						}

						// get valid choices for other triplets in same column
						GetOtherTripletsInSameColumn(tripletIndex, out otherTriplet1Index, out otherTriplet2Index);

						// eliminate the valid choices
						removeCnt = EliminateChoicesInVerticalTriplet(triplet1ValidChoices, otherTriplet1Index, hintOnly);
						removeCnt += EliminateChoicesInVerticalTriplet(triplet1ValidChoices, otherTriplet2Index, hintOnly);
						if (removeCnt > 0)
						{
							// if any choices eliminated we have solved
							rtn = true;
							if (hintOnly)
							{
								ExplanationArrayList.Add("Found Vertical Pointing Pair or");
								ExplanationArrayList.Add("Triplet in " + VerticalTriplet(tripletIndex));
								ExplanationArrayList.Add("");
							}
						}
						else if (!hintOnly)
						{
							// otherwise cleanup
							ExplanationArrayList.RemoveRange(ExplanationArrayList.Count - 4, 4);
						}
					}
				}
			}
			return rtn;

		}

		ValidChoices GetValidChoicesInVerticalTriplet(int tripletIndex)
		{
			// initialize return value
			ValidChoices choices = new ValidChoices("");

			// int triplet-index is zero relative
			//   thus, first square in triplet is 
			int triplet = tripletIndex % 9 + (tripletIndex / 9) * 27;

			for (int squareOffset = 0; squareOffset < 3; squareOffset++)
			{
				int square = triplet + (squareOffset * 9);
				int row = square / 9;
				int col = square % 9;

				for (int choice = 0; choice < 9; choice++)
				{
					if (ChoicesGrid[row, col, choice])
					{
						choices.Restore(choice + 1);
					}
				}
			}


			return choices;
		}

		int EliminateChoicesInVerticalTriplet(ValidChoices choices, int tripletIndex, bool hintOnly)
		{
			// initialize return value
			int numRemovedCnt = 0;
			// int triplet-index is zero relative
			//   thus, first square in triplet is 
			int triplet = tripletIndex % 9 + (tripletIndex / 9) * 27;

			for (int squareOffset = 0; squareOffset < 3; squareOffset++)
			{
				int square = triplet + (squareOffset * 9);
				int row = square / 9;
				int col = square % 9;

				for (int choice = 0; choice < 9; choice++)
				{
					if (!choices.IsEliminated(choice + 1))
						if (ChoicesGrid[row, col, choice])
						{
							if (!hintOnly)
							{
								ChoicesGrid[row, col, choice] = false;
							}
							numRemovedCnt++;
						}
				}
			}

			return numRemovedCnt;
		}

		/// <summary>
		/// Triplets 9 apart share a column, so t pairs with the two triplets in the other bands.
		/// </summary>
		void GetOtherTripletsInSameColumn(int tripletIndex, out int triplet1Index, out int triplet2Index)
		{
			int position = tripletIndex / 9;

			triplet1Index = 0;
			triplet2Index = 0;
			if (position == 0)
			{
				// 0 1,2
				triplet1Index = tripletIndex + 9;
				triplet2Index = tripletIndex + 18;
			}
			else if (position == 1)
			{
				// 1 0,2
				triplet1Index = tripletIndex - 9;
				triplet2Index = tripletIndex + 9;
			}
			else
			{
				// 2 0, 1
				triplet1Index = tripletIndex - 18;
				triplet2Index = tripletIndex - 9;
			}
		}

		/// <summary>
		/// Neighbouring indices in the same group of three are neighbouring columns in one
		/// minigrid. For example, 10 pairs with 9 and 11.
		/// </summary>
		void GetOtherVerticalTripletsInSameBox(int tripletIndex, out int triplet1Index, out int triplet2Index)
		{
			int position = tripletIndex % 3;

			triplet1Index = 0;
			triplet2Index = 0;
			if (position == 0)
			{
				triplet1Index = tripletIndex + 1;
				triplet2Index = tripletIndex + 2;
			}
			else if (position == 1)
			{
				triplet1Index = tripletIndex - 1;
				triplet2Index = tripletIndex + 1;
			}
			else
			{
				triplet1Index = tripletIndex - 2;
				triplet2Index = tripletIndex - 1;
			}
		}
		/// <summary>
		/// For example, index 10 gives minigrid 4, centre column.
		/// </summary>
		public string VerticalTriplet(int index)
		{
			// convert grid index to board related respresentation
			string result = "";
			int block = (index / 3) + 1;
			int checkTriplet = index % 3;

			if (checkTriplet == 0)
			{
				result = "Left Triplet in Minigrid " + block;
			}
			else if (checkTriplet == 1)
			{
				result = "Center Triplet in Minigrid " + block;
			}
			else 
			{
				result = "Right Triplet in Minigrid " + block;
			}

			return result;
		}
	
		public string HorizontalTriplet(int index)
		{
			// convert grid index to board related respresentation
			string result = "";
			// The minigrid comes from the third of the row and the band. For example, index 4 is
			// row 1, columns 3 to 5, which is minigrid 2, centre row.
			int block = ((index % 3) + ((index/9) * 3)) + 1;
			int checkTriplet = (index % 9) / 3;

			if (checkTriplet == 0)
			{
				result = "Top Triplet in Minigrid " + block;
			}
			else if (checkTriplet == 1)
			{
				result = "Center Triplet in Minigrid " + block;
			}
			else 
			{
				result = "Bottom Triplet in Minigrid " + block;
			}

			return result;
		}
		#region Classwide Declarations
		// The explanation arraylist is a object that contains the explanation of how 
		// an element is solved
		ArrayList ExplanationArrayList; 
		#endregion
		#region Accessors
		/// <summary>
		/// This returns a copy and empties the log, so each caller receives only the entries added
		/// since the last call.
		/// </summary>
		public ArrayList GetExplanationList()
		{
			ArrayList rtn = new ArrayList();
			foreach (object element in  ExplanationArrayList)
			{
				rtn.Add(element);
			}

			ExplanationArrayList.Clear();

			return rtn;
		}
		#endregion
	}
}
