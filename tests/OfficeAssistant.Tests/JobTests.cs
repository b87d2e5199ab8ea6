/*
 * Drives each user-facing job of the add-in the way the program runs it. The add-in is loaded into
 * a Word or Excel interop application, or the list window is opened directly. Private handlers are
 * fired by reflection, and each dialog the code opens is answered by the next step given to
 * Env.Modal, in the order the windows appear. Assertions then read both what the windows showed
 * and what the shared provider Dp holds. All tests share one index and one provider, so the
 * constructor resets them, and tests that swap global state put it back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using syveZo;
using Xunit;
using static OfficeAssistant.Tests.Env;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeAssistant.Tests
{
    /// <summary>One test a job, each run as the program joins its parts.</summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Reset runs before every test. That gives
        /// an empty document list, only the root catalog "00", default settings, all types shown
        /// and a fresh Docs folder.
        /// </summary>
        public JobTests()
        {
            Reset();
        }

        /// <summary>
        /// Connects the add-in as at host startup, with an empty custom array. The application
        /// passed in is the host the add-in works against, so an Excel application makes Excel the
        /// default type, as the first test shows.
        /// </summary>
        private static Connect Load(object application)
        {
            var addIn = new Connect();
            Array custom = new object[0];
            addIn.OnConnection(application, Extensibility.ext_ConnectMode.ext_cm_Startup, null, ref custom);
            return addIn;
        }

        /// <summary>
        /// Documents.Open takes sixteen by-ref arguments. Only the file name is given; the rest are
        /// Type.Missing, so Word's defaults apply. The loaded add-in records the document when Word
        /// opens it.
        /// </summary>
        private static void OpenInWord(Word.Application word, string file)
        {
            object name = file, missing = Type.Missing;
            word.Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        [Fact]
        public void Command_OnEmptyIndex_OffersToBuildIt_ThenOpensTheWindowForTheHostsType()
        {
            // On an empty index ShowDocList opens three windows in turn: a question whether to
            // scan now (answered No), a message about building document records (OK), then the
            // list window, whose type menu is read before it is closed.
            var excel = new Microsoft.Office.Interop.Excel.Application();
            bool[] typesShown = null;
            Form window = null;
            var said = Modal(() => Load(excel).ShowDocList(),
                Answer(DialogResult.No), Answer(DialogResult.OK),
                f =>
                {
                    window = f;
                    typesShown = new[] { "mi_DocType_Word", "mi_DocType_Excel", "mi_DocType_powerPoint" }.Select(m => Get<ToolStripMenuItem>(f, m).Checked).ToArray();
                    f.Close();
                });
            Assert.Contains("是否现在就执行一次扫描", said[0]);
            Assert.Contains("建立文档记录", said[1]);
            // Of the Word, Excel and PowerPoint menu items only Excel is checked, because the host
            // here is Excel.
            Assert.Equal(new[] { false, true, false }, typesShown);
            // The step only closed the window, so this checks that ShowDocList releases it once it
            // closes.
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void DocumentOpenedInOffice_IsRecordedOnce_AndRefreshed()
        {
            var word = new Word.Application();
            Connect addIn = Load(word);
            string file = Path.Combine(Docs, "report.doc");
            File.WriteAllText(file, "x");
            OpenInWord(word, file);
            // Backdates every record so the second open has an old time to refresh.
            Sql("UPDATE tbl_doclist SET lasttime='2001-01-01 10:00:00'");
            OpenInWord(word, file);
            // The fuzzy search on "report" finds one row, so the second open updated the existing
            // record rather than adding one.
            var docs = Dp.GetDocList_FuzzyName("report");
            Assert.Single(docs);
            Assert.Equal(DateTime.Today, docs[0].lastTime.Date);
            Assert.Equal(Docs, docs[0].path);

            Array custom = new object[0];
            // After disconnection the add-in no longer handles opens, so a newly opened document
            // leaves no record.
            addIn.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            File.WriteAllText(Path.Combine(Docs, "later.doc"), "x");
            OpenInWord(word, Path.Combine(Docs, "later.doc"));
            Assert.Empty(Dp.GetDocList_FuzzyName("later"));

            // an index that cannot be opened is reported, and the document still opens
            FieldInfo instance = typeof(OffiDoc_DataProvider).GetField("m_pInstance", BindingFlags.NonPublic | BindingFlags.Static);
            // Points InstallRoot at a folder that does not exist and clears the provider
            // singleton, so the next GetInstance builds a new provider against that missing
            // location.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\11.0\Word\InstallRoot");
            key.SetValue("Path", Path.Combine(Root, "gone") + Path.DirectorySeparatorChar);
            instance.SetValue(null, null);
            try
            {
                Load(word);
                // No step is given, so Modal closes the message. Its text is read from said[0].
                Assert.Contains("unable to open", Modal(() => OpenInWord(word, file))[0]);
                bool connected = true;
                // ConnectTo on the new instance returns false; any window it opens is closed by
                // Modal.
                Modal(() => connected = OffiDoc_DataProvider.GetInstance().ConnectTo());
                Assert.False(connected);
            }
            finally
            {
                // Restores the InstallRoot path and puts Dp back as the singleton, so later tests
                // see the shared index.
                key.SetValue("Path", Root + Path.DirectorySeparatorChar);
                key.Close();
                instance.SetValue(null, Dp);
            }
        }

        [Fact]
        public void BuildIndex_RefusesAnEmptyFolder_ThenRecordsTheFoldersDocuments()
        {
            // Seeds one unrelated record, which the final listing filters out by name.
            Seed("seed.doc");
            string folder = NewFolder(), sub = Path.Combine(folder, "sub");
            Directory.CreateDirectory(sub);
            // The folder holds a Word file, an Excel file with an upper-case extension and a text
            // file, with a PowerPoint file one level down. Three documents are expected, so
            // extensions match regardless of case, subfolders are searched and other extensions
            // are skipped.
            foreach (string f in new[] { "a.doc", "b.XLS", "notes.txt" }) File.WriteAllText(Path.Combine(folder, f), "x");
            File.WriteAllText(Path.Combine(sub, "c.ppt"), "x");
            Form_FileList list = OpenList();
            string result = null;
            Form window = null;
            // The first step drives the search window. Each Click inside it opens a message box
            // that the following Answer steps close. said[0] is the search window's own title;
            // starting with no folder and then with a missing one gives said[1] and said[2].
            var said = Modal(() => Fire(list, "btnBuildDocList_Click"), f =>
            {
                window = f;
                Click(f, "btnStart");
                Get<TextBox>(f, "tbxFolder").Text = Path.Combine(folder, "gone");
                Click(f, "btnStart");
                Get<TextBox>(f, "tbxFolder").Text = folder;
                Click(f, "btnStart");
                result = Get<Label>(f, "lblResult").Text;
                f.Close();
            }, Answer(DialogResult.OK), Answer(DialogResult.OK));
            list.Close();
            Assert.Equal("请先选择要搜索的文件夹。", said[1]);
            Assert.Equal("找不到文件夹：" + Path.Combine(folder, "gone"), said[2]);
            Assert.True(window.IsDisposed);
            // Call unwraps TargetInvocationException, so an exception from SearchFolder would
            // surface here instead of a zero count.
            Assert.Equal(0, Call(new Form_SearchDocOnDisk(), "SearchFolder", folder + "\0")); // a character no path may hold: passed over
            // Only the third start, on the real folder, fills the result label: a.doc, b.XLS and
            // sub/c.ppt.
            Assert.Contains("3 个文档", result);
            // The open list window narrowed the provider's type filter to Word, and
            // GetDocList_Catalog obeys that filter, so all types are turned back on before
            // listing.
            Dp.SetDocTypeFilter(true, true, true);
            // Scanned documents land in the root catalog "00" with type 0 for .doc, 1 for .xls and
            // 2 for .ppt.
            Assert.Equal(new[] { "a.doc:0", "b.XLS:1", "c.ppt:2" },
                Dp.GetDocList_Catalog("00").Where(d => d.name != "seed.doc").Select(d => d.name + ":" + d.docType).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void SearchByName_FindsPartOfTheName_AndIgnoresEmptyAndPlaceholder()
        {
            Seed("report2009.doc");
            Seed("plan.doc");
            Form_FileList list = OpenList();
            TextBox box = Get<TextBox>(list, "tbxFileNameToSearch");
            box.Text = "port";
            // Pressing Enter in the box runs the search: "port" matches part of "report2009.doc"
            // but not "plan.doc".
            Call(list, "tbxFileNameToSearch_KeyPress", box, new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { "report2009.doc" }, Names(list));
            Assert.Equal("文档名：port", Status(list, "lblStatus_searchMode"));
            // An empty box and the box's hint text both leave the previous result in place rather
            // than running a new search.
            foreach (string text in new[] { "", "文档名称" })
            {
                box.Text = text;
                Fire(list, "btnToSearchByFileName_Click");
                Assert.Equal(new[] { "report2009.doc" }, Names(list));
            }
            list.Close();
        }

        [Fact]
        public void StarredDocuments_AreShown()
        {
            Seed("plain.doc");
            // Setting level 1 marks the record starred, and the flag search lists only that one.
            Dp.UpdateDocLevel(Seed("star.doc").id, 1);
            Form_FileList list = OpenList();
            Fire(list, "tsbtnSearchByFlag_Click");
            Assert.Equal(new[] { "star.doc" }, Names(list));
            list.Close();
        }

        [Fact]
        public void BrowseByDate_EachWindowHoldsItsDays()
        {
            // Each document is last used at noon the given number of days back, away from any
            // midnight boundary.
            foreach (int days in new[] { 0, 1, 3, 4, 7, 8, 30, 31 })
                Seed("d" + days + ".doc", 0, DateTime.Today.AddDays(-days).AddHours(12));
            Form_FileList list = OpenList();
            // Each range counts whole days back from today and includes its last day: last 3 takes
            // day 3 but not day 4, last 7 takes day 7 but not day 8, last 30 takes day 30 but not
            // day 31. Names sort as strings, so d30 comes before d4.
            var expected = new[] {
                Tuple.Create("rtb_Search_Date_Today", "d0"), Tuple.Create("rtb_Search_Date_Yesterday", "d1"),
                Tuple.Create("rtb_Search_Date_Last3", "d0 d1 d3"), Tuple.Create("rtb_Search_Date_Last7", "d0 d1 d3 d4 d7"),
                Tuple.Create("rtb_Search_Date_Last30", "d0 d1 d3 d30 d4 d7 d8") };
            foreach (var window in expected)
            {
                // Checking a radio button refills the list with no other call needed.
                Get<RadioButton>(list, window.Item1).Checked = true;
                Assert.Equal(window.Item2, string.Join(" ", Names(list)).Replace(".doc", ""));
            }
            list.Close();
        }

        [Fact]
        public void BrowseMonthOrYear_OfAChosenYear()
        {
            // The March record is set late on the last day of its month and the November one at
            // midnight on its first day, so both month edges are tested. The third record falls in
            // the next year and is never listed.
            Seed("march.doc", 0, new DateTime(2009, 3, 31, 23, 0, 0));
            Seed("november.doc", 0, new DateTime(2009, 11, 1));
            Seed("later.doc", 0, new DateTime(2010, 3, 5));
            Form_FileList list = OpenList();
            Get<ComboBox>(list, "cbxYear").SelectedItem = "2009";
            // Month index 3 is March; index 0 stands for the whole year, as the status text then
            // shows.
            Get<ComboBox>(list, "cbxMonth").SelectedIndex = 3;
            Assert.Equal(new[] { "march.doc" }, Names(list));
            Assert.Equal("日期范围：2009年3月", Status(list, "lblStatus_searchMode"));
            Get<ComboBox>(list, "cbxMonth").SelectedIndex = 0;
            Assert.Equal(new[] { "march.doc", "november.doc" }, Names(list));
            Assert.Equal("日期范围：2009年全年", Status(list, "lblStatus_searchMode"));
            list.Close();
        }

        [Fact]
        public void GroupBy_DateStarOrFolder()
        {
            Dp.UpdateDocLevel(Seed("star.doc").id, 1);
            Form_FileList list = OpenList();
            // Choosing a date range fills the list before the grouping changes.
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            // Firing the level item twice still leaves the list grouped by level, with one group
            // for each caption in LevelCaptions, including empty ones.
            Fire(list, "mi_GroupBy_Level_Click");
            Fire(list, "mi_GroupBy_Level_Click");
            Assert.Equal("星标", List(list).Items[0].Group.Header);
            Assert.Equal(OffiDoc_DataBox.LevelCaptions.Length, List(list).Groups.Count);
            Fire(list, "mi_GroupBy_Path_Click");
            // Path grouping uses the document's folder as the header.
            Assert.Equal(Docs, List(list).Items[0].Group.Header);
            Fire(list, "mi_GroupBy_Date_Click");
            DateTime today = DateTime.Today;
            // Date headers join year, month and day with hyphens and no zero padding.
            Assert.Equal(today.Year + "-" + today.Month + "-" + today.Day, List(list).Items[0].Group.Header);
            Assert.Equal("分组方式：日期", Status(list, "lblStatus_SysMsg"));
            list.Close();
        }

        [Fact]
        public void TypeFilter_AddsTypes_AndFallsBackToTheHostsTypeWhenNoneIsLeft()
        {
            Seed("w.doc", 0);
            Seed("x.xls", 1);
            Seed("p.ppt", 2);
            Form_FileList list = OpenList();
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            // A Word host starts with only Word shown.
            Assert.Equal(new[] { "w.doc" }, Names(list));
            Fire(list, "mi_DocType_Excel_Click");
            Assert.Equal(new[] { "w.doc", "x.xls" }, Names(list));
            // The second Excel click removes Excel again, so the Word click that follows would
            // leave no type. Instead a message naming Word documents appears, and the filter falls
            // back to the host's type rather than showing nothing.
            Fire(list, "mi_DocType_Excel_Click");
            var said = Modal(() => Fire(list, "mi_DocType_Word_Click"), Answer(DialogResult.OK));
            Assert.Contains("Word 文档", said[0]);
            Assert.True(Get<ToolStripMenuItem>(list, "mi_DocType_Word").Checked);
            Assert.Equal(new[] { "w.doc" }, Names(list));
            list.Close();
        }

        [Fact]
        public void Open_OpensTheDocumentInTheHost_OrSaysItCannot()
        {
            Seed("open.doc");
            Seed("gone.doc");
            Seed("sheet.xls", 1);
            // gone.doc keeps its record but loses its file.
            File.Delete(Path.Combine(Docs, "gone.doc"));
            var word = new Word.Application();
            string opened = null;
            // The interop DocumentOpen event shows which file Word actually opened.
            word.DocumentOpen += d => opened = d.Name;
            Form_FileList list = OpenList(word);
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Select(list, "open.doc");
            // A double-click opens the selected .doc in the host Word application.
            Fire(list, "lvDocList_DoubleClick");
            Assert.Equal("open.doc", opened);
            Select(list, "gone.doc");
            // For a record whose file is missing, the context menu's open reports that Word cannot
            // open it.
            var said = Modal(() => Fire(list, "mmOpenThis_Click"), Answer(DialogResult.OK));
            Assert.Equal(new[] { "无法用Word打开该文件。" }, said);
            // Adding Excel to the type filter lists sheet.xls.
            Fire(list, "mi_DocType_Excel_Click");
            Select(list, "sheet.xls");
            Assert.Empty(Modal(() => Fire(list, "lvDocList_DoubleClick"))); // the shell opens it, not Word
            // opened still names open.doc, so the spreadsheet did not go through Word.
            Assert.Equal("open.doc", opened);
            list.Close();
        }

        [Fact]
        public void Star_TogglesTheLevel()
        {
            int id = Seed("doc.doc").id;
            Form_FileList list = OpenList();
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Select(list, "doc.doc");
            // Each click on the selected record flips its level between 0 and 1 in the index.
            Fire(list, "mmStar_Click");
            Assert.Equal(1, Dp.GetDocList_DocId(id)[0].level);
            Select(list, "doc.doc");
            Fire(list, "mmStar_Click");
            Assert.Equal(0, Dp.GetDocList_DocId(id)[0].level);
            list.Close();
        }

        [Fact]
        public void Delete_RecordOnly_RecordAndFile_OrCancel()
        {
            foreach (string name in new[] { "keep.doc", "index.doc", "both.doc" }) Seed(name);
            Directory.CreateDirectory(Path.Combine(Docs, "locked.doc")); // access to it as a file is denied
            // Seed would write a file, so the record for the folder is made with CheckDoc2
            // directly.
            Dp.CheckDoc2(Docs, "locked.doc", 0, DateTime.Now);
            Form_FileList list = OpenList();
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Form window = null;
            // Each pair selects one record and presses one button of the delete window. Cancel
            // keeps everything, index-only drops the record but keeps the file, index-and-file
            // drops both, and for the folder the file deletion fails.
            foreach (var choice in new[] { Tuple.Create("keep.doc", "btnCancel"), Tuple.Create("index.doc", "btnIndexOnly"), Tuple.Create("both.doc", "btnIndexAndFile"), Tuple.Create("locked.doc", "btnIndexAndFile") })
            {
                Select(list, choice.Item1);
                Modal(() => Fire(list, "miDeleteDoc_Click"), f => { window = f; Click(f, choice.Item2); });
            }
            // window holds the last delete window, which is disposed once a button closes it.
            Assert.True(window.IsDisposed);
            // The failed file deletion is reported in the status bar, and locked.doc keeps its
            // record in both the list and the index.
            Assert.Equal("磁盘文件删除失败。", Status(list, "lblStatus_SysMsg"));
            Assert.Equal(new[] { "keep.doc", "locked.doc" }, Names(list));
            Assert.Equal(new[] { "keep.doc", "locked.doc" }, Dp.GetDocList_Catalog("00").Select(d => d.name).OrderBy(n => n).ToArray());
            Assert.True(File.Exists(Path.Combine(Docs, "index.doc")));
            Assert.False(File.Exists(Path.Combine(Docs, "both.doc")));
            list.Close();
        }

        [Fact]
        public void Properties_ShowTheCatalogsFullPathAndTheFileOnDisk()
        {
            // The body "12345" gives the file a size of five bytes.
            int id = Seed("info.doc", 0, null, "12345").id;
            // The document goes into a second-level catalog, so the full path has three parts.
            string work = Dp.AddCatalog("00", "工作");
            Dp.UpdateDocCatalog(id, Dp.AddCatalog(work, "项目"));
            Form_FileList list = OpenList();
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Select(list, "info.doc");
            string info = null;
            Form window = null;
            Modal(() => Fire(list, "mnFileInfo_Click"), f => { window = f; info = Get<TextBox>(f, "tbxInfo").Text; f.Close(); });
            Assert.True(window.IsDisposed);
            // The path starts with the root caption, and each caption is followed by a backslash.
            Assert.Contains("分类目录：总目录\\工作\\项目\\", info);
            Assert.Contains("存在，5 字节", info);
            list.Close();
        }

        [Fact]
        public void Digest_ShowsTheTextOfAWordDocument_AndRefusesOtherTypes()
        {
            byte[] unicode = System.Text.Encoding.Unicode.GetBytes("年度报告草稿");
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes("Annual report");
            // The file is four leading bytes, the UTF-16 text, bytes 0, 0 and 1, the ASCII text
            // and a closing zero. The digest must pull out both the two-byte run and the
            // single-byte run.
            File.WriteAllBytes(Path.Combine(Docs, "text.doc"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }.Concat(unicode).Concat(new byte[] { 0, 0, 1 }).Concat(ascii).Concat(new byte[] { 0 }).ToArray());
            // Recorded with CheckDoc2, because Seed would replace these bytes with plain text.
            Dp.CheckDoc2(Docs, "text.doc", 0, DateTime.Now);
            Seed("sheet.xls", 1);
            Form_FileList list = OpenList();
            // Opening the list narrowed the filter to Word; turning all types on keeps sheet.xls
            // listed for the second check.
            Dp.SetDocTypeFilter(true, true, true);
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Select(list, "text.doc");
            string digest = null;
            Form window = null;
            Modal(() => Fire(list, "miDigest_Click"), f => { window = f; digest = Get<TextBox>(f, "tbxDigest").Text; f.Close(); });
            Assert.True(window.IsDisposed);
            Assert.Contains("年度报告草稿", digest);
            Assert.Contains("Annual report", digest);
            Select(list, "sheet.xls");
            // A non-Word record gets one message saying the function works only for Word
            // documents, and no digest window.
            Assert.Equal(new[] { "该项功能只对 Word 文档有效。" }, Modal(() => Fire(list, "miDigest_Click"), Answer(DialogResult.OK)));
            list.Close();
            // ShowIt on a path with no file shows a not-found message instead of the digest.
            Assert.Contains("找不到文档", Modal(() => new Form_Digest().ShowIt(Path.Combine(Docs, "none.doc")), Answer(DialogResult.OK))[0]);
        }

        /// <summary>
        /// Holds the last input window, so a test can check it was disposed after OK.
        /// </summary>
        private static Form s_inputBox;

        /// <summary>
        /// A Modal step that types into the input window and confirms it.
        /// </summary>
        private static Action<Form> Input(string text)
        {
            return f => { s_inputBox = f; Get<TextBox>(f, "tbxInput").Text = text; Click(f, "btnOK"); };
        }

        [Fact]
        public void CatalogTree_ListsAddsRenamesAndDeletes_AndRefusesWhatItMustNot()
        {
            int id = Seed("filed.doc").id;
            Seed("loose.doc");
            Form_FileList list = OpenList();
            // The catalog button shows the tree; its first node is the root catalog.
            Fire(list, "tsbtnSearchByCata_Click");
            TreeView tree = Get<TreeView>(list, "treeCatalog");
            TreeNode root = tree.Nodes[0];
            Assert.True(tree.Visible);
            // The first child of root "00" gets the number "0001".
            Modal(() => Fire(list, "miAddCatalog_Click"), Input("工作"));
            TreeNode work = root.Nodes[0];
            Assert.Equal("0001", work.Tag);
            Assert.True(s_inputBox.IsDisposed);
            // A second catalog with the same name is refused. said[0] is the input window's title
            // and said[1] the message naming the existing catalog.
            Assert.Contains("已有名为 ‘工作’", Modal(() => Fire(list, "miAddCatalog_Click"), Input("工作"), Answer(DialogResult.OK))[1]);
            // At this point rename and delete act on the root, and both are refused with a
            // message.
            Assert.Equal(new[] { "总目录不能重命名。" }, Modal(() => Fire(list, "miRenameCatalog_Click"), Answer(DialogResult.OK)));
            Assert.Equal(new[] { "总目录不能删除。" }, Modal(() => Fire(list, "miDeleteCatalog_Click"), Answer(DialogResult.OK)));

            tree.SelectedNode = work;
            // Renaming changes both the node text and the caption stored under "00".
            Modal(() => Fire(list, "miRenameCatalog_Click"), Input("项目"));
            Assert.Equal("项目", work.Text);
            Assert.True(s_inputBox.IsDisposed);
            Assert.Equal("项目", Dp.GetSubCatalogs("00").Single().Caption);
            Dp.UpdateDocCatalog(id, "0001");
            // Selecting another node and then the work node again refreshes the list after the
            // provider moved the document into it.
            tree.SelectedNode = root;
            tree.SelectedNode = work;
            Assert.Equal(new[] { "filed.doc" }, Names(list));

            // The new catalog goes under the selected work node, which can then not be deleted
            // while it has a child.
            Modal(() => Fire(list, "miAddCatalog_Click"), Input("子目录"));
            Assert.Equal(new[] { "请先删除其全部子目录。" }, Modal(() => Fire(list, "miDeleteCatalog_Click"), Answer(DialogResult.OK)));
            tree.SelectedNode = work.Nodes[0];
            // Deleting a childless catalog asks for confirmation first; Yes removes it.
            Modal(() => Fire(list, "miDeleteCatalog_Click"), Answer(DialogResult.Yes));
            Assert.Empty(Dp.GetSubCatalogs("0001"));
            // The catalog button toggles, so a second press hides the tree.
            Fire(list, "tsbtnSearchByCata_Click");
            Assert.False(tree.Visible);
            list.Close();
        }

        [Fact]
        public void MoveIntoACatalog_FromTheContextMenusList()
        {
            int id = Seed("move.doc").id;
            string work = Dp.AddCatalog("00", "工作");
            Form_FileList list = OpenList();
            Fire(list, "tsbtnSearchByCata_Click");
            var box = Get<ToolStripComboBox>(list, "tscbxCatalog");
            Select(list, "move.doc");
            // Opening the context menu fills the catalog combo box with "无" first, then each
            // catalog indented by two spaces.
            Call(list, "mnsOperation_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.Equal(new[] { "无", "  工作" }, box.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            // Choosing a catalog asks for confirmation naming it in quotes; Yes stores the new
            // catalog number.
            Assert.Contains("'工作'", Modal(() => box.SelectedIndex = 1, Answer(DialogResult.Yes))[0]);
            Assert.Equal(work, Dp.GetDocList_DocId(id)[0].catalogNumber);

            TreeView tree = Get<TreeView>(list, "treeCatalog");
            // With the work catalog chosen in the tree, the list shows its document, and the combo
            // box opens on that catalog.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Select(list, "move.doc");
            Call(list, "mnsOperation_Opening", null, new System.ComponentModel.CancelEventArgs());
            Assert.Equal(1, box.SelectedIndex);
            // Index 0 moves the document back to root "00", so it leaves the work catalog's list,
            // which is then empty.
            Modal(() => box.SelectedIndex = 0, Answer(DialogResult.Yes));
            Assert.Empty(Names(list));
            Assert.Equal("00", Dp.GetDocList_DocId(id)[0].catalogNumber);
            Assert.Equal("文档目录修改完成。", Status(list, "lblStatus_SysMsg"));
            list.Close();
        }

        [Fact]
        public void Backup_ThenRestore_GivesBackTheSavedIndex()
        {
            Seed("saved.doc");
            string folder = NewFolder();
            // The first window is the backup dialog; the click opens a success message as the
            // second.
            var said = Modal(() => new Form_SaveLoad().ShowDialog(),
                f => { Get<TextBox>(f, "tbxFolder").Text = folder; Click(f, "btnDoBackup"); }, Answer(DialogResult.OK));
            Assert.Equal("备份成功！", said[1]);
            // The backup lands in the chosen folder with a name that starts with DocAssi and ends
            // with .docbk.
            string backup = Directory.GetFiles(folder, "DocAssi*.docbk").Single();
            // A record added after the backup must vanish on restore.
            Seed("after.doc");
            Form_FileList list = OpenList();
            Get<RadioButton>(list, "rtb_Search_Date_Today").Checked = true;
            Assert.Equal(new[] { "after.doc", "saved.doc" }, Names(list));
            Form window = null;
            // The toolbar button opens the same backup and restore window from the list.
            said = Modal(() => Fire(list, "tsbtnSaveLoad_Click"),
                f => { window = f; Get<TextBox>(f, "tbxFile").Text = backup; Click(f, "btnDoRestore"); }, Answer(DialogResult.OK));
            Assert.Equal("还原成功！", said[1]);
            Assert.True(window.IsDisposed);
            // The format string turns a time into a leading backslash, DocAssi, fourteen digits
            // for year, month, day, hour, minute and second, and .docbk.
            Assert.Equal(@"\DocAssi20261212150405.docbk", String.Format(OffiDoc_DataBox.DatabaseSaveToFileNameFormat, new DateTime(2026, 12, 12, 15, 4, 5)));
            // The open list refreshes after the restore and shows only what the backup held.
            Assert.Equal(new[] { "saved.doc" }, Names(list));
            list.Close();

            // Backing up to a missing folder and restoring a missing file each report an error;
            // said starts with the window's own title.
            said = Modal(() => new Form_SaveLoad().ShowDialog(), f =>
            {
                Get<TextBox>(f, "tbxFolder").Text = Path.Combine(folder, "gone");
                Click(f, "btnDoBackup");
                Get<TextBox>(f, "tbxFile").Text = backup + ".gone";
                Click(f, "btnDoRestore");
                f.Close();
            }, Answer(DialogResult.OK), Answer(DialogResult.OK));
            Assert.Equal(new[] { "备份和还原", "备份出错！", "还原出错！" }, said);
            // The failed restore left the restored index in place.
            Assert.Single(Dp.GetDocList_FuzzyName("saved.doc"));
        }

        [Fact]
        public void GroupingAndSearchMode_AreKeptToTheNextRun()
        {
            Seed("a.doc");
            Form_FileList list = OpenList();
            // Grouping by path and the starred search are set here, and a new window reads them
            // back.
            Fire(list, "mi_GroupBy_Path_Click");
            Fire(list, "tsbtnSearchByFlag_Click");
            list.Close();
            Form_FileList next = OpenList();
            // The second window opens with the same grouping, the same search button checked and
            // the same status.
            Assert.True(Get<ToolStripMenuItem>(next, "mi_GroupBy_Path").Checked);
            Assert.True(Get<ToolStripButton>(next, "tsbtnSearchByFlag").Checked);
            Assert.Equal("文档级别：星标", Status(next, "lblStatus_searchMode"));
            next.Close();
        }

        [Fact]
        public void About_NamesTheProductVersionAndButtons()
        {
            Seed("a.doc");
            Form_FileList list = OpenList();
            string text = null;
            Form window = null;
            // btnOK closes the about window, which is then disposed.
            Modal(() => Fire(list, "tsbtnAbout_Click"), f => { window = f; text = Get<Label>(f, "lblProduct").Text + Get<Label>(f, "lblHelp").Text; Click(f, "btnOK"); });
            Assert.True(window.IsDisposed);
            // The product label holds the name and the version, with two spaces between them.
            Assert.Contains("Office文档管理员  v2.6", text);
            Assert.Contains("建立文档索引库", text);
            list.Close();
        }

        [Fact]
        public void Explorer_OpensTheFileManager_AndMinimisesTheWindow()
        {
            Seed("a.doc");
            Form_FileList list = OpenList();
            Fire(list, "tsbtnFileExplorer_Click");
            // no window manager runs under Xvfb to iconify the window, and a shown window's state is asked of X: it is read once closed
            list.Close();
            Assert.Equal(FormWindowState.Minimized, list.WindowState);
        }

        [Fact]
        public void Trial_RefusesTheWindowOnceItsSixtyDaysAreOver()
        {
            Seed("a.doc");
            Connect addIn = Load(new Word.Application());
            // With tbl_version emptied, IsValid starts a fresh trial and returns true, leaving a
            // row whose registration time the next updates move back.
            Sql("DELETE FROM tbl_version");
            try
            {
                Assert.True(Dp.IsValid("2.6"));
                // Sixty-one days back is past the sixty-day trial, so ShowDocList shows only the
                // expiry message and no list window.
                Sql("UPDATE tbl_version SET regtime=datetime('now','-61 day')");
                var said = Modal(() => addIn.ShowDocList(), Answer(DialogResult.OK));
                Assert.Single(said);
                Assert.Contains("试用期已满", said[0]);
                // Fifty-nine days back is inside the trial, so the list window opens; its title is
                // the product name and version.
                Sql("UPDATE tbl_version SET regtime=datetime('now','-59 day')");
                Assert.Equal(new[] { "Office文档管理员  v2.6" }, Modal(() => addIn.ShowDocList(), f => f.Close()));
            }
            finally
            {
                // Clears the trial row so no other test inherits it.
                Sql("DELETE FROM tbl_version");
            }
        }
    }
}
