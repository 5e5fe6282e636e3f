/*
 * Edits the boundary point table of one land plot in a Windows Forms window. It loads a header
 * record and its detail rows by node id, binds the detail rows (dt1) to the grid, and writes the
 * header and rows back through BL_Land_TableClass. Order matters from the start: InitForm fills
 * dt1 and rowId, InitDataGridView binds dt1, and InitData sizes the parallel arrays to the bound
 * rows. Adding, deleting, pasting and ring grouping change dt1 (some also write to the database at
 * once). SaveData re-reads the grid into the arrays, inserts rows beyond initCount, then updates
 * all rows. The area reads the stored rows, while the drawing and intersection commands call
 * SaveData before building their views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// Fills in the InitForm, CheckData and SaveData steps that BaseForm declares. The rest of its
    /// work runs through grid, button and context-menu handlers that share the fields below.
    /// </summary>
    public class BLBH_Land : BaseForm
    {
        #region 变量

        //使用过程中需要的变量定义
        private Look_Picture lookPicture = null;                                //查看图形form
        /// <summary>
        /// Number of detail rows taken to be stored already. SaveData compares it with the point
        /// count in txtStEpName to decide whether InsertData must run, and DelRows lowers it by one
        /// for each deleted row.
        /// </summary>
        private int initCount = 0;                                            //初始化点数
        /// <summary>
        /// Number of rows selected at the last CopyRows, which is also the row count of Myarray
        /// after a copy.
        /// </summary>
        private int SeRCount = 0;                                             //记录选中行的个数
        /// <summary>
        /// One string array per copied or pasted row, with field k holding grid column k. CopyRows
        /// leaves fields 0 and 1 (Id and Pid) empty, and the paste code reads fields 3 onward.
        /// </summary>
        private string[][] Myarray = new string[0][];                         //复制时存放数据的数组
        /// <summary>
        /// Handed to Look_Picture on every preview. Only the neighbour-points menu sets it, from
        /// BL_Land_TableClass.piontNum, so other previews reuse the last value (0 until then).
        /// </summary>
        public int PointNum = 0;
        /// <summary>
        /// Id of the header record and Pid of every detail row. Its first 36 characters key the
        /// project (parent lookup and MaxIdNumber), and its first 43 form the prefix of new detail
        /// Ids.
        /// </summary>
        private string rowId;                                                 //行 ID
        /// <summary>
        /// Node id from the constructor, used once by InitForm to fetch the header record.
        /// </summary>
        private string NodeId;                                                //节点 ID
        /// <summary>
        /// Detail row Ids in the grid's current row order, refilled by InitData. SaveData and
        /// InsertData pass it so that the other arrays' index i maps to a stored row.
        /// </summary>
        private string[] rowId1;                                              //行的 ID数组
        /// <summary>
        /// This array and the next six are parallel: index i is grid row i. InitData sizes them and
        /// SaveData or InsertData fill them from columns 3 to 8 and column 2.
        /// </summary>
        private string[] pntNo;                                               //点号数组
        private double[] xCoord;                                              //纵坐标数组
        private double[] yCoord;                                              //横坐标数组
        private double[] borderLength;                                        //边长数组
        private int[] material;                                               //地块圈号数组
        private string[] remark;                                              //备注数组 
        /// <summary>
        /// Holds column 2 (序号) parsed as int, not a row Id.
        /// </summary>
        private int[] newRowId;            //行号数组

        /// <summary>
        /// Grid row count at the last InitData, which is the length of the parallel arrays.
        /// </summary>
        private int count;                                         // 记录表格的总行数
        /// <summary>
        /// Detail rows whose Pid equals rowId, bound to dgvLandDetail. By index: 0 Id, 1 Pid, 2 序号,
        /// 3 point number, 4 X, 5 Y, 6 edge length, 7 ring number, 8 remark. Several handlers
        /// replace it with a fresh query.
        /// </summary>
        private DataTable dt1;                                     //定义数据表
        /// <summary>
        /// Highest numeric Id suffix handed out so far. AddRows and AddRowsById raise it before
        /// building each new Id.
        /// </summary>
        private int maxRow;

        #endregion

        /// <summary>
        /// Holds the components created with this container (both context menus and the tooltip) so
        /// Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container only when called from Dispose(), not from a finalizer,
        /// and then lets the base form release itself.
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BLBH_Land));
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCheck = new System.Windows.Forms.Button();
            this.txtPlotArea = new BuildLandControlLibrary.TextBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.txtClassName = new BuildLandControlLibrary.TextBoxEx();
            this.btnTuXian = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.全图ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全图ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.选中点的图形ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全图突显选中的点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.临近点的图形ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvLandDetail = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.追加粘贴表格ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.插入粘贴表格ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制表格数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtMapNo = new BuildLandControlLibrary.TextBoxEx();
            this.txtStEpName = new BuildLandControlLibrary.TextBoxEx();
            this.txtPlotNo = new BuildLandControlLibrary.TextBoxEx();
            this.txtPlotName = new BuildLandControlLibrary.TextBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbxCompleteStatus = new System.Windows.Forms.ComboBox();
            this.imageButtonEx1 = new BuildLandControlLibrary.ImageButtonEx();
            this.btnDel = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnBorderLength = new System.Windows.Forms.PictureBox();
            this.cbxLand = new System.Windows.Forms.ComboBox();
            this.btnArea = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnTuXian)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLandDetail)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBorderLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(13, 153, 206);
            this.panel3.Location = new System.Drawing.Point(15, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(801, 3);
            this.panel3.TabIndex = 34;
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(142, 415);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 39;
            this.btnCheck.Text = "相交检测";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtPlotArea
            // 
            this.txtPlotArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtPlotArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlotArea.Enabled = false;
            this.txtPlotArea.InputMode = BuildLandControlLibrary.InputModeEnum.Value;
            this.txtPlotArea.Location = new System.Drawing.Point(274, 117);
            this.txtPlotArea.Multiline = true;
            this.txtPlotArea.Name = "txtPlotArea";
            this.txtPlotArea.Size = new System.Drawing.Size(108, 21);
            this.txtPlotArea.TabIndex = 13;
            this.txtPlotArea.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(184, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 20);
            this.label7.TabIndex = 5;
            this.label7.Text = "用地面积：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtClassName
            // 
            this.txtClassName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtClassName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClassName.InputMode = BuildLandControlLibrary.InputModeEnum.Normal;
            this.txtClassName.Location = new System.Drawing.Point(455, 92);
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.ReadOnly = true;
            this.txtClassName.Size = new System.Drawing.Size(108, 21);
            this.txtClassName.TabIndex = 12;
            this.txtClassName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnTuXian
            // 
            this.btnTuXian.BackgroundImage = global::BuildLandOffer.Properties.Resources.地块预览;
            this.btnTuXian.Location = new System.Drawing.Point(30, 415);
            this.btnTuXian.Name = "btnTuXian";
            this.btnTuXian.Size = new System.Drawing.Size(75, 23);
            this.btnTuXian.TabIndex = 20;
            this.btnTuXian.TabStop = false;
            this.btnTuXian.Click += new System.EventHandler(this.btnTuXian_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.全图ToolStripMenuItem,
            this.全图ToolStripMenuItem1,
            this.选中点的图形ToolStripMenuItem,
            this.全图突显选中的点ToolStripMenuItem,
            this.临近点的图形ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(181, 114);
            // 
            // 全图ToolStripMenuItem
            // 
            this.全图ToolStripMenuItem.Name = "全图ToolStripMenuItem";
            this.全图ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.全图ToolStripMenuItem.Text = "全图";
            this.全图ToolStripMenuItem.Click += new System.EventHandler(this.全图ToolStripMenuItem_Click);
            // 
            // 全图ToolStripMenuItem1
            // 
            this.全图ToolStripMenuItem1.Name = "全图ToolStripMenuItem1";
            this.全图ToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.全图ToolStripMenuItem1.Text = "全图(突显选中图形)";
            this.全图ToolStripMenuItem1.Click += new System.EventHandler(this.全图ToolStripMenuItem1_Click);
            // 
            // 选中点的图形ToolStripMenuItem
            // 
            this.选中点的图形ToolStripMenuItem.Name = "选中点的图形ToolStripMenuItem";
            this.选中点的图形ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.选中点的图形ToolStripMenuItem.Text = "选中点的图形";
            this.选中点的图形ToolStripMenuItem.Click += new System.EventHandler(this.选中点的图形ToolStripMenuItem_Click);
            // 
            // 全图突显选中的点ToolStripMenuItem
            // 
            this.全图突显选中的点ToolStripMenuItem.Name = "全图突显选中的点ToolStripMenuItem";
            this.全图突显选中的点ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.全图突显选中的点ToolStripMenuItem.Text = "全图(突显选中的点)";
            this.全图突显选中的点ToolStripMenuItem.Click += new System.EventHandler(this.全图突显选中的点ToolStripMenuItem_Click);
            // 
            // 临近点的图形ToolStripMenuItem
            // 
            this.临近点的图形ToolStripMenuItem.Name = "临近点的图形ToolStripMenuItem";
            this.临近点的图形ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.临近点的图形ToolStripMenuItem.Text = "临近点的图形...";
            this.临近点的图形ToolStripMenuItem.Click += new System.EventHandler(this.临近点的图形ToolStripMenuItem_Click);
            // 
            // dgvLandDetail
            // 
            this.dgvLandDetail.AllowUserToAddRows = false;
            this.dgvLandDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvLandDetail.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvLandDetail.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLandDetail.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(216)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLandDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvLandDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLandDetail.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLandDetail.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvLandDetail.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(153)))), ((int)(((byte)(206)))));
            this.dgvLandDetail.Location = new System.Drawing.Point(0, 0);
            this.dgvLandDetail.Margin = new System.Windows.Forms.Padding(0);
            this.dgvLandDetail.Name = "dgvLandDetail";
            this.dgvLandDetail.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(216)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLandDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvLandDetail.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
            this.dgvLandDetail.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvLandDetail.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(173)))), ((int)(((byte)(230)))));
            // Under Mono the 宋体 fallback font needs one more pixel, or the cells draw no text.
            this.dgvLandDetail.RowTemplate.Height = 19;
            this.dgvLandDetail.Size = new System.Drawing.Size(830, 401);
            this.dgvLandDetail.TabIndex = 5;
            this.dgvLandDetail.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvLandDetail_ColumnWidthChanged);
            this.dgvLandDetail.CurrentCellChanged += new System.EventHandler(this.dgvLandDetail_CurrentCellChanged);
            this.dgvLandDetail.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvLandDetail_DataError);
            this.dgvLandDetail.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvLandDetail_Scroll);
            this.dgvLandDetail.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvLandDetail_UserDeletedRow);
            this.dgvLandDetail.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvLandDetail_UserDeletingRow);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.DelToolStripMenuItem,
            this.HeToolStripMenuItem,
            this.SearchToolStripMenuItem,
            this.追加粘贴表格ToolStripMenuItem,
            this.插入粘贴表格ToolStripMenuItem,
            this.复制表格数据ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 158);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AddToolStripMenuItem.Text = "增加";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // DelToolStripMenuItem
            // 
            this.DelToolStripMenuItem.Name = "DelToolStripMenuItem";
            this.DelToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.DelToolStripMenuItem.Text = "删除";
            this.DelToolStripMenuItem.Click += new System.EventHandler(this.DelToolStripMenuItem_Click);
            // 
            // HeToolStripMenuItem
            // 
            this.HeToolStripMenuItem.Name = "HeToolStripMenuItem";
            this.HeToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.HeToolStripMenuItem.Text = "设置为一组";
            this.HeToolStripMenuItem.Click += new System.EventHandler(this.HeToolStripMenuItem_Click);
            // 
            // SearchToolStripMenuItem
            // 
            this.SearchToolStripMenuItem.Name = "SearchToolStripMenuItem";
            this.SearchToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SearchToolStripMenuItem.Text = "查找点号";
            this.SearchToolStripMenuItem.Click += new System.EventHandler(this.SearchToolStripMenuItem_Click);
            // 
            // 追加粘贴表格ToolStripMenuItem
            // 
            this.追加粘贴表格ToolStripMenuItem.Name = "追加粘贴表格ToolStripMenuItem";
            this.追加粘贴表格ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.追加粘贴表格ToolStripMenuItem.Text = "追加粘贴表格";
            this.追加粘贴表格ToolStripMenuItem.Click += new System.EventHandler(this.追加粘贴表格ToolStripMenuItem_Click);
            // 
            // 插入粘贴表格ToolStripMenuItem
            // 
            this.插入粘贴表格ToolStripMenuItem.Name = "插入粘贴表格ToolStripMenuItem";
            this.插入粘贴表格ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.插入粘贴表格ToolStripMenuItem.Text = "插入粘贴表格";
            this.插入粘贴表格ToolStripMenuItem.Click += new System.EventHandler(this.插入粘贴表格ToolStripMenuItem_Click);
            // 
            // 复制表格数据ToolStripMenuItem
            // 
            this.复制表格数据ToolStripMenuItem.Name = "复制表格数据ToolStripMenuItem";
            this.复制表格数据ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制表格数据ToolStripMenuItem.Text = "复制表格数据";
            this.复制表格数据ToolStripMenuItem.Click += new System.EventHandler(this.复制表格数据ToolStripMenuItem_Click);
            // 
            // txtMapNo
            // 
            this.txtMapNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMapNo.InputMode = BuildLandControlLibrary.InputModeEnum.Normal;
            this.txtMapNo.Location = new System.Drawing.Point(93, 67);
            this.txtMapNo.Multiline = true;
            this.txtMapNo.Name = "txtMapNo";
            this.txtMapNo.Size = new System.Drawing.Size(471, 21);
            this.txtMapNo.TabIndex = 10;
            this.txtMapNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtStEpName
            // 
            this.txtStEpName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtStEpName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStEpName.Enabled = false;
            this.txtStEpName.InputMode = BuildLandControlLibrary.InputModeEnum.Any;
            this.txtStEpName.Location = new System.Drawing.Point(93, 117);
            this.txtStEpName.Multiline = true;
            this.txtStEpName.Name = "txtStEpName";
            this.txtStEpName.Size = new System.Drawing.Size(108, 21);
            this.txtStEpName.TabIndex = 14;
            this.txtStEpName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPlotNo
            // 
            this.txtPlotNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtPlotNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlotNo.InputMode = BuildLandControlLibrary.InputModeEnum.Normal;
            this.txtPlotNo.Location = new System.Drawing.Point(93, 92);
            this.txtPlotNo.Multiline = true;
            this.txtPlotNo.Name = "txtPlotNo";
            this.txtPlotNo.ReadOnly = true;
            this.txtPlotNo.Size = new System.Drawing.Size(108, 21);
            this.txtPlotNo.TabIndex = 11;
            this.txtPlotNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtPlotName
            // 
            this.txtPlotName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtPlotName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlotName.InputMode = BuildLandControlLibrary.InputModeEnum.Normal;
            this.txtPlotName.Location = new System.Drawing.Point(274, 92);
            this.txtPlotName.Multiline = true;
            this.txtPlotName.Name = "txtPlotName";
            this.txtPlotName.Size = new System.Drawing.Size(108, 21);
            this.txtPlotName.TabIndex = 38;
            this.txtPlotName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(185, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 20);
            this.label11.TabIndex = 37;
            this.label11.Text = "地块名称：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.txtMapNo);
            this.panel2.Controls.Add(this.txtStEpName);
            this.panel2.Controls.Add(this.txtPlotNo);
            this.panel2.Controls.Add(this.cbxCompleteStatus);
            this.panel2.Controls.Add(this.txtClassName);
            this.panel2.Controls.Add(this.txtPlotName);
            this.panel2.Controls.Add(this.txtPlotArea);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.imageButtonEx1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.btnBorderLength);
            this.panel2.Controls.Add(this.cbxLand);
            this.panel2.Controls.Add(this.btnArea);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(830, 151);
            this.panel2.TabIndex = 29;
            // 
            // cbxCompleteStatus
            // 
            this.cbxCompleteStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cbxCompleteStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCompleteStatus.Enabled = false;
            this.cbxCompleteStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxCompleteStatus.FormattingEnabled = true;
            this.cbxCompleteStatus.Items.AddRange(new object[] {
            "面"});
            this.cbxCompleteStatus.Location = new System.Drawing.Point(454, 117);
            this.cbxCompleteStatus.Name = "cbxCompleteStatus";
            this.cbxCompleteStatus.Size = new System.Drawing.Size(111, 20);
            this.cbxCompleteStatus.TabIndex = 19;
            // 
            // imageButtonEx1
            // 
            this.imageButtonEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageButtonEx1.BackgroundImage")));
            this.imageButtonEx1.Location = new System.Drawing.Point(572, 95);
            this.imageButtonEx1.MouseClickImage = ((System.Drawing.Image)(resources.GetObject("imageButtonEx1.MouseClickImage")));
            this.imageButtonEx1.MouseOverImage = ((System.Drawing.Image)(resources.GetObject("imageButtonEx1.MouseOverImage")));
            this.imageButtonEx1.Name = "imageButtonEx1";
            this.imageButtonEx1.NormalImage = ((System.Drawing.Image)(resources.GetObject("imageButtonEx1.NormalImage")));
            this.imageButtonEx1.Size = new System.Drawing.Size(30, 16);
            this.imageButtonEx1.TabIndex = 36;
            this.imageButtonEx1.TabStop = false;
            this.imageButtonEx1.Visible = false;
            this.imageButtonEx1.Click += new System.EventHandler(this.imageButtonEx1_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackgroundImage = global::BuildLandOffer.Properties.Resources.d;
            this.btnDel.Location = new System.Drawing.Point(755, 126);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(25, 19);
            this.btnDel.TabIndex = 27;
            this.btnDel.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDel, "删除记录");
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            this.btnDel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnDel_MouseMove);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(250, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "补划地块坐标表";
            // 
            // btnAdd
            // 
            this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
            this.btnAdd.Location = new System.Drawing.Point(726, 126);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(25, 19);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.TabStop = false;
            this.toolTip1.SetToolTip(this.btnAdd, "增加记录");
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnAdd_MouseMove);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(366, 117);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "图形类型：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBorderLength
            // 
            this.btnBorderLength.BackgroundImage = global::BuildLandOffer.Properties.Resources.e;
            this.btnBorderLength.Location = new System.Drawing.Point(697, 126);
            this.btnBorderLength.Name = "btnBorderLength";
            this.btnBorderLength.Size = new System.Drawing.Size(25, 19);
            this.btnBorderLength.TabIndex = 25;
            this.btnBorderLength.TabStop = false;
            this.toolTip1.SetToolTip(this.btnBorderLength, "反算边长");
            this.btnBorderLength.Click += new System.EventHandler(this.btnBorderLength_Click);
            this.btnBorderLength.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnBorderLength_MouseMove);
            // 
            // cbxLand
            // 
            this.cbxLand.FormattingEnabled = true;
            this.cbxLand.Location = new System.Drawing.Point(639, 45);
            this.cbxLand.Name = "cbxLand";
            this.cbxLand.Size = new System.Drawing.Size(121, 20);
            this.cbxLand.TabIndex = 17;
            this.cbxLand.SelectedIndexChanged += new System.EventHandler(this.cbxLand_SelectedIndexChanged);
            this.cbxLand.TextUpdate += new System.EventHandler(this.cbxLand_TextUpdate);
            // 
            // btnArea
            // 
            this.btnArea.BackgroundImage = global::BuildLandOffer.Properties.Resources.x;
            this.btnArea.Location = new System.Drawing.Point(668, 126);
            this.btnArea.Name = "btnArea";
            this.btnArea.Size = new System.Drawing.Size(25, 19);
            this.btnArea.TabIndex = 24;
            this.btnArea.TabStop = false;
            this.toolTip1.SetToolTip(this.btnArea, "计算面积");
            this.btnArea.Click += new System.EventHandler(this.btnArea_Click);
            this.btnArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnArea_MouseMove);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "项目名称：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::BuildLandOffer.Properties.Resources.s;
            this.btnSearch.Location = new System.Drawing.Point(639, 126);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(25, 19);
            this.btnSearch.TabIndex = 23;
            this.btnSearch.TabStop = false;
            this.toolTip1.SetToolTip(this.btnSearch, "查找点号");
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnSearch_MouseMove);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(365, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 20);
            this.label6.TabIndex = 4;
            this.label6.Text = "地块用途：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(464, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(88, 18);
            this.label10.TabIndex = 22;
            this.label10.Text = "面积:公顷";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(3, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "图幅号：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(3, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 20);
            this.label5.TabIndex = 21;
            this.label5.Text = "地块编号：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(95, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(395, 17);
            this.label3.TabIndex = 20;
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(3, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 20);
            this.label8.TabIndex = 6;
            this.label8.Text = "界址点数：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Controls.Add(this.btnTuXian);
            this.panel1.Controls.Add(this.dgvLandDetail);
            this.panel1.Location = new System.Drawing.Point(0, 151);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(830, 456);
            this.panel1.TabIndex = 28;
            // 
            // BLBH_Land
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(830, 607);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "BLBH_Land";
            ((System.ComponentModel.ISupportInitialize)(this.btnTuXian)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLandDetail)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageButtonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBorderLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nodeId">节点ID</param>
        public BLBH_Land(string nodeId)
        {
            // Has to run first because every later step reads or writes controls it creates.
            InitializeComponent();
            // Stored before InitForm, which reads it to query the header.
            NodeId = nodeId;
            // Sets up the ring-number overlay before InitDataGridView adds it to the grid's child
            // controls.
            InitComboBox();
            InitForm();
            // Needs dt1 from InitForm, since it binds dt1 and configures columns by index.
            InitDataGridView();     //初始化表格  
            // Reads the bound grid rows, so it must come after binding.
            InitData();
        }

        #region 初始化

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void InitForm()
        {
            //根据节点ID查询界址点成果表
            DataTable dtBL_Land_TableClass = BL_Land_TableClass.GetBHData(NodeId);
            // Reads Rows[0] before the count test below, so the header query must return at least
            // one row. The first 36 characters of that Id key the project record.
            string strParentID = dtBL_Land_TableClass.Rows[0]["Id"].ToString().Substring(0, 36);
            //根据界址点成果表rowID 查找项目名称
            DataTable dt保存单位 = CurrencyFunction.GetCurrentData(strParentID, "GUId", "BL_PROJ_BUILD");
            // The project lookup must also return a row; its Proj_Name fills the title label next
            // to 项目名称.
            label3.Text = dt保存单位.Rows[0]["Proj_Name"].ToString();
            label3.BackColor = Color.Transparent;

            // When no header row exists, dt1, rowId and maxRow keep their defaults and the rest of
            // the setup works with those.
            if (dtBL_Land_TableClass.Rows.Count > 0)
            {
                rowId = dtBL_Land_TableClass.Rows[0]["Id"].ToString();           //行ID值          
                // Every detail row of this plot, looked up by Pid, becomes the grid's data source.
                dt1 = CurrencyFunction.GetCurrentData(rowId, "Pid", "BLBH_Land_Detail"); //查询界址点成果表明细表

                #region 匹配文本框

                txtMapNo.Text = dtBL_Land_TableClass.Rows[0]["Map_NO"].ToString();
                txtPlotNo.Text = dtBL_Land_TableClass.Rows[0]["Plot_NO"].ToString();
                txtPlotName.Text = dtBL_Land_TableClass.Rows[0]["Plot_Name"].ToString();
                txtClassName.Text = dtBL_Land_TableClass.Rows[0]["TDYTMC"].ToString();
                txtPlotArea.Text = dtBL_Land_TableClass.Rows[0]["Plot_Area"].ToString();
                // The point count starts as the number of stored rows; AddRows, AddRowsById and
                // DelRows keep the text box in step, and other code parses it with int.Parse.
                txtStEpName.Text = dt1.Rows.Count.ToString();         //界址点数
                // The designer already lists 面, so the stored status is added as an item to let
                // the read-only drop-down list show and select it.
                cbxCompleteStatus.Items.Add(dtBL_Land_TableClass.Rows[0]["Complete_Status"].ToString());
                cbxCompleteStatus.SelectedItem = dtBL_Land_TableClass.Rows[0]["Complete_Status"].ToString();
                #endregion

                // All loaded rows exist in the database, so SaveData inserts only once the point
                // count rises above this value.
                initCount = dt1.Rows.Count;//为从图形保存界址点
                // Seeds maxRow with the project's highest Id suffix in BLBH_Land_Detail so that
                // Ids generated by AddRows continue from it.
                maxRow = CurrencyFunction.MaxIdNumber("BLBH_Land_Detail", rowId.Substring(0, 36));
            }
        }
        /// <summary>
        /// Configures columns by position, so dt1 must be non-null and have at least nine columns
        /// in the order listed at the dt1 field.
        /// </summary>
        private void InitDataGridView()
        {
            dgvLandDetail.DataSource = dt1;
            // As a child of the grid, the combo box is placed with the cell rectangles that
            // GetCellDisplayRectangle returns in grid coordinates.
            dgvLandDetail.Controls.Add(cbxLand);
            dgvLandDetail.RowHeadersWidth = 25;
            dgvLandDetail.ColumnHeadersHeight = 4;
            // Id and Pid stay in the table for saving and Id building but are not shown.
            dgvLandDetail.Columns[0].Visible = false;
            dgvLandDetail.Columns[1].Visible = false;

            // 序号 is the only sortable column; sorting reorders grid rows, which InitData later
            // reads in display order.
            dgvLandDetail.Columns[2].ReadOnly = false;
            dgvLandDetail.Columns[2].HeaderText = "序号";
            dgvLandDetail.Columns[2].SortMode = DataGridViewColumnSortMode.Automatic;
            dgvLandDetail.Columns[2].Width = 60;

            dgvLandDetail.Columns[3].HeaderText = "点号";
            dgvLandDetail.Columns[3].Width = 70;
            dgvLandDetail.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            // With an int value type, typing a non-integer point number raises DataError, handled
            // by the message box below.
            dgvLandDetail.Columns[3].ValueType = typeof(int);

            dgvLandDetail.Columns[4].HeaderText = "纵坐标";
            dgvLandDetail.Columns[4].Width = 80;
            // Shows three decimals; the stored value keeps its full precision.
            dgvLandDetail.Columns[4].DefaultCellStyle.Format = "0.000";
            dgvLandDetail.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvLandDetail.Columns[4].ValueType = typeof(double);

            dgvLandDetail.Columns[5].HeaderText = "横坐标";
            dgvLandDetail.Columns[5].Width = 80;
            dgvLandDetail.Columns[5].DefaultCellStyle.Format = "0.000";
            dgvLandDetail.Columns[5].ValueType = typeof(double);
            dgvLandDetail.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgvLandDetail.Columns[6].DefaultCellStyle.Format = "0.000";
            dgvLandDetail.Columns[6].HeaderText = "反算边长(米)";
            dgvLandDetail.Columns[6].Width = 110;
            dgvLandDetail.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Filled only by GetBorderLength, so the user cannot type into it.
            dgvLandDetail.Columns[6].ReadOnly = true;
            dgvLandDetail.Columns[6].DefaultCellStyle.BackColor = Color.FromArgb(209, 239, 250);

            dgvLandDetail.Columns[7].HeaderText = "地块圈号";
            dgvLandDetail.Columns[7].Width = 90;
            // Read-only to typing, but ShowCbx's overlay sets CurrentCell.Value from code, and
            // ReadOnly does not block that.
            dgvLandDetail.Columns[7].ReadOnly = true;
            dgvLandDetail.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvLandDetail.Columns[7].ValueType = typeof(int);

            dgvLandDetail.Columns[8].HeaderText = "备注";
            dgvLandDetail.Columns[8].Width = 60;
            dgvLandDetail.Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvLandDetail.Columns[8].ValueType = typeof(string);
        }
        private void InitComboBox()
        {
            // Ring numbers offered in the overlay are 1 to 10; other values can still be typed
            // because of the DropDown style.
            cbxLand.Items.AddRange(new object[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });
            cbxLand.MaxDropDownItems = 10;
            cbxLand.DropDownStyle = ComboBoxStyle.DropDown;
            // Hidden and zero-width until the current cell moves to the ring-number column.
            cbxLand.Visible = false;
            cbxLand.Width = 0;
        }

        /// <summary>
        /// Resizes the parallel arrays to the current row count and refills rowId1 from column 0 in
        /// grid order. With no rows it allocates nothing, so the arrays keep their previous length
        /// (null before the first call).
        /// </summary>
        private void InitData()
        {
            if (dt1.Rows.Count > 0)
            {
                // The length shared by all eight arrays below.
                count = dgvLandDetail.Rows.Count;

                rowId1 = new string[count];
                pntNo = new string[count];
                xCoord = new double[count];
                yCoord = new double[count];
                borderLength = new double[count];
                material = new int[count];
                remark = new string[count];
                newRowId = new int[count];

                //将表格里原有的行ID 放在数组rowId1[]当中
                for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
                {
                    // Every bound row needs a non-null Id here; AddRows and AddRowsById set one
                    // for each new row.
                    rowId1[i] = dgvLandDetail.Rows[i].Cells[0].Value.ToString().Trim();
                }
            }
        }
        #endregion

        /// <summary>
        /// 检查数据有效性
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool CheckData(out string msg)
        {
            // Header texts pass only if all four pass Function.CheckStr, and then remarks are
            // checked too; both failures give the same message, and msg is empty on success.
            bool reVal = true;
            if (Function.CheckStr(txtMapNo.Text) &&
                Function.CheckStr(txtPlotNo.Text) &&
                Function.CheckStr(txtPlotName.Text) &&
                Function.CheckStr(txtClassName.Text))
            {
                if (Check())
                {
                    msg = "";
                    reVal = true;
                }
                else
                {
                    msg = "不能包含非法字符！";
                    reVal = false;
                }
            }
            else
            {
                msg = "不能包含非法字符！";
                reVal = false;
            }
            return reVal;
        }

        /// <summary>
        /// 检查是否超出25个字符,含非法字符则提示相应的错误信息
        /// </summary>
        private bool Check()
        {
            // Returns false at the first remark (column 8) that fails Function.CheckStr, and true
            // when every remark passes or the grid has no rows.
            bool reVal = true;
            //为了焦点离开单元格，保证数据可以保存
            btnTuXian.Focus();

            for (int i = 0; i < dgvLandDetail.RowCount; i++)
            {
                // A DBNull remark turns into an empty string through ToString, so empty remarks
                // are tested like any other text.
                if (!Function.CheckStr(dgvLandDetail.Rows[i].Cells[8].Value.ToString()))
                {
                    reVal = false;
                    break;
                }
                else
                {
                    reVal = true;
                }
            }
            return reVal;
        }

        /// <summary>
        /// Shown for any grid data error, for example a letter typed into the int point-number
        /// column or a double coordinate column.
        /// </summary>
        private void dgvLandDetail_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("数据类型不正确，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 调用此方法的时候，该次操作必然可能导致数据部分丢失，所以是首先保存：然后增加点位
        /// </summary>
        /// <returns></returns>
        public override bool SaveData()
        {
            //为了焦点离开单元格，保证数据可以保存
            base.SaveData();
            // The Id array is read again in the grid's present order, which a sort by 序号 changes.
            InitData();

            //插入边长，只要调用保存以后，边长是一定要插入的，不管删除还是增加，都要重新重算边长
            GetBorderLength();

            //先插入新加的行
            if (initCount < int.Parse(txtStEpName.Text))
            {
                // Rows past initCount are written as new records. For example, with 5 stored rows
                // and 2 added, the count reads 7 while initCount is 5, so InsertData adds rows 5
                // and 6 and initCount becomes 7.
                InsertData();
                // Raising initCount keeps a second save from inserting the same rows again.
                initCount = int.Parse(txtStEpName.Text);
            }

            // Every numeric cell must parse here, so blank or non-numeric coordinates, lengths,
            // ring numbers or 序号 raise an exception out of SaveData.
            for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
            {
                pntNo[i] = dgvLandDetail.Rows[i].Cells[3].Value.ToString().Trim();
                xCoord[i] = double.Parse(dgvLandDetail.Rows[i].Cells[4].Value.ToString().Trim());
                yCoord[i] = double.Parse(dgvLandDetail.Rows[i].Cells[5].Value.ToString().Trim());

                borderLength[i] = double.Parse(dgvLandDetail.Rows[i].Cells[6].Value.ToString().Trim());
                material[i] = int.Parse(dgvLandDetail.Rows[i].Cells[7].Value.ToString().Trim());
                remark[i] = dgvLandDetail.Rows[i].Cells[8].Value.ToString().Trim();
                // 序号 is sent as the row order value next to each Id in rowId1.
                newRowId[i] = int.Parse(dgvLandDetail.Rows[i].Cells[2].Value.ToString().Trim());
            }
            //如果数据有效
            if (Check())
            {
                //更新界址点成果表和添加界址点成果表明细表数据
                BL_Land_TableClass.UpdateBHData(
                newRowId,
                txtMapNo.Text.Trim(),
                txtPlotNo.Text.Trim(),
                txtPlotName.Text.Trim(),
                txtClassName.Text.Trim(),
                double.Parse(txtPlotArea.Text.Trim()),
                int.Parse(txtStEpName.Text.Trim()),
                cbxCompleteStatus.SelectedItem.ToString(),
                rowId,
                rowId1,
                pntNo,
                xCoord,
                yCoord,
                borderLength,
                material,
                remark,
                dgvLandDetail.RowCount);
                // Rebinds the same dt1 so the grid shows the values just written.
                dgvLandDetail.DataSource = dt1;
                // Callers such as yulan and GetPoints continue only when this returns true.
                return true;
            }
            else
            {
                // Remarks with invalid text stop the save; the header and rows are not written.
                MessageBox.Show("不能包含非法字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// 增加数据
        /// </summary>
        private void InsertData()
        {
            //为了焦点离开单元格，保证数据可以保存
            btnTuXian.Focus();

            // Re-queries the stored rows so the split point between stored and new rows comes from
            // the database, not from initCount.
            DataTable dtLand_Detail = CurrencyFunction.GetCurrentData(rowId, "Pid", "BLBH_Land_Detail");
            //arrRowId为唯一赋值给子节点的表中的ID值
            int initBhRows = 0;
            if (dtLand_Detail.Rows.Count == 0)
            {
                initBhRows = 0;
            }
            else if (dtLand_Detail.Rows.Count > 0)
            {
                initBhRows = dtLand_Detail.Rows.Count;
            }

            // Fills only the indexes from initBhRows to the last grid row, taking those rows as
            // new; earlier entries keep the values they held.
            for (int i = initBhRows; i < dgvLandDetail.Rows.Count; i++)
            {
                pntNo[i] = dgvLandDetail.Rows[i].Cells[3].Value.ToString().Trim();
                xCoord[i] = double.Parse(dgvLandDetail.Rows[i].Cells[4].Value.ToString().Trim());
                yCoord[i] = double.Parse(dgvLandDetail.Rows[i].Cells[5].Value.ToString().Trim());
                borderLength[i] = double.Parse(dgvLandDetail.Rows[i].Cells[6].Value.ToString().Trim());
                material[i] = int.Parse(dgvLandDetail.Rows[i].Cells[7].Value.ToString().Trim());
                remark[i] = dgvLandDetail.Rows[i].Cells[8].Value.ToString().Trim();
                newRowId[i] = int.Parse(dgvLandDetail.Rows[i].Cells[2].Value.ToString().Trim());
            }

            //增加数据
            BL_Land_TableClass.AddBHData(
            rowId1,
            rowId,
            newRowId,
            pntNo,
            xCoord,
            yCoord,
            borderLength,
            material,
            remark,
            dgvLandDetail.Rows.Count,
            initBhRows);
            // Rebinds dt1 after the insert so the grid refreshes.
            dgvLandDetail.DataSource = dt1;
        }

        /// <summary>
        /// 增加行
        /// </summary>
        private void AddRows()
        {
            // The new row's 序号 is the new point count: with 7 points the added row gets 8.
            int sum = int.Parse(txtStEpName.Text);     //界址点数目
            sum++;
            txtStEpName.Text = sum.ToString();
            int ct = sum;

            // Raised before use, so the first row added after loading gets one above the stored
            // maximum.
            maxRow++;
            DataRow dr;
            dr = dt1.NewRow();

            // New row Ids are the first 43 characters of the parent Id plus "-" and a running
            // number. This requires rowId to be at least 43 characters long. maxRow starts at the
            // project's highest suffix in BLBH_Land_Detail, so every added row gets a higher one.
            string subRowId = rowId.Substring(0, 43);
            // For example, with maxRow raised to 12 the Id is the 43-character prefix followed by
            // "-12".
            string newRowId = subRowId + "-" + maxRow.ToString();
            dr[0] = newRowId;
            dr[1] = rowId;
            dr[2] = ct;
            // A new point starts with zero point number, coordinates, edge length and ring number
            // and an empty remark, which pass CheckDv because none is blank.
            dr[3] = 0;
            dr[4] = 0;
            dr[5] = 0;
            dr[6] = 0;
            dr[7] = 0;
            dr[8] = "";

            dt1.Rows.Add(dr);
            // Rebinding and InitData make the arrays one longer, so SaveData has a slot for this
            // row.
            dgvLandDetail.DataSource = dt1;
            InitData();
        }

        /// <summary>
        /// 复制中，粘贴时用的增加行
        /// </summary>
        /// <param name="dgvr">点字属性</param>
        ///<param name="r2">序号</param>
        private void AddRowsById(string[] dgvr, int r2)
        {
            // Works like AddRows, but 序号 comes from r2 and fields 3 to 8 come from one pasted row.
            int sum = int.Parse(txtStEpName.Text);     //界址点数目
            sum++;
            txtStEpName.Text = sum.ToString();
            int ct = sum;

            maxRow++;
            DataRow dr;
            dr = dt1.NewRow();
            string subRowId = rowId.Substring(0, 43);
            string newRowId = subRowId + "-" + maxRow.ToString();
            dr[0] = newRowId;
            dr[1] = rowId;
            dr[2] = r2;
            // A blank pasted point number leaves that cell at the column's default instead of
            // assigning an empty string.
            if(dgvr[3]!="")
            dr[3] = dgvr[3];
            // Field i of dgvr goes to column i, because CopyRows stored column k at index k; dgvr
            // needs at least nine fields.
            dr[4] = dgvr[4];
            dr[5] = dgvr[5];
            dr[6] = dgvr[6];
            dr[7] = dgvr[7];
            dr[8] = dgvr[8];
            dt1.Rows.Add(dr);
            dgvLandDetail.DataSource = dt1;
            InitData();
        }

        /// <summary>
        /// 插入复制粘贴自己粘贴板的数据
        /// </summary>
        private void insert()
        {
            try
            {
                // Each element is one copied row as a comma-separated string; an empty first
                // element means nothing to paste.
                string[] Mypaste = CopyPlan.instance.ReadFromClip();//读取粘贴板的数据
                if (Mypaste[0] != "")
                {
                    Myarray = new string[Mypaste.Length][];
                    for (int i = 0; i < Mypaste.Length; i++)
                    {
                        Myarray[i] = Mypaste[i].Split(',');
                    }
                    int x;//记录当前行的位置
                    int MaxRow;//记录最大行数
                    int j;//记录大循环运行的次数
                    //判断行是否存在
                    if (dgvLandDetail.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择要插入的行!");
                        return;
                    }
                    else
                    {
                        // Pasted rows go directly after the row at SelectedRows[0].
                        x = dgvLandDetail.SelectedRows[0].Index;//被选中的行的第一行
                    }
                    // Index of the last row before any blank rows are appended.
                    MaxRow = dgvLandDetail.Rows.Count - 1;//最后一面的序号
                    //第一步先将行数增加
                    for (int i = 0; i < Mypaste.Length; i++)
                    {
                        // Appends as many blank rows as will be pasted, so the shift below has
                        // room at the end.
                        AddRows();
                    }
                    //后面的序号增加
                    for (j = MaxRow; j > x; j--)
                    {
                        // Moves rows below x down by the paste count, starting from the bottom so
                        // no row is overwritten before it is copied. With rows 0 to 4, x = 1 and
                        // two pasted rows, rows 4, 3, 2 move to 6, 5, 4 and 序号 rises by 2.
                        dgvLandDetail.Rows[j + Mypaste.Length].Cells[2].Value = int.Parse(dgvLandDetail.Rows[j].Cells[2].Value.ToString()) + Mypaste.Length;//将增加++
                        // Starts at column 3, so each row keeps its own Id and Pid while its
                        // values move to another row.
                        for (int i = 3; i < dgvLandDetail.ColumnCount; i++)
                        {
                            dgvLandDetail.Rows[j + Mypaste.Length].Cells[i].Value = dgvLandDetail.Rows[j].Cells[i].Value;
                        }
                    }

                    //将复制的值写到指定的行
                    for (int i = 0; i < Mypaste.Length; i++)
                    {
                        // Each pasted row gets the previous row's 序号 plus one: with 序号 2 at x = 1,
                        // the pasted rows become 3 and 4, next to the shifted row now numbered 5.
                        dgvLandDetail.Rows[x + 1 + i].Cells[2].Value = int.Parse(dgvLandDetail.Rows[x + i].Cells[2].Value.ToString()) + 1;
                        for (int k = 3; k < dgvLandDetail.ColumnCount; k++)
                        {
                            dgvLandDetail.Rows[x + 1 + i].Cells[k].Value = Myarray[i][k];
                        }
                    }
                }
                //反算边长
                btnBorderLength_Click(null, null);
            }
            catch (Exception Mye)
            {
                // Rows already added or shifted before an exception stay in dt1.
                MessageBox.Show(Mye.Message);
            }
        }

        /// <summary>
        /// 为界址点成果表增加或者删点
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Adds one blank point at the end; it reaches the database only when SaveData runs.
            AddRows();
        }

        /// <summary>
        /// Deletes the current or selected rows from the grid and at once from the database by Id,
        /// then reloads dt1 and renumbers 序号.
        /// </summary>
        private void DelRows()
        {
            if (dgvLandDetail.Rows.Count > 0)
            {
                if (MessageBox.Show("确实要删除此数据吗？", "删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                    == DialogResult.Yes)
                {
                   string  delRowId = "";
                    int rwCt = 0;
                    int sum = 0;  //界址点数目
                    // Without a row selection, the row of the current cell is deleted.
                    if (dgvLandDetail.SelectedRows.Count == 0)
                    {
                        // The Id must be read before the row is removed from the grid.
                        delRowId = dgvLandDetail.Rows[dgvLandDetail.CurrentCell.RowIndex].Cells[0].Value.ToString();
                        rwCt = dgvLandDetail.CurrentRow.Index;
                        dgvLandDetail.Rows.Remove(dgvLandDetail.CurrentRow);
                        // The record is deleted in the database right away, not at the next save.
                        BL_Land_TableClass.DelBHData(delRowId);
                        // Keeps initCount and the displayed point count each one lower per deleted
                        // row, so SaveData's insert test stays in step.
                        initCount -= 1;
                        sum = int.Parse(txtStEpName.Text);
                        sum -= 1;
                        txtStEpName.Text = sum.ToString();
                    }
                    else
                    {
                        foreach (DataGridViewRow dgvr in dgvLandDetail.SelectedRows)
                        {
                            // Each selected row is deleted in the database and removed from the
                            // grid, one at a time.
                            delRowId = dgvr.Cells[0].Value.ToString();
                            BL_Land_TableClass.DelBHData(delRowId);
                            dgvLandDetail.Rows.Remove(dgvr);
                            initCount -= 1;
                            sum = int.Parse(txtStEpName.Text);
                            sum -= 1;
                            txtStEpName.Text = sum.ToString();
                        }
                    }
                    // dt1 is reloaded from the database and the grid bound to it again, so that it
                    // shows the remaining rows.
                    dt1 = CurrencyFunction.GetCurrentData(rowId, "Pid", "BLBH_Land_Detail");
                    // Any grid edits not yet saved are replaced by the stored rows from the
                    // reload.
                    dgvLandDetail.DataSource = dt1;
                    for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
                    {
                        // Renumbers 序号 from 1 in grid order: deleting 序号 3 of 5 leaves 1 to 4. The
                        // new numbers are in dt1 only until the next save.
                        dgvLandDetail.Rows[i].Cells[2].Value = i + 1;
                    }
                    // Refreshes the Id array that SaveData writes the rows through.
                    InitData();
                }
            }
            else
            {
                // Shown when the grid has no rows.
                MessageBox.Show("没有要删除的数据");
            }
        }

        /// <summary>
        /// 删除行
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            DelRows();
        }

        /// <summary>
        /// 复制
        /// </summary>
        private void CopyRows()
        {
            // Any exception while reading cells is caught and shown as a message.
            try
            {
                 //取选择行数
                if (dgvLandDetail.SelectedRows.Count >= 1)
                {
                    //取得选择的行数
                    SeRCount = dgvLandDetail.SelectedRows.Count;
                    //运用这个数据个，来存放复制的数据
                    string[] str1 = new string[SeRCount + 1];
                    //定义对象
                    Myarray = new string[SeRCount][];
                    // Each copied row gets nine fields, one per grid column index, all starting
                    // empty.
                    for (int i = 0; i < SeRCount; i++)
                    {
                        Myarray[i] = new string[9] { "", "","","","","","","","" };
                    }

                    // Columns 2 and up are copied, so fields 0 and 1 (Id and Pid) stay empty.
                    int j, k;//j记录行索引，k记录列索引
                    //取要复制的点的数据
                    for (j = 0; j < SeRCount; j++)
                    {
                        for (k = 2; k < dgvLandDetail.ColumnCount; k++)
                        {
                            // Rows are taken in SelectedRows order.
                            Myarray[j][k] = dgvLandDetail.SelectedRows[j].Cells[k].Value.ToString();
                        }
                    }
                    //保存数据到数组str1
                    str1[0] = SeRCount.ToString();//长度为点的数
                    //点的属性的值
                    for (j = 1; j < (SeRCount + 1); j++)
                    {
                        str1[j] = Myarray[j - 1][0];
                        for (k = 1; k < 9; k++)
                        {
                            str1[j] = str1[j] + "," + Myarray[j - 1][k];
                        }
                    }
                    //将复制的值写入全局变量
                    CopyPlan.instance.ChangeDataStr(str1);
                }
                else
                {
                    MessageBox.Show("请选择要复制的数据!", "提示");//没有选中行
                }
            }
            catch (Exception Mye)
            {
                MessageBox.Show(Mye.Message);
            }
        }

        /// <summary>
        /// 根据点号查找

        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Opens the point-number search dialog modally and passes this form to it.
            Pnt_No frmSearch = new Pnt_No(this);
            frmSearch.ShowDialog();
        }

        /// <summary>
        /// 地类编号弹出窗口
        /// </summary>
        private void imageButtonEx1_Click(object sender, EventArgs e)
        {
            // Opens the land-use selection dialog modally with this form. The button is hidden by
            // the designer.
            SelectPurpose form = new SelectPurpose(this);
            form.ShowDialog();
        }

        /// <summary>
        /// 在表格里面动态显示下拉列表
        /// </summary>
        private void ShowCbx()
        {
            //下拉列表显示的位置
            cbxLand.Left = dgvLandDetail.GetCellDisplayRectangle(dgvLandDetail.CurrentCell.ColumnIndex,
                dgvLandDetail.CurrentCell.RowIndex, true).Left;
            // Places the overlay over the current cell's visible rectangle, in grid coordinates
            // because the combo box is a child of the grid.
            cbxLand.Top = dgvLandDetail.GetCellDisplayRectangle(dgvLandDetail.CurrentCell.ColumnIndex,
                dgvLandDetail.CurrentCell.RowIndex, true).Top;
            // CurrentCell must not be null; the CurrentCellChanged caller catches that case and
            // ColumnWidthChanged checks it first.
            cbxLand.Text = dgvLandDetail.CurrentCell.Value.ToString();
            cbxLand.Width = dgvLandDetail.GetCellDisplayRectangle(dgvLandDetail.CurrentCell.ColumnIndex,
                  dgvLandDetail.CurrentCell.RowIndex, true).Width;
        }

        /// <summary>
        /// 重写单元格变化方法
        /// </summary>
        private void dgvLandDetail_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Column 7 is the ring number, edited only through the overlay.
                if (dgvLandDetail.CurrentCell.ColumnIndex == 7)//获取单元格序号
                {
                    cbxLand.Visible = true;
                    ShowCbx();
                }
                else
                {
                    // Any exception, such as a null current cell while the grid is rebound, is
                    // swallowed so the overlay just stays as it was.
                    cbxLand.Visible = false;
                }
            }
            catch
            { }
        }

        private void dgvLandDetail_Scroll(object sender, ScrollEventArgs e)
        {
            // The overlay does not follow the cells when the grid scrolls, so it is hidden until
            // the current cell changes again.
            cbxLand.Visible = false;
        }

        private void cbxLand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the chosen number into the current cell as a string, leaving conversion to
            // the int column.
            dgvLandDetail.CurrentCell.Value = ((ComboBox)sender).SelectedItem.ToString();
        }

        private void cbxLand_TextUpdate(object sender, EventArgs e)
        {
            // Typed text goes into the cell on each change, so the cell follows what is in the
            // box.
            dgvLandDetail.CurrentCell.Value = ((ComboBox)sender).Text;

        }

        //***为了能够实现点击键盘上的回车键与点击TAB键的运行效果，而对类方法进行了重写***
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //判断当前光标是否在按钮上,如果为FALSE．则执行方法
            if (!(this.ActiveControl is Button) &&
                (keyData == Keys.Up ||
                keyData == Keys.Down ||
                keyData == Keys.Return))
            {
                //如果是回车键，则执行下面的语句
                if (keyData == Keys.Return)
                {
                    //因为在数据格中输入数据之后,应该继续执行数据格方向下方的单元格，所以需要对其进行判断
                    SendKeys.Send("{TAB}");
                    // Enter sends Tab, so the cursor moves to the next cell on the right instead
                    // of down the column; returning true stops the key's default handling.
                    return true;
                }
                else
                {
                    // Down acts as Tab and Up as Shift+Tab on any focused control except a Button,
                    // so Up and Down move focus instead of changing a combo box item.
                    if (keyData == Keys.Down)
                        SendKeys.Send("{TAB}");
                    else
                        SendKeys.Send("+{Tab}");
                    return true;
                }
            }
            else
            {
                // Other keys, and any key while a Button is active, go through normal handling.
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        /// <summary>
        /// 计算面积
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            // Checks header and remark text first, then needs at least three points in the whole
            // plot.
            string msg = "";
            //不管检测是否正确，都必须检测界址点成果表
            if (!CheckData(out msg))
            {
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (int.Parse(txtStEpName.Text) < 3)
            {//如果界址点数小于3个点，那么该地块来就不存在，所以限制点数目
                MessageBox.Show("点的总数小于３个，不能够成面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return; 
            }

            // Reads the stored detail rows, not the grid, so unsaved edits are left out of the
            // area. Each returned row's MATERIAL value is treated as one ring.
            DataTable dt = CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL", "Pid", rowId);
            int count = dt.Rows.Count;
            int[] bh = new int[count];
            double[] mj = new double[count];
            DataTable[] bhDv = new DataTable[count];
            // Stays 0 until the ring areas are compared below.
            double bigIn = 0d;
            // With no stored ring (points added but not saved yet) there is no area to compute.
            bool check = count > 0;
            double realmj = 0d;
            for (int i = 0; i < count; i++)
            {
                bh[i] = int.Parse(dt.Rows[i]["MATERIAL"].ToString());
                bhDv[i] = CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL", "Pid", int.Parse(dt.Rows[i]["MATERIAL"].ToString()), rowId);
                // A ring with fewer than three stored points stops the whole calculation with a
                // message and leaves the area text unchanged.
                if (bhDv[i].Rows.Count < 3)
                {
                    MessageBox.Show("环中存在点的总数小于3个，不能构成面，不能计算！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    check = false;
                    break;
                }
                else if (bhDv[i].Rows.Count >= 3)
                {
                    int k = bhDv[i].Rows.Count;                //点数目
                    double sum;
                    double[] xl = new double[k];
                    double[] yl = new double[k];
                    //bkd数组里面储存着点的XY坐标
                    for (int s = 0; s < k; s++)
                    {
                        // Columns 4 and 5 of the stored rows are X and Y, in the order the query
                        // returns them.
                        xl[s] = double.Parse(bhDv[i].Rows[s][4].ToString());
                        yl[s] = double.Parse(bhDv[i].Rows[s][5].ToString());
                    }
                    //计算该多边形的面积--简单算法
                    sum = yl[0] * (xl[k - 1] - xl[1]);
                    for (int j = 1; j < k; j++)
                    {
                        sum += yl[j] * (xl[j - 1] - xl[(j + 1) % k]);
                    }
                    // Dividing by 10000 turns square metres into hectares, the unit shown in the
                    // 面积:公顷 label; the square above gives 1.
                    sum = Math.Abs(sum / 2 / 10000);
                    // Each ring area is rounded to four decimals before the rings are combined.
                    sum = Math.Round(sum, 4);
                    mj[i] = sum;
                    // Set again for every ring that succeeds; only the break above leaves it
                    // false.
                    check = true;
                }
            }

            if (check)
            {
                // The largest ring is taken as the outer boundary and every other ring as a hole,
                // so area = largest − (sum of the rest). With rings of 5, 1 and 0.5 the area is 5
                // − 1.5 = 3.5. This assumes holes never exceed the outer ring.
                bigIn = mj[0];// 找出环中面积最大的那个环，所有环的面积和 - 最大环的面积 = 地块面积
                double sumAll = bigIn;
                for (int i = 1; i < count; i++)
                {
                    sumAll += mj[i];
                    if (mj[i] > bigIn)
                    {
                        bigIn = mj[i];
                    }
                }
                // Equals largest − (sumAll − largest), i.e. the largest ring minus all the other
                // rings.
                realmj = bigIn - (sumAll - bigIn);
                // Shown as computed, with no extra rounding or formatting.
                txtPlotArea.Text = realmj.ToString();
            }
        }

        #region 公共方法
        /// <summary>
        /// 反算边长
        /// </summary>
        private void GetBorderLength()
        {
            //为了焦点离开单元格，保证数据可以保存
            btnTuXian.Focus();

            // Runs the same header and remark check as CheckData and stops with its message before
            // any length is computed.
            string msg = "";
            //不管检测是否正确，都必须检测界址点成果表
            if (!CheckData(out msg))
            {
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return ;
            }
            else
            {
                int dgvRows = dgvLandDetail.Rows.Count;
                double[] x1 = null;
                double[] x2 = null;
                double[] y1 = null;
                double[] y2 = null;

                double[] borlength = new double[dgvLandDetail.Rows.Count];
                // A single point has no edge, so its length is zero.
                if (dgvLandDetail.Rows.Count == 1)
                {
                    dgvLandDetail.Rows[0].Cells[6].Value = "0.000";
                }
                else if (dgvLandDetail.Rows.Count == 2)
                {
                    // Two points share one edge only when they have the same ring number;
                    // otherwise both lengths are zero.
                    if (dgvLandDetail.Rows[0].Cells[7].Value.ToString() == dgvLandDetail.Rows[1].Cells[7].Value.ToString())
                    {
                        double x_1 = double.Parse(dgvLandDetail.Rows[0].Cells[4].Value.ToString().Trim());
                        double y_1 = double.Parse(dgvLandDetail.Rows[0].Cells[5].Value.ToString().Trim());
                        double x_2 = double.Parse(dgvLandDetail.Rows[1].Cells[4].Value.ToString().Trim());
                        double y_2 = double.Parse(dgvLandDetail.Rows[1].Cells[5].Value.ToString().Trim());
                        double length = Math.Sqrt((x_1 - x_2) * (x_1 - x_2) + (y_1 - y_2) * (y_1 - y_2));
                        dgvLandDetail.Rows[0].Cells[6].Value = Math.Round(length, 3);
                        dgvLandDetail.Rows[1].Cells[6].Value = Math.Round(length, 3);
                    }
                    else
                    {
                        dgvLandDetail.Rows[0].Cells[6].Value = "0.000";
                        dgvLandDetail.Rows[1].Cells[6].Value = "0.000";
                    }
                }
                else if (dgvLandDetail.Rows.Count > 2)
                {
                    //将相同圈号的界址点排列到一起
                    ArrayList material_arrayList = new ArrayList();
                    // Collects the distinct ring numbers in column MATERIAL, scanning from the
                    // last row up; the order does not affect the result because each ring is
                    // handled alone.
                    for (int i = dgvLandDetail.Rows.Count - 1; i >= 0; i--)  //实现了将圈号的类型输入到Arraylist中 for循环的标识是:index
                    {
                        int index = int.Parse(dgvLandDetail.Rows[i].Cells["MATERIAL"].Value.ToString());
                        if (!material_arrayList.Contains(index))
                        {
                            material_arrayList.Add(index);
                        }
                    }

                    // Number of distinct rings, and the number of passes the loop below makes.
                    int codeLength = material_arrayList.Count;
                    int[] material_code = new int[codeLength];     //圈号类型的个数
                    
                    string[] id = null;
                    double[] lengths = null;
                    int[] pntNo = null;

                    for (int i = 0; i < codeLength; i++)
                    {
                        material_code[i] = int.Parse(material_arrayList[i].ToString());

                        //根据圈号为编号查找记录,查找结果是一个符合条件的DataRow数组
                        //dt1 在刚进入这个修改界址点界面 就已经显示了dataGridView 数据，所以这时只要根据已有绑定的数据进行筛选
                        DataRow[] drs = dt1.Select("MATERIAL=" + material_code[i] +
                            "and Pid='" + rowId + "'");

                        // A ring of one point gets length 0, written to the grid row whose index
                        // is its 序号 minus one, so this needs 序号 to match grid position.
                        if (drs.Length == 1)
                        {
                            //只有一个注记的时候就是一个孤零零的点
                            lengths = new double[1];
                            id = new string[1];
                            pntNo = new int[1];
                            lengths[0] = 0;
                            id[0] = drs[0]["Id"].ToString();
                            pntNo[0] = int.Parse(drs[0]["RowId"].ToString());
                            //dt1 界址点成果表 row[4] X坐标  row[5] Y坐标
                            dgvLandDetail.Rows[pntNo[0] - 1].Cells[6].Value = lengths[0];
                        }
                        else if (drs.Length == 2)
                        {
                            // Both points of a two-point ring get the same distance, rounded to
                            // three decimals.
                            lengths = new double[2];
                            id = new string[2];
                            pntNo = new int[2];
                            double x_1 = double.Parse(drs[0][4].ToString());
                            double y_1 = double.Parse(drs[0][5].ToString());
                            double x_2 = double.Parse(drs[1][4].ToString());
                            double y_2 = double.Parse(drs[1][5].ToString());
                            double length = Math.Sqrt((x_1 - x_2) * (x_1 - x_2) + (y_1 - y_2) * (y_1 - y_2));
                            lengths[0] = Math.Round(length, 3);
                            lengths[1] = Math.Round(length, 3);
                            id[0] = drs[0]["Id"].ToString();
                            id[1] = drs[1]["Id"].ToString();
                            pntNo[0] = int.Parse(drs[0]["RowId"].ToString());
                            pntNo[1] = int.Parse(drs[1]["RowId"].ToString());
                            dgvLandDetail.Rows[pntNo[0] - 1].Cells[6].Value = lengths[0];
                            dgvLandDetail.Rows[pntNo[1] - 1].Cells[6].Value = lengths[1];
                        }
                        else if (drs.Length > 2)
                        {
                            // For more than two points each point gets the edge that ends at it:
                            // for A(0,0), B(3,0), C(3,4), A gets |CA| = 5, B gets |AB| = 3 and C
                            // gets |BC| = 4.
                            x1 = new double[drs.Length];
                            x2 = new double[drs.Length];
                            y1 = new double[drs.Length];
                            y2 = new double[drs.Length];
                            lengths = new double[drs.Length];
                            id = new string[drs.Length];
                            //xy
                            double x_1 = double.Parse(drs[0][4].ToString());
                            double y_1 = double.Parse(drs[0][5].ToString());
                            double x_2 = double.Parse(drs[drs.Length - 1][4].ToString());
                            double y_2 = double.Parse(drs[drs.Length - 1][5].ToString());
                            // Index 0 holds the closing edge from the last point back to the
                            // first.
                            borlength[0] = Math.Sqrt((x_1 - x_2) * (x_1 - x_2) + (y_1 - y_2) * (y_1 - y_2));      //计算线段长度的方法
                                                                                                                             //循环赋予数组值和存储curt处运算的值
                            for (int j = 0; j < drs.Length - 1; j++)
                            {
                                x1[j] = double.Parse(drs[j][4].ToString());
                                x2[j] = double.Parse(drs[j + 1][4].ToString());
                                y1[j] = double.Parse(drs[j][5].ToString());
                                y2[j] = double.Parse(drs[j + 1][5].ToString());
                                // The edge from point j to point j + 1 is stored at j + 1.
                                borlength[j + 1] = Math.Sqrt((x1[j] - x2[j]) * (x1[j] - x2[j]) + (y1[j] - y2[j]) * (y1[j] - y2[j]));
                            }
                            //进行边长计算
                            for (int j = 0; j < drs.Length; j++)
                            {
                                //这里将该里面的数据流进数据表中
                                lengths[j] = Math.Round(borlength[j], 3);
                                id[j] = drs[j]["Id"].ToString();

                                // Written into the DataRow itself, so grid order does not matter
                                // for rings of more than two points.
                                drs[j][6] = lengths[j];
                            }
                        }
                    }
                    // Rebinds so the grid shows the lengths written into dt1.
                    dgvLandDetail.DataSource = dt1;
                }
            }
        }

        /// <summary>
        /// 反算边长
        /// </summary>
        private void btnBorderLength_Click(object sender, EventArgs e)
        {
            //为了焦点离开单元格，保证数据可以保存
            btnTuXian.Focus();

            // CheckDv first, so GetBorderLength never parses an empty point number or coordinate.
            if (CheckDv())
            {
                GetBorderLength();
            }
        }
        /// <summary>
        /// 检查界址点的点号和坐标是否填写完整
        /// </summary>
        private bool CheckDv()
        {
            bool ck = true;
            for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
            {
                // DBNull turns into an empty string through ToString, so null cells count as
                // missing too.
                if (dgvLandDetail.Rows[i].Cells[3].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[4].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[5].Value.ToString().Trim() == "")
                {
                    MessageBox.Show("在列表中有没有填写完整的界址点，请检查", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ck = false;
                    break;
                }
            }
            return ck;
        }

        /// <summary>
        /// 地块图形预览
        /// </summary>
        private void btnYuLan_Click(object sender, EventArgs e)
        {
            // With no rows there is nothing to draw.
            if (dgvLandDetail.Rows.Count == 0)
            {
                return;
            }
            bool ck = CheckDv();
            //检查无误才执行以下代码
            if (ck)
            {
                // Look_Picture gets rowId and this form and is shown modally.
                lookPicture = new Look_Picture(rowId, this);
                lookPicture.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// This handler and the four below show the hand cursor over the picture-box buttons.
        /// </summary>
        private void btnSearch_MouseMove(object sender, MouseEventArgs e)
        {
            btnSearch.Cursor = Cursors.Hand;
        }

        private void btnArea_MouseMove(object sender, MouseEventArgs e)
        {
            btnArea.Cursor = Cursors.Hand;
        }

        private void btnBorderLength_MouseMove(object sender, MouseEventArgs e)
        {
            btnBorderLength.Cursor = Cursors.Hand;
        }

        private void btnAdd_MouseMove(object sender, MouseEventArgs e)
        {
            btnAdd.Cursor = Cursors.Hand;
        }

        private void btnDel_MouseMove(object sender, MouseEventArgs e)
        {
            btnDel.Cursor = Cursors.Hand;
        }
        private void btnTuXian_Click(object sender, EventArgs e)
        {
            // The preview menu is 114 pixels high, so an offset of −115 opens it just above the
            // button.
            Point p = new Point(0, -115);
            contextMenuStrip2.Show(btnTuXian, p);
        }

        //预览 0 预览全图  1 预览选中数据  2 存点 3存图幅 4临近数据点
        private void yulan(int type)
        {
            // Saves first so the drawing, which is built from rowId, sees the grid as it stands; a
            // failed save cancels the preview.
            if (!SaveData()) return;
            //没数目时取消
            if (dgvLandDetail.Rows.Count == 0)
            {
                return;
            }
            //为空值时检查
            bool ck = true;
            // The same completeness test as CheckDv, done inline.
            for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
            {
                if (dgvLandDetail.Rows[i].Cells[3].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[4].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[5].Value.ToString().Trim() == "")
                {
                    MessageBox.Show("在列表中有没有填写完整的界址点，请检查", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ck = false;
                    break;
                }
            }
            //检查无误才执行以下代码
            if (ck)
            {
                //创建选中点数据集
                DataTable dt = new DataTable();
                // Built for every call but added to dt only when type is not 0.
                DataColumn X_COORD = new DataColumn("X_COORD", typeof(float));
                DataColumn Y_COORD = new DataColumn("Y_COORD", typeof(float));
                DataColumn MATERIAL = new DataColumn("MATERIAL", typeof(int));
                DataColumn RowId = new DataColumn("RowId", typeof(int));

                //创建查看界面
                lookPicture = new Look_Picture(rowId, this);

                //全图
                if (type == 0)
                {
                    // Type 0 draws the whole plot with no selected points.
                    lookPicture.SelectPoints = null;
                }
                else
                {
                    //创建选中点数据集
                    dt.Columns.Add(X_COORD);
                    dt.Columns.Add(Y_COORD);
                    dt.Columns.Add(MATERIAL);
                    dt.Columns.Add(RowId);
                    // Copies X, Y, ring number and 序号 of each selected row, reading cells by
                    // column name.
                    int count = dgvLandDetail.SelectedRows.Count;
                    for (int i = 0; i < count; i++)
                    {
                        DataRow dr = dt.NewRow();
                        dr["X_COORD"] = float.Parse(dgvLandDetail.SelectedRows[i].Cells["X_COORD"].Value.ToString());
                        dr["Y_COORD"] = float.Parse(dgvLandDetail.SelectedRows[i].Cells["Y_COORD"].Value.ToString());
                        dr["MATERIAL"] = int.Parse(dgvLandDetail.SelectedRows[i].Cells["MATERIAL"].Value.ToString());
                        dr["RowId"] = int.Parse(dgvLandDetail.SelectedRows[i].Cells["RowId"].Value.ToString());
                        dt.Rows.Add(dr);
                    }
                    lookPicture.SelectPoints = dt;
                }
                // PointNum only matters for type 4, where the neighbour-points menu has just set
                // it.
                lookPicture.PointNum = PointNum;
                lookPicture.YL_type = type;
                lookPicture.ShowDialog();
            }
        }

        /// <summary>
        /// 检测交线
        /// </summary>
        /// <returns></returns>
        public List<Point[]> GetPoints()
        {
            // An empty list means the save failed, the grid is empty or a point is incomplete.
            List<Point[]> li = new List<Point[]>();
            //为空值时检查
            if (!SaveData()) return li;
            //没数目时取消
            if (dgvLandDetail.Rows.Count == 0)
            {
                return li;
            }

            //为空值时检查
            for (int i = 0; i < dgvLandDetail.Rows.Count; i++)
            {
                if (dgvLandDetail.Rows[i].Cells[3].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[4].Value.ToString().Trim() == ""
                    || dgvLandDetail.Rows[i].Cells[5].Value.ToString().Trim() == "")
                {
                    MessageBox.Show("在列表中有没有填写完整的界址点，请检查", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return li;
                }
            }
            //创建查看界面
            lookPicture = new Look_Picture(rowId, this);
            // Configured like a full preview (type 0) so its conversion matches the full drawing,
            // but the form is never shown.
            lookPicture.SelectPoints = null;
            lookPicture.PointNum = PointNum;
            lookPicture.YL_type = 0;
            //使转换结果和绘图保持一致
            float dpix = 0;
            float dpiy = 0;
            ArrayList re = new ArrayList();
            // Change converts the stored points to screen points and returns an ArrayList whose
            // items are Point arrays; the two scale values and re are outputs not used here.
            ArrayList li2 = lookPicture.Change(ref dpix, ref dpiy, ref re);
            for (int i = 0; i < li2.Count; i++)
                li.Add((Point[])li2[i]);
            return li;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // GetPoints saves before checking. If the save fails, or there are no points, the list
            // is empty and nothing is reported.
            List<Point[]> li = GetPoints();
            // An empty list already had its message shown or had nothing to check.
            if (li.Count == 0) return;
            // A null or empty result means no intersecting edges were found.
            string str = LineIntersects.Instance.CheckLineIntersects(li);
            if (string.IsNullOrEmpty(str)) MessageBox.Show("无相交点");
            else MessageBox.Show(str);
        }
        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the add button: one blank point at the end.
            AddRows();
        }

        private void DelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same as the delete button, with its confirmation.
            DelRows();
        }

        private void SearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same search dialog as the search button.
            Pnt_No frmSearch = new Pnt_No(this);
            frmSearch.ShowDialog();
        }

        private void HeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected rows get the next ring number, one above the value this call returns.
            int ct = CurrencyFunction.GetCurrentData("BLBH_Land_Detail", "MATERIAL");
            ct++;
            int checkCt = dgvLandDetail.SelectedRows.Count;
            // Grouping needs at least two selected rows.
            if (checkCt < 2)
            {
                MessageBox.Show("至少选择两行进行设置!");
                return;
            }
            string[] ids = new string[checkCt];
            for (int i = 0; i < checkCt; i++)
            {
                // Ids are taken from column 0 of each selected row.
                ids[i] = dgvLandDetail.SelectedRows[i].Cells[0].Value.ToString();
            }
            // Writes the new ring number to the database at once for the given Ids.
            BL_Land_TableClass.UpdateBHMaterial(ct, checkCt, ids);
            // Reloads dt1 from the database, so unsaved grid edits are replaced by the stored
            // rows.
            dt1 = CurrencyFunction.GetCurrentData(rowId, "Pid", "BLBH_Land_Detail");
            dgvLandDetail.DataSource = dt1;

        }
        //列表列宽改变的时候，重新定位下拉列表
        private void dgvLandDetail_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Re-places the overlay after a column resize; a null current cell is skipped because
            // ShowCbx reads it.
            if (dgvLandDetail.CurrentCell != null)
            {
                ShowCbx();
            }
        }

        //追加粘贴
        private void 追加粘贴表格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Appends the pasted rows at the end of the grid.
                string[] Mypaste = CopyPlan.instance.ReadFromClip();
                if (Mypaste[0] != "")
                {
                    Myarray = new string[Mypaste.Length][];
                    for (int i = 0; i < Mypaste.Length; i++)
                    {
                        Myarray[i] = Mypaste[i].Split(',');
                    }
                    //粘贴在最后面
                    for (int i = 0; i < Mypaste.Length; i++)
                    {
                        // The row count is read again each time, so 序号 follows on: with 5 rows,
                        // two pasted rows get 6 and 7.
                        AddRowsById(Myarray[i], dgvLandDetail.Rows.Count + 1);
                    }
                }
                //反算边长
                btnBorderLength_Click(null, null);
            }
            catch (Exception Mye)
            {
                // An exception leaves any rows already appended in dt1.
                MessageBox.Show(Mye.Message);
            }
        }

        //插入粘贴
        private void 插入粘贴表格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Inserts pasted rows below the row at SelectedRows[0].
            insert();
        }

        //复制
        private void 复制表格数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts the selected rows into the shared CopyPlan store.
            CopyRows();
        }

        private void 全图ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Full drawing, no selection needed.
            yulan(0);
        }

        private void 全图ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Full drawing with the selected shapes marked needs at least one selected row.
            if (dgvLandDetail.SelectedRows.Count < 1)
                MessageBox.Show("至少要选中一个点");
            else
                yulan(1);
        }

        private void 选中点的图形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drawing only the selected points needs at least two selected rows.
            if (dgvLandDetail.SelectedRows.Count < 2)
                MessageBox.Show("至少要选中两个点");
            else
                yulan(2);
        }

        private void 全图突显选中的点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Full drawing with selected points marked needs at least one selected row.
            if (dgvLandDetail.SelectedRows.Count < 1)
                MessageBox.Show("至少要选中一个点");
            else
                yulan(3);
        }

        private void 临近点的图形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The neighbour view starts from at least one selected point.
            if (dgvLandDetail.SelectedRows.Count < 1)   //选择一个点可以显示该点附近的点
                MessageBox.Show("至少要选中一个点");
            else
            {
                FrmInput frmInput = new FrmInput();
                if (DialogResult.OK == frmInput.ShowDialog())
                {
                    // The count entered in FrmInput is read from BL_Land_TableClass.piontNum; 0
                    // cancels the view.
                    PointNum = BL_Land_TableClass.piontNum;
                    if (PointNum == 0) return;
                    yulan(4);
                }
            }
        }

        private void dgvLandDetail_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Asks before a row is deleted with the Delete key, with Cancel as the default button.
            if (!e.Row.IsNewRow)
            {
                if (MessageBox.Show("确定要删除此数据?", "确认删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    e.Cancel = true;
            }
        }

        private void dgvLandDetail_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Unlike DelRows, these handlers make no database call; AcceptChanges drops the
            // deleted row from dt1 instead of keeping it as a pending deletion.
            dt1.AcceptChanges();
        }

        #region Private Variables

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnCheck;
        private BuildLandControlLibrary.TextBoxEx txtPlotArea;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Public, unlike most controls here.
        /// </summary>
        public BuildLandControlLibrary.TextBoxEx txtClassName;
        private System.Windows.Forms.PictureBox btnTuXian;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 全图ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全图ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 选中点的图形ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全图突显选中的点ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 临近点的图形ToolStripMenuItem;
        /// <summary>
        /// Public, unlike most controls here.
        /// </summary>
        public System.Windows.Forms.DataGridView dgvLandDetail;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SearchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 追加粘贴表格ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 插入粘贴表格ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制表格数据ToolStripMenuItem;
        private BuildLandControlLibrary.TextBoxEx txtMapNo;
        /// <summary>
        /// Shows the point count (界址点数); the row add, delete and paste code, the insert test and
        /// the area check parse it as an int.
        /// </summary>
        private BuildLandControlLibrary.TextBoxEx txtStEpName;
        private BuildLandControlLibrary.TextBoxEx txtPlotNo;
        private BuildLandControlLibrary.TextBoxEx txtPlotName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox cbxCompleteStatus;
        private BuildLandControlLibrary.ImageButtonEx imageButtonEx1;
        private System.Windows.Forms.PictureBox btnDel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox btnAdd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox btnBorderLength;
        /// <summary>
        /// Ring-number overlay: a child of the grid, shown over column 7 of the current cell.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxLand;
        private System.Windows.Forms.PictureBox btnArea;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox btnSearch;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Shows the project name set by InitForm.
        /// </summary>
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel1;

        #endregion
    }
}
