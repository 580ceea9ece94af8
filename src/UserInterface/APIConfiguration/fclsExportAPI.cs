/*
 * Lets the user pick one protocol from the dictionary passed in and write its entry to an .api
 * file. The constructor fills the combo box from that dictionary, and the Export handler matches
 * the chosen name back to its entry. It then passes a one-entry dictionary and the chosen path to
 * the protocol database controller.
 */
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.UserInterface.APIConfiguration
{
    public partial class fclsExportAPI : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Both fields are set only by the constructor that takes the protocol dictionary.
        /// </summary>
        ProtocolDBController dbCtlr;
        Dictionary<string, CustomProcotocolDetails> protocolList;
        public fclsExportAPI()
        {
            InitializeComponent();
        }

        public fclsExportAPI(Dictionary<string, CustomProcotocolDetails> protList)
        {
            InitializeComponent();
            dbCtlr = ProtocolDBController.Instance();
            this.protocolList = protList;
            this.fillCombo();
        }

        private void fillCombo()
        {
            cmbBoxProtocol.Items.Clear();
            this.cmbBoxProtocol.Items.Add("Select");
            // The "Select" placeholder stays at index 0, and the Export handler checks against it.
            cmbBoxProtocol.SelectedItem = cmbBoxProtocol.Items[0];
            foreach (KeyValuePair<string, CustomProcotocolDetails> item in protocolList)
            {
                this.cmbBoxProtocol.Items.Add(item.Value.protocolName.ToString());
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // This is a reference comparison with the placeholder object, so it is true only
                // when a protocol name is selected.
                if (this.cmbBoxProtocol.SelectedItem != this.cmbBoxProtocol.Items[0])
                {
                    var protcolData = new Dictionary<string, CustomProcotocolDetails>();

                    foreach (var item in protocolList)
                    {
                        // This compares references, not text. It matches because the combo box
                        // holds the strings that fillCombo added. With duplicate names, the break
                        // keeps the first match.
                        if (this.cmbBoxProtocol.SelectedItem == (object)item.Value.protocolName)
                        {
                            protcolData.Add(item.Key, item.Value);
                            break;
                        }
                    }
                    if (protcolData.Count > 0)
                    {
                        var saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Title = "Save API Configuration";
                        saveFileDialog.Filter = "API Configuration(*.api)|*.api";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            dbCtlr.insertValuesFromConf(protcolData, saveFileDialog.FileName);
                        }
                    }
                    // The form closes even when no entry matched or the save dialog was cancelled.
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Resource.pleaseselectaprotocoltoexport, Resource.selectprotocol, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown, and the form stays open.
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
