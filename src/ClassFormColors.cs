using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// Named colours of the windows, saved as "FormColor" plus the name with the colour as 8 hex
  /// digits (AARRGGBB). "Back" and "Fore" are the colours of the windows' surfaces, "Window" and
  /// "WindowText" those of their white areas (panels, lists, edit boxes); further names (such as
  /// "ActiveLine") are added with SetCustomColor.
  /// </summary>
  public class ClassFormColors
  {
    public static string FORMCOLORS_PREFIX     = "FormColor";
    public static string FORMCOLORS_BACK       = "Back";
    public static string FORMCOLORS_FORE       = "Fore";
    public static string FORMCOLORS_WINDOW     = "Window";
    public static string FORMCOLORS_WINDOWTEXT = "WindowText";

    private Dictionary<string, Color> m_tlColors = new Dictionary<string, Color>();

    /// <summary>
    /// The defaults are the colours that the designer code leaves on a form.
    /// </summary>
    public ClassFormColors()
    {
      m_tlColors[FORMCOLORS_BACK] = SystemColors.Control;
      m_tlColors[FORMCOLORS_FORE] = SystemColors.ControlText;
      m_tlColors[FORMCOLORS_WINDOW] = SystemColors.Window;
      m_tlColors[FORMCOLORS_WINDOWTEXT] = SystemColors.WindowText;
    }

    /// <summary>
    /// Sets or adds the colour sName.
    /// </summary>
    public void SetCustomColor(string sName, Color tColor)
    {
      m_tlColors[sName] = tColor;
    }

    /// <summary>
    /// The colour sName, Color.Empty when there is none.
    /// </summary>
    public Color GetColor(string sName)
    {
      Color tColor;

      return m_tlColors.TryGetValue(sName, out tColor) ? tColor : Color.Empty;
    }

    public void CopyTo(ref ClassFormColors tDest)
    {
      tDest.m_tlColors = new Dictionary<string, Color>(m_tlColors);
    }

    public void SaveToClassInit(ref ClassInit tInit)
    {
      foreach (KeyValuePair<string, Color> tEntry in m_tlColors)
      {
        tInit.EntryAddString(FORMCOLORS_PREFIX + tEntry.Key, tEntry.Value.ToArgb().ToString("X8"));
      }
    }

    /// <summary>
    /// Reads every colour that tDefault names; one missing from the file or unreadable takes
    /// tDefault's.
    /// </summary>
    public void LoadFromClassInit(ClassInit tInit, ClassFormColors tDefault)
    {
      int iArgb;

      m_tlColors = new Dictionary<string, Color>();
      foreach (KeyValuePair<string, Color> tEntry in tDefault.m_tlColors)
      {
        if (int.TryParse(tInit.EntryGetString(FORMCOLORS_PREFIX + tEntry.Key, ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iArgb))
        {
          m_tlColors[tEntry.Key] = Color.FromArgb(iArgb);
        }
        else
        {
          m_tlColors[tEntry.Key] = tEntry.Value;
        }
      }
    }

    /// <summary>
    /// With the default colours nothing changes, so each window stays as its designer code made
    /// it. Otherwise the form and every control on it that shows a default surface colour get the
    /// named colours in its place: Control back and ControlText fore become Back and Fore,
    /// Window back and WindowText fore become Window and WindowText.
    /// </summary>
    public void AssignColorsToForm(Form tForm)
    {
      ClassFormColors tDefault = new ClassFormColors();

      foreach (string sName in tDefault.m_tlColors.Keys)
      {
        if (GetColor(sName).ToArgb() != tDefault.GetColor(sName).ToArgb())
        {
          AssignColorsToControl(tForm);
          return;
        }
      }
    }

    /// <summary>
    /// Children first, so each still shows the colour it takes from its parent when it is read.
    /// </summary>
    private void AssignColorsToControl(Control tControl)
    {
      int iBack = tControl.BackColor.ToArgb();
      int iFore = tControl.ForeColor.ToArgb();

      foreach (Control tChild in tControl.Controls)
      {
        AssignColorsToControl(tChild);
      }
      if (iBack == SystemColors.Control.ToArgb())
      {
        tControl.BackColor = GetColor(FORMCOLORS_BACK);
      }
      else if (iBack == SystemColors.Window.ToArgb())
      {
        tControl.BackColor = GetColor(FORMCOLORS_WINDOW);
      }
      if (iFore == SystemColors.ControlText.ToArgb())
      {
        tControl.ForeColor = GetColor(iBack == SystemColors.Window.ToArgb() ? FORMCOLORS_WINDOWTEXT : FORMCOLORS_FORE);
      }
    }
  }
}
