using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using syveZo;
using Xunit;
using static OfficeAssistant.Tests.Env;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeAssistant.Tests
{
    /// <summary>One test a job (J1 to J21 but J20), each run as the program joins its parts.</summary>
    public class JobTests
    {
        public JobTests()
        {
            Reset();
        }

        private static Connect Load(object application)
        {
            var addIn = new Connect();
            Array custom = new object[0];
            addIn.OnConnection(application, Extensibility.ext_ConnectMode.ext_cm_Startup, null, ref custom);
            return addIn;
        }

        private static void OpenInWord(Word.Application word, string file)
        {
            object name = file, missing = Type.Missing;
            word.Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        [Fact]
        public void J1_Command_OnEmptyIndex_OffersToBuildIt_ThenOpensTheWindowForTheHostsType()
        {
            var excel = new Microsoft.Office.Interop.Excel.Application();
            bool[] typesShown = null;
            var said = Modal(() => Load(excel).ShowDocList(),
                Answer(DialogResult.No), Answer(DialogResult.OK),
                f =>
                {
                    typesShown = new[] { "mi_DocType_Word", "mi_DocType_Excel", "mi_DocType_powerPoint" }.Select(m => Get<ToolStripMenuItem>(f, m).Checked).ToArray();
                    f.Close();
                });
            Assert.Contains("是否现在就执行一次扫描", said[0]);
            Assert.Contains("建立文档记录", said[1]);
            Assert.Equal(new[] { false, true, false }, typesShown);
        }

        [Fact]
        public void J2_DocumentOpenedInOffice_IsRecordedOnce_AndRefreshed()
        {
            var word = new Word.Application();
            Connect addIn = Load(word);
            string file = Path.Combine(Docs, "report.doc");
            File.WriteAllText(file, "x");
            OpenInWord(word, file);
            Sql("UPDATE tbl_doclist SET lasttime='2001-01-01 10:00:00'");
            OpenInWord(word, file);
            var docs = Dp.GetDocList_FuzzyName("report");
            Assert.Single(docs);
            Assert.Equal(DateTime.Today, docs[0].lastTime.Date);
            Assert.Equal(Docs, docs[0].path);

            Array custom = new object[0];
            addIn.OnDisconnection(Extensibility.ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            File.WriteAllText(Path.Combine(Docs, "later.doc"), "x");
            OpenInWord(word, Path.Combine(Docs, "later.doc"));
            Assert.Empty(Dp.GetDocList_FuzzyName("later"));
        }
    }
}
