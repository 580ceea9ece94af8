/*
 * Defines one converter model. The constructor registers the converter with its parent, fills the
 * base parameter table and then builds the default event templates. InitializeParameters first
 * overwrites base entries with this model's fixed values. It then appends entries for storage,
 * PDC-diagnostics database access and waiting time, each taking the next row and XML position from
 * the shared counters. ModifyParameter handles edits: it rejects fixed keys and checks names and
 * lengths. It also adjusts dependent entries (storage size limits, database fields, the
 * send-to-database entry), returns them in changedParamList, and stores the new value only when
 * every check passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3000S12R2F2 : Converter
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public SYNC3000S12R2F2(GenericObject parent, string deviceID)
        {
            converterType = GlobalData.ConverterList.SYNC3000S12R2F2;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // The converter adds itself to the parent's child list during construction, before its
            // own parameters exist.
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            // Runs after displayName is set and before Name is taken from GetDisplayName. Inside
            // it, the name parameter gets its default from GetDefaultDeviceName.
            InitializeParameters();
            Name = GetDisplayName();

            // Builds the 18 default PDC event templates. The S16R4 constructor below makes no such
            // call.
            createDefaultEventTemplateList();
        } 

        /// <summary>
        /// initialize the converter attributes.
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call fills Parameters with the shared entries. The loop below only rewrites
            // values of entries that already exist; any key it does not test keeps its base
            // default.
            base.InitializeParameters();
            Parameter tempparam = null;
            foreach (DictionaryEntry entry in Parameters)
            {
                tempparam = (Parameter)entry.Value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = GetDefaultDeviceName();
                }
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Display text and XML text differ for the model: the grid shows the model
                    // name while the XML carries a separate numeric code.
                    tempparam.CellValue = "SYNC3000S12R2F2";
                    tempparam.XmlInnerText = "37";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "12";
                }
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "4";
                }
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "3";
                }
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "3072";
                }
            }

            // Maximum File Storage Size
            tempparam = new Parameter();
            tempparam.CellValue = "3500";
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The range 5–4000 and the default 3500 match the DOM Flash branch of ModifyParameter,
            // because DOM Flash is the default directory below.
            tempparam.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
            tempparam.IsCellEnabled = true;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "Maximum File Storage Size (MB)";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = "3500";
            tempparam.XmlNodeName = CONVERTER_MAXFILESIZE;
            tempparam.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, tempparam);
            
            //Local File Directory
            tempparam = new Parameter();
            tempparam.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            tempparam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the shown label with the XML value. ModifyParameter
            // compares these exact path strings to choose the storage size limits, so the paths
            // here and there have to match character for character.
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));
            tempparam.IsCellEnabled = true;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "Local File Directory";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = "/media/domflash/FileHandler";
            tempparam.XmlNodeName = CONVERTER_LOCALFILEDIR;
            tempparam.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, tempparam);
            
            
            
            //Enable DB for PDC Diagnostics
            tempparam = new Parameter();
            tempparam.CellValue = "False";
            tempparam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            tempparam.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            tempparam.IsCellEnabled = true;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "Enable DB for PDC Diagnostics";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = "0";
            tempparam.XmlNodeName = CONVERTER_ENABLE_PDC;
            tempparam.Key = CONVERTER_ENABLE_PDC;
            Parameters.Add(CONVERTER_ENABLE_PDC, tempparam);

            //DB Server IP Address
            tempparam = new Parameter();
            tempparam.CellValue = "0.0.0.0";
            tempparam.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            tempparam.IsCellEnabled = false;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "DB Server IP";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = tempparam.CellValue;
            tempparam.XmlNodeName = CONVERTER_DB_SERVER_IP;
            tempparam.Key = CONVERTER_DB_SERVER_IP;
            Parameters.Add(CONVERTER_DB_SERVER_IP, tempparam);

            //DB Port Number
            tempparam = new Parameter();
            tempparam.CellValue = "3306";
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Accepts 100 to 120000, the same bounds used for the waiting time below.
            tempparam.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
            tempparam.IsCellEnabled = false;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "DB port number";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = tempparam.CellValue;
            tempparam.XmlNodeName = CONVERTER_DB_PORT_NUM;
            tempparam.Key = CONVERTER_DB_PORT_NUM;
            Parameters.Add(CONVERTER_DB_PORT_NUM, tempparam);

            //DB Username
            tempparam = new Parameter();
            tempparam.CellValue = string.Empty;
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            tempparam.IsCellEnabled = false;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "DB Username";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = tempparam.CellValue;
            tempparam.XmlNodeName = CONVERTER_DB_USERNAME;
            tempparam.Key = CONVERTER_DB_USERNAME;
            Parameters.Add(CONVERTER_DB_USERNAME, tempparam);

            //DB Password
            tempparam = new Parameter();
            // Starts empty and locked; ModifyParameter rejects passwords longer than 16
            // characters.
            tempparam.CellValue = string.Empty;
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            tempparam.IsCellEnabled = false;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "DB Password";
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlInnerText = tempparam.CellValue;
            tempparam.XmlNodeName = CONVERTER_DB_PASSWORD;
            tempparam.Key = CONVERTER_DB_PASSWORD;
            Parameters.Add(CONVERTER_DB_PASSWORD, tempparam);



            //Maximum Waiting Time
            tempparam = new Parameter();
            tempparam.Key = CONVERTOR_MAX_WAIT_TIME;
            tempparam.CellValue = "30000";
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The range 100–120000 matches the limits shown in the header text.
            tempparam.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
            tempparam.IsCellEnabled = true;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = rowcolIndex++;
            tempparam.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            tempparam.XmlInnerText = tempparam.CellValue;
            tempparam.XmlIndex = xmlIndex++;
            tempparam.XmlNodeName = CONVERTOR_MAX_WAIT_TIME;
            tempparam.Key = CONVERTOR_MAX_WAIT_TIME;
            Parameters.Add(tempparam.Key, tempparam);
        }

        /// <summary>
        /// Modify the parameter of given key
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">New value of the parameter</param>        
        /// <param name="changedParamList">Reference parameters needs updation</param>
        /// <returns>True for success</returns>        
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Created before any check, so the out list is never null, even when the method
            // returns false early.
            changedParamList = new List<Parameter>();

            // Fixed hardware keys are read-only: the call fails with nothing changed and an empty
            // changedParamList.
            if (param.Key == CONVERTER_MODEL ||
                     param.Key == CONVERTER_VERSION ||
                     param.Key == CONVERTER_SERIAL_PORTS ||
                     param.Key == CONVERTER_ETHERNET_PORTS ||
                    param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The flag passed is false only in LOAD mode, so values read back from a saved
                // configuration are validated differently from interactive edits.
                if (!ValidateDevName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            
            // Choosing a storage location replaces the allowed range of Maximum File Storage Size
            // and, outside LOAD, resets its value. For example, "/media/sdcard/FileHandler" gives
            // 5–20000 and 1000, HDD gives 5–100000 and 60000, and inbuilt flash gives 5–400 and
            // 200.
            if (param.Key == CONVERTER_LOCALFILEDIR)
            {
                Parameter slFileDirParam = (Parameter)Parameters[CONVERTER_MAXFILESIZE];

                if (newXmlValue == "/media/domflash/FileHandler")
                {
                    slFileDirParam.DisplayList.Clear();
                    slFileDirParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
                    // During LOAD only the range is replaced and the saved size is kept, so a
                    // loaded value is not overwritten by the default.
                    if (mode != GlobalData.UpdateType.LOAD)
                    {                        
                        slFileDirParam.CellValue = slFileDirParam.XmlInnerText = "3500";
                    }
                }
                else if (newXmlValue == "/media/sdcard/FileHandler")
                {
                    slFileDirParam.DisplayList.Clear();
                    slFileDirParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 20000));

                    if (mode != GlobalData.UpdateType.LOAD)
                    { 
                        slFileDirParam.CellValue = slFileDirParam.XmlInnerText = "1000";
                    }
                }
                else if (newXmlValue == "/media/harddrive/FileHandler")
                {
                    slFileDirParam.DisplayList.Clear();
                    slFileDirParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 100000));
                    
                    if (mode != GlobalData.UpdateType.LOAD)
                    { 
                        slFileDirParam.CellValue = slFileDirParam.XmlInnerText = "60000";
                    }
                }
                else if (newXmlValue == "/home/lite/out/FileHandler")
                {
                    slFileDirParam.DisplayList.Clear();
                    slFileDirParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 400));
                    
                    if (mode != GlobalData.UpdateType.LOAD)
                    { 
                        slFileDirParam.CellValue = slFileDirParam.XmlInnerText = "200";
                    }
                }
                // Added even when the path matches no branch; in that case the size entry is
                // returned unchanged.
                changedParamList.Add(slFileDirParam);
            }
            
            // Turning this value off locks the SDBEDB entry and forces it to "0"/"Disable".
            // Turning it on only unlocks that entry and keeps its current value.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sendToDB = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sendToDB.IsCellEnabled = true;
                }
                else
                {
                    sendToDB.IsCellEnabled = false;
                    sendToDB.XmlInnerText = "0";
                    sendToDB.CellValue = "Disable";
                }
                changedParamList.Add(sendToDB);
            }
            
            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                Parameter DBServerIP = (Parameter)Parameters[CONVERTER_DB_SERVER_IP];
                Parameter DBPortNum = (Parameter)Parameters[CONVERTER_DB_PORT_NUM];
                Parameter DBUsername = (Parameter)Parameters[CONVERTER_DB_USERNAME];
                Parameter DBPassword = (Parameter)Parameters[CONVERTER_DB_PASSWORD];
                if (newXmlValue == "1")
                {
                    DBServerIP.IsCellEnabled = true;
                    DBPortNum.IsCellEnabled = true;
                    DBUsername.IsCellEnabled = true;
                    DBPassword.IsCellEnabled = true;
                }
                else
                {
                    DBServerIP.CellValue = "0.0.0.0";
                    DBPortNum.CellValue = string.Empty;
                    DBUsername.CellValue = string.Empty;
                    DBPassword.CellValue = string.Empty;

                    DBServerIP.XmlInnerText = "0.0.0.0";
                    DBPortNum.XmlInnerText = string.Empty;
                    DBUsername.XmlInnerText = string.Empty;
                    DBPassword.XmlInnerText = string.Empty;

                    DBServerIP.IsCellEnabled = false;
                    DBPortNum.IsCellEnabled = false;
                    DBUsername.IsCellEnabled = false;
                    DBPassword.IsCellEnabled = false;
                }
                changedParamList.Add(DBServerIP);
                changedParamList.Add(DBPortNum);
                changedParamList.Add(DBUsername);
                changedParamList.Add(DBPassword);
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // A username longer than 10 characters is refused: a message box is shown and the
                // method returns false before the parameter is written.
                if (newXmlValue.Length > 10)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText +  " " + Resource.of10characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                // The same rule applies to passwords, with a limit of 16 characters.
                if (newXmlValue.Length > 16)
                {
                    MessageBox.Show("Please enter a " + param.HeaderText + " of 16 characters.", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // Both values are written only after all checks pass, so a rejected edit leaves the
            // parameter's own values untouched. CellValue is derived from the XML value through
            // GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);

            param.XmlInnerText = newXmlValue;

            // Name is recomputed after the new value is stored, so the displayed name follows a
            // rename.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }

        /// <summary>
        /// Builds 6 groups of 3 events, 18 in all. Within each group the first argument runs "0",
        /// "1", "2" and the operation is the group number, while digitalStatus keeps counting
        /// across groups. For example, group 0 holds statuses 1, 2, 3 and group 5 holds 16, 17, 18.
        /// </summary>
        public override void createDefaultEventTemplateList()
        {
            // Replaces any earlier list rather than appending to it.
            eventTemplateList = new List<PDCEvents>();
            string operation = "";
            int digitalStatus = 1;
            for (int i = 0; i <= 5; i++)
            {
                PDCEvents valEvent1, valEvent2, valEvent3;
                valEvent1 = new PDCEvents("0", Convert.ToString(digitalStatus++));
                valEvent2 = new PDCEvents("1", Convert.ToString(digitalStatus++));
                valEvent3 = new PDCEvents("2", Convert.ToString(digitalStatus++));
                operation = Convert.ToString(i);
                // Operation is assigned before setTagNameForDefaultEvents and setInterXmlVal are
                // called on each event.
                valEvent1.Operation = valEvent2.Operation = valEvent3.Operation = operation;
                valEvent1.setTagNameForDefaultEvents();
                valEvent2.setTagNameForDefaultEvents();
                valEvent3.setTagNameForDefaultEvents();
                valEvent1.setInterXmlVal();
                valEvent2.setInterXmlVal();
                valEvent3.setInterXmlVal();
                eventTemplateList.Add(valEvent1);
                eventTemplateList.Add(valEvent2);
                eventTemplateList.Add(valEvent3);
            }
        }
    }
}
