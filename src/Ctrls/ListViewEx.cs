/*
 * Turns on double-buffered painting for every list view at construction.
 */
using System.Windows.Forms;

namespace syveZo.Ctrls
{
  /// <summary>
  /// 双缓冲的列表视图，刷新时不闪烁
  /// </summary>
  public class ListViewEx : ListView
  {
    public ListViewEx()
    {
      this.DoubleBuffered = true;
    }
  }
}
