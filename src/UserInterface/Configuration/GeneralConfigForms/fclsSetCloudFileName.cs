/*
 * Offers to upload one saved configuration file with a typed description; Save, or Enter, sends it
 * through the REST wrapper, and Skip, or Esc, closes with Cancel and uploads nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.REST;
using EasyConnect.Communication.REST;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// After a save, offers to put the saved configuration file into the user's cloud repository
    /// with a description.
    /// </summary>
    public class fclsSetCloudFileName : Form
    {
        private string configurationFile;
        private Label lblDescription;
        private TextBox txtDescription;
        private Button btnSave;
        private Button btnSkip;

        public fclsSetCloudFileName(string configurationFile)
        {
            this.configurationFile = configurationFile;
            InitializeComponent();
            // Only the file name goes in the title; the full path is kept for the upload.
            this.Text = "Save to Cloud - " + System.IO.Path.GetFileName(configurationFile);
        }

        private void InitializeComponent()
        {
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.btnSave = new Button();
            this.btnSkip = new Button();
            this.lblDescription.Text = "Description";
            this.lblDescription.Location = new Point(12, 18);
            this.lblDescription.Size = new Size(90, 23);
            this.txtDescription.Location = new Point(110, 15);
            this.txtDescription.Size = new Size(250, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Location = new Point(204, 55);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSkip.Text = "Skip";
            this.btnSkip.Location = new Point(285, 55);
            this.btnSkip.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblDescription, txtDescription, btnSave, btnSkip });
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnSkip;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(374, 92);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                ECWrapper appWrapperObj = ECWrapper.Instance();
                // REST is selected before itype is read and cast; the wrapper then targets the
                // repository path under the default cloud licence's address.
                appWrapperObj.getWrapper(CommType.REST);
                RESTCommnWrapper rest = (RESTCommnWrapper)appWrapperObj.itype;
                rest.initRESTCommnWrapper(ApplicationData.currentUserLicense.defaultCloudLicns.cloudUrl + ReSTConstants.restECCRepository);
                rest.saveTocloud(configurationFile, txtDescription.Text);
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure is shown as a warning and the dialog stays open, so the user can
                // retry or skip.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
