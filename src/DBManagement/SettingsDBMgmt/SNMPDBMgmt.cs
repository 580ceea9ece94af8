/*
 * Writes a device's SNMP agent settings and its SNMP users to an snmpd.conf file, and parses that
 * file back into an SNMP element with one child element per user. The file holds six system and
 * community lines first, then exactly two lines per user: an access line made of access, user name
 * and security level, and a createUser line whose length depends on that level. The loaders rely
 * on this layout, taking the first six lines as the SNMP object's parameters and each later pair
 * of lines as one user. The file path comes from the shared project working folder and the
 * controller's device ID.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;

namespace EasyConnect.DBManagement.SettingsDBMgmt {
    internal class SNMPDBMgmt {

        public const string SNMPSettings = "SNMPSettings";
        public const string SNMPFileName = "snmpd.conf";

        private DeviceController deviceCtrlr;

        public string SNMPSettingsFile {
            get {
                // Differs from the RALBETO path by using a literal "SNMPSettings" folder name.
                return ProjectFileController.Instance().WorkingFolder + @"\" + Convert.ToString(ElementType.Devices) + @"\" + deviceCtrlr.DevID + @"\" + Convert.ToString(ElementType.Settings) + @"\" + @"SNMPSettings\" + SNMPFileName;
            }
        }

        /// <summary>
        /// The controller gives the device ID for the path and builds the SNMP and user elements in
        /// the loaders.
        /// </summary>
        public SNMPDBMgmt(DeviceController deviceCtrlr) {
            this.deviceCtrlr = deviceCtrlr;
        }

        /// <summary>
        /// Creates the folder if it is missing and replaces any existing file, writing the six
        /// header lines in a fixed order and then each user from the list. The foreach casts every
        /// list item to SNMPUser, so an item of another type throws there.
        /// </summary>
        public void CreateSNMPFiles(SNMPObject snmpObj, List<GenericObject> userList) {

            string path = Path.GetDirectoryName(SNMPSettingsFile);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // Header keys are read by these exact names, in the mixed case shown, with no check
            // that they are present.
            Parameter sysName = (Parameter)snmpObj.Parameters["sysName"];
            Parameter sysDescr = (Parameter)snmpObj.Parameters["sysDescr"];
            Parameter sysLocation = (Parameter)snmpObj.Parameters["syslocation"];
            Parameter sysContact = (Parameter)snmpObj.Parameters["syscontact"];
            Parameter rwCommunity = (Parameter)snmpObj.Parameters["rwcommunity"];
            Parameter roCommunity = (Parameter)snmpObj.Parameters["rocommunity"];

            string sfile = path + @"\" + SNMPFileName;
            StreamWriter sw = File.CreateText(sfile);
            try
            {
                sw.Write("sysName ");
                sw.WriteLine(sysName.XmlInnerText);
                sw.Write("sysDescr ");
                sw.WriteLine(sysDescr.XmlInnerText);
                sw.Write("syslocation ");
                sw.WriteLine(sysLocation.XmlInnerText);
                sw.Write("syscontact ");
                sw.WriteLine(sysContact.XmlInnerText);
                sw.Write("rwcommunity ");
                sw.WriteLine(rwCommunity.XmlInnerText);
                sw.Write("rocommunity ");
                sw.WriteLine(roCommunity.XmlInnerText);

                // Each user always yields two lines, which is what lets the loaders pair lines by
                // position.
                foreach ( SNMPUser user in userList ) {
                    Parameter access = (Parameter)user.Parameters["Access"];
                    Parameter userName = (Parameter)user.Parameters["USRNAME"];
                    Parameter secLevel = (Parameter)user.Parameters["SLEVEL"];
                    Parameter authProtocol = (Parameter)user.Parameters["AP"];
                    Parameter authPassword = (Parameter)user.Parameters["PWORD"];
                    Parameter privProtocol = (Parameter)user.Parameters["PP"];
                    Parameter privPassword = (Parameter)user.Parameters["PPWORD"];

                        sw.Write( access.XmlInnerText + " ");
                        sw.Write( userName.XmlInnerText + " ");
                        sw.WriteLine( secLevel.XmlInnerText );

                        // The createUser line carries six tokens for priv (name, auth protocol and
                        // password, privacy protocol and key), four for auth, and two for any
                        // other level. The loaders read the auth and privacy fields back by these
                        // token positions.
                        if (secLevel.XmlInnerText == "priv")
                        {
                            // createUser usmusername authprotocol authpassword pvprotocol privkey

                            sw.Write("createUser ");
                            sw.Write(userName.XmlInnerText + " ");
                            sw.Write(authProtocol.XmlInnerText + " ");
                            sw.Write(authPassword.XmlInnerText + " ");
                            sw.Write(privProtocol.XmlInnerText + " ");
                            sw.WriteLine(privPassword.XmlInnerText);
                        }
                        else if (secLevel.XmlInnerText == "auth")
                        {
                            sw.Write("createUser ");
                            sw.Write(userName.XmlInnerText + " ");
                            sw.Write(authProtocol.XmlInnerText + " ");
                            sw.WriteLine(authPassword.XmlInnerText);
                        }
                        else
                        {
                            sw.Write("createUser ");
                            sw.WriteLine(userName.XmlInnerText);
                        }

                }
                sw.Close();
            }
            catch (Exception ex) {
                // Closes the writer on failure and rethrows a plain Exception with only the
                // original message.
                sw.Close();
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Load Settings 
        /// </summary>
        public void LoadSNMPSettings() {

            // A missing file returns without loading anything. Otherwise all lines are read before
            // parsing.
            if (!File.Exists(SNMPSettingsFile))
                return;

            GenericObject objDesc = deviceCtrlr.ConverterObj.GetSettingsObj();
            
            string fileName = SNMPSettingsFile;
            StreamReader sr = new StreamReader(fileName);

            Hashtable paramList = new Hashtable();
            string line = string.Empty;
            ArrayList listOfLines = new ArrayList();
            while (line != null) {
                line = sr.ReadLine();
                if (line != null)
                    listOfLines.Add(line);
            }
            sr.Close();
            foreach (string str in listOfLines) {

                // Only the first six lines become header parameters, and the loop stops once six
                // keys are in the table.
                if (paramList.Count == 6) break;

                Parameter par = new Parameter();
                // The first token is the key. With more than two tokens the value is the rest of
                // the line after the first space: "sysDescr Main rack unit" splits into four
                // tokens, and Remove(0, 9) drops "sysDescr " and leaves "Main rack unit". With
                // exactly two tokens the second one is the value. A line with no space has one
                // token, and param[1] throws.
                string[] param = str.Split(' ');
                par.Key = param[0];
                if (param.Length > 2)
                {
                    par.XmlInnerText = str.Remove(0, param[0].Length + 1);
                }
                else
                {
                    par.XmlInnerText = param[1];
                }
                // Hashtable.Add throws on a repeated key, so the six header names must be
                // distinct.
                paramList.Add(par.Key, par);
            }

            // The header table is loaded as the SNMP element under the device's settings object.
            SNMPObject snmpObj = (SNMPObject)deviceCtrlr.LoadElement(objDesc, ElementType.SNMP, null, paramList, 1u);

            List<ArrayList> snmpUser = new List<ArrayList>();

            int cnt = 0;
            ArrayList user = null;
            // user
            for (int i = snmpObj.Parameters.Count; i < listOfLines.Count; i++) {
                cnt++;
                if (cnt % 2 != 0) {
                    user = new ArrayList();
                    snmpUser.Add(user);
                }
                user.Add(listOfLines[i]);
            }
            Hashtable userParam = new Hashtable();

            Parameter par1 = new Parameter();
            foreach (ArrayList userLine in snmpUser) {
                userParam = new Hashtable();
                for (int i = 0; i < userLine.Count; i++)
                {
                    string str = (string)userLine[i];
                    string[] param = str.Split(' ');

                    // The first line of a group is the access line, and its tokens 0, 1 and 2 give
                    // Access, USRNAME and SLEVEL.
                    if (i == 0)
                    {
                        par1 = new Parameter();
                        par1.Key = "Access";
                        par1.XmlInnerText = param[0];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "USRNAME";
                        par1.XmlInnerText = param[1];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "SLEVEL";
                        par1.XmlInnerText = param[2];
                        userParam.Add(par1.Key, par1);

                        // For noauth the createUser line holds no protocol fields, so it is
                        // skipped. Any other level needs at least four tokens on that line.
                        if (param[2] == "noauth")
                        {
                            break;
                        }
                    }
                    else
                    {
                        // The createUser line is read by position. Token 0 is "createUser" and
                        // token 1 the user name, so tokens 2 and 3 are the auth protocol and
                        // password, and for priv tokens 4 and 5 are the privacy protocol and key.
                        Parameter par2 = (Parameter)userParam["SLEVEL"];

                        par1 = new Parameter();
                        par1.Key = "AP";
                        par1.XmlInnerText = param[2];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "PWORD";
                        par1.XmlInnerText = param[3];
                        userParam.Add(par1.Key, par1);

                        if (par2.XmlInnerText == "priv")
                        {
                            par1 = new Parameter();
                            par1.Key = "PP";
                            par1.XmlInnerText = param[4];
                            userParam.Add(par1.Key, par1);

                            par1 = new Parameter();
                            par1.Key = "PPWORD";
                            par1.XmlInnerText = param[5];
                            userParam.Add(par1.Key, par1);
                        }
                    }
                }
                // Each user is built with the SNMP object as its parent and is also appended to
                // that object's child list.
                SNMPUser snmpUsr = (SNMPUser)deviceCtrlr.LoadElement(snmpObj, ElementType.SNMPUser, null, userParam, 1u);
                snmpObj.ChildList.Add(snmpUsr);
            }		
        }

        /// <summary>
        /// Load Settings 
        /// </summary>
        public void LoadSNMPSettingsOnRevisionLoad() {

            // Same parse as LoadSNMPSettings, and the only difference is the AddElement call after
            // all users are built. Parsing changes must be made in both methods.
            if (!File.Exists(SNMPSettingsFile))
                return;

            GenericObject objDesc = deviceCtrlr.ConverterObj.GetSettingsObj();

            string fileName = SNMPSettingsFile;
            StreamReader sr = new StreamReader(fileName);

            Hashtable paramList = new Hashtable();
            string line = string.Empty;
            ArrayList listOfLines = new ArrayList();
            while (line != null) {
                line = sr.ReadLine();
                if (line != null)
                    listOfLines.Add(line);
            }
            sr.Close();
            foreach (string str in listOfLines) {

                if (paramList.Count == 6) break;

                Parameter par = new Parameter();
                string[] param = str.Split(' ');
                par.Key = param[0];
                if (param.Length > 2) {
                    par.XmlInnerText = str.Remove(0, param[0].Length + 1);
                }
                else {
                    par.XmlInnerText = param[1];
                }
                paramList.Add(par.Key, par);
            }

            SNMPObject snmpObj = (SNMPObject)deviceCtrlr.LoadElement(objDesc, ElementType.SNMP, null, paramList, 1u);

            List<ArrayList> snmpUser = new List<ArrayList>();

            int cnt = 0;
            ArrayList user = null;
            // user
            for (int i = snmpObj.Parameters.Count; i < listOfLines.Count; i++) {
                cnt++;
                if (cnt % 2 != 0) {
                    user = new ArrayList();
                    snmpUser.Add(user);
                }
                user.Add(listOfLines[i]);
            }
            Hashtable userParam = new Hashtable();

            Parameter par1 = new Parameter();
            foreach (ArrayList userLine in snmpUser)
            {
                userParam = new Hashtable();
                for (int i = 0; i < userLine.Count; i++)
                {
                    string str = (string)userLine[i];
                    string[] param = str.Split(' ');

                    if (i == 0)
                    {
                        par1 = new Parameter();
                        par1.Key = "Access";
                        par1.XmlInnerText = param[0];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "USRNAME";
                        par1.XmlInnerText = param[1];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "SLEVEL";
                        par1.XmlInnerText = param[2];
                        userParam.Add(par1.Key, par1);

                        if (param[2] == "noauth")
                        {
                            break;
                        }
                    }
                    else
                    {
                        Parameter par2 = (Parameter)userParam["SLEVEL"];

                        par1 = new Parameter();
                        par1.Key = "AP";
                        par1.XmlInnerText = param[2];
                        userParam.Add(par1.Key, par1);

                        par1 = new Parameter();
                        par1.Key = "PWORD";
                        par1.XmlInnerText = param[3];
                        userParam.Add(par1.Key, par1);

                        if (par2.XmlInnerText == "priv")
                        {
                            par1 = new Parameter();
                            par1.Key = "PP";
                            par1.XmlInnerText = param[4];
                            userParam.Add(par1.Key, par1);

                            par1 = new Parameter();
                            par1.Key = "PPWORD";
                            par1.XmlInnerText = param[5];
                            userParam.Add(par1.Key, par1);
                        }
                    }
                }
                SNMPUser snmpUsr = (SNMPUser)deviceCtrlr.LoadElement(snmpObj, ElementType.SNMPUser, null, userParam, 1u);
                snmpObj.ChildList.Add(snmpUsr);
            }
            // Registers once, after every user, under the SNMP object's key with the user element
            // type.
            deviceCtrlr.AddElement(snmpObj.Elementkey, ElementType.SNMPUser);
        }

        public void RemoveSNMP(GenericObject snmpObj) {
            // Deletes the whole SNMPSettings folder recursively, along with anything else stored
            // in it.
            string path = Path.GetDirectoryName(SNMPSettingsFile);
            if (!string.IsNullOrEmpty(path) && Directory.Exists(path)) {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Rewrites the file from the given object and users on every call, then returns a one-item
        /// list holding the full path of the file just written.
        /// </summary>
        public List<string> GetSNMPFiles(SNMPObject snmpObj, List<GenericObject> list) {
            CreateSNMPFiles(snmpObj, list);
            string path = Path.GetDirectoryName(SNMPSettingsFile);
            return new List<string>() { (path + @"\" + SNMPFileName) };
        }
    }


}
