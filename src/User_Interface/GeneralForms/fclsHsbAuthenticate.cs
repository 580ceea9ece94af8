/*
 * Collects credentials for a main and a standby connection and tries to authenticate each against
 * its device. The constructor turns on only the text boxes for connections that are up and marked
 * secure with authentication checking, and clears isDownloadContinue for those sides. On OK,
 * validateForm checks every enabled box, then btnOK_Click authenticates each enabled side on its
 * own. The outcome is written to the matching DownloadParams and its log list. The TextChanged
 * handlers keep the Clear button enabled only while some box holds text.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.GlobalData;

namespace EasyConnect.User_Interface.GeneralForms
{
    public partial class fclsHsbAuthenticate : Form
    {
         /// <summary>
         /// Connection settings for each side; credentials are stored on them only after an
         /// authentication call succeeds.
         /// </summary>
         private ConnectionSettings conSettMain;
                private ConnectionSettings conSettStandBy;
                /// <summary>
                /// Per-side download state; this form sets isDownloadContinue and appends failure
                /// entries to downloadLogList.
                /// </summary>
                internal DownloadParams commonMain;
                internal DownloadParams commonStandby;
        public fclsHsbAuthenticate(Boolean mainConnStat, ConnectionSettings connMain, DownloadParams CommonMain, Boolean standbyConnStat, ConnectionSettings connStandby, DownloadParams CommonStandby)
        {
            // The fields are set before InitializeComponent, so they are ready for any handler the
            // designer code wires up.
            conSettMain = connMain;
            conSettStandBy = connStandby;
            commonMain = CommonMain;
            commonStandby = CommonStandby;

            InitializeComponent();

            // All four boxes start disabled. The Enabled flag then marks a side that needs
            // credentials, and both validation and OK read it.
            txtBxUserName1.Enabled = txtBxPassword1.Enabled = txtBxUserName2.Enabled = txtBxPassword2.Enabled = false;

            if (mainConnStat)
            {
                if (connMain.IsSecureCommn && connMain.ChkAuthentication)
                {
                    // This side stays blocked unless btnOK_Click later authenticates it
                    // successfully.
                    commonMain.isDownloadContinue = false;
                    txtBxUserName1.Enabled = true;
                    txtBxPassword1.Enabled = true;
                }
            }
            if (standbyConnStat)
            {
                if (connStandby.IsSecureCommn && connStandby.ChkAuthentication)
                {
                    commonStandby.isDownloadContinue = false;
                    txtBxUserName2.Enabled = true;
                    txtBxPassword2.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and shows only the first failure: empty user names,
        /// then empty passwords, then lengths over 30, then the IsAlphaNumericForCIP test. Disabled
        /// boxes are skipped. Example: a 31-character user name with a password filled in fails the
        /// third check, so the user-name limit warning appears and false is returned.
        /// </summary>
        private Boolean validateForm()
        {
            if ((txtBxUserName1.Enabled && (txtBxUserName1.Text.CompareTo(string.Empty) == 0)) || (txtBxUserName2.Enabled && (txtBxUserName2.Text.CompareTo(string.Empty) == 0)))
            {
                System.Windows.Forms.MessageBox.Show(Resource.pleaseenterusername, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((txtBxPassword1.Enabled && (txtBxPassword1.Text.CompareTo(string.Empty) == 0)) || (txtBxPassword2.Enabled && (txtBxPassword2.Text.CompareTo(string.Empty) == 0)))
            {
                System.Windows.Forms.MessageBox.Show(Resource.pleaseenterpassword, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((txtBxUserName1.Enabled && (txtBxUserName1.Text.Length > 30)) || (txtBxUserName2.Enabled && (txtBxUserName2.Text.Length > 30)))
            {
                System.Windows.Forms.MessageBox.Show(Resource.usernameexceedsthemaximumlimit, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((txtBxPassword1.Enabled && (txtBxPassword1.Text.Length > 30)) || (txtBxPassword2.Enabled && (txtBxPassword2.Text.Length > 30)))
            {
                System.Windows.Forms.MessageBox.Show(Resource.passwordexceedsthemaximumlimit, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((txtBxUserName1.Enabled && (GeneralValidation.IsAlphaNumericForCIP(txtBxUserName1.Text))) || (txtBxUserName2.Enabled && (GeneralValidation.IsAlphaNumericForCIP(txtBxUserName2.Text))))
            {
                System.Windows.Forms.MessageBox.Show(Resource.usernamecancontainonlyalphanumericcharacters, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else if ((txtBxPassword1.Enabled && (GeneralValidation.IsAlphaNumericForCIP(txtBxPassword1.Text))) || (txtBxPassword2.Enabled && (GeneralValidation.IsAlphaNumericForCIP(txtBxPassword2.Text))))
            {
                System.Windows.Forms.MessageBox.Show(Resource.passwordcancontainonlyalphanumericcharacters, Resource.warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            else return true;
        }

        /// <summary>
        /// If validation fails, the dialog stays open and no connection is touched.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DCCPCommnController dcController = new DCCPCommnController();
            if (validateForm())
            {
                // Each side has its own try block, so a failure on the main side still lets the
                // standby side be tried.
                if (txtBxUserName1.Enabled)
                {
                    try
                    {
                        // Encoding.ASCII turns any non-ASCII character into '?', so the bytes sent
                        // may differ from what was typed.
                        DCCPCommnDefinitions.Authentication authDataMain = new DCCPCommnDefinitions.Authentication(0/*No Reserved bits*/, Encoding.ASCII.GetBytes(txtBxUserName1.Text), Encoding.ASCII.GetBytes(txtBxPassword1.Text), 0/*No Option field*/, 0/*No padding*/);
                        dcController.CheckForAuthentication(conSettMain, authDataMain, false);
                        // The credentials are saved only if CheckForAuthentication returned
                        // without throwing.
                        conSettMain.username = txtBxUserName1.Text;
                        conSettMain.password = txtBxPassword1.Text;
                        commonMain.isDownloadContinue = true;
                    }
                    catch (Exception ex)
                    {
                        // On failure the side is blocked, its connection is dropped, and the
                        // exception message is logged.
                        commonMain.isDownloadContinue = false;
                        dcController.DisConnect(conSettMain);
                        commonMain.downloadLogList.Add(new HSBDownloadLog(0, ex.Message));
                    }
                }
                if (txtBxUserName2.Enabled)
                {
                    try
                    {
                        DCCPCommnDefinitions.Authentication authDataStandby = new DCCPCommnDefinitions.Authentication(0/*No Reserved bits*/, Encoding.ASCII.GetBytes(txtBxUserName2.Text), Encoding.ASCII.GetBytes(txtBxPassword2.Text), 0/*No Option field*/, 0/*No padding*/);
                        dcController.CheckForAuthentication(conSettStandBy, authDataStandby, false);
                        conSettStandBy.username = txtBxUserName2.Text;
                        conSettStandBy.password = txtBxPassword2.Text;
                        commonStandby.isDownloadContinue = true;
                    }
                    catch (Exception ex)
                    {
                        commonStandby.isDownloadContinue = false;
                        dcController.DisConnect(conSettStandBy);
                        commonStandby.downloadLogList.Add(new HSBDownloadLog(0, ex.Message));
                    }
                }
                // OK is returned whenever validation passed, even if authentication failed.
                // Callers must read isDownloadContinue to learn the result. On a modal dialog,
                // setting DialogResult also closes the form.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

        }

        /// <summary>
        /// Each assignment raises TextChanged on a box that had text. The last one raised sees all
        /// four boxes empty and disables Clear.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtBxUserName1.Text = string.Empty;
            txtBxPassword1.Text = string.Empty;
            txtBxUserName2.Text = string.Empty;
            txtBxPassword2.Text = string.Empty;
        }

        /// <summary>
        /// All four TextChanged handlers share one rule: Clear is enabled while any box, enabled or
        /// not, holds text.
        /// </summary>
        private void txtBxUserName2_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxUserName1.Text == string.Empty && txtBxPassword1.Text == string.Empty && txtBxUserName2.Text == string.Empty && txtBxPassword2.Text == string.Empty)
                btnClear.Enabled = false;
        }

        private void txtBxPassword2_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxUserName1.Text == string.Empty && txtBxPassword1.Text == string.Empty && txtBxUserName2.Text == string.Empty && txtBxPassword2.Text == string.Empty)
                btnClear.Enabled = false;
        }

        private void txtBxUserName1_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxUserName1.Text == string.Empty && txtBxPassword1.Text == string.Empty && txtBxUserName2.Text == string.Empty && txtBxPassword2.Text == string.Empty)
                btnClear.Enabled = false;
        }

        private void txtBxPassword1_TextChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = true;
            if (txtBxUserName1.Text == string.Empty && txtBxPassword1.Text == string.Empty && txtBxUserName2.Text == string.Empty && txtBxPassword2.Text == string.Empty)
                btnClear.Enabled = false;
        }
    }
}
