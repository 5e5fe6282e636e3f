/*
 * Wraps a DataGridView over a caller's DataTable of per-district area rows. DataBind builds the
 * name columns when TypeParent is 1 plus one editable column per HeadSource row, then binds; a
 * later DataSource rebinds with those columns. In type 1, an area-cell edit recalculates every row
 * through CurrencyFunction.CaleCtnAll. AddNew and Delete change the DataTable directly.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandControlLibrary
{
    /// <summary>
    /// 分行政区面积表格：名称列加上 HeadSource 所选地类的列，编辑的是 DataSource 本身
    /// </summary>
    public class DataGridViewEx : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private DataTable dataSource;

        public DataGridViewEx()
        {
            grid.Dock = DockStyle.Fill;
            // Only columns added by DataBind appear, so Id, Pid and Sort_Order stay hidden.
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.RowHeadersWidth = 25;
            grid.CellValueChanged += new DataGridViewCellEventHandler(grid_CellValueChanged);
            Controls.Add(grid);
        }

        /// <summary>
        /// 分行政区面积表改了地类面积后，各行政区行重新合计为其最末级下级行之和
        /// </summary>
        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells and the read-only name columns do not trigger a recalculation.
            if (TypeParent != 1 || e.RowIndex < 0 || grid.Columns[e.ColumnIndex].ReadOnly)
                return;
            CurrencyFunction calc = new CurrencyFunction();
            // Each subtotal comes from its lowest rows, not from other subtotals, so the order in
            // which rows are recalculated does not matter.
            foreach (DataRow row in dataSource.Rows)
                calc.CaleCtnAll(ref dataSource, row["Sort_Order"].ToString());
        }

        /// <summary>
        /// 表格编辑的数据，增删行和单元格的值都在这张表中
        /// </summary>
        public DataTable DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // While the grid has no columns, such as before the first DataBind, the table is
                // only stored.
                if (grid.Columns.Count > 0)
                    Bind();
            }
        }

        /// <summary>
        /// 地类列的设置（Field_Name、Field_Caption）
        /// </summary>
        public DataTable HeadSource { get; set; }

        /// <summary>
        /// 表格类型，1 为分行政区面积表
        /// </summary>
        public int TypeParent { get; set; }

        /// <summary>
        /// 名称列的最大字数
        /// </summary>
        public int WordLength { get; set; }

        /// <summary>
        /// 是否显示合计行
        /// </summary>
        public bool TotalData { get; set; }

        /// <summary>
        /// 选中行的序号，没有选中时为 -1
        /// </summary>
        public int Y
        {
            get { return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1; }
        }

        /// <summary>
        /// 按 HeadSource 生成列并绑定 DataSource
        /// </summary>
        public void DataBind()
        {
            grid.DataSource = null;
            grid.Columns.Clear();
            if (TypeParent == 1)
            {
                // 12 pixels per character with a floor of 6: WordLength 9 gives 118, anything up
                // to 6 gives 82.
                AddColumn("Ctn_Name", "行政区", Math.Max(6, WordLength) * 12 + 10, true);
                AddColumn("Town", "乡镇", Math.Max(6, WordLength) * 12 + 10, true);
            }
            if (HeadSource != null)
                foreach (DataRow row in HeadSource.Rows)
                    AddColumn(row["Field_Name"].ToString(), row["Field_Caption"].ToString(), 90, false);
            Bind();
        }

        /// <summary>
        /// 绑定数据，绑定后没有选中的行
        /// </summary>
        private void Bind()
        {
            grid.DataSource = dataSource;
            // Clearing the current cell and the selection makes Y return -1 until the user picks a
            // row.
            grid.CurrentCell = null;
            grid.ClearSelection();
        }

        private void AddColumn(string name, string caption, int width, bool readOnly)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = caption;
            column.Width = width;
            column.ReadOnly = readOnly;
            // Sorting is off so rows keep the data source order that carries the hierarchy.
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.Columns.Add(column);
        }

        /// <summary>
        /// 增加一行行政区或乡镇（乡镇为空时是行政区行），地类面积为0
        /// </summary>
        public void AddNew(string ctnCode, string ctnName, string town, string sortOrder, string landClassId)
        {
            DataRow row = dataSource.NewRow();
            foreach (DataColumn column in dataSource.Columns)
                if (column.ColumnName.StartsWith("F", StringComparison.OrdinalIgnoreCase))
                    row[column] = 0;
            row["Id"] = "";
            row["Pid"] = landClassId;
            row["Ctn_Code"] = ctnCode;
            row["Ctn_Name"] = ctnName;
            // An empty town is stored as DBNull, which marks a district row, the same test
            // GetLandClassDetail uses to choose which name to indent.
            row["Town"] = town == "" ? (object)DBNull.Value : town;
            row["Sort_Order"] = sortOrder;
            dataSource.Rows.Add(row);
        }

        /// <summary>
        /// 从 DataSource 中移除表格第 rowIndex 行
        /// </summary>
        public void Delete(int rowIndex)
        {
            // Remove takes the row out of the table instead of marking it Deleted, and subtotals
            // are not recalculated here.
            dataSource.Rows.Remove(((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row);
        }
    }
}
