/*
 * Shows the administrative-region hierarchy from sysCanton_Code in a tree so a calling form can
 * pick a region, and in one mode lets the user maintain the regions themselves. The constructor's
 * typeParent value decides how the tree is built. It is either the whole tree under code 100000,
 * loaded as nodes expand, or the rows around a given region via AddTreeAll, nested or flat. The
 * same value decides which caller type btnOk_Click casts the parent form to and which of its
 * fields get the chosen region's values. A node with children gets a "nodeTemp" placeholder, which
 * tvCity_AfterExpand swaps for real children on first expansion. In mode 4 the form stays open as
 * an editor: CheckState toggles between viewing and editing, Save runs an INSERT or UPDATE, and a
 * maintenance routine recursively rewrites every region's Site path string while a progress window
 * shows the count.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 行政区域选择
    /// </summary>
    public class SelectCity : BaseForm
    {
        private IContainer components = null;

        private TreeView tvCity;
        private Button btnEditCity;
        private Button btnOk;
        private Button btnClose;
        private Label lbMsg;
        public ImageList iLSelectCity;
        private Button btnModify;
        private Button btnAdd;
        private Button btnCanel;
        private Label lbCtnCode;
        private BuildLandControlLibrary.TextBoxEx tbCtnCode;
        private Label lbCtnAbb;
        private BuildLandControlLibrary.TextBoxEx tbCtnAbb;
        private Label lbCtnName;
        private BuildLandControlLibrary.TextBoxEx tbCtnName;
        private Label lbGovName;
        private Label lbLandName;
        private BuildLandControlLibrary.TextBoxEx tbGovName;
        private BuildLandControlLibrary.TextBoxEx tbLandName;
        /// <summary>
        /// Tree style supplied by the caller; the value 1 lets flat mode-2 trees give nodes with
        /// children an expandable placeholder.
        /// </summary>
        private int nodeStyle;
        /// <summary>
        /// Progress window reused by every StartUpdateData run; it is hidden afterwards, not
        /// closed.
        /// </summary>
        private frmProgressBar frmBar = new frmProgressBar();

        /// <summary>
        /// Disposes the designer container, which owns iLSelectCity, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The maintenance labels, text boxes and buttons start hidden and disabled here; only
        /// InitFormStyle in mode 4 makes them visible. btnOk also starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCity));
            this.tvCity = new System.Windows.Forms.TreeView();
            this.btnEditCity = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
            this.iLSelectCity = new System.Windows.Forms.ImageList(this.components);
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCanel = new System.Windows.Forms.Button();
            this.lbCtnCode = new System.Windows.Forms.Label();
            this.tbCtnCode = new BuildLandControlLibrary.TextBoxEx();
            this.lbCtnAbb = new System.Windows.Forms.Label();
            this.tbCtnAbb = new BuildLandControlLibrary.TextBoxEx();
            this.lbCtnName = new System.Windows.Forms.Label();
            this.tbCtnName = new BuildLandControlLibrary.TextBoxEx();
            this.lbGovName = new System.Windows.Forms.Label();
            this.lbLandName = new System.Windows.Forms.Label();
            this.tbGovName = new BuildLandControlLibrary.TextBoxEx();
            this.tbLandName = new BuildLandControlLibrary.TextBoxEx();
            this.SuspendLayout();
            // 
            // tvCity
            // 
            this.tvCity.Location = new System.Drawing.Point(2, 1);
            this.tvCity.Name = "tvCity";
            this.tvCity.Size = new System.Drawing.Size(264, 350);
            this.tvCity.TabIndex = 0;
            this.tvCity.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCity_AfterSelect);
            // 
            // btnEditCity
            // 
            this.btnEditCity.Location = new System.Drawing.Point(285, 218);
            this.btnEditCity.Name = "btnEditCity";
            this.btnEditCity.Size = new System.Drawing.Size(75, 23);
            this.btnEditCity.TabIndex = 1;
            this.btnEditCity.Text = "编辑";
            this.btnEditCity.UseVisualStyleBackColor = true;
            this.btnEditCity.Visible = false;
            this.btnEditCity.Click += new System.EventHandler(this.btnEditCity_Click);
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(285, 276);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(285, 305);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "退出";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.ForeColor = System.Drawing.Color.Red;
            this.lbMsg.Location = new System.Drawing.Point(296, 44);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(0, 12);
            this.lbMsg.TabIndex = 2;
            // 
            // iLSelectCity
            // 
            this.iLSelectCity.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLSelectCity.ImageStream")));
            this.iLSelectCity.TransparentColor = System.Drawing.Color.Transparent;
            this.iLSelectCity.Images.SetKeyName(0, "");
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(285, 160);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 3;
            this.btnModify.Text = "维护";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Visible = false;
            this.btnModify.Click += new System.EventHandler(this.Modify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(285, 189);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "增加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCanel
            // 
            this.btnCanel.Enabled = false;
            this.btnCanel.Location = new System.Drawing.Point(285, 247);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Size = new System.Drawing.Size(75, 23);
            this.btnCanel.TabIndex = 1;
            this.btnCanel.Text = "取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            this.btnCanel.Visible = false;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // lbCtnCode
            // 
            this.lbCtnCode.AutoSize = true;
            this.lbCtnCode.BackColor = System.Drawing.Color.Transparent;
            this.lbCtnCode.Location = new System.Drawing.Point(272, 9);
            this.lbCtnCode.Name = "lbCtnCode";
            this.lbCtnCode.Size = new System.Drawing.Size(65, 12);
            this.lbCtnCode.TabIndex = 4;
            this.lbCtnCode.Text = "行政区编号";
            this.lbCtnCode.Visible = false;
            // 
            // tbCtnCode
            // 
            this.tbCtnCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtnCode.Enabled = false;
            this.tbCtnCode.InputMode = BuildLandControlLibrary.InputModeEnum.Digit;
            this.tbCtnCode.Location = new System.Drawing.Point(343, 4);
            this.tbCtnCode.Name = "tbCtnCode";
            this.tbCtnCode.Size = new System.Drawing.Size(132, 21);
            this.tbCtnCode.TabIndex = 5;
            this.tbCtnCode.Visible = false;
            // 
            // lbCtnAbb
            // 
            this.lbCtnAbb.AutoSize = true;
            this.lbCtnAbb.BackColor = System.Drawing.Color.Transparent;
            this.lbCtnAbb.Location = new System.Drawing.Point(272, 36);
            this.lbCtnAbb.Name = "lbCtnAbb";
            this.lbCtnAbb.Size = new System.Drawing.Size(65, 12);
            this.lbCtnAbb.TabIndex = 4;
            this.lbCtnAbb.Text = "行政区缩写";
            this.lbCtnAbb.Visible = false;
            // 
            // tbCtnAbb
            // 
            this.tbCtnAbb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtnAbb.Enabled = false;
            this.tbCtnAbb.InputMode = BuildLandControlLibrary.InputModeEnum.All;
            this.tbCtnAbb.Location = new System.Drawing.Point(343, 32);
            this.tbCtnAbb.Name = "tbCtnAbb";
            this.tbCtnAbb.Size = new System.Drawing.Size(132, 21);
            this.tbCtnAbb.TabIndex = 5;
            this.tbCtnAbb.Visible = false;
            // 
            // lbCtnName
            // 
            this.lbCtnName.AutoSize = true;
            this.lbCtnName.BackColor = System.Drawing.Color.Transparent;
            this.lbCtnName.Location = new System.Drawing.Point(272, 66);
            this.lbCtnName.Name = "lbCtnName";
            this.lbCtnName.Size = new System.Drawing.Size(65, 12);
            this.lbCtnName.TabIndex = 4;
            this.lbCtnName.Text = "行政区名称";
            this.lbCtnName.Visible = false;
            // 
            // tbCtnName
            // 
            this.tbCtnName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCtnName.Enabled = false;
            this.tbCtnName.InputMode = BuildLandControlLibrary.InputModeEnum.All;
            this.tbCtnName.Location = new System.Drawing.Point(343, 61);
            this.tbCtnName.Name = "tbCtnName";
            this.tbCtnName.Size = new System.Drawing.Size(132, 21);
            this.tbCtnName.TabIndex = 5;
            this.tbCtnName.Visible = false;
            // 
            // lbGovName
            // 
            this.lbGovName.AutoSize = true;
            this.lbGovName.BackColor = System.Drawing.Color.Transparent;
            this.lbGovName.Location = new System.Drawing.Point(284, 95);
            this.lbGovName.Name = "lbGovName";
            this.lbGovName.Size = new System.Drawing.Size(53, 12);
            this.lbGovName.TabIndex = 4;
            this.lbGovName.Text = "政府名称";
            this.lbGovName.Visible = false;
            // 
            // lbLandName
            // 
            this.lbLandName.AutoSize = true;
            this.lbLandName.BackColor = System.Drawing.Color.Transparent;
            this.lbLandName.Location = new System.Drawing.Point(283, 123);
            this.lbLandName.Name = "lbLandName";
            this.lbLandName.Size = new System.Drawing.Size(53, 12);
            this.lbLandName.TabIndex = 4;
            this.lbLandName.Text = "国土部门";
            this.lbLandName.Visible = false;
            // 
            // tbGovName
            // 
            this.tbGovName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGovName.Enabled = false;
            this.tbGovName.InputMode = BuildLandControlLibrary.InputModeEnum.All;
            this.tbGovName.Location = new System.Drawing.Point(343, 90);
            this.tbGovName.Name = "tbGovName";
            this.tbGovName.Size = new System.Drawing.Size(132, 21);
            this.tbGovName.TabIndex = 5;
            this.tbGovName.Visible = false;
            // 
            // tbLandName
            // 
            this.tbLandName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLandName.Enabled = false;
            this.tbLandName.InputMode = BuildLandControlLibrary.InputModeEnum.All;
            this.tbLandName.Location = new System.Drawing.Point(343, 119);
            this.tbLandName.Name = "tbLandName";
            this.tbLandName.Size = new System.Drawing.Size(132, 21);
            this.tbLandName.TabIndex = 5;
            this.tbLandName.Visible = false;
            // 
            // SelectCity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 354);
            this.Controls.Add(this.tbLandName);
            this.Controls.Add(this.tbGovName);
            this.Controls.Add(this.tbCtnName);
            this.Controls.Add(this.tbCtnAbb);
            this.Controls.Add(this.tbCtnCode);
            this.Controls.Add(this.lbLandName);
            this.Controls.Add(this.lbGovName);
            this.Controls.Add(this.lbCtnName);
            this.Controls.Add(this.lbCtnAbb);
            this.Controls.Add(this.lbCtnCode);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCanel);
            this.Controls.Add(this.btnEditCity);
            this.Controls.Add(this.tvCity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectCity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "行政区域选择";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SelectCity_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Raised once per top-level region by StartUpdateData, which subscribes
        /// SelectCity_dataBaseProgressDelegate just before its loop.
        /// </summary>
        public event DataBaseProgressDelegate dataBaseProgressDelegate;

        /// <summary>
        /// Loaded once when the form object is created, before the constructor body runs. AddTree,
        /// node expansion and the HasChildNode checks all read this copy, and InitForm does not
        /// reload it.
        /// </summary>
        private DataTable NodeDt = TreeViewDataPack.GetTreeData();

        /// <summary>
        /// The parent form must be of the type btnOk_Click expects for typeParentPar, because
        /// btnOk_Click casts it without checking; mode 3 is the only one that tests the type first.
        /// </summary>
        public SelectCity(Form form, int typeParentPar, int nodeId, int _nodeStyle)
        {
            InitializeComponent();

            // Kept separately so StartUpdateData can rebuild the tree for the same region after
            // renumbering Site values.
            _nodeId = nodeId;
            InitForm(form, typeParentPar, nodeId, _nodeStyle);
        }

        private Form parentForm;
        private int typeParent;
        private int NodeID;

        /// <summary>
        /// Also called again after each save in mode 4 to rebuild the tree. Style comes first
        /// because InitFormData relies on tvCity.ImageList being set.
        /// </summary>
        private void InitForm(Form form, int typeParentPar, int nodeId, int _nodeStyle)
        {
            #region 变量初始化
            parentForm = form;
            typeParent = typeParentPar;
            NodeID = nodeId;
            nodeStyle = _nodeStyle;
            #endregion

            InitFormStyle();
            InitFormData(nodeId);
        }

        private void InitFormStyle()
        {
            #region 窗口风格初始化
            this.tvCity.ImageList = iLSelectCity;

            // Mode 4 is the maintenance editor. The text boxes sit at x=343 with width 132, so
            // they end at 475, past the designer's 380-pixel client width; hence the wider form.
            if (typeParent == 4)
            {
                this.lbCtnCode.Visible = true;
                this.tbCtnCode.Visible = true;
                this.lbCtnAbb.Visible = true;
                this.tbCtnAbb.Visible = true;
                this.lbCtnName.Visible = true;
                this.tbCtnName.Visible = true;
                this.lbGovName.Visible = true;
                this.tbGovName.Visible = true;
                this.lbLandName.Visible = true;
                this.tbLandName.Visible = true;

                this.btnModify.Visible = true;
                this.btnAdd.Visible = true;

                this.btnEditCity.Visible = true;
                this.btnCanel.Visible = true;

                this.Width = 491;

                btnOk.Text = "保存";
                this.Text = "数据字典维护";
            }
            else
            {
                // Selection modes can confirm at once. In mode 4, OK acts as Save and stays
                // disabled until CheckState enters edit mode.
                this.btnOk.Enabled = true;
            }
            #endregion
        }

        private void InitFormData(int nodeId)
        {
            #region 窗口数据初始化
            // Clearing first keeps a rebuild through InitForm from duplicating nodes.
            tvCity.Nodes.Clear();

            // Modes 0 and 5 show the full hierarchy from the top-level parent code 100000 and load
            // deeper levels on expand.
            if (typeParent == 0 || typeParent == 5)
            {
                AddTree(100000, null);

                tvCity.AfterExpand += new TreeViewEventHandler(tvCity_AfterExpand);
            }
            else
            {
                CreateTree(nodeId);
            }

            #endregion
        }

        /// <summary>
        /// For any code except 510000, builds the tree from rows returned for that region; 510000
        /// takes the same lazy full-tree path as modes 0 and 5.
        /// </summary>
        public void CreateTree(int ctnCode)
        {
            //生成树;
            if (ctnCode != 510000)
            {
                TreeViewDataPack treeViewDataPack = new TreeViewDataPack();

                // Fills dvDataTable, which AddTreeAll filters; it has to be set before AddTreeAll
                // runs.
                dvDataTable = treeViewDataPack.GetTreeData(ctnCode, nodeStyle);

                DataTable currentData = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");

                int iCountNum = dvDataTable.Rows.Count;

                // Starts from the given region's parent, so the first level holds the region and
                // its siblings found in dvDataTable. If no row exists for the code, the tree stays
                // empty.
                if (currentData.Rows.Count > 0)
                    AddTreeAll(int.Parse(currentData.Rows[0]["PARENT_CODE"].ToString()), null);

                // Only mode 2 needs the expansion handler here, because in this path AddTreeAll
                // adds placeholders only in mode 2.
                if (typeParent == 2) tvCity.AfterExpand += new TreeViewEventHandler(tvCity_AfterExpand);
            }
            else
            {
                AddTree(100000, null);

                tvCity.AfterExpand += new TreeViewEventHandler(tvCity_AfterExpand);
            }
        }

        /// <summary>
        /// Adds the status '0' rows of dvDataTable whose parent is parentId. With a null pNode it
        /// makes first-level nodes and recurses into each one, passing that node as the parent.
        /// </summary>
        public void AddTreeAll(int parentId, TreeNode pNode)
        {
            DataView dv = new DataView(dvDataTable);

            dv.RowFilter = "[status]   = '0' and [PARENT_CODE]   =   " + parentId.ToString() + "";

            foreach (DataRowView dr in dv)
            {//绑定根节点;
                TreeNode childNode;
                if (pNode == null)
                {
                    childNode = new TreeNode();
                    childNode.Text = dr["CTN_NAME"].ToString();
                    childNode.Tag = dr["CTN_CODE"].ToString();
                    childNode.ImageIndex = 0;

                    // In mode 2 the first-level nodes are never shown; their children are placed
                    // flat in tvCity.Nodes by the branch below.
                    if (typeParent != 2)
                        tvCity.Nodes.Add(childNode);

                    AddTreeAll(int.Parse(dr["CTN_CODE"].ToString()), childNode); //递归绑定子节点;

                    continue;
                }
                else
                {
                    // For a parent form titled "预审与选址意见书", only one level below each first-level
                    // node is loaded. That path skips the recursion used by the other forms.
                    if (parentForm.Text != "预审与选址意见书")
                    {
                        //绑定子节点;
                        childNode = new TreeNode();
                        childNode.Text = dr["CTN_NAME"].ToString();
                        childNode.Tag = dr["CTN_CODE"].ToString();

                        // Modes other than 2 nest the child under pNode. Mode 2 puts it at the top
                        // level and gives it a placeholder only when nodeStyle is 1 and NodeDt has
                        // children for it.
                        if (typeParent != 2)
                            pNode.Nodes.Add(childNode);
                        else if (nodeStyle == 1 && TreeViewDataPack.HasChildNode(int.Parse(dr["CTN_CODE"].ToString()), NodeDt))
                        {
                            //有子节点时加空节点;
                            childNode.Nodes.Add("nodeTemp", "");
                            tvCity.Nodes.Add(childNode);
                        }
                        else
                        {
                            tvCity.Nodes.Add(childNode);
                        }
                        // Only nested modes recurse; mode 2 relies on placeholders and
                        // tvCity_AfterExpand for deeper levels.
                        if (typeParent != 2)
                            AddTreeAll(int.Parse(dr["CTN_CODE"].ToString()), childNode);
                    }
                    else
                    {
                        if (dr["CTN_NAME"].ToString() != "市" && dr["CTN_NAME"].ToString() != "县" && dr["CTN_NAME"].ToString() != "市辖区")
                        {
                            childNode = new TreeNode();
                            childNode.Text = dr["CTN_NAME"].ToString();
                            childNode.Tag = dr["CTN_CODE"].ToString();

                            if (typeParent != 2)
                                pNode.Nodes.Add(childNode);
                            else
                                tvCity.Nodes.Add(childNode);
                        }
                        else
                        {
                            // Rows named 市, 县 or 市辖区 get no node of their own; their children are
                            // attached to pNode. For example, districts under a "市辖区" row appear
                            // directly under the city.
                            AddTreeAll(int.Parse(dr["CTN_CODE"].ToString()), pNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the first level from NodeDt and one level below it; deeper levels are left to
        /// placeholders and tvCity_AfterExpand.
        /// </summary>
        private void AddTree(int ParentID, TreeNode pNode)
        {
            DataView dv = NodeDt.Copy().DefaultView;
            if (pNode == null) //树的根节点;
            {
                dv.RowFilter = " status= '0' and PARENT_CODE = " + ParentID;
            }
            else
            {
                // Rows whose PARENT_CODE is -2 match under every first-level node, so they appear
                // as children of each one.
                dv.RowFilter = "(PARENT_CODE = " + ParentID + " or PARENT_CODE=-2) and status= '0'";
            }
            foreach (DataRowView dr in dv)
            {
                //绑定父节点;
                TreeNode childNode;
                if (pNode == null)
                {
                    childNode = new TreeNode();
                    childNode.Text = dr["CTN_NAME"].ToString();
                    childNode.Tag = dr["CTN_CODE"].ToString();
                    childNode.ImageIndex = 0;

                    if (typeParent != 2)
                        tvCity.Nodes.Add(childNode);
                    // Recursion happens only from first-level rows; the child branch below does
                    // not recurse.
                    AddTree(int.Parse(dr["CTN_CODE"].ToString()), childNode); //递归绑定子节点;
                    continue;
                }

                //绑定子节点;
                childNode = new TreeNode();
                childNode.Text = dr["CTN_NAME"].ToString();
                childNode.Tag = dr["CTN_CODE"].ToString();
                childNode.ImageIndex = 0;

                // The placeholder is added when the row has children in NodeDt and either the mode
                // is not 2 or nodeStyle is 1.
                if (TreeViewDataPack.HasChildNode(int.Parse(dr["CTN_CODE"].ToString()),NodeDt) && (typeParent != 2 || (typeParent == 2 && nodeStyle==1)  )) //不为驻地类型时才增加空节点
                {
                    childNode.Nodes.Add("nodeTemp", "");
                }
                // In mode 2 the first-level nodes were not added, so their children become the
                // visible top level.
                if (typeParent == 2)
                    tvCity.Nodes.Add(childNode);
                else
                    pNode.Nodes.Add(childNode);
            }
        }


        /// <summary>
        /// Loads a node's children the first time it expands, reading NodeDt. Each new child with
        /// children of its own gets a placeholder, so loading continues one level per expansion.
        /// </summary>
        private void tvCity_AfterExpand(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node; //当前节点对象;
            // Once the placeholder is removed, later expansions add nothing, and so does a handler
            // subscribed more than once.
            if (node.Nodes.ContainsKey("nodeTemp"))
            {
                node.Nodes.RemoveByKey("nodeTemp");
                //根据当前节点的ID查找数据库中以当前节点为父节点的记录;
                DataView dvRoute = TreeViewDataPack.GetChileNode(int.Parse(node.Tag.ToString()), NodeDt);

                //循环将搜索出来的记录动态加上子节点到当前节点中去;
                TreeNode childNode;
                foreach (DataRowView dr in dvRoute)
                {
                    childNode = new TreeNode();
                    childNode.Text = dr["CTN_NAME"].ToString();
                    childNode.Tag = dr["CTN_CODE"].ToString();
                    childNode.ImageIndex = 0;
                    if (TreeViewDataPack.HasChildNode(int.Parse(dr["CTN_CODE"].ToString()), NodeDt))
                    {
                        childNode.Nodes.Add("nodeTemp", "");
                    }
                    node.Nodes.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Every mode except 4 parses the selected node's Tag as the region code and reads that
        /// row, so a node must be selected and the row must exist. Each mode then copies the values
        /// into fields of its caller type.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (typeParent == 0)
            {
                UserLogin frm = (UserLogin)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                frm.tbCitySelect.Text = "行政区代码：" + myTable.Rows[0]["CTN_CODE"].ToString() + "   " + "行政区名：" + myTable.Rows[0]["CTN_NAME"].ToString() + "   " + "行政区位名称缩写：" + myTable.Rows[0]["CTN_ABB"].ToString();
                frm.CtnCode = myTable.Rows[0]["CTN_CODE"].ToString();
                frm.CtnName = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.CtnAbb = myTable.Rows[0]["CTN_ABB"].ToString();
            }
            else if (typeParent == 1)
            {
                DialogProject frm = (DialogProject)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                frm.tbCtn.Text = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.Tag = myTable.Rows[0]["CTN_CODE"].ToString();
            }
            else if (typeParent == 2)
            {
                CreateCTN frm = (CreateCTN)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                frm.tbCtn.Text = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.Tag = myTable.Rows[0]["CTN_CODE"].ToString();
            }
            else if (typeParent == 3)
            {
                // Mode 3 also passes the region's Site string through tbCtnName.Tag.
                if (parentForm is BL_Land_Class)
                {
                    BL_Land_Class frm = (BL_Land_Class)parentForm;
                    int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                    DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                    frm.tbCtnName.Text = myTable.Rows[0]["CTN_NAME"].ToString();
                    frm.tbCtnName.Tag = myTable.Rows[0]["Site"].ToString();
                    frm.Tag = myTable.Rows[0]["CTN_CODE"].ToString();
                }
                else if (parentForm is BL_Plot_Class)
                {
                    BL_Plot_Class frm = (BL_Plot_Class)parentForm;
                    int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                    DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                    frm.tbCtnName.Text = myTable.Rows[0]["CTN_NAME"].ToString();
                    frm.tbCtnName.Tag = myTable.Rows[0]["Site"].ToString();
                    frm.Tag = myTable.Rows[0]["CTN_CODE"].ToString();
                }
            }
            else if (typeParent == 4)
            {
                // All five fields are required. The code box has Digit input mode and is parsed as
                // an int below; the other four go through Function.CheckStr.
                if (tbCtnCode.Text.Trim() == "" || tbCtnAbb.Text.Trim() == "" ||
                    tbCtnName.Text.Trim() == "" || tbGovName.Text.Trim() == "" ||
                    tbLandName.Text.Trim() == "")
                {
                    MessageBox.Show("输入不能为空");
                    return;
                }

                if (!Function.CheckStr(tbCtnAbb.Text) || !Function.CheckStr(tbCtnName.Text) || !Function.CheckStr(tbGovName.Text) || !Function.CheckStr(tbLandName.Text))
                {
                    MessageBox.Show("不能包含非法字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string sql = "";
                // An enabled code box means Add was pressed. The new row's parent is the selected
                // node, which cannot change because CheckState disabled the tree.
                if (tbCtnCode.Enabled)
                {
                    int p_Code = int.Parse(tvCity.SelectedNode.Tag.ToString());

                    // Single quotes in the text values are doubled so they fit inside the SQL
                    // string literals. The code and the parent code are inserted as integers.
                    sql = "insert into sysCanton_Code (Ctn_Code,Ctn_Name,Ctn_Abb,Gov_Name,Land_Dp_Name,Parent_Code) values (" + int.Parse(tbCtnCode.Text.Trim()) + ",'" + tbCtnName.Text.Trim().Replace("'", "''") + "','" + tbCtnAbb.Text.Trim().Replace("'", "''") + "','" + tbGovName.Text.Trim().Replace("'", "''") + "','" + tbLandName.Text.Trim().Replace("'", "''") + "'," + p_Code + ")";
                }
                else
                {
                    int ctnCode = int.Parse(tbCtnCode.Text.Trim());
                    // In an update the code box is disabled, so the region keeps its code; only
                    // the four descriptive columns change.
                    sql = "update sysCanton_Code set Ctn_Name='" + tbCtnName.Text.Trim().Replace("'", "''") + "',Ctn_Abb='" + tbCtnAbb.Text.Trim().Replace("'", "''") + "',Gov_Name='" + tbGovName.Text.Trim().Replace("'", "''") + "',Land_Dp_Name='" + tbLandName.Text.Trim().Replace("'", "''") + "' where Ctn_Code=" + ctnCode;
                }
                CurrencyFunction.RunSql(sql);
                // Returns the form to view mode; this toggle pairs with the one made by Edit or
                // Add.
                CheckState();

                MessageBox.Show("当前操作成功进行");
                if (tbCtnCode.Enabled)
                {
                    // The INSERT sets no Site value, so the user is offered the full Site
                    // renumbering right away.
                    if (MessageBox.Show("新增新行政区，是否进行数据维护，数据才能正常工作？", "数据维护", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {                        
                        Modify_Click(null, null);
                    }
                    tbCtnCode.Enabled = false;
                }
                // Rebuilds the tree so the inserted or renamed region appears.
                InitForm(parentForm, typeParent, NodeID, nodeStyle);
            }
            else if (typeParent == 5)
            {
                frmNewData frm = (frmNewData)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");

                frm.CtnCode = myTable.Rows[0]["CTN_CODE"].ToString();
                frm.CtnName = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.CtnAbb = myTable.Rows[0]["CTN_ABB"].ToString();

                frm.tbCitySelect.Text = "行政区代码：" + myTable.Rows[0]["CTN_CODE"].ToString() + "   " + "行政区名：" + myTable.Rows[0]["CTN_NAME"].ToString() + "   " + "行政区位名称缩写：" + myTable.Rows[0]["CTN_ABB"].ToString();
            }
            else if (typeParent == 6)
            {
                AddNewKcdjzl frm = (AddNewKcdjzl)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                frm.tbCtn.Text = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.kcdjzlxzq = myTable.Rows[0]["CTN_CODE"].ToString();
            }
            else if (typeParent == 7)
            {
                BL_PROJ_CTNAREA frm = (BL_PROJ_CTNAREA)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");                
                frm.ctnname = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.ctncode = myTable.Rows[0]["CTN_CODE"].ToString();
            }
            else if (typeParent == 8)
            {
                BL_PROJ_GTDCXZ frm = (BL_PROJ_GTDCXZ)parentForm;
                int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
                DataTable myTable = CurrencyFunction.GetCurrentData(ctnCode, "CTN_CODE", "sysCanton_Code");
                frm.ctnname = myTable.Rows[0]["CTN_NAME"].ToString();
                frm.ctncode = myTable.Rows[0]["CTN_CODE"].ToString();
            }

            // Selection modes close after handing the value back; mode 4 stays open for further
            // edits.
            if (typeParent != 4)
                Close();
        }

        #region 生成Site并把更新结果串话到子菜单中

        private void Modify_Click(object sender, EventArgs e)
        {
            StartUpdateData();
        }

        /// <summary>
        /// Copies the current step, total and message into the progress window.
        /// </summary>
        void SelectCity_dataBaseProgressDelegate(int progress, int count, string title)
        {
            frmBar.Progress = progress;
            frmBar.Max = count;
            frmBar.Title = title;
        }

        /// <summary>
        /// 对行政区进行升级
        /// </summary>
        private void StartUpdateData()
        {
            // Each call subscribes the handler again before raising the event, so the event is
            // never raised without a handler.
            frmBar.Show();
            this.dataBaseProgressDelegate += new DataBaseProgressDelegate(SelectCity_dataBaseProgressDelegate);
            // Site numbering starts at the regions directly under 100000. Siblings are numbered in
            // the order the query returns them.
            string sql = "select * from syscanton_code where parent_code=100000";
            DataTable xzqDt = CurrencyFunction.GetCurrentDataSql(sql);
            frmBar.Max = xzqDt.Rows.Count;
            for(int i=0;i<xzqDt.Rows.Count;i++)
            {
                dataBaseProgressDelegate((i + 1), xzqDt.Rows.Count, "正在进行数据维护，这将就花费较长时间，请稍等"); //触发事件，调用用户代码为更新对话框赋值 
                // Top-level Site is the 1-based position padded to three digits: the first row
                // gets "001" and the twelfth "012".
                string mySite = (i + 1).ToString("000");
                sql = "UPDATE sysCanton_Code SET Site='" + mySite + "' WHERE Ctn_Code=" + xzqDt.Rows[i]["Ctn_Code"].ToString();
                CurrencyFunction.RunSql(sql);
                // The recursion renumbers every descendant before moving on to the next top-level
                // region.
                UpdateData(xzqDt.Rows[i]["Ctn_Code"].ToString(), mySite);
            }
            frmBar.Visible = false;
            this.tvCity.Nodes.Clear();
            // Rebuilds the tree for the region the form was opened with, stored in _nodeId.
            CreateTree(_nodeId);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="pCtnCode"></param>
        /// <param name="pSort"></param>
        private void UpdateData(string pCtnCode, string pSort)
        {
            // Each child's Site is its parent's Site plus its own three-digit position. For
            // example, the children of "002" become "002001" and "002002", and the first
            // grandchild becomes "002001001".
            string sql = "SELECT * FROM sysCanton_Code where Parent_Code=" + pCtnCode;
            DataTable SiteDt = CurrencyFunction.GetCurrentDataSql(sql);
            for (int i = 0; i < SiteDt.Rows.Count; i++)
            {
                string mySite = pSort + (i + 1).ToString("000");
                sql = "UPDATE sysCanton_Code SET Site='" + mySite + "' WHERE Ctn_Code=" + SiteDt.Rows[i]["Ctn_Code"].ToString();
                CurrencyFunction.RunSql(sql);
                UpdateData(SiteDt.Rows[i]["Ctn_Code"].ToString(), mySite);
            }
        }

        #endregion

        #region 对行政区进行维护
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnEditCity_Click(object sender, EventArgs e)
        {
            CheckState();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The selected node becomes the parent of the region being added.
            int ctnCode = int.Parse(tvCity.SelectedNode.Tag.ToString());
            SysTableClass sysTableClass = new SysTableClass();
            string ctnSite = sysTableClass.Get_sysCtn_Site(ctnCode);
            // Each Site level is three characters, so a length above 6 means the third level or
            // deeper. "001002" is accepted and "001002003" is refused.
            if (ctnSite.Length > 6)
            {
                MessageBox.Show("只能在市级及市级以上行政区添加", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // Enters edit mode before the fields are cleared.
            CheckState();

            // An enabled code box is what btnOk_Click uses to choose INSERT over UPDATE. Only this
            // handler enables it; saving the new region or 取消 disables it again.
            tbCtnCode.Enabled = true;
            tbCtnCode.Text = "";
            tbCtnAbb.Text = "";
            tbCtnName.Text = "";
            tbGovName.Text = "";
            tbLandName.Text = "";
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            // Leaves edit mode and disables the code box so the next Save is an UPDATE. The fields
            // keep whatever was typed until another node is selected.
            CheckState();
            tbCtnCode.Enabled = false;
        }

        /// <summary>
        /// Flips each state instead of setting it, so every entry into edit mode (Edit or Add) must
        /// be followed by exactly one exit (Save or Cancel). The starting states put view and edit
        /// controls on opposite sides.
        /// </summary>
        private void CheckState()
        {
            btnAdd.Enabled = !btnAdd.Enabled;
            btnEditCity.Enabled = !btnEditCity.Enabled;
            btnCanel.Enabled = !btnCanel.Enabled;
            btnOk.Enabled = !btnOk.Enabled;

            tbCtnAbb.Enabled = !tbCtnAbb.Enabled;
            tbCtnName.Enabled = !tbCtnName.Enabled;
            tbGovName.Enabled = !tbGovName.Enabled;
            tbLandName.Enabled = !tbLandName.Enabled;

            // Disabling the tree while editing fixes the selected node, which is the insert parent
            // and the source of the fields.
            tvCity.Enabled = !tvCity.Enabled;
        }

        /// <summary>
        /// In mode 4, fills the edit fields from the selected region's row.
        /// </summary>
        private void tvCity_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (typeParent == 4)
            {
                SysTableClass sysTableClass = new SysTableClass();
                DataTable myTable = sysTableClass.Get_sysCtnDt(int.Parse(e.Node.Tag.ToString()));
                // If the region has no row, the fields keep their previous values.
                if (myTable.Rows.Count > 0)
                {
                    tbCtnCode.Text = myTable.Rows[0]["Ctn_Code"].ToString();
                    tbCtnAbb.Text = myTable.Rows[0]["Ctn_Abb"].ToString();
                    tbCtnName.Text = myTable.Rows[0]["Ctn_Name"].ToString();
                    tbGovName.Text = myTable.Rows[0]["Gov_Name"].ToString();
                    tbLandName.Text = myTable.Rows[0]["Land_Dp_Name"].ToString();
                }
            }
        }
        #endregion

        /// <summary>
        /// Set only by CreateTree and read by AddTreeAll.
        /// </summary>
        private DataTable dvDataTable;
        private int _nodeId;

        /// <summary>
        /// Does nothing; all setup happens in the constructor through InitForm.
        /// </summary>
        private void SelectCity_Load(object sender, EventArgs e)
        {

        }
    }
}
