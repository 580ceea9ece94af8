/*
 * Edits one role: a name, a description and a checked list of features. updateForm() resets the
 * form for adding a role, while updateForm(RoleClass) loads an existing role read-only until Edit
 * is pressed. Save snapshots the trimmed text into roleStr and descStr, validates it, and rejects
 * a name already used in UserManagementContoller.roleCollectionList. It then builds or updates a
 * RoleClass, passes it to SaveNewRole with a flag saying whether it is a modification, and asks
 * the parent form to rebuild its role nodes. Throughout, the checkbox at list index cnt stands for
 * the feature whose FeatureID is cnt + 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.Entity;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.UserManagement.View
{
    public partial class RoleMgmtFrm : Form
    {
        #region Variable
        /// <summary>
        /// True only after updateForm(RoleClass); it decides whether Save creates a new role or
        /// updates currentRole.
        /// </summary>
        bool isModify;

        /// <summary>
        /// Null in add mode; the Delete button that reads it is made visible only by
        /// enableControl(false), which only updateForm(RoleClass) calls.
        /// </summary>
        RoleClass currentRole = null;
        UserManagementContoller userMgmCntrlr;
        public fclsUserManagementForm fclsUsrMgmtForm;


        /// <summary>
        /// Filled by setValues; validateEntries and roleCreateAction read these fields, so
        /// setValues must run before them.
        /// </summary>
        string roleStr = String.Empty;
        string descStr = String.Empty;
        #endregion
        #region variable setup
        ResourceManager resManager = null;
        #endregion
        #region Constructor
        public RoleMgmtFrm(UserManagementContoller userMgm, fclsUserManagementForm fclsUsrMgmtFrm)
        {
            InitializeComponent();
            // Supplies the localized button captions and message texts used throughout the form.
            resManager = new ResourceManager("EasyConnect.UserManagement.View.RoleMgmtFrm", typeof(RoleMgmtFrm).Assembly);
            fclsUsrMgmtForm = fclsUsrMgmtFrm;
            isModify = false;
            userMgmCntrlr = userMgm;
            btnSave.Text = resManager.GetString("btnStatusNameAddRole");
            btnEdit.Visible = false;
            btnDelRole.Visible = false;
        }
        #endregion
        #region Form Functions
        public void updateForm()
        {
            clearFields();
            currentRole = null;
            isModify = false;
            btnSave.Text = resManager.GetString("btnStatusNameAddRole");
            enableControl(true);
        }

        public void updateForm(RoleClass selRole)
        {
            clearFields();
            isModify = true;
            currentRole = selRole;
            txtBoxRoleName.Text = currentRole.RoleName;
            txtBoxDesc.Text = currentRole.RoleDesc;

            

            // Feature IDs map to list indexes by ID - 1, so FeatureID 3 sets the third item (index
            // 2); an ID outside 1..Items.Count changes nothing.
            foreach (FeatureClass feature in currentRole.featureStatusCollection.Values)
            {
                for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
                {
                    if (feature.FeatureID == cnt + 1)
                    {
                        featuresListChkList.SetItemChecked(cnt, feature.FeatureEnable);
                    }
                }
            }

            // Ticking selectChk raises selectChk_CheckedChanged, which checks every item again;
            // that is harmless because all items are already checked.
            if (isEveryFeatureChecked())
            {
                selectChk.Checked = true;
            }
            enableControl(false);

            btnSave.Text = resManager.GetString("btnStatusNameSave");
        }

        /// <summary>
        /// True gives an editable form with Edit and Delete hidden; false gives a read-only view
        /// with Edit and Delete shown.
        /// </summary>
        private void enableControl(bool enable)
        {
            btnEdit.Visible = !enable;
            btnDelRole.Visible = !enable;
            selectChk.Enabled = enable;
           btnSave.Enabled = enable;
            txtBoxRoleName.Enabled = enable;
            txtBoxDesc.Enabled = enable;
            featuresListChkList.Enabled = enable;
        }

       

        /// <summary>
        /// Clearing selectChk may raise its handler, which unchecks every item; the loop still
        /// unchecks them in case selectChk was already false.
        /// </summary>
        private void clearFields()
        {
            txtBoxDesc.Clear();
            txtBoxRoleName.Clear();

            selectChk.Checked = false;
            for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
            {
                featuresListChkList.SetItemChecked(cnt, false);
            }
        }
        #endregion

        #region Get role object functions.
        /// <summary>
        /// Uses the trimmed, validated snapshot values; no RoleID is set here.
        /// </summary>
        private RoleClass roleCreateAction()
        {


            RoleClass newRole = null;

            newRole = new RoleClass()
            {
                RoleName = roleStr,
                RoleDesc = descStr,
                featureStatusCollection = allFeaturesList()
            };

            return newRole;
        }

        /// <summary>
        /// Reads the text boxes again with the same Trim, so the result matches what setValues
        /// checked in btnSave_Click.
        /// </summary>
        private void updateRoleClass()
        {
            //if modify then update the roleclass instance.
            currentRole.RoleName = txtBoxRoleName.Text.Trim();
            currentRole.RoleDesc = txtBoxDesc.Text.Trim();
            currentRole.featureStatusCollection = allFeaturesList();
        }
        #endregion

        #region Feature List

        /// <summary>
        /// Starts from the default feature list and gives every feature PermissionClass(1). A
        /// feature whose checkbox at index FeatureID - 1 is checked is then enabled with
        /// PermissionClass(4), while an unchecked one is disabled. A feature with no matching index
        /// keeps its default FeatureEnable.
        /// </summary>
        private Dictionary<String, FeatureClass> allFeaturesList()
        {
            Dictionary<String, FeatureClass> featureAccessList = new Dictionary<string, FeatureClass>();

            featureAccessList = EcConnectFeatureList.getDefFeatureList();

            FeatureClass cFeature;

            foreach (FeatureClass feature in featureAccessList.Values)
            {
                cFeature = feature;

                cFeature.FeaturePermission = new PermissionClass(1);
            }

            foreach (FeatureClass feature in featureAccessList.Values)
            {
                cFeature = feature;
                for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
                {
                    if (cFeature.FeatureID == cnt + 1)
                    {
                        cFeature.FeatureEnable = featuresListChkList.GetItemChecked(cnt);
                        if (cFeature.FeatureEnable)
                        {
                            cFeature.FeaturePermission = new PermissionClass(4);
                        }
                        // Only one index can equal FeatureID - 1, so the search stops at the first
                        // match.
                        break;
                    }
                }
            }

            return featureAccessList;
        }
        #endregion

        #region Validation
        private void setValues()
        {
            roleStr = txtBoxRoleName.Text.Trim();
            descStr = txtBoxDesc.Text.Trim();
        }

        /// <summary>
        /// Checks run in order, and only the first failure's message is shown before returning
        /// false. The name must be non-empty, at most 15 characters, accepted by IsValidDBName with
        /// 1, and free of inner spaces: "Ops Team" fails because IndexOf(' ') is 3, and Trim has
        /// already removed any leading space. The description must be non-empty, accepted by
        /// IsValidDBName with 2, and at most 50 characters. At least one feature must be checked.
        /// </summary>
        private bool validateEntries()
        {
            bool result = true;

            if (String.IsNullOrEmpty(roleStr))
            {
                showMessage(resManager.GetString("roleMessage"));
                result = false;
                return result;
            }
            else if (roleStr.Length > 15)
            {
                showMessage(resManager.GetString("roleMessage2"));
                result = false;
                return result;
            }
            else if (!GeneralValidation.IsValidDBName(roleStr, 1) || roleStr.IndexOf(' ') > 0)
            {
                showMessage(resManager.GetString("roleMessage1"));
                result = false;
                return result;
            }

            if (String.IsNullOrEmpty(descStr))
            {
                showMessage(resManager.GetString("descMessage"));
                result = false;
                return result;
            }
            else if (!GeneralValidation.IsValidDBName(descStr, 2))
            {
                showMessage(resManager.GetString("descMessage2"));
                result = false;
                return result;
            }
            else if (descStr.Length > 50)
            {
                showMessage(resManager.GetString("descMessage1"));
                result = false;
                return result;
            }

            if (!isFeatureChecked())
            {
                showMessage(resManager.GetString("featureMessage"));
                result = false;
                return result;
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first checked item, and false when the list is empty or nothing is
        /// checked.
        /// </summary>
        private bool isFeatureChecked()
        {
            bool returnAns = false;

            for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
            {
                returnAns = featuresListChkList.GetItemChecked(cnt);
                if (returnAns)
                {
                    return returnAns;
                }
            }
            return returnAns;
        }

        /// <summary>
        /// Any unchecked item makes the result false; an empty list gives true.
        /// </summary>
        private bool isEveryFeatureChecked()
        {
            bool returnAns = true;

            for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
            {
                if (!featuresListChkList.GetItemChecked(cnt))
                {
                    returnAns = false;
                }
            }
            return returnAns;
        }

        /// <summary>
        /// Every validation and duplicate-name message goes through this OK-only dialog titled with
        /// the "userMgmtMsg" string.
        /// </summary>
        private void showMessage(string message)
        {
            KryptonMessageBox.Show(message, resManager.GetString("userMgmtMsg"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
        #region Events


        /// <summary>
        /// Runs for user clicks and for the programmatic changes in clearFields and updateForm.
        /// Unticking it clears every item, including ones the user checked one by one.
        /// </summary>
        private void selectChk_CheckedChanged(object sender, EventArgs e)
        {
            if (selectChk.Checked)
            {
                for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
                {
                    featuresListChkList.SetItemChecked(cnt, true);
                }
            }
            else
            {
                for (int cnt = 0; cnt < featuresListChkList.Items.Count; cnt++)
                {
                    featuresListChkList.SetItemChecked(cnt, false);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            setValues();

            if (!validateEntries())
            {
                return;
            }

            // Name comparison uses ==, so it is case-sensitive: "Admin" and "admin" both pass.
            if (!isModify)
            {

                foreach (KeyValuePair<int, RoleClass> role in UserManagementContoller.roleCollectionList)
                {
                    KeyValuePair<int, RoleClass> roleObj = role;
                    if (roleObj.Value.RoleName == roleStr)
                    {
                        showMessage(resManager.GetString("sameRoleMessage"));
                        return;
                    }
                }
                currentRole = roleCreateAction();
                userMgmCntrlr.SaveNewRole(currentRole, false);

            }
            else
            {

                // The entry whose key equals currentRole.RoleID is skipped, so a role may keep its
                // own name but not take another role's name.
                foreach (KeyValuePair<int, RoleClass> role in UserManagementContoller.roleCollectionList)
                {
                    KeyValuePair<int, RoleClass> roleObj = role;
                    if (roleObj.Value.RoleName == roleStr && currentRole.RoleID != roleObj.Key)
                    {
                        showMessage(resManager.GetString("sameRoleMessage"));
                        return;
                    }
                }
                updateRoleClass();
                userMgmCntrlr.SaveNewRole(currentRole, true);
            }

            // Runs after either save path, but not when validation or the duplicate check returned
            // early.
            fclsUsrMgmtForm.addRoleNodes();
        }

        /// <summary>
        /// Unlike enableControl(true), this leaves Edit and Delete visible while the inputs become
        /// editable.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
            txtBoxRoleName.Enabled = true;
            featuresListChkList.Enabled = true;
            txtBoxDesc.Enabled = true;
            selectChk.Enabled = true;
        }

        /// <summary>
        /// The role is removed only on Yes, and by ID through the parent form; this form's fields
        /// are left as they are.
        /// </summary>
        private void btnDelRole_Click(object sender, EventArgs e)
        {
            if (KryptonMessageBox.Show(resManager.GetString("deleteMessage"), resManager.GetString("deleteHeader"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                fclsUsrMgmtForm.deleteRole(currentRole.RoleID);
            }
        }
        #endregion
    }

}
