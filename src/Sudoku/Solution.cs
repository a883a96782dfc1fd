using System;
using System.Collections;

namespace Sudoku
{
	/// <summary>
	/// This class holds a puzzle row by row, as SudokuGrid.ToXML hands it over, and writes it
	/// in the form that SudokuXMLReader and SudokuGrid.FromXML read: a "Solution" element with
	/// one "SolutionRow" per row, each holding one "SolutionColumn" per square.
	/// </summary>
	public class Solution
	{
    /// <summary>
    /// One SolutionRow per AddRow call, in the order added.
    /// </summary>
    ArrayList Rows;

    public Solution()
		{
      Rows = new ArrayList();
		}

    public void AddRow(int row)
    {
      Rows.Add( new SolutionRow(row) );
    }

    /// <summary>
    /// The square belongs to the row added last. Its choices are kept as ValidChoices.ToString
    /// writes them, which is what the ValidChoices string constructor reads back.
    /// </summary>
    public void AddColumn(int column, int value, ValidChoices choices)
    {
      SolutionRow lastRow = (SolutionRow)Rows[Rows.Count - 1];
      lastRow.Columns.Add( new SolutionColumn(column, value, choices.ToString()) );
    }

    public void ToXML(SudokuFileWriter writer)
    {
      writer.WriteStartElement("Solution");
      foreach (SolutionRow row in Rows)
      {
        writer.WriteStartElement("SolutionRow");
        writer.WriteAttributeString("row", row.Row.ToString());
        foreach (SolutionColumn column in row.Columns)
        {
          writer.WriteStartElement("SolutionColumn");
          writer.WriteAttributeString("column", column.Column.ToString());
          writer.WriteAttributeString("value", column.Value.ToString());
          writer.WriteAttributeString("choices", column.Choices);
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    class SolutionRow
    {
      public int Row;
      public ArrayList Columns = new ArrayList();

      public SolutionRow(int row)
      {
        Row = row;
      }
    }

    class SolutionColumn
    {
      public int Column;
      public int Value;
      public String Choices;

      public SolutionColumn(int column, int value, String choices)
      {
        Column = column;
        Value = value;
        Choices = choices;
      }
    }
	}
}
