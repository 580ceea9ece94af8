/*
 * Imports a licence zip whose kind is fixed at construction. The form shows only the fields that
 * kind needs and checks that the file exists. importLicense then verifies the package with
 * LicenseHandler before writing it, either through the database controller or, for device kinds,
 * through the device licence controller. OK closes the form only when importLicense returns true;
 * every refusal or exception leaves it open with a message.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.DBMgmt;

namespace EasyConnect.UserInterface.LicenseModule
{
    /// <summary>
    /// Imports a licence package into the local database: the product licence, a user licence
    /// (stored under its user name), a cloud licence of the signed-in user, or a device or device
    /// cloud licence of one device. A package is stored only when LicenseHandler verifies it.
    /// </summary>
    public class fclsImportLicense : Form
    {
        /// <summary>
        /// Selects both the visible fields and the branch taken in importLicense.
        /// </summary>
        private InstallLicenseType installType;
        /// <summary>
        /// Only changes the title, Import or Install.
        /// </summary>
        private LicenseType licenseType;
        /// <summary>
        /// Used only by the device branches; it is null when the two-argument constructor is used.
        /// </summary>
        private devLicenseController devLicenCtr;

        private Label lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private Label lblUser;
        private TextBox txtUser;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblIdentity;
        private TextBox txtIdentity;
        private Label lblIdentityID;
        private NumericUpDown numIdentityID;
        private CheckBox chkDefault;
        private Button btnOk;
        private Button btnCancel;
        private OpenFileDialog openFile;

        /// <summary>
        /// Device kinds need the three-argument constructor, since their branch calls the
        /// controller.
        /// </summary>
        public fclsImportLicense(InstallLicenseType licType, LicenseType type)
            : this(licType, type, null)
        {
        }

        public fclsImportLicense(InstallLicenseType licType, LicenseType type, devLicenseController devLicController)
        {
            installType = licType;
            licenseType = type;
            devLicenCtr = devLicController;
            // initControls reads the controls, so it must follow InitializeComponent.
            InitializeComponent();
            initControls();
        }

        /// <summary>
        /// Shows the user fields only for a user licence and the identity fields only for a cloud
        /// licence of the signed-in user.
        /// </summary>
        private void initControls()
        {
            bool isUser = installType == InstallLicenseType.UserLicense;
            bool isCloud = installType == InstallLicenseType.ECCloudLicense;
            // The user and identity fields share positions, and only one set is visible because
            // installType can match at most one kind; for product and device kinds, all of them
            // are hidden.
            lblUser.Visible = txtUser.Visible = isUser;
            lblPassword.Visible = txtPassword.Visible = isUser;
            lblIdentity.Visible = txtIdentity.Visible = isCloud;
            lblIdentityID.Visible = numIdentityID.Visible = isCloud;
            chkDefault.Visible = isCloud;
            // The title uses the enum name, such as "Import UserLicense".
            this.Text = (licenseType == LicenseType.Import ? "Import " : "Install ") + installType;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFile.Filter = "License(*.zip)|*.zip|All Files(*.*)|*.*";
            openFile.RestoreDirectory = true;
            if (openFile.ShowDialog() == DialogResult.OK)
                txtFile.Text = openFile.FileName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path fails this test too, so importLicense never sees a missing file.
                if (!File.Exists(txtFile.Text))
                {
                    MessageBox.Show("Please select the license file.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (importLicense(txtFile.Text))
                    this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Exceptions from verification or storage are shown, and the form stays open.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Verifies the package and stores it where its type belongs. Returns false, after telling
        /// the user why, when the package is refused.
        /// </summary>
        public bool importLicense(string fileName)
        {
            LicenseHandler handler = new LicenseHandler();
            switch (installType)
            {
                case InstallLicenseType.ProductLicense:
                    // Product, cloud and device packages are verified with a null password; only a
                    // user licence passes one.
                    if (!handler.verifyLicense(fileName, null))
                        return refuse();
                    UserMgmtDBController.insertProductLicense(fileName);
                    return true;

                case InstallLicenseType.UserLicense:
                    // The user name is checked before verifyLicense is called, so a blank name is
                    // refused first.
                    if (txtUser.Text.Trim().Length == 0)
                    {
                        MessageBox.Show(Resource.pleaseenterusername, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (!handler.verifyLicense(fileName, txtPassword.Text))
                        return refuse();
                    UserLicenseStruct userData = new UserLicenseStruct();
                    // The name is stored trimmed; the password is used only for verification and
                    // is not stored with the licence.
                    userData.userName = txtUser.Text.Trim();
                    UserMgmtDBController.insertUserLicense(fileName, userData);
                    return true;

                case InstallLicenseType.ECCloudLicense:
                    UserLicense user = ApplicationData.currentUserLicense;
                    // Needs a signed-in user, whose name and id are copied into the record, and a
                    // non-blank identity.
                    if (user == null || txtIdentity.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("Please sign in with a user license and enter the cloud identity.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if (!handler.verifyLicense(fileName, null))
                        return refuse();
                    ECCloudDataStruct cloudData = new ECCloudDataStruct();
                    cloudData.userName = user.userName;
                    cloudData.userID = user.userID;
                    cloudData.cloudIdentity = txtIdentity.Text.Trim();
                    // Maximum is int.MaxValue, so the cast to int cannot overflow.
                    cloudData.cloudIdentyID = (int)numIdentityID.Value;
                    UserMgmtDBController.insertECCloudLicense(fileName, cloudData, chkDefault.Checked);
                    // The default flag goes to the insert and, when set, is also recorded against
                    // the user's name through updateDefaultCloudIdentity.
                    if (chkDefault.Checked)
                        UserMgmtDBController.updateDefaultCloudIdentity(user.userName, cloudData.cloudIdentity, true);
                    return true;

                case InstallLicenseType.DeviceLicense:
                case InstallLicenseType.DCUCloudLicense:
                    if (!handler.verifyLicense(fileName, null))
                        return refuse();
                    // A missing SerialNumber key gives a null entry, which Convert.ToString turns
                    // into an empty string.
                    Hashtable values = devLicenCtr.getDeviceLicenseParams(fileName);
                    string serialNumber = Convert.ToString(values["SerialNumber"]);
                    // A device licence names the device by its serial number; one for a device of
                    // another model is refused.
                    if (installType == InstallLicenseType.DeviceLicense && !devLicenCtr.isValidSerialNumber(serialNumber))
                    {
                        MessageBox.Show("The license serial number " + serialNumber + " does not belong to this device.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The stored type is the licence's number: 4 for a device licence, 5 for a
                    // device cloud licence.
                    devLicenCtr.insertDeviceLicense(fileName, (int)installType, serialNumber, devLicenCtr.devID);
                    // Only a device licence sets the device's serial number; a device cloud
                    // licence is stored with the serial from its package and no check.
                    if (installType == InstallLicenseType.DeviceLicense)
                        devLicenCtr.setDeviceSerialNumber(serialNumber);
                    return true;
            }
            // Reached for any other install type, which stores nothing.
            return false;
        }

        /// <summary>
        /// Returns false so that a case can end with return refuse().
        /// </summary>
        private bool refuse()
        {
            MessageBox.Show("The license file is not valid.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form without importing.
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblFile = new Label();
            this.txtFile = new TextBox();
            this.btnBrowse = new Button();
            this.lblUser = new Label();
            this.txtUser = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblIdentity = new Label();
            this.txtIdentity = new TextBox();
            this.lblIdentityID = new Label();
            this.numIdentityID = new NumericUpDown();
            this.chkDefault = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.openFile = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.numIdentityID)).BeginInit();
            this.SuspendLayout();

            this.lblFile.Text = "License File";
            this.lblFile.Location = new System.Drawing.Point(12, 15);
            this.lblFile.Size = new System.Drawing.Size(100, 20);
            this.txtFile.Name = "txtFile";
            this.txtFile.Location = new System.Drawing.Point(115, 12);
            this.txtFile.Size = new System.Drawing.Size(230, 20);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new System.Drawing.Point(350, 11);
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.lblUser.Text = "User Name";
            this.lblUser.Location = new System.Drawing.Point(12, 45);
            this.lblUser.Size = new System.Drawing.Size(100, 20);
            this.txtUser.Name = "txtUser";
            this.txtUser.Location = new System.Drawing.Point(115, 42);
            this.txtUser.Size = new System.Drawing.Size(265, 20);
            this.lblPassword.Text = "Password";
            this.lblPassword.Location = new System.Drawing.Point(12, 75);
            this.lblPassword.Size = new System.Drawing.Size(100, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Location = new System.Drawing.Point(115, 72);
            this.txtPassword.Size = new System.Drawing.Size(265, 20);

            this.lblIdentity.Text = "Cloud Identity";
            this.lblIdentity.Location = new System.Drawing.Point(12, 45);
            this.lblIdentity.Size = new System.Drawing.Size(100, 20);
            this.txtIdentity.Name = "txtIdentity";
            this.txtIdentity.Location = new System.Drawing.Point(115, 42);
            this.txtIdentity.Size = new System.Drawing.Size(265, 20);
            this.lblIdentityID.Text = "Identity ID";
            this.lblIdentityID.Location = new System.Drawing.Point(12, 75);
            this.lblIdentityID.Size = new System.Drawing.Size(100, 20);
            this.numIdentityID.Name = "numIdentityID";
            this.numIdentityID.Maximum = int.MaxValue;
            this.numIdentityID.Location = new System.Drawing.Point(115, 72);
            this.numIdentityID.Size = new System.Drawing.Size(120, 20);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Text = "Default";
            this.chkDefault.Location = new System.Drawing.Point(250, 72);
            this.chkDefault.Size = new System.Drawing.Size(130, 20);

            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Location = new System.Drawing.Point(224, 108);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(305, 108);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 145);
            this.Controls.AddRange(new Control[] { this.lblFile, this.txtFile, this.btnBrowse, this.lblUser, this.txtUser,
                this.lblPassword, this.txtPassword, this.lblIdentity, this.txtIdentity, this.lblIdentityID,
                this.numIdentityID, this.chkDefault, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "fclsImportLicense";
            ((System.ComponentModel.ISupportInitialize)(this.numIdentityID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
