/*
 * Exercises the business classes directly, without forms: node and key numbering, project and
 * survey lookups, the input character check, the district tree, stored parameters, materials by
 * application kind, boundary points and the edge-crossing check. Most tests begin with Db.Fresh,
 * so each starts from the fixture database; the CheckStr and intersection tests use no database.
 * The "database" collection keeps these tests from running in parallel with the other database
 * test classes.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using BuildLandBusiness;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class BusinessTests
    {
        [Fact]
        public void ProjectNodesAndKeysAreNumberedWithinTheProject()
        {
            Db.Fresh();
            string proj = new BL_PROJ_BUILD_TableClass().InsertData("成都绕城高速", "510104");
            // 36 is the length of a GUID in its standard hyphenated text form.
            Assert.Equal(36, proj.Length);
            BL_PROJ_DATA_TableClass nodes = new BL_PROJ_DATA_TableClass();
            string first = nodes.InsertData(proj, 1, "510104", "0", "预审与选址意见书", "0");
            string key = CurrencyFunction.GetTableKeyID(proj, "510104", "BL_PROJ_APP");
            string page = nodes.InsertData(proj, 124, "510104", first, "申请表第一页", key);
            // Node ids are the project id, the district code and a counter within that project and
            // district: the first node gets 1 and the second 2.
            Assert.Equal(proj + "-510104-1", first);
            Assert.Equal(proj + "-510104-2", page);
            Assert.Equal(proj + "-510104-1", key);

            // The key is the same until the row is stored, then it moves on.
            Assert.Equal(key, CurrencyFunction.GetTableKeyID(proj, "510104", "BL_PROJ_APP"));
            new BL_PROJ_APP_TableClass().InsertData(proj, page, "510104", "");
            Assert.Single(CurrencyFunction.GetCurrentData(key, "Id", "BL_PROJ_APP").Rows);
            Assert.Equal(proj + "-510104-2", CurrencyFunction.GetTableKeyID(proj, "510104", "BL_PROJ_APP"));

            // Project id and district code are read back out of the node id "proj-510104-2".
            Assert.Equal(proj, CurrencyFunction.GetProjectId(page));
            Assert.Equal("510104", CurrencyFunction.GetCurrentCtn(page));
            Assert.Single(new BL_PROJ_BUILD_TableClass().SearchData("成都绕城高速").Rows);
            // The search matches the whole name, so a trailing space finds nothing.
            Assert.Empty(new BL_PROJ_BUILD_TableClass().SearchData("成都绕城高速 ").Rows);
        }

        [Fact]
        public void SurveyRecordIsFoundOnlyForItsReportKind()
        {
            Db.Fresh();
            string proj = new BL_PROJ_BUILD_TableClass().InsertData("p", "510100");
            new BL_PROJ_DATA_TableClass().InsertData(proj, 32, "510100", "x", "锦江区", "0");
            BL_PROJ_BUILD_TableClass build = new BL_PROJ_BUILD_TableClass();
            // The record is found only when both the node name and the report kind passed match.
            Assert.Single(build.SearchKCDJData("锦江区", proj, "3").Rows);
            Assert.Empty(build.SearchKCDJData("锦江区", proj, "2").Rows);
            Assert.Empty(build.SearchKCDJData("青羊区", proj, "3").Rows);
        }

        [Fact]
        public void CheckStrRefusesWhatBreaksSqlTheExchangeFileOrTheTreeTags()
        {
            Assert.True(Function.CheckStr("锦江区 1号地块"));
            // An empty string passes the check.
            Assert.True(Function.CheckStr(""));
            foreach (string bad in new[] { "a'b", "a,b", "a\"b", "a♀b", "a\nb" })
                Assert.False(Function.CheckStr(bad));
        }

        [Fact]
        public void DistrictTreeFromACodeHoldsItAndItsDescendantsOnly()
        {
            Db.Fresh();
            // The tree from 510100 includes 510100 itself as well as its descendants.
            DataTable tree = new TreeViewDataPack().GetTreeData(510100, 0);
            Assert.Equal(new[] { "510100", "510101", "510104", "510105" }, Codes(tree));
            DataTable all = TreeViewDataPack.GetTreeData();
            Assert.True(TreeViewDataPack.HasChildNode(510101, all));
            Assert.False(TreeViewDataPack.HasChildNode(510104, all));
            // Of the four codes, 510000 has three direct children.
            Assert.Equal(3, TreeViewDataPack.GetChileNode(510000, all).Count);
        }

        static string[] Codes(DataTable dt)
        {
            List<string> codes = new List<string>();
            foreach (DataRow row in dt.Rows)
                codes.Add(row["CTN_CODE"].ToString());
            // Sorting makes the comparison independent of the order in which the query returns
            // rows.
            codes.Sort();
            return codes.ToArray();
        }

        [Fact]
        public void SystemParametersRoundTripThroughFrmState()
        {
            Db.Fresh();
            new FrmState().InsertFrmState(2, 10, 20, 800, 600, 300, 150);
            DataTable dt = new FrmState().LoadFrmState();
            // The seven values passed to InsertFrmState become seven rows, one per Para_Name.
            Assert.Equal(7, dt.Rows.Count);
            Assert.Equal("800", dt.Select("Para_Name='窗体的宽度'")[0]["Para_Value"].ToString());
            Assert.Equal("150", dt.Select("Para_Name='拆分栏纵向位置'")[0]["Para_Value"].ToString());
        }

        [Fact]
        public void MaterialsFollowTheProjectsChosenKindOfApplication()
        {
            Db.Fresh();
            SysTableClass sys = new SysTableClass();
            new BL_PROJ_APP_TableClass().InsertData("p1", "n", "510104", "用地预审与选址");
            new BL_PROJ_APP_TableClass().InsertData("p2", "n", "510104", "");
            Assert.Equal(2, sys.Get_sysFileDict("p1").Rows.Count);
            // Materials follow the kind stored with the project, and p2's empty kind yields none.
            Assert.Empty(sys.Get_sysFileDict("p2").Rows);
            Assert.Equal("001001001002", sys.Get_sysCtn_Site(510105));
            // An unknown district code gives an empty Site rather than throwing.
            Assert.Equal("", sys.Get_sysCtn_Site(999999));
        }

        [Fact]
        public void BoundaryPointsAreStoredUpdatedGroupedAndDeleted()
        {
            Db.Fresh();
            string[] ids = { "d1", "d2", "d3" };
            BL_Land_TableClass.AddBHData(ids, "plot", new[] { 1, 2, 3 }, new[] { "J1", "J2", "J3" }, new[] { 0d, 0, 10 }, new[] { 0d, 10, 0 },
                new[] { 0d, 0, 0 }, new[] { 1, 1, 2 }, new[] { "", "", "" }, 3, 1);
            Assert.Equal(2, CurrencyFunction.GetCurrentData("plot", "Pid", "BLBH_Land_Detail").Rows.Count);
            // The BLBH_Land parent row is inserted by hand so that GetBHData can reach the points
            // through its Proj_Data_Id "node".
            CurrencyFunction.RunSql("INSERT INTO BLBH_Land (Id, Proj_Data_Id) VALUES ('plot', 'node')");
            BL_Land_TableClass.UpdateBHData(new[] { 5, 4, 3 }, "H48", "1", "一号", "公路用地", 1.5, 3, "面", "plot", ids,
                new[] { "J1", "J2", "J3" }, new[] { 1d, 2, 3 }, new[] { 1d, 2, 3 }, new[] { 0d, 0, 0 }, new[] { 3, 3, 3 }, new[] { "", "", "" }, 3);
            Assert.Equal("H48", BL_Land_TableClass.GetBHData("node").Rows[0]["Map_NO"].ToString());
            DataTable ring = CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL", "Pid", 3, "plot");
            Assert.Equal("d3", ring.Rows[0]["Id"].ToString());
            Assert.Equal(3, CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL"));

            BL_Land_TableClass.UpdateBHMaterial(7, 1, new[] { "d3" });
            Assert.Equal(2, CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL", "Pid", "plot").Rows.Count);
            BL_Land_TableClass.DelBHData("d3");
            Assert.Equal(1, CurrencyFunction.GetTableRowsCount("BLBH_Land_Detail"));
        }

        [Fact]
        public void IntersectionCheckFindsCrossingEdgesOnly()
        {
            Point[] square = { new Point(0, 0), new Point(10, 0), new Point(10, 10), new Point(0, 10) };
            Point[] bowTie = { new Point(0, 0), new Point(10, 10), new Point(10, 0), new Point(0, 10) };
            Point[] hole = { new Point(2, 2), new Point(4, 2), new Point(4, 4) };
            Point[] across = { new Point(5, -5), new Point(6, -5), new Point(5, 5) };
            // The inner triangle lies wholly inside the square, so no edges cross and the result
            // is empty.
            Assert.Equal("", LineIntersects.Instance.CheckLineIntersects(new List<Point[]> { square, hole }));
            // In the bow tie, edge 1 from (0,0) to (10,10) crosses edge 3 from (10,0) to (0,10) at
            // (5,5).
            Assert.Contains("第1圈第1条边与第1圈第3条边相交", LineIntersects.Instance.CheckLineIntersects(new List<Point[]> { bowTie }));
            // The second ring's edges from (6,-5) to (5,5) and from (5,5) to (5,-5) cross the
            // square's bottom edge at x=5.5 and x=5.
            Assert.Contains("第2圈", LineIntersects.Instance.CheckLineIntersects(new List<Point[]> { square, across }));
        }
    }
}
