/*
 * Offers to upgrade the connected device's DCCP firmware and, if the user accepts, sends each file
 * from the model's DCCP folder to it. On Yes the device's customization data is read first. When
 * that data reports CIP enabled, the firmware comes from a CIP subfolder and an authentication
 * dialog must succeed before anything is sent. DialogResult carries the outcome back, and closing
 * the form by any path saves the don't-ask checkbox in a shared static flag.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP.DccpPackage
{
    public partial class fclsUpgradeDccp : Form
    {
        private ConverterList devModel;
        private DCCPCommnController dccpCtlr;
        private ConnectionSettings conSett;
        public fclsUpgradeDccp(ConverterList deviceModel, CommnSettingsController commSett, ConnectionSettings consett, string dccpVersion)
        {
            InitializeComponent();
            if (string.IsNullOrEmpty(dccpVersion))
                dccpVersion = "";
            else
                dccpVersion = dccpVersion.Trim(new char[1]);
            lblUpgrade.Text = Resource.youareusingdccpversion + " " + dccpVersion + ". " + Resource.ahigherversiondccp + " 2.18.0 " + Resource.isavailablenow + ". " + Resource.doyouwanttoupgradethedccpversion;
            devModel = deviceModel;
            // The controller comes from its Instance accessor instead of being created here.
            dccpCtlr = DCCPCommnController.Instance(commSett);
            conSett = consett;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                //initially get the customization data of the device..If CIP is set, authentication is needed.
                if (MessageBox.Show(Resource.theconverterisgoingtobeupdatedwiththelatestdccpversion + ". " + Resource.compatiblegpcversionalsoneedstobeupdatedforproperworking + ". " + Resource.wouldyouliketoproceed, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    byte[] custonData = dccpCtlr.GetCustomization(conSett);
                    bool isCIPEnabled;
                    ASCIIEncoding obj_ascii = new ASCIIEncoding();
                    // The whole buffer is decoded as ASCII, and only an exact "NA" means the flag
                    // is absent. Otherwise the last byte is the flag, with any non-zero value
                    // meaning true. An empty array gives index -1, and the resulting exception
                    // lands in the catch below.
                    if (obj_ascii.GetString(custonData) == "NA")
                        isCIPEnabled = false;
                    else
                        isCIPEnabled = BitConverter.ToBoolean(custonData, custonData.Length - 1);

                    bool doAccess = true;
                    //then select the appropriate file and update the firmware
                    string dccpPath = Application.StartupPath + "\\DCCP\\";
                    // devModel is appended through its string form, so that text must match a
                    // folder name under DCCP.
                    string dccpDevPath = dccpPath + devModel;
                    if (isCIPEnabled)
                    {

                        doAccess = false;
                        // CIP-enabled devices take their firmware from a CIP subfolder of the
                        // model folder.
                        dccpDevPath += "\\CIP\\";
                        fclsAuthenticate obj_frm = new fclsAuthenticate(conSett);
                        if (obj_frm.ShowDialog() == DialogResult.OK)
                        {
                            doAccess = true;
                        }
                        else
                        {
                            MessageBox.Show(Resource.thedccpfirmwareisnotupdatedastheauthenticationfailed, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // After a failed authentication doAccess stays false, so no firmware
                            // is sent and the form closes with No.
                            DialogResult = DialogResult.No;
                        }
                    }
                    if (doAccess)
                    {
                        if (Directory.Exists(dccpDevPath))
                        {
                            string[] files = Directory.GetFiles(dccpDevPath);
                            // Each file is sent in turn and DialogResult is set again for each
                            // one, so the last file decides the result. An empty folder sends
                            // nothing and leaves the form open.
                            foreach (string file in files)
                            {
                                if (File.Exists(dccpDevPath + "\\" + Path.GetFileName(file)))
                                {
                                    dccpCtlr.UpdateFirmware(conSett, dccpDevPath + "\\" + Path.GetFileName(file), false);
                                    DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    MessageBox.Show(Resource.thedccpfirmwareisnotavailableintheinstalleddirectory, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    DialogResult = DialogResult.No;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resource.thedirectorycontainingdccpfirmwaredoesnotexists, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DialogResult = DialogResult.No;
                        }
                    }
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.No;
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void fclsUpgradeDccp_FormClosing(object sender, FormClosingEventArgs e)
        {
            Constants.isDccpUpgradeDontAskEnabled = chkbxDontAsk.Checked;
        }


    }
}
