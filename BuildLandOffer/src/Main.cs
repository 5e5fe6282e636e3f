/*
 * Main window, with a project tree on the left and, on the right, a docked child form for the
 * selected node, picked by the node's type. Each tree node keeps its identity in its Tag as four
 * fields joined by '♀': node id, type, district code and project id. NodeField splits these
 * fields, and the menus, child forms and plot commands read them. Selecting a node disposes the
 * previous child form before a new one is made, and Save asks that form to check and then save.
 * The window position, size, splitter positions and state are read from FrmState on load and
 * written back when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 主窗口：左边是项目树，右边是所选节点的窗体
    /// </summary>
    public partial class Main : Form
    {
        public TreeView tvButtom;
        private MenuStrip menuMain;
        private ToolStripMenuItem miNewProject;
        private ToolStripMenuItem miSave;
        private ToolStripMenuItem miDictionary;
        private ToolStripMenuItem miExit;
        private SplitContainer splitMain;
        private SplitContainer splitTree;
        private Label lbDatabase;
        private ContextMenuStrip menuCoordinate;

        /// <summary>
        /// 右边显示的节点窗体
        /// </summary>
        private BaseForm nodeForm;

        /// <summary>
        /// Reads the stored window layout once on load and writes it once on close.
        /// </summary>
        private FrmState frmState = new FrmState();

        public Main()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip();
            this.miNewProject = new ToolStripMenuItem();
            this.miSave = new ToolStripMenuItem();
            this.miDictionary = new ToolStripMenuItem();
            this.miExit = new ToolStripMenuItem();
            this.splitMain = new SplitContainer();
            this.splitTree = new SplitContainer();
            this.tvButtom = new TreeView();
            this.lbDatabase = new Label();
            this.menuCoordinate = new ContextMenuStrip();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new ToolStripItem[] { this.miNewProject, this.miSave, this.miDictionary, this.miExit });
            this.miNewProject.Text = "新建项目";
            this.miNewProject.Click += new EventHandler(this.miNewProject_Click);
            this.miSave.Text = "保存";
            this.miSave.Click += new EventHandler(this.miSave_Click);
            this.miDictionary.Text = "数据字典维护";
            this.miDictionary.Click += new EventHandler(this.miDictionary_Click);
            this.miExit.Text = "退出";
            this.miExit.Click += new EventHandler(this.miExit_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Panel1.Controls.Add(this.splitTree);
            // 
            // splitTree
            // 
            this.splitTree.Dock = DockStyle.Fill;
            this.splitTree.Orientation = Orientation.Horizontal;
            this.splitTree.Panel1.Controls.Add(this.tvButtom);
            this.splitTree.Panel2.Controls.Add(this.lbDatabase);
            // 
            // tvButtom
            // 
            this.tvButtom.Dock = DockStyle.Fill;
            this.tvButtom.HideSelection = false;
            this.tvButtom.Name = "tvButtom";
            this.tvButtom.AfterSelect += new TreeViewEventHandler(this.tvButtom_AfterSelect);
            this.tvButtom.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.tvButtom_NodeMouseClick);
            // 
            // lbDatabase
            // 
            this.lbDatabase.Dock = DockStyle.Fill;
            this.lbDatabase.Padding = new Padding(6);
            // 
            // menuCoordinate
            // 
            this.menuCoordinate.Items.Add("新增勘测定界资料", null, new EventHandler(this.AddKcdjzl_Click));
            // 
            // Main
            // 
            this.ClientSize = new Size(1000, 680);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "Main";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "四川省建设用地预审报盘软件";
            this.Load += new EventHandler(this.Main_Load);
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Only the first district row is shown. With no rows the label stays empty.
            DataTable ctn = new SysTableClass().Get_sysCtn_Paramter();
            if (ctn.Rows.Count > 0)
                lbDatabase.Text = "本库行政区：" + ctn.Rows[0]["CTN_NAME"] + "（" + ctn.Rows[0]["CTN_CODE"] + "）";
            // The layout is restored before the tree is built, and level 0 expands no node.
            LoadState();
            CreateTreeTop(0, "");
        }

        #region 窗体状态

        /// <summary>
        /// 恢复上次关闭时的窗口位置、大小和拆分栏位置
        /// </summary>
        private void LoadState()
        {
            Dictionary<string, int> value = new Dictionary<string, int>();
            foreach (DataRow row in frmState.LoadFrmState().Rows)
            {
                int v;
                // Values that are not integers are skipped, so that setting keeps its designer
                // value.
                if (int.TryParse(row["Para_Value"].ToString(), out v))
                    value[row["Para_Name"].ToString()] = v;
            }
            int x, y, width, height, h, v2, state;
            // Each pair is applied only when both of its values were stored.
            if (value.TryGetValue("窗体在屏幕中的X坐标", out x) && value.TryGetValue("窗体在屏幕中的Y坐标", out y))
                Location = new Point(x, y);
            if (value.TryGetValue("窗体的宽度", out width) && value.TryGetValue("窗体的高度", out height))
                Size = new Size(width, height);
            // The saved splitter distance is used only when it leaves both panels above their
            // minimum sizes. Otherwise the designer value stays.
            if (value.TryGetValue("拆分栏横向位置", out h) && h > splitMain.Panel1MinSize && h < splitMain.Width - splitMain.Panel2MinSize)
                splitMain.SplitterDistance = h;
            if (value.TryGetValue("拆分栏纵向位置", out v2) && v2 > splitTree.Panel1MinSize && v2 < splitTree.Height - splitTree.Panel2MinSize)
                splitTree.SplitterDistance = v2;
            // Only the maximized state is restored, so a stored minimized state is not applied.
            if (value.TryGetValue("窗体状态", out state) && state == (int)FormWindowState.Maximized)
                WindowState = FormWindowState.Maximized;
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the window is maximized or minimized, RestoreBounds gives the normal-state
            // rectangle, so the next start gets a usable size and position.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            frmState.InsertFrmState((int)WindowState, bounds.X, bounds.Y, bounds.Width, bounds.Height,
                splitMain.SplitterDistance, splitTree.SplitterDistance);
        }

        #endregion

        #region 项目树

        /// <summary>
        /// 重建项目树：各项目，及其 BL_PROJ_DATA 节点（按 ParentId 挂接）；展开 level 层，选中 selectId 节点
        /// </summary>
        public void CreateTreeTop(int level, string selectId)
        {
            // Repainting is held off while the whole tree is cleared and rebuilt.
            tvButtom.BeginUpdate();
            tvButtom.Nodes.Clear();
            foreach (DataRow proj in CurrencyFunction.GetCurrentDataSql("SELECT * FROM BL_PROJ_BUILD").Rows)
            {
                string projId = proj["GUId"].ToString();
                TreeNode projNode = new TreeNode(proj["Proj_Name"].ToString());
                // Project nodes use type 0 and repeat the project id as both the node id and the
                // project id, so NodeField reads them the same way as data nodes.
                projNode.Tag = projId + "♀0♀" + proj["Ctn_Code"] + "♀" + projId;
                tvButtom.Nodes.Add(projNode);
                // All BL_PROJ_DATA rows of the project are read once and then filtered in memory
                // at each level. Top-level rows have ParentId "0".
                AddChildNodes(projNode, "0", CurrencyFunction.GetCurrentData(projId, "Proj_Id", "BL_PROJ_DATA"));
            }
            foreach (TreeNode node in AllNodes(tvButtom.Nodes))
            {
                // Levels count from 0 at the project nodes, so a level of 2 expands the projects
                // and their direct children.
                if (node.Level < level)
                    node.Expand();
                // Setting SelectedNode fires AfterSelect, which shows the node's form. If several
                // nodes share selectId, the last one visited stays selected.
                if (NodeField(node, 0) == selectId)
                    tvButtom.SelectedNode = node;
            }
            tvButtom.EndUpdate();
        }

        private void AddChildNodes(TreeNode parent, string parentId, DataTable nodes)
        {
            // Quotes are doubled so that an id containing an apostrophe still forms a valid
            // DataTable filter.
            foreach (DataRow row in nodes.Select("ParentId = '" + parentId.Replace("'", "''") + "'"))
            {
                TreeNode node = new TreeNode(row["ShowName"].ToString());
                node.Tag = row["Id"] + "♀" + row["Style"] + "♀" + row["DistrictCode"] + "♀" + row["Proj_Id"];
                // Only coordinate and survey-record types get a context menu. Other types get
                // null.
                node.ContextMenuStrip = NodeMenu(int.Parse(row["Style"].ToString()));
                parent.Nodes.Add(node);
                // The recursion ends at a row that no other row names as its parent.
                AddChildNodes(node, row["Id"].ToString(), nodes);
            }
        }

        /// <summary>
        /// Yields every node in pre-order, each parent before its children, by recursing into each
        /// node's child collection.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// 节点 Tag 的第 i 项：0 节点ID，1 类型，2 行政区代码，3 项目ID
        /// </summary>
        private static string NodeField(TreeNode node, int i)
        {
            return node.Tag.ToString().Split('♀')[i];
        }

        /// <summary>
        /// 坐标节点可新增勘测定界资料；勘测定界资料节点有导入、导出和删除
        /// </summary>
        private ContextMenuStrip NodeMenu(int style)
        {
            // Types 2, 3 and 5 share one menu instance. Each survey-record node of type 22, 32 or
            // 52 gets its own menu built here.
            switch (style)
            {
                case 2:
                case 3:
                case 5:
                    return menuCoordinate;
                case 22:
                case 32:
                case 52:
                    ContextMenuStrip menu = new ContextMenuStrip();
                    menu.Items.Add(CreateContextMenu("导入地块(txt格式)", 5));
                    menu.Items.Add(CreateContextMenu("导出地块(txt格式)", 6));
                    menu.Items.Add(CreateContextMenu("删除所有地块", 9));
                    menu.Items.Add(CreateContextMenu("删除勘测定界资料", 11));
                    return menu;
            }
            return null;
        }

        /// <summary>
        /// 菜单项：点击时对选中节点执行命令 cmd（5 导入地块，6 导出地块，9 删除所有地块，11 删除勘测定界资料）
        /// </summary>
        public ToolStripMenuItem CreateContextMenu(string text, int cmd)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            // The node is read when the item is clicked, not when the menu is built, so the
            // command acts on the node selected at that moment.
            item.Click += delegate { RunCommand(cmd, tvButtom.SelectedNode); };
            return item;
        }

        /// <summary>
        /// Only the two delete commands ask for confirmation. Import and export open their own file
        /// dialogs.
        /// </summary>
        private void RunCommand(int cmd, TreeNode record)
        {
            switch (cmd)
            {
                case 5:
                    ImportPlots(record);
                    break;
                case 6:
                    ExportPlots(record);
                    break;
                case 9:
                    if (MessageBox.Show("确定要删除所有地块吗？", "确认删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        DeletePlots(record);
                    break;
                case 11:
                    if (MessageBox.Show("确定要删除勘测定界资料“" + record.Text + "”及其地块吗？", "确认删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        DeleteRecord(record);
                    break;
            }
        }

        private void tvButtom_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // 右键先选中节点，菜单命令作用于选中节点
            if (e.Button == MouseButtons.Right)
                tvButtom.SelectedNode = e.Node;
        }

        private void tvButtom_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowNodeForm(e.Node);
        }

        /// <summary>
        /// 右边显示节点的窗体：124 申请表第一页，126 分行政区面积详情，322 补划地块，42 其它报件材料
        /// </summary>
        private void ShowNodeForm(TreeNode node)
        {
            // The previous child form is disposed, which also takes it out of the panel.
            if (nodeForm != null)
            {
                nodeForm.Dispose();
                nodeForm = null;
            }
            string id = NodeField(node, 0);
            switch (NodeField(node, 1))
            {
                case "124":
                    nodeForm = new BL_PROJ_APP(id);
                    break;
                case "126":
                    nodeForm = new BL_Land_Class(id, 126);
                    break;
                case "322":
                    nodeForm = new BLBH_Land(id);
                    break;
                case "42":
                    nodeForm = new OtherFile(id);
                    break;
                // Other node types leave the right side empty and nodeForm null, so Save then does
                // nothing.
                default:
                    return;
            }
            // A form can sit inside the panel only when TopLevel is false. It is also made
            // borderless and set to fill the panel.
            nodeForm.TopLevel = false;
            nodeForm.FormBorderStyle = FormBorderStyle.None;
            nodeForm.Dock = DockStyle.Fill;
            splitMain.Panel2.Controls.Add(nodeForm);
            nodeForm.Show();
        }

        #endregion

        #region 菜单

        private void miNewProject_Click(object sender, EventArgs e)
        {
            new DialogProject(this).ShowDialog();
        }

        private void AddKcdjzl_Click(object sender, EventArgs e)
        {
            // This is reached from the coordinate nodes' menu. The selected node's id, type and
            // project id are handed to the dialog.
            TreeNode node = tvButtom.SelectedNode;
            AddNewKcdjzl form = new AddNewKcdjzl(this);
            form.zbyjid = NodeField(node, 0);
            form.yjstyle = NodeField(node, 1);
            form.projid = NodeField(node, 3);
            form.ShowDialog();
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            if (nodeForm == null)
                return;
            string msg;
            // CheckData runs first, and a failed check shows its message without saving.
            if (nodeForm.CheckData(out msg))
                nodeForm.SaveData();
            else
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void miDictionary_Click(object sender, EventArgs e)
        {
            DataTable ctn = new SysTableClass().Get_sysCtn_Paramter();
            // The code of the first district row is passed on. With no row, 510000 is used.
            int ctnCode = ctn.Rows.Count > 0 ? int.Parse(ctn.Rows[0]["CTN_CODE"].ToString()) : 510000;
            new SelectCity(this, 4, ctnCode, 0).ShowDialog();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
