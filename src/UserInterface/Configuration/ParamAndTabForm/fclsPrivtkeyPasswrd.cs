/*
 * Asks for a private-key password twice. When both entries match and are not empty, it encodes the
 * password and writes it into the PASSWORD parameter of the given parent through the device
 * controller, then closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    /// <summary>
    /// Asks for the password of an imported private key and keeps it in the PASSWORD parameter
    /// of the certificate's parent, encoded as the certificate generation dialog encodes it.
    /// </summary>
    public class fclsPrivtkeyPasswrd : Form
    {
        private GenericObject parent;
        private DeviceController devCntlr;

        private Label lblPasswd;
        private TextBox txtPasswd;
        private Label lblConfirm;
        private TextBox txtConfirm;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// The controls are built before parent and devCntlr are stored; both are used only when OK
        /// is pressed.
        /// </summary>
        public fclsPrivtkeyPasswrd(GenericObject Parent, DeviceController devCtlr)
        {
            InitializeComponent();
            parent = Parent;
            devCntlr = devCtlr;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPasswd.Text))
            {
                MessageBox.Show(Resource.pleaseenterpassword, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The entries are compared exactly, so a trailing space in one box counts as a
            // mismatch.
            if (txtPasswd.Text != txtConfirm.Text)
            {
                MessageBox.Show("Confirm password mismatch. Please re-enter confirm password.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<Parameter> modifyDep = new List<Parameter>();
            Parameter param = (Parameter)parent.Parameters["PASSWORD"];
            char[] originalChar = txtPasswd.Text.ToCharArray();
            int keyD = 201;
            UnicodeEncoding UE = new UnicodeEncoding();
            // Each character is XOR-ed with keyD in place; the array then becomes UTF-16
            // little-endian bytes, two per character, and those bytes become Base64.
            for (int i = 0; i < txtPasswd.Text.Length; i++)
            {
                originalChar[i] ^= Convert.ToChar(keyD);
            }
            // A password of n characters gives 2n bytes and 4·ceil(2n/3) Base64 characters: "ab"
            // gives 4 bytes and 8 characters.
            string encoded = Convert.ToBase64String(UE.GetBytes(originalChar));
            // Stores the Base64 text as the new value of the parent's PASSWORD parameter, as a
            // MODIFY update.
            devCntlr.ModifyParameter(parent.Elementkey, param, encoded, out modifyDep, UpdateType.MODIFY);
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblPasswd = new Label();
            this.txtPasswd = new TextBox();
            this.lblConfirm = new Label();
            this.txtConfirm = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.lblPasswd.Text = "Private Key Password";
            this.lblPasswd.Location = new System.Drawing.Point(12, 15);
            this.lblPasswd.Size = new System.Drawing.Size(130, 20);
            this.txtPasswd.Name = "txtPasswd";
            this.txtPasswd.UseSystemPasswordChar = true;
            this.txtPasswd.Location = new System.Drawing.Point(145, 12);
            this.txtPasswd.Size = new System.Drawing.Size(180, 20);
            this.lblConfirm.Text = "Confirm Password";
            this.lblConfirm.Location = new System.Drawing.Point(12, 45);
            this.lblConfirm.Size = new System.Drawing.Size(130, 20);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.UseSystemPasswordChar = true;
            this.txtConfirm.Location = new System.Drawing.Point(145, 42);
            this.txtConfirm.Size = new System.Drawing.Size(180, 20);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Location = new System.Drawing.Point(169, 76);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(250, 76);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 113);
            this.Controls.AddRange(new Control[] { this.lblPasswd, this.txtPasswd, this.lblConfirm, this.txtConfirm, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Private Key Password";
            this.Name = "fclsPrivtkeyPasswrd";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
