/*
 * These tests cover plot coordinate files end to end. Main.ReadPlots parses a file into Plot
 * objects, or returns an error text. SavePlot adds each plot to a survey record. WritePlots writes
 * the plots back out. The BLBH_Land form edits a plot's boundary points in its grid and saves
 * them. Each test starts from a fresh database and a record made through Projects, so the tests
 * depend on that order and share no data.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BuildLandBusiness;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class PlotTests
    {
        /// <summary>Plot 1: a 100 m square with a 40 m square hole (0.84 ha); plot 2: a right triangle of 300 m legs (4.5 ha).</summary>
        const string Plots = "[属性描述]\n格式版本号=1.0\n[地块坐标]\n"
            + "10,0.84,1,一号地块,面,H48G001001,公路用地,1202,@\n"
            + "J1,1,3380000,35500000\nJ2,1,3380000,35500100\nJ3,1,3380100,35500100\nJ4,1,3380100,35500000\nJ1,1,3380000,35500000\n"
            + "J5,2,3380020,35500020\nJ6,2,3380020,35500060\nJ7,2,3380060,35500060\nJ8,2,3380060,35500020\nJ5,2,3380020,35500020\n"
            + "4,4.5,2,二号地块,面,H48G001001,公路用地,1202,@\n"
            + "K1,1,3381000,35501000\nK2,1,3381000,35501300\nK3,1,3381300,35501000\nK1,1,3381000,35501000\n";

        static string File(string text)
        {
            string path = Path.Combine(Db.NewFolder(), "plots.txt");
            // The section names and plot names are written as GB2312 bytes, so ReadPlots must
            // decode with that encoding for them to match.
            System.IO.File.WriteAllText(path, text, Encoding.GetEncoding("GB2312"));
            return path;
        }

        /// <summary>Reads the file into the record as 导入地块 does after its file dialog.</summary>
        static void Import(TreeNode record, string text)
        {
            List<Main.Plot> plots;
            // ReadPlots returns null on success and otherwise the reason the file was refused.
            Assert.Null(Main.ReadPlots(File(text), out plots));
            foreach (Main.Plot plot in plots)
                Main.SavePlot(record, plot);
        }

        /// <summary>A survey record in a fresh database with Plots imported.</summary>
        static TreeNode ImportedRecord(out Main main)
        {
            Db.Fresh();
            TreeNode record = Projects.NewRecord(out main);
            Import(record, Plots);
            return record;
        }

        [Fact]
        public void ImportedPlotGetsItsEdgeLengthsAndAreaInTheBoundaryPointTable()
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            // Node 0 is the coordinate description created with the record; the plots follow in
            // file order.
            Assert.Equal(new[] { "坐标说明", "一号地块", "二号地块" }, new[] { record.Nodes[0].Text, record.Nodes[1].Text, record.Nodes[2].Text });

            BLBH_Land form = new BLBH_Land(Projects.Field(record.Nodes[1], 0));
            // The two closing points are not rows: four points in ring 1 and four in ring 2 make
            // eight.
            Assert.Equal(8, form.dgvLandDetail.Rows.Count);
            // The area is cleared to 0 so that btnArea has to recompute 0.84 itself.
            Ui.Type(form, "txtPlotArea", "0");
            Assert.Empty(Ui.Click(form, "btnBorderLength_Click"));
            Assert.Empty(Ui.Click(form, "btnArea_Click"));
            // Cell 6 holds the edge length. J1→J2 is 35500100−35500000=100, and row 4, J5→J6 in
            // the hole, is 35500060−35500020=40.
            Assert.Equal("100", form.dgvLandDetail.Rows[0].Cells[6].Value.ToString());
            Assert.Equal("40", form.dgvLandDetail.Rows[4].Cells[6].Value.ToString());
            Assert.Equal("0.84", Ui.Get<Control>(form, "txtPlotArea").Text);
        }

        [Fact]
        public void ExportedPlotsImportAgainAsTheSamePlots()
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            string exported = Path.Combine(Db.NewFolder(), "out.txt");
            // WritePlots returns the number of plots written, here 2.
            Assert.Equal(2, Main.WritePlots(record, exported));

            List<Main.Plot> before, after;
            Main.ReadPlots(File(Plots), out before);
            Assert.Null(Main.ReadPlots(exported, out after));
            Assert.Equal(before.Count, after.Count);
            for (int i = 0; i < before.Count; i++)
            {
                // Only the first seven header fields of each plot are compared; every point line
                // must match field for field.
                Assert.Equal(string.Join(",", before[i].Head, 0, 7), string.Join(",", after[i].Head, 0, 7));
                Assert.Equal(before[i].Points.Count, after[i].Points.Count);
                for (int j = 0; j < before[i].Points.Count; j++)
                    Assert.Equal(string.Join(",", before[i].Points[j]), string.Join(",", after[i].Points[j]));
            }
        }

        [Fact]
        public void DeletingPlotsKeepsTheRecordAndDeletingTheRecordRemovesAll()
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            // DeletePlots leaves only the coordinate-description node and empties the plot, point
            // and style-322 tables. DeleteRecord below also removes the record's style 32 and 321
            // entries and its parameters.
            main.DeletePlots(record);
            Assert.Single(record.Nodes);
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BLBH_Land").Rows);
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BLBH_Land_Detail").Rows);
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BL_PROJ_DATA where Style=322").Rows);

            Import(record, Plots);
            main.DeleteRecord(record);
            Assert.Null(Projects.Find(main.tvButtom.Nodes, "32"));
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BL_PROJ_DATA where Style in (32, 321, 322)").Rows);
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BLBH_LandParamter").Rows);
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BLBH_Land_Detail").Rows);
        }

        [Fact]
        public void MalformedFilesAreRefusedWithTheirReason()
        {
            // Each case pairs a file with the expected message. The cases are: no coordinate
            // section; a header without its closing @; a non-numeric count; a bad coordinate;
            // fewer point lines than the declared 5; a ring with only two distinct points; and an
            // empty section.
            string[][] cases =
            {
                new[] { "[属性描述]\n格式版本号=1.0\n", "文件中没有[地块坐标]" },
                new[] { "[地块坐标]\n4,1,1,a,面,H,公路用地,1202\n", "第2行不是地块的属性行" },
                new[] { "[地块坐标]\nx,1,1,a,面,H,公路用地,1202,@\n", "第2行的界址点数或地块面积不是数字" },
                new[] { "[地块坐标]\n4,1,1,a,面,H,公路用地,1202,@\nJ1,1,0,0\nJ2,1,abc,10\n", "第4行不是界址点（点号,圈号,X,Y）" },
                new[] { "[地块坐标]\n5,1,1,a,面,H,公路用地,1202,@\nJ1,1,0,0\nJ2,1,0,10\nJ3,1,10,10\nJ1,1,0,0\n", "地块“1”的界址点不足5个" },
                new[] { "[地块坐标]\n3,1,1,a,面,H,公路用地,1202,@\nJ1,1,0,0\nJ2,1,0,10\nJ1,1,0,0\n", "地块“1”第1圈的界址点少于3个" },
                new[] { "[地块坐标]\n", "文件中没有地块" },
            };
            foreach (string[] c in cases)
            {
                List<Main.Plot> plots;
                Assert.Equal(c[1], Main.ReadPlots(File(c[0]), out plots));
            }
        }

        [Fact]
        public void IntersectionCheckFindsACrossingRingButNotASimpleOne()
        {
            Db.Fresh();
            Main main;
            TreeNode record = Projects.NewRecord(out main);
            // The first ring visits (0,0), (100,100), (100,0), (0,100), so edges J1–J2 and J3–J4
            // cross at (50,50). The second plot is a plain triangle.
            Import(record, "[地块坐标]\n5,1,1,交叉,面,H,公路用地,1202,@\nJ1,1,0,0\nJ2,1,100,100\nJ3,1,100,0\nJ4,1,0,100\nJ1,1,0,0\n"
                + "4,1,2,简单,面,H,公路用地,1202,@\nK1,1,0,0\nK2,1,0,100\nK3,1,100,0\nK1,1,0,0\n");
            BLBH_Land crossing = new BLBH_Land(Projects.Field(record.Nodes[1], 0));
            BLBH_Land simple = new BLBH_Land(Projects.Field(record.Nodes[2], 0));
            // CheckLineIntersects returns a non-empty text when it finds a crossing and "" when it
            // finds none.
            Assert.NotEqual("", LineIntersects.Instance.CheckLineIntersects(crossing.GetPoints()));
            Assert.Equal("", LineIntersects.Instance.CheckLineIntersects(simple.GetPoints()));
        }

        /// <summary>增加, then types the new last row's point number, coordinates and ring.</summary>
        static void AddPoint(BLBH_Land form, string pntNo, double x, double y, int ring)
        {
            // btnAdd appends a row at the end. Cells 3, 4, 5 and 7 are point number, X, Y and
            // ring; cell 6 is the edge length.
            Ui.Click(form, "btnAdd_Click");
            DataGridViewRow added = form.dgvLandDetail.Rows[form.dgvLandDetail.Rows.Count - 1];
            added.Cells[3].Value = pntNo;
            added.Cells[4].Value = x;
            added.Cells[5].Value = y;
            added.Cells[7].Value = ring;
        }

        [Fact]
        public void PointsAddedAndPastedInTheTableAreSaved()
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            BLBH_Land form = new BLBH_Land(Projects.Field(record.Nodes[2], 0));
            // Plot 2 shows K1..K3, so K4 becomes its fourth row.
            AddPoint(form, "K4", 3381100d, 35501100d, 1);

            // Row 0 (K1) is copied and pasted at the end, making five rows. The save keeps the
            // grid order in RowId and updates Point_Count to 5.
            form.dgvLandDetail.ClearSelection();
            form.dgvLandDetail.Rows[0].Selected = true;
            Ui.Click(form, "复制表格数据ToolStripMenuItem_Click");
            Ui.Click(form, "追加粘贴表格ToolStripMenuItem_Click");
            string msg;
            Assert.True(form.CheckData(out msg));
            Assert.True(form.SaveData());

            DataTable points = CurrencyFunction.Query("select * from BLBH_Land_Detail where Pid = ? order by RowId",
                BL_Land_TableClass.GetBHData(Projects.Field(record.Nodes[2], 0)).Rows[0]["Id"]);
            Assert.Equal(5, points.Rows.Count);
            Assert.Equal("K4", points.Rows[3]["Pnt_No"].ToString());
            Assert.Equal("K1", points.Rows[4]["Pnt_No"].ToString());
            Assert.Equal("5", BL_Land_TableClass.GetBHData(Projects.Field(record.Nodes[2], 0)).Rows[0]["Point_Count"].ToString());
        }
        /// <summary>
        /// Renders each stored point of a plot as "RowId Pnt_No X Y", ordered by RowId, so whole
        /// tables compare as string arrays.
        /// </summary>
        static string[] StoredPoints(string plotNode)
        {
            DataTable points = CurrencyFunction.Query("select * from BLBH_Land_Detail where Pid = ? order by RowId",
                BL_Land_TableClass.GetBHData(plotNode).Rows[0]["Id"]);
            List<string> text = new List<string>();
            foreach (DataRow p in points.Rows)
                text.Add(p["RowId"] + " " + p["Pnt_No"] + " " + p["X_COORD"] + " " + p["Y_COORD"]);
            return text.ToArray();
        }

        static void DeleteRows(BLBH_Land form, params int[] rows)
        {
            form.dgvLandDetail.ClearSelection();
            foreach (int row in rows)
                form.dgvLandDetail.Rows[row].Selected = true;
            // btnDel asks for confirmation, which is answered Yes.
            Ui.Click(form, "btnDel_Click", DialogResult.Yes);
        }

        /// <summary>The 补划 table of plot 1 or 2 of Plots, shown, in a fresh database.</summary>
        static BLBH_Land ShownPlot(int plot, out string plotNode)
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            plotNode = Projects.Field(record.Nodes[plot], 0);
            BLBH_Land form = new BLBH_Land(plotNode);
            form.Show();
            return form;
        }

        [Fact]
        public void PointsLeftAfterADeleteAreSavedOnTheirOwnIdsAndAddedPointsGetNewOnes()
        {
            string plotNode;
            BLBH_Land form = ShownPlot(1, out plotNode);
            // Deleting J3 moves J4 to row 2. The save renumbers RowId 1..7 with no gap, and the
            // second round gives 1..6 with the new J9 last.
            DeleteRows(form, 2);
            Assert.Equal(7, form.dgvLandDetail.Rows.Count);
            Assert.Equal("J4", form.dgvLandDetail.Rows[2].Cells[3].Value.ToString());
            Assert.True(form.SaveData());
            Assert.Equal(new[] { "1 J1 3380000 35500000", "2 J2 3380000 35500100", "3 J4 3380100 35500000", "4 J5 3380020 35500020",
                "5 J6 3380020 35500060", "6 J7 3380060 35500060", "7 J8 3380060 35500020" }, StoredPoints(plotNode));

            form = new BLBH_Land(plotNode);
            form.Show();
            DeleteRows(form, 0, 1);
            AddPoint(form, "J9", 3380040d, 35500040d, 2);
            Assert.True(form.SaveData());
            Assert.Equal(new[] { "1 J4 3380100 35500000", "2 J5 3380020 35500020", "3 J6 3380020 35500060", "4 J7 3380060 35500060",
                "5 J8 3380060 35500020", "6 J9 3380040 35500040" }, StoredPoints(plotNode));
        }

        [Fact]
        public void PointsSortedBySequenceAreSavedOnTheirOwnIds()
        {
            string plotNode;
            BLBH_Land form = ShownPlot(1, out plotNode);
            string ids = "select Id, Pnt_No from BLBH_Land_Detail where Pid = ? order by Id";
            object plotId = BL_Land_TableClass.GetBHData(plotNode).Rows[0]["Id"];
            DataTable before = CurrencyFunction.Query(ids, plotId);
            // Column 2 is sorted descending, so J8 shows first. After the save, every Id still
            // holds the same Pnt_No, so a view sort does not move points to other Ids.
            form.dgvLandDetail.Sort(form.dgvLandDetail.Columns[2], System.ComponentModel.ListSortDirection.Descending);
            Assert.Equal("J8", form.dgvLandDetail.Rows[0].Cells[3].Value.ToString());
            Assert.True(form.SaveData());
            DataTable after = CurrencyFunction.Query(ids, plotId);
            for (int i = 0; i < before.Rows.Count; i++)
                Assert.Equal(before.Rows[i]["Pnt_No"], after.Rows[i]["Pnt_No"]);
        }

        [Fact]
        public void AreaOfPointsNotYetSavedLeavesTheAreaAsItWas()
        {
            string plotNode;
            BLBH_Land form = ShownPlot(2, out plotNode);
            // All three points are replaced by unsaved copies of the same coordinates. btnArea
            // then shows no message, and the area text keeps its imported 4.5.
            DeleteRows(form, 0, 1, 2);
            AddPoint(form, "K1", 3381000d, 35501000d, 1);
            AddPoint(form, "K2", 3381000d, 35501300d, 1);
            AddPoint(form, "K3", 3381300d, 35501000d, 1);
            Assert.Empty(Ui.Click(form, "btnArea_Click"));
            Assert.Equal("4.5", Ui.Get<Control>(form, "txtPlotArea").Text);
        }

        [Fact]
        public void LandUsePickerWritesTheChosenUseIntoEitherOwner()
        {
            Main main;
            TreeNode record = ImportedRecord(out main);
            BLBH_Land plot = new BLBH_Land(Projects.Field(record.Nodes[1], 0));
            AddNewKcdjzl kcdj = Projects.RecordForm(main, "2", "锦江区", "510104", "");
            // The same picker base class serves a plot form through SelectPurpose and the record
            // form directly. The root node alone is refused; node [0][11][1] writes its use name
            // and code into the owner.
            foreach (frmTdytType picker in new frmTdytType[] { new SelectPurpose(plot), new frmTdytType(kcdj) })
            {
                TreeView tree = Ui.Get<TreeView>(picker, "tvTdyt");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal(new[] { "请选择土地用途" }, Ui.Click(picker, "btnOk_Click"));
                tree.SelectedNode = tree.Nodes[0].Nodes[11].Nodes[1];
                Assert.Empty(Ui.Click(picker, "btnOk_Click"));
            }
            Assert.Equal("公路用地", plot.txtClassName.Text);
            Assert.Equal("公路用地", kcdj.NaYtmc);
            Assert.Equal("1202", kcdj.NaYtmcValue);
        }
    }
}
