/*
 * Lets the signed-in user change their password. The constructor fills the disabled user-name box
 * and takes the shared user-management controller from ApplicationData. Save runs validateform
 * and, only if every check passes, rebuilds the license from its file under the new password and
 * updates the session. Cancel just closes the form.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.UserManagement.Controller;

namespace EasyConnect.UserInterface.LicenseModule
{
    public partial class fclsUserChangePaswd : KryptonForm
    {
        UserManagementContoller usermgmtcntrlr;
        string zipFilePath = string.Empty;
        
        public fclsUserChangePaswd()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into txtBxUser, which the
            // designer code creates.
            initFormData();
        }
        public void initFormData()
        {
            txtBxUser.Text = ApplicationData.currentUserLicense.userName;
            usermgmtcntrlr = ApplicationData.usrMgmtController;
        }
        //Validate the new entered password. 
        //1.New password should not be same as Old password.
        //2.Should match New password and Confirm password.
        //3.Should not contain restricted special characters.
        //5.Included the validation for confirm password 
        //6. Password is restricted to 15 characters.
        public bool validateform()
        {
            // The checks run in order and stop at the first failure, each showing its own message;
            // this one compares against the password held in the session, before any file is read.
            if (txtOldPaswd.Text != ApplicationData.currentUserLicense.passWrd)
            {
                MessageBox.Show("Old Password doesnot match with existing user password." +
                    "Please enter correct password.");
                return false;
            }
            // After the previous check, the typed old text equals the stored password, so this
            // rejects reusing it.
            if (txtBxPswrd.Text == txtOldPaswd.Text)
            {
                MessageBox.Show("New Password should not be same as old password." +
                    "Please re-enter a new password.");
                return false;
            }
            if (txtBxPswrd.Text != txtBxCnfrmPswrd.Text)
            {
                MessageBox.Show("Confirm password mismatch." +
                    "Please re-enter confirm password.");
                return false;
            }

            // Only the confirm box is tested, which is enough because it now equals the new
            // password.
            if (!GeneralValidation.IsValidDBPassword(txtBxCnfrmPswrd.Text))
            {
                MessageBox.Show("Password should not have follwoing characters  $,~,^,,,`,|,\\,',\",<,>. Please enter a new password.");
                return false;
            }

            // This is the last check: the license file found for this user must also accept the
            // old password, so both the session copy and the file have to agree.
            string licensePath = usermgmtcntrlr.getUserLicense(txtBxUser.Text);
            if (!usermgmtcntrlr.validateUserLicense(licensePath, txtBxUser.Text, txtOldPaswd.Text))
            {
                MessageBox.Show("Current License cannot validate with the given old password." +
                    "Please enter the correct old password.");
                return false;
            }

            return true;
        }

        //Regenerate the user license with the new password
        //and update the current user session.
        private void btnChangePasswd_Click(object sender, EventArgs e)
        {
            try
            {
                if(!validateform())
                    return;
                UserLicense usrlicense = ApplicationData.currentUserLicense;
                zipFilePath = usermgmtcntrlr.getUserLicense(usrlicense.userName);
                // The session changes only after generatePEMFile returns; if it throws, license
                // and passWrd both keep their old values.
                ApplicationData.currentUserLicense.license = usermgmtcntrlr.generatePEMFile(zipFilePath,
                    txtOldPaswd.Text, txtBxPswrd.Text);
                ApplicationData.currentUserLicense.passWrd = txtBxPswrd.Text;
            }
            catch (Exception Ex)
            {
                throw Ex;    
            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
