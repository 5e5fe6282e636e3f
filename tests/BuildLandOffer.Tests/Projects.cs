using System.Windows.Forms;

namespace BuildLandOffer.Tests
{
    /// <summary>Makes projects and survey-boundary records the way the user does, through DialogProject and AddNewKcdjzl.</summary>
    static class Projects
    {
        public static string Field(TreeNode node, int i)
        {
            return node.Tag.ToString().Split('♀')[i];
        }

        public static TreeNode Find(TreeNodeCollection nodes, string style)
        {
            foreach (TreeNode node in nodes)
            {
                if (Field(node, 1) == style)
                    return node;
                TreeNode found = Find(node.Nodes, style);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A new project in district 锦江区 (510104), shown in main's tree.</summary>
        public static Main NewProject(string name = "成都绕城高速")
        {
            Main main = new Main();
            DialogProject dlg = new DialogProject(main);
            Ui.Type(dlg, "tbProName", name);
            dlg.tbCtn.Text = "锦江区";
            dlg.Tag = "510104";
            Ui.Click(dlg, "btnOk_Click");
            return main;
        }

        /// <summary>AddNewKcdjzl opened from the coordinate node of style yjstyle (2, 3 or 5), as Main opens it.</summary>
        public static AddNewKcdjzl RecordForm(Main main, string yjstyle, string district, string code, string landUse = "公路用地")
        {
            TreeNode coordinates = Find(main.tvButtom.Nodes, yjstyle);
            main.tvButtom.SelectedNode = coordinates;
            AddNewKcdjzl form = new AddNewKcdjzl(main);
            form.zbyjid = Field(coordinates, 0);
            form.yjstyle = yjstyle;
            form.projid = Field(coordinates, 3);
            form.tbCtn.Text = district;
            form.kcdjzlxzq = code;
            form.NaYtmc = landUse;
            form.NaYtmcValue = "1202";
            return form;
        }

        /// <summary>A 补划 survey-boundary record of 锦江区 in a new project; returns its node.</summary>
        public static TreeNode NewRecord(out Main main)
        {
            main = NewProject();
            Ui.Click(RecordForm(main, "3", "锦江区", "510104"), "btnOk_Click");
            return Find(main.tvButtom.Nodes, "32");
        }
    }
}
