/*
 * These tests check the land-class figures at four levels. CurrencyFunction rolls the area columns
 * of the lowest rows up through the region hierarchy. BL_Land_Class_TableClass stores the detail
 * rows, reads them back indented and copies the totals into the project's application row.
 * DataGridViewEx adds and removes rows in its bound table. TextBoxEx filters keystrokes by input
 * mode.
 */
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;
using BuildLandControlLibrary;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class LandClassTests
    {
        /// <summary>
        /// Rows are added by position, so values must follow this order: six text columns, then the
        /// doubles F2, F6 and F89.
        /// </summary>
        static DataTable Grid()
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "Id", "Pid", "Ctn_Code", "Ctn_Name", "Town", "Sort_Order" })
                dt.Columns.Add(c);
            foreach (string c in new[] { "F2", "F6", "F89" })
                dt.Columns.Add(c, typeof(double));
            return dt;
        }

        [Fact]
        public void RegionTotalsAreTheSumsOfTheirLowestRows()
        {
            // Sort_Order encodes the tree in groups of three digits: 6 digits for the city, 12 for
            // a district and 15 for a town.
            DataTable dt = Grid();
            dt.Rows.Add("", "c", "510100", "成都市", null, "001001", 0, 0, 0);
            dt.Rows.Add("", "c", "510104", "锦江区", null, "001001001001", 0, 0, 0);
            dt.Rows.Add("", "c", "510104", "锦江区", "春熙街道", "001001001001001", 3, 2, 1);
            dt.Rows.Add("", "c", "510104", "锦江区", "书院街道", "001001001001002", 4, 1, 1);
            dt.Rows.Add("", "c", "510105", "青羊区", null, "001001001002", 5, 5, 0);
            CurrencyFunction calc = new CurrencyFunction();
            // CaleCtnAll is called once for each row's Sort_Order, and the assertions check only
            // the end state.
            for (int i = 0; i < dt.Rows.Count; i++)
                calc.CaleCtnAll(ref dt, dt.Rows[i]["Sort_Order"].ToString());
            // Worked totals: district 510104 gets F2 3+4=7 from its two towns. The city gets F2
            // 7+5=12 and F6 (2+1)+5=8. 青羊区 has no towns and keeps its own 5.
            Assert.Equal(12d, dt.Rows[0]["F2"]);
            Assert.Equal(8d, dt.Rows[0]["F6"]);
            Assert.Equal(7d, dt.Rows[1]["F2"]);
            Assert.Equal(5d, dt.Rows[4]["F2"]);
        }

        [Fact]
        public void SavedRowsComeBackIndentedAndTotalsReachTheApplication()
        {
            Db.Fresh();
            string proj = new BL_PROJ_BUILD_TableClass().InsertData("p", "510100");
            string node = new BL_PROJ_DATA_TableClass().InsertData(proj, 126, "510100", "0", "分行政区面积详情", "0");
            new BL_PROJ_APP_TableClass().InsertData(proj, node, "510100", "");
            // The parent BL_Land_Class row has Id 'c'; the detail rows point to it through their
            // Pid column.
            CurrencyFunction.RunSql("INSERT INTO BL_Land_Class (Id, Proj_Data_Id, Ctn_Code) VALUES ('c', '" + node + "', 510100)");
            DataTable dt = Grid();
            // The table is named after the detail table before its rows are turned into INSERT
            // statements.
            dt.TableName = "BL_Land_Class_Detail";
            // Rows are inserted out of order (r2 before r1), and the read-back is expected in
            // Sort_Order order r1, r2, r3.
            dt.Rows.Add("r2", "c", "510104", "锦江区", "春熙街道", "001001001001001", 3, 2, 1);
            dt.Rows.Add("r1", "c", "510104", "锦江区", "", "001001001001", 3, 2, 1);
            dt.Rows.Add("r3", "c", "510105", "青羊区", "", "001001001002", 5, 4, 1.5);
            foreach (DataRow row in dt.Rows)
                CurrencyFunction.RunSql(DataFun.GetInsertSql(dt, row));

            int width = 0;
            DataTable back = new BL_Land_Class_TableClass().GetLandClassDetail("c", ref width);
            Assert.Equal(new object[] { "r1", "r2", "r3" }, new[] { back.Rows[0]["Id"], back.Rows[1]["Id"], back.Rows[2]["Id"] });
            // A 12-digit Sort_Order district row comes back with its name prefixed by nine spaces.
            Assert.Equal("         锦江区", back.Rows[0]["Ctn_Name"]);
            // The district row was saved with an empty Town and is expected to read back as null.
            Assert.Single(back.Select("Ctn_Code='510104' AND Town is null"));
            Assert.Equal(16, width);

            BL_Land_Class_TableClass.Instance.TotalLandDataToAppData(proj);
            DataRow app = CurrencyFunction.GetCurrentData(proj, "Proj_Id", "BL_PROJ_APP").Rows[0];
            // Only district rows are summed: ZMJ 3+5=8, GDMJ 2+4=6 and JBNTMJ 1+1.5=2.5. The town
            // row r2 under r1 is not counted a second time.
            Assert.Equal(new[] { "8", "6", "2.5" }, new[] { app["ZMJ"].ToString(), app["GDMJ"].ToString(), app["JBNTMJ"].ToString() });

            new BL_Land_Class_TableClass().DeleteDetail("c");
            // After DeleteDetail, no detail rows remain for 'c'.
            Assert.Empty(new BL_Land_Class_TableClass().GetLandClassDetail("c", ref width).Rows);
        }

        [Fact]
        public void GridAddsAndRemovesRowsOfItsDataSource()
        {
            DataTable settings = new DataTable();
            settings.Columns.Add("Field_Name");
            settings.Columns.Add("Field_Caption");
            settings.Rows.Add("F2", "合计");
            DataGridViewEx grid = new DataGridViewEx { TypeParent = 1, HeadSource = settings, DataSource = Grid() };
            grid.DataBind();
            // Y is -1 after DataBind and before any row is added.
            Assert.Equal(-1, grid.Y);
            // AddNew appends to the bound DataSource. The empty town is stored as DBNull and the
            // numeric columns start at 0.
            grid.AddNew("510104", "   锦江区", "", "001001001001", "c");
            grid.AddNew("510105", "   青羊区", "", "001001001002", "c");
            Assert.True(grid.DataSource.Rows[0]["Town"] is System.DBNull);
            Assert.Equal(0d, grid.DataSource.Rows[1]["F89"]);
            grid.Delete(0);
            Assert.Single(grid.DataSource.Rows);
            Assert.Equal("510105", grid.DataSource.Rows[0]["Ctn_Code"]);
        }

        /// <summary>
        /// OnKeyPress is protected, so this subclass replays each character through it. A character
        /// the filter marks Handled is dropped; any other is appended, as a real key press would
        /// be.
        /// </summary>
        class TypedBox : TextBoxEx
        {
            public string Type(string keys)
            {
                foreach (char c in keys)
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    OnKeyPress(e);
                    if (!e.Handled)
                        AppendText(c.ToString());
                }
                return Text;
            }
        }

        [Fact]
        public void TextBoxKeepsOnlyTheKeysItsInputModeAllows()
        {
            // Digit drops letters and commas. Value keeps one leading minus and one decimal point,
            // so "-1-2..5x" gives "-12.5". NoneAndText drops digits and commas. Normal keeps every
            // character.
            Assert.Equal("510104", new TypedBox { InputMode = InputModeEnum.Digit }.Type("51a0,104"));
            Assert.Equal("-12.5", new TypedBox { InputMode = InputModeEnum.Value }.Type("-1-2..5x"));
            Assert.Equal("春熙街道", new TypedBox { InputMode = InputModeEnum.NoneAndText }.Type("春熙1街,道"));
            Assert.Equal("a,1'", new TypedBox { InputMode = InputModeEnum.Normal }.Type("a,1'"));
        }
    }
}
