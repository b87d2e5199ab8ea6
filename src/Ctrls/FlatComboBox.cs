/*
 * Stores a two-value appearance choice and maps it onto the ComboBox's FlatStyle, so setting the
 * style also changes how it draws.
 */
using System.Windows.Forms;

namespace syveZo.Ctrls
{
  /// <summary>
  /// 平面风格的下拉框
  /// </summary>
  public class FlatComboBox : ComboBox
  {
    public enum styles { classic, office2003 }

    private styles m_style = styles.classic;

    /// <summary>
    /// 外观风格；office2003 为平面风格
    /// </summary>
    public styles FlatComboStyle
    {
      get { return this.m_style; }
      set
      {
        this.m_style = value;
        // Only office2003 gives Flat; classic sets Standard.
        this.FlatStyle = (styles.office2003 == value) ? FlatStyle.Flat : FlatStyle.Standard;
      }
    }
  }
}
