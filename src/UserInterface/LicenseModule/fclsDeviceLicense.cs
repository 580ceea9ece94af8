/*
 * Shows one device's license details in a grid, with buttons to import device or cloud licenses
 * into the software and to install them on the device. Instance keeps one form per device ID in a
 * static dictionary, so reopening the same device returns the form built earlier. The
 * converter-based constructor derives the device ID, creates a license controller for it, fills
 * the grid from the converter's devLicenseDetails and then sets the button states. The install
 * handlers fetch a license string from that controller using the device serial number and pass it
 * to an install dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.UserInterface;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.LicenseMangmnt;

namespace EasyConnect.UserInterface.LicenseModule
{
    public class fclsDeviceLicense : KryptonForm
    {
        GenericObject genObj = null;
        string devID = null;
        Hashtable valueSet;
        devLicenseController devLicenCtr = null;
        DeviceLicense devLicense = null;
        DeviceController devCtlr = null;
        Converter conv=null;
        private static fclsDeviceLicense instance = null;        
        /// <summary>
        /// Keyed by the ID from KeyGenerator.GetDeviceID; Instance adds entries and nothing in this
        /// class removes them.
        /// </summary>
        public static Dictionary<string, fclsDeviceLicense> listDevLicensInfo = new Dictionary<string, fclsDeviceLicense>();
        private Panel pnlTop;
        private Panel pnlBottom;
        private Panel pnlLeft;
        private Panel pnlRight;
        private SplitContainer splitMain;
        private KryptonDataGridView dgvLicenseDetails;
        private Panel pnlBtns;
        private Button btnInstallDevLic;
        private Button btnImportDevLic;
        private Button btnInstallCloudLic;
        private Button btnImportCloudLic;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn colParam;
        private DataGridViewTextBoxColumn colValue;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The same Elementkey gives the same device ID, so a later call for that device returns
        /// the cached form without rereading its license data, and the converter passed in is not
        /// used.
        /// </summary>
        public static fclsDeviceLicense Instance(Converter convrtr)
        {            
            string devId = KeyGenerator.GetDeviceID(convrtr.Elementkey);
            if (!listDevLicensInfo.ContainsKey(devId))
            {
                instance = new fclsDeviceLicense(convrtr);
                listDevLicensInfo.Add(devId, instance);
            }
            else
            {
                instance = listDevLicensInfo[devId];
            }
            return instance;
        }
        public fclsDeviceLicense()
        {
            InitializeComponent();
        }
        public fclsDeviceLicense(Converter convrtr)
        {
            // InitializeComponent must run first because loadDeviceLicenseData and initForm write
            // to the grid and buttons it creates.
            InitializeComponent();
            devID = KeyGenerator.GetDeviceID(convrtr.Elementkey);
            valueSet = new Hashtable();
            devCtlr = ConfigurationController.Instance().GetDeviceController(devID);
            devLicenCtr = new devLicenseController(devID);
            conv = convrtr;
            loadDeviceLicenseData();
            initForm();
        }
        /// <summary>
        /// used to handle cloud license button State based on converter type
        /// </summary>
        private void initForm()
        {
            // SYNC941 and SYNC1811 converters get the cloud import, cloud install and device
            // install buttons disabled; every other type gets them enabled. The device import
            // button is never changed here, so it stays enabled.
            if((conv.converterType == ConverterList.SYNC941) || (conv.converterType == ConverterList.SYNC941) || (conv.converterType == ConverterList.SYNC1811))
            {               
                btnImportCloudLic.Enabled=false;
                btnInstallCloudLic.Enabled=false;
                btnInstallDevLic.Enabled=false;
            }
            else
            {               
                btnImportCloudLic.Enabled=true;
                btnInstallCloudLic.Enabled=true;
                btnInstallDevLic.Enabled=true;
            }          
        }
        /// <summary>
        /// used to laod license data
        /// </summary>
        public void loadDeviceLicenseData()
        {
            Parameter serialnumPara = null;
            int rowIndex = 0;
            try
            {
                // A missing SERIALNUM key makes the Hashtable return null, and the resulting
                // exception falls into the catch below.
                serialnumPara = (Parameter)conv.Parameters["SERIALNUM"];
                if (serialnumPara.CellValue != string.Empty)
                {                    
                    // Rows are cleared only when there is something to show; with an empty serial
                    // number or no details the grid keeps what it showed before.
                    if (conv.devLicenseDetails.Count > 0)
                    {
                        dgvLicenseDetails.Rows.Clear();
                        foreach (KeyValuePair<string, string> kvp in conv.devLicenseDetails)
                        {                           
                            // Each pair becomes one row: key in the Parameter column, value in the
                            // wrapping, read-only Value column.
                            rowIndex = dgvLicenseDetails.Rows.Add();
                            dgvLicenseDetails.Rows[rowIndex].Cells[0].Value = kvp.Key;
                            dgvLicenseDetails.Rows[rowIndex].Cells[1].Value = kvp.Value;
                        }
                    }                    
                }
            }
            catch (Exception)
            {
                // Any failure, such as a null devLicenseDetails, leaves the grid unchanged and
                // resets the details to an empty dictionary, so a later load finds a count of
                // zero.
                conv.devLicenseDetails = new Dictionary<string, string>();
            }
        }
        /// <summary>
        /// used to import device license in the software
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportDevLicnse_Click(object sender, EventArgs e)
        {
            try
            {
                fclsImportLicense frmImportLic = new fclsImportLicense(InstallLicenseType.DeviceLicense,LicenseType.Import,devLicenCtr);
                DialogResult dResult = frmImportLic.ShowDialog();
                if (dResult == DialogResult.OK)
                {   
                    // Only an OK result reloads the grid and re-evaluates button states; a
                    // cancelled import changes nothing.
                    loadDeviceLicenseData();
                    //call initform() to handle cloud license button state enable/disable
                    initForm();
                }
            }
            catch (Exception ex)
            {
              // Exceptions here leave the click handler instead of being shown in a message box as
              // in the other three handlers.
              throw ex;
            }
        }
        /// <summary>
        /// used to install license in the device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInstallDevLic_Click(object sender, EventArgs e)
        {
            try
            {
                Parameter serialnumPara = (Parameter)conv.Parameters["SERIALNUM"];
                if (serialnumPara.CellValue != string.Empty)
                {                    
                   // Differs from the cloud install handler only in the last argument, 4 here and
                   // 5 there, and in the InstallLicenseType passed on; an empty result opens no
                   // dialog.
                   string deviceLic= devLicenCtr.getDeviceLicnse(serialnumPara.CellValue, "LICENSE_PASSWORD_PLACEHOLDER", 4);
                    if (deviceLic != string.Empty)
                    {
                        fclsInstallLicense frmInsLic = new fclsInstallLicense(InstallLicenseType.DeviceLicense,devID ,deviceLic, devLicenCtr.deviceSerialNumber);
                        frmInsLic.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
               
                KryptonMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// used to import cloud license in the software
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportCloudLic_Click(object sender, EventArgs e)
        {
            try
            {
                fclsImportLicense frmImportLic = new fclsImportLicense(InstallLicenseType.DCUCloudLicense, LicenseType.Import,devLicenCtr);
                DialogResult dResult = frmImportLic.ShowDialog();
                if (dResult == DialogResult.OK)
                {
                }
            }
            catch (Exception ex)
            {
                KryptonMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        ///  used to install device cloud license in the device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInstallCloudLic_Click(object sender, EventArgs e)
        {
            try
            {
                Parameter serialnumPara = (Parameter)conv.Parameters["SERIALNUM"];
                if (serialnumPara.CellValue != string.Empty)
                {                
                    string cloudLic = devLicenCtr.getDeviceLicnse(serialnumPara.CellValue, "LICENSE_PASSWORD_PLACEHOLDER", 5);
                    if (cloudLic != string.Empty)
                    {
                        fclsInstallLicense frmInsLic = new fclsInstallLicense(InstallLicenseType.DCUCloudLicense, devID ,cloudLic, devLicenCtr.deviceSerialNumber);
                        frmInsLic.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                
                KryptonMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid above a button strip inside 10-pixel margin panels, with the horizontal
        /// split giving the grid 408 of 452 pixels. The four buttons dock Left and, as their
        /// Locations show, end up left to right as Import Device, Install Device, Import Cloud,
        /// Install Cloud, so reordering Controls.Add changes that order.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle valueCellStyle = new DataGridViewCellStyle();
            this.pnlTop = new Panel();
            this.pnlBottom = new Panel();
            this.pnlLeft = new Panel();
            this.pnlRight = new Panel();
            this.splitMain = new SplitContainer();
            this.dgvLicenseDetails = new KryptonDataGridView();
            this.pnlBtns = new Panel();
            this.btnInstallCloudLic = new Button();
            this.btnImportCloudLic = new Button();
            this.btnInstallDevLic = new Button();
            this.btnImportDevLic = new Button();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.colParam = new DataGridViewTextBoxColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenseDetails)).BeginInit();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = SystemColors.Control;
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(830, 10);
            this.pnlTop.TabIndex = 12;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = SystemColors.Control;
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 462);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(830, 10);
            this.pnlBottom.TabIndex = 16;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = SystemColors.Control;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new Size(10, 452);
            this.pnlLeft.TabIndex = 17;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = SystemColors.Control;
            this.pnlRight.Dock = DockStyle.Right;
            this.pnlRight.Location = new Point(820, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(10, 452);
            this.pnlRight.TabIndex = 18;
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Location = new Point(10, 10);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.dgvLicenseDetails);
            this.splitMain.Panel2.BackColor = SystemColors.Control;
            this.splitMain.Panel2.Controls.Add(this.pnlBtns);
            this.splitMain.Size = new Size(810, 452);
            this.splitMain.SplitterDistance = 408;
            this.splitMain.TabIndex = 19;
            // 
            // dgvLicenseDetails
            // 
            this.dgvLicenseDetails.AllowUserToAddRows = false;
            this.dgvLicenseDetails.AllowUserToDeleteRows = false;
            this.dgvLicenseDetails.AllowUserToResizeRows = false;
            this.dgvLicenseDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLicenseDetails.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvLicenseDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLicenseDetails.ColumnHeadersVisible = false;
            this.dgvLicenseDetails.Columns.AddRange(new DataGridViewColumn[] {
            this.colParam,
            this.colValue});
            this.dgvLicenseDetails.Dock = DockStyle.Fill;
            this.dgvLicenseDetails.HideOuterBorders = true;
            this.dgvLicenseDetails.Location = new Point(0, 0);
            this.dgvLicenseDetails.Name = "dgvLicenseDetails";
            this.dgvLicenseDetails.RowHeadersVisible = false;
            this.dgvLicenseDetails.Size = new Size(810, 408);
            this.dgvLicenseDetails.TabIndex = 0;
            // 
            // pnlBtns
            // 
            this.pnlBtns.BorderStyle = BorderStyle.FixedSingle;
            this.pnlBtns.Controls.Add(this.btnInstallCloudLic);
            this.pnlBtns.Controls.Add(this.btnImportCloudLic);
            this.pnlBtns.Controls.Add(this.btnInstallDevLic);
            this.pnlBtns.Controls.Add(this.btnImportDevLic);
            this.pnlBtns.Dock = DockStyle.Fill;
            this.pnlBtns.Location = new Point(0, 0);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new Size(810, 40);
            this.pnlBtns.TabIndex = 0;
            // 
            // btnInstallCloudLic
            // 
            this.btnInstallCloudLic.Dock = DockStyle.Left;
            this.btnInstallCloudLic.Location = new Point(465, 0);
            this.btnInstallCloudLic.Name = "btnInstallCloudLic";
            this.btnInstallCloudLic.Size = new Size(155, 38);
            this.btnInstallCloudLic.TabIndex = 3;
            this.btnInstallCloudLic.Text = "Install Device Cloud License";
            this.btnInstallCloudLic.UseVisualStyleBackColor = true;
            this.btnInstallCloudLic.Click += new EventHandler(this.btnInstallCloudLic_Click);
            // 
            // btnImportCloudLic
            // 
            this.btnImportCloudLic.Dock = DockStyle.Left;
            this.btnImportCloudLic.Location = new Point(310, 0);
            this.btnImportCloudLic.Name = "btnImportCloudLic";
            this.btnImportCloudLic.Size = new Size(155, 38);
            this.btnImportCloudLic.TabIndex = 2;
            this.btnImportCloudLic.Text = "Import Device Cloud License ";
            this.btnImportCloudLic.UseVisualStyleBackColor = true;
            this.btnImportCloudLic.Click += new EventHandler(this.btnImportCloudLic_Click);
            // 
            // btnInstallDevLic
            // 
            this.btnInstallDevLic.Dock = DockStyle.Left;
            this.btnInstallDevLic.Location = new Point(155, 0);
            this.btnInstallDevLic.Name = "btnInstallDevLic";
            this.btnInstallDevLic.Size = new Size(155, 38);
            this.btnInstallDevLic.TabIndex = 1;
            this.btnInstallDevLic.Text = "Install License to Device";
            this.btnInstallDevLic.UseVisualStyleBackColor = true;
            this.btnInstallDevLic.Click += new EventHandler(this.btnInstallDevLic_Click);
            // 
            // btnImportDevLic
            // 
            this.btnImportDevLic.Dock = DockStyle.Left;
            this.btnImportDevLic.Location = new Point(0, 0);
            this.btnImportDevLic.Name = "btnImportDevLic";
            this.btnImportDevLic.Size = new Size(155, 38);
            this.btnImportDevLic.TabIndex = 0;
            this.btnImportDevLic.Text = "Import Device License ";
            this.btnImportDevLic.UseVisualStyleBackColor = true;
            this.btnImportDevLic.Click += new EventHandler(this.btnImportDevLicnse_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 50F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Parameter";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 270;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 539;
            // 
            // colParam
            // 
            this.colParam.FillWeight = 50F;
            this.colParam.HeaderText = "Parameter";
            this.colParam.Name = "colParam";
            // 
            // colValue
            // 
            valueCellStyle.WrapMode = DataGridViewTriState.True;
            this.colValue.DefaultCellStyle = valueCellStyle;
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            // 
            // fclsDeviceLicense
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(830, 472);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "fclsDeviceLicense";
            this.Text = "Device Licenses";
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenseDetails)).EndInit();
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
