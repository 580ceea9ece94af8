/*
 * Builds the About dialog in code and fills it from the executing assembly's metadata. The product
 * attribute, or the assembly's simple name when that attribute is missing or empty, becomes the
 * window title and the first label. The assembly version goes to the second label and the
 * description attribute to the third. OK closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace EasyConnect.GeneralForms
{
    /// <summary>
    /// The Help/About dialog: product name, version and description of the running assembly.
    /// </summary>
    public class fclsAboutBox : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Label lblDescription;
        private Button btnOK;

        public fclsAboutBox()
        {
            // This must run first, because it creates the labels that the lines below write to.
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName name = assembly.GetName();
            string product = name.Name;
            object[] attrs = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attrs.Length > 0 && !string.IsNullOrEmpty(((AssemblyProductAttribute)attrs[0]).Product))
                product = ((AssemblyProductAttribute)attrs[0]).Product;
            this.Text = "About " + product;
            lblProduct.Text = product;
            lblVersion.Text = "Version " + name.Version;
            attrs = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            lblDescription.Text = attrs.Length > 0 ? ((AssemblyDescriptionAttribute)attrs[0]).Description : string.Empty;
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblVersion = new Label();
            this.lblDescription = new Label();
            this.btnOK = new Button();
            this.lblProduct.Location = new Point(12, 15);
            this.lblProduct.Size = new Size(320, 23);
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.lblVersion.Location = new Point(12, 45);
            this.lblVersion.Size = new Size(320, 23);
            this.lblDescription.Location = new Point(12, 75);
            this.lblDescription.Size = new Size(320, 40);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(257, 125);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnOK);
            this.AcceptButton = this.btnOK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(344, 160);
        }
    }
}
