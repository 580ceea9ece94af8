/*
 * Lets the user pick the port, baud rate, parity, data bits and stop bits for the RALBETO
 * connection, test them and store them. The constructor calls initView, which walks the
 * configuration tree from the element key to a converter's device ID. It then lists that
 * converter's COM ports, or the machine's serial ports when there is no converter, and preselects
 * the values stored in Properties.Settings. Test and Save both build a new RALBETOHelper from the
 * combo boxes and assign it to the shared ConfigurationController's RALBETOEngine, but only Save
 * writes the values back to the settings. Both handlers first call bitsSelected, because the bit
 * counts are parsed as integers.
 */
using System;
using System.Windows.Forms;
using EasyConnect.Configuration;
using System.Resources;
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.IO.Ports;

namespace EasyConnect.UserInterface.GeneralForms
{
    /// <summary>
    /// Dialog for the RALBETO modem's serial settings. Ports come from the converter found for the
    /// given element, or from the local machine when there is none. The choice is kept in the user
    /// settings.
    /// </summary>
    public class fclsRALBETOPortSettings : Form
    {
        #region --Define Variables--
        private System.Windows.Forms.GroupBox grpbxSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpBtns;
        private Label lblDB;
        private Label lblParity;
        private Label lblBaud;
        private Label lblPorts;
        private ComboBox cmbSB;
        private ComboBox cmbDB;
        private ComboBox cmbParity;
        private ComboBox cmbBaud;
        private ComboBox cmbPorts;
        private Label lblSB;
        private Button btnTest;
        /// <summary>
        /// Shared controller instance that resolves the element and converter and holds the
        /// RALBETOEngine that Test and Save replace.
        /// </summary>
        private ConfigurationController configCtlr = null;
        private EasyConnect.Communication.RALBETOModule.RALBETOHelper ralbetoSettingsModule = null;
        /// <summary>
        /// Looks up the localized parity strings that the click handlers compare cmbParity.Text
        /// against.
        /// </summary>
        private ResourceManager resManager = null;
        /// <summary>
        /// Device ID of the converter used for the port list; it stays empty when the element's
        /// branch finds no converter.
        /// </summary>
        private string devId = "";
        private string eleKey = "";
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region --Constructor--

        /// <summary>
        /// InitializeComponent must run before initView, because initView fills and presets the
        /// combo boxes it creates.
        /// </summary>
        public fclsRALBETOPortSettings(string elekey)
        {
            InitializeComponent();
 
            this.resManager = new System.Resources.ResourceManager(typeof(fclsRALBETOPortSettings));

            this.eleKey = elekey;

            this.configCtlr = global::EasyConnect.Configuration.ConfigurationController.Instance();

            this.ralbetoSettingsModule = new EasyConnect.Communication.RALBETOModule.RALBETOHelper();

            initView();
        }

        private void initView()
        {
            // Each branch below sets devId, and within a branch every matching converter
            // overwrites it, so the last Converter child in list order wins. Configuration
            // elements search their Devices children, Devices elements search their own children,
            // NetworkDesign elements search their parent's Devices children, and any other type
            // takes the ID from its own key.
            global::EasyConnect.EasyConnectObjects.GenericObject tempElem = configCtlr.GetObject(eleKey);

            if (tempElem.ElementType == global::EasyConnect.GlobalData.ElementType.Configuration)
            {
                foreach (global::EasyConnect.EasyConnectObjects.GenericObject obj in tempElem.ChildList)
                {
                    global::EasyConnect.EasyConnectObjects.GenericObject tempElem1 = obj;

                    if (tempElem1.ElementType == global::EasyConnect.GlobalData.ElementType.Devices)
                    {
                        foreach (global::EasyConnect.EasyConnectObjects.GenericObject tempElem2 in tempElem1.ChildList)
                        {
                            if (tempElem2.ElementType == global::EasyConnect.GlobalData.ElementType.Converter)
                            {
                                this.devId = global::EasyConnect.GlobalData.KeyGenerator.GetDeviceID(tempElem2.Elementkey);
                            }
                        }
                    }

                }
            }
            else if (tempElem.ElementType == global::EasyConnect.GlobalData.ElementType.Devices)
            {
                foreach (EasyConnectObjects.GenericObject tempObj in tempElem.ChildList)
                {
                    if (tempObj.ElementType == global::EasyConnect.GlobalData.ElementType.Converter)
                    {
                        this.devId = global::EasyConnect.GlobalData.KeyGenerator.GetDeviceID(tempObj.Elementkey);
                    }
                }
            }
            else if (tempElem.ElementType == global::EasyConnect.GlobalData.ElementType.NetworkDesign)
            {
                foreach (global::EasyConnect.EasyConnectObjects.GenericObject obj in tempElem.Parent.ChildList)
                {
                    global::EasyConnect.EasyConnectObjects.GenericObject tempElem1 = obj;

                    if (tempElem1.ElementType == global::EasyConnect.GlobalData.ElementType.Devices)
                    {
                        foreach (global::EasyConnect.EasyConnectObjects.GenericObject tempElem2 in tempElem1.ChildList)
                        {
                            if (tempElem2.ElementType == global::EasyConnect.GlobalData.ElementType.Converter)
                            {
                                this.devId = global::EasyConnect.GlobalData.KeyGenerator.GetDeviceID(tempElem2.Elementkey);
                            }
                        }
                    }

                }
            }
            else
            {
                this.devId = global::EasyConnect.GlobalData.KeyGenerator.GetDeviceID(this.eleKey);
            }

            // When no converter object comes back, the port list falls back to the machine's
            // serial port names, for example COM1 and COM3.
            EasyConnectObjects.Converters.Converter converterEngine = this.configCtlr.GetConverterObj(this.devId);

            List<string> availablePorts = new List<string>();
            if (converterEngine != null)
            {
                availablePorts = converterEngine.getAvailableComPorts();
            }
            else
            {
                String[] ports = SerialPort.GetPortNames();

                for (int i = 0; i < ports.Length; i++)
                {
                    availablePorts.Add(ports[i]);
                }
            }

            // Ports keep the order their source returns them in; item 0 is the fallback selection
            // below.
            for (int i = 0; i < availablePorts.Count; i++)
            {
                this.cmbPorts.Items.Add(availablePorts[i]);
            }

            try
            {
                // The stored port is selected only if it is in the current list. Otherwise the
                // first port is chosen, and with no ports the box stays blank.
                if (this.cmbPorts.Items.Contains(global::EasyConnect.Properties.Settings.Default.RALBETOPortAvailablePorts))
                {
                    this.cmbPorts.Text = global::EasyConnect.Properties.Settings.Default.RALBETOPortAvailablePorts;
                }
                else
                    if (this.cmbPorts.Items.Count > 0)
                    {
                        this.cmbPorts.Text = this.cmbPorts.Items[0].ToString();
                    }
            
                // These boxes are drop-down lists, so a stored value that matches none of their
                // items leaves them blank; bitsSelected later catches that for data and stop bits.
                this.cmbBaud.Text = global::EasyConnect.Properties.Settings.Default.RALBETOPortBaudRate;
                this.cmbDB.Text = global::EasyConnect.Properties.Settings.Default.RALBETOPortDB;
                this.cmbParity.Text = global::EasyConnect.Properties.Settings.Default.RALBETOPortParity;
                this.cmbSB.Text = global::EasyConnect.Properties.Settings.Default.RALBETOPortSB;
            }
            catch (System.Configuration.ConfigurationException e)
            {
                // Reading Settings.Default throws ConfigurationException when the stored user
                // settings file can't be loaded; the inner exception is cast to read that file's
                // name.
                string filename = ((System.Configuration.ConfigurationException)(e.InnerException)).Filename;

                if (System.IO.File.Exists(filename))
                {
                    // Deleting the file and then calling Reload lets the settings load again from
                    // their defaults; when the file is already gone, a warning is shown instead.
                    System.IO.File.Delete(filename);
                }
                else
                {
                    global::System.Windows.Forms.MessageBox.Show(global::EasyConnect.Resource.easyconnecthasrecoveredfromafatalerror,
                        global::EasyConnect.Resource.error,
                        global::System.Windows.Forms.MessageBoxButtons.OK,
                        global::System.Windows.Forms.MessageBoxIcon.Warning);
                }
                global::EasyConnect.Properties.Settings.Default.Reload();
            }
        }
        #endregion

        #region --Events--

        /// <summary>
        /// The stop or data bits box is blank when the saved setting is none of its items; the
        /// user is asked to select it.
        /// </summary>
        private bool bitsSelected()
        {
            // Stop bits are checked before data bits, so when both are blank only lblSB's text is
            // named in the message.
            Label blank = string.IsNullOrEmpty(this.cmbSB.Text) ? this.lblSB : string.IsNullOrEmpty(this.cmbDB.Text) ? this.lblDB : null;
            if (blank != null)
            {
                global::System.Windows.Forms.MessageBox.Show(global::EasyConnect.Resource.pleaseselect + " " + blank.Text, this.Text,
                    global::System.Windows.Forms.MessageBoxButtons.OK, global::System.Windows.Forms.MessageBoxIcon.Information);
            }
            return blank == null;
        }

        /// <summary>
        /// Builds a new RALBETO engine from the selection, tests it, then persists each value. The
        /// settings are written only after TestPort returns without throwing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Returning here keeps Convert.ToInt32 away from an empty string, which would throw a
            // FormatException.
            if (!bitsSelected())
            {
                return;
            }

            // Parity text is matched against the resource strings for keys cmbParity1, cmbParity2
            // and cmbParity3, mapping to Even, Odd and None; text that matches none of them keeps
            // Parity.None.
            System.IO.Ports.Parity par_it = Parity.None;

            try
            {
                if (this.cmbParity.Text == resManager.GetString("cmbParity1"))
                {
                    par_it = Parity.Even;
                }
                else
                    if (this.cmbParity.Text == resManager.GetString("cmbParity2"))
                    {
                        par_it = Parity.Odd;
                    }
                    else
                        if (this.cmbParity.Text == resManager.GetString("cmbParity3"))
                        {
                            par_it = Parity.None;
                        }

                // This replaces the controller's engine, so later RALBETO use goes through these port
                // values.
                this.configCtlr.RALBETOEngine = new global::EasyConnect.Communication.RALBETOModule.RALBETOHelper(cmbPorts.Text,
                                this.cmbBaud.Text,
                                par_it,
                                (global::System.IO.Ports.StopBits)Convert.ToInt32(cmbSB.Text),
                                Convert.ToInt32(cmbDB.Text));

                // The constructor call above casts the stop-bits number straight to StopBits, so
                // "1" becomes StopBits.One and "2" becomes StopBits.Two. Save passes false to
                // TestPort where Test passes true.
                this.configCtlr.RALBETOEngine.TestPort(false);


                // Each value is saved right after it is set, so a ConfigurationException partway
                // through leaves the earlier values already stored.
                global::EasyConnect.Properties.Settings.Default.RALBETOPortAvailablePorts = cmbPorts.Text;
                global::EasyConnect.Properties.Settings.Default.Save();

                global::EasyConnect.Properties.Settings.Default.RALBETOPortBaudRate = cmbBaud.Text;
                global::EasyConnect.Properties.Settings.Default.Save();

                global::EasyConnect.Properties.Settings.Default.RALBETOPortDB = cmbDB.Text;
                global::EasyConnect.Properties.Settings.Default.Save();

                global::EasyConnect.Properties.Settings.Default.RALBETOPortParity = cmbParity.Text;
                global::EasyConnect.Properties.Settings.Default.Save();

                global::EasyConnect.Properties.Settings.Default.RALBETOPortSB = cmbSB.Text;
                global::EasyConnect.Properties.Settings.Default.Save();
            }
            catch (System.Configuration.ConfigurationException ex)
            {
                  // This is the same recovery as in initView but without a Reload; control then
                  // goes on to close the dialog.
                  string filename = ((System.Configuration.ConfigurationException)(ex.InnerException)).Filename;

                  if (System.IO.File.Exists(filename))
                  {
                      System.IO.File.Delete(filename);
                  }
                  else
                  {
                      global::System.Windows.Forms.MessageBox.Show(global::EasyConnect.Resource.easyconnecthasrecoveredfromafatalerror,
                                                                    global::EasyConnect.Resource.error,
                                                                    global::System.Windows.Forms.MessageBoxButtons.OK,
                                                                    global::System.Windows.Forms.MessageBoxIcon.Warning);
                  }               
            }

            // This line is reached after the catch as well; setting DialogResult on a modally
            // shown form closes it.
            this.DialogResult = DialogResult.OK;

            // The engine stays assigned to the controller after Close is called on it.
            this.configCtlr.RALBETOEngine.Close();
        }

        /// <summary>
        /// Leaves the controller's RALBETOEngine as it is, including an engine that Test assigned
        /// from unsaved values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds and tests an engine the same way Save does, but passes true to TestPort and
        /// writes no settings; the new engine stays on the controller.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if (!bitsSelected())
            {
                return;
            }

            System.IO.Ports.Parity par_it = Parity.None;

            if (this.cmbParity.Text == resManager.GetString("cmbParity1"))
            {
                par_it = Parity.Even;
            }
            else
                if (this.cmbParity.Text == resManager.GetString("cmbParity2"))
                {
                    par_it = Parity.Odd;
                }
                else
                    if (this.cmbParity.Text == resManager.GetString("cmbParity3"))
                    {
                        par_it = Parity.None;
                    }

            this.configCtlr.RALBETOEngine = new global::EasyConnect.Communication.RALBETOModule.RALBETOHelper(cmbPorts.Text,
                                           this.cmbBaud.Text,
                                           par_it,
                                           (global::System.IO.Ports.StopBits)Convert.ToInt32(cmbSB.Text),
                                           Convert.ToInt32(cmbDB.Text));

            this.configCtlr.RALBETOEngine.TestPort(true);
        }
        #endregion

        #region --Events / Callback functions--

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsRALBETOPortSettings));
            this.grpbxSettings = new System.Windows.Forms.GroupBox();
            this.cmbSB = new System.Windows.Forms.ComboBox();
            this.cmbDB = new System.Windows.Forms.ComboBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.lblSB = new System.Windows.Forms.Label();
            this.lblDB = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblBaud = new System.Windows.Forms.Label();
            this.lblPorts = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBtns = new System.Windows.Forms.GroupBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.grpbxSettings.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpbxSettings
            // 
            resources.ApplyResources(this.grpbxSettings, "grpbxSettings");
            this.grpbxSettings.Controls.Add(this.cmbSB);
            this.grpbxSettings.Controls.Add(this.cmbDB);
            this.grpbxSettings.Controls.Add(this.cmbParity);
            this.grpbxSettings.Controls.Add(this.cmbBaud);
            this.grpbxSettings.Controls.Add(this.cmbPorts);
            this.grpbxSettings.Controls.Add(this.lblSB);
            this.grpbxSettings.Controls.Add(this.lblDB);
            this.grpbxSettings.Controls.Add(this.lblParity);
            this.grpbxSettings.Controls.Add(this.lblBaud);
            this.grpbxSettings.Controls.Add(this.lblPorts);
            this.grpbxSettings.Name = "grpbxSettings";
            this.grpbxSettings.TabStop = false;
            // 
            // cmbSB
            // 
            resources.ApplyResources(this.cmbSB, "cmbSB");
            this.cmbSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSB.FormattingEnabled = true;
            this.cmbSB.Items.AddRange(new object[] {
            resources.GetString("cmbSB.Items"),
            resources.GetString("cmbSB.Items1")});
            this.cmbSB.Name = "cmbSB";
            // 
            // cmbDB
            // 
            resources.ApplyResources(this.cmbDB, "cmbDB");
            this.cmbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDB.FormattingEnabled = true;
            this.cmbDB.Items.AddRange(new object[] {
            resources.GetString("cmbDB.Items"),
            resources.GetString("cmbDB.Items1")});
            this.cmbDB.Name = "cmbDB";
            // 
            // cmbParity
            // 
            resources.ApplyResources(this.cmbParity, "cmbParity");
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            resources.GetString("cmbParity.Items"),
            resources.GetString("cmbParity.Items1"),
            resources.GetString("cmbParity.Items2")});
            this.cmbParity.Name = "cmbParity";
            // 
            // cmbBaud
            // 
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6"),
            resources.GetString("cmbBaud.Items7"),
            resources.GetString("cmbBaud.Items8")});
            this.cmbBaud.Name = "cmbBaud";
            // 
            // cmbPorts
            // 
            resources.ApplyResources(this.cmbPorts, "cmbPorts");
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Name = "cmbPorts";
            // 
            // lblSB
            // 
            resources.ApplyResources(this.lblSB, "lblSB");
            this.lblSB.Name = "lblSB";
            // 
            // lblDB
            // 
            resources.ApplyResources(this.lblDB, "lblDB");
            this.lblDB.Name = "lblDB";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // lblBaud
            // 
            resources.ApplyResources(this.lblBaud, "lblBaud");
            this.lblBaud.Name = "lblBaud";
            // 
            // lblPorts
            // 
            resources.ApplyResources(this.lblPorts, "lblPorts");
            this.lblPorts.Name = "lblPorts";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpBtns
            // 
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.Controls.Add(this.btnTest);
            this.grpBtns.Controls.Add(this.btnSave);
            this.grpBtns.Controls.Add(this.btnCancel);
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // fclsRALBETOPortSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.grpBtns);
            this.Controls.Add(this.grpbxSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "fclsRALBETOPortSettings";
            this.grpbxSettings.ResumeLayout(false);
            this.grpbxSettings.PerformLayout();
            this.grpBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
