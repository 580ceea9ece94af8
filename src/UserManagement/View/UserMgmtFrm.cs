using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.Entity;
using EasyConnect.GlobalData;
using System.Collections.Generic;

using ComponentFactory.Krypton.Toolkit;
using System.Resources;
namespace EasyConnect.UserManagement.View
{
	/// <summary>
	/// This class represents the implementation of the user addition and modification interface of UserManagement using Windows Forms
	/// </summary>
	public partial class UserMgmtFrm : Form
	{
		//Represents the current user for modification
		private UserClass currentUser = null;

		private string nameStr = string.Empty;
		private string passwordStr = string.Empty;
		private string confirmPassStr = string.Empty;
		private string roleStr = string.Empty;
		private string descStr = string.Empty;
		private bool isModify;
        ResourceManager resManager = null;
		UserManagementContoller userMgmCntrlr;
		public fclsUserManagementForm fclsUsrMgmtForm;

		/// <summary>
		/// Parameterized constructor used to initialize panel controls.
		/// </summary>
		/// <param name="userMgm"> The user management class object.</param>
		public UserMgmtFrm(UserManagementContoller userMgm, fclsUserManagementForm fclsUsrMgmtFrm)
		{
            // With no roles the message is shown, and the form is still built in add mode with an
            // empty role list; updateForm fills the list once a role has been added.
            resManager = new System.Resources.ResourceManager("EasyConnect.UserManagement.View.UserMgmtFrm", typeof(UserMgmtFrm).Assembly);
			if(UserManagementContoller.roleCollectionList.Count == 0)
				showMessage(resManager .GetString("addRole"));
			{
				InitializeComponent();
				fclsUsrMgmtForm = fclsUsrMgmtFrm;
				isModify = false;
				userMgmCntrlr = userMgm;

				// Add mode hides Edit and Delete; updateForm(UserClass) shows them again for an
				// existing user.
				btnEdit.Visible = false;
				btnDelUser.Visible = false;
				btnSave.Text = resManager .GetString("AddUser");
				//Initializing role combobox with role names
                foreach (KeyValuePair<int, RoleClass> kpRole in UserManagementContoller.roleCollectionList)
                    cmbBxRoles.Items.Add(kpRole.Value.RoleName);
			}
		}

        #region Event Handler Region

		/// <summary>
		/// Event Handler method for ADD button.
		/// </summary>
		/// <param name="sender"> Represents the sender object.</param>
		/// <param name="e"> Represents the event arguments.</param>
		void btnSave_Click(object sender, EventArgs e)
		{
			//Set the entered values in their owning strings
			setValues ();

			//Check for validations
			if(validateEntries())
			{
				// isModify selects the branch. It is set only by the two updateForm overloads and
				// the constructor.
				if(!isModify)
				{
					//Checking whether user name already exists or not
                    foreach (KeyValuePair<int, UserClass> kpUser in UserManagementContoller.userCollectionList)
					{
                        // Names are compared with ==, so the check is case sensitive: "Admin" and
                        // "admin" both pass.
                        if (kpUser.Value.UserName == nameStr)
                        {
                            showMessage(resManager.GetString("sameUserMessage"));
                            return;
                        }
					}
					// currentUser now points at the new user, but isModify stays false, so a
					// second click adds another user unless the form is reset.
					currentUser =userCreateAction ();
					userMgmCntrlr.SaveNewUser(currentUser,false);
                }
                #region To update the Edited DataBase User
				else
				{
					//Checking whether user name already exists or not
                    foreach (KeyValuePair<int, UserClass> kpUser in UserManagementContoller.userCollectionList)
					{
						if(kpUser.Value.UserName ==nameStr)
						{
							// In edit mode a name match is a conflict only when it belongs to
							// another user. Keeping the user's own name is allowed.
							if(currentUser.UserID !=kpUser.Key)
							{
								showMessage(resManager .GetString("sameUserMessage"));
								return;
							}
						}
					}
					// The checkbox state is copied again here because the CheckedChanged handler
					// skips the assignment while currentUser is null.
					if(changePasswdChkBox.Checked == true)
					{
						currentUser.changePassword = true;
					}
					else
					{
						currentUser.changePassword = false;
					}
					// updateUserClass also overwrites Password with passwordStr, which is empty
					// when the password boxes were disabled. changePassword is the flag that tells
					// the controller whether that value counts.
					updateUserClass ();
					userMgmCntrlr.SaveNewUser(currentUser,true);
				}
                #endregion
				// The tree is rebuilt after both add and update so the new or renamed node
				// appears.
				fclsUsrMgmtForm.addUserNodes ();
			}
		}

		/// <summary>
		/// Event handler method for Edit button.
		/// </summary>
		/// <param name="sender"> Represents the sender object.</param>
		/// <param name="e"> Represents the event arguments.</param>
		void btnEdit_Click(object sender, EventArgs e)
		{
            #region To Enable Field after click EDIT (To update the Edited DataBase User)
			// User ID 1 is the main account. Only its name box is re-enabled, so its role and
			// description stay locked.
			if(currentUser.UserID !=1)
				enableControl (true);
			else
			{
			    txtBxPswrd.Clear();
				txtBxUser.Enabled =true;
				txtBxCnfrmPswrd.Clear();
			}
			// The password boxes stay disabled until the change-password box is ticked; this also
			// makes validateEntries skip the password rules.
			txtBxPswrd.Enabled =false;
			txtBxCnfrmPswrd.Enabled =false;
            #endregion
			changePasswdChkBox.Visible =true;
			changePasswdChkBox.Checked =false;
			btnSave.Enabled =true;
		}

		/// <summary>
		/// Event handler method for Delete button.
		/// </summary>
		/// <param name="sender"> Represents the sender object.</param>
		/// <param name="e"> Represents the event arguments.</param>
		void btnDelUser_Click(object sender, EventArgs e)
		{
            #region To Delete selected Database User from Treeview and DataBase
            DialogResult dlgRes = KryptonMessageBox.Show(resManager.GetString("deleteMessage"), resManager.GetString("deleteHeader"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Deletion goes through the parent form, which owns the tree and the removal.
			if(dlgRes == DialogResult.Yes)
			    fclsUsrMgmtForm.deleteUser(currentUser.UserID);
            #endregion
		}

		/// <summary>
		/// Event Handler method for to changing the checkbox whether it is checked or un checked.
		/// </summary>
		/// <param name="sender"> Represents the sender object.</param>
		/// <param name="e"> Represents the EventArgs object.</param>
		void chkBoxChngPasswd_CheckedChanged(object sender, EventArgs e)
		{
			if(changePasswdChkBox.Checked == true)
			{
				txtBxPswrd.Enabled =true;
				txtBxCnfrmPswrd.Enabled =true;
				if (currentUser != null)
					currentUser.changePassword = true;
			}
			else
			{
				txtBxPswrd.Enabled =false;
				txtBxCnfrmPswrd.Enabled =false;
				if(currentUser != null)
					currentUser.changePassword = false;
			}
		}
        #endregion


		/// <summary>
		/// Used to update form for using the same form for addition and editing users
		/// </summary>
		public void updateForm()
		{
            #region Updating the user interface form with user management
            // With no roles the form keeps its previous state and only shows the message.
            if (UserManagementContoller.roleCollectionList.Count == 0)
				showMessage(resManager .GetString("addRole"));
            else
            {
                // clearFields also empties the role list, so it must run before the roles are
                // added again or they would be listed twice.
                clearFields();
                currentUser = null;
                isModify = false;
                btnEdit.Visible = false;
                btnDelUser.Visible = false;
                changePasswdChkBox.Checked = false;
                changePasswdChkBox.Visible = false;
                btnSave.Text = resManager.GetString("AddUser");
                enableControl(true);
                btnSave.Enabled = true;

                //Initializing role combobox with role names
                foreach (KeyValuePair<int, RoleClass> kpRole in UserManagementContoller.roleCollectionList)
                    cmbBxRoles.Items.Add(kpRole.Value.RoleName);
            }
            #endregion
		}


		/// <summary>
		/// Used to update form for using the same form for addition and editing users
		/// </summary>
		/// <param name="selUser"> Represents the user chosen by the user want to edit</param>
		public void updateForm(UserClass selUser)
		{
            #region Updating the user interface form with selected user to edit
            // Clears the old role items before they are reloaded below.
            clearFields();
            btnEdit.Visible = true;
            isModify = true;
            currentUser = selUser;

            //Initializing role combobox with role names
            foreach (KeyValuePair<int, RoleClass> kpRole in UserManagementContoller.roleCollectionList)
                cmbBxRoles.Items.Add(kpRole.Value.RoleName);
            enableControl(false);
            btnSave.Text = resManager.GetString("Save");
            // Save stays disabled until Edit is clicked, so the record is read-only at first.
            btnSave.Enabled = false;
            changePasswdChkBox.Checked = false;
            changePasswdChkBox.Visible = false;
            // The main account (ID 1) never gets a Delete button.
            if (currentUser.UserID != 1)
                btnDelUser.Visible = true;
			else
				btnDelUser.Visible =false;
            // This must run after the role items are loaded, because setting cmbBxRoles.Text on a
            // DropDownList only takes effect when the text matches an item.
            displayValues();
            #endregion
		}

		/// <summary>
		/// Displays selected user values
		/// </summary>
		private void displayValues()
		{
            #region Set User's Credentials
            txtBxUser.Text =currentUser.UserName;
            // The stored password is never shown. The boxes start empty and are filled only for a
            // change.
            txtBxPswrd.Text =string.Empty;
            txtBxCnfrmPswrd.Text =string.Empty;
            cmbBxRoles.Text =currentUser.UserRole.RoleName;
            txtBoxDesc.Text =currentUser.UserDesc;
            #endregion
            // This fills the cached strings from the fields just shown, so they match the selected
            // user.
            setValues();
		}

		/// <summary>
		/// Set the values to the string variables which are corresponding to their owning text fields
		/// </summary>
		private void setValues()
		{
			nameStr = txtBxUser .Text.Trim ();
			// Passwords are trimmed, so leading and trailing spaces are never stored.
			passwordStr =txtBxPswrd .Text.Trim ();
			confirmPassStr =txtBxCnfrmPswrd .Text.Trim ();
			roleStr = cmbBxRoles .Text;
			descStr =txtBoxDesc.Text.Trim ();
		}

		/// <summary>
		/// clears all the fields in the form.
		/// </summary>
		private void clearFields()
		{
			txtBxUser .Clear();
			txtBxPswrd .Clear();
			txtBxCnfrmPswrd .Clear();
			cmbBxRoles .Items .Clear();
			txtBoxDesc.Clear();
		}

		/// <summary>
		/// Method called to save the user added to the user class
		/// </summary>
        /// <returns>The created user</returns>
		private UserClass userCreateAction()
		{
            #region Set User Class Parameters
            UserClass userToCreate = new UserClass();
            userToCreate.UserName = nameStr;
            userToCreate.Password = passwordStr;
            userToCreate.UserDesc = descStr;
            // The last role with a matching name wins. If none matches, UserRole stays unset.
            foreach (KeyValuePair<int, RoleClass> kpRole in UserManagementContoller.roleCollectionList)
            {
                if (roleStr == kpRole.Value.RoleName)
                {
                    userToCreate.UserRole = kpRole.Value;
                }

            }
            #endregion
			return userToCreate;
		}

		/// <summary>
		/// Updates the entries in user class
		/// </summary>
		private void updateUserClass()
		{
            #region To set Updated User Class Parameters
            currentUser.UserName = nameStr;
            // This always assigns, even when no password change was requested; see the
            // changePassword flag.
            currentUser.Password = passwordStr;
            currentUser.UserDesc = descStr;
            foreach (KeyValuePair<int, RoleClass> kpRole in UserManagementContoller.roleCollectionList)
            {
                if (roleStr == kpRole.Value.RoleName)
                {
                   currentUser.UserRole = kpRole.Value;
                }

            }
            #endregion
		}


		/// <summary>
		/// Used to validate various entries on the forum
		/// </summary>
        /// <returns> Boolean true if every paramter in side to form comply with the working conditions</returns>
		private bool validateEntries()
		{
            #region Validations
            bool ret_val = true;
			
			if(string.IsNullOrEmpty(nameStr))
			{
				showMessage(resManager .GetString("userMessage"));
				return false;
			}
			else
			{
				//Checks whether the name is valid or not
				if(nameStr.Length > 15)
				{
					showMessage(resManager .GetString("userMessage2"));
					return false;
				}
				else
				{
					// IndexOf(' ') > 0 rejects an inner space. A space at index 0 cannot remain
					// after Trim.
					if(GeneralValidation.IsValidDBName(nameStr,1) == false || nameStr.IndexOf(' ')>0)
					{
						showMessage(resManager .GetString("userMessage1"));
						return false;
					}
				}
			}
            
            // The password rules apply only when both boxes are enabled: always when adding, and
            // when editing only after the change box is ticked.
            if(txtBxCnfrmPswrd.Enabled && txtBxPswrd.Enabled)
			{
				if(string.IsNullOrEmpty(passwordStr))
				{
					showMessage(resManager .GetString("passwdMessage"));
					return false;
				}

				if(GeneralValidation.IsValidDBPassword(passwordStr) == false)
				{
					showMessage(resManager .GetString("passwdMessage1"));
					return false;
				}

                if (string.IsNullOrEmpty(confirmPassStr))
				{
					showMessage(resManager .GetString("passwdMessage2"));
					return false;
				}

				// Equals is ordinal and case sensitive.
				if(!passwordStr.Equals(confirmPassStr))
				{
					showMessage(resManager .GetString("passwdMessage3"));
					return false;
				}
			}

			if(string.IsNullOrEmpty(cmbBxRoles.Text))
			{
				showMessage(resManager .GetString("roleMessage"));
				return false;
			}

			// A disabled description box, as for the main account in edit mode, skips the
			// description rules.
			if(txtBoxDesc.Enabled)
			{
				//Checks whether the description is valid or not
				if(string.IsNullOrEmpty(descStr))
				{
					showMessage(resManager .GetString("descMessage"));
					return false;
				}
				else
				{
					if(GeneralValidation.IsValidDBName(descStr,2))
					{
						// The description must be 1 to 50 characters after trimming.
						if(descStr.Length>50)
						{
							showMessage(resManager .GetString("descMessage1"));
							return false;
						}
					}
					else
					{
						showMessage(resManager .GetString("descMessage2"));
						return false;
					}
				}
			}
			return ret_val;
            #endregion
		}

		/// <summary>
		/// Method used to give message to the user
		/// </summary>
		/// <param name="message"> Represents the string message to be displayed to the user</param>
		private void showMessage(string message)
		{
			KryptonMessageBox.Show(message,resManager .GetString("userMgmtMsg"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Method used to enable the control.
		/// </summary>
		/// <param name="enable"> Boolean type representing enable value</param>
		public void enableControl(bool enable)
		{
			txtBxPswrd.Enabled =enable;
			txtBxUser.Enabled =enable;
			txtBxCnfrmPswrd.Enabled =enable;
			txtBoxDesc.Enabled =enable;
			cmbBxRoles.Enabled =enable;
		}
	}
}
