using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TextBrowser
{
  /// <summary>
  /// A settings file of plain key=value lines, kept in the order the keys were added. It serves
  /// as the settings files and as the language table (keys such as "FrmMonitor.MenFile"). Keys are
  /// case-sensitive; a value runs from the first '=' to the end of the line and may hold '='.
  /// Lines without '=' and lines starting with ';' or '#' are ignored. Bools are "1" and "0",
  /// floats use the invariant culture.
  /// </summary>
  public class ClassInit
  {
    private bool m_bWriteBom;
    private string m_sCharset;
    private List<string> m_slKeys = new List<string>();
    private Dictionary<string, string> m_tlValues = new Dictionary<string, string>();

    /// <summary>
    /// bWriteBom: SaveToFile starts a new file with the charset's byte order mark (if it has one).
    /// sCharset: the charset of the file, "" for the system default.
    /// </summary>
    public ClassInit(bool bWriteBom, string sCharset)
    {
      m_bWriteBom = bWriteBom;
      m_sCharset = sCharset;
    }

    private Encoding GetEncoding()
    {
      return m_sCharset == "" ? Encoding.Default : Encoding.GetEncoding(m_sCharset);
    }

    /// <summary>
    /// Removes all entries.
    /// </summary>
    public void Clear()
    {
      m_slKeys.Clear();
      m_tlValues.Clear();
    }

    /// <summary>
    /// Adds the entries of sFileName to those already held; a key read again takes the new value.
    /// bDetectBom: a byte order mark at the start of the file overrides the charset. False when the
    /// file cannot be read.
    /// </summary>
    public bool LoadFromFile(string sFileName, bool bDetectBom)
    {
      string sLine;
      int iPos;

      try
      {
        using (StreamReader tReader = new StreamReader(sFileName, GetEncoding(), bDetectBom))
        {
          while ((sLine = tReader.ReadLine()) != null)
          {
            iPos = sLine.IndexOf('=');
            if (iPos > 0 && !sLine.StartsWith(";") && !sLine.StartsWith("#"))
            {
              EntryAddString(sLine.Substring(0, iPos).Trim(), sLine.Substring(iPos + 1));
            }
          }
        }
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Writes all entries, one key=value line each. bAppend: add them at the end of an existing
    /// file instead of replacing it. False on error.
    /// </summary>
    public bool SaveToFile(string sFileName, bool bAppend)
    {
      StringBuilder tText = new StringBuilder();

      try
      {
        Encoding tEncoding = GetEncoding();
        foreach (string sKey in m_slKeys)
        {
          tText.Append(sKey + "=" + m_tlValues[sKey] + ClassOptions.TEXTBROWSER_LINEFEED);
        }
        using (FileStream tStream = new FileStream(sFileName, bAppend ? FileMode.Append : FileMode.Create, FileAccess.Write))
        {
          byte[] baData = tEncoding.GetBytes(tText.ToString());
          if (m_bWriteBom && tStream.Position == 0)
          {
            byte[] baBom = tEncoding.GetPreamble();
            tStream.Write(baBom, 0, baBom.Length);
          }
          tStream.Write(baData, 0, baData.Length);
        }
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// The value of sKey, or sDefault when the key is missing.
    /// </summary>
    public string EntryGetString(string sKey, string sDefault)
    {
      string sValue;

      return m_tlValues.TryGetValue(sKey, out sValue) ? sValue : sDefault;
    }

    /// <summary>
    /// "1" is true and "0" false; bDefault when the key is missing or holds anything else.
    /// </summary>
    public bool EntryGetBool(string sKey, bool bDefault)
    {
      string sValue = EntryGetString(sKey, "");

      return sValue == "1" ? true : sValue == "0" ? false : bDefault;
    }

    /// <summary>
    /// iDefault when the key is missing or not an integer.
    /// </summary>
    public int EntryGetInt(string sKey, int iDefault)
    {
      int iValue;

      return int.TryParse(EntryGetString(sKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : iDefault;
    }

    /// <summary>
    /// fDefault when the key is missing or not a number in the invariant culture.
    /// </summary>
    public float EntryGetFloat(string sKey, float fDefault)
    {
      float fValue;

      return float.TryParse(EntryGetString(sKey, ""), NumberStyles.Float, CultureInfo.InvariantCulture, out fValue) ? fValue : fDefault;
    }

    /// <summary>
    /// Sets sKey to sValue, adding the key at the end when it is new. Null is stored as "".
    /// </summary>
    public void EntryAddString(string sKey, string sValue)
    {
      if (!m_tlValues.ContainsKey(sKey))
      {
        m_slKeys.Add(sKey);
      }
      m_tlValues[sKey] = sValue ?? "";
    }

    public void EntryAddBool(string sKey, bool bValue)
    {
      EntryAddString(sKey, bValue ? "1" : "0");
    }

    public void EntryAddInt(string sKey, int iValue)
    {
      EntryAddString(sKey, iValue.ToString(CultureInfo.InvariantCulture));
    }

    public void EntryAddFloat(string sKey, float fValue)
    {
      EntryAddString(sKey, fValue.ToString("R", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Changes the value of an existing key. bAddIfMissing: a missing key is added; otherwise it
    /// is left out.
    /// </summary>
    public void EntrySetString(string sKey, string sValue, bool bAddIfMissing)
    {
      if (bAddIfMissing || m_tlValues.ContainsKey(sKey))
      {
        EntryAddString(sKey, sValue);
      }
    }

    /// <summary>
    /// Changes the key, adding it when missing.
    /// </summary>
    public void EntrySetBool(string sKey, bool bValue)
    {
      EntryAddBool(sKey, bValue);
    }

    /// <summary>
    /// Changes the key, adding it when missing.
    /// </summary>
    public void EntrySetFloat(string sKey, float fValue)
    {
      EntryAddFloat(sKey, fValue);
    }
  }
}
