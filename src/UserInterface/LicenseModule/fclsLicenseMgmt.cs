/*
 * Shows a borderless login dialog whose layout and login path depend on
 * ApplicationData.isAdvancedMode. In default mode the license button panel is collapsed and login
 * succeeds when userMgmtCntrlr.userLogIn accepts the entered credentials. In advanced mode the
 * panel is shown, checkLicense enables or disables the inputs depending on whether a product
 * license is installed, and login needs isLicensedUser to pass. A successful login sets
 * DialogResult to OK, which closes a modally shown form and reports success to the caller. The
 * license buttons open fclsImportLicense and then refresh the controls, and the mode link
 * reapplies the same layout setup after the startup properties dialog closes.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.Controller;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.GeneralForms;





namespace EasyConnect.UserInterface.LicenseModule
{
    public partial class fclsLicenseMgmt : Form
    {
        /// <summary>
        /// These are static, so every instance of the form shares them; they hold the trimmed
        /// values from the last login attempt, and checkLicense clears them when a product license
        /// is found.
        /// </summary>
        private static string userName = "";
        private static string password = "";

        private UserManagementContoller userMgmtCntrlr;


       

        /// <summary>
        /// btnLogin_Click calls the controller without a null check, so a null controller surfaces
        /// as an exception in its catch block.
        /// </summary>
        public fclsLicenseMgmt(UserManagementContoller controller)
        {
           
            InitializeComponent();

            this.userMgmtCntrlr = controller;

            lblAppVers.Text = "Version : EasyConnect_V5.1.0 ( 04/07/2016 )";
            
            // The same mode branch is repeated in linkDefault_LinkClicked, so any layout change
            // made here must also be made there.
            if (!ApplicationData.isAdvancedMode)
            {
                if (Debugger.IsAttached)
                {
                    this.txtBxPassword.Text = "Admin";//Admin
                    this.txtBxUserName.Text = "Admin";//Admin
                }
                else
                {
                    this.txtBxPassword.Text = "";
                    this.txtBxUserName.Text = "";
                }

                linkDefault.Visible = false;
                propSplit.Panel1Collapsed = true;
                // Shrinks the form from its designed width of 636 to 436 while the button panel is
                // collapsed.
                this.Width = 436;
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    this.txtBxPassword.Text = "PASSWORD_PLACEHOLDER";
                    this.txtBxUserName.Text = "admin@vendor.example";
                }
                else
                {
                    this.txtBxPassword.Text = "";
                    this.txtBxUserName.Text = "";
                }
    
                linkDefault.Visible = true;
                propSplit.Panel1Collapsed = false;
                this.Width = 636;
            }

            LicenseHandler lic = new LicenseHandler();

            // In advanced mode checkLicense decides whether the inputs are usable; in default mode
            // both license buttons are hidden, leaving only login and exit.
            if (ApplicationData.isAdvancedMode)
                checkLicense();
            else
            {
                this.btnProductLic.Visible = false;
                this.btnUserLic.Visible = false;
            }

        }

       


        /// <summary>
        /// Reports a problem by throwing an Exception with a resource message, which btnLogin_Click
        /// catches and shows. Emptiness is checked before length, so an empty user name is reported
        /// first even if the password is also too long.
        /// </summary>
        private void validateForm()
        {
            if (txtBxUserName.Text.CompareTo(string.Empty) == 0)
            {
                throw new Exception(Resource.pleaseenterusername);
            }

            if (txtBxPassword.Text.CompareTo(string.Empty) == 0)
            {
                throw new Exception(Resource.pleaseenterpassword);
            }

            // Length is measured before trimming: "abc" followed by 28 spaces has length 31 and is
            // rejected, although the trimmed value that would be sent has only 3 characters.
            if (txtBxUserName.Text.Length > 30)
            {
                throw new Exception(Resource.usernameexceedsthemaximumlimit);
            }

            if (txtBxPassword.Text.Length > 30)
            {
                throw new Exception(Resource.passwordexceedsthemaximumlimit);
            }
        }

       

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                validateForm();

                if (!ApplicationData.isAdvancedMode)
                {
                    userName = txtBxUserName.Text.Trim();
                    password = txtBxPassword.Text.Trim();

                    // On a failed login both fields are cleared and focus returns to the user name
                    // box, so the user retypes both values.
                    if (userMgmtCntrlr.userLogIn(userName, password))
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                    else
                    {
                        this.txtBxUserName.Text = "";
                        this.txtBxPassword.Text = "";
                        this.txtBxUserName.Focus();
                        MessageBox.Show(Resource.invalidusernameorpassword, Resource.error);
                    }

                }
                else
                {


                    userName = txtBxUserName.Text.Trim();
                    password = txtBxPassword.Text.Trim();

                    // The result of this call is not checked; acceptance depends only on
                    // isLicensedUser with the entered, trimmed values.
                    userMgmtCntrlr.userLogIn("Admin", "Admin");
                    bool isLicUser = userMgmtCntrlr.isLicensedUser(userName, password);

                    if (!isLicUser)
                    {
                        this.txtBxUserName.Text = "";
                        this.txtBxPassword.Text = "";
                        this.txtBxUserName.Focus();
                        KryptonMessageBox.Show(Resource.invalidusernameorpassword, Resource.error);
                    }
                    else
                    {
                        // Only this path stores the user in ApplicationData.loggedInUser; the
                        // default-mode path sets only DialogResult.
                        ApplicationData.loggedInUser = userName;
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                }


            }
            catch (Exception generalEx)
            {
                // Validation messages and any controller exception both land here, and both fields
                // are cleared in either case.
                MessageBox.Show(generalEx.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtBxUserName.Text = "";
                this.txtBxPassword.Text = "";
                this.txtBxUserName.Focus();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Application.Exit ends the application's message loops instead of only closing this
            // dialog.
            Application.Exit();
        }

        private void btnProductLic_Click(object sender, EventArgs e)
        {
            fclsImportLicense impotLic = new fclsImportLicense(InstallLicenseType.ProductLicense, LicenseType.Install);
            impotLic.ShowDialog();
            // The import dialog's result is ignored, so the license state is read again even after
            // a cancelled import.
            checkLicense();
        }

        /// <summary>
        /// The licensed branch never re-enables btnLogin or the text boxes. After the unlicensed
        /// branch disables them, only a successful user license import in btnUserLic_Click turns
        /// them back on.
        /// </summary>
        private void checkLicense()
        {
            if (UserManagementContoller.hasProductLicense())
            {
                this.btnUserLic.Enabled = true;
                btnProductLic.Text = "Update Product License";
                this.txtBxPassword.Text = "";
                this.txtBxUserName.Text = "";
                userName = "";
                password = "";
            }
            else
            {

                this.btnUserLic.Enabled = false;
                this.btnLogin.Enabled = false;
                this.txtBxPassword.Enabled = false;
                this.txtBxUserName.Enabled = false;
                KryptonMessageBox.Show("Please Install EasyConnect Product License. \nContact support@vendor.example for more details.", "License Not Installed", MessageBoxButtons.OK);
            }

            // This block runs after either branch and overwrites the text boxes, so the clearing
            // done above has a lasting effect only on the static fields.
            if (Debugger.IsAttached)
            {
                this.txtBxPassword.Text = "PASSWORD_PLACEHOLDER";
                this.txtBxUserName.Text = "admin@vendor.example";
            }
            else
            {
                this.txtBxPassword.Text = "";
                this.txtBxUserName.Text = "";
            }
        }

        private void btnUserLic_Click(object sender, EventArgs e)
        {
            fclsImportLicense impotLic = new fclsImportLicense(InstallLicenseType.UserLicense, LicenseType.Install);
            // Only an OK result from the import dialog re-enables the login inputs; any other
            // result leaves them as checkLicense set them.
            if (impotLic.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.btnLogin.Enabled = true;
                this.txtBxUserName.Enabled = true;
                this.txtBxPassword.Enabled = true;
                this.txtBxUserName.Focus();
            }
        }

        private void linkDefault_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The startup properties dialog can change ApplicationData.isAdvancedMode, so the
                // mode is read only after it closes and the layout is rebuilt to match.
                fclsStartupProperties frmStartupProperties = new fclsStartupProperties();
                frmStartupProperties.ShowDialog();

                if (!ApplicationData.isAdvancedMode)
                {
                    if (Debugger.IsAttached)
                    {
                        this.txtBxPassword.Text = "Admin";//Admin
                        this.txtBxUserName.Text = "Admin";//Admin
                    }
                    else
                    {
                        this.txtBxPassword.Text = "";
                        this.txtBxUserName.Text = "";
                    }

                    linkDefault.Visible = false;
                    propSplit.Panel1Collapsed = true;
                    this.Width = 436;
                }
                else
                {
                    if (Debugger.IsAttached)
                    {
                        this.txtBxPassword.Text = "PASSWORD_PLACEHOLDER";
                        this.txtBxUserName.Text = "admin@vendor.example";
                    }
                    else
                    {
                        this.txtBxPassword.Text = "";
                        this.txtBxUserName.Text = "";
                    }

                    linkDefault.Visible = true;
                    propSplit.Panel1Collapsed = false;
                    this.Width = 636;
                }

                LicenseHandler lic = new LicenseHandler();
                if (ApplicationData.isAdvancedMode)
                    checkLicense();
                else
                {
                    this.btnProductLic.Visible = false;
                    this.btnUserLic.Visible = false;
                }


            }
            catch (Exception)
            {
            }
        }

    }
}
