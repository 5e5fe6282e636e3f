using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 行政区选择（SelectCity 方式 7）的窗口：所选行政区的名称和代码
    /// </summary>
    public class BL_PROJ_CTNAREA : Form
    {
        public string ctnname;
        public string ctncode;
    }
}
