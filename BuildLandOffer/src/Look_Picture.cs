/*
 * Draws a preview of one plot's saved boundary points, read from BLBH_Land_Detail by the row id
 * given to the constructor, and redraws on every paint or resize. Change reads the points ordered
 * by ring number and row order and fits their bounding box into the client area inside a 30-pixel
 * margin. It stores the shared minX, minY and scale that ToScreen depends on, then splits the
 * points into one screen polygon per ring. The paint handler calls Change first, maps the
 * caller-set SelectPoints with the same scale, and then draws according to YL_type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BuildLandBusiness;

namespace BuildLandOffer
{
    /// <summary>
    /// 补划地块图形预览：按已保存的界址点画出各圈。YL_type：0 全图，1 全图突显选中点所在的圈，
    /// 2 选中点的图形，3 全图突显选中的点，4 选中点前后 PointNum 个临近点的图形
    /// </summary>
    public class Look_Picture : Form
    {
        /// <summary>
        /// Margin in pixels kept clear on every side of the drawing.
        /// </summary>
        private const int Edge = 30;
        private string rowId;
        /// <summary>
        /// Written by Change and read by ToScreen, so every drawing must come after a Change call
        /// in the same paint.
        /// </summary>
        private double minX, minY, scale;

        /// <summary>
        /// 选中的点（X_COORD、Y_COORD、MATERIAL、RowId），null 为整个地块
        /// </summary>
        public DataTable SelectPoints;

        /// <summary>
        /// 临近点的点数
        /// </summary>
        public int PointNum;

        /// <summary>
        /// 预览方式
        /// </summary>
        public int YL_type;

        public Look_Picture(string _rowId, Form form)
        {
            rowId = _rowId;
            this.BackColor = Color.White;
            this.ClientSize = new Size(640, 520);
            this.DoubleBuffered = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "地块图形预览";
            this.Paint += new PaintEventHandler(this.Look_Picture_Paint);
            // A new size gives a new scale, so the whole picture is repainted.
            this.Resize += delegate { Invalidate(); };
        }

        private DataTable Points()
        {
            return CurrencyFunction.Query("SELECT * FROM BLBH_Land_Detail WHERE Pid = ? ORDER BY MATERIAL, RowId", rowId);
        }

        /// <summary>
        /// Example: with minX 100, minY 200, scale 2 and client height 520, the point x=110, y=205
        /// maps to (30+5*2, 520-30-10*2) = (40, 470).
        /// </summary>
        private Point ToScreen(double x, double y)
        {
            // X 为纵坐标（向北），Y 为横坐标（向东）
            return new Point((int)Math.Round(Edge + (y - minY) * scale), (int)Math.Round(ClientSize.Height - Edge - (x - minX) * scale));
        }

        /// <summary>
        /// 把地块各圈换算为绘图坐标，每圈一个 Point[]；dpix、dpiy 返回比例，re 返回各圈的圈号
        /// </summary>
        public ArrayList Change(ref float dpix, ref float dpiy, ref ArrayList re)
        {
            DataTable dt = Points();
            ArrayList rings = new ArrayList();
            if (dt.Rows.Count == 0)
                return rings;
            double maxX = double.MinValue, maxY = double.MinValue;
            minX = minY = double.MaxValue;
            foreach (DataRow row in dt.Rows)
            {
                double x = Convert.ToDouble(row["X_COORD"]), y = Convert.ToDouble(row["Y_COORD"]);
                minX = Math.Min(minX, x);
                maxX = Math.Max(maxX, x);
                minY = Math.Min(minY, y);
                maxY = Math.Max(maxY, y);
            }
            // The 1e-6 floor stops a division by zero when all points share one coordinate, such
            // as a single point or a straight line.
            double width = Math.Max(maxY - minY, 1e-6), height = Math.Max(maxX - minX, 1e-6);
            // The smaller ratio keeps both axes at one scale, so shapes are not stretched.
            // Example: a 580 by 460 drawing area over a 100 by 50 extent gives min(5.8, 9.2) =
            // 5.8.
            scale = Math.Min((ClientSize.Width - 2 * Edge) / width, (ClientSize.Height - 2 * Edge) / height);
            dpix = dpiy = (float)scale;
            List<Point> ring = new List<Point>();
            string material = null;
            foreach (DataRow row in dt.Rows)
            {
                // A change of MATERIAL ends the current ring. This relies on the query sorting by
                // MATERIAL, so that each ring's points arrive together.
                if (material != null && row["MATERIAL"].ToString() != material)
                {
                    rings.Add(ring.ToArray());
                    re.Add(int.Parse(material));
                    ring.Clear();
                }
                material = row["MATERIAL"].ToString();
                ring.Add(ToScreen(Convert.ToDouble(row["X_COORD"]), Convert.ToDouble(row["Y_COORD"])));
            }
            // The last ring has no change after it, so it is added here. The early return for an
            // empty table means material is set by this point.
            rings.Add(ring.ToArray());
            re.Add(int.Parse(material));
            return rings;
        }

        private void Look_Picture_Paint(object sender, PaintEventArgs e)
        {
            float dpix = 0, dpiy = 0;
            ArrayList materials = new ArrayList();
            ArrayList rings = Change(ref dpix, ref dpiy, ref materials);
            Graphics g = e.Graphics;
            List<int> selectedRings = new List<int>();
            List<Point> selected = new List<Point>();
            if (SelectPoints != null)
            {
                // The selected points are sorted by RowId, so that mode 2 joins them in boundary
                // order.
                foreach (DataRow row in new DataView(SelectPoints, "", "RowId", DataViewRowState.CurrentRows).ToTable().Rows)
                {
                    selected.Add(ToScreen(Convert.ToDouble(row["X_COORD"]), Convert.ToDouble(row["Y_COORD"])));
                    selectedRings.Add(Convert.ToInt32(row["MATERIAL"]));
                }
            }
            // Modes 2 and 4 draw only the selection and return. Every other value draws all rings,
            // and only 1 and 3 add highlights.
            switch (YL_type)
            {
                case 2:
                    if (selected.Count > 1)
                        g.DrawPolygon(Pens.Red, selected.ToArray());
                    DrawPoints(g, selected, Brushes.Red);
                    return;
                case 4:
                    DrawNeighbours(g);
                    return;
            }
            for (int i = 0; i < rings.Count; i++)
            {
                Point[] ring = (Point[])rings[i];
                // Mode 1 thickens each ring that holds at least one selected point, matched by
                // ring number.
                bool highlight = YL_type == 1 && selectedRings.Contains((int)materials[i]);
                if (ring.Length > 1)
                    g.DrawPolygon(highlight ? new Pen(Color.Red, 2) : Pens.Black, ring);
                DrawPoints(g, new List<Point>(ring), Brushes.Black);
            }
            // Mode 3 draws the selected points in red over the black ones.
            if (YL_type == 3)
                DrawPoints(g, selected, Brushes.Red);
        }

        private static void DrawPoints(Graphics g, List<Point> points, Brush brush)
        {
            foreach (Point p in points)
                g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
        }

        /// <summary>
        /// 第一个选中点所在圈中，序号在它前后 PointNum 个以内的点
        /// </summary>
        private void DrawNeighbours(Graphics g)
        {
            // Only the first row of SelectPoints is used as the centre.
            if (SelectPoints == null || SelectPoints.Rows.Count == 0)
                return;
            DataRow centre = SelectPoints.Rows[0];
            int rowOrder = Convert.ToInt32(centre["RowId"]);
            List<Point> near = new List<Point>();
            // Neighbours are taken from the centre's ring only, and RowId order makes the
            // connecting line follow the boundary.
            foreach (DataRow row in Points().Select("MATERIAL = " + centre["MATERIAL"], "RowId"))
            {
                // Example: with PointNum 5 and a centre RowId of 12, rows 7 to 17 are kept. The
                // count does not wrap around the ring, so near its start fewer points appear.
                if (Math.Abs(Convert.ToInt32(row["RowId"]) - rowOrder) > PointNum)
                    continue;
                Point p = ToScreen(Convert.ToDouble(row["X_COORD"]), Convert.ToDouble(row["Y_COORD"]));
                near.Add(p);
                g.DrawString(row["Pnt_No"].ToString(), Font, Brushes.Blue, p.X + 4, p.Y + 4);
            }
            // DrawLines leaves the stretch open, because it is a piece of a ring rather than a
            // whole one.
            if (near.Count > 1)
                g.DrawLines(Pens.Black, near.ToArray());
            DrawPoints(g, near, Brushes.Black);
            DrawPoints(g, new List<Point> { ToScreen(Convert.ToDouble(centre["X_COORD"]), Convert.ToDouble(centre["Y_COORD"])) }, Brushes.Red);
        }
    }
}
