/*
 * Wraps one SQLite database file that records Office documents, a tree of catalogs, a version
 * table and one row of user settings, and returns the results as lists and WinForms tree nodes.
 * GetInstance creates the single shared object, connects it and builds the tables the first time
 * they are missing. Every query is made by String.Format on templates from OffiDoc_DataBox, with
 * text values passed through SqlQuote. Most failures show a message box and come back as null, -1,
 * 0 or false, not as exceptions. SaveTo and LoadFrom close the connection, copy the file, then
 * reconnect.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;
using Microsoft.Win32;

namespace syveZo
{
  /// <summary>
  /// 数据管理者类
  /// </summary>
  public class OffiDoc_DataProvider
  {
    /// <summary>
    /// Lazily created shared instance; see GetInstance.
    /// </summary>
    private static OffiDoc_DataProvider m_pInstance = null;
    /// <summary>
    /// Full path of the database file, set by ConnectTo and reused by SaveTo and LoadFrom as the
    /// copy source or target.
    /// </summary>
    private string m_strDbPath = "";
    /// <summary>
    /// Stays null when the registry key is missing, which makes SqlExecReader and SqlExecNonQuery
    /// return null and -1 at once.
    /// </summary>
    private SQLiteConnection m_pDbConn = null;
    /// <summary>
    /// Fragment appended after every document WHERE clause; a single space until SetDocTypeFilter
    /// runs, and empty when no type is selected, so it adds no type restriction.
    /// </summary>
    private string m_strComDocTypeFilter = " ";

    /// <summary>
    /// 构造函数
    /// </summary>
    public OffiDoc_DataProvider()
    {
    }

    /// <summary>
    /// 获取单例
    /// </summary>
    /// <returns>OffiDoc_DataProvider</returns>
    public static OffiDoc_DataProvider GetInstance()
    {
      // The instance is created even when connecting fails and is still returned; its queries then
      // return null or -1.
      if (null == m_pInstance)
      {
        m_pInstance = new OffiDoc_DataProvider();
        // Tables are only checked and created when the connection opened.
        if (m_pInstance.ConnectTo())
          m_pInstance.SysPrepare();
      }

      return m_pInstance;
    }

    /// <summary>
    /// 转义 SQL 字符串常量中的单引号
    /// </summary>
    /// <param name="strValue">原始字符串</param>
    /// <returns>转义后的字符串</returns>
    private static string SqlQuote(string strValue)
    {
      // Doubling single quotes keeps the value inside the '...' literal of the templates, e.g.
      // O'Neil becomes O''Neil; null stays null, which String.Format writes as empty text.
      return (null == strValue) ? null : strValue.Replace("'", "''");
    }

    /// <summary>
    /// 执行SQL语句
    /// </summary>
    /// <param name="strSql">SQL语句</param>
    /// <returns>返回结果集</returns>
    private SQLiteDataReader SqlExecReader(string strSql)
    {
      if (null == m_pDbConn) return null;

      try
      {
        // Reopens on demand, since SaveTo and LoadFrom close the connection.
        if (System.Data.ConnectionState.Open != m_pDbConn.State)
        {
          m_pDbConn.Open();
        }

        using (SQLiteCommand sqliteCmd = new SQLiteCommand(strSql, m_pDbConn))
        {
          // The caller owns the returned reader and must Close it.
          return sqliteCmd.ExecuteReader();
        }
      }
      catch (Exception ex)
      {
        // Errors are shown to the user and reported to the caller only as a null reader.
        MessageBox.Show(ex.Message, OffiDoc_DataBox.MsgBox_Error);
      }

      return null;
    }

    /// <summary>
    /// 执行SQL非查询语句
    /// </summary>
    /// <param name="strSql">非查询 SQL 语句</param>
    /// <returns>SQL执行结果</returns>
    private int SqlExecNonQuery(string strSql)
    {
      // -1 means no connection or an error, so callers can tell it apart from 0 rows affected.
      if (null == m_pDbConn) return -1;

      try
      {
        if (System.Data.ConnectionState.Open != m_pDbConn.State)
        {
          m_pDbConn.Open();
        }

        int nResult = 0;

        using (System.Data.Common.DbCommand sqliteCmd = m_pDbConn.CreateCommand())
        {
          sqliteCmd.CommandText = strSql;
          // Rows affected by the statement; CREATE statements give 0.
          nResult = sqliteCmd.ExecuteNonQuery();
        }

        return nResult;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, OffiDoc_DataBox.MsgBox_Error);
      }

      return -1;
    }

    /// <summary>
    /// 连接到文档数据库
    /// </summary>
    /// <returns>连接操作结果</returns>
    public bool ConnectTo()
    {
      // The database location comes from the Path value under this Word install-root key.
      RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Word\InstallRoot");

      if (null == rootKey)
      {
        MessageBox.Show("找不到 OFFICE 2003 的安装路径，无法创建和连接文档数据库。");
        return false;
      }

      // The file name is appended to the Path value with no separator added.
      m_strDbPath = (String)rootKey.GetValue("Path") + OffiDoc_DataBox.DatabaseFileName;
      rootKey.Close();
      m_pDbConn = new SQLiteConnection();
      // The password is set on the connection before Open, so it is used when the file is opened.
      m_pDbConn.SetPassword(OffiDoc_DataBox.DbPassword);
      m_pDbConn.ConnectionString = "Data Source=" + m_strDbPath;
      try
      {
        // Opening here is what makes ConnectTo report success; later queries reopen through
        // SqlExecReader and SqlExecNonQuery if needed.
        m_pDbConn.Open();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, OffiDoc_DataBox.MsgBox_Error);
        return false;
      }

      return true;
    }

    /// <summary>
    /// 系统初始化必备工作
    /// </summary>
    /// <returns>系统初始化操作结果</returns>
    public bool SysPrepare()
    {
      if (null == m_pDbConn) return false;

      if (System.Data.ConnectionState.Open != m_pDbConn.State)
      {
        m_pDbConn.Open();
      }

      try
      {
        //*
        //**  检查数据库，如果之前没有初始化过，初始化之
        //*
        int nTemp = 0;
        // A count of 0 means tbl_doclist does not exist yet, which is taken as a new database.
        const string SELECT_COUNT_SYSTABLE = "SELECT COUNT(*) FROM sqlite_master WHERE tbl_name='tbl_doclist'";
        SQLiteDataReader sqliteDR = this.SqlExecReader(SELECT_COUNT_SYSTABLE);
        if (null != sqliteDR)
        {
          if (sqliteDR.Read())
          {
            nTemp = sqliteDR.GetInt32(0);
          }
          sqliteDR.Close();
        }
        // Only tbl_doclist is tested, so the three tables and the root row are created together or
        // not at all.
        if (nTemp == 0)
        {
          using (System.Data.Common.DbCommand sqlCmd = m_pDbConn.CreateCommand())
          {
            // 建立文档列表
            sqlCmd.CommandText = OffiDoc_DataBox.SQL_CREATE_TBL_DOCLIST;
            sqlCmd.ExecuteNonQuery();

            // 建立版本表
            sqlCmd.CommandText = OffiDoc_DataBox.SQL_CREATE_TBL_VERSION;
            sqlCmd.ExecuteNonQuery();

            // 建立目录结构表
            sqlCmd.CommandText = OffiDoc_DataBox.SQL_CREATE_TBL_CATALOG;
            sqlCmd.ExecuteNonQuery();

            // 插入总目录项
            sqlCmd.CommandText = OffiDoc_DataBox.SQL_INSERT_CATALOG_00;
            // Root catalog "00"; every other catalog number extends it by two digits, and new
            // documents are filed under it.
            sqlCmd.ExecuteNonQuery();
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, OffiDoc_DataBox.MsgBox_Error);
        return false;
      }

      return true;
    }

    /// <summary>
    /// 数据库使用权限管理
    /// </summary>
    /// <param name="strVersion">程序版本</param>
    /// <returns>探测结果</returns>
    public bool IsValid(string strVersion)
    {
      // Looks up the date on which this version string was first seen.
      SQLiteDataReader sqliteDR = this.SqlExecReader(String.Format(OffiDoc_DataBox.SQLF_SELECT_VERREGTIME_BY_VERSION, SqlQuote(strVersion)));
      if (null == sqliteDR) return false;

      if (sqliteDR.Read())  // version's already registered
      {
        DateTime regTime = sqliteDR.GetDateTime(0);
        // Trial end: registered on day D, the version is valid up to and including day D+59, and
        // false from day D+60.
        DateTime limit = regTime.AddDays(OffiDoc_DataBox.DaysOfTrialAllowed);

        sqliteDR.Close();

        return DateTime.Today.CompareTo(limit) < 0;
      }

      // No row means this version has never run; it is recorded with the current time and
      // accepted.
      sqliteDR.Close();

      // new version comes, regist it
      using (System.Data.Common.DbCommand sqliteCmd = m_pDbConn.CreateCommand())
      {
        sqliteCmd.CommandText = String.Format(OffiDoc_DataBox.SQLF_INSERT_NEW_VERSION, SqlQuote(strVersion));
        sqliteCmd.ExecuteNonQuery();
      }

      return true;
    }

    /// <summary>
    /// 保存数据库
    /// </summary>
    /// <param name="SaveToFolder">保存到的文件夹</param>
    /// <returns>保存操作结果</returns>
    public bool SaveTo(string SaveToFolder)
    {
      // A null folder returns false before the connection is touched.
      if (null == SaveToFolder) return false;

      // Closed so the database file can be copied while no connection holds it.
      this.m_pDbConn.Close();

      // The format starts with a backslash and stamps the current time as yyyyMMddHHmmss, so the
      // target is folder + \DocAssi<stamp>.docbk.
      string DestFileName = String.Format(OffiDoc_DataBox.DatabaseSaveToFileNameFormat, System.DateTime.Now);
      bool bResult = true;

      try
      {
        // Without the overwrite flag, an existing file of that name makes the copy fail and
        // returns false.
        System.IO.File.Copy(m_strDbPath, SaveToFolder + DestFileName);
      }
      catch (System.Exception)
      {
        bResult = false;
      }

      // Reconnects whether or not the copy worked.
      this.ConnectTo();

      return bResult;
    }

    /// <summary>
    /// 从备份文件中恢复数据
    /// </summary>
    /// <param name="LoadFromFile">备份文件路径及文件名</param>
    public bool LoadFrom(string LoadFromFile)
    {
      // Closed so the live database file can be overwritten.
      this.m_pDbConn.Close();
      bool bResult = true;

      try
      {
        // Replaces the database file with the backup, overwriting it.
        System.IO.File.Copy(LoadFromFile, m_strDbPath, true);
      }
      catch (System.Exception)
      {
        bResult = false;
      }

      // Reconnects without calling SysPrepare, so the restored file is used as it is.
      this.ConnectTo();

      return bResult;
    }

    /// <summary>
    /// 设置文档类型过滤器
    /// </summary>
    /// <param name="needWord">是否需要 Word 文档</param>
    /// <param name="needExcel">是否需要 Excel 文档</param>
    /// <param name="needPpt">是否需要 Ppt 文档</param>
    public void SetDocTypeFilter(bool needWord, bool needExcel, bool needPpt)
    {
      // Builds "AND((doctype=0)OR(doctype=1)OR(doctype=2))" from the chosen types; the first
      // chosen type opens the group with "AND((", later ones add "OR(...)". Word and Ppt only
      // gives "AND((doctype=0)OR(doctype=2))".
      m_strComDocTypeFilter = "";

      if (needWord)
        m_strComDocTypeFilter += "AND((doctype=0)";

      if (needExcel)
      {
        if ("" == m_strComDocTypeFilter)
        {
          m_strComDocTypeFilter += "AND((doctype=1)";
        }
        else
        {
          m_strComDocTypeFilter += "OR(doctype=1)";
        }
      }

      if (needPpt)
      {
        if ("" == m_strComDocTypeFilter)
        {
          m_strComDocTypeFilter += "AND((doctype=2)";
        }
        else
        {
          m_strComDocTypeFilter += "OR(doctype=2)";
        }
      }

      // Closes the outer group only when something was added; with nothing selected the filter
      // stays empty.
      if ("" != m_strComDocTypeFilter)
        m_strComDocTypeFilter += ")";
    }

    /// <summary>
    /// 获取文档个数
    /// </summary>
    /// <returns>文档个数</returns>
    public int GetDocCount()
    {
      int nTemp = 0;

      // "WHERE (1)" is always true, so the type filter can be appended directly, e.g. WHERE
      // (1)AND((doctype=1)).
      SQLiteDataReader sqliteDR = this.SqlExecReader(
        String.Format(OffiDoc_DataBox.SQLF_SELECT_DOCCOUNT_FILTERED, m_strComDocTypeFilter)
        );

      // Failure and an empty table both give 0.
      if (null == sqliteDR) return 0;

      if (sqliteDR.Read())
      {
        nTemp = sqliteDR.GetInt32(0);
      }

      sqliteDR.Close();

      return nTemp;
    }

    /// <summary>
    /// 返回文档列表；将根据 strWhere 条件返回
    /// </summary>
    /// <param name="strWhere">字符串条件</param>
    /// <returns>返回 List&lt;DOC_LISTITEM&gt; 列表</returns>
    private List<DOC_LISTITEM> C_GetDocList(string strWhere)
    {
      // The given WHERE clause comes first and the type filter is appended after it; results are
      // newest first and capped at 600 rows.
      string strSql = String.Format(
        OffiDoc_DataBox.SQLF_SELECT_DOC_BY_KEYWORDS_FILTERED, 
        strWhere, 
        this.m_strComDocTypeFilter
        );

      SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
      // null means the query failed; no matching rows gives an empty list.
      if (null == sqliteDR) return null;

      List<DOC_LISTITEM> lsDocList = new List<DOC_LISTITEM>();

      if (sqliteDR.Read())
      {
        do
        {
          DOC_LISTITEM docItem = new DOC_LISTITEM();

          // Column indexes follow the SELECT order in the template: id, docname, level, lasttime,
          // path, doctype, catalognumber.
          docItem.id = sqliteDR.GetInt32(0);
          docItem.name = sqliteDR.GetString(1);
          docItem.level = sqliteDR.GetInt32(2);
          docItem.lastTime = sqliteDR.GetDateTime(3);
          docItem.path = sqliteDR.GetString(4);
          docItem.docType = sqliteDR.GetInt32(5);
          docItem.catalogNumber = sqliteDR.GetString(6);

          lsDocList.Add(docItem);

        } while (sqliteDR.Read());
      }

      sqliteDR.Close();

      return lsDocList;
    }

    /// <summary>
    /// 依照文档Id查找
    /// </summary>
    /// <param name="nDocId">文档Id</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_DocId(int nDocId)
    {
      String strWhere = String.Format(OffiDoc_DataBox.STRF_WHERE_CLAUSE_SELECT_DOC_DOCID, nDocId);
      return this.C_GetDocList(strWhere);
    }

    /// <summary>
    /// 依照级别查找
    /// </summary>
    /// <param name="nLevel">级别</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Level(int nLevel)
    {
      String strWhere = String.Format(OffiDoc_DataBox.STRF_WHERE_CLAUSE_SELECT_DOC_DOCLEVEL, nLevel);
      return this.C_GetDocList(strWhere);
    }

    /// <summary>
    /// 依照模糊的文档名查找
    /// </summary>
    /// <param name="strFileName">模糊的文档名</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_FuzzyName(string strFileName)
    {
      String strWhere = String.Format(OffiDoc_DataBox.STRF_WHERE_CLAUSE_SELECT_DOC_DOCNAME, SqlQuote(strFileName));
      return this.C_GetDocList(strWhere);
    }

    /// <summary>
    /// 依照日期段查找
    /// </summary>
    /// <param name="strStartDate">开始日期</param>
    /// <param name="strEndDate">结束日期</param>
    /// <returns>文档列表</returns>
    private List<DOC_LISTITEM> C_GetDocList_TimeInterval(string strStartDate, string strEndDate)
    {
      // Both dates must be yyyy-MM-dd; the template widens them to 00:00:00 on the start day and
      // 23:59:59 on the end day, both included.
      String strWhere = String.Format(OffiDoc_DataBox.STRF_WHERE_CLAUSE_SELECT_DOC_LASTTIME_BETWEEN, strStartDate, strEndDate);
      return this.C_GetDocList(strWhere);
    }

    /// <summary>
    /// 依照今天查找
    /// </summary>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Today()
    {
      DateTime dspTime = DateTime.Today;
      String strStartDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dspTime.Year, dspTime.Month, dspTime.Day);
      String strEndDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dspTime.Year, dspTime.Month, dspTime.Day);
      // Start and end are the same day, so the range is one whole day.
      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照昨天查找
    /// </summary>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Yesterday()
    {
      DateTime dspTime = DateTime.Today.AddDays(-1);
      String strStartDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dspTime.Year, dspTime.Month, dspTime.Day);
      String strEndDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dspTime.Year, dspTime.Month, dspTime.Day);
      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照最近3天查找
    /// </summary>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Last3()
    {
      DateTime dToday = DateTime.Today;
      String strEndDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dToday.Year, dToday.Month, dToday.Day);

      // Start is three days back and end is today, both inclusive, so four calendar days are
      // covered; Last7 and Last30 do the same with 7 and 30.
      DateTime dDaysAgo = DateTime.Today.AddDays(-3);
      String strStartDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dDaysAgo.Year, dDaysAgo.Month, dDaysAgo.Day);

      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照最近7天查找
    /// </summary>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Last7()
    {
      DateTime dToday = DateTime.Today;
      String strEndDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dToday.Year, dToday.Month, dToday.Day);

      DateTime dDaysAgo = DateTime.Today.AddDays(-7);
      String strStartDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dDaysAgo.Year, dDaysAgo.Month, dDaysAgo.Day);

      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照最近30天查找
    /// </summary>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Last30()
    {
      DateTime dToday = DateTime.Today;
      String strEndDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dToday.Year, dToday.Month, dToday.Day);

      DateTime dDaysAgo = DateTime.Today.AddDays(-30);
      String strStartDate = String.Format("{0:D4}-{1:D2}-{2:D2}", dDaysAgo.Year, dDaysAgo.Month, dDaysAgo.Day);

      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照某年某月查找
    /// </summary>
    /// <param name="nYear">某年</param>
    /// <param name="nMonth">某月</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Monthly(int nYear, int nMonth)
    {
      String strStartDate = String.Format("{0:D4}-{1:D2}-01", nYear, nMonth);
      // Day 31 is used for every month; it is still a bound after the month's last real day, e.g.
      // month 2 ends at -02-31 23:59:59.
      String strEndDate = String.Format("{0:D4}-{1:D2}-31", nYear, nMonth);

      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照某年查找
    /// </summary>
    /// <param name="nYear">某年</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Yearly(int nYear)
    {
      String strStartDate = String.Format("{0:D4}-01-01", nYear);
      String strEndDate = String.Format("{0:D4}-12-31", nYear);

      return this.C_GetDocList_TimeInterval(strStartDate, strEndDate);
    }

    /// <summary>
    /// 依照文档目录查找
    /// </summary>
    /// <param name="CatalogNumber">目录</param>
    /// <returns>文档列表</returns>
    public List<DOC_LISTITEM> GetDocList_Catalog(string CatalogNumber)
    {
      // LIKE with a trailing % matches the catalog and every catalog below it, since child numbers
      // extend the parent's: "0001" also matches "000103".
      String strWhere = String.Format(OffiDoc_DataBox.STRF_WHERE_CLAUSE_SELECT_DOC_CATALOG, SqlQuote(CatalogNumber));
      return this.C_GetDocList(strWhere);
    }

    /// <summary>
    /// 更新文档级别
    /// </summary>
    /// <param name="nDocId">文档Id</param>
    /// <param name="nNewLevel">新级别</param>
    /// <returns>更新操作结果</returns>
    public bool UpdateDocLevel(int nDocId, int nNewLevel)
    {
      string strSql = String.Format(OffiDoc_DataBox.SQLF_UPDATE_DOC_NEW_LEVEL_BY_DOCID, nNewLevel, nDocId);

      // Only -1 counts as failure, so an id that matches no row still returns true.
      return (-1 == this.SqlExecNonQuery(strSql)) ? false : true;
    }

    /// <summary>
    /// 更新文档目录
    /// </summary>
    /// <param name="nDocId">文档Id</param>
    /// <param name="strNewCatalogNumber">新目录编号</param>
    /// <returns>更新操作结果</returns>
    public bool UpdateDocCatalog(int nDocId, string strNewCatalogNumber)
    {
      string strSql = String.Format(
        OffiDoc_DataBox.SQLF_UPDATE_DOC_NEW_CATALOG_BY_DOCID, 
        SqlQuote(strNewCatalogNumber), 
        nDocId
        );

      return (-1 == this.SqlExecNonQuery(strSql)) ? false : true;
    }

    /// <summary>
    /// 删除文档
    /// </summary>
    /// <param name="nDocId">文档Id</param>
    /// <returns>删除操作结果</returns>
    public bool DeleteDoc(int nDocId)
    {
      string strSql = String.Format(OffiDoc_DataBox.SQLF_DELETE_DOC_BY_DOCID, nDocId);
      // Unlike UpdateDocLevel, true needs at least one row actually deleted.
      return (this.SqlExecNonQuery(strSql) > 0) ? true : false;
    }

    /// <summary>
    /// Finds a document by exact folder and file name; 0 means not found or query failed, which
    /// works as a marker because AUTOINCREMENT ids start at 1.
    /// </summary>
    private int C_GetDocIdByPathFile(string strPath, string strFileName)
    {
      string strSql = String.Format(OffiDoc_DataBox.SQLF_SELECT_DOCID_BY_PATH_DOCUMENT, SqlQuote(strPath), SqlQuote(strFileName));
      SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
      if (null == sqliteDR) return 0;

      int nDocId = 0;
      if (sqliteDR.Read())
      {
        nDocId = sqliteDR.GetInt32(0);
      }

      sqliteDR.Close();

      return nDocId;
    }

    /// <summary>
    /// 检查文档是否存在;数据库中保存; 返回：文档Id
    /// </summary>
    public int CheckDoc(string strPath, string strFileName, int nDocType)
    {
      int nDocId = this.C_GetDocIdByPathFile(strPath, strFileName);

      int nResult = 0;

      // Known document: only its last-used time is refreshed; the update's result is ignored and
      // the existing id is returned.
      if (nDocId > 0)
      { // update
        string strSql = String.Format(OffiDoc_DataBox.SQLF_UPDATE_DOC_LASTTIME_BY_DOCID, nDocId);
        this.SqlExecNonQuery(strSql);

        return nDocId; 
      }

      // New document: level 0, catalog "00", time from SQLite's own clock.
      string strSql2 = String.Format(
        OffiDoc_DataBox.SQLF_INSERT_DOC_LASTTIME8_BY_NAME_PATH_TYPE, 
        SqlQuote(strFileName), 
        SqlQuote(strPath),
        nDocType
        );

      if (this.SqlExecNonQuery(strSql2) > 0)
      {
        // The new id is read back by path and name; 0 if the insert did not add a row.
        nResult = this.C_GetDocIdByPathFile(strPath, strFileName);
      }

      return nResult;
    }

    /// <summary>
    /// 检查文档是否存在;数据库中保存; 返回：操作真伪
    /// </summary>
    public bool CheckDoc2(string strPath, string strFileName, int nDocType, DateTime lastAccessTime)
    {
      int nDocId = this.C_GetDocIdByPathFile(strPath, strFileName);

      // Existing documents are left unchanged and count as success.
      if (nDocId > 0)
      {
        return true;
      }

      string strTimeFormat = "{0}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}";

      // Written as year-MM-dd HH:mm:ss so it compares with the bounds built by
      // C_GetDocList_TimeInterval.
      string strTimeFixed = String.Format(
        strTimeFormat, 
        lastAccessTime.Year, lastAccessTime.Month, lastAccessTime.Day,
        lastAccessTime.Hour, lastAccessTime.Minute, lastAccessTime.Second
        );

      string strSqlFormat = "INSERT INTO tbl_doclist(docname,level,lasttime,path,doctype,catalognumber) VALUES('{0}',0,'{1}','{2}',{3},'00')";

      string strSql = String.Format(
        strSqlFormat,
        SqlQuote(strFileName),
        strTimeFixed,
        SqlQuote(strPath),
        nDocType
        );

      return (this.SqlExecNonQuery(strSql) > 0) ? true : false;
    }

    /// <summary>
    /// 增加新的目录
    /// </summary>
    /// <param name="strParentNumber">父目录编号</param>
    /// <param name="strNewName">新目录名称</param>
    /// <returns>增加结果；如增加成功返回新目录编号，否则返回 null</returns>
    public string AddCatalog(string strParentNumber, string strNewName)
    {
      bool bExceed = false;

      // Default when the parent has no children yet: "00" gives "0001".
      string strNewNumber = strParentNumber + "01";

      // '__' matches exactly two more characters, so only direct children of the parent are
      // counted.
      string strSql = String.Format(OffiDoc_DataBox.SQLF_SELECT_MAXNUM_BY_PARENTNUM, SqlQuote(strParentNumber));
      SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
      if (null == sqliteDR) return null;

      if (sqliteDR.Read() && !sqliteDR.IsDBNull(0))
      {
        // MAX works on the text, which equals numeric order because every child suffix has two
        // digits; children "0001" and "0003" give "0003".
        string strMaxNumber = sqliteDR.GetString(0); // 0~99
        string strMaxSubNum = strMaxNumber.Substring(strMaxNumber.Length - 2, 2);
        int nMaxSubNum = Convert.ToInt32(strMaxSubNum);

        // A parent holds at most 99 children, numbered 01 to 99.
        if (nMaxSubNum >= 99)
        { // 99 catalog per level max 
          bExceed = true;
        }
        else
        {
          // Next number follows the highest one, so "0003" gives "0004"; freed gaps below the
          // highest are not reused.
          strNewNumber = strParentNumber + string.Format("{0:00}", nMaxSubNum + 1);
        }
      }

      sqliteDR.Close();

      if (bExceed)
      {
        return null;
      }

      strSql = String.Format(OffiDoc_DataBox.SQLF_INSERT_CATALOG_BY_NAME_NUM, SqlQuote(strNewName), SqlQuote(strNewNumber));

      // Success needs exactly one inserted row; otherwise null.
      if (1 != this.SqlExecNonQuery(strSql))
      {
        return null;
      }

      return strNewNumber;
    }

    /// <summary>
    /// 重命名目录
    /// </summary>
    /// <param name="strNumber">目录编码</param>
    /// <param name="strNewName">新目录名称</param>
    /// <returns>重命名目录操作结果</returns>
    public bool RenameCatalog(string strNumber, string strNewName)
    {
      string strSql = String.Format(OffiDoc_DataBox.SQLF_UPDATE_CATALOG_BY_NAME_NUM, SqlQuote(strNewName), SqlQuote(strNumber));
      // True only when exactly one catalog has that number.
      return (1 == this.SqlExecNonQuery(strSql)) ? true : false;
    }

    /// <summary>
    /// 删除目录（及其子目录）
    /// </summary>
    /// <param name="strNumber">目录编号</param>
    /// <param name="strParentNumber">上一级目录编号</param>
    /// <returns>删除目录操作结果</returns>
    public bool DeleteCatalog(string strNumber, string strParentNumber)
    {
      // 修改文档目录为新的目录
      string strSql1 = String.Format(OffiDoc_DataBox.SQLF_UPDATE_DOC_CATALOG_BY_CATALOG, SqlQuote(strParentNumber), SqlQuote(strNumber));
      // 删除目录
      string strSql2 = String.Format(OffiDoc_DataBox.SQLF_DELETE_CATALOG_BY_CATALOG, SqlQuote(strNumber));

      // Both statements run in one transaction, so documents are never moved without the catalog
      // being removed, or the reverse.
      SQLiteTransaction trans = this.m_pDbConn.BeginTransaction();
      
      try
      {
        SQLiteCommand cmd1 = new SQLiteCommand(strSql1, this.m_pDbConn);
        cmd1.Transaction = trans;

        SQLiteCommand cmd2 = new SQLiteCommand(strSql2, this.m_pDbConn);
        cmd2.Transaction = trans;

        // Documents filed exactly under this number move to the parent first; both statements
        // match only this exact number, so sub-catalogs and their documents are not changed by
        // this method.
        cmd1.ExecuteNonQuery();
        cmd2.ExecuteNonQuery();

        trans.Commit();
      }
      catch (Exception)
      {
        // Any failure undoes both statements and returns false.
        trans.Rollback();
        return false;
      }
      
      return true;
    }

    /// <summary>
    /// 查找指定目录下的子目录
    /// </summary>
    /// <param name="ParentNumber">父目录的编号</param>
    /// <returns>子目录列表</returns>
    public List<TREE_CAPTION_NUMBER> GetSubCatalogs(string ParentNumber)
    {
      string strSql = String.Format(OffiDoc_DataBox.SQLF_SELECT_CAPTION_NUM_BY_PARENTNUM, SqlQuote(ParentNumber));
      SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
      // null means the query failed; a catalog without children gives an empty list.
      if (null == sqliteDR) return null;

      List<TREE_CAPTION_NUMBER> lsResult = new List<TREE_CAPTION_NUMBER>();

      // Rows arrive sorted by caption, which sets the order in the tree and the list.
      if (sqliteDR.Read())
      {
        do
        {
          TREE_CAPTION_NUMBER item = new TREE_CAPTION_NUMBER();
          item.Caption = sqliteDR.GetString(0);
          item.Number = sqliteDR.GetString(1);

          lsResult.Add(item);

        } while (sqliteDR.Read());
      }

      sqliteDR.Close();

      return lsResult;
    }

    /// <summary>
    /// 构造指定的目录下的目录树
    /// </summary>
    /// <param name="ParentNode">父目录节点</param>
    private void C_BuildSubCatalogTree(TreeNode ParentNode)
    {
      // Each node's Tag holds its catalog number, which is the parent number for the next query.
      List<TREE_CAPTION_NUMBER> lstSubNode = this.GetSubCatalogs((string)ParentNode.Tag);  // get child nodes
      foreach (TREE_CAPTION_NUMBER item in lstSubNode)
      {
        TreeNode subNode = new TreeNode(item.Caption);
        subNode.Tag = item.Number;
        // Depth-first: a child's whole subtree is built before the child is attached; depth is
        // limited by how long the numbers grow.
        this.C_BuildSubCatalogTree(subNode);

        // add child node
        ParentNode.Nodes.Add(subNode);
      }
    }

    /// <summary>
    /// 构造目录树
    /// </summary>
    /// <param name="tree">目录树节点</param>
    /// <returns>构造目录树操作结果</returns>
    public bool BuildCatalogTree(TreeView tree)
    {
      // Clears the view and rebuilds it from the database.
      tree.Nodes.Clear();

      // The root caption and number "00" are fixed here and not read from tbl_catalog.
      TreeNode rootNode = new TreeNode("总目录");
      rootNode.Tag = "00";

      this.C_BuildSubCatalogTree(rootNode);

      tree.Nodes.Add(rootNode);

      return true;
    }

    /// <summary>
    /// 构造指定的目录下的目录列表
    /// </summary>
    /// <param name="lsCatalog">目录列表返回</param>
    /// <param name="ParentNumber">父目录的编号</param>
    /// <param name="tiers">层次，总目录为0</param>
    private void C_BuildSubCatalogList(List<TREE_CAPTION_NUMBER> lsCatalog, string ParentNumber, int tiers)
    {
      // Raised before use, so children of "00" get two spaces, grandchildren four, and so on.
      tiers++;
      List<TREE_CAPTION_NUMBER> lstSubNode = this.GetSubCatalogs(ParentNumber);  // get child nodes
      foreach (TREE_CAPTION_NUMBER item in lstSubNode)
      {
        StringBuilder sbPrefix = new StringBuilder();
        for (int ii = 0; ii < tiers; ii++)
        {
          sbPrefix.Append("  ");
        }
        sbPrefix.Append(item.Caption);

        TREE_CAPTION_NUMBER itemTemp = new TREE_CAPTION_NUMBER();
        itemTemp.Caption = sbPrefix.ToString();
        itemTemp.Number = item.Number;

        // Added in pre-order: each catalog is followed at once by its own descendants, giving an
        // indented flat list.
        lsCatalog.Add(itemTemp);

        this.C_BuildSubCatalogList(lsCatalog, item.Number, tiers);
      }
    }

    /// <summary>
    /// 构造目录列表
    /// </summary>
    /// <param name="lsCatalog">目录列表</param>
    /// <returns>构造目录列表操作结果</returns>
    public bool BuildCatalogList(List<TREE_CAPTION_NUMBER> lsCatalog)
    {
      // Leading entry "00" captioned "无" is added first; the list passed in is appended to, not
      // cleared.
      TREE_CAPTION_NUMBER itemTemp = new TREE_CAPTION_NUMBER();
      itemTemp.Number = "00";
      itemTemp.Caption = "无";

      lsCatalog.Add(itemTemp);

      this.C_BuildSubCatalogList(lsCatalog, "00", 0);

      return true;
    }

    /// <summary>
    /// 目录号码至目录全路径
    /// </summary>
    /// <param name="CatalogNumber">目录号码</param>
    /// <returns>目录全路径</returns>
    public string GetCatalogFullPath(string CatalogNumber)
    {
      // The number must have even length, since each step removes two digits; null returns null.
      if (null == CatalogNumber) return null;

      string strFullPath = "";

      const string STRSQLFORMAT = "SELECT caption FROM tbl_catalog WHERE number='{0}';";
      
      // Walks up to the root: "000102" looks up "000102", "0001", then "00", and stops when the
      // text is empty.
      while ("" != CatalogNumber)
      {
        // catalog number
        string strSql = String.Format(STRSQLFORMAT, SqlQuote(CatalogNumber));

        SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
        if (null == sqliteDR) return null;

        if (sqliteDR.Read())
        {
          // Captions are prepended, so the result reads root first and ends with a backslash, e.g.
          // 总目录\A\B\; a number with no row adds nothing.
          strFullPath = sqliteDR.GetString(0) + "\\" + strFullPath;
        }

        sqliteDR.Close();

        // find the parent directory's number
        CatalogNumber = CatalogNumber.Substring(0, CatalogNumber.Length - 2);
      }

      return strFullPath;
    }

    /// <summary>
    /// 读取用户设置
    /// </summary>
    /// <param name="nOrderBy">列表排序方式</param>
    /// <param name="bSelWord">显示Word文档</param>
    /// <param name="bSelExcel">显示Excel文档</param>
    /// <param name="bSelPpt">显示Ppt文档</param>
    /// <param name="nSearchBy">目录搜索构件方向</param>
    public bool GetUserSettings(ref int nOrderBy, ref bool bSelWord, ref bool bSelExcel, ref bool bSelPpt, ref int nSearchBy)
    {
      // The settings table may not exist yet; it is created with one default row before reading.
      this.SysPrepare_TBL_SETTING();

      string strSql = OffiDoc_DataBox.SQL_SELECT_ALL_FROM_SETTING;

      SQLiteDataReader sqliteDR = this.SqlExecReader(strSql);
      if (null == sqliteDR) return false;

      // Only the first row is read; when none exists the ref values keep what the caller passed
      // in.
      if (sqliteDR.Read())
      {
        nOrderBy = sqliteDR.GetInt32(0);
        // The sel columns hold integers 0/1, read back as booleans.
        bSelWord = sqliteDR.GetBoolean(1);
        bSelExcel = sqliteDR.GetBoolean(2);
        bSelPpt = sqliteDR.GetBoolean(3);
        nSearchBy = sqliteDR.GetInt32(4);
      }

      sqliteDR.Close();

      return true;
    }

    /// <summary>
    /// 保存用户设置
    /// </summary>
    /// <param name="nOrderBy">列表排序方式</param>
    /// <param name="bSelWord">显示Word文档</param>
    /// <param name="bSelExcel">显示Excel文档</param>
    /// <param name="bSelPpt">显示Ppt文档</param>
    /// <param name="nSearchBy">目录搜索构件方向</param>
    /// <returns>保存操作结果</returns>
    public bool SetUserSettings(int nOrderBy, bool bSelWord, bool bSelExcel, bool bSelPpt, int nSearchBy)
    {
      this.SysPrepare_TBL_SETTING();

      // Booleans are written as 1 or 0; the UPDATE has no WHERE, so every settings row gets these
      // values.
      string strSql = String.Format(
        OffiDoc_DataBox.SQLF_UPDATE_TBL_SETTING,
        nOrderBy, bSelWord ? 1 : 0, bSelExcel ? 1 : 0, bSelPpt ? 1 : 0, nSearchBy
        );

      // True when at least one settings row was updated.
      return (this.SqlExecNonQuery(strSql) > 0) ? true : false;
    }

    /// <summary>
    /// Creates tbl_setting on first use, separately from SysPrepare, so databases made before that
    /// table existed get it when settings are next read or saved.
    /// </summary>
    private void SysPrepare_TBL_SETTING()
    {
      //*
      //**  检查数据库，如果之前没有初始化过，初始化之
      //*
      int nTemp = 0;
      const string SELECT_COUNT_SYSTABLE = "SELECT COUNT(*) FROM sqlite_master WHERE tbl_name='tbl_setting'";
      SQLiteDataReader sqliteDR = this.SqlExecReader(SELECT_COUNT_SYSTABLE);
      if (null != sqliteDR)
      {
        if (sqliteDR.Read())
        {
          nTemp = sqliteDR.GetInt32(0);
        }
        sqliteDR.Close();
      }

      if (nTemp == 0)
      {
        using (System.Data.Common.DbCommand sqlCmd = m_pDbConn.CreateCommand())
        {
          // 建立系统设置表
          sqlCmd.CommandText = OffiDoc_DataBox.SQL_CREATE_TBL_SETTING;
          sqlCmd.ExecuteNonQuery();

          // 插入一行默认值
          sqlCmd.CommandText = OffiDoc_DataBox.SQL_INSERT_TBL_SETTING_DEFAULT;
          // Default row: orderbywhich 0, all three type flags 0, searchbywhich 2; userid is left
          // empty.
          sqlCmd.ExecuteNonQuery();
        }
      }
    }
  }
}
