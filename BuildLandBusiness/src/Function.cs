namespace BuildLandBusiness
{
    /// <summary>
    /// 输入检查
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 会破坏程序拼接的SQL语句（引号）、坐标交换文件和复制数据（逗号、换行）或树节点标记（♀）的字符
        /// </summary>
        private static readonly char[] IllegalChars = { '\'', '"', ',', '♀', '\r', '\n' };

        /// <summary>
        /// 不含非法字符时为 true；空文本由调用者自己判断
        /// </summary>
        public static bool CheckStr(string s)
        {
            return s == null || s.IndexOfAny(IllegalChars) < 0;
        }
    }
}
