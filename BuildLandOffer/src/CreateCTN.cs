using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 行政区选择（SelectCity 方式 2）的窗口：所选行政区名写入 tbCtn，代码写入 Tag
    /// </summary>
    public class CreateCTN : Form
    {
        public TextBox tbCtn = new TextBox();
    }
}
