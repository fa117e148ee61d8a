using System;
using System.Collections;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// Orders the items of a ListView by their text, as ClassOptions.GetListViewSorter installs it
  /// as the ListViewItemSorter.
  /// </summary>
  public class ClassItemCompare : IComparer
  {
    /// <summary>
    /// Compares the item texts ignoring case.
    /// </summary>
    public int Compare(object x, object y)
    {
      return string.Compare(((ListViewItem)x).Text, ((ListViewItem)y).Text, StringComparison.CurrentCultureIgnoreCase);
    }
  }
}
