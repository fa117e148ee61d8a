// The art of these two images is missing: both are blank placeholders made in code.

#region Using directives

using System.Drawing;
#endregion

//***********************************************************************************************************
namespace TextBrowser.Properties
{
  /// <summary>
  /// The images that FrmInfo shows
  /// </summary>
  internal class Resources
  {
    #region Public Properties
    /// <summary>
    /// The program's picture, sized to FrmInfo's ImgIcon
    /// </summary>
    internal static Bitmap TextBrowser
    {
      get
      {
        return (CreateBlankImage(40, 40));
      }
    }
    //----
    /// <summary>
    /// The maker's picture, sized to FrmInfo's ImgDorneNia
    /// </summary>
    internal static Bitmap DorneNia2k16
    {
      get
      {
        return (CreateBlankImage(200, 124));
      }
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Public Properties
    #region Others
    //-----------------------------------------------------------------------------------------------------------
    private static Bitmap CreateBlankImage(int iWidth, int iHeight)
    {
      Bitmap tImage = new Bitmap(iWidth, iHeight);

      using (Graphics tGraphics = Graphics.FromImage(tImage))
        tGraphics.Clear(Color.LightGray);

      return (tImage);
    }
    //-----------------------------------------------------------------------------------------------------------
    #endregion Others
  }
}
