namespace syveZo
{
  /// <summary>
  /// 数据盒子，包含常量
  /// </summary>
  public class OffiDoc_DataBox
  {
    /// <summary>
    /// 数据库文件名
    /// </summary>
    public const string DatabaseFileName = @"SyveZo_DocLib2003.dll";

    /// <summary>
    /// 本地备份数据库文件名格式
    /// </summary>
    public const string DatabaseSaveToFileNameFormat = @"\DocAssi{0:yyyyMMddHHmmss}.docbk";

    /// <summary>
    /// 数据库默认密码
    /// </summary>
    public const string DbPassword = @"YOUR_DB_PASSWORD";

    /// <summary>
    /// 建立文档列表表
    /// </summary>
    public const string SQL_CREATE_TBL_DOCLIST =
      @"CREATE TABLE tbl_doclist( id integer PRIMARY KEY AUTOINCREMENT, docname varchar(255),level integer,lasttime datetime,path varchar(255),doctype integer, catalognumber varchar(64))";

    /// <summary>
    /// 建立版本信息表
    /// </summary>
    public const string SQL_CREATE_TBL_VERSION =
      @"CREATE TABLE tbl_version( id integer PRIMARY KEY AUTOINCREMENT, version varchar(8), regtime datetime)";

    /// <summary>
    /// 创建文档分类目录
    /// </summary>
    public const string SQL_CREATE_TBL_CATALOG = 
      @"CREATE TABLE tbl_catalog( id integer PRIMARY KEY AUTOINCREMENT, caption varchar(32), number varchar(64))";

    /// <summary>
    /// 插入总目录项
    /// </summary>
    public const string SQL_INSERT_CATALOG_00 = 
      @"INSERT INTO tbl_catalog(caption,number) VALUES('总目录','00');";

    /// <summary>
    /// SQL语句 格式字符串
    /// 从表 tbl_version 中检索 version 字段值为 {0} 的记录
    /// </summary>
    public const string SQLF_SELECT_VERREGTIME_BY_VERSION =
      @"SELECT regtime FROM tbl_version WHERE version='{0}'";

    /// <summary>
    /// SQL语句 格式字符串
    /// 向表 tbl_version 插入新记录:version={0},regtime=当前时间;
    /// </summary>
    public const string SQLF_INSERT_NEW_VERSION =
      @"INSERT INTO tbl_version(version, regtime) VALUES('{0}',datetime('now'))";

    /// <summary>
    /// 最长允许的试用时间 60 天
    /// </summary>
    public const int DaysOfTrialAllowed = 60;

    /// <summary>
    /// SQL语句
    /// </summary>
    public const string SQL_CREATE_TBL_SETTING =
      "CREATE TABLE tbl_setting(id INTEGER PRIMARY KEY AUTOINCREMENT, userid INTEGER,orderbywhich INTEGER,selword INTEGER,selexcel INTEGER,selppt INTEGER,searchbywhich INTEGER)";

    /// <summary>
    /// SQL语句
    /// </summary>
    public const string SQL_INSERT_TBL_SETTING_DEFAULT =
      "INSERT INTO tbl_setting(orderbywhich,selword,selexcel,selppt,searchbywhich) VALUES(0,0,0,0,2)";

    /// <summary>
    /// SQL语句
    /// </summary>
    public const string SQL_SELECT_ALL_FROM_SETTING = 
      "SELECT orderbywhich,selword,selexcel,selppt,searchbywhich FROM tbl_setting;";

    /// <summary>
    /// SQL语句 格式字符串
    /// 更新表 tbl_setting 中的用户设置
    /// </summary>
    public const string SQLF_UPDATE_TBL_SETTING =
      "UPDATE tbl_setting SET orderbywhich={0},selword={1},selexcel={2},selppt={3},searchbywhich={4}";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_SELECT_DOCCOUNT_FILTERED =
      @"SELECT COUNT(id) FROM tbl_doclist WHERE (1){0}";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_SELECT_DOC_BY_KEYWORDS_FILTERED =
      @"SELECT id,docname,level,lasttime,path,doctype,catalognumber FROM tbl_doclist {0}{1} ORDER BY lasttime DESC LIMIT 0,600;";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_SELECT_DOCID_BY_PATH_DOCUMENT =
      @"SELECT id FROM tbl_doclist WHERE (path='{0}')AND(docname='{1}')";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_UPDATE_DOC_LASTTIME_BY_DOCID =
      "UPDATE tbl_doclist SET lasttime=datetime('now','+8 hour') WHERE (id={0});";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_INSERT_DOC_LASTTIME8_BY_NAME_PATH_TYPE =
      "INSERT INTO tbl_doclist(docname,level,lasttime,path,doctype,catalognumber) VALUES('{0}',0,datetime('now','+8 hour'),'{1}',{2},'00')";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_UPDATE_DOC_NEW_LEVEL_BY_DOCID =
      @"UPDATE tbl_doclist SET level={0} WHERE (id={1})";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_UPDATE_DOC_NEW_CATALOG_BY_DOCID =
      @"UPDATE tbl_doclist SET catalognumber='{0}' WHERE (id={1})";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_SELECT_MAXNUM_BY_PARENTNUM =
      @"SELECT MAX(Number) FROM tbl_catalog WHERE (Number LIKE '{0}__');";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_INSERT_CATALOG_BY_NAME_NUM =
      @"INSERT INTO tbl_catalog(caption,number) VALUES('{0}','{1}');";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_UPDATE_CATALOG_BY_NAME_NUM =
      @"UPDATE tbl_catalog SET caption='{0}' WHERE (number='{1}');";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_UPDATE_DOC_CATALOG_BY_CATALOG =
      @"UPDATE tbl_doclist SET catalognumber='{0}' WHERE (catalognumber='{1}');";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_DELETE_CATALOG_BY_CATALOG =
      @"DELETE FROM tbl_catalog WHERE (number='{0}');";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_SELECT_CAPTION_NUM_BY_PARENTNUM =
      @"SELECT caption,number FROM tbl_catalog WHERE (Number LIKE '{0}__') ORDER BY caption;";

    /// <summary>
    /// SQL语句段
    /// </summary>
    public const string STRF_WHERE_CLAUSE_SELECT_DOC_DOCID =
      @"WHERE (id={0})";

    /// <summary>
    /// SQL语句段
    /// </summary>
    public const string STRF_WHERE_CLAUSE_SELECT_DOC_DOCLEVEL =
      @"WHERE (level={0})";

    /// <summary>
    /// SQL语句段
    /// </summary>
    public const string STRF_WHERE_CLAUSE_SELECT_DOC_DOCNAME =
      @"WHERE (docname LIKE '%{0}%')";

    /// <summary>
    /// SQL语句段
    /// </summary>
    public const string STRF_WHERE_CLAUSE_SELECT_DOC_LASTTIME_BETWEEN =
      @"WHERE (lasttime BETWEEN '{0} 00:00:00' AND '{1} 23:59:59')";

    /// <summary>
    /// SQL语句段
    /// </summary>
    public const string STRF_WHERE_CLAUSE_SELECT_DOC_CATALOG =
      @"WHERE (catalognumber LIKE '{0}%')";

    /// <summary>
    /// SQL语句 格式字符串
    /// </summary>
    public const string SQLF_DELETE_DOC_BY_DOCID =
      @"DELETE FROM tbl_doclist WHERE (id={0});";

    /// <summary>
    /// 程序名称
    /// </summary>
    public static string ProductName = "Office文档管理员";

    /// <summary>
    /// 错误显示标题
    /// </summary>
    public static string MsgBox_Error = ProductName + " 错误";

    /// <summary>
    /// 操作结果显示标题
    /// </summary>
    public static string MsgBox_Result = ProductName + " 操作结果";

    /// <summary>
    /// 提示显示标题
    /// </summary>
    public static string MsgBox_Hint = ProductName + " 提示";

    /// <summary>
    /// 级别标题
    /// </summary>
    public static string[] LevelCaptions = { "普通", "星标", "超级巨星" };
  }
}
