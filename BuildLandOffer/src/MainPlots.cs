/*
 * Moves plot boundaries between the database and a GB2312 text exchange file for one survey-record
 * tree node, and deletes them. Kind picks the plot table, plot node type, description node type
 * and parameter table from the record's type. ReadPlots parses and checks the whole file before
 * ImportPlots writes anything. SavePlot then inserts a BL_PROJ_DATA row, a plot row and one detail
 * row per point, and adds the tree node. WritePlots reads the same tables back into the file
 * layout, and DeletePlots and DeleteRecord remove the rows and the tree nodes together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 勘测定界资料的地块：txt 坐标交换文件的导入、导出，删除地块和删除勘测定界资料
    /// </summary>
    public partial class Main
    {
        /// <summary>
        /// 一个地块：属性行的各项和保存的界址点（点号、圈号、X、Y）
        /// </summary>
        internal class Plot
        {
            /// <summary>
            /// Head holds the nine comma-separated fields of the attribute line. Each point is its
            /// raw four fields, with the ring-closing points left out.
            /// </summary>
            public string[] Head;
            public List<string[]> Points = new List<string[]>();
        }

        /// <summary>
        /// The same encoding is used for reading and writing, so an exported file imports back with
        /// the same characters.
        /// </summary>
        private static readonly Encoding Gb2312 = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 勘测定界资料类型对应的地块表、地块节点类型、坐标说明节点类型、参数表
        /// </summary>
        private static string[] Kind(TreeNode record)
        {
            // Any type other than 22 or 32, including 52, maps to the BLXZ tables.
            switch (NodeField(record, 1))
            {
                case "22":
                    return new[] { "BL_Land", "2222", "2221", "BL_LandParamter" };
                case "32":
                    return new[] { "BLBH_Land", "322", "321", "BLBH_LandParamter" };
                default:
                    return new[] { "BLXZ_Land", "522", "521", "BLXZ_LandParamter" };
            }
        }

        private static double Number(string text)
        {
            // The invariant culture keeps '.' as the decimal point whatever the system settings.
            // Text that is not a number throws, so ReadPlots checks fields with TryParse first.
            return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 读坐标交换文件的[地块坐标]部分；文件不正确时返回原因，地块一个也不读
        /// </summary>
        internal static string ReadPlots(string file, out List<Plot> plots)
        {
            plots = new List<Plot>();
            string[] lines = File.ReadAllLines(file, Gb2312);
            // Everything before the [地块坐标] marker is ignored.
            int i = Array.FindIndex(lines, l => l.Trim() == "[地块坐标]");
            if (i < 0)
                return "文件中没有[地块坐标]";
            double value;
            int count, ring;
            for (i++; i < lines.Length; i++)
            {
                // Blank lines between plots are skipped.
                if (lines[i].Trim() == "")
                    continue;
                string[] head = lines[i].Trim().Split(',');
                // As written by WritePlots and read by SavePlot, the attribute line holds the
                // point count, area, plot number, plot name, status, map number, land use, an
                // empty field and a closing @.
                if (head.Length != 9 || head[8].Trim() != "@")
                    return "第" + (i + 1) + "行不是地块的属性行";
                // The count includes the closing points, because the loop below reads exactly that
                // many lines.
                if (!int.TryParse(head[0], out count) || count < 1 || !double.TryParse(head[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return "第" + (i + 1) + "行的界址点数或地块面积不是数字";
                Plot plot = new Plot { Head = head };
                string[] start = null;
                int stored = 0;
                for (int k = 0; k < count; k++)
                {
                    // i is moved forward here, so the outer loop goes on from the plot's last
                    // point line.
                    if (++i >= lines.Length)
                        return "地块“" + head[2] + "”的界址点不足" + count + "个";
                    string[] p = lines[i].Trim().Split(',');
                    // The ring number must be an integer and both coordinates must be numbers. The
                    // point name p[0] is not checked.
                    if (p.Length != 4 || !int.TryParse(p[1], out ring) || !double.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                        || !double.TryParse(p[3], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        return "第" + (i + 1) + "行不是界址点（点号,圈号,X,Y）";
                    // 一圈的最后一点与第一点相同时闭合该圈，不保存
                    if (start != null && p[1] == start[1] && Number(p[2]) == Number(start[2]) && Number(p[3]) == Number(start[3]))
                    {
                        // Example: the lines A, B, C, A on ring 1 store A, B and C. The fourth
                        // line matches A, so start is cleared and the next line begins a new ring.
                        // A ring closed with fewer than 3 stored points rejects the whole file.
                        if (stored < 3)
                            return "地块“" + head[2] + "”第" + p[1] + "圈的界址点少于3个";
                        start = null;
                        continue;
                    }
                    // A new ring number, or the first point after a closure, starts a new ring and
                    // resets the stored count.
                    if (start == null || p[1] != start[1])
                    {
                        start = p;
                        stored = 0;
                    }
                    stored++;
                    plot.Points.Add(p);
                }
                // The plot as a whole must keep at least 3 points.
                if (plot.Points.Count < 3)
                    return "地块“" + head[2] + "”的界址点少于3个";
                plots.Add(plot);
            }
            // null means success. On any earlier return, plots holds the plots read so far, and
            // ImportPlots ignores them.
            return plots.Count == 0 ? "文件中没有地块" : null;
        }

        /// <summary>
        /// 导入地块：每个地块存入地块表和界址点表，并在勘测定界资料下加地块节点
        /// </summary>
        private void ImportPlots(TreeNode record)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            List<Plot> plots;
            string error = ReadPlots(dlg.FileName, out plots);
            if (error != null)
            {
                MessageBox.Show("导入失败：" + error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Each plot is saved separately, so a failure part-way leaves the earlier plots saved.
            foreach (Plot plot in plots)
                SavePlot(record, plot);
            record.Expand();
            MessageBox.Show("成功导入" + plots.Count + "个地块", "提示");
        }

        internal static TreeNode SavePlot(TreeNode record, Plot plot)
        {
            string[] kind = Kind(record);
            string projId = NodeField(record, 3), ctn = NodeField(record, 2);
            string plotId = CurrencyFunction.GetTableKeyID(projId, ctn, kind[0]);
            string[] h = plot.Head;
            // The tree node shows the plot name, or the plot number when the name is blank.
            string showName = h[3].Trim() != "" ? h[3].Trim() : h[2].Trim();
            // The new BL_PROJ_DATA row hangs under the record's id. Its returned id links the plot
            // row through Proj_Data_Id, and Point_Count is the stored count without closing
            // points.
            string nodeId = new BL_PROJ_DATA_TableClass().InsertData(projId, int.Parse(kind[1]), ctn, NodeField(record, 0), showName, plotId);
            CurrencyFunction.Execute("INSERT INTO " + kind[0] + " (Id, Proj_Data_Id, Map_NO, Plot_NO, Plot_Name, TDYTMC, Plot_Area, Point_Count, Complete_Status) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                plotId, nodeId, h[5].Trim(), h[2].Trim(), h[3].Trim(), h[6].Trim(), Number(h[1]), plot.Points.Count, h[4].Trim());
            // One key is fetched for the first point. Each later key keeps that key's first 44
            // characters and adds j to the number that follows them, so a numeric tail of 100
            // gives 100, 101 and 102 for three points.
            string firstKey = CurrencyFunction.GetTableKeyID(projId, ctn, kind[0] + "_Detail");
            int number = int.Parse(firstKey.Substring(44));
            for (int j = 0; j < plot.Points.Count; j++)
            {
                string[] p = plot.Points[j];
                // RowId runs from 1 to n in file order, and Look_Picture and WritePlots read
                // points back in that order. Border_Length is stored as 0.
                CurrencyFunction.Execute("INSERT INTO " + kind[0] + "_Detail (Id, Pid, RowId, Pnt_No, X_COORD, Y_COORD, Border_Length, MATERIAL, Remark) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    firstKey.Substring(0, 44) + (number + j), plotId, j + 1, p[0].Trim(), Number(p[2]), Number(p[3]), 0, int.Parse(p[1]), "");
            }
            TreeNode node = new TreeNode(showName);
            node.Tag = nodeId + "♀" + kind[1] + "♀" + ctn + "♀" + projId;
            record.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// 导出地块：写成坐标交换文件，每圈末尾重复第一点使其闭合
        /// </summary>
        private void ExportPlots(TreeNode record)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "文本文件(*.txt)|*.txt";
            // The suggested file name is the record's node text.
            dlg.FileName = record.Text + ".txt";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            int count = WritePlots(record, dlg.FileName);
            MessageBox.Show("导出" + count + "个地块", "提示");
        }

        internal static int WritePlots(TreeNode record, string file)
        {
            string[] kind = Kind(record);
            StringBuilder text = new StringBuilder();
            text.AppendLine("[属性描述]");
            text.AppendLine("格式版本号=1.0");
            text.AppendLine("数据产生日期=" + DateTime.Now.ToString("yyyy-MM-dd"));
            text.AppendLine("[地块坐标]");
            int count = 0;
            foreach (TreeNode node in record.Nodes)
            {
                // Only direct children of the record's plot type are exported, so description
                // nodes are skipped.
                if (NodeField(node, 1) != kind[1])
                    continue;
                foreach (DataRow plot in CurrencyFunction.GetCurrentData(NodeField(node, 0), "Proj_Data_Id", kind[0]).Rows)
                {
                    // Points are read in RowId order, so each ring comes out in its imported
                    // order.
                    DataTable points = CurrencyFunction.Query("SELECT * FROM " + kind[0] + "_Detail WHERE Pid = ? ORDER BY RowId", plot["Id"]);
                    List<string> lines = new List<string>();
                    DataRow start = null;
                    foreach (DataRow p in points.Rows)
                    {
                        // A new ring closes the previous one by repeating its first point.
                        if (start == null || p["MATERIAL"].ToString() != start["MATERIAL"].ToString())
                        {
                            if (start != null)
                                lines.Add(PointLine(start));
                            start = p;
                        }
                        lines.Add(PointLine(p));
                    }
                    // After the last point the final ring is closed the same way. A plot with no
                    // points writes a count of 0 and no point lines.
                    if (start != null)
                        lines.Add(PointLine(start));
                    // The count written includes the closing points, matching what ReadPlots
                    // expects. For example, rings of 4 and 3 points give 4+1+3+1 = 9.
                    text.AppendLine(lines.Count + "," + Convert.ToString(plot["Plot_Area"], CultureInfo.InvariantCulture) + "," + plot["Plot_NO"] + "," + plot["Plot_Name"] + ","
                        + plot["Complete_Status"] + "," + plot["Map_NO"] + "," + plot["TDYTMC"] + ",,@");
                    foreach (string line in lines)
                        text.AppendLine(line);
                    count++;
                }
            }
            // Any existing file is overwritten in full.
            File.WriteAllText(file, text.ToString(), Gb2312);
            return count;
        }

        private static string PointLine(DataRow p)
        {
            return p["Pnt_No"] + "," + p["MATERIAL"] + "," + Convert.ToString(p["X_COORD"], CultureInfo.InvariantCulture) + ","
                + Convert.ToString(p["Y_COORD"], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 删除勘测定界资料的全部地块、界址点和地块节点
        /// </summary>
        internal void DeletePlots(TreeNode record)
        {
            string[] kind = Kind(record);
            // Selecting the record makes ShowNodeForm dispose the form on the right, so no form
            // stays open for a plot being deleted.
            tvButtom.SelectedNode = record;
            // The nodes are copied to a list first, because they are removed inside the loop.
            // AllNodes finds plot nodes at any depth.
            foreach (TreeNode node in new List<TreeNode>(AllNodes(record.Nodes)))
            {
                if (NodeField(node, 1) != kind[1])
                    continue;
                string nodeId = NodeField(node, 0);
                // Detail rows are deleted first, because they are found through the plot rows
                // deleted next.
                CurrencyFunction.Execute("DELETE FROM " + kind[0] + "_Detail WHERE Pid IN (SELECT Id FROM " + kind[0] + " WHERE Proj_Data_Id = ?)", nodeId);
                CurrencyFunction.Execute("DELETE FROM " + kind[0] + " WHERE Proj_Data_Id = ?", nodeId);
                CurrencyFunction.Execute("DELETE FROM BL_PROJ_DATA WHERE Id = ?", nodeId);
                node.Remove();
            }
        }

        /// <summary>
        /// 删除勘测定界资料：它的地块、坐标说明节点和参数，以及它自己
        /// </summary>
        internal void DeleteRecord(TreeNode record)
        {
            string[] kind = Kind(record);
            DeletePlots(record);
            // After DeletePlots, each remaining child is treated as a description node, and its
            // parameter rows and data row are deleted.
            foreach (TreeNode node in record.Nodes)
            {
                CurrencyFunction.Execute("DELETE FROM " + kind[3] + " WHERE Proj_Data_Id = ?", NodeField(node, 0));
                CurrencyFunction.Execute("DELETE FROM BL_PROJ_DATA WHERE Id = ?", NodeField(node, 0));
            }
            // Last, the record's own BL_PROJ_DATA row is deleted, and its node leaves the tree
            // with any children still under it.
            CurrencyFunction.Execute("DELETE FROM BL_PROJ_DATA WHERE Id = ?", NodeField(record, 0));
            record.Remove();
        }
    }
}
