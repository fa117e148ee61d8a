using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace TextBrowser
{
  /// <summary>
  /// The colours of the user highlighters, saved as "HighlighterColor" plus the name with the
  /// colour as 8 hex digits (AARRGGBB).
  /// </summary>
  public class ClassCustomHighlighterColors
  {
    public static string HIGHLIGHTERCOLORS_PREFIX = "HighlighterColor";

    public Dictionary<string, Color> m_tlColors = new Dictionary<string, Color>();

    public ClassCustomHighlighterColors()
    {
      m_tlColors["Comment"] = Color.Green;
      m_tlColors["Keyword"] = Color.Blue;
      m_tlColors["String"] = Color.Brown;
      m_tlColors["Number"] = Color.Purple;
    }

    public void SaveToClassInit(ref ClassInit tInit)
    {
      foreach (KeyValuePair<string, Color> tEntry in m_tlColors)
      {
        tInit.EntryAddString(HIGHLIGHTERCOLORS_PREFIX + tEntry.Key, tEntry.Value.ToArgb().ToString("X8"));
      }
    }

    /// <summary>
    /// A colour missing from the file or unreadable takes its default.
    /// </summary>
    public void LoadFromClassInit(ClassInit tInit)
    {
      ClassCustomHighlighterColors tDefault = new ClassCustomHighlighterColors();
      int iArgb;

      foreach (KeyValuePair<string, Color> tEntry in tDefault.m_tlColors)
      {
        if (int.TryParse(tInit.EntryGetString(HIGHLIGHTERCOLORS_PREFIX + tEntry.Key, ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iArgb))
        {
          m_tlColors[tEntry.Key] = Color.FromArgb(iArgb);
        }
        else
        {
          m_tlColors[tEntry.Key] = tEntry.Value;
        }
      }
    }
  }
}
