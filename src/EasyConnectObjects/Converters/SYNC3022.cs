/*
 * Defines one converter model on top of the shared Converter base. The constructor registers the
 * converter under its parent, fills its parameter table and builds its default event templates.
 * InitializeParameters takes the base parameter set, overwrites model-specific defaults, then
 * appends storage, diagnostics-database and wait-time parameters in a fixed row and XML order.
 * ModifyParameter handles both user edits and file loads. It rejects read-only keys, validates
 * some values, adjusts dependent parameters and reports them through changedParamList, and stores
 * the new value only after its checks pass. createDefaultEventTemplateList fills eventTemplateList
 * with a fixed grid of default events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3022 : Converter
    {
        public SYNC3022(GenericObject parent, string deviceID)
        {
            // converterType has to be set before the key is created on the next line, because
            // CreateKey takes it as an input.
            converterType = GlobalData.ConverterList.SYNC3000S12R6;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // Constructing the object is enough to attach it to the parent; the constructor adds
            // it to the parent's child list itself.
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            // Parameters are built before Name is read and before the event templates are created.
            // ModifyParameter recomputes Name whenever the name parameter changes later.
            InitializeParameters();
            Name = GetDisplayName();
            createDefaultEventTemplateList();
        }

      
        /// <summary>
        /// Initializes the converter with default parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call fills Parameters. The loop below only rewrites values of entries that
            // already exist, and any key it does not match keeps its base value.
            base.InitializeParameters();

            Parameter param = null;

            // Each entry matches at most one branch. Setting both CellValue (grid text) and
            // XmlInnerText (stored value) keeps the grid and the XML in agreement.
            foreach (DictionaryEntry de in Parameters)
            {
                param = (Parameter)de.Value;

                if (de.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (de.Key.ToString() == CONVERTER_MODEL)
                {
                    // For the model, the grid text and the stored XML code differ, and only the
                    // code is written to XML.
                    param.CellValue = "SYNC3000-S12R6";
                    param.XmlInnerText = "35";
                }
                else if (de.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "12";
                }
                else if (de.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "6";
                }
                else if (de.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                else if (de.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    param.CellValue = param.XmlInnerText = "3072";
                }
            }

            // Each appended parameter takes the next rowcolIndex and xmlIndex, continuing from the
            // values those counters hold after the base call. Reordering these blocks therefore
            // changes both the grid row order and the XML order.
            param = new Parameter();
            param.CellValue = "3500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The 5–4000 range fits the default DOM Flash directory below. ModifyParameter
            // replaces this range, and outside LOAD also the value, whenever the directory
            // changes.
            param.DisplayList.Add(new TextBoxRange(5, 4000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum File Storage Size (MB)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "3500";
            param.XmlNodeName = CONVERTER_MAXFILESIZE;
            param.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, param);

            param = new Parameter();
            param.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the shown text with the path stored in XML. The default
            // XmlInnerText below must equal the path of the default entry.
            param.DisplayList.Add(new ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Local File Directory";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "/media/domflash/FileHandler";
            param.XmlNodeName = CONVERTER_LOCALFILEDIR;
            param.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // False maps to XML "0" and True to "1". Setting this to "1" through ModifyParameter
            // unlocks the four DB connection fields that follow.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Enable DB for PDC Diagnostics";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "0";
            param.XmlNodeName = CONVERTER_ENABLE_PDC;
            param.Key = CONVERTER_ENABLE_PDC;
            Parameters.Add(CONVERTER_ENABLE_PDC, param);

            // The DB connection fields start disabled, which matches the default False above. They
            // become editable only when ModifyParameter receives "1" for the PDC diagnostics
            // switch.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Server IP";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_SERVER_IP;
            param.Key = CONVERTER_DB_SERVER_IP;
            Parameters.Add(CONVERTER_DB_SERVER_IP, param);

            param = new Parameter();
            param.CellValue = "3306";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB port number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PORT_NUM;
            param.Key = CONVERTER_DB_PORT_NUM;
            Parameters.Add(CONVERTER_DB_PORT_NUM, param);

            param = new Parameter();
            // Username and password start empty. ModifyParameter rejects usernames longer than 10
            // characters and passwords longer than 16.
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Username";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_USERNAME;
            param.Key = CONVERTER_DB_USERNAME;
            Parameters.Add(CONVERTER_DB_USERNAME, param);

            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "DB Password";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTER_DB_PASSWORD;
            param.Key = CONVERTER_DB_PASSWORD;
            Parameters.Add(CONVERTER_DB_PASSWORD, param);

            param = new Parameter();
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The 100–120000 range matches the limits given in the header text.
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = xmlIndex++;            
            param.XmlNodeName = CONVERTOR_MAX_WAIT_TIME;            
            param.Key = CONVERTOR_MAX_WAIT_TIME;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Function for updating parameter
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is created before any return, so the out parameter is a non-null list even
            // when the edit is rejected.
            changedParamList = new List<Parameter>();

            // Skip validating read-only parameters
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                // Read-only keys are refused without touching the value, and the caller receives
                // an empty changedParamList.
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The second argument is false only while loading (UpdateType.LOAD) and true in
                // every other mode; the same flag is passed to the other validators below.
                if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;

            }

            // Changing the storage directory swaps the range of the max-file-size parameter. On
            // LOAD only the range changes, so the loaded size is kept; otherwise the size also
            // resets to that storage's default. Example: choosing the SD card path sets the range
            // to 5–20000 and the value to 1000.
            if (param.Key == CONVERTER_LOCALFILEDIR)
            {
                Parameter maxFileSize = (Parameter)Parameters[CONVERTER_MAXFILESIZE];

                if (newXmlValue == "/media/domflash/FileHandler")
                {
                    maxFileSize.DisplayList.Clear();
                    maxFileSize.DisplayList.Add(new TextBoxRange(5, 4000));

                    if (mode != UpdateType.LOAD)
                        maxFileSize.XmlInnerText = maxFileSize.CellValue = "3500";

                }
                else if (newXmlValue == "/media/sdcard/FileHandler")
                {
                    maxFileSize.DisplayList.Clear();
                    maxFileSize.DisplayList.Add(new TextBoxRange(5, 20000));

                    if (mode != UpdateType.LOAD)
                        maxFileSize.XmlInnerText = maxFileSize.CellValue = "1000";

                }
                else if (newXmlValue == "/media/harddrive/FileHandler")
                {
                    maxFileSize.DisplayList.Clear();
                    maxFileSize.DisplayList.Add(new TextBoxRange(5, 100000));

                    if (mode != UpdateType.LOAD)
                        maxFileSize.XmlInnerText = maxFileSize.CellValue = "60000";

                }
                else if (newXmlValue == "/home/lite/out/FileHandler")
                {
                    maxFileSize.DisplayList.Clear();
                    maxFileSize.DisplayList.Add(new TextBoxRange(5, 400));

                    if (mode != UpdateType.LOAD)
                        maxFileSize.XmlInnerText = maxFileSize.CellValue = "200";

                }

                // maxFileSize is reported as changed even when the path matches none of the four
                // branches and nothing was altered.
                changedParamList.Add(maxFileSize);
            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // Location name and code are validated together as one concatenated string. With
                // stored name "ABC" and new code "12", the string "ABC12" is checked. The other
                // half comes from its stored XmlInnerText.
                if (!ValidateLocNameCode(((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                    return false;


            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText, (mode != UpdateType.LOAD)))
                    return false;
            }

            // Switching instant data logging off ("0") locks both dependents, forces the type to
            // Periodic (XML "1") and sets the interval to 900. Switching it on unlocks the type.
            // The interval is unlocked only if the stored type is already "1"; otherwise it is
            // reset to 900.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = dataLogInterval.IsCellEnabled = false;
                    dataLogType.CellValue = "Periodic";
                    dataLogType.XmlInnerText = "1";
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                else
                {
                    dataLogType.IsCellEnabled = true;
                    if (dataLogType.XmlInnerText == "1")
                    {
                        dataLogInterval.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogInterval.IsCellEnabled = false;
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                    }
                }

                changedParamList.Add(dataLogType);
                changedParamList.Add(dataLogInterval);
            }

            // Only type "1" leaves the interval editable. Any other type locks the interval and
            // resets it to 900.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    dataLogInterval.IsCellEnabled = true;
                }
                else
                {

                    dataLogInterval.IsCellEnabled = false;
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                changedParamList.Add(dataLogInterval);
            }
            // When this is "1", the dependent parameter becomes editable. Any other value locks it
            // and resets it to XML "0", shown as Disable.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter modEvtAc = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    modEvtAc.IsCellEnabled = true;
                }
                else
                {
                    modEvtAc.IsCellEnabled = false;
                    modEvtAc.XmlInnerText = "0";
                    modEvtAc.CellValue = "Disable";
                }
                changedParamList.Add(modEvtAc);
            }

            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                Parameter ipaddress = (Parameter)Parameters[CONVERTER_DB_SERVER_IP];
                Parameter port = (Parameter)Parameters[CONVERTER_DB_PORT_NUM];
                Parameter uname = (Parameter)Parameters[CONVERTER_DB_USERNAME];
                Parameter pwd = (Parameter)Parameters[CONVERTER_DB_PASSWORD];

                if (newXmlValue == "1")
                {
                    ipaddress.IsCellEnabled = true;
                    port.IsCellEnabled = true;
                    uname.IsCellEnabled = true;
                    pwd.IsCellEnabled = true;
                }
                else
                {
                    ipaddress.CellValue = "0.0.0.0";
                    port.CellValue = string.Empty;
                    uname.CellValue = string.Empty;
                    pwd.CellValue = string.Empty;
                    ipaddress.XmlInnerText = "0.0.0.0";
                    port.XmlInnerText = string.Empty;
                    uname.XmlInnerText = string.Empty;
                    pwd.XmlInnerText = string.Empty;
                    ipaddress.IsCellEnabled = false;
                    port.IsCellEnabled = false;
                    uname.IsCellEnabled = false;
                    pwd.IsCellEnabled = false;
                }
                changedParamList.Add(ipaddress);
                changedParamList.Add(port);
                changedParamList.Add(uname);
                changedParamList.Add(pwd);

            }

            // Validate entered DB username and password
            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // This length check runs in every mode, including LOAD. It shows a message box
                // before rejecting.
                if (newXmlValue.Length  > 10)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of10characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                if (newXmlValue.Length > 16)
                {
                    // Same rule as the username, with a 16-character limit.
                    MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // The value is stored only here, so an edit rejected above leaves this parameter
            // unchanged. The grid text is derived from the XML value through GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == CONVERTER_NAME)
            {
                // Name is refreshed only after the new name value has been stored.
                Name = GetDisplayName();
            }
            return true;
        }

        /// <summary>
        /// Function for creating test , system and online events list.
        /// </summary>
        public override void createDefaultEventTemplateList()
        {
            // Any existing list is replaced. Six passes of three events give 18 events with tag
            // numbers 1 to 18 in order. Within a pass, the three events take first arguments "0",
            // "1" and "2" and share the operation string i. Example: pass i = 2 yields tags 7, 8
            // and 9, all with operation "2".
            eventTemplateList = new List<PDCEvents>();
            string s1 = "";
            int tagnumber = 1;
            for (int i = 0; i <= 5; ++i)
            {
                // Post-increment passes the current tag number and then advances it, so tags run
                // on across passes without gaps.
                PDCEvents lstEvent1 = new PDCEvents("0", Convert.ToString(tagnumber++));
                PDCEvents lstEvent2 = new PDCEvents("1", Convert.ToString(tagnumber++));
                PDCEvents lstEvent3 = new PDCEvents("2", Convert.ToString(tagnumber++));
               
                s1 = Convert.ToString(i);
                lstEvent3.Operation = lstEvent2.Operation = lstEvent1.Operation = s1;
                // These setter calls run only after each event's Operation and tag number are
                // already set.
                lstEvent1.setTagNameForDefaultEvents();                
                lstEvent2.setTagNameForDefaultEvents();
                lstEvent3.setTagNameForDefaultEvents();
                lstEvent1.setInterXmlVal();
                lstEvent2.setInterXmlVal();
                lstEvent3.setInterXmlVal();
                eventTemplateList.Add(lstEvent1);
                eventTemplateList.Add(lstEvent2);
                eventTemplateList.Add(lstEvent3);
            }            
        }
    }
}
