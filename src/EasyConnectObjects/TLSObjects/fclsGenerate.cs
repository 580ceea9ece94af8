/*
 * Collects certificate subject details and an optional key password for one channel and node,
 * checks them, and produces TLS certificate files for a device in a Sync folder and an External
 * folder under the application's openssl\Certificates directory. The Generate click runs
 * ValidateForm first, then writes the password, transformed, or an empty string into the parent's
 * PASSWORD parameter through the DeviceController. It then either copies existing common CA and DH
 * files or has Certificate create them, and calls Certificate.CreateCertFiles once per folder. The
 * parameters that come back are pushed into the certificates grid, leftover files are deleted, and
 * the dialog result is set. Channel, node, fileName, devid and deviceName are fixed in the
 * constructor and shape every path name.
 */
#region ---Using directives----

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;


using ICSharpCode.SharpZipLib.Zip;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
#endregion

namespace EasyConnect.EasyConnectObjects.TLSObjects
{
    public partial class fclsGenerate : Form
    {
        # region ---initalizaing the variables---

        /// <summary>
        /// Channel and node numbers as text. The constructor turns a null into "0", so the path
        /// building below never meets a null.
        /// </summary>
        string channelNo;
        string nodeNo;
        string protocolName;
        /// <summary>
        /// Certificate object that creates the files. Its Parameters are shown in dgvCertificates
        /// after generation.
        /// </summary>
        Certificate certificate;
        /// <summary>
        /// Key of the form "channel.node", for example "2.0". It is passed to CreateCertFiles and
        /// searched for in existing file paths by ValidateForm.
        /// </summary>
        string fileName;
        /// <summary>
        /// Grid owned by the caller that receives the changed and refreshed certificate parameters.
        /// </summary>
        DataGridView dgvCertificates;
        DeviceController devCntlr;
        /// <summary>
        /// Device ID obtained from the converter's element key. It is passed to every Certificate
        /// call.
        /// </summary>
        string devid;
        string deviceName = "";
        #endregion
        /// <summary>
        /// Object whose "PASSWORD" parameter is overwritten on each Generate, whether or not a
        /// password is chosen.
        /// </summary>
        GenericObject parent;

        #region ---Constructor----

        /// <summary>
        /// Example: chNo "2" and statnNo null give nodeNo "0" and fileName "2.0". The details check
        /// box starts checked and the password group starts disabled until chkBoxKey is ticked.
        /// </summary>
        public fclsGenerate(string chNo, string statnNo, string protocol, DataGridView dgvCert, Certificate cert, string device, DeviceController devCtlr, GenericObject Parent)
        {
            // Runs first, so the controls exist before the next lines set their Text, Checked and
            // Enabled.
            InitializeComponent();
            channelNo = chNo; nodeNo = statnNo;
            if (nodeNo == null) nodeNo = "0"; if (channelNo == null) channelNo = "0";
            protocolName = protocol;
            dgvCertificates = dgvCert;
            chkBoxDetails.Text = protocol + " Channel " + chNo + ".Node " + nodeNo;
            fileName = channelNo + "." + nodeNo;
            chkBoxDetails.Checked = true;
            certificate = cert;
            grpBoxKey.Enabled = false;
            deviceName = device;
            parent = Parent;
            devCntlr =devCtlr;
            // Needs devCtlr and its ConverterObj to be non-null, because they are dereferenced
            // right here.
            devid = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(devCntlr.ConverterObj.Elementkey);
            // Centers the dialog on its owner.
            CenterToParent();
        }
        #endregion

        #region ---Button----

        /// <summary>
        /// Closes without touching files or parameters. DialogResult is left unset here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Generate the Certificates to the respective path.
        /// Start the thread create the CSR File, and CRT File.
        /// </summary>        
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Declared outside the try block so that the catch handler can build the device folder
            // path that it deletes.
            string eeprom =""; 
            try
            {
                // All paths hang off StartupPath\openssl. Certificates holds the shared files, and
                // each device gets its own Sync and External subfolders named by deviceName.
                string location = System.Windows.Forms.Application.StartupPath + "\\" + @"openssl";
                 eeprom = location+@"\Certificates";
                string localSyncPath = location + @"\Certificates\" + deviceName + @"\Sync";
                string localExtPath = location + @"\Certificates\" + deviceName + @"\External";
                string opensslPath = location + @"\openssl.exe";
                string opensslConfig = location + @"\openssl.config";
                string dirStatement = Certificate.DIR_TLS_Cert(devid);
               
                // Per-channel names in Sync, for example ca_2.0.crt and dh1024_2.0.pem. External
                // uses the shared CA file name and an Ext_-prefixed DH name.
                string keyFileName = @"\ca_" + channelNo + "." + nodeNo + ".crt";
                string dhFileName = @"\dh1024_" + channelNo + "." + nodeNo + ".pem";
                string externalKeyFileName = @"\" + Certificate.FILENAME_COMMON_ca_crt;
                string externalDhFileName = @"\Ext_dh1024_" + channelNo + "." + nodeNo + ".pem";
                List<Parameter> lstParam = new List<Parameter>();

                #region ---validation and certificate creation--

                // Returns before any parameter or file changes when validation fails or the user
                // declines to overwrite. No progress form has been opened at that point.
                if (!ValidateForm()) return;

                // The PASSWORD parameter is written before any certificate file is produced.
                if (chkBoxKey.Checked)
                {
                   List<Parameter> modifyDep = new List<Parameter>();
                    Parameter param = (Parameter)parent.Parameters["PASSWORD"];
                    char[] originalChar = txtNewPasswd.Text.ToCharArray();
                    // Each password character is XORed with 201 and then encoded as UTF-16
                    // little-endian bytes in Base64. For example, 'a' (0x61) becomes 0xA8, giving
                    // bytes A8 00 and the text "qAA=".
                    int keyD = 201;
                    UnicodeEncoding UE = new UnicodeEncoding();
                    for (int i = 0; i < txtNewPasswd.Text.Length; i++)
                    {
                        originalChar[i] ^= Convert.ToChar(keyD);
                    }
                    byte[] doubleEncoded = UE.GetBytes(originalChar);
                    string encoded = Convert.ToBase64String(doubleEncoded);
                    // Stores the Base64 text as the parent's PASSWORD value. The dependency list
                    // that comes back is not used.
                    devCntlr.ModifyParameter(parent.Elementkey, param, encoded, out modifyDep, UpdateType.MODIFY);
                }
                else
                {
                    List<Parameter> modifyDep = new List<Parameter>();
                    Parameter param = (Parameter)parent.Parameters["PASSWORD"];
                    // With no key password chosen, the parameter is reset to an empty string.
                    devCntlr.ModifyParameter(parent.Elementkey, param, "", out modifyDep, UpdateType.MODIFY);
                }
                // Opens a progress form. Every path out of the try block, whether normal or
                // through the catch, closes it again.
                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                fclsPrgBar.UpdateProgress(Resource.Creatingthecertificationfiles, 10);
                #region--Certificate files-

                // Both the shared CA certificate and dh1024.pem must already be in the
                // Certificates folder to take the copy path. If either one is missing, the else
                // branch has them created.
                if (File.Exists(eeprom + @"\" + Certificate.FILENAME_COMMON_ca_crt) && File.Exists(eeprom + @"\dh1024.pem")) //Check and Copy the EEPROM Files
                {

                    ParamCertificateGeneration paramCert = new ParamCertificateGeneration(txtComonName.Text, cmbCountry.Text, txtState.Text, txtCity.Text, txtOrg.Text, txtEmail.Text);
                    fclsPrgBar.UpdateProgress(Resource.creatingthesynccertificationfiles, 30);

                    #region ---Sync Certificate---
                    //Sync Folder
                    if (!System.IO.Directory.Exists(localSyncPath))
                    {
                        System.IO.Directory.CreateDirectory(localSyncPath);
                    }
                    // The old per-channel files are deleted before copying. File.Copy is also
                    // given overwrite set to true.
                    if (File.Exists(localSyncPath + @"\ca_" + channelNo + "." + nodeNo + ".crt")) File.Delete(localSyncPath + @"\ca_" + channelNo + "." + nodeNo + ".crt");
                
                    File.Copy(eeprom + @"\" + Certificate.FILENAME_COMMON_ca_crt, localSyncPath + keyFileName,true);
                    if (File.Exists(localSyncPath + @"\dh1024_" + channelNo + "." + nodeNo + ".pem")) File.Delete(localSyncPath + @"\dh1024_" + channelNo + "." + nodeNo + ".pem");
                    File.Copy(eeprom + @"\dh1024.pem", localSyncPath + dhFileName,true);
                    // Creates the channel's certificate files in Sync using the copied CA file and
                    // the subject details. lstParam receives the parameters it produces.
                    certificate.CreateCertFiles(deviceName, fileName, out lstParam, localSyncPath, keyFileName, txtNewPasswd,devid,paramCert);
                    fclsPrgBar.UpdateProgress(Resource.creatingthesynccertificationfiles, 40);
                    #endregion

                    #region ---External Certificate---
                    //External Folder
                    if (!System.IO.Directory.Exists(localExtPath))
                    {
                        System.IO.Directory.CreateDirectory(localExtPath);
                    }
                    //Copy the files
                    if (File.Exists(localExtPath + @"\" + Certificate.FILENAME_COMMON_ca_crt)) File.Delete(localExtPath + @"\" + Certificate.FILENAME_COMMON_ca_crt);
                    File.Copy(eeprom + @"\" + Certificate.FILENAME_COMMON_ca_crt, localExtPath + externalKeyFileName, true);
                    if (File.Exists(localExtPath + @"\Ext_dh1024_" + channelNo + "." + nodeNo + ".pem")) File.Delete(localExtPath + @"\Ext_dh1024_" + channelNo + "." + nodeNo + ".pem");                   
                    File.Copy(eeprom + @"\dh1024.pem", localExtPath + externalDhFileName, true);
                    // The out argument replaces lstParam, so only the parameters from this
                    // External call reach the grid update below.
                    certificate.CreateCertFiles(deviceName, fileName, out lstParam, localExtPath, externalKeyFileName, txtNewPasswd,devid,paramCert);
                    #endregion

                }
                else //Generate the new Files
                {
                   
                    ParamCertificateGeneration paramCert = new ParamCertificateGeneration(txtComonName.Text, cmbCountry.Text, txtState.Text, txtCity.Text, txtOrg.Text, txtEmail.Text);
                    fclsPrgBar.UpdateProgress(Resource.Creatingthecertificationfiles, 50);
                    // Creates the common CA and DH files in each folder before the channel's
                    // certificate is built from them, in the order Sync, then External.
                    certificate.CreateCommonCertFiles(deviceName, localSyncPath, keyFileName, dhFileName, devid);
                    certificate.CreateCertFiles(deviceName, fileName, out lstParam, localSyncPath, keyFileName, txtNewPasswd,devid,paramCert);
                    certificate.CreateCommonCertFiles(deviceName, localExtPath, externalKeyFileName, externalDhFileName, devid);
                    certificate.CreateCertFiles(deviceName, fileName, out lstParam, localExtPath, externalKeyFileName, txtNewPasswd,devid,paramCert);
                }
                #endregion
                // Applies the changed dependency parameters to the grid first, and only then
                // redisplays all of the certificate's parameters.
                EasyConnect.Configuration.dgvParamFns.ModifyDependencyParameters(dgvCertificates, lstParam);
                fclsPrgBar.UpdateProgress(Resource.savingthefiles, 90);
                EasyConnect.Configuration.dgvParamFns.DisplayParameters(dgvCertificates, certificate.Parameters);
                fclsPrgBar.UpdateProgress(Resource.successfullycreatedcertificationfiles, 100);
                fclsPrgBar.CloseProgressBarForm();
                // On a modally shown form this closes the dialog only after the handler returns,
                // so the cleanup below still runs first.
                DialogResult = DialogResult.OK;
                #endregion
                #region--Clear the Files--
                // Only files directly inside the openssl folder are listed, not its subfolders.
                // Their .old and .pem files are deleted, matched without regard to case.
                string[] filesInEEProm = Directory.GetFiles(location);
                foreach (string fileInEEProm in filesInEEProm)
                {
                    if (Path.GetExtension(fileInEEProm).ToLower() == ".old" || Path.GetExtension(fileInEEProm).ToLower() == ".pem")
                        File.Delete(fileInEEProm);
                }


                // Certificate request (.csr) files are removed from both output folders once the
                // certificates exist.
                string[] filesInSync = Directory.GetFiles(localSyncPath);
                foreach (string fileInSync in filesInSync)
                {
                    if (Path.GetExtension(fileInSync).ToLower() == ".csr")
                        File.Delete(fileInSync);
                }

                string[] filesInExternal =  Directory.GetFiles(localExtPath);
                foreach (string fileInExternal in filesInExternal)
                {
                    if (Path.GetExtension(fileInExternal).ToLower() == ".csr")
                        File.Delete(fileInExternal);
                }

               // Deletes the device's folder under Certificates, together with everything below
               // it.
               if (Directory.Exists(eeprom + "\\" + deviceName))
	                {
                        Directory.Delete(eeprom + "\\" + deviceName,true);
		
	                }
		
              

                #endregion
            }
            catch (Exception excep)
            {
                // Any exception cancels the dialog, closes the progress form, removes the device
                // folder and shows the exception message.
                DialogResult = DialogResult.Cancel;
                fclsPrgBar.CloseProgressBarForm();
                if (Directory.Exists(eeprom + "\\" + deviceName))
                {
                    Directory.Delete(eeprom + "\\" + deviceName, true);

                }
                MessageBox.Show(excep.Message, Resource.error, MessageBoxButtons.OK);
            }
        }
        #endregion
        #region---CheckBox---

        /// <summary>
        /// Keeps the password fields usable only while the key option is ticked. ValidateForm and
        /// Generate read that same check box.
        /// </summary>
        private void chkBoxKey_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkBoxKey.Checked)
            {
                grpBoxKey.Enabled = true;
            }
            else
            {
                grpBoxKey.Enabled = false;
            }
        }
        #endregion

        #region---Functions---

        /// <summary>
        /// Checks run in order, and the first failure shows a message and returns false. The order
        /// is channel selection, password (only when chkBoxKey is ticked), common name, country,
        /// state, city, organization, then email. A true result can still depend on the user
        /// agreeing to overwrite existing files.
        /// </summary>
        private bool ValidateForm()
        {     
            // Allows 1 to 50 characters (or 1 to 255 for the password) taken from letters, digits,
            // whitespace and . _ $ # @ & ! ) - only. The later loops are stricter than these
            // patterns.
            Regex letters = new Regex("^[a-zA-Z0-9._$#@&!)\\s-]{1,50}$");
            Regex pswdletters = new Regex("^[a-zA-Z0-9._$#@&!)\\s-]{1,255}$");
            if (chkBoxDetails.Checked == false)
            {
                MessageBox.Show(Resource.pleaseselectthechanneltogeneratecertificate, "Certificate Generation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (chkBoxKey.Checked)
            {
                // Mismatch is checked before length, so "abc" against "abd" reports the mismatch,
                // not the short length.
                if (txtNewPasswd.Text != txtConfirmPasswd.Text)
                {
                    MessageBox.Show(Resource.passwordsdoesntmatch, Resource.passwordmismatch, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }                
                else if (txtNewPasswd.Text.Length <6 || txtNewPasswd.Text.Length >255)
                {
                    MessageBox.Show(Resource.passwordiseithertooshortorlong +"\n" + Resource.passwordlengthmustcontain6255characers, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else if (!pswdletters.IsMatch(txtNewPasswd.Text))
                {
                    MessageBox.Show(Resource.onlyspecialcharacterslikearesupported1 +"\n"+ Resource.pleaseprovideavalidpassword, Resource.invalidpassword, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Only a pattern failure clears both password boxes. The other password errors
                    // leave the text in place.
                    txtNewPasswd.Text = string.Empty;
                    txtConfirmPasswd.Text = string.Empty;
                    return false;
                }
                string passwordString = txtNewPasswd.Text;
                for (int i = 0; i < passwordString.Length;i++)
                {
                    char passwordChar;
                    passwordChar = passwordString[i];
                    // Rejects whitespace even though the pattern allows it. "ab cdef" passes the
                    // pattern but fails here.
                    if (Char.IsWhiteSpace(passwordChar))
                    {
                        MessageBox.Show(Resource.onlyspecialcharacterslikearesupported1 + "\n" + Resource.pleaseprovideavalidpassword, Resource.invalidpassword, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    
                }
            }

            //Common Name/ DNS
            if (string.IsNullOrEmpty(txtComonName.Text))
            {
                MessageBox.Show(Resource.pleaseenterthecommonname, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (txtComonName.Text.Length > 50)
            {
                MessageBox.Show(Resource.pleaseenterthecommonnamewith150characters, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!letters.IsMatch(txtComonName.Text))
            {
                // Clears the common name box only when the pattern fails.
                txtComonName.Text = string.Empty;
                MessageBox.Show(Resource.onlyspecialcharacterslikearesupported1 + "\n"+Resource.pleaseprovideavalidcommonname, Resource.invalidname, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string commonString = txtComonName.Text;
            for (int i = 0; i < commonString.Length; i++)
            {
                char commonChar;
                commonChar = commonString[i];
                // The common name may not contain whitespace, '$' or '#', even though the pattern
                // accepts them.
                if (Char.IsWhiteSpace(commonChar) || commonChar == '$' || commonChar=='#')
                {
                    MessageBox.Show(Resource.onlyspecialcharacterslikearesupported2 + "\n" + Resource.pleaseprovideavalidcommonname, Resource.invalidname, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

            }
            if (string.IsNullOrEmpty(cmbCountry.Text))
            {
                MessageBox.Show(Resource.pleaseenterthecountrycode, lblCountry.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (cmbCountry.Text.Trim().Length != 2)
            {
                MessageBox.Show(Resource.Thecountrycodeshouldbetwochars, lblCountry.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            string countryString = cmbCountry.Text;
            for (int i = 0; i < countryString.Length; i++)
            {
                char countryChar;
                countryChar = countryString[i];
                if(!Char.IsLetter(countryChar))
                {
                    MessageBox.Show(Resource.Thecountrycodeshouldbetwoalphabeticchars, lblCountry.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            if (string.IsNullOrEmpty(txtState.Text))
            {
                MessageBox.Show(Resource.pleaseenterthestateprovince, lblProvince.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(txtCity.Text))
            {
                MessageBox.Show(Resource.pleaseenterthecity, lblCity.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(txtOrg.Text))
            {
                MessageBox.Show(Resource.pleaseentertheorganization, lblOrganizn.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(txtEmail.Text))
            {
                MessageBox.Show(Resource.pleaseentertheemailaddress, lblEmail.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (!GeneralValidation.IsEmail(txtEmail.Text))
            {
                MessageBox.Show(Resource.pleaseenteravalidemailaddress, lblEmail.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                // Builds the device's Sync and External paths from Certificate.DIR_TLS_Cert, to
                // look for files left from an earlier generation of this channel.
                string dirStatement = Certificate.DIR_TLS_Cert(devid);
               string localSyncPath = dirStatement + deviceName+"\\Sync\\";
                string localExternalPath = dirStatement + deviceName +"\\External\\";

                if (Directory.Exists(localSyncPath))
                {
                    string[] filesInSyncFolder = Directory.GetFiles(localSyncPath);
                    foreach (string fileInSyncFolder in filesInSyncFolder)
                    {
                        // A substring match on the full path. For example, fileName "2.0" matches
                        // ...\ca_2.0.crt. The first match asks whether to overwrite, and the
                        // answer is returned at once, so the External folder is examined only when
                        // nothing in Sync matches.
                        if (fileInSyncFolder.Contains(fileName))
                        {
                            if (MessageBox.Show(Resource.doyouwanttooverwritefilesexistintheeasyconnectfolder, Resource.overwrite, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                     }
                }

                if (Directory.Exists(localExternalPath))
                {
                    string[] filesInExtFolder = Directory.GetFiles(localExternalPath);
                    foreach(string fileInExtFolder in filesInExtFolder)
                    {
                        if (fileInExtFolder.Contains(fileName))
                        {
                            if (MessageBox.Show(Resource.doyouwanttooverwritefilesexistintheeasyconnectfolder, Resource.overwrite, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    
                }
				// Reached when no matching file exists in either folder, so generation goes ahead
				// without asking.
				return true;
            }
           
        }
        #endregion
    }
}
