/*
 * Checks a plot's rings for crossing edges: each ring becomes a closed list of edges tagged with
 * ring, index and ring size, and every pair of edges that are not neighbours in one ring goes to
 * Cross, which uses the orientation test Side and the box test Within.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace BuildLandBusiness
{
    /// <summary>
    /// 地块各圈边线的相交检查
    /// </summary>
    public class LineIntersects
    {
        public static readonly LineIntersects Instance = new LineIntersects();

        private LineIntersects()
        {
        }

        /// <summary>
        /// 检查各圈的边（含末点到首点的闭合边）是否相交；无相交时返回空串，否则返回相交的边
        /// </summary>
        public string CheckLineIntersects(List<Point[]> rings)
        {
            List<Point[]> edges = new List<Point[]>();
            List<string> names = new List<string>();
            List<int[]> owners = new List<int[]>();
            for (int r = 0; r < rings.Count; r++)
            {
                Point[] ring = rings[r];
                int n = ring.Length;
                // A repeated closing point is dropped so the closing edge is not zero length;
                // rings with fewer than three distinct points add no edges.
                if (n > 1 && ring[0] == ring[n - 1])
                    n--;
                for (int i = 0; i < n && n > 2; i++)
                {
                    edges.Add(new[] { ring[i], ring[(i + 1) % n] });
                    names.Add("第" + (r + 1) + "圈第" + (i + 1) + "条边");
                    owners.Add(new[] { r, i, n });
                }
            }
            StringBuilder msg = new StringBuilder();
            for (int a = 0; a < edges.Count; a++)
            {
                for (int b = a + 1; b < edges.Count; b++)
                {
                    // Neighbouring edges share a vertex, which Cross would always report.
                    if (Adjacent(owners[a], owners[b]))
                        continue;
                    if (Cross(edges[a][0], edges[a][1], edges[b][0], edges[b][1]))
                        msg.AppendLine(names[a] + "与" + names[b] + "相交");
                }
            }
            return msg.ToString();
        }

        /// <summary>
        /// 同一圈中首尾相接的两条边
        /// </summary>
        private static bool Adjacent(int[] e1, int[] e2)
        {
            if (e1[0] != e2[0])
                return false;
            int n = e1[2];
            // Indexes are consecutive modulo the ring size: with 4 edges, edge 3 and edge 0 are
            // neighbours. In a triangle every pair is, so none of its edges are tested against
            // each other.
            return (e1[1] + 1) % n == e2[1] || (e2[1] + 1) % n == e1[1];
        }

        private static long Side(Point a, Point b, Point c)
        {
            // Sign of the cross product, computed in long so large int coordinates do not
            // overflow: a(0,0), b(2,0), c(1,1) gives 2, so 1.
            long v = (long)(b.X - a.X) * (c.Y - a.Y) - (long)(b.Y - a.Y) * (c.X - a.X);
            return v > 0 ? 1 : v < 0 ? -1 : 0;
        }

        private static bool Within(Point a, Point b, Point c)
        {
            return System.Math.Min(a.X, b.X) <= c.X && c.X <= System.Math.Max(a.X, b.X)
                && System.Math.Min(a.Y, b.Y) <= c.Y && c.Y <= System.Math.Max(a.Y, b.Y);
        }

        /// <summary>
        /// 线段 p1p2 与 q1q2 是否有公共点
        /// </summary>
        private static bool Cross(Point p1, Point p2, Point q1, Point q2)
        {
            long d1 = Side(q1, q2, p1), d2 = Side(q1, q2, p2), d3 = Side(p1, p2, q1), d4 = Side(p1, p2, q2);
            if (d1 * d2 < 0 && d3 * d4 < 0)
                return true;
            // Otherwise an endpoint lying on the other segment also counts, so touching edges and
            // overlapping collinear edges are reported.
            return (d1 == 0 && Within(q1, q2, p1)) || (d2 == 0 && Within(q1, q2, p2))
                || (d3 == 0 && Within(p1, p2, q1)) || (d4 == 0 && Within(p1, p2, q2));
        }
    }
}
