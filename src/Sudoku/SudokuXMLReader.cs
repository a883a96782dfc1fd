/*
 * Wraps an XmlTextReader for one forward-only pass over a saved puzzle file. A caller first calls
 * FindSolution, then alternates FindRow and FindColumn, each of which reads ahead to the next
 * element of its name and returns false once the stream ends. Because the reader only moves
 * forward, the order of the calls determines which elements can still be reached, and Close
 * releases the file.
 */
using System;
using System.Xml;

namespace Sudoku
{
	/// <summary>
	/// This class opens an xml file and allows navigation among the XML Elements.
	/// It is designed to be used within the sudoku solver.
	/// </summary>
	public class SudokuXMLReader
	{
    XmlTextReader Reader;

    public SudokuXMLReader(string fileName)
		{
      Reader = new XmlTextReader( fileName);
      // A null resolver stops the reader from fetching external resources the file refers to, such
      // as a DTD.
      Reader.XmlResolver = null;
      // Whitespace nodes are not returned, so the Read loops below only see meaningful nodes.
      Reader.WhitespaceHandling = WhitespaceHandling.None;
		}

    public Boolean HasAttributes()
    {
      return Reader.HasAttributes;
    }

    public int AttributeCount()
    {
      return Reader.AttributeCount;
    }

    public String Name()
    {
      return Reader.Name;
    }

    public void MoveToAttribute(int i)
    {
      Reader.MoveToAttribute(i);
    }

    public Boolean MoveToElement()
    {
      return Reader.MoveToElement();
    }

    public String Value()
    {
      return Reader.Value;
    }

    public XmlNodeType MoveToContent()
    {
      return Reader.MoveToContent();
    }

    public XmlNodeType NodeType()
    {
      return Reader.NodeType;
    }

    public Boolean Read()
    {
      return Reader.Read();
    }

    public void Close()
    {
      Reader.Close();
    }

    /// <summary>
    /// Stops on the first Solution element; everything before it is consumed.
    /// </summary>
    public Boolean FindSolution()
    {
      Boolean found = false;

      // keep reading until the right node is found
			while ( !found &&  Reader.Read() )
			{
        XmlNodeType t = this.NodeType();
        switch( t )
        {
          case XmlNodeType.Element:
              if ( Reader.Name == "Solution" )
              {
                found = true;
                Reader.MoveToElement();
              }
              break;
        }
      }
      return found;
    }

    /// <summary>
    /// Returns the next SolutionRow after the current position. A missing row attribute leaves the
    /// number at 0, and a non-numeric one makes Convert.ToInt32 throw.
    /// </summary>
    public Boolean FindRow( out int foundRowNumber )
    {
      XmlNodeType t;
      Boolean found = false;
      foundRowNumber = 0;

      // keep reading until the next SolutionRow element is found
      while ( !found && Reader.Read() )
      {
        t = this.NodeType();
        switch( t )
        {
          case XmlNodeType.Element:
            if ( Reader.Name == "SolutionRow" )
            {
              found = true;

              if ( Reader.HasAttributes )
              {
                for ( int i = 0; i < Reader.AttributeCount; i++ )
                {
                  // After this move, Name and Value refer to the attribute; the next Read still
                  // continues after the element.
                  this.MoveToAttribute( i );
                  if ( Reader.Name == "row" )
                  {
                    foundRowNumber = Convert.ToInt32( Reader.Value );
                  }
                }
              }
            }
            break;
        }
      }
      return found;
    }

    /// <summary>
    /// Finds the next SolutionColumn anywhere ahead, with no check that it belongs to the row just
    /// found.
    /// </summary>
    public Boolean FindColumn( out int foundColNumber, out int foundValue, out String foundChoices )
    {
      XmlNodeType t;
      Boolean found = false;

      // Defaults apply when an attribute is absent: column 0, value -1 and all nine choices. For
      // example, column="4" value="7" with no choices yields 4, 7 and "1 2 3 4 5 6 7 8 9".
      foundColNumber = 0;
      foundValue = -1;
      foundChoices = "1 2 3 4 5 6 7 8 9";

      // keep reading until the next SolutionColumn element is found
      while ( !found && Reader.Read() )
      {
        t = this.NodeType();
        switch( t )
        {
          case XmlNodeType.Element:
            if ( Reader.Name == "SolutionColumn" )
            {
              found = true;

              if ( Reader.HasAttributes )
              {
                for ( int i = 0; i < Reader.AttributeCount; i++ )
                {
                  this.MoveToAttribute( i );
                  if ( Reader.Name == "column" )
                  {
                    foundColNumber = Convert.ToInt32( Reader.Value );
                  }
                  else
                  {
                    if ( Reader.Name == "value" )
                    {
                      foundValue = Convert.ToInt32( Reader.Value);
                    }
                    else
                    {
                      // Attribute names are matched case-sensitively, and any other attribute is
                      // ignored.
                      if ( Reader.Name == "choices" )
                      {
                        foundChoices = Reader.Value;
                      }
                    }
                  }
                }
              }
            }
            break;
        }
      }
      return found;
    }
	}
}
