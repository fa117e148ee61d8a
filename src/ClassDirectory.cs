using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace TextBrowser
{
  /// <summary>
  /// File extension lists, file dialog filters and the folder scan behind Find in files.
  /// </summary>
  public class ClassDirectory
  {
    /// <summary>
    /// Default number of overwrite passes when a file is shredded.
    /// </summary>
    public const int    CLASSDIR_SHREDITERATIONS_DEF = 3;
    /// <summary>
    /// File dialog filter for all files.
    /// </summary>
    public const string CLASSDIR_FILTER_ALLFILES     = "(*.*)|*.*";

    /// <summary>
    /// One file found by the scan.
    /// </summary>
    public class ClassFileEntry
    {
      public string FilePath;
    }

    /// <summary>
    /// A list that the scan thread adds to while the UI thread reads Count and items.
    /// </summary>
    public class ClassSyncList<T>
    {
      private List<T> m_tlItems = new List<T>();

      /// <summary>
      /// Number of items
      /// </summary>
      public int Count
      {
        get { lock (m_tlItems) return m_tlItems.Count; }
      }

      /// <summary>
      /// Item at an index
      /// </summary>
      public T this[int iIndex]
      {
        get { lock (m_tlItems) return m_tlItems[iIndex]; }
      }

      /// <summary>
      /// Add an item to the end
      /// </summary>
      public void Add(T tItem)
      {
        lock (m_tlItems) m_tlItems.Add(tItem);
      }
    }

    // Scan settings, set before StartScanning
    public List<string> m_slAllowedExtensions;
    public bool m_bSearchSubFolders;
    public bool m_bSearchText;
    public bool m_bSearchTextCaseSensitive;
    public string m_sSearchString;

    // Scan state and results; m_slFileTexts[i] is the line of m_tlFiles[i] that holds the hit
    public volatile string m_sCurrentFolder;
    public ClassSyncList<ClassFileEntry> m_tlFiles;
    public ClassSyncList<string> m_slFileTexts;

    private Encoding m_tEncoding;
    private Thread m_tThread;
    private volatile bool m_bStopScanning;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sCharset">Charset of the files searched for text, "" for the system default</param>
    public ClassDirectory(string sCharset)
    {
      m_tEncoding = (sCharset == "") ? Encoding.Default : Encoding.GetEncoding(sCharset);

      m_slAllowedExtensions = new List<string>();
      m_bSearchSubFolders = true;
      m_bSearchText = false;
      m_bSearchTextCaseSensitive = false;
      m_sSearchString = "";
      m_sCurrentFolder = "";
      m_tlFiles = new ClassSyncList<ClassFileEntry>();
      m_slFileTexts = new ClassSyncList<string>();
      m_tThread = null;
      m_bStopScanning = false;
    }

    /// <summary>
    /// Split a list such as "*.cs;*.txt" into its patterns
    /// </summary>
    /// <param name="sList">Patterns separated by ';'</param>
    public string[] StringToExtensions(string sList)
    {
      List<string> slPatterns = new List<string>();

      foreach (string sPattern in sList.Split(';'))
        if (sPattern.Trim() != "")
          slPatterns.Add(sPattern.Trim());

      return slPatterns.ToArray();
    }

    /// <summary>
    /// Whether the file name fits one of the patterns ("*" and "*.*" fit every name), ignoring case
    /// </summary>
    /// <param name="sFileName">File name, with or without its path</param>
    /// <param name="tlPatterns">Patterns from StringToExtensions</param>
    /// <param name="bEmptyAllowsAll">Whether an empty list fits every name (false: it fits none)</param>
    public bool IsAllowedExtension(string sFileName, List<string> tlPatterns, bool bEmptyAllowsAll)
    {
      if (tlPatterns.Count == 0)
        return bEmptyAllowsAll;

      string sName = Path.GetFileName(sFileName);
      foreach (string sPattern in tlPatterns)
      {
        if (sPattern == "*" || sPattern == "*.*")
          return true;

        string sRegex = "^" + Regex.Escape(sPattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        if (Regex.IsMatch(sName, sRegex, RegexOptions.IgnoreCase))
          return true;
      }
      return false;
    }

    /// <summary>
    /// File dialog filter for a list such as "*.cs;*.txt": "(*.cs;*.txt)|*.cs;*.txt", and
    /// CLASSDIR_FILTER_ALLFILES for "*" or an empty list
    /// </summary>
    /// <param name="sList">Patterns separated by ';'</param>
    public string StringToFilter(string sList)
    {
      string sPatterns = string.Join(";", StringToExtensions(sList));

      if (sPatterns == "" || sPatterns == "*")
        return CLASSDIR_FILTER_ALLFILES;

      return "(" + sPatterns + ")|" + sPatterns;
    }

    /// <summary>
    /// Start scanning a folder on a background thread, with fresh result lists
    /// </summary>
    /// <param name="sFolder">Folder to scan</param>
    /// <returns>False when the folder does not exist</returns>
    public bool StartScanning(string sFolder)
    {
      if (Directory.Exists(sFolder) == false)
        return false;

      m_tlFiles = new ClassSyncList<ClassFileEntry>();
      m_slFileTexts = new ClassSyncList<string>();
      m_sCurrentFolder = sFolder;
      m_bStopScanning = false;

      m_tThread = new Thread(() => ScanFolder(sFolder));
      m_tThread.IsBackground = true;
      m_tThread.Start();
      return true;
    }

    /// <summary>
    /// Whether the scan thread still runs
    /// </summary>
    public bool IsScanning()
    {
      return m_tThread != null && m_tThread.IsAlive;
    }

    /// <summary>
    /// End the scan and wait for its thread
    /// </summary>
    public void StopScanning()
    {
      m_bStopScanning = true;
      if (m_tThread != null)
        m_tThread.Join();
    }

    /// <summary>
    /// Scan the files of a folder, then its sub-folders when m_bSearchSubFolders is set
    /// </summary>
    private void ScanFolder(string sFolder)
    {
      string[] saFiles;
      string[] saFolders;

      m_sCurrentFolder = sFolder;
      try
      {
        saFiles = Directory.GetFiles(sFolder);
        saFolders = m_bSearchSubFolders ? Directory.GetDirectories(sFolder) : new string[0];
      }
      catch (Exception) { return; }
      Array.Sort(saFiles, StringComparer.OrdinalIgnoreCase);
      Array.Sort(saFolders, StringComparer.OrdinalIgnoreCase);

      foreach (string sFile in saFiles)
      {
        if (m_bStopScanning)
          return;
        if (IsAllowedExtension(sFile, m_slAllowedExtensions, true))
          ScanFile(sFile);
      }

      foreach (string sSubFolder in saFolders)
      {
        if (m_bStopScanning)
          return;
        ScanFolder(sSubFolder);
      }
    }

    /// <summary>
    /// Add the file with its first line that holds m_sSearchString; with no search text, add it
    /// with an empty text. A file that can't be read is skipped.
    /// </summary>
    private void ScanFile(string sFile)
    {
      if (m_bSearchText == false || m_sSearchString == null || m_sSearchString == "")
      {
        AddFile(sFile, "");
        return;
      }

      StringComparison tComparison = m_bSearchTextCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      try
      {
        using (StreamReader tReader = new StreamReader(sFile, m_tEncoding))
        {
          string sLine;
          while (m_bStopScanning == false && (sLine = tReader.ReadLine()) != null)
          {
            if (sLine.IndexOf(m_sSearchString, tComparison) >= 0)
            {
              AddFile(sFile, sLine);
              return;
            }
          }
        }
      }
      catch (Exception) { }
    }

    /// <summary>
    /// Store the text before the file, so that a reader of m_tlFiles.Count finds its text
    /// </summary>
    private void AddFile(string sFile, string sText)
    {
      m_slFileTexts.Add(sText);
      m_tlFiles.Add(new ClassFileEntry { FilePath = sFile });
    }
  }
}
