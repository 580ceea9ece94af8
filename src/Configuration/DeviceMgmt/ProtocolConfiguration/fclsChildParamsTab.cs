using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// A tab that shows each child of an element of the given element types on a page of its own,
    /// with the child's parameters in the common parameter grid (edits go to the configuration as
    /// in any parameter form).
    /// </summary>
    public class fclsChildParamsTab : Form
    {
        protected TabControl tabChildren;

        protected fclsChildParamsTab(GenericObject parent, string title, params ElementType[] childTypes)
        {
            tabChildren = new TabControl();
            tabChildren.Dock = DockStyle.Fill;
            foreach (GenericObject child in parent.ChildList)
            {
                if (System.Array.IndexOf(childTypes, child.ElementType) < 0)
                    continue;
                fclsParameters frmChild = new fclsParameters(child.Elementkey, child.Parameters);
                frmChild.TopLevel = false;
                frmChild.FormBorderStyle = FormBorderStyle.None;
                frmChild.Dock = DockStyle.Fill;
                TabPage page = new TabPage(string.IsNullOrEmpty(child.displayName) ? child.Name : child.displayName);
                page.Controls.Add(frmChild);
                tabChildren.TabPages.Add(page);
                frmChild.Show();
            }
            Controls.Add(tabChildren);
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(600, 400);
            Text = title;
        }
    }
}
