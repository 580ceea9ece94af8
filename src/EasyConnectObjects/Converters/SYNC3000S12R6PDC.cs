/*
 * Defines one converter model as a set of editable parameters for the configuration grid and its
 * XML output, plus a default list of event templates. The constructor registers the object with
 * its parent, builds the parameters and then the templates. InitializeParameters takes the common
 * set from the base class, fixes the model's port counts and codes, and appends storage and
 * database parameters. ModifyParameter is the edit path for one value. It rejects fixed fields,
 * validates names, and cascades the change into dependent parameters, reporting them through
 * changedParamList. Only then does it store the value. In LOAD mode, value resets on dependents
 * are skipped or validators get a false flag, so values loaded from a file survive.
 */
namespace EasyConnect.EasyConnectObjects.Converters
{
    using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
    using System.Collections.Generic;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Class containing "SYNC3000 S12R6 PDC" properties.
    /// </summary>
    class SYNC3000S12R6PDC : Converter
    {
        /// <summary>
        /// Creates the converter under parent, which must not be null because the object adds
        /// itself to parent.ChildList before any parameter exists.
        /// </summary>
        public SYNC3000S12R6PDC(EasyConnectObjects.GenericObject parent, string deviceID)
        {
            this.converterType = GlobalData.ConverterList.SYNC3000S12R6PDC;
            // converterType must already be set at this point, because the key is built from the
            // element type, the converter type and deviceID.
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            this.displayName = "SYNC3000-S12R6-PDC"; //Set display name equal to protocol name.
            // Parameters are built before Name is computed. ModifyParameter recomputes Name
            // through the same GetDisplayName call whenever the name parameter changes.
            this.InitializeParameters();
            this.Name = this.GetDisplayName();

            // The templates are built after the parameters; createDefaultEventTemplateList
            // replaces eventTemplateList rather than appending to it.
            this.createDefaultEventTemplateList();
        }

        /// <summary>
        /// Initializes the list of Properties related to respective converter 
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call fills this.Parameters with the shared entries. The loop below only
            // overwrites values of entries already there, and any key it does not match keeps the
            // base defaults.
            base.InitializeParameters();

            Parameter param = null;

            // New entries are added only after this loop has finished, so the dictionary is not
            // changed while it is being enumerated.
            foreach (System.Collections.DictionaryEntry entry in this.Parameters)
            {
                param = (Parameter)entry.Value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                {
                    param.XmlInnerText = param.CellValue = this.GetDefaultDeviceName();
                }
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid shows the model name while the XML holds a separate code. The two
                    // are set independently here, not derived from each other.
                    param.CellValue = "SYNC3000-S12R6-PDC";
                    param.XmlInnerText = "42";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "12";
                }
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.XmlInnerText = param.CellValue = "6";
                }
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.XmlInnerText = param.CellValue = "3";
                }
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    // Protocol log file size default; unlike the fixed fields above, this key is
                    // not rejected by ModifyParameter.
                    param.XmlInnerText = param.CellValue = "3072";
                }
            }

            //Changed to incremental nature of rowcol index
            Parameter MAXFILESIZE_Param = new Parameter();
            // The default of 3500 sits inside the 5 to 4000 range, which matches the DOM Flash
            // directory chosen by default below. ModifyParameter replaces this range and value
            // when the directory changes.
            MAXFILESIZE_Param.CellValue = "3500";
            MAXFILESIZE_Param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            MAXFILESIZE_Param.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
            MAXFILESIZE_Param.IsCellEnabled = true;
            MAXFILESIZE_Param.IsHeading = false;
            // Each appended parameter takes the next rowcolIndex and xmlIndex after those used by
            // the base parameters, so grid rows and XML nodes keep the order in which they are
            // added here.
            MAXFILESIZE_Param.RowColIndex = rowcolIndex++;
            MAXFILESIZE_Param.HeaderText = "Maximum File Storage Size (MB)";
            MAXFILESIZE_Param.XmlIndex = xmlIndex++;
            MAXFILESIZE_Param.XmlInnerText = "3500";
            MAXFILESIZE_Param.XmlNodeName = CONVERTER_MAXFILESIZE;
            MAXFILESIZE_Param.Key = CONVERTER_MAXFILESIZE;
            this.Parameters.Add(CONVERTER_MAXFILESIZE, MAXFILESIZE_Param);

            //Changed to incremental nature of rowcol index
            Parameter LOCALFILEDIR_Param = new Parameter();
            // CellValue holds the combo display text, while XmlInnerText holds the bare path. The
            // four path values are the exact strings that ModifyParameter compares to choose a
            // size range.
            LOCALFILEDIR_Param.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            LOCALFILEDIR_Param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            LOCALFILEDIR_Param.DisplayList.Add(new GlobalData.ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            LOCALFILEDIR_Param.DisplayList.Add(new GlobalData.ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            LOCALFILEDIR_Param.DisplayList.Add(new GlobalData.ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            LOCALFILEDIR_Param.DisplayList.Add(new GlobalData.ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));
            LOCALFILEDIR_Param.IsCellEnabled = true;
            LOCALFILEDIR_Param.IsHeading = false;
            LOCALFILEDIR_Param.RowColIndex = rowcolIndex++;
            LOCALFILEDIR_Param.HeaderText = "Local File Directory";
            LOCALFILEDIR_Param.XmlIndex = xmlIndex++;	
            LOCALFILEDIR_Param.XmlInnerText = "/media/domflash/FileHandler";
            LOCALFILEDIR_Param.XmlNodeName = CONVERTER_LOCALFILEDIR;
            LOCALFILEDIR_Param.Key = CONVERTER_LOCALFILEDIR;
            this.Parameters.Add(CONVERTER_LOCALFILEDIR, LOCALFILEDIR_Param);

            //Changed to incremental nature of rowcol index
            Parameter ENABLE_PDC_Param = new Parameter();
            // PDC database logging starts off ("0"), which is why the four database fields below
            // start with IsCellEnabled false.
            ENABLE_PDC_Param.CellValue = "False";
            ENABLE_PDC_Param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            ENABLE_PDC_Param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            ENABLE_PDC_Param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            ENABLE_PDC_Param.IsCellEnabled = true;
            ENABLE_PDC_Param.IsHeading = false;
            ENABLE_PDC_Param.RowColIndex = rowcolIndex++;
            ENABLE_PDC_Param.HeaderText = "Enable DB for PDC Diagnostics";
            ENABLE_PDC_Param.XmlIndex = xmlIndex++;
            ENABLE_PDC_Param.XmlInnerText = "0";
            ENABLE_PDC_Param.XmlNodeName = CONVERTER_ENABLE_PDC;
            ENABLE_PDC_Param.Key = CONVERTER_ENABLE_PDC;
            this.Parameters.Add(CONVERTER_ENABLE_PDC, ENABLE_PDC_Param);

            //Changed to incremental nature of rowcol index
            Parameter DB_SERVER_IP_Param = new Parameter();
            // The IP field starts locked at 0.0.0.0. Disabling PDC in ModifyParameter resets it to
            // this same value.
            DB_SERVER_IP_Param.CellValue = "0.0.0.0";
            DB_SERVER_IP_Param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            DB_SERVER_IP_Param.IsCellEnabled = false;
            DB_SERVER_IP_Param.IsHeading = false;
            DB_SERVER_IP_Param.RowColIndex = rowcolIndex++;
            DB_SERVER_IP_Param.HeaderText = "DB Server IP";
            DB_SERVER_IP_Param.XmlIndex = xmlIndex++;
            DB_SERVER_IP_Param.XmlInnerText = DB_SERVER_IP_Param.CellValue;
            DB_SERVER_IP_Param.XmlNodeName = CONVERTER_DB_SERVER_IP;
            DB_SERVER_IP_Param.Key = CONVERTER_DB_SERVER_IP;
            this.Parameters.Add(CONVERTER_DB_SERVER_IP, DB_SERVER_IP_Param);

            //Changed to incremental nature of rowcol index
            Parameter DB_PORT_NUM_Param = new Parameter();
            // Default 3306 with a 100 to 120000 text range. Note that switching PDC off later
            // clears this value to an empty string, not back to 3306.
            DB_PORT_NUM_Param.CellValue = "3306";
            DB_PORT_NUM_Param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            DB_PORT_NUM_Param.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
            DB_PORT_NUM_Param.IsCellEnabled = false;
            DB_PORT_NUM_Param.IsHeading = false;
            DB_PORT_NUM_Param.RowColIndex = rowcolIndex++;
            DB_PORT_NUM_Param.HeaderText = "DB port number";
            DB_PORT_NUM_Param.XmlIndex = xmlIndex++;
            DB_PORT_NUM_Param.XmlInnerText = DB_PORT_NUM_Param.CellValue;
            DB_PORT_NUM_Param.XmlNodeName = CONVERTER_DB_PORT_NUM;
            DB_PORT_NUM_Param.Key = CONVERTER_DB_PORT_NUM;
            this.Parameters.Add(CONVERTER_DB_PORT_NUM, DB_PORT_NUM_Param);

            //Changed to incremental nature of rowcol index
            Parameter DB_USERNAME_Param = new Parameter();
            // Starts empty. ModifyParameter rejects usernames longer than 10 characters.
            DB_USERNAME_Param.CellValue = string.Empty;
            DB_USERNAME_Param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            DB_USERNAME_Param.IsCellEnabled = false;
            DB_USERNAME_Param.IsHeading = false;
            DB_USERNAME_Param.RowColIndex = rowcolIndex++;
            DB_USERNAME_Param.HeaderText = "DB Username";
            DB_USERNAME_Param.XmlIndex = xmlIndex++;
            DB_USERNAME_Param.XmlInnerText = DB_USERNAME_Param.CellValue;
            DB_USERNAME_Param.XmlNodeName = CONVERTER_DB_USERNAME;
            DB_USERNAME_Param.Key = CONVERTER_DB_USERNAME;
            this.Parameters.Add(CONVERTER_DB_USERNAME, DB_USERNAME_Param);

            //Changed to incremental nature of rowcol index
            Parameter DB_PASSWORD_Param = new Parameter();
            // Starts empty. ModifyParameter rejects passwords longer than 16 characters.
            DB_PASSWORD_Param.CellValue = string.Empty;
            DB_PASSWORD_Param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            DB_PASSWORD_Param.IsCellEnabled = false;
            DB_PASSWORD_Param.IsHeading = false;
            DB_PASSWORD_Param.RowColIndex = rowcolIndex++;
            DB_PASSWORD_Param.HeaderText = "DB Password";
            DB_PASSWORD_Param.XmlIndex = xmlIndex++;
            DB_PASSWORD_Param.XmlInnerText = DB_PASSWORD_Param.CellValue;
            DB_PASSWORD_Param.XmlNodeName = CONVERTER_DB_PASSWORD;
            DB_PASSWORD_Param.Key = CONVERTER_DB_PASSWORD;
            this.Parameters.Add(CONVERTER_DB_PASSWORD, DB_PASSWORD_Param);

            //Changed to incremental nature of rowcol index
            Parameter CONVERTOR_MAX_WAIT_TIME_Param = new Parameter();
            CONVERTOR_MAX_WAIT_TIME_Param.Key = CONVERTOR_MAX_WAIT_TIME;
            // Default 30000 ms lies inside the 100 to 120000 range that the header text also
            // states.
            CONVERTOR_MAX_WAIT_TIME_Param.CellValue = "30000";
            CONVERTOR_MAX_WAIT_TIME_Param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            CONVERTOR_MAX_WAIT_TIME_Param.DisplayList.Add(new GlobalData.TextBoxRange(100, 120000));
            CONVERTOR_MAX_WAIT_TIME_Param.IsCellEnabled = true;
            CONVERTOR_MAX_WAIT_TIME_Param.IsHeading = false;
            CONVERTOR_MAX_WAIT_TIME_Param.RowColIndex = rowcolIndex++;
            CONVERTOR_MAX_WAIT_TIME_Param.HeaderText = "Maximum Waiting Time (100 - 120000 msec)";
            CONVERTOR_MAX_WAIT_TIME_Param.XmlInnerText = CONVERTOR_MAX_WAIT_TIME_Param.CellValue;
            CONVERTOR_MAX_WAIT_TIME_Param.XmlIndex = xmlIndex++;
            CONVERTOR_MAX_WAIT_TIME_Param.XmlNodeName = CONVERTOR_MAX_WAIT_TIME;
            CONVERTOR_MAX_WAIT_TIME_Param.Key = CONVERTOR_MAX_WAIT_TIME;
            this.Parameters.Add(CONVERTOR_MAX_WAIT_TIME_Param.Key, CONVERTOR_MAX_WAIT_TIME_Param);
        }

        /// <summary>
        /// Modifies parameters .
        /// </summary>
        /// <param name="param">Parameter variable that has to be modified</param>
        /// <param name="newXmlValue">Modifying Parameter XmInnerText Value</param>
        /// <returns>boolean variable if modified successfully then returns true else returns false.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The list is created before any check, so every false return hands back an empty,
            // non-null list. Only cascade branches add the dependent parameters they touched.
            changedParamList = new List<Parameter>();

            // Fixed hardware fields cannot be edited. They return false before anything is
            // validated or changed.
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

                // The second argument is true for every mode except LOAD.
                if (this.ValidateDevName(newXmlValue, mode != GlobalData.UpdateType.LOAD) == false)
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (this.validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD) == false)
                {
                    return false;
                }
            }

            // Changing the storage directory re-ranges the maximum file size. For example,
            // choosing the SD card path gives a 5 to 20000 range and a value of 1000. In LOAD mode
            // only the range changes, and the loaded size is kept.
            if (param.Key == CONVERTER_LOCALFILEDIR)
            {
                // Assumes the MAXFILESIZE entry appended in InitializeParameters is present; the
                // cast is applied directly to the lookup result.
                Parameter MAXFILESIZE = (Parameter)this.Parameters[CONVERTER_MAXFILESIZE];

                if (newXmlValue == "/media/domflash/FileHandler") // DOM Flash selected
                {
                    MAXFILESIZE.DisplayList.Clear();
                    MAXFILESIZE.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));

                    //roleback to default values..
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        MAXFILESIZE.CellValue = MAXFILESIZE.XmlInnerText = "3500";
                    }
                }
                else if (newXmlValue == "/media/sdcard/FileHandler") // SD Card selected
                {
                    MAXFILESIZE.DisplayList.Clear();
                    MAXFILESIZE.DisplayList.Add(new GlobalData.TextBoxRange(5, 20000));

                    //roleback to default values..
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        MAXFILESIZE.CellValue = MAXFILESIZE.XmlInnerText = "1000";
                    }
                }
                else if (newXmlValue == "/media/harddrive/FileHandler") // HDD selected
                {
                    MAXFILESIZE.DisplayList.Clear();
                    MAXFILESIZE.DisplayList.Add(new GlobalData.TextBoxRange(5, 100000));

                    //roleback to default values..
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        MAXFILESIZE.CellValue = MAXFILESIZE.XmlInnerText = "60000";
                    }
                }
                else if (newXmlValue == "/home/lite/out/FileHandler") // Inbuilt Flash selected
                {
                    MAXFILESIZE.DisplayList.Clear();
                    MAXFILESIZE.DisplayList.Add(new GlobalData.TextBoxRange(5, 400));

                    //roleback to default values..
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        MAXFILESIZE.CellValue = MAXFILESIZE.XmlInnerText = "200";
                    }
                }

                // MAXFILESIZE is reported as changed even when newXmlValue matches none of the
                // four paths and its range and value were left as they were.
                changedParamList.Add(MAXFILESIZE);
            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // The location name and code are validated together as one string. For example, a
                // stored name "ABC" and a new code "01" are checked as "ABC01". The LOCNAME branch
                // below builds the same string from the other side.
                if (!this.ValidateLocNameCode(((Parameter)this.Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }

            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!this.ValidateLocNameCode(newXmlValue + ((Parameter)this.Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            // Turning instantaneous logging off ("0") forces the log type to Periodic ("1") and
            // the interval to 900, and locks both. Turning it on unlocks the type, and the
            // interval only when the current type is "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter DataLogType = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter DataLogPeriod = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    DataLogType.IsCellEnabled = DataLogPeriod.IsCellEnabled = false;
                    DataLogType.CellValue = "Periodic";
                    DataLogType.XmlInnerText = "1";
                    DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                }
                else
                {
                    DataLogType.IsCellEnabled = true;
                    // The current type is read from its stored XML value, which this method set to
                    // "1" whenever logging was last switched off.
                    if (DataLogType.XmlInnerText == "1")
                    {
                        DataLogPeriod.IsCellEnabled = true;
                    }
                    else
                    {
                        DataLogPeriod.IsCellEnabled = false;
                        DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                    }
                }

                changedParamList.Add(DataLogType);
                changedParamList.Add(DataLogPeriod);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter DataLogPeriod = (Parameter)this.Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // Only type "1" lets the interval be edited. Any other value locks the interval
                // and resets it to 900.
                if (newXmlValue == "1")
                {
                    DataLogPeriod.IsCellEnabled = true;
                }
                else
                {
                    DataLogPeriod.IsCellEnabled = false;
                    DataLogPeriod.CellValue = DataLogPeriod.XmlInnerText = "900";
                }

                changedParamList.Add(DataLogPeriod);
            }

            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter SDBEDB_Param = (Parameter)this.Parameters[CONVERTER_SDBEDB];

                // Any value other than "1" disables the dependent parameter and resets it to "0" /
                // "Disable".
                if (newXmlValue == "1")
                {
                    SDBEDB_Param.IsCellEnabled = true;
                }
                else
                {
                    SDBEDB_Param.IsCellEnabled = false;
                    SDBEDB_Param.XmlInnerText = "0";
                    SDBEDB_Param.CellValue = "Disable";
                }

                changedParamList.Add(SDBEDB_Param);
            }

            if (param.Key == CONVERTER_ENABLE_PDC)
            {
                Parameter DB_SERVER_IP_Param = (Parameter)this.Parameters[CONVERTER_DB_SERVER_IP];
                Parameter DB_PORT_NUM_Param = (Parameter)this.Parameters[CONVERTER_DB_PORT_NUM];
                Parameter DB_USERNAME_Param = (Parameter)this.Parameters[CONVERTER_DB_USERNAME];
                Parameter DB_PASSWORD_Param = (Parameter)this.Parameters[CONVERTER_DB_PASSWORD];

                if (newXmlValue == "1")
                {
                    DB_SERVER_IP_Param.IsCellEnabled = true;
                    DB_PORT_NUM_Param.IsCellEnabled = true;
                    DB_USERNAME_Param.IsCellEnabled = true;
                    DB_PASSWORD_Param.IsCellEnabled = true;
                }
                else
                {
                    DB_SERVER_IP_Param.CellValue = "0.0.0.0";
                    DB_PORT_NUM_Param.CellValue = String.Empty;
                    DB_USERNAME_Param.CellValue = String.Empty;
                    DB_PASSWORD_Param.CellValue = String.Empty;

                    DB_SERVER_IP_Param.XmlInnerText = "0.0.0.0";
                    DB_PORT_NUM_Param.XmlInnerText = String.Empty;
                    DB_USERNAME_Param.XmlInnerText = String.Empty;
                    DB_PASSWORD_Param.XmlInnerText = String.Empty;

                    DB_SERVER_IP_Param.IsCellEnabled = false;
                    DB_PORT_NUM_Param.IsCellEnabled = false;
                    DB_USERNAME_Param.IsCellEnabled = false;
                    DB_PASSWORD_Param.IsCellEnabled = false;
                }

                // All four database fields are reported in both branches so the grid can refresh
                // their values and enabled state.
                changedParamList.Add(DB_SERVER_IP_Param);
                changedParamList.Add(DB_PORT_NUM_Param);
                changedParamList.Add(DB_USERNAME_Param);
                changedParamList.Add(DB_PASSWORD_Param);
            }

            if (param.Key == CONVERTER_DB_USERNAME)
            {
                // A username of exactly 10 characters is accepted; 11 shows a message box and
                // returns false without storing it.
                if (newXmlValue.Length > 10)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of10characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == CONVERTER_DB_PASSWORD)
            {
                // A password of exactly 16 characters is accepted; 17 is rejected with a message
                // box.
                if (newXmlValue.Length > 16)
                {
                    System.Windows.Forms.MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // This is reached only after every check has passed. The grid text is derived from the
            // new XML value, so the two stay in step.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Name depends on the device-name parameter, so it is refreshed only after that
            // parameter is stored.
            if (param.Key == CONVERTER_NAME)
            {
                this.Name = this.GetDisplayName();
            }


            return true;
        }

        public override void createDefaultEventTemplateList()
        {
            // The list is rebuilt from scratch each call: 6 passes × 3 events = 18 templates.
            eventTemplateList = new List<PDCEvents>();
            String Operation = "";
            int tagNo = 1;
            for (int i = 0; i <= 5; i++)
            {
                // Within each pass the three events get first arguments "0", "1" and "2" and
                // consecutive tag numbers. Across passes the tags run 1 to 18, so pass i = 2
                // produces tags 7, 8 and 9.
                PDCEvents PDCEvent1 = new PDCEvents("0", Convert.ToString(tagNo++));
                PDCEvents PDCEvent2 = new PDCEvents("1", Convert.ToString(tagNo++));
                PDCEvents PDCEvent3 = new PDCEvents("2", Convert.ToString(tagNo++));

                // Every event in a pass shares the pass index as its Operation, assigned before
                // the two setter calls that follow.
                Operation = Convert.ToString(i);
                PDCEvent1.Operation = PDCEvent2.Operation = PDCEvent3.Operation = Operation;

                PDCEvent1.setTagNameForDefaultEvents();
                PDCEvent2.setTagNameForDefaultEvents();
                PDCEvent3.setTagNameForDefaultEvents();

                PDCEvent1.setInterXmlVal();
                PDCEvent2.setInterXmlVal();
                PDCEvent3.setInterXmlVal();

                eventTemplateList.Add(PDCEvent1);
                eventTemplateList.Add(PDCEvent2);
                eventTemplateList.Add(PDCEvent3);
            }
        }
    }
}
