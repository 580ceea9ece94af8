/*
 * A dialog that lets the user pick one update package and writes the choice into whichever
 * download form opened it. Each constructor stores one owner form and then checks Other. Every
 * radio button shares one CheckedChanged handler that records the sender in selButton. On OK,
 * unless Other is checked, the owner's updatePkgInfo is marked as chosen and given a version text
 * built from selButton; the dialog then closes.
 */
using System;
using System.Windows.Forms;

namespace EasyConnect.Communication.DCCP.VersionInformation
{
    public partial class fclsUpdatePackageChooser : Form
    {
        /// <summary>
        /// Set only by radioBtn_CheckedChanged. btnOK_Click reads its Tag and Text whenever a
        /// button other than Other is checked.
        /// </summary>
        RadioButton selButton;

        /// <summary>
        /// Only the field matching the constructor used is set. btnOK_Click tests them in this
        /// order and writes to the first one that is not null.
        /// </summary>
        fclsDownloadFiles downloadFiles = null;
        DownloadAllFiles.fclsDownloadAllFiles downloadAllFiles = null;
        UserInterface.Communication.REST.fclsGenericDownload genericDownload = null;

        public fclsUpdatePackageChooser(fclsDownloadFiles fclsDownloadFiles)
        {
            downloadFiles = fclsDownloadFiles;
            InitializeComponent();
            // This runs after InitializeComponent has wired the handler, so the change fires
            // radioBtn_CheckedChanged and selButton starts out set.
            radioBtnOther.Checked = true;
        }

        public fclsUpdatePackageChooser(DownloadAllFiles.fclsDownloadAllFiles fclsDownloadAllFile)
        {
            downloadAllFiles = fclsDownloadAllFile;
            InitializeComponent();
            radioBtnOther.Checked = true;
        }

        public fclsUpdatePackageChooser(UserInterface.Communication.REST.fclsGenericDownload fclsGeneric)
        {
            genericDownload = fclsGeneric;
            InitializeComponent();
            radioBtnOther.Checked = true;
        }

        //Click on OK    
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Other stands for no package, so the owner's updatePkgInfo is left unchanged.
                if (!radioBtnOther.Checked)
                {
                    if (downloadFiles != null) //From file-download
                    {
                        downloadFiles.updatePkgInfo.isUpdatePkgChoosen = true;
                        // Tag "3" and Text "SNMP" give "3 SNMP 1.0.0".
                        downloadFiles.updatePkgInfo.updateVersionText = selButton.Tag.ToString() + " " + selButton.Text.ToString() + " 1.0.0";
                    }
                    else if (downloadAllFiles != null) //From Remote Update
                    {
                        downloadAllFiles.updatePkgInfo.isUpdatePkgChoosen = true;
                        downloadAllFiles.updatePkgInfo.updateVersionText = selButton.Tag.ToString() + " " + selButton.Text.ToString() + " 1.0.0";
                    }
                    else if (genericDownload != null) //From Generic-Download
                    {
                        genericDownload.updatePkgInfo.isUpdatePkgChoosen = true;
                        genericDownload.updatePkgInfo.updateVersionText = selButton.Tag.ToString() + " " + selButton.Text.ToString() + " 1.0.0";
                    }
                }
                // Close ends the dialog here, and any exception before it keeps the dialog
                // open behind the message box.
                Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        //Gets the corresponding update package index
        private Int32 getUpdatePackageIndex()
        {
            // 12 is the fallback when none of the listed buttons is checked, and it matches
            // Other's Tag. Each branch below yields the same number as its button's Tag.
            Int32 updatePackageIndex = 12;
            if (radioBtnInit.Checked)
                updatePackageIndex = 1;
            else if (radioBtnModem.Checked)
                updatePackageIndex = 2;
            else if (radioBtnSnmp.Checked)
                updatePackageIndex = 3;
            else if (radioBtnVpn.Checked)
                updatePackageIndex = 4;
            else if (radioBtnZigbee.Checked)
                updatePackageIndex = 5;
            else if (radioBtnCip.Checked)
                updatePackageIndex = 6;
            else if (radioBtn61131.Checked)
                updatePackageIndex = 7;
            else if (radioBtnFileTnsfr.Checked)
                updatePackageIndex = 8;
            else if (radioBtnSqlite.Checked)
                updatePackageIndex = 9;
            else if (radioBtnSyslog.Checked)
                updatePackageIndex = 10;
            else if (radioBtnWebHmi.Checked)
                updatePackageIndex = 11;
            return updatePackageIndex;
        }

        //Radio button checked
        private void radioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // This fires on unchecking as well as on checking, so selButton holds whichever
            // button's state changed most recently.
            selButton = (RadioButton)sender;
        }
    }
}
