using System;
using System.Xml;

namespace Sudoku
{
	/// <summary>
	/// This class creates an xml file and writes the XML Elements of a sudoku puzzle into it.
	/// It is the writing half of SudokuXMLReader.
	/// </summary>
	public class SudokuFileWriter
	{
    /// <summary>
    /// Wrapped writer. Elements are written forward only, each closed by WriteEndElement in
    /// the reverse order of their WriteStartElement calls.
    /// </summary>
    XmlTextWriter Writer;

    public SudokuFileWriter(string fileName)
		{
      Writer = new XmlTextWriter( fileName, System.Text.Encoding.UTF8 );
      Writer.Formatting = Formatting.Indented;
      Writer.WriteStartDocument();
		}

    public void WriteStartElement(String name)
    {
      Writer.WriteStartElement(name);
    }

    public void WriteAttributeString(String name, String value)
    {
      Writer.WriteAttributeString(name, value);
    }

    public void WriteEndElement()
    {
      Writer.WriteEndElement();
    }

    /// <summary>
    /// Closes any element still open and then the file.
    /// </summary>
    public void Close()
    {
      Writer.WriteEndDocument();
      Writer.Close();
    }
	}
}
