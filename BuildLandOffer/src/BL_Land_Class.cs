/*
 * Edits a land-use area table tied to one project node, shown as a grid of region and town rows.
 * The constructor and InitForm load the header and detail rows for landClassId, which is taken
 * from the node's first class row and is "-1" when there is none. The buttons add rows, open the
 * land-type picker, delete rows and save. Adding a row reads the region code from the form's Tag
 * and a sort-order prefix from tbCtnName.Tag. Saving validates every row, deletes the stored
 * detail rows, reinserts all grid rows with new ids, reloads the grid and hands the project id on
 * for totalling.
 */
using System;
using System.Data;
using System.Windows.Forms;

using BuildLandBusiness;

namespace BuildLandOffer
{

    /// <summary>
    /// 土地利用类别统计
    /// </summary>
    public class BL_Land_Class : BaseForm
    {
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbTownFalse;
        private BuildLandControlLibrary.TextBoxEx tbTownName;
        /// <summary>
        /// Read-only region name box; btnNew_Click uses its Tag as the sort-order prefix of the
        /// chosen region and its Text as the row name.
        /// </summary>
        public BuildLandControlLibrary.TextBoxEx tbCtnName;
        private System.Windows.Forms.GroupBox gbCTN;

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnLandType;
        private System.Windows.Forms.Button btnDelete;
        private BuildLandControlLibrary.ImageButtonEx lbCitySt;
        /// <summary>
        /// Its DataSource table is what Save validates and writes back, what btnNew_Click checks
        /// for duplicates and what Delete and AddNew change.
        /// </summary>
        public BuildLandControlLibrary.DataGridViewEx dataGridViewEx1;
        private System.Windows.Forms.Label label2;
        private int style;
        /// <summary>
        /// Key for the land-type dialog, for new rows and for deleting and reloading detail rows;
        /// "-1" when the node has no class row.
        /// </summary>
        private string landClassId;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lbCityFalse;
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbTownFalse = new System.Windows.Forms.Label();
            this.gbCTN = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbCitySt = new BuildLandControlLibrary.ImageButtonEx();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLandType = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.tbCtnName = new BuildLandControlLibrary.TextBoxEx();
            this.tbTownName = new BuildLandControlLibrary.TextBoxEx();
            this.dataGridViewEx1 = new BuildLandControlLibrary.DataGridViewEx();
            lbCityFalse = new System.Windows.Forms.Label();
            this.gbCTN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCityFalse
            // 
            lbCityFalse.AutoSize = true;
            lbCityFalse.Location = new System.Drawing.Point(17, 46);
            lbCityFalse.Name = "lbCityFalse";
            lbCityFalse.Size = new System.Drawing.Size(53, 12);
            lbCityFalse.TabIndex = 2;
            lbCityFalse.Text = "市县区：";
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = new System.Drawing.Font("隶书", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.Location = new System.Drawing.Point(327, 44);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(149, 20);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.Text = "土地分类面积表";
            // 
            // lbTownFalse
            // 
            this.lbTownFalse.AutoSize = true;
            this.lbTownFalse.Location = new System.Drawing.Point(29, 75);
            this.lbTownFalse.Name = "lbTownFalse";
            this.lbTownFalse.Size = new System.Drawing.Size(41, 12);
            this.lbTownFalse.TabIndex = 3;
            this.lbTownFalse.Text = "乡镇：";
            // 
            // gbCTN
            // 
            this.gbCTN.BackColor = System.Drawing.Color.Transparent;
            this.gbCTN.Controls.Add(this.label2);
            this.gbCTN.Controls.Add(this.lbCitySt);
            this.gbCTN.Controls.Add(this.btnDelete);
            this.gbCTN.Controls.Add(this.btnSave);
            this.gbCTN.Controls.Add(this.btnLandType);
            this.gbCTN.Controls.Add(this.lbTitle);
            this.gbCTN.Controls.Add(this.btnNew);
            this.gbCTN.Controls.Add(lbCityFalse);
            this.gbCTN.Controls.Add(this.lbTownFalse);
            this.gbCTN.Controls.Add(this.tbCtnName);
            this.gbCTN.Controls.Add(this.tbTownName);
            this.gbCTN.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbCTN.Location = new System.Drawing.Point(0, 0);
            this.gbCTN.Name = "gbCTN";
            this.gbCTN.Size = new System.Drawing.Size(820, 98);
            this.gbCTN.TabIndex = 16;
            this.gbCTN.TabStop = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("仿宋_GB2312", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(535, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 21);
            this.label2.TabIndex = 37;
            this.label2.Text = "单位:公顷";
            // 
            // lbCitySt
            // 
            this.lbCitySt.BackgroundImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.lbCitySt.Location = new System.Drawing.Point(177, 46);
            this.lbCitySt.MouseClickImage = global::BuildLandOffer.Properties.Resources.点击状态;
            this.lbCitySt.MouseOverImage = global::BuildLandOffer.Properties.Resources.悬空状态;
            this.lbCitySt.Name = "lbCitySt";
            this.lbCitySt.NormalImage = global::BuildLandOffer.Properties.Resources.默认状态;
            this.lbCitySt.Size = new System.Drawing.Size(30, 16);
            this.lbCitySt.TabIndex = 18;
            this.lbCitySt.TabStop = false;
            this.lbCitySt.Click += new System.EventHandler(this.lbCitySt_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Location = new System.Drawing.Point(380, 69);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 17;
            this.btnDelete.Text = "删  除";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(299, 69);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保 存";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLandType
            // 
            this.btnLandType.BackColor = System.Drawing.SystemColors.Control;
            this.btnLandType.Location = new System.Drawing.Point(627, 69);
            this.btnLandType.Name = "btnLandType";
            this.btnLandType.Size = new System.Drawing.Size(103, 23);
            this.btnLandType.TabIndex = 16;
            this.btnLandType.Text = "选择地类信息";
            this.btnLandType.UseVisualStyleBackColor = false;
            this.btnLandType.Click += new System.EventHandler(this.btnLandType_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.SystemColors.Control;
            this.btnNew.Location = new System.Drawing.Point(218, 69);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 16;
            this.btnNew.Text = "新 增";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // tbCtnName
            // 
            this.tbCtnName.BackColor = System.Drawing.SystemColors.Info;
            this.tbCtnName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtnName.InputMode = BuildLandControlLibrary.InputModeEnum.NoneAndText;
            this.tbCtnName.Location = new System.Drawing.Point(71, 43);
            this.tbCtnName.Name = "tbCtnName";
            this.tbCtnName.ReadOnly = true;
            this.tbCtnName.Size = new System.Drawing.Size(100, 21);
            this.tbCtnName.TabIndex = 4;
            // 
            // tbTownName
            // 
            this.tbTownName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTownName.InputMode = BuildLandControlLibrary.InputModeEnum.NoneAndText;
            this.tbTownName.Location = new System.Drawing.Point(71, 71);
            this.tbTownName.Name = "tbTownName";
            this.tbTownName.Size = new System.Drawing.Size(100, 21);
            this.tbTownName.TabIndex = 4;
            // 
            // dataGridViewEx1
            // 
            this.dataGridViewEx1.AutoScroll = true;
            this.dataGridViewEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(233)))), ((int)(((byte)(248)))));
            this.dataGridViewEx1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataGridViewEx1.DataSource = null;
            this.dataGridViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewEx1.Location = new System.Drawing.Point(0, 98);
            this.dataGridViewEx1.Name = "dataGridViewEx1";
            this.dataGridViewEx1.Size = new System.Drawing.Size(820, 509);
            this.dataGridViewEx1.TabIndex = 17;
            this.dataGridViewEx1.TotalData = false;
            this.dataGridViewEx1.TypeParent = 0;
            this.dataGridViewEx1.WordLength = 0;
            // 
            // BL_Land_Class
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 607);
            this.Controls.Add(this.dataGridViewEx1);
            this.Controls.Add(this.gbCTN);
            this.Name = "BL_Land_Class";
            this.Text = "BL_Land_Class";
            this.gbCTN.ResumeLayout(false);
            this.gbCTN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCitySt)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public BL_Land_Class(string _nodeId, int _style)
        {
            InitializeComponent();
            this.nodeId = _nodeId;
            this.style = _style;
            // Bound at once so stored data shows as soon as the form is created; InitForm binds
            // again on demand.
            DataGridBind();
        }

        /// <summary>
        /// 绑定表格，第一列地类编码信息，后面的行动态表
        /// </summary>
        private void DataGridBind()
        {
            // Keyed by nodeId; only the first returned row is used, supplying the region code and
            // the id.
            DataTable dtLandClassInfo = CurrencyFunction.GetCurrentData(nodeId, "Proj_Data_Id", "BL_Land_Class");
            if (dtLandClassInfo.Rows.Count > 0)
            {
                // int.Parse throws on an empty or non-numeric code. districtCode later chooses the
                // name padding and becomes part of every saved row id.
                districtCode = int.Parse(dtLandClassInfo.Rows[0]["Ctn_Code"].ToString());
                landClassId = dtLandClassInfo.Rows[0]["Id"].ToString();

                BL_Land_Class_TableClass _BL_Land_Class_TableClass = new BL_Land_Class_TableClass();
                DataTable dtHead = _BL_Land_Class_TableClass.GetSettings(landClassId);
                dataGridViewEx1.HeadSource = dtHead;

                int wordLength=0;
                // dtLandClassInfo is reused for the detail rows; wordLength comes back by ref and
                // goes to the grid with them.
                dtLandClassInfo = _BL_Land_Class_TableClass.GetLandClassDetail(landClassId, ref wordLength);
                dataGridViewEx1.TypeParent = 1;       
                dataGridViewEx1.WordLength = wordLength;
                dataGridViewEx1.DataSource = dtLandClassInfo;
                dataGridViewEx1.Visible = false;
                dataGridViewEx1.DataBind();
                dataGridViewEx1.Visible = true;

            }
            else
            {
                // With no class row the grid is not rebound and keeps its previous source.
                landClassId = "-1";
            }

        }

        public override void InitForm()
        {
            DataGridBind();
        }

        private void lbCitySt_Click(object sender, System.EventArgs e)
        {
            // Unlike btnLandType_Click, the grid is not rebound after this dialog closes.
            SelectCity area = new SelectCity(this, 3, districtCode, 0);
            area.ShowDialog();
        }
        //选择地类信息
        private void btnLandType_Click(object sender, System.EventArgs e)
        {
            SelectLandType selectLandType = new SelectLandType(this, landClassId);
            selectLandType.ShowDialog();
            // Rebinding reloads both header and details, so changes made in the dialog for
            // landClassId appear.
            DataGridBind();
        }
        //新增
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            string _sortOrder = "";
            if (tbCtnName.Text != "")
            {
                // The form's Tag holds the region code as text; int.Parse below throws if it is
                // not numeric.
                string ctn_Code = this.Tag.ToString();
                //判断是否是末级行政区
                DataTable dtPatentCode = CurrencyFunction.GetCurrentData(int.Parse(ctn_Code), "PARENT_CODE", "sysCanton_Code");
                if (dtPatentCode.Rows.Count > 0 && tbTownName.Text.Trim() != "")
                {
                    MessageBox.Show("只能在最低的行政区才能添加乡镇！");
                    return;
                }
                else
                {
                    // Town text is checked before it is built into the DataTable.Select filter
                    // strings below.
                    if (!BuildLandBusiness.Function.CheckStr(tbTownName.Text.Trim()))
                    {
                        MessageBox.Show("不能包含非法字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Now the region's own row; its PARENT_CODE is compared in the loop below,
                    // which indexes Rows[0] without a count check.
                    dtPatentCode = CurrencyFunction.GetCurrentData(int.Parse(ctn_Code), "CTN_CODE", "sysCanton_Code");
                    DataTable dtTmp = dataGridViewEx1.DataSource;
                    DataRow[] rows1 = null;

                    string cityname = tbCtnName.Text;
                    string townname = tbTownName.Text.Trim();
                    if (tbTownName.Text == "")
                    {
                        // Region row: the sort order is the prefix and the name is left-padded by
                        // its length, minus 3 unless districtCode is 100000. Example: prefix
                        // "001002", name "X", other district → 1+6-3 = 4 chars, "   X".
                        _sortOrder = tbCtnName.Tag.ToString();
                        if (districtCode == 100000)
                            cityname = cityname.PadLeft(cityname.Length + _sortOrder.Length, ' ');
                        else
                            cityname = cityname.PadLeft(cityname.Length + _sortOrder.Length - 3, ' ');
                    }
                    else
                    {
                        // Town row: the rows whose Sort_Order starts with the prefix (the region
                        // row included) are counted and appended as three digits. Example: prefix
                        // "001" with the region row and two towns → "001003". With an empty
                        // prefix, rows are counted by Ctn_Name instead.
                        rows1 = dtTmp.Select("Sort_Order like '" + tbCtnName.Tag.ToString() + "%'");
                        if (tbCtnName.Tag.ToString() == "") rows1 = dtTmp.Select("Ctn_Name='" + tbCtnName.Text.Trim() + "'");
                        _sortOrder = tbCtnName.Tag.ToString() + rows1.Length.ToString("000");
                        if (districtCode == 100000)
                            townname = townname.PadLeft(townname.Length + _sortOrder.Length, ' ');
                        else
                            townname = townname.PadLeft(townname.Length + _sortOrder.Length - 3, ' ');
                    }
                    // Duplicates are matched on code plus padded town; for a region row a stored
                    // null Town is also checked, since null does not equal ''.
                    rows1 = dtTmp.Select("Ctn_Code='" + ctn_Code + "' AND Town = '" + townname + "'");
                    if (tbTownName.Text.Trim() == "" && rows1.Length == 0)
                        rows1 = dtTmp.Select("Ctn_Code='" + ctn_Code + "' AND Town is null");
                    if (rows1.Length > 0)
                    {
                        MessageBox.Show("所选的行政区已经存在，不能重复加入！");
                        return;
                    }

                    // An empty grid accepts the first row without a parent check.
                    if (dtTmp.Rows.Count > 0)
                    {
                        bool isExist = false;
                        for (int i = 0; i < dtTmp.Rows.Count; i++)
                        {
                            //如果没有选择乡镇，则判断上级行政区是否已经添加，
                            //如果选择乡镇，则判断该行政区是否添加
                            //不满足上级行政区已存在或 乡镇已经存在，则提示
                            if ((dtTmp.Rows[i]["Ctn_Code"].ToString() == dtPatentCode.Rows[0]["PARENT_CODE"].ToString() && tbTownName.Text.Trim() == "")
                                || (dtTmp.Rows[i]["Ctn_Code"].ToString() == ctn_Code && tbTownName.Text.Trim() != ""))
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (isExist == false)
                        {
                            MessageBox.Show("该市县的上级行政区还没有添加，不能添加该市县！");
                            return;
                        }
                    }
                    dataGridViewEx1.TypeParent = 1;
                    // The row exists only in the grid until Save writes it.
                    dataGridViewEx1.AddNew(this.Tag.ToString(), cityname, townname, _sortOrder, landClassId);
                }
            }
            else MessageBox.Show("请先选择‘市县区’！");
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        public override bool SaveData()
        {
            // Returns true whatever Save reports; a rule failure is shown in a message box only.
            base.SaveData();
            string result= Save(false);
            if (result=="")
                MessageBox.Show("保存成功!", "提示");
            else
                MessageBox.Show(result);
            return true;
        }
        public override bool CheckData(out string msg)
        {
            // Only the town text is checked here.
            if (!BuildLandBusiness.Function.CheckStr(tbTownName.Text))
            {
                msg = "不能包含非法字符！";
                return false;
            }
            else
            {
                msg = "";
                return true;
            }
        }
        /// <summary>
        /// 根据表格数据删除，添加行政区的信息，并且更新汇总的数据
        /// </summary>
        /// <param name="isCalu">是否计算表格的值</param>
        private string Save(bool isCalu)
        {
            string sql = "";
            System.Data.DataTable dt = dataGridViewEx1.DataSource;
            int wordCount = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A row fails when F89 > F2 or F6 > F2, e.g. F2=10, F6=12. The first failing row
                // stops the loop and nothing is written; double.Parse throws on an empty cell.
                if (double.Parse(dt.Rows[i]["F89"].ToString()) > double.Parse(dt.Rows[i]["F2"].ToString()) || double.Parse(dt.Rows[i]["F2"].ToString()) < double.Parse(dt.Rows[i]["F6"].ToString()))
                {
                    sql = "数据不符合'基本农田<=合计' 并且 '耕地<=合计'规则";
                    break;
                }
            }
            if (sql == "")
            {
                string insertSql = "";
                string tableId = CurrencyFunction.GetProjectId(nodeId);
                BL_Land_Class_TableClass landClassTable = new BL_Land_Class_TableClass();
                // The stored details are deleted before the inserts, so a save replaces the whole
                // set with the grid's rows.
                landClassTable.DeleteDetail(landClassId);
                dt.TableName = "BL_Land_Class_Detail";
                for (int i = 0; i < dt.Rows.Count; i++)     //遍历保存，行政区到乡镇的多行表格数据
                {
                    if (isCalu)
                    {
                        CurrencyFunction currencyFunction = new CurrencyFunction();
                        // Only on the delete path: totals are recalculated for each row's
                        // Sort_Order before it is inserted.
                        currencyFunction.CaleCtnAll(ref dt, dt.Rows[i]["Sort_Order"].ToString());//重新计算数据
                    }
                    // The id is projectId-districtCode-(stored rows + 1), e.g. "P1-320100-6" when
                    // 5 rows exist; the count is read again for each row, so each insert moves the
                    // number on.
                    int count = CurrencyFunction.GetTableRowsCount("BL_Land_Class_Detail") + 1;  //获取主键的值
                    string id = tableId + "-" + districtCode + "-" + count.ToString();
                    dt.Rows[i]["Id"] = id;
                    // Trimming strips the padding added in btnNew_Click before the row is stored.
                    dt.Rows[i]["Ctn_Name"] = dt.Rows[i]["Ctn_Name"].ToString().Trim();
                    dt.Rows[i]["Town"] = dt.Rows[i]["Town"].ToString().Trim();
                    insertSql = DataFun.GetInsertSql(dt, dt.Rows[i]);//获取插入语句
                    CurrencyFunction.RunSql(insertSql);
                }
                // The grid is reloaded from the stored rows; the returned wordCount is not used
                // here.
                dataGridViewEx1.DataSource = landClassTable.GetLandClassDetail(landClassId, ref wordCount);
                BL_Land_Class_TableClass.Instance.TotalLandDataToAppData(tableId);
            }
            return sql;
        }
        //删除按钮事件
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Y is -1 when no grid row is selected.
            if (dataGridViewEx1.Y != -1)
            {
                if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("你确认要删除当前行吗？", "询问", MessageBoxButtons.YesNo))
                {
                    dataGridViewEx1.Delete(dataGridViewEx1.Y);
                    // The deletion is saved at once, recalculating the region totals, and the grid
                    // is then reloaded. When a row breaks the area rule nothing is saved: the rule
                    // is shown and the grid keeps the deletion and the edits until they are fixed.
                    string result = Save(true);
                    if (result != "")
                        MessageBox.Show(result);
                    else
                        DataGridBind();
                }
            }
            else
            {
                MessageBox.Show("你没有选择要删除的行，删除操作无效！", "提示");
            }
        }
    }
}
