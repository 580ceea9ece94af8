/*
 * Builds the six-parameter advanced configuration station for an IEC 104 slave and keeps the
 * dependent cells' enabled state in step with the flash write type. The constructor derives a key
 * from the parent's device ID, attaches itself to the parent, fills rowColIndexTable, and then
 * calls InitializeParameters, which needs both that table and Parent. Every parameter starts
 * disabled. ModifyParameter later reads the FLASWRITE value as bit flags, switches FLASHINT,
 * FLASHPERIOD and OBPRD on or off, and reports them back through changedParamList.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class IEC104SlaveAdvancedConfiguration : Station
    {
        #region Variables
        /// <summary>
        /// Maps each parameter key to its grid index in insertion order, from FLASWRITE at 0
        /// through OBPRD at 5.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        #endregion Variables


        #region Properties
        #endregion Properties


        #region Constructors
        /// <summary>
        /// Constructor for IEC 104 Slave Advanced Configuration
        /// </summary>
        public IEC104SlaveAdvancedConfiguration(GenericObject parent)
        {
            ElementType = ElementType.EVENTCONFIGRTN;
            ProtocolType = ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = ProtocolList.getProtocolName("IEC_104_Slave");

            // Reuses the parent's device ID so this station's key is tied to the same device.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = KeyGenerator.CreateKey(this.ElementType,this.ProtocolType, deviceId);

            Name = "Advanced_Configuration";

            Parent = parent;
            // Parent must be set before InitializeParameters, which reads Parent.Parameters.Count.
            parent.ChildList.Add(this);

            // The table is filled first because InitializeParameters indexes rowColIndexTable for
            // every parameter, and a null table would fail there.
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int count = 0;
            
            // Dictionary.Add throws on a repeated key, so each key must be unique, and count++
            // hands out 0, 1, 2 and onward.
            rowColIndexTable.Add("FLASWRITE", count++);
            rowColIndexTable.Add("FLASHINT", count++);
            rowColIndexTable.Add("FLASHPERIOD", count++);
            rowColIndexTable.Add("MAXEVENTS", count++);
            rowColIndexTable.Add("REMVCONFIRM", count++);
            rowColIndexTable.Add("OBPRD", count++);
        }
        #endregion Constructors

        #region Functions
        public override void InitializeParameters()
        {
            Parameter param;
            // Both counters are derived from the parent's parameter count and advance once per
            // parameter. With 20 parent parameters, i starts at 15 and j at 16, so FLASWRITE gets
            // XmlIndex 15 and node "P16", and FLASHINT gets 16 and "P17".
            int i = Parent.Parameters.Count-5;
            int j = this.Parent.Parameters.Count - 4;
            param = new Parameter();
            param.CellValue = "Periodic";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.BINARYCHKDCMB;
            // "Periodic" carries value 1 and "On Battery" carries 2. ModifyParameter tests exactly
            // these bits, so bit 1 goes with FLASHINT and FLASHPERIOD and bit 2 goes with OBPRD.
            param.DisplayList.Add(new ComboBoxRange("On Battery", "2"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            // Every parameter here starts with IsCellEnabled false. Only ModifyParameter turns the
            // three dependents back on.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash Write Type";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "FLASWRITE");
            param.RowColIndex = rowColIndexTable["FLASWRITE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (j++);
            param.Key = "FLASWRITE";
            Parameters.Add("FLASWRITE", param);

            param = new Parameter();
            param.CellValue = "Days";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Minutes", "1"));
            param.DisplayList.Add(new ComboBoxRange("Hours", "2"));
            param.DisplayList.Add(new ComboBoxRange("Days", "3"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash write Periodicity";
            // Set directly to "3", the list value of the default "Days".
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "FLASHINT");
            param.RowColIndex = rowColIndexTable["FLASHINT"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (j++);
            param.Key = "FLASHINT";
            Parameters.Add("FLASHINT", param);
            
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flash write Period";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FLASHPERIOD"); 
            param.RowColIndex = rowColIndexTable["FLASHPERIOD"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (j++);
            param.Key = "FLASHPERIOD";
            Parameters.Add("FLASHPERIOD", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Accepts 0 to 20000 and defaults to 1000.
            param.DisplayList.Add(new TextBoxRange(0, 20000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum number of events to be kept";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "MAXEVENTS");
            param.RowColIndex = rowColIndexTable["MAXEVENTS"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (j++);
            param.Key = "MAXEVENTS";
            Parameters.Add("MAXEVENTS", param);

            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Remove confirmed events";
            // "0" is the list value of the default "No".
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "REMVCONFIRM");
            param.RowColIndex = rowColIndexTable["REMVCONFIRM"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (j++);
            param.Key = "REMVCONFIRM"; 
            Parameters.Add("REMVCONFIRM", param);

            param = new Parameter();
            // The key is set first so the attribute, index lookup and Parameters.Add below can all
            // reuse param.Key.
            param.Key = "OBPRD";
            param.CellValue = "30";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + (i);

            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Updates a parameter's display and XML values. Changing FLASWRITE also recomputes which
        /// dependent cells are editable.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "FLASWRITE")
            {
                Parameter flashIntParam = (Parameter)Parameters["FLASHINT"];
                Parameter flashPeriodParam = (Parameter)Parameters["FLASHPERIOD"];
                Parameter OBPRDParam = (Parameter)Parameters["OBPRD"];

                // All three are cleared before the bit tests, so a bit that has been turned off
                // leaves its cells disabled.
                OBPRDParam.IsCellEnabled = flashPeriodParam.IsCellEnabled = flashIntParam.IsCellEnabled = false;

                // An empty or null value is treated as "0", which leaves all three dependents
                // disabled and is also what gets stored below.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    newXmlValue = "0";
                }

                // For example, "3" gives 3&1 = 1, which enables FLASHINT and FLASHPERIOD, and 3&2
                // = 2, which enables OBPRD. A non-numeric value makes Convert throw a
                // FormatException.
                if ((Convert.ToInt16(newXmlValue) & 1) == 1)
                {
                    flashIntParam.IsCellEnabled = flashPeriodParam.IsCellEnabled = true;                   
                }
                
                if ((Convert.ToInt32(newXmlValue)&2) == 2)
                {
                    OBPRDParam.IsCellEnabled = true;
                }

                // The list is filled only for FLASWRITE. For every other key it comes back empty.
                changedParamList.Add(flashPeriodParam);
                changedParamList.Add(flashIntParam);
                changedParamList.Add(OBPRDParam);
            }

            // Applies to every key, with FLASWRITE included, and uses newXmlValue after any
            // empty-to-"0" substitution.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Always reports success, because no range or value check is made here.
            return true;

        }

        #endregion Functions
    }
}
