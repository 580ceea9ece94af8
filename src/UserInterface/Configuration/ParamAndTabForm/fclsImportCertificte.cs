/*
 * A modal dialog that collects up to four file paths (CA, certificate, private key, DH) and passes
 * them to a Certificate object for import, then refreshes a certificate grid. Each browse button
 * fills its own text box from one shared OpenFileDialog. The password check box opens
 * fclsPrivtkeyPasswrd and stays checked only if that dialog returns OK. Import validates the
 * paths, clears the parent's "PASSWORD" parameter through the device controller when the box is
 * unchecked, calls ImportCertFiles and redraws the grid. Cancel also clears that parameter before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
namespace EasyConnect.UserInterface.Configuration.ParamAndTabForm
{
    /// <summary>
    /// Holds the import context handed in by the caller; the form itself keeps no certificate data
    /// beyond the chosen paths in its text boxes.
    /// </summary>
    public class fclsImportCertificte : Form
    {
        #region Class References
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// File name passed through unchanged to ImportCertFiles.
        /// </summary>
        string fileName;
        Certificate certificate;
        string devID;
        DeviceController devCntlr;
        /// <summary>
        /// Owner of the "PASSWORD" parameter that Cancel and Import may overwrite with an empty
        /// string.
        /// </summary>
        GenericObject parent;
        /// <summary>
        /// Grid that Import refreshes with dependency changes and the certificate's parameters.
        /// </summary>
        DataGridView dgvCertificates;
        #endregion Class References

        #region Windows Form Generated Code
        private Label lblCA;
        private Label lblCertificate;
        private Label lblPrivateKey;
        private Label lblDH;
        private TextBox txtCA;
        private TextBox txtCertificate;
        private TextBox txtPvtKey;
        private TextBox txtbxDH;
        private Panel panel1;
        private CheckBox chckbxPasswrd;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Button btnCancel;
        private Button btnImport;
        private Button btnDH;
        private Button btnPrivtKey;
        private Button btnCert;
        private Button btnCA;
        private OpenFileDialog openFile;
        private GroupBox groupBox1;
        #endregion Windows Form Generated Code

        public fclsImportCertificte(string name, Certificate certifcte, string devid, DeviceController devCtlr, GenericObject Parent,DataGridView dgvCert)
		{
            // InitializeComponent must run first so that the controls exist before anything else
            // touches them.
            InitializeComponent();
            certificate = certifcte;
            fileName = name;
            devID = devid;
            devCntlr = devCtlr;
            parent = Parent;
            dgvCertificates = dgvCert;
			CenterToParent();
        }
        /// <summary>
        /// Unchecking does nothing here, so setting Checked to false after a non-OK result
        /// re-raises this event without opening the dialog again.
        /// </summary>
        private void chckbxPasswrd_CheckedChanged(object sender, EventArgs e)
        {
            if (chckbxPasswrd.Checked)
            {
                fclsPrivtkeyPasswrd _dlgPrivtkeyPassWrd = new fclsPrivtkeyPasswrd(parent, devCntlr);
                if (_dlgPrivtkeyPassWrd.ShowDialog() == DialogResult.OK)
                {

                }
                else
                chckbxPasswrd.Checked = false;
                
            }
        }
        private void btnCancel_Click(object sender, EventArgs e) {
            List<Parameter> paramList = new List<Parameter>();
            Parameter pin = (Parameter)parent.Parameters["PASSWORD"];
            // Writes an empty string to the PASSWORD parameter, and the returned parameter list is
            // ignored.
            devCntlr.ModifyParameter(parent.Elementkey, pin, String.Empty, out paramList, UpdateType.MODIFY);
            Close();
        }
        /// <summary>
        /// The four browse handlers share the single openFile instance, so each one resets the
        /// filter and default extension before showing it.
        /// </summary>
        private void btnCA_Click(object sender, EventArgs e)
        {
            try
            {
                openFile.RestoreDirectory = true;
                openFile.Filter = "Certificate(*.crt,*.pem,*.cer,*.der)|*.crt;*.pem;*.cer;*.der" +
            "|All Files(*.*)|*.*";
                openFile.DefaultExt = ".crt";
                DialogResult res = openFile.ShowDialog();
                string temp = openFile.FileName;
                Button btn = (Button)sender;
                string btnName = btn.Name;
                // The box is only filled when the dialog returned OK and the sender's Name matches
                // the name set in InitializeComponent.
                if (res == DialogResult.OK && btnName.CompareTo("btnCA") == 0 )
			   {
                    if (!(String.IsNullOrEmpty(temp)))
                     {
                        txtCA.Text = openFile.FileName;
					 }
				}
				openFile.Dispose();
			}
			catch (Exception ex)
			{
                // Any exception from the dialog is reported as a warning box instead of
                // propagating.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
            
        }

        private void btnCert_Click(object sender, EventArgs e)
        {
			try
			{
				openFile.RestoreDirectory = true;
                openFile.Filter = "Certificate(*.crt,*.pem,*.cer,*.der)|*.crt;*.pem;*.cer;*.der"+
            "|All Files(*.*)|*.*";
                openFile.DefaultExt = ".crt";
                DialogResult res = openFile.ShowDialog();
				string temp = openFile.FileName;
				Button btn = (Button)sender;
				string btnName = btn.Name;
                if (res == DialogResult.OK && btnName.CompareTo("btnCert") == 0)
                {
                    if (!(String.IsNullOrEmpty(temp)))
                    {
                       txtCertificate.Text = openFile.FileName;
                    }
                }
				openFile.Dispose();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

        private void btnPrivtKey_Click(object sender, EventArgs e)
        {
			try
			{
				openFile.RestoreDirectory = true;
                // Unlike the certificate filters, this one also accepts .key files and defaults to
                // that extension.
                openFile.Filter = "Key file(*.key,*.crt,*.pem,*.cer,*.der)|*.key;*.crt;*.pem;*.cer;*.der" +
                    "|All Files(*.*)|*.*";
                openFile.DefaultExt = ".key";
                DialogResult res = openFile.ShowDialog();
				string temp = openFile.FileName;
				Button btn = (Button)sender;
				string btnName = btn.Name;
                if (res == DialogResult.OK && btnName.CompareTo("btnPrivtKey") == 0)
                {
                    if (!(String.IsNullOrEmpty(temp)))
                    {
                       txtPvtKey.Text = openFile.FileName;
                    }
                }
				openFile.Dispose();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }

        private void btnDH_Click(object sender, EventArgs e)
        {
			try
			{
				openFile.RestoreDirectory = true;
                openFile.Filter = "DH file(*.crt,*.pem,*.cer,*.der)|*.crt;*.pem;*.cer;*.der"+
                    "|All Files(*.*)|*.*";
                // DH files default to .pem, while the CA and certificate browsers default to .crt.
                openFile.DefaultExt = ".pem";
                DialogResult res = openFile.ShowDialog();
				string temp = openFile.FileName;
				Button btn = (Button)sender;
				string btnName = btn.Name;
                if (res == DialogResult.OK && btnName.CompareTo("btnDH") == 0)
                {
                    if (!(String.IsNullOrEmpty(temp)))
                    {
                       txtbxDH.Text = openFile.FileName;
                    }
                }
				openFile.Dispose();
			}
			catch (Exception ex)
			{

                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            List<string> importedFiles = new List<string>();
            string fileType = devCntlr.ConverterObj.GetDisplayName();
            // Keeps the text before the first " :", so "Name : detail" becomes "Name". The display
            // name must contain " :", because IndexOf otherwise returns -1 and Substring throws.
            fileType = fileType.Substring(0, fileType.IndexOf(" :"));

            Parameter pin = (Parameter)parent.Parameters["PASSWORD"];
            List<Parameter> paramList = new List<Parameter>();

            // Validation runs after the file type is derived, so a display name without " :" fails
            // even when the form is incomplete.
            if (!ValidateForm())
                return;

            // Order is fixed as CA, certificate, key, DH, and empty boxes are still added as empty
            // strings, so each path keeps its position.
            importedFiles.Add(txtCA.Text);
            importedFiles.Add(txtCertificate.Text);
            importedFiles.Add(txtPvtKey.Text);
            importedFiles.Add(txtbxDH.Text);

            if (!chckbxPasswrd.Checked)
            {
                // With no password chosen, the PASSWORD parameter is cleared before import, and
                // the list from this call is discarded.
                devCntlr.ModifyParameter(parent.Elementkey, pin, String.Empty, out paramList, UpdateType.MODIFY);
                paramList.Clear();
            }
            certificate.ImportCertFiles(importedFiles, fileName, devID,fileType, out paramList);
			// Dependency parameters returned by the import are applied to the grid first, and then
			// the certificate's own parameters are shown.
			dgvParamFns.ModifyDependencyParameters(dgvCertificates, paramList);
			dgvParamFns.DisplayParameters(dgvCertificates, certificate.Parameters);
            // Setting DialogResult closes the modal form and reports success to the caller.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Returns false after showing a message. For example, with only CA filled and the box
        /// unchecked, the check passes, but with the box checked and no key path, it fails.
        /// </summary>
        private bool ValidateForm()
        {
            if (String.IsNullOrEmpty(txtCA.Text) &&
                String.IsNullOrEmpty(txtCertificate.Text) &&
                String.IsNullOrEmpty(txtPvtKey.Text) &&
                String.IsNullOrEmpty(txtbxDH.Text))
            {
                MessageBox.Show(Resource.pleaseselectthefilestoimport, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if(String.IsNullOrEmpty(txtPvtKey.Text)&& chckbxPasswrd.Checked)
            {
                  MessageBox.Show(Resource.pleaseselecttheprivatekeyfilepath, Resource.error,MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return false;
            }
            return true;
        }
        #region Generated Code
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal comes from code rather
            // than the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Control names assigned here are the strings that the browse handlers compare against,
        /// and the event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsImportCertificte));
            this.lblCA = new System.Windows.Forms.Label();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.lblPrivateKey = new System.Windows.Forms.Label();
            this.lblDH = new System.Windows.Forms.Label();
            this.txtCA = new System.Windows.Forms.TextBox();
            this.txtCertificate = new System.Windows.Forms.TextBox();
            this.txtPvtKey = new System.Windows.Forms.TextBox();
            this.txtbxDH = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chckbxPasswrd = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnCA = new System.Windows.Forms.Button();
            this.btnCert = new System.Windows.Forms.Button();
            this.btnPrivtKey = new System.Windows.Forms.Button();
            this.btnDH = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCA
            // 
            resources.ApplyResources(this.lblCA, "lblCA");
            this.lblCA.Name = "lblCA";
            // 
            // lblCertificate
            // 
            resources.ApplyResources(this.lblCertificate, "lblCertificate");
            this.lblCertificate.Name = "lblCertificate";
            // 
            // lblPrivateKey
            // 
            resources.ApplyResources(this.lblPrivateKey, "lblPrivateKey");
            this.lblPrivateKey.Name = "lblPrivateKey";
            // 
            // lblDH
            // 
            resources.ApplyResources(this.lblDH, "lblDH");
            this.lblDH.Name = "lblDH";
            // 
            // txtCA
            // 
            resources.ApplyResources(this.txtCA, "txtCA");
            this.txtCA.Name = "txtCA";
            // 
            // txtCertificate
            // 
            resources.ApplyResources(this.txtCertificate, "txtCertificate");
            this.txtCertificate.Name = "txtCertificate";
            // 
            // txtPvtKey
            // 
            resources.ApplyResources(this.txtPvtKey, "txtPvtKey");
            this.txtPvtKey.Name = "txtPvtKey";
            // 
            // txtbxDH
            // 
            resources.ApplyResources(this.txtbxDH, "txtbxDH");
            this.txtbxDH.Name = "txtbxDH";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chckbxPasswrd
            // 
            resources.ApplyResources(this.chckbxPasswrd, "chckbxPasswrd");
            this.chckbxPasswrd.Name = "chckbxPasswrd";
            this.chckbxPasswrd.UseVisualStyleBackColor = true;
            this.chckbxPasswrd.CheckedChanged += new System.EventHandler(this.chckbxPasswrd_CheckedChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnImport);
            this.groupBox1.Controls.Add(this.btnCA);
            this.groupBox1.Controls.Add(this.btnCert);
            this.groupBox1.Controls.Add(this.txtCA);
            this.groupBox1.Controls.Add(this.lblCA);
            this.groupBox1.Controls.Add(this.btnPrivtKey);
            this.groupBox1.Controls.Add(this.btnDH);
            this.groupBox1.Controls.Add(this.txtCertificate);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.lblCertificate);
            this.groupBox1.Controls.Add(this.txtbxDH);
            this.groupBox1.Controls.Add(this.chckbxPasswrd);
            this.groupBox1.Controls.Add(this.txtPvtKey);
            this.groupBox1.Controls.Add(this.lblDH);
            this.groupBox1.Controls.Add(this.lblPrivateKey);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCA
            // 
            resources.ApplyResources(this.btnCA, "btnCA");
            this.btnCA.Name = "btnCA";
            this.btnCA.UseVisualStyleBackColor = true;
            this.btnCA.Click += new System.EventHandler(this.btnCA_Click);
            // 
            // btnCert
            // 
            resources.ApplyResources(this.btnCert, "btnCert");
            this.btnCert.Name = "btnCert";
            this.btnCert.UseVisualStyleBackColor = true;
            this.btnCert.Click += new System.EventHandler(this.btnCert_Click);
            // 
            // btnPrivtKey
            // 
            resources.ApplyResources(this.btnPrivtKey, "btnPrivtKey");
            this.btnPrivtKey.Name = "btnPrivtKey";
            this.btnPrivtKey.UseVisualStyleBackColor = true;
            this.btnPrivtKey.Click += new System.EventHandler(this.btnPrivtKey_Click);
            // 
            // btnDH
            // 
            resources.ApplyResources(this.btnDH, "btnDH");
            this.btnDH.Name = "btnDH";
            this.btnDH.UseVisualStyleBackColor = true;
            this.btnDH.Click += new System.EventHandler(this.btnDH_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // fclsImportCertificte
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsImportCertificte";
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Generated Code
    }
}
