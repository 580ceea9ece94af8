/*
 * Lets the user pick a converter series and then a model, and sends each firmware file found in
 * the application's DCCP folder for that model to the connected device. Choosing a series refills
 * the model list. Pressing OK checks both choices against their placeholder texts, asks for
 * confirmation, then walks the model's folder and calls UpdateFirmware once per file. DialogResult
 * reports the outcome to the caller: OK once a file is sent, No on an error, and unset if the user
 * declines.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect;

namespace EasyConnect.Communication.DCCP.DccpPackage
{
    public partial class fclsSelectDevice : Form
    {
        private ConverterList devModel;
        private DCCPCommnController dccpCtlr;
        private ConnectionSettings conSett;
        public fclsSelectDevice(ConverterList converter, CommnSettingsController comSett, ConnectionSettings conSettngs)
        {
            InitializeComponent();
            this.devModel = converter;
            // Each dialog builds its own controller from the supplied settings, and that
            // controller performs the firmware transfers in btnOk_Click.
            dccpCtlr = new DCCPCommnController(comSett);
            this.conSett = conSettngs;
            // Shows the placeholder that Validateform treats as no series chosen, so both places
            // must use the same resource string.
            cmbSeries.Text = Resource.selectseries;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (Validateform())
                {
                    //then select the appropriate file and update the firmware
                    string dccpPath = Application.StartupPath + "\\DCCP\\";
                    // The model name is used directly as the folder name; for example, model
                    // SYNC3000S4R2 gives StartupPath\DCCP\SYNC3000S4R2.
                    string dccpDevPath = dccpPath + cmbModel.Text;
                    if (MessageBox.Show(Resource.theconverteryouhaveselectedis + " " + cmbModel.Text+". "+Resource.compatiblegpcversionalsoneedstobeupdatedforproperworking+". "+Resource.wouldyouliketoupdatethedccpfirmware, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (Directory.Exists(dccpDevPath))
                        {
                            bool isCipVersion = true;
                            if (isCipVersion)
                            {
                                // Files are sent in the order Directory.GetFiles returns them. An
                                // empty folder sends nothing and leaves DialogResult unset, so the
                                // form stays open.
                                string[] files = Directory.GetFiles(dccpDevPath);
                                foreach (string file in files)
                                {
                                    if (File.Exists(dccpDevPath + "\\" + Path.GetFileName(file)))
                                    {
                                        dccpCtlr.UpdateFirmware(conSett, dccpDevPath + "\\" + Path.GetFileName(file), false);
                                        // Setting DialogResult does not stop the loop, so the
                                        // remaining files are still sent, and the value left after
                                        // the last file is what the caller sees.
                                        DialogResult = DialogResult.OK;
                                    }
                                    else
                                    {
                                        MessageBox.Show(Resource.thedccpfirmwareisnotavailableintheinstalleddirectory, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        DialogResult = DialogResult.No;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This is caught below, so a missing folder ends as a warning box and
                            // a No result.
                            throw new Exception(Resource.dccpfirmwareisnotavailableforthedevice +" "+ cmbModel.Text);
                        }
                    }
                    else
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.No;
            }
        }

        private void cmbSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModel.Items.Clear();
            // Resetting the list and placeholder on every series change means a model from the
            // previous series can't be submitted.
            cmbModel.Text = Resource.selectmodel;
            // Matching uses the exact displayed text. A series with no branch below leaves the
            // list empty, showing only the placeholder.
            if (cmbSeries.Text == "SYNCOEM")
            {
                cmbModel.Items.Add("SYNCS1R1OEM");
                cmbModel.Items.Add("SYNCS2R1OEM");
                cmbModel.Items.Add("SYNCS4R1OEM");
            }
            if (cmbSeries.Text == "SYNC1000")
            {
                cmbModel.Items.Add("SYNC1000");
            }
            if (cmbSeries.Text == "SYNC1700")
            {
                cmbModel.Items.Add("SYNC1711");
            }
            if (cmbSeries.Text == "SYNC2000")
            {
                cmbModel.Items.Add("SYNC2000S6R1");
            }
            if (cmbSeries.Text == "SYNC3000")
            {
                cmbModel.Items.Add("SYNC3000S12R6");
                cmbModel.Items.Add("SYNC3000S4R2");
                cmbModel.Items.Add("SYNC3000S8R3");
                cmbModel.Items.Add("SYNC3000S16R4");
                cmbModel.Items.Add("SYNC3000S12R6X");
            }
            if (cmbSeries.Text == "SYNC4000")
            {
                cmbModel.Items.Add("SYNC4000CCG");
                cmbModel.Items.Add("SYNC4000KPDC");
            }
        }

        private bool Validateform()
        {
            // Both placeholders are checked together first so the user gets one combined message.
            // Any other text passes, including a model name typed by hand.
            if (cmbModel.Text == Resource.selectmodel && cmbSeries.Text == Resource.selectseries)
            {
                MessageBox.Show(Resource.pleaseselectaseriesandmodelname, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (cmbModel.Text == Resource.selectmodel)
            {
                MessageBox.Show(Resource.pleaseselectamodelname, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (cmbSeries.Text == Resource.selectseries)
            {
                MessageBox.Show(Resource.pleaseselectaseries, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
                return true;
        }
    }
}
