using System;
using System.IO;
using System.Text;

namespace TextBrowser
{
  /// <summary>
  /// A table of strings written as a CSV file: one line a row, the values parted by the
  /// separator. A value that holds the separator, a quote or a line break is put in quotes, its
  /// quotes doubled.
  /// </summary>
  public class ClassTable
  {
    /// <summary>
    /// The default separator.
    /// </summary>
    public const string TAB_CSVSEPARATOR = ";";

    private string m_sCharset;
    private string m_sCSVSeparator;
    private string[,] m_saValues;

    /// <summary>
    /// sCharset: the charset of the file, "" for the system default.
    /// </summary>
    public ClassTable(string sCharset)
    {
      m_sCharset = sCharset;
      m_sCSVSeparator = TAB_CSVSEPARATOR;
      m_saValues = new string[0, 0];
    }

    public void SetCSVSeparator(string sSeparator)
    {
      m_sCSVSeparator = sSeparator;
    }

    /// <summary>
    /// Makes an empty table of iColumns by iRows, every value "".
    /// </summary>
    public void InitTable(int iColumns, int iRows)
    {
      m_saValues = new string[iColumns, iRows];
    }

    /// <summary>
    /// Sets the value in column x of row y.
    /// </summary>
    public void SetValue(int x, int y, string sValue)
    {
      m_saValues[x, y] = sValue;
    }

    private string QuoteValue(string sValue)
    {
      sValue = sValue ?? "";
      if (sValue.Contains(m_sCSVSeparator) || sValue.Contains("\"") || sValue.Contains("\r") || sValue.Contains("\n"))
      {
        return "\"" + sValue.Replace("\"", "\"\"") + "\"";
      }

      return sValue;
    }

    /// <summary>
    /// Writes the table in the charset. bAppend: add the rows at the end of an existing file
    /// instead of replacing it. False when the file can't be written.
    /// </summary>
    public bool SaveToCSVFile(string sFileName, bool bAppend)
    {
      StringBuilder tText = new StringBuilder();

      for (int y = 0; y < m_saValues.GetLength(1); y++)
      {
        for (int x = 0; x < m_saValues.GetLength(0); x++)
        {
          tText.Append((x > 0 ? m_sCSVSeparator : "") + QuoteValue(m_saValues[x, y]));
        }
        tText.Append(ClassOptions.TEXTBROWSER_LINEFEED);
      }
      try
      {
        Encoding tEncoding = m_sCharset == "" ? Encoding.Default : Encoding.GetEncoding(m_sCharset);
        using (StreamWriter tWriter = new StreamWriter(sFileName, bAppend, tEncoding))
        {
          tWriter.Write(tText.ToString());
        }
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }
  }
}
