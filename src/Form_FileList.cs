/*
 * Implements the main window of an Office document catalogue. It queries a shared data provider
 * for lists of recorded documents and shows them in a grouped list view. Toolbar toggles pick one
 * search mode: name, starred level, date range, or catalog tree. Each mode stores its criteria in
 * fields, and DisplayDocList then runs the matching query into m_alDocList. _DisplayGroupedDocList
 * redraws that list under the current grouping (date, star level or folder). Context-menu actions
 * (open, star, delete, move to catalog, digest) find their document by the selected row's index.
 * That works because rows are added in the same order as m_alDocList.
 */
namespace syveZo
{
using PinkieControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using syveZo.Ctrls;

public partial class Form_FileList : Form
{
    private IContainer components;
    private ImageList imageList_Small;
    private ToolTip tipDocOperations;
    private ListViewEx lvDocList;
    private ColumnHeader colHeader_DocName;
    private ColumnHeader colHeader_Time;
    private ImageList imageList_Large;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel lblStatus_searchMode;
    private ToolStripStatusLabel lblStatus_searchResult;
    private ToolStripStatusLabel lblStatus_SysMsg;
    private ToolStripButton btnBuildDocList;
    private ToolStripSeparator toolStripSeparator1_1;
    private ToolStripSeparator toolStripSeparator1_2;
    private ToolStripMenuItem mi_GroupBy_Date;
    private ToolStripMenuItem mi_GroupBy_Level;
    private ToolStripMenuItem mi_DocType_Word;
    private ToolStripMenuItem mi_DocType_Excel;
    private ToolStripMenuItem mi_DocType_powerPoint;
    private ColumnHeader colHeader_Path;
    private ContextMenuStrip mnsOperation;
    private ToolStripMenuItem mnFileInfo;
    private ToolStripMenuItem miDeleteDoc;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripDropDownButton btnGroupBy;
    private ToolStripDropDownButton btnDocType;
    private ToolStripMenuItem mi_GroupBy_Path;
    private TreeView treeCatalog;
    private ToolStripMenuItem miDigest;
    private ToolStripSeparator toolStripSeparator3;
    private ContextMenuStrip mnsTree;
    private ToolStripMenuItem miAddCatalog;
    private ToolStripMenuItem miRenameCatalog;
    private ToolStripMenuItem miDeleteCatalog;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripComboBox tscbxCatalog;
    private ToolStripMenuItem mmStar;
    private ToolStrip toolStrip1;
    private ToolStripButton stbtnSearchByName;
    private ToolStripButton tsbtnSearchByFlag;
    private ToolStripButton tsbtnSearchByCata;
    private ToolStripButton tsbtnAbout;
    private ToolStripButton tsbtnFileExplorer;
    private Panel pnlSearchByFileName;
    private ButtonXP btnToSearchByFileName;
    private TextBox tbxFileNameToSearch;
    private Label label1;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator2;
    private Panel pnlSearchBySomeMonth;
    private FlatComboBox cbxMonth;
    private FlatComboBox cbxYear;
    private Label label2;
    private Label label4;
    private Label label3;
    private ToolStripLabel tslblBlank;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripStatusLabel tsslblFirstBlank;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripSeparator tsSeparator_9;
    private ToolStripLabel tslblBlank2;
    private ToolStripMenuItem mmOpenThis;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private RadioButton rtb_Search_Date_Last30;
    private RadioButton rtb_Search_Date_Last7;
    private RadioButton rtb_Search_Date_Yesterday;
    private RadioButton rtb_Search_Date_Today;
    private RadioButton rtb_Search_Date_Last3;
    private ToolStripButton tsbtnSearchByDate;
    private TabControl tcSearchByDate;
    private TabPage tpSearchByDate_Quick;
    private TabPage tpSearchByDate_Month;
    private ToolStripButton tsbtnSaveLoad;
    /// <summary>
    /// Active query kind that DisplayDocList switches on; it starts as stDocId, so the first
    /// display uses the DocId query until a search mode or saved setting changes it.
    /// </summary>
    private SEARCHTYPE m_curSearchType = SEARCHTYPE.stDocId;
    private int m_DefaultDocType;
    /// <summary>
    /// Star level passed to the level query; it stays -1 until the starred-documents toggle sets it
    /// to 1.
    /// </summary>
    private int m_FilterLevel = -1;
    private string m_FileNameToFind = "";
    private string m_FileCatalog = "";
    private object m_Application;
    /// <summary>
    /// Date criteria: TimeMode selects the quick range or a specific month, and nYear/nMonth are
    /// read only in dtmThatMonth mode, where nMonth 0 means the whole year.
    /// </summary>
    private TIMEMODE_PARAMETER m_timeParam;
    private OffiDoc_DataProvider m_dp;
    /// <summary>
    /// Result of the last query. Row N of lvDocList is built from element N, so every handler that
    /// reads SelectedIndices[0] indexes straight into this list.
    /// </summary>
    private List<DOC_LISTITEM> m_alDocList;
    private GROUPTYPE m_curGroupType;
    private int m_nDocTotalCount;
    /// <summary>
    /// False while ToUpdateItsCatalog refills tscbxCatalog, so selection changes made by code do
    /// not prompt the user to move the document.
    /// </summary>
    private bool m_CatalogListIsLoaded;

    /// <summary>
    /// nDocType (0 Word, 1 Excel, 2 PowerPoint) is the host application's type and also the default
    /// type filter; _application is the host's automation object, later cast by OpenCurrentFile.
    /// </summary>
    public Form_FileList(int nDocType, object _application)
    {
        Application.EnableVisualStyles();
        Application.DoEvents();
        this.InitializeComponent();
        // The catalog tree starts hidden; the list view fills the window until catalog mode is
        // opened.
        this.treeCatalog.Visible = false;
        // ToolStripManager.Renderer is static, so this renderer applies to every tool strip in the
        // process, not only this form's.
        ToolStripManager.Renderer = new NewRenderer.Office2007Renderer();
        this.m_dp = OffiDoc_DataProvider.GetInstance();
        // The total is read before any filter is set. A count of zero or less offers an immediate
        // disk scan through the same handler as the toolbar button.
        this._UpdateDocTotalCount();
        if (this.m_nDocTotalCount <= 0)
        {
            if (DialogResult.Yes == MessageBox.Show("你还没有建立文档记录信息。\n是否现在就执行一次扫描，记录所有保存在硬盘上的Word、Excel和PowerPoint文档？", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                this.btnBuildDocList_Click(null, null);
            }
            else
            {
                MessageBox.Show("你随时可以点击窗口右下角的【建立文档记录】来建立你的文档访问记录。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        this.m_Application = _application;
        this.m_DefaultDocType = nDocType;
        // Exactly one of the three flags is true for types 0 to 2. Any other value leaves all
        // three menu items unchecked and sends an all-false filter to the provider.
        bool bWord = 0 == this.m_DefaultDocType;
        bool bExcel = 1 == this.m_DefaultDocType;
        bool bPowerPoint = 2 == this.m_DefaultDocType;
        this.mi_DocType_Word.Checked = bWord;
        this.mi_DocType_Excel.Checked = bExcel;
        this.mi_DocType_powerPoint.Checked = bPowerPoint;
        this.m_dp.SetDocTypeFilter(bWord, bExcel, bPowerPoint);
        // The month picker defaults to the current year and month; tsbtnSearchByDate_Click later
        // uses these values to preselect its combo boxes.
        DateTime today = DateTime.Today;
        this.m_timeParam.nYear = today.Year;
        this.m_timeParam.nMonth = today.Month;
        // Restoring settings may call a search-mode handler that already runs a query. The
        // DisplayDocList after it then refreshes with whatever mode is active.
        this.ReadSettingToUI();
        this.DisplayDocList();
    }

    /// <summary>
    /// Paints a vertical gradient from light blue to white over the whole client area. The size
    /// check is there because a gradient brush cannot be built from an empty rectangle, which
    /// happens when the form is minimised.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        if (base.ClientRectangle.Width != 0 && base.ClientRectangle.Height != 0)
        {
            LinearGradientBrush brush = new LinearGradientBrush(base.ClientRectangle, Color.FromArgb(191, 219, 255), Color.White, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, base.ClientRectangle);
            brush.Dispose();
        }
    }

    /// <summary>
    /// Loads the saved grouping and search mode and applies them through the same handlers the user
    /// would click. Search modes map 0 to name, 1 to starred, 3 to catalog and anything else to
    /// date. If the provider returns false, the designer defaults stay in place.
    /// </summary>
    private void ReadSettingToUI()
    {
        int nInitGroupType = 0;
        int nSearchMode = 0;
        bool bSelWord = false;
        bool bSelExcel = false;
        bool bSelPpt = false;
        if (this.m_dp.GetUserSettings(ref nInitGroupType, ref bSelWord, ref bSelExcel, ref bSelPpt, ref nSearchMode))
        {
            this.mi_GroupBy_Date.Checked = 0 == nInitGroupType;
            this.mi_GroupBy_Level.Checked = 1 == nInitGroupType;
            this.mi_GroupBy_Path.Checked = 2 == nInitGroupType;
            // The stored integer is cast directly, so it must be 0, 1 or 2 to match the menu
            // checks set just above.
            this.m_curGroupType = (GROUPTYPE) nInitGroupType;
            switch (nSearchMode)
            {
                case 0:
                    this.stbtnSearchByName_Click(null, null);
                    break;

                case 1:
                    this.tsbtnSearchByFlag_Click(null, null);
                    break;

                case 3:
                    this.tsbtnSearchByCata_Click(null, null);
                    break;

                default:
                    this.tsbtnSearchByDate_Click(null, null);
                    break;
            }
        }
    }

    /// <summary>
    /// Saves the reverse of ReadSettingToUI's mapping. Grouping defaults to 0 (date) unless level
    /// or path is checked. Search mode defaults to 2, which ReadSettingToUI treats as date. The
    /// three document-type flags are always written as true.
    /// </summary>
    private void WriteSettingToDB()
    {
        bool bSelWord = true;
        bool bSelExcel = true;
        bool bSelPpt = true;
        int nInitGroupType = 0;
        if (this.mi_GroupBy_Level.Checked)
        {
            nInitGroupType = 1;
        }
        else if (this.mi_GroupBy_Path.Checked)
        {
            nInitGroupType = 2;
        }
        int nSearchMode = 2;
        if (this.stbtnSearchByName.Checked)
        {
            nSearchMode = 0;
        }
        else if (this.tsbtnSearchByFlag.Checked)
        {
            nSearchMode = 1;
        }
        else if (this.tsbtnSearchByCata.Checked)
        {
            nSearchMode = 3;
        }
        this.m_dp.SetUserSettings(nInitGroupType, bSelWord, bSelExcel, bSelPpt, nSearchMode);
    }

    /// <summary>
    /// Re-reads the record count from the provider; _DispSearchResult shows it as the "total" next
    /// to each result size.
    /// </summary>
    private void _UpdateDocTotalCount()
    {
        this.m_nDocTotalCount = this.m_dp.GetDocCount();
    }

    private void _DispSearchMode(string strSearchType, string strTip)
    {
        this.lblStatus_searchMode.Text = strSearchType + "：" + strTip;
    }

    private void _DispSearchResult(int nCount)
    {
        this.lblStatus_searchResult.Text = string.Format("文档：搜索到 {0} / 总数 {1}", nCount, this.m_nDocTotalCount);
    }

    /// <summary>
    /// Switches to date search with a quick range, puts the matching caption in the status bar and
    /// requeries. A mode not listed (such as dtmThatMonth) leaves the caption empty.
    /// </summary>
    private void _SearchOnDate(displayTimeMode newTimeMode)
    {
        this.m_curSearchType = SEARCHTYPE.stDate;
        this.m_timeParam.TimeMode = newTimeMode;
        string strTip = "";
        switch (newTimeMode)
        {
            case displayTimeMode.dtmToday:
                strTip = "今天";
                break;

            case displayTimeMode.dtmYesterday:
                strTip = "昨天";
                break;

            case displayTimeMode.dtm3Days:
                strTip = "最近三天";
                break;

            case displayTimeMode.dtm7Days:
                strTip = "最近七天";
                break;

            case displayTimeMode.dtm30Days:
                strTip = "最近三十天";
                break;
        }
        this._DispSearchMode("日期范围", strTip);
        this.DisplayDocList();
    }

    /// <summary>
    /// Each radio handler acts only on the button becoming checked. The button being unchecked in
    /// the same group also raises CheckedChanged, and ignoring it stops the query from running
    /// twice.
    /// </summary>
    private void rtb_Search_Date_Last30_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rtb_Search_Date_Last30.Checked)
        {
            this._SearchOnDate(displayTimeMode.dtm30Days);
        }
    }

    private void rtb_Search_Date_Last3_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rtb_Search_Date_Last3.Checked)
        {
            this._SearchOnDate(displayTimeMode.dtm3Days);
        }
    }

    private void rtb_Search_Date_Last7_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rtb_Search_Date_Last7.Checked)
        {
            this._SearchOnDate(displayTimeMode.dtm7Days);
        }
    }

    private void rtb_Search_Date_Today_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rtb_Search_Date_Today.Checked)
        {
            this._SearchOnDate(displayTimeMode.dtmToday);
        }
    }

    private void rtb_Search_Date_Yesterday_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rtb_Search_Date_Yesterday.Checked)
        {
            this._SearchOnDate(displayTimeMode.dtmYesterday);
        }
    }

    /// <summary>
    /// Clears the box on focus, so the placeholder or the previous term never gets typed into.
    /// </summary>
    private void tbxFileNameToSearch_Enter(object sender, EventArgs e)
    {
        this.tbxFileNameToSearch.Text = "";
    }

    /// <summary>
    /// Enter ('\r') starts the search, so the user does not have to click the button.
    /// </summary>
    private void tbxFileNameToSearch_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            this.btnToSearchByFileName_Click(null, null);
        }
    }

    /// <summary>
    /// Empty input and the placeholder caption are ignored. Otherwise the name query runs and the
    /// name toggle is called again; because it is checked, that call unchecks it and hides the
    /// input panel.
    /// </summary>
    private void btnToSearchByFileName_Click(object sender, EventArgs e)
    {
        this.m_FileNameToFind = this.tbxFileNameToSearch.Text.Trim();
        if (("文档名称" != this.m_FileNameToFind) && ("" != this.m_FileNameToFind))
        {
            this.m_curSearchType = SEARCHTYPE.stName;
            this._DispSearchMode("文档名", this.m_FileNameToFind);
            this.DisplayDocList();
            this.stbtnSearchByName_Click(null, null);
        }
    }

    /// <summary>
    /// Each node's Tag holds its catalog identifier, which becomes the catalog query key. Selecting
    /// a node at once shows that catalog's documents.
    /// </summary>
    private void treeCatalog_AfterSelect(object sender, TreeViewEventArgs e)
    {
        TreeNode tn = e.Node;
        if (tn != null)
        {
            this._DispSearchMode("分类目录", tn.Text);
            this.m_FileCatalog = (string) tn.Tag;
            this.m_curSearchType = SEARCHTYPE.stCatalog;
            this.DisplayDocList();
        }
    }

    /// <summary>
    /// Runs the query for the current search type and criteria, replacing m_alDocList, then
    /// redraws. In date mode with dtmThatMonth, nMonth 0 asks for the whole year and 1 to 12 for
    /// that month. For example, year Y with the "whole year" entry gives GetDocList_Yearly(Y). An
    /// unknown time mode shows a message and leaves the old list and rows as they were.
    /// </summary>
    private void DisplayDocList()
    {
        switch (this.m_curSearchType)
        {
            case SEARCHTYPE.stDate:
                switch (this.m_timeParam.TimeMode)
                {
                    case displayTimeMode.dtmToday:
                        this.m_alDocList = this.m_dp.GetDocList_Today();
                        break;

                    case displayTimeMode.dtmYesterday:
                        this.m_alDocList = this.m_dp.GetDocList_Yesterday();
                        break;

                    case displayTimeMode.dtm3Days:
                        this.m_alDocList = this.m_dp.GetDocList_Last3();
                        break;

                    case displayTimeMode.dtm7Days:
                        this.m_alDocList = this.m_dp.GetDocList_Last7();
                        break;

                    case displayTimeMode.dtm30Days:
                        this.m_alDocList = this.m_dp.GetDocList_Last30();
                        break;

                    case displayTimeMode.dtmThatMonth:
                        if (this.m_timeParam.nMonth == 0)
                        {
                            this.m_alDocList = this.m_dp.GetDocList_Yearly(this.m_timeParam.nYear);
                        }
                        else
                        {
                            this.m_alDocList = this.m_dp.GetDocList_Monthly(this.m_timeParam.nYear, this.m_timeParam.nMonth);
                        }
                        break;

                    default:
                        MessageBox.Show("不支持这种搜索方式。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                }
                break;

            case SEARCHTYPE.stName:
                this.m_alDocList = this.m_dp.GetDocList_FuzzyName(this.m_FileNameToFind);
                break;

            case SEARCHTYPE.stLevel:
                this.m_alDocList = this.m_dp.GetDocList_Level(this.m_FilterLevel);
                break;

            case SEARCHTYPE.stDocId:
                this.m_alDocList = this.m_dp.GetDocList_DocId(0);
                break;

            case SEARCHTYPE.stCatalog:
                this.m_alDocList = this.m_dp.GetDocList_Catalog(this.m_FileCatalog);
                break;
        }
        this._DisplayGroupedDocList();
    }

    /// <summary>
    /// A null list is how the provider's failure reaches this method: an error box is shown and the
    /// current rows are kept. Otherwise rows are rebuilt under the current grouping, with any value
    /// other than date or level falling through to folder grouping, and the status bar gets the
    /// result count.
    /// </summary>
    private void _DisplayGroupedDocList()
    {
        if (this.m_alDocList == null)
        {
            MessageBox.Show("在查询的过程中发生错误。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        else
        {
            this.lvDocList.Items.Clear();
            switch (this.m_curGroupType)
            {
                case GROUPTYPE.gtDate:
                    this._DisplayDocList_GroupByDate();
                    this._DisplayGroupInfo("日期");
                    break;

                case GROUPTYPE.gtLevel:
                    this._DisplayDocList_GroupByLevel();
                    this._DisplayGroupInfo("星标");
                    break;

                default:
                    this._DisplayDocList_GroupByPath();
                    this._DisplayGroupInfo("文件夹");
                    break;
            }
            this._DispSearchResult(this.m_alDocList.Count);
        }
    }

    private void _DisplayGroupInfo(string strInfo)
    {
        this.lblStatus_SysMsg.Text = "分组方式：" + strInfo;
    }

    /// <summary>
    /// Returns the group whose header matches exactly, creating and appending it if none does.
    /// Groups therefore appear in the order their first document is met in m_alDocList, unless they
    /// were created beforehand.
    /// </summary>
    private ListViewGroup _FindGroupByName(string groupName)
    {
        foreach (ListViewGroup existingGroup in this.lvDocList.Groups)
        {
            if (existingGroup.Header == groupName)
            {
                return existingGroup;
            }
        }
        ListViewGroup group = new ListViewGroup(groupName);
        this.lvDocList.Groups.Add(group);
        return group;
    }

    /// <summary>
    /// Picks the icon from the nine-image lists built in InitializeComponent. docType 0 to 2
    /// selects Word, Excel or PowerPoint. Adding 3 selects the "missing on disk" variant, and
    /// adding 6 selects the starred variant. For example, an Excel file (1) that no longer exists
    /// gives 4, and an existing starred Excel file gives 7. The existence check comes first, so a
    /// missing starred file shows as missing.
    /// </summary>
    private int GetImgIndex(DOC_LISTITEM docItem)
    {
        int nImgIndex = docItem.docType;
        // The full path is formed by joining the folder and file name with a backslash; the same
        // joining is used wherever a document is opened or deleted.
        if (!File.Exists(docItem.path + @"\" + docItem.name))
        {
            nImgIndex += 3;
        }
        else if (docItem.level > 0)
        {
            nImgIndex += 6;
        }
        return nImgIndex;
    }

    /// <summary>
    /// Groups rows by the day of last access. The key is built without zero padding, so month 3 day
    /// 7 produces "-3-7". Each day is a distinct header, and the date column is left blank because
    /// the header already shows it.
    /// </summary>
    private void _DisplayDocList_GroupByDate()
    {
        this.lvDocList.Groups.Clear();
        string strDate = "-";
        ListViewGroup group = null;
        foreach (DOC_LISTITEM docItem in this.m_alDocList)
        {
            strDate = docItem.lastTime.Year + "-" + docItem.lastTime.Month + "-" + docItem.lastTime.Day;
            group = this._FindGroupByName(strDate);
            string[] items = new string[] { docItem.name, " ", docItem.path, " " };
            ListViewItem lvItem = new ListViewItem(items, this.GetImgIndex(docItem), group);
            this.lvDocList.Items.Add(lvItem);
        }
    }

    /// <summary>
    /// The level groups are created first, walking LevelCaptions from last to first, so the highest
    /// level is listed at the top even when it has no documents. docItem.level indexes
    /// LevelCaptions directly, so every stored level must be within that array.
    /// </summary>
    private void _DisplayDocList_GroupByLevel()
    {
        this.lvDocList.Groups.Clear();
        ListViewGroup group = null;
        int length = OffiDoc_DataBox.LevelCaptions.Length;
        for (int index = length; index > 0; index--)
        {
            group = new ListViewGroup(OffiDoc_DataBox.LevelCaptions[index - 1]);
            this.lvDocList.Groups.Add(group);
        }
        string groupName = "-";
        string strDate = "";
        foreach (DOC_LISTITEM docItem in this.m_alDocList)
        {
            groupName = OffiDoc_DataBox.LevelCaptions[docItem.level];
            group = this._FindGroupByName(groupName);
            strDate = docItem.lastTime.Year + "-" + docItem.lastTime.Month + "-" + docItem.lastTime.Day;
            string[] items = new string[] { docItem.name, strDate, docItem.path, " " };
            ListViewItem lvItem = new ListViewItem(items, this.GetImgIndex(docItem), group);
            this.lvDocList.Items.Add(lvItem);
        }
    }

    /// <summary>
    /// Groups rows by folder path with the folder as the header. The path column is left blank and
    /// the last-access date is shown instead.
    /// </summary>
    private void _DisplayDocList_GroupByPath()
    {
        this.lvDocList.Groups.Clear();
        string strDate = "-";
        ListViewGroup group = null;
        foreach (DOC_LISTITEM docItem in this.m_alDocList)
        {
            strDate = docItem.lastTime.Year + "-" + docItem.lastTime.Month + "-" + docItem.lastTime.Day;
            group = this._FindGroupByName(docItem.path);
            string[] items = new string[] { docItem.name, strDate, " ", " " };
            ListViewItem lvItem = new ListViewItem(items, this.GetImgIndex(docItem), group);
            this.lvDocList.Items.Add(lvItem);
        }
    }

    /// <summary>
    /// Runs the disk scan as a modal dialog, then re-reads the total and requeries so newly
    /// recorded documents show up.
    /// </summary>
    private void btnBuildDocList_Click(object sender, EventArgs e)
    {
        Form_SearchDocOnDisk searchForm = new Form_SearchDocOnDisk();
        searchForm.ShowDialog();
        searchForm.Dispose();
        this._UpdateDocTotalCount();
        this.DisplayDocList();
    }

    private void cbxGroupMode_SelectedIndexChanged(object sender, EventArgs e)
    {
        this._DisplayGroupedDocList();
    }

    /// <summary>
    /// The three grouping items behave as radio choices: each click checks only its own item, then
    /// redraws the existing m_alDocList without a new query.
    /// </summary>
    private void mi_GroupBy_Date_Click(object sender, EventArgs e)
    {
        this.mi_GroupBy_Date.Checked = true;
        this.mi_GroupBy_Level.Checked = false;
        this.mi_GroupBy_Path.Checked = false;
        this.m_curGroupType = GROUPTYPE.gtDate;
        this._DisplayGroupedDocList();
    }

    private void mi_GroupBy_Level_Click(object sender, EventArgs e)
    {
        this.mi_GroupBy_Date.Checked = false;
        this.mi_GroupBy_Level.Checked = true;
        this.mi_GroupBy_Path.Checked = false;
        this.m_curGroupType = GROUPTYPE.gtLevel;
        this._DisplayGroupedDocList();
    }

    private void mi_GroupBy_Path_Click(object sender, EventArgs e)
    {
        this.mi_GroupBy_Date.Checked = false;
        this.mi_GroupBy_Level.Checked = false;
        this.mi_GroupBy_Path.Checked = true;
        this.m_curGroupType = GROUPTYPE.gtPath;
        this._DisplayGroupedDocList();
    }

    /// <summary>
    /// Sends the checked type filter to the provider and requeries. If the user has unchecked all
    /// three types, the host's default type is re-checked and they are told why. The total is read
    /// again after the filter is set, so the "total" shown matches the new filter.
    /// </summary>
    private void _SetDocTypeFilter()
    {
        bool useWordFilter = this.mi_DocType_Word.Checked;
        bool useExcelFilter = this.mi_DocType_Excel.Checked;
        bool usePPTFilter = this.mi_DocType_powerPoint.Checked;
        if (!useWordFilter && !useExcelFilter && !usePPTFilter)
        {
            string str = "您必须选择一种文件类型，默认为 ";
            switch (this.m_DefaultDocType)
            {
                case 0:
                    useWordFilter = true;
                    this.mi_DocType_Word.Checked = true;
                    str = str + " Word 文档。";
                    break;

                case 1:
                    useExcelFilter = true;
                    this.mi_DocType_Excel.Checked = true;
                    str = str + " Excel 文档。";
                    break;

                case 2:
                    usePPTFilter = true;
                    this.mi_DocType_powerPoint.Checked = true;
                    str = str + " PowerPoint 文档。";
                    break;
            }
            MessageBox.Show(str, OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        this.m_dp.SetDocTypeFilter(useWordFilter, useExcelFilter, usePPTFilter);
        this._UpdateDocTotalCount();
        this.DisplayDocList();
    }

    /// <summary>
    /// The item's check state is flipped in code before the filter is applied; _SetDocTypeFilter
    /// then reads the check states as the filter.
    /// </summary>
    private void mi_DocType_Word_Click(object sender, EventArgs e)
    {
        this.mi_DocType_Word.Checked = !this.mi_DocType_Word.Checked;
        this._SetDocTypeFilter();
    }

    private void mi_DocType_Excel_Click(object sender, EventArgs e)
    {
        this.mi_DocType_Excel.Checked = !this.mi_DocType_Excel.Checked;
        this._SetDocTypeFilter();
    }

    private void mi_DocType_powerPoint_Click(object sender, EventArgs e)
    {
        this.mi_DocType_powerPoint.Checked = !this.mi_DocType_powerPoint.Checked;
        this._SetDocTypeFilter();
    }

    /// <summary>
    /// A document of the host's own type is opened inside the host through its automation object.
    /// Any other type goes through the shell's "Open" verb with the file's folder as the working
    /// directory. For example, with a Word host (default 0), a .xls row has docType 1, so the
    /// switch gets -1 and the shell opens it.
    /// </summary>
    private void OpenCurrentFile()
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            string filePath = this.m_alDocList[index].path + @"\" + this.m_alDocList[index].name;
            object fileName = filePath;
            object missing = System.Reflection.Missing.Value;
            object readOnly = true;
            switch (this.m_alDocList[index].docType == this.m_DefaultDocType ? this.m_DefaultDocType : -1)
            {
                case 0:
                {
                    // The cast assumes m_Application is the Word application object, which holds
                    // when the host type is 0.
                    Microsoft.Office.Interop.Word.Application app = (Microsoft.Office.Interop.Word.Application) this.m_Application;
                    try
                    {
                        // Word's Open takes every argument by reference as an object. The third
                        // argument is ReadOnly, set to true here, and the rest use Missing to get
                        // Word's defaults.
                        app.Documents.Open(ref fileName, ref missing, ref readOnly, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("无法用Word打开该文件。", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                }
                case 1:
                {
                    Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application) this.m_Application;
                    try
                    {
                        excelApp.Workbooks.Open(filePath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("无法用Excel打开该文件。", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                }
                case 2:
                {
                    Microsoft.Office.Interop.PowerPoint.Application pptApp = (Microsoft.Office.Interop.PowerPoint.Application) this.m_Application;
                    try
                    {
                        // The tri-state arguments are ReadOnly false, Untitled false and
                        // WithWindow true, so the presentation opens editable in a visible window.
                        pptApp.Presentations.Open(filePath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("无法用Powerpoint打开该文件。", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
                }
                default:
                    // ShellExecute returns a code instead of throwing; only the value 2 is
                    // reported here, and every other result is treated as success.
                    if (2 == NativeAPI.ShellExecute(base.Handle, "Open", filePath, "", this.m_alDocList[index].path, NativeAPI.ShowCommands.SW_SHOWNORMAL).ToInt32())
                    {
                        MessageBox.Show("无法打开该文件。", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
            }
        }
    }

    private void ShowFileInfo()
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            DOC_LISTITEM docItem = this.m_alDocList[index];
            Form_FileInfo infoForm = new Form_FileInfo();
            infoForm.ShowIt(this.m_dp, docItem);
        }
    }

    /// <summary>
    /// Toggles the star between 0 and 1 using 1 - level (0 becomes 1, 1 becomes 0). The record is
    /// updated first. Only on success is the changed item written back into m_alDocList and the
    /// view redrawn, so icons and level groups pick up the new value.
    /// </summary>
    private void ShiftLevel()
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            DOC_LISTITEM docItem = this.m_alDocList[index];
            int nNewLevel = 1 - docItem.level;
            if (this.m_dp.UpdateDocLevel(docItem.id, nNewLevel))
            {
                docItem.level = nNewLevel;
                this.m_alDocList[index] = docItem;
                this._DisplayGroupedDocList();
            }
            else
            {
                MessageBox.Show("文档更改星标失败！", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }

    /// <summary>
    /// The confirmation dialog chooses between removing the record and the disk file, removing only
    /// the record, or cancelling. The file is deleted before the record. If the file deletion
    /// throws, the method returns and the record is kept. After a successful record delete, the
    /// list entry is removed and the view redrawn, which keeps row indexes in step with
    /// m_alDocList.
    /// </summary>
    private void DeleteDoc()
    {
        if (this.lvDocList.SelectedIndices.Count <= 0)
        {
            return;
        }
        int index = this.lvDocList.SelectedIndices[0];
        string path = this.m_alDocList[index].path + @"\" + this.m_alDocList[index].name;
        Form_Delete deleteForm = new Form_Delete();
        switch (deleteForm.ShowDeleteConfirmWindow(this.m_alDocList[index].name, this.m_alDocList[index].path))
        {
            case Form_Delete.DELETEINFO.diIndexAndFile:
                try
                {
                    File.Delete(path);
                }
                catch (Exception)
                {
                    this.lblStatus_SysMsg.Text = "磁盘文件删除失败。";
                    return;
                }
                this.lblStatus_SysMsg.Text = "磁盘文件删除完成。";
                break;

            case Form_Delete.DELETEINFO.diIndexOnly:
                break;

            default:
                return;
        }
        if (this.m_dp.DeleteDoc(this.m_alDocList[index].id))
        {
            this.m_alDocList.RemoveAt(index);
            this._DisplayGroupedDocList();
            this.lblStatus_SysMsg.Text = "文件记录删除完成。";
        }
        else
        {
            this.lblStatus_SysMsg.Text = "文件记录删除失败。";
        }
    }

    /// <summary>
    /// Content digests are offered only for Word documents (docType 0); other types get an
    /// explanatory message instead.
    /// </summary>
    private void ShowDigest()
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            DOC_LISTITEM docItem = this.m_alDocList[index];
            if (docItem.docType == 0)
            {
                new Form_Digest().ShowIt(docItem.path + @"\" + docItem.name);
            }
            else
            {
                MessageBox.Show("该项功能只对 Word 文档有效。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }

    /// <summary>
    /// Refills the catalog combo in the context menu and selects the selected document's current
    /// catalog. If no catalog number matches, the first entry is selected. The loaded flag is
    /// cleared while filling and set at the end, so the SelectedIndexChanged caused here does not
    /// prompt the user. A row must be selected before this is called; mnsOperation_Opening checks
    /// that.
    /// </summary>
    private void ToUpdateItsCatalog()
    {
        this.m_CatalogListIsLoaded = false;
        int index = this.lvDocList.SelectedIndices[0];
        DOC_LISTITEM docItem = this.m_alDocList[index];
        this.tscbxCatalog.Items.Clear();
        List<TREE_CAPTION_NUMBER> list = new List<TREE_CAPTION_NUMBER>();
        this.m_dp.BuildCatalogList(list);
        int nPos = 0;
        index = 0;
        foreach (TREE_CAPTION_NUMBER catalogItem in list)
        {
            MyListItem item = new MyListItem(catalogItem.Number, catalogItem.Caption);
            this.tscbxCatalog.Items.Add(item);
            if (catalogItem.Number == docItem.catalogNumber)
            {
                index = nPos;
            }
            nPos++;
        }
        this.tscbxCatalog.SelectedIndex = index;
        this.m_CatalogListIsLoaded = true;
    }

    private void lvDocList_DoubleClick(object sender, EventArgs e)
    {
        this.OpenCurrentFile();
    }

    private void mmOpenThis_Click(object sender, EventArgs e)
    {
        this.OpenCurrentFile();
    }

    private void mnFileInfo_Click(object sender, EventArgs e)
    {
        this.ShowFileInfo();
    }

    private void mmStar_Click(object sender, EventArgs e)
    {
        this.ShiftLevel();
    }

    private void miDeleteDoc_Click(object sender, EventArgs e)
    {
        this.DeleteDoc();
    }

    private void miDigest_Click(object sender, EventArgs e)
    {
        this.ShowDigest();
    }

    /// <summary>
    /// Before the context menu shows, the digest item is hidden for documents other than Word and
    /// the catalog combo is synced to the selected document. With no selection, the menu shows
    /// whatever state it had last.
    /// </summary>
    private void mnsOperation_Opening(object sender, CancelEventArgs e)
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            this.miDigest.Visible = 0 == this.m_alDocList[index].docType;
            this.ToUpdateItsCatalog();
        }
    }

    /// <summary>
    /// Runs only after the combo has been filled. Each selection change by the user asks for
    /// confirmation, then moves the selected document to the chosen catalog, whose identifier is
    /// the item's id.
    /// </summary>
    private void tscbxCatalog_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.m_CatalogListIsLoaded)
        {
            MyListItem item = (MyListItem) this.tscbxCatalog.Items[this.tscbxCatalog.SelectedIndex];
            if (DialogResult.Yes == MessageBox.Show("确定移动到 '" + item.name.Trim() + "' 目录下？", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.YesNo))
            {
                this.DoUpdateItsCatalog(item.id);
            }
        }
    }

    /// <summary>
    /// Updates the record first and, on success, the cached copy in m_alDocList. The list is
    /// requeried only in catalog mode, because there the moved document may no longer belong to the
    /// catalog on display.
    /// </summary>
    private void DoUpdateItsCatalog(string catalogNumber)
    {
        if (this.lvDocList.SelectedIndices.Count > 0)
        {
            int index = this.lvDocList.SelectedIndices[0];
            DOC_LISTITEM docItem = this.m_alDocList[index];
            if (this.m_dp.UpdateDocCatalog(docItem.id, catalogNumber))
            {
                docItem.catalogNumber = catalogNumber;
                this.m_alDocList[index] = docItem;
                if (SEARCHTYPE.stCatalog == this.m_curSearchType)
                {
                    this.DisplayDocList();
                }
                this.lblStatus_SysMsg.Text = "文档目录修改完成。";
            }
            else
            {
                MessageBox.Show("文档修改目录失败！", OffiDoc_DataBox.MsgBox_Result, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }

    /// <summary>
    /// Serves both the year and the month combo (both are wired here in InitializeComponent) and
    /// runs only once both have a selection. The month combo's first entry is the whole-year
    /// choice, so its SelectedIndex equals the month number, with 0 meaning the whole year. The
    /// year is parsed from the selected item's text. For example, month index 3 gives nMonth 3 and
    /// a caption with the month suffix; index 0 gives a year-only caption.
    /// </summary>
    private void cbxYear_SelectedIndexChanged(object sender, EventArgs e)
    {
        if ((this.cbxYear.SelectedIndex >= 0) && (this.cbxMonth.SelectedIndex >= 0))
        {
            this.m_curSearchType = SEARCHTYPE.stDate;
            this.m_timeParam.TimeMode = displayTimeMode.dtmThatMonth;
            this.m_timeParam.nYear = Convert.ToInt32(this.cbxYear.SelectedItem);
            this.m_timeParam.nMonth = this.cbxMonth.SelectedIndex;
            string strTip = this.m_timeParam.nYear + "年" + this.cbxMonth.SelectedItem;
            this._DispSearchMode("日期范围", (this.m_timeParam.nMonth == 0) ? strTip : (strTip + "月"));
            this.DisplayDocList();
        }
    }

    /// <summary>
    /// Shows the tree and narrows the list view beside it. The list moves to x 184 with width 603,
    /// so its right edge stays at 787, the same as 7 + 780 in CloseCatalogTree. Selecting the first
    /// root node fires AfterSelect, which loads that catalog. BuildCatalogTree must therefore leave
    /// at least one node.
    /// </summary>
    private void OpenCatalogTree()
    {
        this.tsbtnSearchByCata.Checked = true;
        this.treeCatalog.Visible = true;
        this.m_dp.BuildCatalogTree(this.treeCatalog);
        this.lvDocList.Columns[0].Width = 230;
        this.lvDocList.Columns[2].Width = 260;
        this.lvDocList.Left = 184;
        this.lvDocList.Width = 603;
        this._DispSearchMode("分类", "（请选择）");
        this.treeCatalog.Nodes[0].Expand();
        this.treeCatalog.SelectedNode = this.treeCatalog.Nodes[0];
    }

    /// <summary>
    /// Hides the tree and restores the list view's full designer width and the wider name and path
    /// columns.
    /// </summary>
    private void CloseCatalogTree()
    {
        this.tsbtnSearchByCata.Checked = false;
        this.treeCatalog.Visible = false;
        this.lvDocList.Columns[0].Width = 300;
        this.lvDocList.Columns[2].Width = 360;
        this.lvDocList.Left = 7;
        this.lvDocList.Width = 780;
    }

    /// <summary>
    /// Adds a child under the selected node. Names that are empty, cancelled (null) or already used
    /// by a sibling are rejected. The provider returns the new node's identifier, or null on
    /// failure, in which case the tree is left unchanged.
    /// </summary>
    private void miAddCatalog_Click(object sender, EventArgs e)
    {
        TreeNode parent = this.treeCatalog.SelectedNode;
        if (parent != null)
        {
            Form_InputBox box = new Form_InputBox();
            string text = box.ShowIt("在 ‘" + parent.Text + "’ 下新建目录", "新目录");
            if ((text != null) && ("" != text))
            {
                foreach (TreeNode childNode in parent.Nodes)
                {
                    if (text == childNode.Text)
                    {
                        MessageBox.Show("不能添加子目录，原因：该目录下已有名为 ‘" + text + "’ 的子目录。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                string strNewTag = this.m_dp.AddCatalog((string) parent.Tag, text);
                if (strNewTag != null)
                {
                    TreeNode newNode = new TreeNode(text) {
                        Tag = strNewTag
                    };
                    parent.Nodes.Add(newNode);
                    parent.Expand();
                }
            }
        }
    }

    /// <summary>
    /// Root nodes cannot be renamed. The new name is compared with every sibling, including the
    /// node itself, so entering the unchanged name is reported as a duplicate. The node's text
    /// changes only after the provider confirms.
    /// </summary>
    private void miRenameCatalog_Click(object sender, EventArgs e)
    {
        TreeNode selectedNode = this.treeCatalog.SelectedNode;
        if (selectedNode != null)
        {
            if (selectedNode.Parent == null)
            {
                MessageBox.Show("总目录不能重命名。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                Form_InputBox box = new Form_InputBox();
                string text = box.ShowIt("在 ‘" + selectedNode.Parent.Text + "’ 下重命名目录", selectedNode.Text);
                if ((text != null) && ("" != text))
                {
                    foreach (TreeNode node in selectedNode.Parent.Nodes)
                    {
                        if (text != node.Text)
                        {
                            continue;
                        }
                        MessageBox.Show("无法修改子目录名称，原因：该目录下已有名为 ‘" + text + "’ 的子目录。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (this.m_dp.RenameCatalog((string) selectedNode.Tag, text))
                    {
                        selectedNode.Text = text;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only empty, non-root nodes can be deleted. The provider receives both the node's identifier
    /// and its parent's, and the node is removed from the tree only if it reports success.
    /// </summary>
    private void miDeleteCatalog_Click(object sender, EventArgs e)
    {
        TreeNode selectedNode = this.treeCatalog.SelectedNode;
        if (selectedNode != null)
        {
            if (selectedNode.Parent == null)
            {
                MessageBox.Show("总目录不能删除。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (selectedNode.Nodes.Count > 0)
            {
                MessageBox.Show("请先删除其全部子目录。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (DialogResult.Yes == MessageBox.Show("确定要删除 " + selectedNode.Text + " 吗？", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                if (this.m_dp.DeleteCatalog((string) selectedNode.Tag, (string) selectedNode.Parent.Tag))
                {
                    this.treeCatalog.Nodes.Remove(selectedNode);
                }
            }
        }
    }

    /// <summary>
    /// Starts the shell file browser and minimises this window so the browser is visible.
    /// </summary>
    private void tsbtnFileExplorer_Click(object sender, EventArgs e)
    {
        Process.Start("explorer.exe");
        base.WindowState = FormWindowState.Minimized;
    }

    private void tsbtnAbout_Click(object sender, EventArgs e)
    {
        Form_AboutHelp aboutForm = new Form_AboutHelp();
        aboutForm.ShowDialog();
        aboutForm.Dispose();
    }

    /// <summary>
    /// Each search-mode button toggles. Turning one on unchecks the other three, closes the catalog
    /// tree if it was open, and shows only its own panel. The name mode only shows the input panel;
    /// the query itself runs from btnToSearchByFileName_Click.
    /// </summary>
    private void stbtnSearchByName_Click(object sender, EventArgs e)
    {
        if (this.stbtnSearchByName.Checked)
        {
            this.stbtnSearchByName.Checked = false;
            this.pnlSearchByFileName.Visible = false;
        }
        else
        {
            this.stbtnSearchByName.Checked = true;
            this.tsbtnSearchByFlag.Checked = false;
            this.tsbtnSearchByDate.Checked = false;
            if (this.tsbtnSearchByCata.Checked)
            {
                this.tsbtnSearchByCata.Checked = false;
                this.CloseCatalogTree();
            }
            this.pnlSearchBySomeMonth.Visible = false;
            this.pnlSearchByFileName.Visible = true;
            this.tbxFileNameToSearch.Focus();
        }
    }

    /// <summary>
    /// Turning the starred mode on queries level 1 at once. Turning it off only unchecks the button
    /// and leaves the current list as it is.
    /// </summary>
    private void tsbtnSearchByFlag_Click(object sender, EventArgs e)
    {
        if (this.tsbtnSearchByFlag.Checked)
        {
            this.tsbtnSearchByFlag.Checked = false;
        }
        else
        {
            this.stbtnSearchByName.Checked = false;
            this.tsbtnSearchByFlag.Checked = true;
            this.tsbtnSearchByDate.Checked = false;
            if (this.tsbtnSearchByCata.Checked)
            {
                this.tsbtnSearchByCata.Checked = false;
                this.CloseCatalogTree();
            }
            this.pnlSearchByFileName.Visible = false;
            this.pnlSearchBySomeMonth.Visible = false;
            this.m_curSearchType = SEARCHTYPE.stLevel;
            this.m_FilterLevel = 1;
            this._DispSearchMode("文档级别", OffiDoc_DataBox.LevelCaptions[1]);
            this.DisplayDocList();
        }
    }

    /// <summary>
    /// Preselects the month picker from m_timeParam, where the year's index is its offset from the
    /// list's first year. For example, a year five above that gives index 5, and an out-of-range
    /// year leaves the combo unchanged. Setting these combos fires cbxYear_SelectedIndexChanged,
    /// which may run a month query, so the quick three-day search is started last to make it the
    /// query that stays.
    /// </summary>
    private void tsbtnSearchByDate_Click(object sender, EventArgs e)
    {
        if (this.tsbtnSearchByDate.Checked)
        {
            this.pnlSearchBySomeMonth.Visible = false;
            this.tsbtnSearchByDate.Checked = false;
        }
        else
        {
            this.stbtnSearchByName.Checked = false;
            this.tsbtnSearchByFlag.Checked = false;
            this.tsbtnSearchByDate.Checked = true;
            if (this.tsbtnSearchByCata.Checked)
            {
                this.tsbtnSearchByCata.Checked = false;
                this.CloseCatalogTree();
            }
            this.pnlSearchByFileName.Visible = false;
            this.pnlSearchBySomeMonth.Visible = true;
            int nYearIndex = this.m_timeParam.nYear - 2000;
            if (nYearIndex >= 0 && nYearIndex < this.cbxYear.Items.Count)
            {
                this.cbxYear.SelectedIndex = nYearIndex;
            }
            this.cbxMonth.SelectedIndex = this.m_timeParam.nMonth;
            this.tcSearchByDate.SelectedTab = this.tpSearchByDate_Quick;
            // CheckedChanged fires only when the value changes, and this button starts checked in
            // the designer. The explicit call makes sure the three-day search runs; when the value
            // did change, the handler has already run once.
            this.rtb_Search_Date_Last3.Checked = true;
            this.rtb_Search_Date_Last3_CheckedChanged(null, null);
        }
    }

    /// <summary>
    /// Turning catalog mode on hides both input panels and opens the tree, whose initial root
    /// selection supplies the first query; turning it off restores the full-width list.
    /// </summary>
    private void tsbtnSearchByCata_Click(object sender, EventArgs e)
    {
        if (this.tsbtnSearchByCata.Checked)
        {
            this.tsbtnSearchByCata.Checked = false;
            this.CloseCatalogTree();
        }
        else
        {
            this.stbtnSearchByName.Checked = false;
            this.tsbtnSearchByFlag.Checked = false;
            this.tsbtnSearchByDate.Checked = false;
            this.tsbtnSearchByCata.Checked = true;
            this.pnlSearchByFileName.Visible = false;
            this.pnlSearchBySomeMonth.Visible = false;
            this.OpenCatalogTree();
        }
    }

    /// <summary>
    /// The backup/restore dialog is modal, and the list is requeried only when it returns OK.
    /// </summary>
    private void tsbtnSaveLoad_Click(object sender, EventArgs e)
    {
        Form_SaveLoad saveLoadForm = new Form_SaveLoad();
        if (DialogResult.OK == saveLoadForm.ShowDialog())
        {
            this.DisplayDocList();
        }
        saveLoadForm.Dispose();
    }

    /// <summary>
    /// Saves the grouping and search mode when the window closes; ReadSettingToUI restores them on
    /// the next start.
    /// </summary>
    private void Form_FileList_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.WriteSettingToDB();
    }

    /// <summary>
    /// When focus leaves an input panel, the same toggle handler is called. While its mode is
    /// checked, that unchecks it and hides the panel.
    /// </summary>
    private void pnlSearchByFileName_Leave(object sender, EventArgs e)
    {
        this.stbtnSearchByName_Click(null, null);
    }

    private void pnlSearchBySomeMonth_Leave(object sender, EventArgs e)
    {
        this.tsbtnSearchByDate_Click(null, null);
    }

    /// <summary>
    /// Disposes the designer's component container, which owns the image lists, tooltip and context
    /// menus created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out all controls and wires every event handler used above. Both image lists
    /// hold the nine icons in the order GetImgIndex expects: normal, missing, then starred, each as
    /// Word, Excel, PowerPoint. The month combo's first item is the whole-year entry and the year
    /// combo starts at the base year used in tsbtnSearchByDate_Click. The two search panels share
    /// one location, so only one is visible at a time. The list view starts at full width with
    /// single selection.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_FileList));
        this.imageList_Small = new ImageList(this.components);
        this.tipDocOperations = new ToolTip(this.components);
        this.mnsOperation = new ContextMenuStrip(this.components);
        this.mmOpenThis = new ToolStripMenuItem();
        this.mmStar = new ToolStripMenuItem();
        this.miDeleteDoc = new ToolStripMenuItem();
        this.toolStripSeparator4 = new ToolStripSeparator();
        this.mnFileInfo = new ToolStripMenuItem();
        this.toolStripSeparator3 = new ToolStripSeparator();
        this.tscbxCatalog = new ToolStripComboBox();
        this.toolStripSeparator7 = new ToolStripSeparator();
        this.miDigest = new ToolStripMenuItem();
        this.imageList_Large = new ImageList(this.components);
        this.statusStrip1 = new StatusStrip();
        this.tsslblFirstBlank = new ToolStripStatusLabel();
        this.tsSeparator_9 = new ToolStripSeparator();
        this.lblStatus_searchMode = new ToolStripStatusLabel();
        this.toolStripSeparator1_1 = new ToolStripSeparator();
        this.lblStatus_searchResult = new ToolStripStatusLabel();
        this.toolStripSeparator1_2 = new ToolStripSeparator();
        this.lblStatus_SysMsg = new ToolStripStatusLabel();
        this.toolStripSeparator6 = new ToolStripSeparator();
        this.btnGroupBy = new ToolStripDropDownButton();
        this.mi_GroupBy_Date = new ToolStripMenuItem();
        this.mi_GroupBy_Level = new ToolStripMenuItem();
        this.mi_GroupBy_Path = new ToolStripMenuItem();
        this.btnDocType = new ToolStripDropDownButton();
        this.mi_DocType_Word = new ToolStripMenuItem();
        this.mi_DocType_Excel = new ToolStripMenuItem();
        this.mi_DocType_powerPoint = new ToolStripMenuItem();
        this.btnBuildDocList = new ToolStripButton();
        this.treeCatalog = new TreeView();
        this.mnsTree = new ContextMenuStrip(this.components);
        this.miAddCatalog = new ToolStripMenuItem();
        this.miRenameCatalog = new ToolStripMenuItem();
        this.miDeleteCatalog = new ToolStripMenuItem();
        this.toolStrip1 = new ToolStrip();
        this.tslblBlank2 = new ToolStripLabel();
        this.stbtnSearchByName = new ToolStripButton();
        this.tsbtnSearchByFlag = new ToolStripButton();
        this.tsbtnSearchByDate = new ToolStripButton();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.tsbtnSearchByCata = new ToolStripButton();
        this.toolStripSeparator8 = new ToolStripSeparator();
        this.tslblBlank = new ToolStripLabel();
        this.toolStripSeparator5 = new ToolStripSeparator();
        this.toolStripSeparator2 = new ToolStripSeparator();
        this.tsbtnFileExplorer = new ToolStripButton();
        this.tsbtnAbout = new ToolStripButton();
        this.pnlSearchByFileName = new Panel();
        this.btnToSearchByFileName = new ButtonXP();
        this.tbxFileNameToSearch = new TextBox();
        this.label1 = new Label();
        this.pnlSearchBySomeMonth = new Panel();
        this.tcSearchByDate = new TabControl();
        this.tpSearchByDate_Quick = new TabPage();
        this.groupBox2 = new GroupBox();
        this.rtb_Search_Date_Last3 = new RadioButton();
        this.rtb_Search_Date_Last30 = new RadioButton();
        this.rtb_Search_Date_Last7 = new RadioButton();
        this.rtb_Search_Date_Yesterday = new RadioButton();
        this.rtb_Search_Date_Today = new RadioButton();
        this.tpSearchByDate_Month = new TabPage();
        this.groupBox1 = new GroupBox();
        this.label3 = new Label();
        this.cbxMonth = new FlatComboBox();
        this.label4 = new Label();
        this.label2 = new Label();
        this.cbxYear = new FlatComboBox();
        this.lvDocList = new ListViewEx();
        this.colHeader_DocName = new ColumnHeader();
        this.colHeader_Time = new ColumnHeader();
        this.colHeader_Path = new ColumnHeader();
        this.tsbtnSaveLoad = new ToolStripButton();
        this.mnsOperation.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        this.mnsTree.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.pnlSearchByFileName.SuspendLayout();
        this.pnlSearchBySomeMonth.SuspendLayout();
        this.tcSearchByDate.SuspendLayout();
        this.tpSearchByDate_Quick.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.tpSearchByDate_Month.SuspendLayout();
        this.groupBox1.SuspendLayout();
        base.SuspendLayout();
        this.imageList_Small.ImageStream = (ImageListStreamer) resources.GetObject("imageList_Small.ImageStream");
        this.imageList_Small.TransparentColor = Color.Transparent;
        this.imageList_Small.Images.SetKeyName(0, "word_n.png");
        this.imageList_Small.Images.SetKeyName(1, "excel_n.png");
        this.imageList_Small.Images.SetKeyName(2, "powerpoint_n.png");
        this.imageList_Small.Images.SetKeyName(3, "word_d.PNG");
        this.imageList_Small.Images.SetKeyName(4, "excel_d.PNG");
        this.imageList_Small.Images.SetKeyName(5, "powerpoint_d.PNG");
        this.imageList_Small.Images.SetKeyName(6, "word_s.png");
        this.imageList_Small.Images.SetKeyName(7, "excel_s.png");
        this.imageList_Small.Images.SetKeyName(8, "powerpoint_s.png");
        this.tipDocOperations.IsBalloon = true;
        this.tipDocOperations.ToolTipIcon = ToolTipIcon.Info;
        this.tipDocOperations.ToolTipTitle = "文档操作";
        this.mnsOperation.Items.AddRange(new ToolStripItem[] { this.mmOpenThis, this.mmStar, this.miDeleteDoc, this.toolStripSeparator4, this.mnFileInfo, this.toolStripSeparator3, this.tscbxCatalog, this.toolStripSeparator7, this.miDigest });
        this.mnsOperation.Name = "mnsOperation";
        this.mnsOperation.Size = new Size(182, 155);
        this.mnsOperation.Opening += new CancelEventHandler(this.mnsOperation_Opening);
        this.mmOpenThis.Image = (Image) resources.GetObject("mmOpenThis.Image");
        this.mmOpenThis.Name = "mmOpenThis";
        this.mmOpenThis.Size = new Size(181, 22);
        this.mmOpenThis.Text = "打开";
        this.mmOpenThis.ToolTipText = "打开当前选择的文档";
        this.mmOpenThis.Click += new EventHandler(this.mmOpenThis_Click);
        this.mmStar.Image = (Image) resources.GetObject("mmStar.Image");
        this.mmStar.Name = "mmStar";
        this.mmStar.Size = new Size(181, 22);
        this.mmStar.Text = "添加/取消星标";
        this.mmStar.Click += new EventHandler(this.mmStar_Click);
        this.miDeleteDoc.Image = (Image) resources.GetObject("miDeleteDoc.Image");
        this.miDeleteDoc.Name = "miDeleteDoc";
        this.miDeleteDoc.Size = new Size(181, 22);
        this.miDeleteDoc.Text = "删除";
        this.miDeleteDoc.Click += new EventHandler(this.miDeleteDoc_Click);
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new Size(178, 6);
        this.mnFileInfo.Image = (Image) resources.GetObject("mnFileInfo.Image");
        this.mnFileInfo.Name = "mnFileInfo";
        this.mnFileInfo.Size = new Size(181, 22);
        this.mnFileInfo.Text = "文档属性";
        this.mnFileInfo.Click += new EventHandler(this.mnFileInfo_Click);
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new Size(178, 6);
        this.tscbxCatalog.AutoSize = false;
        this.tscbxCatalog.BackColor = Color.FromArgb(255, 255, 210);
        this.tscbxCatalog.DropDownStyle = ComboBoxStyle.DropDownList;
        this.tscbxCatalog.Margin = new Padding(1);
        this.tscbxCatalog.Name = "tscbxCatalog";
        this.tscbxCatalog.Size = new Size(121, 21);
        this.tscbxCatalog.SelectedIndexChanged += new EventHandler(this.tscbxCatalog_SelectedIndexChanged);
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new Size(178, 6);
        this.miDigest.Image = (Image) resources.GetObject("miDigest.Image");
        this.miDigest.Name = "miDigest";
        this.miDigest.Size = new Size(181, 22);
        this.miDigest.Text = "内容片段（WORD）";
        this.miDigest.Click += new EventHandler(this.miDigest_Click);
        this.imageList_Large.ImageStream = (ImageListStreamer) resources.GetObject("imageList_Large.ImageStream");
        this.imageList_Large.TransparentColor = Color.Transparent;
        this.imageList_Large.Images.SetKeyName(0, "word_n.png");
        this.imageList_Large.Images.SetKeyName(1, "excel_n.png");
        this.imageList_Large.Images.SetKeyName(2, "powerpoint_n.png");
        this.imageList_Large.Images.SetKeyName(3, "word_d.PNG");
        this.imageList_Large.Images.SetKeyName(4, "excel_d.PNG");
        this.imageList_Large.Images.SetKeyName(5, "powerpoint_d.PNG");
        this.imageList_Large.Images.SetKeyName(6, "word_s.png");
        this.imageList_Large.Images.SetKeyName(7, "excel_s.png");
        this.imageList_Large.Images.SetKeyName(8, "powerpoint_s.png");
        this.statusStrip1.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
        this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.tsslblFirstBlank, this.tsSeparator_9, this.lblStatus_searchMode, this.toolStripSeparator1_1, this.lblStatus_searchResult, this.toolStripSeparator1_2, this.lblStatus_SysMsg, this.toolStripSeparator6, this.btnGroupBy, this.btnDocType });
        this.statusStrip1.Location = new Point(0, 417);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.RenderMode = ToolStripRenderMode.ManagerRenderMode;
        this.statusStrip1.Size = new Size(834, 29);
        this.statusStrip1.TabIndex = 34;
        this.tsslblFirstBlank.Name = "tsslblFirstBlank";
        this.tsslblFirstBlank.Size = new Size(11, 24);
        this.tsslblFirstBlank.Text = " ";
        this.tsSeparator_9.Name = "tsSeparator_9";
        this.tsSeparator_9.Size = new Size(6, 29);
        this.lblStatus_searchMode.AutoSize = false;
        this.lblStatus_searchMode.Name = "lblStatus_searchMode";
        this.lblStatus_searchMode.Size = new Size(220, 24);
        this.lblStatus_searchMode.Text = "Office中的文档";
        this.lblStatus_searchMode.TextAlign = ContentAlignment.MiddleLeft;
        this.toolStripSeparator1_1.Name = "toolStripSeparator1_1";
        this.toolStripSeparator1_1.Size = new Size(6, 29);
        this.lblStatus_searchResult.AutoSize = false;
        this.lblStatus_searchResult.Name = "lblStatus_searchResult";
        this.lblStatus_searchResult.Size = new Size(240, 24);
        this.lblStatus_searchResult.Text = "文档：搜索到 0 / 总数 0";
        this.lblStatus_searchResult.TextAlign = ContentAlignment.MiddleLeft;
        this.toolStripSeparator1_2.Name = "toolStripSeparator1_2";
        this.toolStripSeparator1_2.Size = new Size(6, 29);
        this.lblStatus_SysMsg.AutoSize = false;
        this.lblStatus_SysMsg.Name = "lblStatus_SysMsg";
        this.lblStatus_SysMsg.Size = new Size(200, 24);
        this.lblStatus_SysMsg.Text = "Example Works @ 2009";
        this.lblStatus_SysMsg.TextAlign = ContentAlignment.MiddleLeft;
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new Size(6, 29);
        this.btnGroupBy.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnGroupBy.DropDownItems.AddRange(new ToolStripItem[] { this.mi_GroupBy_Date, this.mi_GroupBy_Level, this.mi_GroupBy_Path });
        this.btnGroupBy.Image = (Image) resources.GetObject("btnGroupBy.Image");
        this.btnGroupBy.ImageTransparentColor = Color.Magenta;
        this.btnGroupBy.Name = "btnGroupBy";
        this.btnGroupBy.Size = new Size(29, 27);
        this.btnGroupBy.Text = "分组方式";
        this.btnGroupBy.TextDirection = ToolStripTextDirection.Horizontal;
        this.btnGroupBy.ToolTipText = "文档分组方式";
        this.mi_GroupBy_Date.Checked = true;
        this.mi_GroupBy_Date.CheckState = CheckState.Checked;
        this.mi_GroupBy_Date.Name = "mi_GroupBy_Date";
        this.mi_GroupBy_Date.Size = new Size(106, 22);
        this.mi_GroupBy_Date.Text = "日期";
        this.mi_GroupBy_Date.Click += new EventHandler(this.mi_GroupBy_Date_Click);
        this.mi_GroupBy_Level.Name = "mi_GroupBy_Level";
        this.mi_GroupBy_Level.Size = new Size(106, 22);
        this.mi_GroupBy_Level.Text = "星标";
        this.mi_GroupBy_Level.Click += new EventHandler(this.mi_GroupBy_Level_Click);
        this.mi_GroupBy_Path.Name = "mi_GroupBy_Path";
        this.mi_GroupBy_Path.Size = new Size(106, 22);
        this.mi_GroupBy_Path.Text = "文件夹";
        this.mi_GroupBy_Path.Click += new EventHandler(this.mi_GroupBy_Path_Click);
        this.btnDocType.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnDocType.DropDownItems.AddRange(new ToolStripItem[] { this.mi_DocType_Word, this.mi_DocType_Excel, this.mi_DocType_powerPoint });
        this.btnDocType.Image = (Image) resources.GetObject("btnDocType.Image");
        this.btnDocType.ImageTransparentColor = Color.Magenta;
        this.btnDocType.Name = "btnDocType";
        this.btnDocType.Size = new Size(29, 27);
        this.btnDocType.Text = "文档类型";
        this.btnDocType.ToolTipText = "文档类型选择";
        this.mi_DocType_Word.Name = "mi_DocType_Word";
        this.mi_DocType_Word.Size = new Size(130, 22);
        this.mi_DocType_Word.Text = "Word";
        this.mi_DocType_Word.Click += new EventHandler(this.mi_DocType_Word_Click);
        this.mi_DocType_Excel.Name = "mi_DocType_Excel";
        this.mi_DocType_Excel.Size = new Size(130, 22);
        this.mi_DocType_Excel.Text = "Excel";
        this.mi_DocType_Excel.Click += new EventHandler(this.mi_DocType_Excel_Click);
        this.mi_DocType_powerPoint.Name = "mi_DocType_powerPoint";
        this.mi_DocType_powerPoint.Size = new Size(130, 22);
        this.mi_DocType_powerPoint.Text = "PowerPoint";
        this.mi_DocType_powerPoint.Click += new EventHandler(this.mi_DocType_powerPoint_Click);
        this.btnBuildDocList.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.btnBuildDocList.Image = (Image) resources.GetObject("btnBuildDocList.Image");
        this.btnBuildDocList.ImageTransparentColor = Color.Magenta;
        this.btnBuildDocList.Name = "btnBuildDocList";
        this.btnBuildDocList.Size = new Size(37, 20);
        this.btnBuildDocList.Text = "建立文档索引库";
        this.btnBuildDocList.ToolTipText = "用户指定路径进行搜索，以建立文档索引库。";
        this.btnBuildDocList.Click += new EventHandler(this.btnBuildDocList_Click);
        this.treeCatalog.ContextMenuStrip = this.mnsTree;
        this.treeCatalog.Location = new Point(7, 11);
        this.treeCatalog.Name = "treeCatalog";
        this.treeCatalog.Size = new Size(174, 392);
        this.treeCatalog.TabIndex = 0;
        this.treeCatalog.AfterSelect += new TreeViewEventHandler(this.treeCatalog_AfterSelect);
        this.mnsTree.Items.AddRange(new ToolStripItem[] { this.miAddCatalog, this.miRenameCatalog, this.miDeleteCatalog });
        this.mnsTree.Name = "mnTree";
        this.mnsTree.Size = new Size(135, 70);
        this.miAddCatalog.Image = (Image) resources.GetObject("miAddCatalog.Image");
        this.miAddCatalog.Name = "miAddCatalog";
        this.miAddCatalog.Size = new Size(134, 22);
        this.miAddCatalog.Text = "添加子目录";
        this.miAddCatalog.Click += new EventHandler(this.miAddCatalog_Click);
        this.miRenameCatalog.Image = (Image) resources.GetObject("miRenameCatalog.Image");
        this.miRenameCatalog.Name = "miRenameCatalog";
        this.miRenameCatalog.Size = new Size(134, 22);
        this.miRenameCatalog.Text = "重命名";
        this.miRenameCatalog.Click += new EventHandler(this.miRenameCatalog_Click);
        this.miDeleteCatalog.Image = (Image) resources.GetObject("miDeleteCatalog.Image");
        this.miDeleteCatalog.Name = "miDeleteCatalog";
        this.miDeleteCatalog.Size = new Size(134, 22);
        this.miDeleteCatalog.Text = "删除";
        this.miDeleteCatalog.Click += new EventHandler(this.miDeleteCatalog_Click);
        this.toolStrip1.AutoSize = false;
        this.toolStrip1.Dock = DockStyle.Right;
        this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tslblBlank2, this.stbtnSearchByName, this.tsbtnSearchByFlag, this.tsbtnSearchByDate, this.toolStripSeparator1, this.tsbtnSearchByCata, this.toolStripSeparator8, this.tslblBlank, this.toolStripSeparator5, this.btnBuildDocList, this.tsbtnSaveLoad, this.toolStripSeparator2, this.tsbtnFileExplorer, this.tsbtnAbout });
        this.toolStrip1.Location = new Point(795, 0);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Size = new Size(39, 417);
        this.toolStrip1.TabIndex = 37;
        this.toolStrip1.Text = "toolStrip1";
        this.tslblBlank2.Margin = new Padding(0, 10, 0, 2);
        this.tslblBlank2.Name = "tslblBlank2";
        this.tslblBlank2.Size = new Size(37, 0);
        this.stbtnSearchByName.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.stbtnSearchByName.Image = (Image) resources.GetObject("stbtnSearchByName.Image");
        this.stbtnSearchByName.ImageTransparentColor = Color.Magenta;
        this.stbtnSearchByName.Name = "stbtnSearchByName";
        this.stbtnSearchByName.Size = new Size(37, 20);
        this.stbtnSearchByName.Text = "按文件名搜索";
        this.stbtnSearchByName.ToolTipText = "按文档名搜索";
        this.stbtnSearchByName.Click += new EventHandler(this.stbtnSearchByName_Click);
        this.tsbtnSearchByFlag.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnSearchByFlag.Image = (Image) resources.GetObject("tsbtnSearchByFlag.Image");
        this.tsbtnSearchByFlag.ImageTransparentColor = Color.Magenta;
        this.tsbtnSearchByFlag.Name = "tsbtnSearchByFlag";
        this.tsbtnSearchByFlag.Size = new Size(37, 20);
        this.tsbtnSearchByFlag.Text = "显示带星标文件";
        this.tsbtnSearchByFlag.ToolTipText = "显示带星标的文档";
        this.tsbtnSearchByFlag.Click += new EventHandler(this.tsbtnSearchByFlag_Click);
        this.tsbtnSearchByDate.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnSearchByDate.Image = (Image) resources.GetObject("tsbtnSearchByDate.Image");
        this.tsbtnSearchByDate.ImageTransparentColor = Color.Magenta;
        this.tsbtnSearchByDate.Name = "tsbtnSearchByDate";
        this.tsbtnSearchByDate.Size = new Size(37, 20);
        this.tsbtnSearchByDate.Text = "按日期显示";
        this.tsbtnSearchByDate.Click += new EventHandler(this.tsbtnSearchByDate_Click);
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(37, 6);
        this.tsbtnSearchByCata.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnSearchByCata.Image = (Image) resources.GetObject("tsbtnSearchByCata.Image");
        this.tsbtnSearchByCata.ImageTransparentColor = Color.Magenta;
        this.tsbtnSearchByCata.Name = "tsbtnSearchByCata";
        this.tsbtnSearchByCata.Size = new Size(37, 20);
        this.tsbtnSearchByCata.Text = "toolStripButton1";
        this.tsbtnSearchByCata.ToolTipText = "使用分类目录管理文档";
        this.tsbtnSearchByCata.Click += new EventHandler(this.tsbtnSearchByCata_Click);
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new Size(37, 6);
        this.tslblBlank.AutoSize = false;
        this.tslblBlank.Margin = new Padding(0, 150, 0, 2);
        this.tslblBlank.Name = "tslblBlank";
        this.tslblBlank.Size = new Size(37, 0);
        this.tslblBlank.Text = "  ";
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new Size(37, 6);
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new Size(37, 6);
        this.tsbtnFileExplorer.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnFileExplorer.Image = (Image) resources.GetObject("tsbtnFileExplorer.Image");
        this.tsbtnFileExplorer.ImageTransparentColor = Color.Magenta;
        this.tsbtnFileExplorer.Name = "tsbtnFileExplorer";
        this.tsbtnFileExplorer.Size = new Size(37, 20);
        this.tsbtnFileExplorer.Text = "toolStripButton1";
        this.tsbtnFileExplorer.ToolTipText = "打开“资源浏览器”";
        this.tsbtnFileExplorer.Click += new EventHandler(this.tsbtnFileExplorer_Click);
        this.tsbtnAbout.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnAbout.Image = (Image) resources.GetObject("tsbtnAbout.Image");
        this.tsbtnAbout.ImageTransparentColor = Color.Magenta;
        this.tsbtnAbout.Name = "tsbtnAbout";
        this.tsbtnAbout.Size = new Size(37, 20);
        this.tsbtnAbout.Text = "软件说明";
        this.tsbtnAbout.Click += new EventHandler(this.tsbtnAbout_Click);
        this.pnlSearchByFileName.BorderStyle = BorderStyle.FixedSingle;
        this.pnlSearchByFileName.Controls.Add(this.btnToSearchByFileName);
        this.pnlSearchByFileName.Controls.Add(this.tbxFileNameToSearch);
        this.pnlSearchByFileName.Controls.Add(this.label1);
        this.pnlSearchByFileName.Location = new Point(472, 16);
        this.pnlSearchByFileName.Name = "pnlSearchByFileName";
        this.pnlSearchByFileName.Size = new Size(310, 45);
        this.pnlSearchByFileName.TabIndex = 38;
        this.pnlSearchByFileName.Visible = false;
        this.pnlSearchByFileName.Leave += new EventHandler(this.pnlSearchByFileName_Leave);
        this.btnToSearchByFileName.BackColor = Color.FromArgb(0, 235, 233, 237);
        this.btnToSearchByFileName.DefaultScheme = true;
        this.btnToSearchByFileName.DialogResult = DialogResult.None;
        this.btnToSearchByFileName.Hint = "";
        this.btnToSearchByFileName.Location = new Point(246, 10);
        this.btnToSearchByFileName.Name = "btnToSearchByFileName";
        this.btnToSearchByFileName.Scheme = ButtonXP.Schemes.Blue;
        this.btnToSearchByFileName.Size = new Size(52, 23);
        this.btnToSearchByFileName.TabIndex = 2;
        this.btnToSearchByFileName.Text = "开始";
        this.btnToSearchByFileName.Click += new EventHandler(this.btnToSearchByFileName_Click);
        this.tbxFileNameToSearch.BackColor = Color.FromArgb(255, 255, 223);
        this.tbxFileNameToSearch.Location = new Point(68, 11);
        this.tbxFileNameToSearch.Name = "tbxFileNameToSearch";
        this.tbxFileNameToSearch.Size = new Size(172, 21);
        this.tbxFileNameToSearch.TabIndex = 1;
        this.tbxFileNameToSearch.KeyPress += new KeyPressEventHandler(this.tbxFileNameToSearch_KeyPress);
        this.tbxFileNameToSearch.Enter += new EventHandler(this.tbxFileNameToSearch_Enter);
        this.label1.AutoSize = true;
        this.label1.Location = new Point(6, 16);
        this.label1.Name = "label1";
        this.label1.Size = new Size(65, 12);
        this.label1.TabIndex = 0;
        this.label1.Text = "文档名称：";
        this.pnlSearchBySomeMonth.BorderStyle = BorderStyle.FixedSingle;
        this.pnlSearchBySomeMonth.Controls.Add(this.tcSearchByDate);
        this.pnlSearchBySomeMonth.Location = new Point(472, 16);
        this.pnlSearchBySomeMonth.Name = "pnlSearchBySomeMonth";
        this.pnlSearchBySomeMonth.Size = new Size(310, 97);
        this.pnlSearchBySomeMonth.TabIndex = 39;
        this.pnlSearchBySomeMonth.Visible = false;
        this.pnlSearchBySomeMonth.Leave += new EventHandler(this.pnlSearchBySomeMonth_Leave);
        this.tcSearchByDate.Controls.Add(this.tpSearchByDate_Quick);
        this.tcSearchByDate.Controls.Add(this.tpSearchByDate_Month);
        this.tcSearchByDate.Location = new Point(-4, 1);
        this.tcSearchByDate.Name = "tcSearchByDate";
        this.tcSearchByDate.SelectedIndex = 0;
        this.tcSearchByDate.Size = new Size(313, 94);
        this.tcSearchByDate.TabIndex = 18;
        this.tpSearchByDate_Quick.BackColor = SystemColors.Control;
        this.tpSearchByDate_Quick.Controls.Add(this.groupBox2);
        this.tpSearchByDate_Quick.Location = new Point(4, 21);
        this.tpSearchByDate_Quick.Name = "tpSearchByDate_Quick";
        this.tpSearchByDate_Quick.Padding = new Padding(3);
        this.tpSearchByDate_Quick.Size = new Size(305, 69);
        this.tpSearchByDate_Quick.TabIndex = 0;
        this.tpSearchByDate_Quick.Text = "快速选择";
        this.groupBox2.Controls.Add(this.rtb_Search_Date_Last3);
        this.groupBox2.Controls.Add(this.rtb_Search_Date_Last30);
        this.groupBox2.Controls.Add(this.rtb_Search_Date_Last7);
        this.groupBox2.Controls.Add(this.rtb_Search_Date_Yesterday);
        this.groupBox2.Controls.Add(this.rtb_Search_Date_Today);
        this.groupBox2.Location = new Point(4, -4);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new Size(297, 70);
        this.groupBox2.TabIndex = 17;
        this.groupBox2.TabStop = false;
        this.rtb_Search_Date_Last3.AutoSize = true;
        this.rtb_Search_Date_Last3.Checked = true;
        this.rtb_Search_Date_Last3.Location = new Point(14, 43);
        this.rtb_Search_Date_Last3.Name = "rtb_Search_Date_Last3";
        this.rtb_Search_Date_Last3.Size = new Size(65, 16);
        this.rtb_Search_Date_Last3.TabIndex = 4;
        this.rtb_Search_Date_Last3.TabStop = true;
        this.rtb_Search_Date_Last3.Text = "最近3天";
        this.rtb_Search_Date_Last3.UseVisualStyleBackColor = true;
        this.rtb_Search_Date_Last3.CheckedChanged += new EventHandler(this.rtb_Search_Date_Last3_CheckedChanged);
        this.rtb_Search_Date_Last30.AutoSize = true;
        this.rtb_Search_Date_Last30.Location = new Point(212, 43);
        this.rtb_Search_Date_Last30.Name = "rtb_Search_Date_Last30";
        this.rtb_Search_Date_Last30.Size = new Size(71, 16);
        this.rtb_Search_Date_Last30.TabIndex = 3;
        this.rtb_Search_Date_Last30.Text = "最近30天";
        this.rtb_Search_Date_Last30.UseVisualStyleBackColor = true;
        this.rtb_Search_Date_Last30.CheckedChanged += new EventHandler(this.rtb_Search_Date_Last30_CheckedChanged);
        this.rtb_Search_Date_Last7.AutoSize = true;
        this.rtb_Search_Date_Last7.Location = new Point(110, 43);
        this.rtb_Search_Date_Last7.Name = "rtb_Search_Date_Last7";
        this.rtb_Search_Date_Last7.Size = new Size(65, 16);
        this.rtb_Search_Date_Last7.TabIndex = 2;
        this.rtb_Search_Date_Last7.Text = "最近7天";
        this.rtb_Search_Date_Last7.UseVisualStyleBackColor = true;
        this.rtb_Search_Date_Last7.CheckedChanged += new EventHandler(this.rtb_Search_Date_Last7_CheckedChanged);
        this.rtb_Search_Date_Yesterday.AutoSize = true;
        this.rtb_Search_Date_Yesterday.Location = new Point(110, 20);
        this.rtb_Search_Date_Yesterday.Name = "rtb_Search_Date_Yesterday";
        this.rtb_Search_Date_Yesterday.Size = new Size(47, 16);
        this.rtb_Search_Date_Yesterday.TabIndex = 1;
        this.rtb_Search_Date_Yesterday.Text = "昨天";
        this.rtb_Search_Date_Yesterday.UseVisualStyleBackColor = true;
        this.rtb_Search_Date_Yesterday.CheckedChanged += new EventHandler(this.rtb_Search_Date_Yesterday_CheckedChanged);
        this.rtb_Search_Date_Today.AutoSize = true;
        this.rtb_Search_Date_Today.Location = new Point(14, 20);
        this.rtb_Search_Date_Today.Name = "rtb_Search_Date_Today";
        this.rtb_Search_Date_Today.Size = new Size(47, 16);
        this.rtb_Search_Date_Today.TabIndex = 0;
        this.rtb_Search_Date_Today.Text = "今天";
        this.rtb_Search_Date_Today.UseVisualStyleBackColor = true;
        this.rtb_Search_Date_Today.CheckedChanged += new EventHandler(this.rtb_Search_Date_Today_CheckedChanged);
        this.tpSearchByDate_Month.BackColor = SystemColors.Control;
        this.tpSearchByDate_Month.Controls.Add(this.groupBox1);
        this.tpSearchByDate_Month.Location = new Point(4, 21);
        this.tpSearchByDate_Month.Name = "tpSearchByDate_Month";
        this.tpSearchByDate_Month.Padding = new Padding(3);
        this.tpSearchByDate_Month.Size = new Size(305, 69);
        this.tpSearchByDate_Month.TabIndex = 1;
        this.tpSearchByDate_Month.Text = "指定月份";
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Controls.Add(this.cbxMonth);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Controls.Add(this.cbxYear);
        this.groupBox1.Location = new Point(4, -4);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new Size(297, 70);
        this.groupBox1.TabIndex = 16;
        this.groupBox1.TabStop = false;
        this.label3.AutoSize = true;
        this.label3.Location = new Point(23, 33);
        this.label3.Name = "label3";
        this.label3.Size = new Size(65, 12);
        this.label3.TabIndex = 9;
        this.label3.Text = "指定月份：";
        this.cbxMonth.BackColor = Color.FromArgb(255, 255, 223);
        this.cbxMonth.FlatComboStyle = FlatComboBox.styles.office2003;
        this.cbxMonth.FormattingEnabled = true;
        this.cbxMonth.Items.AddRange(new object[] { "全年", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" });
        this.cbxMonth.Location = new Point(192, 29);
        this.cbxMonth.Name = "cbxMonth";
        this.cbxMonth.Size = new Size(58, 20);
        this.cbxMonth.TabIndex = 7;
        this.cbxMonth.Text = "（请选择）";
        this.cbxMonth.SelectedIndexChanged += new EventHandler(this.cbxYear_SelectedIndexChanged);
        this.label4.AutoSize = true;
        this.label4.Location = new Point(253, 33);
        this.label4.Name = "label4";
        this.label4.Size = new Size(17, 12);
        this.label4.TabIndex = 8;
        this.label4.Text = "月";
        this.label2.AutoSize = true;
        this.label2.Location = new Point(166, 33);
        this.label2.Name = "label2";
        this.label2.Size = new Size(17, 12);
        this.label2.TabIndex = 6;
        this.label2.Text = "年";
        this.cbxYear.BackColor = Color.FromArgb(255, 255, 223);
        this.cbxYear.FlatComboStyle = FlatComboBox.styles.office2003;
        this.cbxYear.FormattingEnabled = true;
        this.cbxYear.Items.AddRange(new object[] { "2000", "2001", "2002", "2003", "2004", "2005", "2006", "2007", "2008", "2009", "2010", "2011", "2012", "2013", "2014", "2015", "2016" });
        this.cbxYear.Location = new Point(89, 29);
        this.cbxYear.Name = "cbxYear";
        this.cbxYear.Size = new Size(74, 20);
        this.cbxYear.TabIndex = 5;
        this.cbxYear.SelectedIndexChanged += new EventHandler(this.cbxYear_SelectedIndexChanged);
        this.lvDocList.Activation = ItemActivation.OneClick;
        this.lvDocList.BackColor = Color.White;
        this.lvDocList.Columns.AddRange(new ColumnHeader[] { this.colHeader_DocName, this.colHeader_Time, this.colHeader_Path });
        this.lvDocList.ContextMenuStrip = this.mnsOperation;
        this.lvDocList.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lvDocList.FullRowSelect = true;
        this.lvDocList.GridLines = true;
        this.lvDocList.HeaderStyle = ColumnHeaderStyle.None;
        this.lvDocList.LargeImageList = this.imageList_Large;
        this.lvDocList.Location = new Point(7, 11);
        this.lvDocList.MultiSelect = false;
        this.lvDocList.Name = "lvDocList";
        this.lvDocList.Size = new Size(780, 392);
        this.lvDocList.SmallImageList = this.imageList_Small;
        this.lvDocList.TabIndex = 16;
        this.lvDocList.UseCompatibleStateImageBehavior = false;
        this.lvDocList.View = View.Details;
        this.lvDocList.DoubleClick += new EventHandler(this.lvDocList_DoubleClick);
        this.colHeader_DocName.Text = "";
        this.colHeader_DocName.Width = 300;
        this.colHeader_Time.Text = "";
        this.colHeader_Time.Width = 90;
        this.colHeader_Path.Text = "";
        this.colHeader_Path.Width = 360;
        this.tsbtnSaveLoad.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.tsbtnSaveLoad.Image = (Image) resources.GetObject("tsbtnSaveLoad.Image");
        this.tsbtnSaveLoad.ImageTransparentColor = Color.Magenta;
        this.tsbtnSaveLoad.Name = "tsbtnSaveLoad";
        this.tsbtnSaveLoad.Size = new Size(37, 20);
        this.tsbtnSaveLoad.Text = "全部文档列表的备份和还原";
        this.tsbtnSaveLoad.Click += new EventHandler(this.tsbtnSaveLoad_Click);
        base.AutoScaleDimensions = new SizeF(6f, 12f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(834, 446);
        base.Controls.Add(this.pnlSearchByFileName);
        base.Controls.Add(this.toolStrip1);
        base.Controls.Add(this.treeCatalog);
        base.Controls.Add(this.pnlSearchBySomeMonth);
        base.Controls.Add(this.statusStrip1);
        base.Controls.Add(this.lvDocList);
        base.DoubleBuffered = true;
        this.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon) resources.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MinimumSize = new Size(744, 32);
        base.Name = "Form_FileList";
        base.Opacity = 0.92;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Office文档管理员  v2.6";
        base.FormClosing += new FormClosingEventHandler(this.Form_FileList_FormClosing);
        this.mnsOperation.ResumeLayout(false);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.mnsTree.ResumeLayout(false);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.pnlSearchByFileName.ResumeLayout(false);
        this.pnlSearchByFileName.PerformLayout();
        this.pnlSearchBySomeMonth.ResumeLayout(false);
        this.tcSearchByDate.ResumeLayout(false);
        this.tpSearchByDate_Quick.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.tpSearchByDate_Month.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
}
