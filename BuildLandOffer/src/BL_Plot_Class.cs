namespace BuildLandOffer
{
    /// <summary>
    /// 行政区选择（SelectCity 方式 3）的窗口：所选行政区名和排序码写入 tbCtnName，代码写入 Tag
    /// </summary>
    public class BL_Plot_Class : BaseForm
    {
        public BuildLandControlLibrary.TextBoxEx tbCtnName = new BuildLandControlLibrary.TextBoxEx();
    }
}
