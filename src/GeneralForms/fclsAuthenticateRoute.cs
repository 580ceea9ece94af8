/*
 * Login dialog that checks a user name and password against a device over DCCP, using the
 * ConnectionSettings it is given. On OK the inputs are validated and sent as ASCII bytes in an
 * Authentication request. On success they are copied into the static userNAme and password fields
 * and into the settings object, and the dialog returns OK. Any failure disconnects and shows the
 * error, and the dialog stays open for another try.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.Communication.DCCP;
using EasyConnect.GeneralForms;

namespace EasyConnect.GeneralForms
{
    public class fclsAuthenticateRoute : Form
    {
        private ConnectionSettings conSett;
        /// <summary>
        /// Static, so the last accepted user name, and the password below, are shared by every
        /// instance and outlive the dialog.
        /// </summary>
        public static string userNAme = "";
        public static string password = "";

        private Label lblUserName;
        private Label lblPassword;
        private TextBox txtBxUserName;
        private TextBox txtBxPassword;
        private Button btnOK;
        private GroupBox gpBox;
        private Button btnClear;
        private IContainer components = null;
        
        #region Constructor and Events
        public fclsAuthenticateRoute(ConnectionSettings conSett)
        {
            this.conSett = conSett;
            InitializeComponent();
        }

        /// <summary>
        /// Authentication counts as passed when CheckForAuthentication returns without throwing.
        /// validateForm also throws on bad input, so that message reaches the same catch and the
        /// controller is disconnected without any request being sent.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DCCPCommnController dccpCtrlr = new DCCPCommnController();
            try
            {
                validateForm();

                DCCPCommnDefinitions.Authentication authParam = new DCCPCommnDefinitions.Authentication(0,
                    Encoding.ASCII.GetBytes(txtBxUserName.Text), Encoding.ASCII.GetBytes(txtBxPassword.Text), 0, 0);
                dccpCtrlr.CheckForAuthentication(conSett, authParam, false);
                fclsAuthenticateRoute.userNAme = txtBxUserName.Text;
                fclsAuthenticateRoute.password = txtBxPassword.Text;
                this.conSett.username = fclsAuthenticateRoute.userNAme;
                this.conSett.password = fclsAuthenticateRoute.password;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                dccpCtrlr.DisConnect(conSett);
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Checks run in order and the first failure throws its message: both fields non-empty,
        /// then each at most 30 characters, then each rejected when
        /// GeneralValidation.IsAlphaNumericForCIP returns true. A 31-character user name, for
        /// example, fails the length check before the character check runs.
        /// </summary>
        private void validateForm()
        {
            if (txtBxUserName.Text.CompareTo(string.Empty) == 0)
            {
                throw new Exception(Resource.pleaseenterusername);
            }
            else if (txtBxPassword.Text.CompareTo(string.Empty) == 0)
            {
                throw new Exception(Resource.pleaseenterpassword);
            }
            else if (txtBxUserName.Text.Length > 30)
            {
                throw new Exception(Resource.usernameexceedsthemaximumlimit);
            }
            else if (txtBxPassword.Text.Length > 30)
            {
                throw new Exception(Resource.passwordexceedsthemaximumlimit);
            }
            else if (GeneralValidation.IsAlphaNumericForCIP(txtBxUserName.Text))
            {
                throw new Exception(Resource.usernamecancontainonlyalphanumericcharacters);
            }
            else if (GeneralValidation.IsAlphaNumericForCIP(txtBxPassword.Text))
            {
                throw new Exception(Resource.passwordcancontainonlyalphanumericcharacters);
            }

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtBxUserName.Text = string.Empty;
            txtBxPassword.Text = string.Empty;
        }

        /// <summary>
        /// Clear is enabled unless both boxes are empty; the password handler below applies the
        /// same rule.
        /// </summary>
        private void txtBxUserName_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxUserName.Text == string.Empty && txtBxPassword.Text == string.Empty)
                btnClear.Enabled = false;
        }

        private void txtBxPassword_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxPassword.Text == string.Empty && txtBxUserName.Text == string.Empty)
                btnClear.Enabled = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is the Enter-key button, the password box masks its input, and the form stays on top
        /// of other windows.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fclsAuthenticateRoute));
            this.lblUserName = new Label();
            this.lblPassword = new Label();
            this.txtBxUserName = new TextBox();
            this.txtBxPassword = new TextBox();
            this.btnOK = new Button();
            this.gpBox = new GroupBox();
            this.btnClear = new Button();
            this.gpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtBxUserName
            // 
            resources.ApplyResources(this.txtBxUserName, "txtBxUserName");
            this.txtBxUserName.Name = "txtBxUserName";
            this.txtBxUserName.TextChanged += new EventHandler(this.txtBxUserName_TextChanged);
            // 
            // txtBxPassword
            // 
            resources.ApplyResources(this.txtBxPassword, "txtBxPassword");
            this.txtBxPassword.Name = "txtBxPassword";
            this.txtBxPassword.UseSystemPasswordChar = true;
            this.txtBxPassword.TextChanged += new EventHandler(this.txtBxPassword_TextChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // gpBox
            // 
            resources.ApplyResources(this.gpBox, "gpBox");
            this.gpBox.Controls.Add(this.btnClear);
            this.gpBox.Controls.Add(this.btnOK);
            this.gpBox.Controls.Add(this.txtBxPassword);
            this.gpBox.Controls.Add(this.txtBxUserName);
            this.gpBox.Controls.Add(this.lblUserName);
            this.gpBox.Controls.Add(this.lblPassword);
            this.gpBox.Name = "gpBox";
            this.gpBox.TabStop = false;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // fclsAuthenticateRoute
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.gpBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsAuthenticateRoute";
            this.TopMost = true;
            this.gpBox.ResumeLayout(false);
            this.gpBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
