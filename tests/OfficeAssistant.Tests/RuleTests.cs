/*
 * Checks the data provider's rules directly, with no windows: how catalog numbers are made, that a
 * failed catalog deletion changes nothing, how the type filter counts, and how CheckDoc and the
 * scan's CheckDoc2 treat known documents. Each test starts from Reset, with an empty index except
 * root catalog "00".
 */
using System;
using System.Linq;
using syveZo;
using Xunit;
using static OfficeAssistant.Tests.Env;

namespace OfficeAssistant.Tests
{
    /// <summary>The rules and error paths that the jobs rest on, in the data provider.</summary>
    public class RuleTests
    {
        public RuleTests()
        {
            Reset();
        }

        [Fact]
        public void CatalogNumbers_FirstChildIs01_NextFollowsTheHighest_NoneAfter99()
        {
            // A child number is its parent's number plus two digits, starting at 01.
            Assert.Equal("0001", Dp.AddCatalog("00", "甲"));
            Assert.Equal("000101", Dp.AddCatalog("0001", "甲一"));
            // With 0005 inserted directly, the next child is 0006, so numbering follows the
            // highest number and the gap from 0002 to 0004 is not reused.
            Sql("INSERT INTO tbl_catalog(caption,number) VALUES('戊','0005')");
            Assert.Equal("0006", Dp.AddCatalog("00", "己"));
            // Once 0099 exists, no two-digit number is left, so AddCatalog returns null and adds
            // no row.
            Sql("INSERT INTO tbl_catalog(caption,number) VALUES('末','0099')");
            Assert.Null(Dp.AddCatalog("00", "多余"));
            Assert.DoesNotContain("多余", Dp.GetSubCatalogs("00").Select(c => c.Caption));
        }

        [Fact]
        public void DeletingACatalog_MovesItsDocumentsToTheParent_OrNothingWhenItFails()
        {
            string parent = Dp.AddCatalog("00", "工作");
            string child = Dp.AddCatalog(parent, "项目");
            int id = Seed("filed.doc").id;
            Dp.UpdateDocCatalog(id, child);
            // The trigger makes every catalog delete abort. DeleteCatalog then returns false and
            // the document stays in the child, so the move to the parent does not outlive the
            // failed delete.
            Sql("CREATE TRIGGER kept BEFORE DELETE ON tbl_catalog BEGIN SELECT RAISE(ABORT, 'kept'); END");
            try { Assert.False(Dp.DeleteCatalog(child, parent)); }
            finally { Sql("DROP TRIGGER kept"); }
            Assert.Equal(child, Dp.GetDocList_DocId(id)[0].catalogNumber);
            // Without the trigger, the delete succeeds and the document moves up to the parent.
            Assert.True(Dp.DeleteCatalog(child, parent));
            Assert.Equal(parent, Dp.GetDocList_DocId(id)[0].catalogNumber);
            Assert.Empty(Dp.GetSubCatalogs(parent));
            Assert.Equal("总目录\\工作\\", Dp.GetCatalogFullPath(parent));
        }

        [Fact]
        public void TypeFilter_EachCombinationCountsItsTypes_NoneCountsAll()
        {
            Seed("a.doc", 0);
            Seed("b.doc", 0);
            Seed("c.xls", 1);
            Seed("d.ppt", 2);
            // Each tuple gives Word, Excel and PowerPoint shown, then the expected count.
            // Combinations add up their types' counts, and with none chosen all four are counted,
            // as with all three.
            var expected = new[] {
                Tuple.Create(true, false, false, 2), Tuple.Create(false, true, false, 1), Tuple.Create(false, false, true, 1),
                Tuple.Create(true, true, false, 3), Tuple.Create(true, false, true, 3), Tuple.Create(false, true, true, 2),
                Tuple.Create(true, true, true, 4), Tuple.Create(false, false, false, 4) };
            foreach (var filter in expected)
            {
                Dp.SetDocTypeFilter(filter.Item1, filter.Item2, filter.Item3);
                Assert.Equal(filter.Item4, Dp.GetDocCount());
                Assert.Equal(filter.Item4, Dp.GetDocList_Catalog("00").Count);
            }
        }

        [Fact]
        public void CheckDoc_InsertsANewDocument_RefreshesAKnownOne_AndTheScanLeavesItAlone()
        {
            // The apostrophe checks that a quote in the name is stored and found again.
            int id = Dp.CheckDoc(Docs, "it's.doc", 1);
            Assert.True(id > 0);
            Sql("UPDATE tbl_doclist SET lasttime='2001-01-01 10:00:00'");
            // A second CheckDoc on the same folder and name returns the same id and sets its last
            // time to now.
            Assert.Equal(id, Dp.CheckDoc(Docs, "it's.doc", 1));
            DOC_LISTITEM doc = Dp.GetDocList_DocId(id).Single();
            Assert.Equal(DateTime.Today, doc.lastTime.Date);
            Assert.Equal(1, doc.docType);
            // New records start in root catalog "00".
            Assert.Equal("00", doc.catalogNumber);

            // CheckDoc2 on a known document returns true but keeps its last time, even when given
            // an older one.
            Assert.True(Dp.CheckDoc2(Docs, "it's.doc", 1, new DateTime(2005, 1, 1)));
            Assert.Equal(DateTime.Today, Dp.GetDocList_DocId(id).Single().lastTime.Date);
            // The same name in another folder is a new record with a higher id, so records are
            // told apart by folder and name together.
            Assert.True(Dp.CheckDoc(Docs + "2", "it's.doc", 1) > id);
            Assert.Equal(2, Dp.GetDocCount());
        }
    }
}
