using System;
using System.Collections;
using System.Windows.Forms;

namespace TextBrowser
{
  /// <summary>
  /// Orders the items of a ListView by the text of one column, as ClassOptions.GetListViewSorter
  /// installs it as the ListViewItemSorter. The caller sets SortColumn and Order and calls Sort.
  /// </summary>
  public class ClassItemCompare : IComparer
  {
    /// <summary>
    /// Index of the column whose text is compared; 0 is the item's own text.
    /// </summary>
    public int SortColumn { get; set; }

    /// <summary>
    /// Ascending or Descending; None leaves the order as it is.
    /// </summary>
    public SortOrder Order { get; set; }

    public ClassItemCompare()
    {
      SortColumn = 0;
      Order = SortOrder.Ascending;
    }

    /// <summary>
    /// Compares the texts ignoring case; an item without the column counts as "".
    /// </summary>
    public int Compare(object x, object y)
    {
      ListViewItem tItemX = (ListViewItem)x;
      ListViewItem tItemY = (ListViewItem)y;
      string sTextX = SortColumn < tItemX.SubItems.Count ? tItemX.SubItems[SortColumn].Text : "";
      string sTextY = SortColumn < tItemY.SubItems.Count ? tItemY.SubItems[SortColumn].Text : "";
      int iResult = string.Compare(sTextX, sTextY, StringComparison.CurrentCultureIgnoreCase);

      if (Order == SortOrder.Descending)
      {
        return -iResult;
      }

      return Order == SortOrder.Ascending ? iResult : 0;
    }
  }
}
