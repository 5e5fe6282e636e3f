/*
 * Holds copied point rows in one shared instance between a copy and a later paste.
 */
namespace BuildLandBusiness
{
    /// <summary>
    /// 界址点表格的复制粘贴板（程序内部）
    /// </summary>
    public class CopyPlan
    {
        public static readonly CopyPlan instance = new CopyPlan();

        private string[] rows = { "" };

        private CopyPlan()
        {
        }

        /// <summary>
        /// 保存复制的数据：data[0] 为行数，其后每行一个逗号分隔的点
        /// </summary>
        public void ChangeDataStr(string[] data)
        {
            int count = int.Parse(data[0]);
            rows = new string[count];
            // data must hold at least count+1 items; a count of 0 leaves an empty array, not the
            // initial single empty string.
            System.Array.Copy(data, 1, rows, 0, count);
        }

        /// <summary>
        /// 复制的各行；没有复制过时第一个元素为空串
        /// </summary>
        public string[] ReadFromClip()
        {
            return rows;
        }
    }
}
