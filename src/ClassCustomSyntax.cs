using System;

namespace TextBrowser
{
  /// <summary>
  /// One user highlighter slot: the file types it is used for. An empty list marks an empty slot.
  /// </summary>
  public class ClassCustomSyntax
  {
    /// <summary>
    /// Ini key prefix; slot i is saved under the prefix plus i.
    /// </summary>
    public const string CUSTSYN_PREFIX_DEF = "CustomSyntax";

    /// <summary>
    /// Extension list of the slot, such as "*.py;*.pyw".
    /// </summary>
    public string FileTypes { get; set; }

    public string m_sCharset;

    /// <summary>
    /// sCharset: the charset of the program's internal files.
    /// </summary>
    public ClassCustomSyntax(string sCharset)
    {
      m_sCharset = sCharset;
      FileTypes = "";
    }

    public bool IsEmptyHighlighter()
    {
      return FileTypes == "";
    }

    public void SaveToClassInit(ref ClassInit tInit, string sPrefix)
    {
      tInit.EntryAddString(sPrefix + "FileTypes", FileTypes);
    }

    /// <summary>
    /// A missing key leaves the slot empty.
    /// </summary>
    public void LoadFromClassInit(ClassInit tInit, string sPrefix)
    {
      FileTypes = tInit.EntryGetString(sPrefix + "FileTypes", "");
    }

    public void SetToHighlighterIni()
    {
      FileTypes = "*.ini;*.inf;*.cfg";
    }

    public void SetToHighlighterPython()
    {
      FileTypes = "*.py;*.pyw";
    }

    public void SetToHighlighterCCPP()
    {
      FileTypes = "*.c;*.cpp;*.cxx;*.h;*.hpp";
    }

    public void SetToHighlighterJava()
    {
      FileTypes = "*.java";
    }

    public void SetToHighlighterShell()
    {
      FileTypes = "*.sh;*.bash";
    }
  }
}
