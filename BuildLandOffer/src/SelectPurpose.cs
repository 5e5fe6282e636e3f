/*
 * Adds nothing to frmTdytType; it opens the same land-use tree, which writes the choice into the
 * owner form.
 */
using System.Windows.Forms;

namespace BuildLandOffer
{
    /// <summary>
    /// 补划地块的地块用途选择，与勘测定界资料的土地用途选择同一个窗口
    /// </summary>
    public class SelectPurpose : frmTdytType
    {
        public SelectPurpose(Form form) : base(form)
        {
        }
    }
}
