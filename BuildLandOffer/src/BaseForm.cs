using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 项目树节点对应窗体的基类：节点、行政区，以及加载、检查、保存
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// 窗体显示的树节点ID（BL_PROJ_DATA.Id）
        /// </summary>
        protected internal string nodeId = "";

        /// <summary>
        /// 当前记录的行政区代码
        /// </summary>
        protected int districtCode;

        /// <summary>
        /// 加载（刷新）窗体数据
        /// </summary>
        public virtual void InitForm()
        {
        }

        /// <summary>
        /// 保存窗体数据；基类结束正在编辑的控件，使其值进入数据
        /// </summary>
        public virtual bool SaveData()
        {
            return Validate();
        }

        /// <summary>
        /// 检查输入，不通过时 msg 为原因
        /// </summary>
        public virtual bool CheckData(out string msg)
        {
            msg = "";
            return true;
        }
    }
}
