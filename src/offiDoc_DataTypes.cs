/*
 * Declares the data shapes the add-in shares: the document record, catalog title and number pairs,
 * the search, grouping and date-range choices, date search parameters, a list item that displays
 * its title, and the ShellExecute import.
 */
using System;
using System.Runtime.InteropServices;

namespace syveZo
{
  /// <summary>
  /// 文档列表项
  /// </summary>
  public struct DOC_LISTITEM
  {
    public int id;
    public string name;
    public int level;
    public DateTime lastTime;
    public string path;
    /// <summary>
    /// 0 Word, 1 Excel, 2 PowerPoint, as Connect and the disk search assign it.
    /// </summary>
    public int docType;
    public string catalogNumber;
  }

  /// <summary>
  /// 目录标题及编号
  /// </summary>
  public struct TREE_CAPTION_NUMBER
  {
    public string Caption;
    public string Number;
  }

  /// <summary>
  /// 搜索方式
  /// </summary>
  public enum SEARCHTYPE { stDocId, stDate, stName, stLevel, stCatalog }

  /// <summary>
  /// 分组方式
  /// </summary>
  public enum GROUPTYPE { gtDate = 0, gtLevel = 1, gtPath = 2 }

  /// <summary>
  /// 日期范围
  /// </summary>
  public enum displayTimeMode { dtmToday, dtmYesterday, dtm3Days, dtm7Days, dtm30Days, dtmThatMonth }

  /// <summary>
  /// 日期搜索参数；nMonth 为 0 时表示全年
  /// </summary>
  public struct TIMEMODE_PARAMETER
  {
    public int nYear;
    public int nMonth;
    public displayTimeMode TimeMode;
  }

  /// <summary>
  /// 下拉列表项：id 为目录编号，name 为目录标题
  /// </summary>
  public class MyListItem
  {
    public string id;
    public string name;

    public MyListItem(string id, string name)
    {
      this.id = id;
      this.name = name;
    }

    /// <summary>
    /// List controls display ToString, so the title is shown while id keeps the catalog number.
    /// </summary>
    public override string ToString()
    {
      return this.name;
    }
  }

  /// <summary>
  /// Windows 外壳函数
  /// </summary>
  public static class NativeAPI
  {
    public enum ShowCommands { SW_HIDE = 0, SW_SHOWNORMAL = 1 }

    /// <summary>
    /// No CharSet is given, so the strings are marshalled as ANSI.
    /// </summary>
    [DllImport("shell32.dll")]
    public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
  }
}
