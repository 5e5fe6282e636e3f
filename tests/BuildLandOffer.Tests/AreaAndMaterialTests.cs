/*
 * Drives the land-class area form (BL_Land_Class) and the material picker (SelectFileDict) on a
 * fresh database the way a user would, then checks both the messages raised and the rows stored.
 * Each area test gets its form from AreaForm, which creates a project, ticks every land type and
 * initialises the form. Add and Set then add district or town rows and type areas into the grid
 * before SaveData or the delete button runs. Being in the "database" collection, the class never
 * runs in parallel with the other classes of that collection that share the database file.
 */
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;
using BuildLandControlLibrary;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class AreaAndMaterialTests
    {
        /// <summary>The project's 分行政区面积详情 form after 选择地类信息 chose every land class.</summary>
        static BL_Land_Class AreaForm(out string projId)
        {
            Db.Fresh();
            Main main = Projects.NewProject();
            TreeNode node = Projects.Find(main.tvButtom.Nodes, "126");
            projId = Projects.Field(node, 3);
            BL_Land_Class form = new BL_Land_Class(Projects.Field(node, 0), 126);
            // Every item in the land-type list is ticked and confirmed before InitForm, so the
            // form is initialised after the choice is stored; the first test finds three rows in
            // BL_Land_Class_Set from this step.
            SelectLandType types = new SelectLandType(form, "-1");
            CheckedListBox list = Ui.Get<CheckedListBox>(types, "clbLandType");
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, true);
            Ui.Click(types, "btnOk_Click");
            form.InitForm();
            return form;
        }

        /// <summary>Chooses a district as SelectCity mode 3 does, types the town and clicks 新增.</summary>
        static System.Collections.Generic.List<string> Add(BL_Land_Class form, int code, string town)
        {
            // Rows[0] throws if the code is not in the district table, so every code passed to Add
            // must exist in the fixture database. Name, Site and code are all set before the click
            // because the form reads its chosen district from these.
            DataRow ctn = new SysTableClass().Get_sysCtnDt(code).Rows[0];
            form.tbCtnName.Text = ctn["CTN_NAME"].ToString();
            form.tbCtnName.Tag = ctn["Site"].ToString();
            form.Tag = code.ToString();
            Ui.Type(form, "tbTownName", town);
            // An empty list means the click raised no message, which the tests treat as the row
            // being accepted.
            return Ui.Click(form, "btnNew_Click");
        }

        /// <summary>Enters the areas of 合计, 耕地 and 基本农田 in the grid's row, as the user edits its cells.</summary>
        static void Set(BL_Land_Class form, int row, double f2, double f6, double f89)
        {
            // Row indexes count every grid row, region and town rows alike, in the grid's current
            // order.
            DataGridViewRow r = Ui.Get<DataGridView>(form.dataGridViewEx1, "grid").Rows[row];
            r.Cells["F2"].Value = f2;
            r.Cells["F6"].Value = f6;
            r.Cells["F89"].Value = f89;
        }

        static string[] Areas(DataRow row)
        {
            return new[] { row["F2"].ToString(), row["F6"].ToString(), row["F89"].ToString() };
        }

        [Fact]
        public void AreaTableKeepsRegionsAtTheSumOfTheirLowestRowsAndItsTotalsReachTheApplication()
        {
            string projId;
            BL_Land_Class form = AreaForm(out projId);
            // Choosing every land class in AreaForm stored three set rows.
            Assert.Equal(3, CurrencyFunction.GetCurrentDataSql("select * from BL_Land_Class_Set").Rows.Count);
            foreach (int code in new[] { 510100, 510101, 510104 })
                Assert.Empty(Add(form, code, ""));
            Assert.Empty(Add(form, 510104, "春熙街道"));
            Assert.Empty(Add(form, 510105, ""));
            // Grid order here is 510100, 510101, 510104, its town 春熙街道, then 510105. So row 3 is
            // the town and row 4 is 510105.
            Set(form, 3, 10, 3.5, 1.2);
            Set(form, 4, 8.25, 2.25, 0.75);
            Assert.Equal(new[] { "保存成功!" }, Ui.Answer(() => form.SaveData()));
            DataTable rows = CurrencyFunction.GetCurrentDataSql("select * from BL_Land_Class_Detail order by Sort_Order");
            Assert.Equal("春熙街道", rows.Rows[3]["Town"].ToString());
            // Each region stores the sum of its lowest rows. 510104 keeps its town's 10, 3.5 and
            // 1.2. Rows 0 and 1 get 10+8.25=18.25, 3.5+2.25=5.75 and 1.2+0.75=1.95.
            Assert.Equal(new[] { "18.25", "5.75", "1.95" }, Areas(rows.Rows[0]));
            Assert.Equal(new[] { "18.25", "5.75", "1.95" }, Areas(rows.Rows[1]));
            Assert.Equal(new[] { "10", "3.5", "1.2" }, Areas(rows.Rows[2]));

            // Raising the town to 12 lifts the top total to 12+8.25=20.25, and that total is what
            // BL_PROJ_APP's ZMJ receives.
            Set(form, 3, 12, 3.5, 1.2);
            Ui.Answer(() => form.SaveData());
            DataRow app = CurrencyFunction.GetCurrentData(projId, "Proj_Id", "BL_PROJ_APP").Rows[0];
            Assert.Equal(new[] { "20.25", "5.75", "1.95" }, new[] { app["ZMJ"].ToString(), app["GDMJ"].ToString(), app["JBNTMJ"].ToString() });
        }

        [Fact]
        public void SaveRefusesFarmlandOrCultivatedLandAboveTheTotal()
        {
            string projId;
            BL_Land_Class form = AreaForm(out projId);
            Add(form, 510104, "");
            // The first case has 耕地 6 above 合计 5, and the second has 基本农田 6 above it. Both give
            // the same rule message.
            foreach (double[] bad in new[] { new double[] { 5, 6, 1 }, new double[] { 5, 1, 6 } })
            {
                Set(form, 0, bad[0], bad[1], bad[2]);
                Assert.Equal(new[] { "数据不符合'基本农田<=合计' 并且 '耕地<=合计'规则" }, Ui.Answer(() => form.SaveData()));
            }
            // Neither refused save stored any detail row.
            Assert.Empty(CurrencyFunction.GetCurrentDataSql("select * from BL_Land_Class_Detail").Rows);
        }

        [Fact]
        public void RegionAndTownChecksRefuseWhatTheyName()
        {
            string projId;
            BL_Land_Class form = AreaForm(out projId);
            form.tbCtnName.Text = "";
            // With no district text the check fires before any row exists.
            Assert.Equal(new[] { "请先选择‘市县区’！" }, Ui.Click(form, "btnNew_Click"));
            Assert.Empty(Add(form, 510104, ""));
            Assert.Equal(new[] { "所选的行政区已经存在，不能重复加入！" }, Add(form, 510104, ""));
            // Adding 510703 is refused because its parent region is not yet in the grid.
            Assert.Equal(new[] { "该市县的上级行政区还没有添加，不能添加该市县！" }, Add(form, 510703, ""));
            // With 510104 already present, 510100 is not a lowest region, so a town cannot be
            // added to it.
            Assert.Equal(new[] { "只能在最低的行政区才能添加乡镇！" }, Add(form, 510100, "某街道"));
            // The comma is one of the characters Function.CheckStr refuses.
            Assert.Equal(new[] { "不能包含非法字符！" }, Add(form, 510104, "春熙,街道"));
            // After every refusal, only the one accepted 510104 row is in the grid.
            Assert.Single(form.dataGridViewEx1.DataSource.Rows);
        }

        [Fact]
        public void DeletingARowRecalculatesItsRegion()
        {
            string projId;
            BL_Land_Class form = AreaForm(out projId);
            Add(form, 510104, "");
            Add(form, 510104, "春熙街道");
            Add(form, 510104, "书院街道");
            // Row 0 is the 510104 region, with towns 春熙街道 (3, 2, 1) and 书院街道 (5, 4, 2) below it.
            // The save gives the region 8.
            Set(form, 1, 3, 2, 1);
            Set(form, 2, 5, 4, 2);
            Ui.Answer(() => form.SaveData());

            Assert.Equal(new[] { "你没有选择要删除的行，删除操作无效！" }, Ui.Click(form, "btnDelete_Click"));
            Ui.Get<DataGridView>(form.dataGridViewEx1, "grid").Rows[1].Selected = true;
            // DialogResult.Yes answers the confirmation, which is the single message raised when
            // the deletion succeeds.
            Assert.Single(Ui.Click(form, "btnDelete_Click", DialogResult.Yes));
            DataTable rows = CurrencyFunction.GetCurrentDataSql("select * from BL_Land_Class_Detail order by Sort_Order");
            Assert.Equal(2, rows.Rows.Count);
            // Removing 春熙街道 leaves the region at the other town's 5, and the project's ZMJ
            // follows.
            Assert.Equal("5", rows.Rows[0]["F2"].ToString());
            Assert.Equal("5", CurrencyFunction.GetCurrentData(projId, "Proj_Id", "BL_PROJ_APP").Rows[0]["ZMJ"].ToString());

            // A row that breaks the area rule: nothing is saved, the rule is shown and the grid keeps the deletion.
            Add(form, 510104, "春熙街道");
            // Row 2 now has 耕地 2 above 合计 1, so the save that the deletion triggers breaks the
            // rule.
            Set(form, 2, 1, 2, 0);
            Ui.Get<DataGridView>(form.dataGridViewEx1, "grid").Rows[1].Selected = true;
            Assert.Equal(new[] { "你确认要删除当前行吗？", "数据不符合'基本农田<=合计' 并且 '耕地<=合计'规则" },
                Ui.Click(form, "btnDelete_Click", DialogResult.Yes));
            // The grid went from three rows to two, while the table still holds the two rows of
            // the earlier good save.
            Assert.Equal(2, form.dataGridViewEx1.DataSource.Rows.Count);
            Assert.Equal(2, CurrencyFunction.GetCurrentDataSql("select * from BL_Land_Class_Detail").Rows.Count);
        }

        /// <summary>申请表第一页 in main's tree, the kind chosen, then main's 保存.</summary>
        static void ChooseApplicationKind(Main main, string blnr)
        {
            // The node is selected before nodeForm is looked up, so the combo box set is the one
            // shown for that node.
            main.tvButtom.SelectedNode = Projects.Find(main.tvButtom.Nodes, "124");
            Ui.Get<ComboBox>(Ui.Get<BaseForm>(main, "nodeForm"), "cbBlnr").SelectedItem = blnr;
            Assert.Equal(new[] { "保存成功!" }, Ui.Click(main, "miSave_Click"));
        }

        [Fact]
        public void MaterialChosenForTheNodeIsStoredAndShown()
        {
            Db.Fresh();
            Main main = Projects.NewProject();
            TreeNode node = Projects.Find(main.tvButtom.Nodes, "42");
            string projId = Projects.Field(node, 3);
            OtherFile other = new OtherFile(Projects.Field(node, 0));

            SelectFileDict empty = new SelectFileDict(other, projId);
            ListView list = Ui.Get<ListView>(empty, "lvFileDict");
            // Before any kind of application is saved, the list holds only this placeholder line.
            Assert.Equal("没在申请书中选择具体办理内容，暂时无法选择对应材料", list.Items[0].Text);
            Assert.Equal(new[] { "未选择项" }, Ui.Click(empty, "btnOk_Click"));
            empty.Show();
            list.Items[0].Selected = true;
            list.Items[0].Focused = true;
            // Selecting the placeholder is refused like an empty choice, and File_No stays empty.
            Assert.Equal(new[] { "未选择项" }, Ui.Click(empty, "btnOk_Click"));
            Assert.Equal("", CurrencyFunction.GetCurrentData(Projects.Field(node, 0), "Id", "BL_PROJ_DATA").Rows[0]["File_No"].ToString());

            main.Show();
            ChooseApplicationKind(main, "用地预审与选址");
            // Each list is read from a new SelectFileDict built after the save. 用地预审与选址 offers two
            // materials and 用地预审 three.
            Assert.Equal(2, Ui.Get<ListView>(new SelectFileDict(other, projId), "lvFileDict").Items.Count);
            ChooseApplicationKind(main, "用地预审");
            SelectFileDict dict = new SelectFileDict(other, projId);
            list = Ui.Get<ListView>(dict, "lvFileDict");
            Assert.Equal(3, list.Items.Count);
            dict.Show();
            list.Items[1].Selected = true;
            list.Items[1].Focused = true;
            // Choosing the second of the three materials stores its number 02 on the node and
            // shows number and name in lbFile.
            Assert.Empty(Ui.Click(dict, "btnOk_Click"));
            Assert.Equal("02", CurrencyFunction.GetCurrentData(Projects.Field(node, 0), "Id", "BL_PROJ_DATA").Rows[0]["File_No"].ToString());
            Assert.Equal("02  建设项目可行性研究报告", Ui.Get<Control>(other, "lbFile").Text);
        }
    }
}
