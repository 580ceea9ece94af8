/*
 * Asks whether to update an incompatible DCCP version, and on Yes opens the device selection
 * dialog that performs the update. Yes goes back to the caller only when that dialog returns OK;
 * otherwise this form just closes. Closing by any path saves the don't-ask checkbox in a shared
 * static flag.
 */
using System;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.Communication.DCCP.DccpPackage
{
    public partial class fclsUpdateDccp : Form
    {
        private ConverterList devModel;
        private CommnSettingsController commSett;
        private ConnectionSettings conSett;
        public fclsUpdateDccp(ConverterList converter, CommnSettingsController commSettngs, ConnectionSettings connectionSett)
        {
            InitializeComponent();
            lblCaption.Text = Resource.thedccpversionisnotcompatiblewiththeeasyconnectversion + ". " + Resource.doyouwanttoupdatecompatibledccpversion;
            devModel = converter;
            conSett = connectionSett;
            commSett = commSettngs;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                fclsSelectDevice obj_frm = new fclsSelectDevice(devModel, commSett, conSett);
                // Anything other than OK, including a declined confirmation or an error, closes
                // this form without a Yes.
                if (obj_frm.ShowDialog() == DialogResult.OK)
                {
                    DialogResult = DialogResult.Yes;
                }
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                // Errors go back to the code that opened this dialog.
                throw ex;
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void fclsUpdateDccp_FormClosing(object sender, FormClosingEventArgs e)
        {
            Constants.isDccpUpdateDontAskEnabled = chkbxDontAsk.Checked;
        }
    }
}
