/*
 * Lets the user view and change three persisted settings: an acknowledgement receive timeout
 * picked in seconds from a fixed list, a frame timeout typed as a number, and an update checkbox.
 * The constructor builds the designer controls and then loads the current values from
 * Settings.Default. btnSave_Click validates the input, writes it back and sets DialogResult to OK
 * only when every check passes.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using EasyConnect.Properties;
using EasyConnect.GlobalData;

namespace EasyConnect.GeneralForms
{
    public partial class fclsOptions : Form
    {
        #region CONSTRUCTOR
        public fclsOptions()
        {
            InitializeComponent();
            initialize();
        }
        #endregion

        #region INITIALIZE
        private void initialize()
        {
            cmbRcvAckTimeOut.Items.Add("20");
            cmbRcvAckTimeOut.Items.Add("40");
            cmbRcvAckTimeOut.Items.Add("60");
            cmbRcvAckTimeOut.Items.Add("120");
            cmbRcvAckTimeOut.Items.Add("300");
            cmbRcvAckTimeOut.Items.Add("360");
            cmbRcvAckTimeOut.Items.Add("480");
            cmbRcvAckTimeOut.Items.Add("600");
            cmbRcvAckTimeOut.Items.Add("900");
            cmbRcvAckTimeOut.Items.Add("1200");
            cmbRcvAckTimeOut.Items.Add("1500");
            cmbRcvAckTimeOut.Items.Add("1800");
            cmbRcvAckTimeOut.Items.Add("2700");
            cmbRcvAckTimeOut.Items.Add("3600");
            // The setting is held in milliseconds but shown in seconds, so 60000 is displayed as
            // "60".
            cmbRcvAckTimeOut.Text = Convert.ToString(Settings.Default.AckRcvTimeOut / 1000);
            DccpFrmTimeOuttxtbx.Text = Convert.ToString(Settings.Default.DCCPFrameTimeOut);
            chkbxUpdate.Checked = Settings.Default.UpgradeDccp;
            isDccpUpdateDisabled = !chkbxUpdate.Checked;
        }
        #endregion

        #region Events
        #region btnClose_Click()
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region btnSave_Click()
        private void btnSave_Click(object sender, EventArgs e)
        {            
            try
            {
                //Store the boolean value, when checked true and if false in config settings.
                isDccpUpdateDisabled = chkbxUpdate.Checked;
                // The checkbox value is saved before any validation, so it persists even when a
                // later check returns early.
                Settings.Default.UpgradeDccp = chkbxUpdate.Checked;
                Settings.Default.Save();

                if (string.IsNullOrEmpty(cmbRcvAckTimeOut.Text) == true)
                {             
                    MessageBox.Show(Resource.pleaseselect + " " + lblReceiveAckTimeOut.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);                                                        
                    return;
                }
                if (string.IsNullOrEmpty(DccpFrmTimeOuttxtbx.Text) == true)
                {
                    MessageBox.Show(Resource.pleaseenteravaluefor + " " + lblDCCPFrameTimeout.Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Text that GeneralValidation.IsNumber rejects is replaced with the last saved
                // value.
                if(GeneralValidation.IsNumber(DccpFrmTimeOuttxtbx.Text) == false)
                {
                    MessageBox.Show(Resource.pleaseenteravaluebetween30and240,lblDCCPFrameTimeout.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DccpFrmTimeOuttxtbx.Text = Convert.ToString(Settings.Default.DCCPFrameTimeOut);
                    return;
                }
                // The accepted range is 30 to 240 inclusive: 25 is rejected and reset, while 240
                // is accepted.
                if (Convert.ToInt64(DccpFrmTimeOuttxtbx.Text) < 30 || Convert.ToInt64(DccpFrmTimeOuttxtbx.Text) > 240)
                {
                    MessageBox.Show(Resource.pleaseenteravaluebetween30and240,lblDCCPFrameTimeout.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DccpFrmTimeOuttxtbx.Text = Convert.ToString(Settings.Default.DCCPFrameTimeOut);
                    return;
                }
                // Seconds are converted back to milliseconds, so choosing "120" stores 120000.
                Settings.Default.AckRcvTimeOut = Convert.ToInt32(cmbRcvAckTimeOut.Text) * 1000;
                Settings.Default.DCCPFrameTimeOut = Convert.ToInt32(DccpFrmTimeOuttxtbx.Text);
                Settings.Default.Save();               
                // On a form shown with ShowDialog, this closes the dialog and reports OK to the
                // caller; every earlier return leaves it open for correction.
                DialogResult = DialogResult.OK;
            }
            catch (ConfigurationException ex)
            {
                //delete user.config
                if (File.Exists(ex.Filename))
                {
                    // A ConfigurationException names the settings file it failed on, and that file
                    // is removed. Nothing further is saved in this call and the dialog stays open.
                    File.Delete(ex.Filename);                    
                }
                else
                {
                    // When the named file does not exist, the error is raised again as a general
                    // exception carrying a resource message.
                    throw new Exception(Resource.easyconnecthasrecoveredfromafatalerror);                 
                }
            }
        }
        #endregion

        #endregion
    }
}
