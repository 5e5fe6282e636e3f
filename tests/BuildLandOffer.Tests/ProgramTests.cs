/*
 * These tests drive whole dialogs: creating a database from the template and logging into it,
 * creating a project and a survey record with the checks on their inputs, restoring and saving the
 * window state, and maintaining the district dictionary. Each dialog is filled through Ui and its
 * OK handler invoked. Message-box texts are compared, so both the wording and the order of the
 * checks are part of what is tested.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using BuildLandBusiness;
using Valnomex.DataAccess;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class ProgramTests
    {
        /// <summary>
        /// Builds frmNewData as if the user had picked district 510104 and a template file; ctnName
        /// and path vary per check.
        /// </summary>
        static frmNewData NewDataForm(UserLogin login, string path, string ctnName, string template = null)
        {
            frmNewData form = new frmNewData(login);
            // The chosen template is kept in the private field fi, so it is set by reflection.
            typeof(frmNewData).GetField("fi", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(form, new FileInfo(template ?? Db.Template));
            form.CtnCode = "510104";
            form.CtnName = ctnName;
            form.CtnAbb = "锦江";
            form.tbCitySelect.Text = "行政区代码：510104";
            Ui.Type(form, "tbSavePath", path);
            return form;
        }

        [Fact]
        public void NewDatabaseIsMadeFromTheTemplateAndOpenedAtLogin()
        {
            string path = Path.Combine(Db.NewFolder(), "锦江.mdb");
            UserLogin login = new UserLogin();
            // OK creates the database at path, writes the district name into sysCtn_Paramter and
            // puts the path into the login form.
            Ui.Click(NewDataForm(login, path, "锦江区"), "btnOk_Click");
            Assert.Equal(path, login.tbDsSelect.Text);
            Assert.Equal("锦江区", Db.Query(path, "select CTN_NAME from sysCtn_Paramter").Rows[0][0]);

            // Logging in with that path closes with OK and sets the shared connection string to
            // the same Jet text Db.Jet builds.
            Ui.Click(login, "btnOk_Click");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal(Db.Jet(path), ConnectionText.AccessText);
        }

        [Fact]
        public void NewDatabaseAndLoginRefuseWhatTheyCheck()
        {
            string path = Path.Combine(Db.NewFolder(), "x.mdb");
            UserLogin login = new UserLogin();
            frmNewData noDistrict = NewDataForm(login, path, "锦江区");
            noDistrict.tbCitySelect.Text = "";
            Assert.Equal(new[] { "请选择行政区" }, Ui.Click(noDistrict, "btnOk_Click"));
            Assert.Equal(new[] { "行政区不能选择市辖区" }, Ui.Click(NewDataForm(login, path, "市辖区"), "btnOk_Click"));
            Assert.Equal(new[] { "请选择保存路径" }, Ui.Click(NewDataForm(login, "", "锦江区"), "btnOk_Click"));
            // None of the refused attempts created the database file.
            Assert.False(File.Exists(path));
            string template = Path.Combine(Db.NewFolder(), "Bl_Model.MDB");
            File.Copy(Db.Template, template);
            // The target path is the template file itself. The save is refused, and the template's
            // parameter table stays empty.
            Assert.Equal(new[] { "不能保存为模板数据库，请选择其它保存路径" }, Ui.Click(NewDataForm(login, template, "锦江区", template), "btnOk_Click"));
            Assert.Empty(Db.Query(template, "select * from sysCtn_Paramter").Rows);

            // Login refuses an empty path first, then a path whose file does not exist.
            Assert.Equal(new[] { "请选择数据库" }, Ui.Click(login, "btnOk_Click"));
            login.tbDsSelect.Text = path;
            Assert.Equal(new[] { "数据库文件不存在" }, Ui.Click(login, "btnOk_Click"));
            Assert.NotEqual(DialogResult.OK, login.DialogResult);
        }

        [Fact]
        public void NewProjectStandsInTheTreeWithItsNodes()
        {
            Db.Fresh();
            Main main = Projects.NewProject();
            TreeNode project = main.tvButtom.Nodes[0];
            Assert.Equal("成都绕城高速", project.Text);
            Assert.Equal(new[] { "预审与选址意见书", "预审坐标", "选址坐标", "补划坐标", "其它报件材料" },
                new[] { project.Nodes[0].Text, project.Nodes[1].Text, project.Nodes[2].Text, project.Nodes[3].Text, project.Nodes[4].Text });
            TreeNode pages = project.Nodes[0].Nodes[0];
            Assert.Equal("锦江区", pages.Text);
            Assert.Equal(4, pages.Nodes.Count);
            Assert.Equal("锦江区", project.Nodes[4].Nodes[0].Text);
            // Find returns the first node whose tag field 1 is "3", and that node must carry a
            // context menu.
            Assert.NotNull(Projects.Find(project.Nodes, "3").ContextMenuStrip);
        }

        [Fact]
        public void NewProjectChecksRunInTheirWrittenOrder()
        {
            Db.Fresh();
            Main main = Projects.NewProject("已有项目");
            DialogProject dlg = new DialogProject(main);
            // Each input passes the checks before its own, which proves their order. For example,
            // "a'b" with an empty district gets the empty-name message before the
            // illegal-character one. Only the last input reaches the duplicate-name check.
            string[] expected = { "项目名称不能为空", "行政区不能选择市辖区", "行政区名称不能为空", "不能包含非法字符！", "输入的名称与已经存在的名称冲突，请重新输入。" };
            string[][] input = { new[] { "", "市辖区" }, new[] { "a'b", "市辖区" }, new[] { "a'b", "" }, new[] { "a'b", "锦江区" }, new[] { "已有项目", "锦江区" } };
            for (int i = 0; i < expected.Length; i++)
            {
                Ui.Type(dlg, "tbProName", input[i][0]);
                dlg.tbCtn.Text = input[i][1];
                Assert.Equal(new[] { expected[i] }, Ui.Click(dlg, "btnOk_Click"));
            }
            // The single row is the pre-existing project; none of the refused inputs was saved.
            Assert.Single(CurrencyFunction.GetCurrentDataSql("select * from BL_PROJ_BUILD").Rows);
        }

        [Fact]
        public void SurveyRecordStandsInTheTreeWithItsMenuAndParameters()
        {
            Db.Fresh();
            Main main;
            TreeNode record = Projects.NewRecord(out main);
            Assert.Equal("锦江区", record.Text);
            Assert.Equal("补划坐标", record.Parent.Text);
            Assert.Equal(4, record.ContextMenuStrip.Items.Count);
            Assert.Equal("坐标说明", record.Nodes[0].Text);
            DataTable para = CurrencyFunction.GetCurrentDataSql("select * from BLBH_LandParamter");
            // The parameter row links to the coordinate-description node's id, the first tag
            // field, and takes the land use that RecordForm fills in by default.
            Assert.Equal(Projects.Field(record.Nodes[0], 0), para.Rows[0]["Proj_Data_Id"].ToString());
            Assert.Equal("公路用地", para.Rows[0]["TDYTMC"].ToString());
        }

        [Fact]
        public void SurveyRecordChecksRefuseWhatTheyName()
        {
            Db.Fresh();
            Main main;
            Projects.NewRecord(out main);
            // Each case gives district name, code and expected message; the last collides with the
            // record made by NewRecord.
            string[][] cases =
            {
                new[] { "", "510104", "行政区不能为空" },
                new[] { "成都市", "510100", "新增勘测定界资料只能选择县级行政区" },
                new[] { "市辖区", "510101", "新增勘测定界资料只能选择县级行政区，且不能选择市辖区" },
                new[] { "西昌市", "513401", "当前所选勘定界资料行政区与项目所在行政区不在同一市州，请选择新建项目时所选市州下辖区县。" },
                new[] { "青羊,区", "510105", "不能包含非法字符！" },
                new[] { "锦江区", "510104", "选择的行政区与已经存在的勘测定界资料冲突，请重新输入。" },
            };
            foreach (string[] c in cases)
                Assert.Equal(new[] { c[2] }, Ui.Click(Projects.RecordForm(main, "3", c[0], c[1]), "btnOk_Click"));
            Assert.Equal(new[] { "土地用途不可为空，请选择土地用途。" }, Ui.Click(Projects.RecordForm(main, "3", "青羊区", "510105", ""), "btnOk_Click"));
            // Only the record made by NewRecord exists at style 32.
            Assert.Single(CurrencyFunction.GetCurrentDataSql("select * from BL_PROJ_DATA where Style=32").Rows);
        }

        [Fact]
        public void MainWindowStateIsRestoredAndKept()
        {
            Db.Fresh();
            new FrmState().InsertFrmState(0, 30, 40, 900, 600, 250, 300);
            Main main = new Main();
            main.Show();
            // The stored 30, 40, 900, 600 come back as X, Y, width and height.
            Assert.Equal(new System.Drawing.Rectangle(30, 40, 900, 600), main.Bounds);
            main.Size = new System.Drawing.Size(800, 500);
            // Closing saves the new width 800, while X stays 30.
            main.Close();
            DataTable state = new FrmState().LoadFrmState();
            Assert.Equal("800", state.Select("Para_Name='窗体的宽度'")[0]["Para_Value"].ToString());
            Assert.Equal("30", state.Select("Para_Name='窗体在屏幕中的X坐标'")[0]["Para_Value"].ToString());
        }

        [Fact]
        public void DictionaryMaintenanceAddsADistrictRenumbersTheSitesAndEditsOthers()
        {
            Db.Fresh();
            SelectCity city = new SelectCity(new Main(), 4, 510100, 0);
            TreeView tree = Ui.Get<TreeView>(city, "tvCity");
            // Selecting a district node three levels down must refuse an add.
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal(new[] { "只能在市级及市级以上行政区添加" }, Ui.Click(city, "btnAdd_Click"));

            tree.SelectedNode = tree.Nodes[0];
            Ui.Click(city, "btnAdd_Click");
            Ui.Type(city, "tbCtnCode", "510106");
            Ui.Type(city, "tbCtnAbb", "金牛");
            Ui.Type(city, "tbCtnName", "金牛区");
            Ui.Type(city, "tbGovName", "金牛区人民政府");
            Ui.Type(city, "tbLandName", "金牛区规划和自然资源局");
            // Both message boxes are answered Yes. The new code is stored under 510100 with Site
            // 001001002.
            Assert.Equal(2, Ui.Click(city, "btnOk_Click", DialogResult.Yes).Count);
            DataRow row = new SysTableClass().Get_sysCtnDt(510106).Rows[0];
            Assert.Equal("510100", row["PARENT_CODE"].ToString());
            Assert.Equal("001001002", row["Site"].ToString());
            // The count is taken here so the later edits can be shown to add no rows.
            int districts = CurrencyFunction.GetCurrentDataSql("select * from sysCanton_Code").Rows.Count;

            // After a saved add, and after an add cancelled, 编辑 → 保存 updates the chosen district.
            EditDistrict(city, tree.Nodes[0].Nodes[0].Nodes[0], "锦江新");
            tree.SelectedNode = tree.Nodes[0];
            // An add that is cancelled must leave the form able to edit the selected district.
            Ui.Click(city, "btnAdd_Click");
            Ui.Click(city, "btnCanel_Click");
            EditDistrict(city, tree.Nodes[0].Nodes[0].Nodes[1], "青羊新");
            Assert.Equal(districts, CurrencyFunction.GetCurrentDataSql("select * from sysCanton_Code").Rows.Count);
            Assert.Equal("锦江新", new SysTableClass().Get_sysCtnDt(510104).Rows[0]["CTN_ABB"].ToString());
            Assert.Equal("青羊新", new SysTableClass().Get_sysCtnDt(510105).Rows[0]["CTN_ABB"].ToString());
        }

        /// <summary>
        /// Shows the form, selects the district, enters edit mode, changes only the abbreviation
        /// and saves; a success message is expected.
        /// </summary>
        static void EditDistrict(SelectCity city, TreeNode district, string abb)
        {
            city.Show();
            Ui.Get<TreeView>(city, "tvCity").SelectedNode = district;
            Ui.Click(city, "btnEditCity_Click");
            Ui.Type(city, "tbCtnAbb", abb);
            Assert.Equal(new[] { "当前操作成功进行" }, Ui.Click(city, "btnOk_Click"));
        }
    }
}
