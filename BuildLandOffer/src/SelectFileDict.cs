/*
 * Lets the user pick one material from the project's file dictionary and hands its number back to
 * the parent OtherFile form. Rows from Get_sysFileDict are keyed by File_No, or replaced by a
 * keyless placeholder when there are none. 确定 accepts only a selected, keyed row, then updates and
 * reloads the parent before closing.
 */
#region

using System;
using System.Windows.Forms;
using BuildLandBusiness;

#endregion

namespace BuildLandOffer
{
    public partial class SelectFileDict : BaseForm
    {
        private SysTableClass sysTableClass = new SysTableClass();
        private Form parentForm;
        public string fileNo;
        public string fileName;
        public string proId;

        /// <summary>
        /// proId is assigned before InitForm because AddList reads it. The parent must be an
        /// OtherFile, since btnOk_Click casts it.
        /// </summary>
        public SelectFileDict(Form form, string _proId)
        {
            proId = _proId;
            InitializeComponent();
            InitForm();
            parentForm = form;
        }

        public override void InitForm()
        {
            base.InitForm();
            lvFileDict.View = View.Details;
            lvFileDict.Columns.Add("文件编号", 80, HorizontalAlignment.Left);
            lvFileDict.Columns.Add("文件说明", 273, HorizontalAlignment.Left);
            AddList();
        }

        private void AddList()
        {
            lvFileDict.Items.Clear();
            var dictDt = sysTableClass.Get_sysFileDict(proId);
            if (dictDt.Rows.Count > 0)
                for (int i = 0; i < dictDt.Rows.Count; i++)
                {
                    // The key becomes the item's Name, which 确定 tests, and the text becomes
                    // SubItems[0], which 确定 reads as the number.
                    lvFileDict.Items.Add(dictDt.Rows[i]["File_No"].ToString(), dictDt.Rows[i]["File_No"].ToString(), 0);
                    lvFileDict.Items[i].SubItems.Add(dictDt.Rows[i]["File_Name"].ToString());
                    lvFileDict.Items[i].ToolTipText = dictDt.Rows[i]["File_Name"].ToString();
                }
            else
            {
                // With no rows, one placeholder row repeats the message in both columns and the
                // tooltip. Its key is empty, so 确定 does not take it for a material.
                lvFileDict.Items.Add("", "没在申请书中选择具体办理内容，暂时无法选择对应材料", 0);
                lvFileDict.Items[0].SubItems.Add("没在申请书中选择具体办理内容，暂时无法选择对应材料");
                lvFileDict.Items[0].ToolTipText = "没在申请书中选择具体办理内容，暂时无法选择对应材料";
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Focus can remain on an item after it is deselected, so both are required; the
            // placeholder row (empty key) is no material.
            if (lvFileDict.FocusedItem != null && lvFileDict.FocusedItem.Selected && lvFileDict.FocusedItem.Name != "")
            {
                // Kept in public fields so they can still be read after Close.
                fileNo = lvFileDict.FocusedItem.SubItems[0].Text;
                fileName = lvFileDict.FocusedItem.SubItems[1].Text;

                OtherFile otherFile = (OtherFile)parentForm;
                // The parent stores the number first, and InitForm then rebuilds its view.
                otherFile.UpdateFileNo(fileNo);
                otherFile.InitForm();

                Close();
            }
            else
            {
                MessageBox.Show("未选择项", "未选择项", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
