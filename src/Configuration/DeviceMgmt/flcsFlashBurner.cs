/*
 * Runs a chip programmer on a device's firmware folder and shows what it prints. For a data
 * profile with no firmware file given, Update first loads the shared MC_UI_Controller with the
 * profile's nodes and the channel's associations and has it generate the firmware into the folder.
 * Only then is the folder checked and the programmer run. The arguments box starts as the quoted
 * path of firmware.bin in that folder, and the user may edit it freely.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Writes the firmware of an API or tunnel image into the device through the chip programmer:
    /// given a data profile and no firmware file, the firmware is first made from the profile's
    /// objects and its channel's associations (MC_UI_Controller.generateFile); the firmware folder is checked (firmware.bin and bootloader.bin and their sizes), then the
    /// programmer chosen here is run with the arguments given and its output is shown.
    /// </summary>
    public class flcsFlashBurner : Form
    {
        /// <summary>
        /// The object being updated; firmware is generated only when this is a DataProfile.
        /// </summary>
        private GenericObject source;
        private string firmwarePath;
        /// <summary>
        /// True when the firmware already exists as a file, so nothing is generated before burning.
        /// </summary>
        private bool useFirmwareFile;
        private API_TYPE apiType;

        private Label lblFolder;
        private TextBox txtProgrammer;
        private TextBox txtArguments;
        private Button btnBrowse;
        private Button btnBurn;
        private TextBox txtOutput;

        public flcsFlashBurner(GenericObject source, string firmwarePath, bool useFirmwareFile, API_TYPE apiType)
        {
            this.source = source;
            this.firmwarePath = firmwarePath;
            this.useFirmwareFile = useFirmwareFile;
            this.apiType = apiType;
            InitializeComponent();
            this.Text = "Update " + source.Name + " (" + apiType + ")";
            lblFolder.Text = "Firmware folder: " + firmwarePath;
            // The path is quoted so a folder path with spaces reaches the programmer as one
            // argument.
            txtArguments.Text = "\"" + Path.Combine(firmwarePath, "firmware.bin") + "\"";
        }

        private void InitializeComponent()
        {
            this.lblFolder = new Label();
            this.txtProgrammer = new TextBox();
            this.txtArguments = new TextBox();
            this.btnBrowse = new Button();
            this.btnBurn = new Button();
            this.txtOutput = new TextBox();
            Label lblProgrammer = new Label();
            Label lblArguments = new Label();
            this.lblFolder.Location = new Point(12, 12);
            this.lblFolder.Size = new Size(560, 23);
            lblProgrammer.Text = "Programmer";
            lblProgrammer.Location = new Point(12, 45);
            lblProgrammer.Size = new Size(90, 23);
            this.txtProgrammer.Location = new Point(110, 42);
            this.txtProgrammer.Size = new Size(420, 23);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Location = new Point(536, 41);
            this.btnBrowse.Size = new Size(36, 23);
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            lblArguments.Text = "Arguments";
            lblArguments.Location = new Point(12, 75);
            lblArguments.Size = new Size(90, 23);
            this.txtArguments.Location = new Point(110, 72);
            this.txtArguments.Size = new Size(462, 23);
            this.btnBurn.Text = "Update";
            this.btnBurn.Location = new Point(497, 105);
            this.btnBurn.Click += new EventHandler(this.btnBurn_Click);
            this.txtOutput.Multiline = true;
            this.txtOutput.ReadOnly = true;
            this.txtOutput.ScrollBars = ScrollBars.Vertical;
            this.txtOutput.Location = new Point(12, 140);
            this.txtOutput.Size = new Size(560, 200);
            this.Controls.AddRange(new Control[] { lblFolder, lblProgrammer, txtProgrammer, btnBrowse, lblArguments, txtArguments, btnBurn, txtOutput });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(584, 352);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtProgrammer.Text = dialog.FileName;
            }
        }

        private void btnBurn_Click(object sender, EventArgs e)
        {
            if (!useFirmwareFile && source is DataProfile)
            {
                DataProfile profile = (DataProfile)source;
                MC_UI_Controller uiCtlr = MC_UI_Controller.Instance();
                // The controller is a shared instance, so its node list is cleared first;
                // otherwise nodes from an earlier profile would be generated too.
                uiCtlr.nodeObjList.Clear();
                foreach (KeyValuePair<string, List<MeterObject>> node in profile.nodeList)
                    uiCtlr.nodeObjList.Add(node.Key, new List<GenericObject>(node.Value));
                // The profile's Parent must be a DLMSApi; its association list is handed over as
                // the same object, not copied.
                uiCtlr.associationList = ((DLMSApi)profile.Parent).associationList;
                try
                {
                    uiCtlr.generateFile(firmwarePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed generation stops here, so the programmer is never run after an
                    // error.
                    return;
                }
            }
            // If the folder check fails, the programmer is not run.
            if (!dataHandler.validateValues(firmwarePath))
                return;
            try
            {
                // The programmer path and arguments are passed exactly as typed, and the returned
                // text replaces the whole output box.
                txtOutput.Text = dataHandler.readFromChipset(txtProgrammer.Text, txtArguments.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
