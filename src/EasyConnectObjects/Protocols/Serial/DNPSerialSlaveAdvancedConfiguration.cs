/*
 * Builds the DNP serial slave's advanced configuration element as a child of a given parent,
 * holding six parameters for flash writing, event storage and the on-battery write period. The
 * constructor derives its key from the parent's device id, adds itself to the parent's child list,
 * fills the key-to-row table and only then creates the parameters, which look up that table. Each
 * parameter receives a grid row, an XML index and an XML node name, with index and node number
 * rising together from 53 and 54. ModifyParameter stores any new value and, when the flash write
 * type changes, reads its bit flags to enable or disable the three dependent fields and reports
 * them as changed.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Web;
    using System.Collections.Generic;
    using ComponentFactory.Krypton.Toolkit;
    using EasyConnect.Properties;

    using GlobalData;

    internal class DNPSerialSlaveAdvancedConfiguration : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row index, from 0 for FLASWRITE to 5 for OBPRD;
        /// InitializeParameters reads it by key and would throw KeyNotFoundException for a key
        /// missing here.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// initializes a new instance of DNPSerialSlaveAdvancedConfiguration
        /// </summary>
        /// <param name="parent">generic object</param>
        public DNPSerialSlaveAdvancedConfiguration(GenericObject parent)
        {
            ElementType = ElementType.EVENTCONFIGRTN;
            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines this element's type, the DNP serial slave protocol and the device
            // id taken from the parent's key.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            Name = "Advanced_Configuration";
            Parent = parent;
            parent.ChildList.Add(this);
            // The row table must be filled before InitializeParameters runs, because every
            // parameter looks up its row index in it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// initializes serial slave configuration - row col index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // The index is post-incremented after each entry, giving rows 0 to 5 in the order
            // added; a repeated key would make Dictionary.Add throw ArgumentException.
            int rowColIndex = 0;
            // Index Base
            rowColIndexTable.Add("FLASWRITE", rowColIndex++);
            rowColIndexTable.Add("FLASHINT", rowColIndex++);
            rowColIndexTable.Add("FLASHPERIOD", rowColIndex++);
            rowColIndexTable.Add("MAXEVENTS", rowColIndex++);
            rowColIndexTable.Add("REMVCONFIRM", rowColIndex++);
            //On Battery parameters
            rowColIndexTable.Add("OBPRD", rowColIndex++);
        }

        /// <summary>
        /// initialize the parameters of the advanced configuration
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // XmlIndex and the node number advance together with the node number one ahead, so the
            // first parameter gets index 53 and node P54, and the fifth gets 57 and P58.
            int xmlIndex = 53, nextXmlNode = 54;

            // Flash write type
            param = new Parameter();
            param.CellValue = "Periodic";
            // The two option values 1 and 2 are bit flags that ModifyParameter tests separately,
            // so a combined value 3 means both Periodic and On Battery.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("On Battery", "2"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            // All six cells start disabled; only ModifyParameter turns the three dependent fields
            // on when the flash write type flags call for it.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash Write Type";
            // The stored XML text is derived from the default cell value rather than written
            // directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "FLASWRITE");
            param.RowColIndex = rowColIndexTable["FLASWRITE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + nextXmlNode++;
            param.Key = "FLASWRITE";
            Parameters.Add("FLASWRITE", param);

            // flash write period interval
            param = new Parameter();
            param.CellValue = "Days";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Minutes", "1"));
            param.DisplayList.Add(new ComboBoxRange("Hours", "2"));
            param.DisplayList.Add(new ComboBoxRange("Days", "3"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash write Periodicity";
            // "3" is the option value paired with the default "Days" entry.
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "FLASHINT");
            param.RowColIndex = rowColIndexTable["FLASHINT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + nextXmlNode++;
            param.Key = "FLASHINT";
            Parameters.Add("FLASHINT", param);

            // flash write period
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepted period values run from 1 to 65535.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash write Period";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FLASHPERIOD");
            param.RowColIndex = rowColIndexTable["FLASHPERIOD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + nextXmlNode++;
            param.Key = "FLASHPERIOD";
            Parameters.Add("FLASHPERIOD", param);

            // max events to be kept
            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The event limit allows 0 to 20000, defaulting to 1000.
            param.DisplayList.Add(new TextBoxRange(0, 20000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum number of events to be kept";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "MAXEVENTS");
            param.RowColIndex = rowColIndexTable["MAXEVENTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + nextXmlNode++;
            param.Key = "MAXEVENTS";
            Parameters.Add("MAXEVENTS", param);

            // remove confirm events
            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Remove confirmed events";
            // "0" is the option value paired with the default "No" entry.
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "REMVCONFIRM");
            param.RowColIndex = rowColIndexTable["REMVCONFIRM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + nextXmlNode++;
            param.Key = "REMVCONFIRM";
            Parameters.Add("REMVCONFIRM", param);

            // On Battery flash write period
            param = new Parameter();
            // The key is set first so the remaining lines can reuse param.Key for the attribute,
            // the row lookup and the dictionary entry.
            param.Key = "OBPRD";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            // After five parameters xmlIndex is 58, and the increment above makes it 59, so this
            // parameter gets index 58 and node P59, continuing the one-ahead pattern.
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// updates a parameter with a new xml value
        /// subclasses should override this method to provide specific behavior depending on the
        /// changed parameter.
        /// e.g. if the "cellValue" attribute of a TCP_UDP_CLIENT_CONFIG has changed, the 
        /// class will update its variables accordingly
        /// </summary>
        /// <param name="param">parameter to be changed</param>
        /// <param name="newXmlValue">new xml value</param>
        /// <param name="changedParamList">list of changed parameters</param>
        /// <param name="mode">updatetype</param>
        /// <returns>true if succeeded, otherwise false</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // For any key other than FLASWRITE the list stays empty and only the given parameter
            // is updated.
            changedParamList = new List<Parameter>();
            // based on the first param, flash Interval & period params attribute is set
            if (param.Key == "FLASWRITE")
            {
                // The casts rely on InitializeParameters having added these three keys, which the
                // constructor guarantees.
                Parameter paramFlashInterval = (Parameter)Parameters["FLASHINT"];
                Parameter paramFlashPeriod = (Parameter)Parameters["FLASHPERIOD"];
                Parameter paramOnBatteryPeriod = (Parameter)Parameters["OBPRD"];
                // All three dependent fields are disabled first so that a flag cleared in the new
                // value turns its fields off again.
                paramOnBatteryPeriod.IsCellEnabled = paramFlashPeriod.IsCellEnabled = paramFlashInterval.IsCellEnabled = false;

                if (string.IsNullOrEmpty(newXmlValue))
                {
                    // An empty value is treated as 0, which leaves all three dependent fields
                    // disabled.
                    newXmlValue = "0";  //init is 0

                }
                // Bit 1 (Periodic) enables the periodicity and period fields; for example "3" has
                // 3 & 1 = 1, so both are enabled. A non-numeric value throws FormatException, and
                // one above 32767 throws OverflowException here.
                if ((Convert.ToInt16(newXmlValue) & 1) == 1)
                {
                    paramFlashInterval.IsCellEnabled = paramFlashPeriod.IsCellEnabled = true;
                }
                // Bit 2 (On Battery) enables the on-battery period field; "3" has 3 & 2 = 2, so it
                // is enabled as well.
                if ((Convert.ToInt32(newXmlValue) & 2) == 2)
                {
                    paramOnBatteryPeriod.IsCellEnabled = true;
                }
                // All three dependent parameters are reported whether or not their enabled state
                // actually changed.
                changedParamList.Add(paramFlashPeriod);
                changedParamList.Add(paramFlashInterval);
                changedParamList.Add(paramOnBatteryPeriod);
            }
            // Every parameter, including FLASWRITE, has its display value and XML text replaced,
            // and the method always returns true.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
