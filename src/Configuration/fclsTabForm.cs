using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Shows several editing forms of one node as the tab pages of one form, each page titled
    /// with its form's text. Closing it closes the forms it holds.
    /// </summary>
    public class fclsTabForm : Form
    {
        private TabControl tabControl;
        private List<Form> formList;

        public fclsTabForm(List<Form> formList)
        {
            this.formList = formList;
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            foreach (Form form in formList)
            {
                if (form == null)
                    continue;
                TabPage page = new TabPage(form.Text);
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                page.Controls.Add(form);
                tabControl.TabPages.Add(page);
                form.Show();
            }
            this.Controls.Add(tabControl);
            this.FormBorderStyle = FormBorderStyle.None;
            if (formList.Count > 0 && formList[0] != null)
                this.Text = formList[0].Text;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (Form form in formList)
            {
                if (form != null && !form.IsDisposed)
                    form.Close();
            }
            base.OnFormClosed(e);
        }
    }
}
