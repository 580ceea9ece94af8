/*
 * Creates, imports, exports and deletes a converter's TLS certificate files by running the
 * openssl.exe found in the application's openssl folder. CreateCommonCertFiles must run first: it
 * writes openssl.config and creates or reuses the common CA key, CA certificate and DH parameters.
 * CreateCertFiles then edits that config again and signs a per-device request with the common CA.
 * Files are staged under openssl\Certificates and copied into the project's per-device TLS folder
 * (DIR_TLS_Cert), split into Sync and External subfolders, while the four Parameters rows show the
 * loaded file names.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Xml.XPath;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GeneralForms;
using EasyConnect.DBManagement;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Schema;
using log4net;

namespace EasyConnect.EasyConnectObjects.TLSObjects
{
    /// <summary>
    /// This class represents the information of the Certificates for a HTPS/WSS Server
    /// The common certificate (certificate and privatekey certificate) , creating certificates for each device
    /// </summary> 
   public class Certificate : GenericObject
    {
        #region ConstantValues

        //Certificate constants
        private const string COUNTRY_NAME = "IN";
        /// <summary>
        /// Together with COUNTRY_NAME, these subject values go into openssl.config for the common
        /// CA and for every non-External device certificate; External certificates take theirs from
        /// ParamCertificateGeneration.
        /// </summary>
        private const string STATE = "SampleState";
        private const string LOCALITY = "SampleCity";
        private const string ORGANIZATION = "Obmelin";
        private const string EMAIL = "support@vendor.example";
        /// <summary>
        /// Passphrase of the common CA key, passed to openssl through the environment variable
        /// named by KEY_PASSWORD_ENV both when the CA is created (-passout) and when device
        /// requests are signed (-passin), so both steps must use the same value or signing fails.
        /// </summary>
        private const string CA_KEY_PASSWORD = "YOUR_CA_KEY_PASSWORD";
        private const string KEY_PASSWORD_ENV = "CERT_KEY_PASSWORD";
        /// <summary>
        /// Names of the common files in openssl\Certificates; the openssl command lines below spell
        /// the CA certificate and key paths out literally, so renaming one of these constants means
        /// changing those arguments too.
        /// </summary>
        public const string FILENAME_COMMON_ca_crt = "ObmelinCA.crt";
        public const string FILENAME_COMMON_ca_key = "ca.key";
        public const string FILENAME_COMMON_ca_csr = "ca.csr";
        public const string FILENAME_COMMON_dh1024_pem = "dh1024.pem";
        //Certificate config parameters constants.
        public const string CONFIG_commonName = "commonName";
        public const string CONFIG_countryName = "countryName";
        public const string CONFIG_stateOrProvinceName = "stateOrProvinceName";
        public const string CONFIG_localityName = "localityName";
        public const string CONFIG_organizationName = "0.organizationName";
        public const string CONFIG_emailAddress = "emailAddress";

        #endregion
        
        #region PrivateMembers
        /// <summary>
        /// Table containing rowIndex of each parameter
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Supplies the converter whose name, cut before " :", names the certificate folders, and
        /// the DevID read by LoadTLSCredentials; only the DeviceController constructor sets it.
        /// </summary>
        private DeviceController devCtlr;

        

        #endregion

        /// <summary>
        /// InitRowColIndexTable must run before InitializeParameters, which reads row indices from
        /// the table and would throw KeyNotFoundException otherwise. devCtlr stays null here, so
        /// Reset and LoadTLSCredentials, which read devCtlr, throw NullReferenceException on an
        /// instance built this way.
        /// </summary>
        public Certificate()
        {
            this.ElementType = ElementType.Certificate;            
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Only stores the controller; unlike the parameterless constructor it calls neither
        /// InitRowColIndexTable nor InitializeParameters.
        /// </summary>
        public Certificate(DeviceController dev)
        {
            this.devCtlr = dev;
        }
        #region ResetParameters
        /// <summary>
        /// REMOVE and MODIFY both delete the converter's staging folder under openssl\Certificates;
        /// REMOVE also deletes the common CA certificate and key, but leaves dh1024.pem. Other
        /// modes do nothing.
        /// </summary>
        public void Reset(UpdateType mode)
        {
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates\\";
            if (mode == UpdateType.REMOVE || mode == UpdateType.MODIFY)
            {
                // Without a converter there is no folder name, so the per-converter delete is
                // skipped.
                if (devCtlr.ConverterObj != null)
                {
                    string converterName = devCtlr.ConverterObj.GetDisplayName();
                    // The folder name is the display name cut before " :", e.g. "Conv1 : Port2"
                    // gives "Conv1"; a name without " :" makes IndexOf return -1 and Substring
                    // throw ArgumentOutOfRangeException.
                    converterName = converterName.Substring(0, converterName.IndexOf(" :"));
                    string dirName = dirCertificates + converterName + "\\";
                    if (System.IO.Directory.Exists(dirName))
                    {
                        // A failed delete is swallowed, so in REMOVE mode the common CA files
                        // below are still deleted.
                        try
                        {
                            Directory.Delete(dirName, true);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            if (mode == UpdateType.REMOVE)
            {
                if (File.Exists(dirCertificates + FILENAME_COMMON_ca_crt))
                    File.Delete(dirCertificates + FILENAME_COMMON_ca_crt);
                if (File.Exists(dirCertificates + FILENAME_COMMON_ca_key))
                    File.Delete(dirCertificates + FILENAME_COMMON_ca_key);                    
            }
        }
        /// <summary>
        /// Deletes each file whose full path contains filename from every immediate subfolder of
        /// the converter's staging folder (files directly inside it are kept) and from the Sync and
        /// External folders in the device's TLS directory. The test is a substring match on the
        /// whole path, so a filename that also occurs in a folder name matches every file in that
        /// folder. ConverterObj is not null-checked here.
        /// </summary>
        public void Reset(string filename, string devid)
        {
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates\\";
            
            string converterName = devCtlr.ConverterObj.GetDisplayName();

            // Same cut as in Reset(UpdateType): no " :" in the name throws
            // ArgumentOutOfRangeException.
            converterName = converterName.Substring(0, converterName.IndexOf(" :"));


            string convCertDir = dirCertificates + converterName;
            string[] directories, files;
            if (Directory.Exists(convCertDir))
            {
                directories = Directory.GetDirectories(convCertDir);

                foreach (string dir in directories)
                {
                    files = Directory.GetFiles(dir);
                    foreach (string certFile in files)
                    {
                        if (certFile.Contains(filename))
                        {
                            File.Delete(certFile);
                        }
                    }
                }
            }
            // DIR_TLS_Cert already ends in a backslash, so the converter name is appended
            // directly.
            string dirConverter = DIR_TLS_Cert(devid);
            string Synccertdir = dirConverter + converterName + "\\Sync\\";
            string Externalcertdir = dirConverter + converterName + "\\External\\";
            if (Directory.Exists(Synccertdir))
            {
                files = Directory.GetFiles(Synccertdir);
                foreach (string certFile in files)
                {
                    if (certFile.Contains(filename))
                    {
                        File.Delete(certFile);
                    }

                }
            }
            if (Directory.Exists(Externalcertdir))
            {
                files = Directory.GetFiles(Externalcertdir);
                foreach (string certFile in files)
                {
                    if (certFile.Contains(filename))
                    {
                        File.Delete(certFile);
                    }

                }
            }
        }

        /// <summary>
        /// Empties the converter's External folder in the device's TLS directory; the folder itself
        /// and the Sync files stay.
        /// </summary>
        public void Reset(string devid)
        {
            string dir = DIR_TLS_Cert(devid);
            string converterName = devCtlr.ConverterObj.GetDisplayName();
            converterName = converterName.Substring(0, converterName.IndexOf(" :"));
            string certDir = dir + converterName + "\\External\\";
            if (Directory.Exists(certDir))
            {
                string[] files = Directory.GetFiles(certDir);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            
        }
        #endregion
        #region Virtual functions overridden

        /// <summary>
        /// Fixes the grid row of each parameter: Certificate 0, Privatekey 1, CA 2, DHParameters 3.
        /// The keys must match those used in InitializeParameters.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("Certificate", index++);
            rowColIndexTable.Add("Privatekey", index++);
            rowColIndexTable.Add("CA", index++);
            rowColIndexTable.Add("DHParameters", index++);
        }

        /// <summary>
        /// This function is implemented in derived classes which will initialize the memeber <c>Parameters</c>
        /// </summary>
        public override void InitializeParameters()
        {
            //Common Certificates
            Parameter param = new Parameter();
            // Each row starts as an editable text box showing "(Not Loaded)" until CreateCertFiles
            // or ImportCertFiles writes a file name into CellValue; those methods look up the same
            // four keys, so renaming one here breaks them.
            param.Key = "Certificate";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.RowColIndex = rowColIndexTable["Certificate"];
            param.IsHeading = false;
            param.HeaderText = "Certificate";
            param.CellValue = "(Not Loaded)";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Privatekey";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.RowColIndex = rowColIndexTable["Privatekey"];
            param.IsHeading = false;
            param.HeaderText = "Private key";
            param.CellValue = "(Not Loaded)";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CA";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.RowColIndex = rowColIndexTable["CA"];
            param.IsHeading = false;
            param.HeaderText = "CA";
            param.CellValue = "(Not Loaded)";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DHParameters";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.RowColIndex = rowColIndexTable["DHParameters"];
            param.IsHeading = false;
            param.HeaderText = "DH Parameters";
            param.CellValue = "(Not Loaded)";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Modifies a parameter based on the user input value
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // No other parameter depends on these rows, so the changed list stays empty and the
            // method always returns true; CellValue gets the display form while XmlInnerText keeps
            // the raw input.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
        #endregion

        #region Create Certificates
        /// <summary>
        /// To Create the common ca.crt and dh1024.pem files
        /// </summary>        
        public void CreateCommonCertFiles(string deviceName, string dir, string caCert, string DHParam, string devid)
        {
            // openssl runs with appDir as its working directory, so the arguments below use paths
            // such as Certificates//ca.key relative to it.
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates";
            string configFilePath = appDir + "\\openssl.config";
            string exePath = appDir + "\\openssl.exe";

            //Delete the Directory "CA" if exists.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            // dir is empty after this, which is why the DH copies below can use File.Copy without
            // overwrite.
            Directory.CreateDirectory(dir);

            //Copy the sampleOpenssl.config to openssl.config for modifying the config parameters
            File.Copy(appDir + "\\sampleOpenssl.config", configFilePath, true);

            //Modify the general parameters in the config file.
            string[] lines = File.ReadAllLines(configFilePath);
            // Only the subject entries after the [ root_ca_distinguished_name ] header are
            // rewritten: indexCommonConfig stays 0 until that header is seen, and the loop stops
            // at [ usr_cert ]. A header on the very first line would leave indexCommonConfig at 0,
            // so nothing would be rewritten.
            int indexCommonConfig = 0;
            int indx;
            for (indx = 0; indx < lines.Length; indx++)
            {
                string line = Convert.ToString(lines.GetValue(indx));

                if (line.Contains("[ root_ca_distinguished_name ]"))
                    indexCommonConfig = indx;

                if (line.StartsWith("[ usr_cert ]"))
                {
                    break;
                }

                if (indexCommonConfig > 0)
                {
                    if (line.StartsWith("commonName = "))
                    {
                        // The CA's common name is fixed here; device certificates get theirs in
                        // CreateCertFiles.
                        lines.SetValue("commonName = " + "ObmelinCA", indx);
                    }
                    if (line.StartsWith("countryName = "))
                    {
                        lines.SetValue("countryName = " + COUNTRY_NAME, indx);
                    }
                    if (line.StartsWith("stateOrProvinceName = "))
                    {
                        lines.SetValue("stateOrProvinceName = " + STATE, indx);
                    }
                    if (line.StartsWith("localityName = "))
                    {
                        lines.SetValue("localityName = " + LOCALITY, indx);
                    }
                    if (line.StartsWith("0.organizationName = "))
                    {
                        lines.SetValue("0.organizationName = " + ORGANIZATION, indx);
                    }
                    if (line.StartsWith("emailAddress = "))
                    {
                        lines.SetValue("emailAddress = " + EMAIL, indx);
                    }
                }
                
            }
            // CreateCertFiles reads and edits this written config again, so this method must have
            // run before it.
            File.WriteAllLines(configFilePath, lines);
            ProcessStartInfo info;
            Process process;
            // An existing CA in openssl\Certificates is reused, so every device certificate is
            // signed by the same CA; a new self-signed one is generated only when the certificate
            // is absent. The key must sit beside the certificate, or the key copy throws
            // FileNotFoundException.
            if (File.Exists(dirCertificates + "\\" + FILENAME_COMMON_ca_crt))
            {
                // caCert is appended to dir with no separator, so it must begin with one (e.g.
                // \ca_X.crt); CreateCertFiles strips that first character when writing the config
                // path.
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_crt, dir + caCert, true);
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_key, dir + "\\" + FILENAME_COMMON_ca_key, true);

            }
            else
            {
                // The progress bar shows 30 here and 60 before DH generation.
                fclsPrgBar.UpdateProgress(Resource.creatingthefiles + " " + FILENAME_COMMON_ca_key + " " + Resource.and + " " + caCert, 30);
                info = new ProcessStartInfo();
                info.FileName = exePath;
                info.CreateNoWindow = true;
                // -days decides the expiry of the CA, which is 3650 days as of now. The CA key
                // passphrase goes through the environment, as the device key password does.
                info.UseShellExecute = false;
                // UseShellExecute must stay false, because Process.Start rejects custom
                // environment variables otherwise.
                info.EnvironmentVariables[KEY_PASSWORD_ENV] = CA_KEY_PASSWORD;
                // req -x509 writes a self-signed certificate and its encrypted key in one step;
                // these literal names must equal FILENAME_COMMON_ca_key and
                // FILENAME_COMMON_ca_crt, because the copies below read the files through those
                // constants.
                info.Arguments = "req -days 3650 -new -passout env:" + KEY_PASSWORD_ENV + " -x509 -keyout Certificates//ca.key -out " +
                    "Certificates//ObmelinCA.crt" + " -config  openssl.config";
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.WorkingDirectory = appDir;
                process = Process.Start(info);
                process.WaitForExit();
                // A non-zero exit code means openssl failed; throwing here stops the copies below,
                // which would fail on missing files.
                if (process.ExitCode != 0)
                    throw new Exception(Resource.failedtocreatethefiles + " " + FILENAME_COMMON_ca_key + " " + Resource.and + " " + FILENAME_COMMON_ca_crt);
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_crt, dir + caCert, true);
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_key, dir + "\\" + FILENAME_COMMON_ca_key, true);
            }
            // DH parameters are also reused when present; generating 1024-bit parameters can take
            // minutes, hence the progress message.
            if (File.Exists(dirCertificates + "\\" + FILENAME_COMMON_dh1024_pem))
            {
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_dh1024_pem, dir + DHParam);
            }
            else
            {
                fclsPrgBar.UpdateProgress(Resource.creatingthefile + " " + DHParam + " " + Resource.thismaytakeafewminutes, 60);
                info = new ProcessStartInfo();
                info.FileName = exePath;
                info.Arguments = "dhparam -out Certificates//dh1024.pem 1024";
                info.CreateNoWindow = true;
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.WorkingDirectory = appDir;
                process = Process.Start(info);
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new Exception(Resource.failedtocreatethefile + " " + DHParam);
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_dh1024_pem, dir + DHParam);
            }
            // Mirrors the common CA key, CA certificate and DH file into the device's TLS folder,
            // overwriting; all three exist by now from the steps above.
            string certDir = DIR_TLS_Cert(devid);

            if (!Directory.Exists(certDir))
            {
                Directory.CreateDirectory(certDir);
            }

            File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_key, certDir + "\\" + FILENAME_COMMON_ca_key, true);

            File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_crt, certDir + "\\" + FILENAME_COMMON_ca_crt, true);

            File.Copy(dirCertificates + "\\" + FILENAME_COMMON_dh1024_pem, certDir + "\\" + FILENAME_COMMON_dh1024_pem, true);

            // Keeps a copy of the edited config in the project's Certificates\openssl folder.
            string opensslDir = DIR_Certificates() + "\\" + "openssl";
            if (!Directory.Exists(opensslDir))
            {
                Directory.CreateDirectory(opensslDir);
            }

            File.Copy(configFilePath, opensslDir + "\\openssl.config", true);


        }
        /// <summary>
        /// Creates Certificate for Each device based on the parameters
        /// </summary>
        public void CreateCertFiles(string deviceName, string FILENAME, out List<Parameter> changedParamList, string dir, string caCert, TextBox passwd, string devid, ParamCertificateGeneration paramCert)
        {
            // Resets the CA database in dir, points the config's CA_default section at dir and
            // sets the subject, creates a key and request, signs it with the common CA, deletes
            // openssl's by-products and copies dir into the device's TLS folder. It needs
            // openssl.config and the common CA files from CreateCommonCertFiles.
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates";
            string exePath = appDir + "\\openssl.exe";
            string configFilePath = appDir + "\\openssl.config";
            string certdir = dir;
            //Paths relative to the openssl directory, for the command line and the config file
            string relativeDir = certdir.Substring(appDir.Length + 1);
            string configDir = relativeDir.Replace("\\", "/");
            changedParamList = new List<Parameter>();

            // For FILENAME X the names are certificate_X, pvtkey_X, ca_X and dh1024_X.
            string certName = "certificate_" + FILENAME;
            string keyName = "pvtkey_" + FILENAME;
            string caName = "ca_" + FILENAME;
            string dhName = "dh1024_" + FILENAME;
            // An External dir prefixes certificate and key with Ext_ and leaves the grid rows
            // alone, so changedParamList comes back empty; any other dir writes the four names
            // into the rows and reports them as changed.
            if (configDir.Contains("External"))
            {
                certName = "Ext_" + certName;
                keyName = "Ext_" + keyName;
            }
            else
            {
                ((Parameter)this.Parameters["Certificate"]).CellValue = certName;
                ((Parameter)this.Parameters["Privatekey"]).CellValue = keyName;
                ((Parameter)this.Parameters["CA"]).CellValue = caName;
                ((Parameter)this.Parameters["DHParameters"]).CellValue = dhName;
                changedParamList.Add(((Parameter)this.Parameters["Certificate"]));
                changedParamList.Add(((Parameter)this.Parameters["Privatekey"]));
                changedParamList.Add(((Parameter)this.Parameters["CA"]));
                changedParamList.Add(((Parameter)this.Parameters["DHParameters"]));
            }

            // Fresh index.txt and serial from the start templates give every run a new, empty CA
            // database in dir, so earlier signings there are forgotten and the serial restarts
            // from the template.
            File.Copy(appDir + "\\index.txt.start", certdir + "\\index.txt", true);
            File.Copy(appDir + "\\serial.start", certdir + "\\serial", true);
            // The config's private_key entry is redirected into dir below, so the CA key must be
            // present there.
            if (!File.Exists(certdir + "\\" + FILENAME_COMMON_ca_key))
            {
                File.Copy(dirCertificates + "\\" + FILENAME_COMMON_ca_key, certdir + "\\" + FILENAME_COMMON_ca_key, true);
            }

            //Point the CA section to the device directory and set the distinguished name.
            string[] lines = File.ReadAllLines(configFilePath);
            // One loop does two edits: after [ CA_default ], lines starting with dir, certificate,
            // private_key, serial or database are redirected into configDir, and after [
            // root_ca_distinguished_name ] the subject entries are replaced, stopping at [
            // usr_cert ]. Matching is by prefix, so any other line in that range beginning with
            // one of those words is rewritten too. The keys stay in place, so a later call can
            // edit the file again.
            int indexCaDefault = 0;
            int indexCommonConfig = 0;
            for (int indx = 0; indx < lines.Length; indx++)
            {
                string line = lines[indx];

                if (line.StartsWith("[ CA_default ]"))
                    indexCaDefault = indx;

                if (indexCaDefault > 0)
                {
                    // dir = . makes $dir the working directory appDir, so the entries below
                    // resolve to paths such as ./Certificates/Conv1/Sync/serial.
                    if (line.StartsWith("dir"))
                        lines[indx] = "dir = .";
                    // Remove(0, 1) drops the leading separator of caCert, e.g. \ca_X.crt becomes
                    // ca_X.crt.
                    if (line.StartsWith("certificate"))
                        lines[indx] = "certificate = $dir/" + configDir + "/" + caCert.Remove(0, 1);
                    if (line.StartsWith("private_key"))
                        lines[indx] = "private_key  = $dir/" + configDir + "/" + FILENAME_COMMON_ca_key;
                    if (line.StartsWith("serial"))
                        lines[indx] = "serial   = $dir/" + configDir + "/serial";
                    if (line.StartsWith("database"))
                        lines[indx] = "database   = $dir/" + configDir + "/index.txt";
                }

                if (line.Contains("[ root_ca_distinguished_name ]"))
                    indexCommonConfig = indx;

                if (line.StartsWith("[ usr_cert ]"))
                {
                    break;
                }

                if (indexCommonConfig > 0)
                {
                    // isExternal is true only in the External branch, where certName got the Ext_
                    // prefix; such certificates take their subject from paramCert, the others use
                    // the built-in values with the certificate file name as common name.
                    bool isExternal = certName.Contains("Ext_certificate");
                    if (line.StartsWith("commonName = "))
                        lines[indx] = "commonName = " + (isExternal ? paramCert.commonName : certName);
                    if (line.StartsWith("countryName = "))
                        lines[indx] = "countryName = " + (isExternal ? paramCert.countryCode : COUNTRY_NAME);
                    if (line.StartsWith("stateOrProvinceName = "))
                        lines[indx] = "stateOrProvinceName = " + (isExternal ? paramCert.state : STATE);
                    if (line.StartsWith("localityName = "))
                        lines[indx] = "localityName = " + (isExternal ? paramCert.city : LOCALITY);
                    if (line.StartsWith("0.organizationName = "))
                        lines[indx] = "0.organizationName = " + (isExternal ? paramCert.organization : ORGANIZATION);
                    if (line.StartsWith("emailAddress = "))
                        lines[indx] = "emailAddress = " + (isExternal ? paramCert.emailId : EMAIL);
                }
            }
            File.WriteAllLines(configFilePath, lines);

            // Paths relative to appDir, matching the WorkingDirectory set below.
            string keyFile = relativeDir + "\\" + keyName + ".key";
            string csrFile = relativeDir + "\\" + certName + ".csr";

            //Create the private key and the certificate request
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = exePath;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            // An enabled password box produces a key encrypted with its text, passed through the
            // environment, which needs UseShellExecute false; otherwise -nodes writes the key
            // unencrypted.
            if (passwd.Enabled)
            {
                info.UseShellExecute = false;
                info.EnvironmentVariables[KEY_PASSWORD_ENV] = passwd.Text;
                info.Arguments = "req -days 3650 -new -passout env:" + KEY_PASSWORD_ENV + " -keyout " + keyFile + " -out " + csrFile + " -config openssl.config";
            }
            else
            {
                info.Arguments = "req -days 3650 -nodes -new -keyout " + keyFile + " -out " + csrFile + " -config openssl.config";
            }
            info.WorkingDirectory = appDir;
            Process process = Process.Start(info);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefiles + " " + keyName + ".key " + Resource.and + " " + certName + ".crt");

            //Sign the certificate request with the common CA
            info = new ProcessStartInfo();
            info.FileName = exePath;
            info.ErrorDialog = true;
            info.UseShellExecute = false;
            info.EnvironmentVariables[KEY_PASSWORD_ENV] = CA_KEY_PASSWORD;
            info.Arguments = "ca -passin env:" + KEY_PASSWORD_ENV + " -batch -config openssl.config -policy policy_anything -days 3650 -out " +
                relativeDir + "\\" + certName + ".crt -infiles " + csrFile;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.WorkingDirectory = appDir;
            process = Process.Start(info);
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(Resource.failedtocreatethefilesof + " " + certName);

            //Remove the intermediate files
            foreach (string file in Directory.GetFiles(certdir))
            {
                string extension = Path.GetExtension(file).ToLower();
                if (extension == ".old" || extension == ".csr" || extension == ".attr")
                    File.Delete(file);
            }

            string certDir = DIR_TLS_Cert(devid);
            if (!Directory.Exists(certDir))
            {
                Directory.CreateDirectory(certDir);
            }

            // Copies every remaining file in dir to deviceName\External or deviceName\Sync under
            // the device's TLS folder, chosen by which word dir's path contains; a path with
            // neither word copies nothing, and one with both copies to both.
            foreach (string file in Directory.GetFiles(certdir))
            {
                if (certdir.Contains("External"))
                {
                    if (!Directory.Exists(certDir + deviceName + "\\External"))
                        Directory.CreateDirectory(certDir + deviceName + "\\External");
                    File.Copy(file, certDir + deviceName + "\\External\\" + Path.GetFileName(file), true);
                }
                if (certdir.Contains("Sync"))
                {
                    if (!Directory.Exists(certDir + deviceName + "\\Sync"))
                        Directory.CreateDirectory(certDir + deviceName + "\\Sync");
                    File.Copy(file, certDir + deviceName + "\\Sync\\" + Path.GetFileName(file), true);
                }
            }
        }
        /// <summary>
        /// Export the selected device certificate files to selected Folder
        /// </summary>
        public void ExportCertFiles(string saveToDir,  string Filename, string devid, string deviceName)
        {
            // Copies from the device's External TLS folder into saveToDir the common CA
            // certificate (matched by the name stem of FILENAME_COMMON_ca_crt) and the Ext_ key,
            // DH and certificate files for Filename, overwriting same-named files. If the External
            // folder is missing nothing is copied; saveToDir must already exist.
            string certDir = DIR_TLS_Cert(devid);
            if (Directory.Exists(certDir + deviceName + "\\"+ "External\\"))
            {
                string[] files = Directory.GetFiles(certDir + deviceName + "\\" + "External\\");
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Contains("ObmelinCA"))
                        File.Copy(files[i], saveToDir + "\\" + Path.GetFileName(files[i]), true);
                    if (files[i].Contains("Ext_pvtkey_" + Filename + ".key"))
                        File.Copy(files[i], saveToDir + "\\" + Path.GetFileName(files[i]), true);
                    if (files[i].Contains("Ext_dh1024_" + Filename + ".pem"))
                        File.Copy(files[i], saveToDir + "\\" + Path.GetFileName(files[i]), true);
                    if (files[i].Contains("Ext_certificate_" + Filename + ".crt"))
                        File.Copy(files[i], saveToDir + "\\" + Path.GetFileName(files[i]), true);
                }
            }
            
        }
        /// <summary>
        /// Import the certificate files from selected Folder
        /// </summary>
        public void ImportCertFiles(List<string> filepaths, string Filename, string devid, string deviceName, out List<Parameter> changedParamList)
        {
            // filepaths is read by position: 0 CA certificate, 1 device certificate, 2 private
            // key, 3 DH parameters. Entries past index 3 and paths that do not exist are skipped.
            // Each file is stored under its fixed name for Filename, e.g. ca_X.crt, while the grid
            // row shows the original file name.
            string path = "";
            string certDir = DIR_TLS_Cert(devid);
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates";
            // Staging folder for the import; files already in it are also copied to the project
            // below.
            string dirConverter = dirCertificates + "\\" + deviceName + "\\Sync";
            changedParamList = new List<Parameter>();
           

            if (!Directory.Exists(dirConverter))
                Directory.CreateDirectory(dirConverter);
            path = dirConverter + "\\";
            int line = 0;
            for (line = 0; line < filepaths.Count; line++)
            {
                switch (line)
                {
                    case 0:
                        if (System.IO.File.Exists(filepaths[line]))
                        {
                            System.IO.File.Copy(filepaths[line], path + "ca_" + Filename + ".crt", true);
                            ((Parameter)this.Parameters["CA"]).CellValue = Path.GetFileName(filepaths[line]);
                            changedParamList.Add(((Parameter)this.Parameters["CA"]));
                        }
                        break;
                    case 1:
                        if (System.IO.File.Exists(filepaths[line]))
                        {
                            System.IO.File.Copy(filepaths[line], path + "certificate_" + Filename + ".crt", true);
                            ((Parameter)this.Parameters["Certificate"]).CellValue = Path.GetFileName(filepaths[line]);
                            changedParamList.Add(((Parameter)this.Parameters["Certificate"]));
                        }
                        break;
                    case 2:
                        if (System.IO.File.Exists(filepaths[line]))
                        {
                            System.IO.File.Copy(filepaths[line], path + "pvtkey_" + Filename + ".key", true);
                            ((Parameter)this.Parameters["Privatekey"]).CellValue = Path.GetFileName(filepaths[line]);
                            changedParamList.Add(((Parameter)this.Parameters["Privatekey"]));
                        }
                        break;
                    case 3:
                        if (System.IO.File.Exists(filepaths[line]))
                        {
                            System.IO.File.Copy(filepaths[line], path + "dh1024_" + Filename + ".pem", true);
                            ((Parameter)this.Parameters["DHParameters"]).CellValue = Path.GetFileName(filepaths[line]);
                            changedParamList.Add(((Parameter)this.Parameters["DHParameters"]));
                        }
                        break;
                }
            }
            // Each staged file goes to deviceName\Sync in the device's TLS folder; dirConverter
            // always ends in Sync, so the check passes for every file.
            string[] files = Directory.GetFiles(dirConverter);
            foreach (string file in files)
            {
                if (dirConverter.Contains("Sync"))
                {
                    if (!Directory.Exists(certDir + deviceName + "\\" + "Sync"))
                        Directory.CreateDirectory(certDir + deviceName + "\\" + "Sync");
                    File.Copy(file, certDir + deviceName + "\\" + "Sync\\" + Path.GetFileName(file), true);
                }
            }
            // Deletes the whole staging folder for deviceName, including any External subfolder,
            // after the copies.
            if (Directory.Exists(dirCertificates + "\\" + deviceName))
                Directory.Delete(dirCertificates + "\\" + deviceName, true);
        }
        /// <summary>
        /// To Save the Selected Device Certificates to TLS_Certificates directory
        /// </summary>
        /// <param name="devid"></param>
        /// <param name="devName"></param>
        public void SaveTLSCertificate(string devid, string devName)
        {
            // Replaces the device's TLS Sync and External folders with the staged ones from
            // openssl\Certificates\devName. A folder is replaced only when both the staged folder
            // and the project folder already exist. A failed delete is caught and ignored, after
            // which the files are copied over the old ones.
            string certDir = DIR_TLS_Cert(devid);
            string appDir = Application.StartupPath + "\\openssl";
            string dirCertificates = appDir + "\\Certificates";
            string synDir = "\\" + devName + "\\Sync\\";
            string externalDir = "\\" + devName + "\\External\\";
            Exception ex;
            if (Directory.Exists(dirCertificates + synDir))
            {
                if (Directory.Exists(dirCertificates + synDir))
                {
                    if (Directory.Exists(certDir + synDir))
                    {
                        try
                        {
                            Directory.Delete(certDir + synDir, true);
                        }
                        catch (Exception funcEx)
                        {
                            ex = funcEx;
                        }
                        // If the delete failed and the folder is still there, CreateDirectory does
                        // nothing, and the copies overwrite same-named files.
                        Directory.CreateDirectory(certDir + synDir);
                        string[] files_Sync_Directory = Directory.GetFiles(dirCertificates + synDir);
                        foreach (string file in files_Sync_Directory)
                        {
                            File.Copy(file, certDir + synDir + Path.GetFileName(file), true);

                        }
                    }
                }
            }
            if (Directory.Exists(dirCertificates + externalDir))
            {
                if (Directory.Exists(dirCertificates + externalDir))
                {
                    if (Directory.Exists(certDir + externalDir))
                    {
                        try
                        {
                            Directory.Delete(certDir + externalDir, true);
                        }
                        catch (Exception funcEx)
                        {
                            ex = funcEx;
                        }
                        Directory.CreateDirectory(certDir + externalDir);
                        string[] files_External_Directory = Directory.GetFiles(dirCertificates + externalDir);
                        foreach (string file in files_External_Directory)
                        {
                            File.Copy(file, certDir + externalDir + Path.GetFileName(file), true);

                        }
                    }
                }
            }

        }

        #endregion

        #region Load Certificates

        /// <summary>
        /// Loads the device specific TLS cerificates 
        /// </summary>

        public void LoadTLSCredentials()
        {
            // Copies the common CA files from the project back into openssl\Certificates, so later
            // certificate creation reuses that CA instead of generating a new one. Here the folder
            // name is ConverterObj.Name cut before " :", not GetDisplayName as in the other
            // methods.
            string appDir = Application.StartupPath + "\\openssl";
            string converterName = devCtlr.ConverterObj.Name;
            converterName = converterName.Substring(0, converterName.IndexOf(" :"));

            // Nothing is loaded unless both the Sync and the External TLS folders exist.
            if (!Directory.Exists(Certificate.DIR_TLS_Cert(devCtlr.DevID) + converterName + "\\Sync")
                || !Directory.Exists(Certificate.DIR_TLS_Cert(devCtlr.DevID) + converterName + "\\External"))
            {
                return;
            }

            string[] files;
            string file;

            files = Directory.GetFiles(Certificate.DIR_TLS_Cert(devCtlr.DevID) + converterName + "\\External");
            for (int i = 0; i < files.Length; i++)
            {
                file = files[i];
                // Only the CA key and CA certificate are taken, and only when openssl\Certificates
                // lacks them, so an existing common CA is never overwritten.
                if (Path.GetFileName(file) == FILENAME_COMMON_ca_key || Path.GetFileName(file) == FILENAME_COMMON_ca_crt)
                {
                    if (!File.Exists(appDir + "\\Certificates\\" + Path.GetFileName(file)))
                    {
                        if (!System.IO.Directory.Exists(appDir + "\\Certificates\\"))
                        {
                            System.IO.Directory.CreateDirectory(appDir + "\\Certificates\\");
                        }
                        File.Copy(file, appDir + "\\Certificates\\" + Path.GetFileName(file), true);
                    }
                }
                // A file whose name contains Ext_dh1024_ is stored as dh1024.pem, the name
                // CreateCommonCertFiles checks before generating DH parameters; with several such
                // files, the first one in GetFiles order is kept.
                if (Path.GetFileName(file).Contains("Ext_dh1024_"))
                {
                    if (!File.Exists(appDir + "\\Certificates\\" + "dh1024.pem"))
                    {
                        if (!System.IO.Directory.Exists(appDir + "\\Certificates\\"))
                        {
                            System.IO.Directory.CreateDirectory(appDir + "\\Certificates\\");
                        }
                        File.Copy(file, appDir + "\\Certificates\\" + "dh1024.pem", true);
                    }
                }
            }

        }
        #endregion
        #region Utility functions

        /// <summary>
        /// Certificates Directory.
        /// </summary>        
        /// <returns></returns>
        public static string DIR_Certificates()
        {
            // Project-level certificate folder in the current working folder, ending in a
            // backslash.
            ProjectFileController fileController = ProjectFileController.Instance();

            return fileController.WorkingFolder + "\\Certificates\\";
        }
        /// <summary>
        /// The Certificates Directory of the device.
        /// </summary>
        /// <param name="devID"></param>
        /// <returns></returns>
        public static string DIR_TLS_Cert(string devID)
        {
            // The enum member name is the folder name: devID 5 gives
            // <WorkingFolder>\Devices\5\ProtocolConfiguration\TLS\. The trailing backslash lets
            // callers append names directly.
            ProjectFileController fileController = ProjectFileController.Instance();

            string TLSDir = fileController.WorkingFolder + "\\" + Convert.ToString(ElementType.Devices) + "\\" + devID + "\\ProtocolConfiguration\\TLS\\";

            return TLSDir;
        }

        #endregion
    }
}
