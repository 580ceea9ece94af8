/*
 * Holds the parameter group for a Modbus RTU Master trigger action and the rules that link its
 * fields. The constructor sets the identity fields, then builds the row index table before
 * creating the parameters, because each parameter reads its RowColIndex from that table by key.
 * ModifyParameter fills the Function choices from the Object Type and can disable Format. Save
 * works out the packet code from the current object type and function. Only when the action is new
 * does Save also create a key and attach the action to its parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// This is a derived class of TriggerAction class
    /// This class contain methods to Initialize, Add, Modify & populate 
    /// the Modbus RTU Master TriggerAction parameter group.
    /// </summary>
    class ModbusRTUMasterTriggerAction:TriggerAction
    {
        /// <summary>
        /// These strings serve as display text, XML value and comparison value in ModifyParameter
        /// and GetGpcNumber, so every use must match exactly.
        /// </summary>
        private const string SingleCommands = "Single Commands";
        private const string ForceSingleCoil = "Force Single Coil";
        /// <summary>
        /// Maps each parameter key to its grid row. The packet code takes -1 instead of a row
        /// number.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        #region Methods

        /// <summary>
        /// Constructor to initialize ModbusRTUMasterTriggerAction
        /// </summary>
        public ModbusRTUMasterTriggerAction(int triggerActionNo)
        {
            
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");
            ElementType = ElementType.TriggerAction;
            TriggerActionNo = triggerActionNo;
            Name = "TriggerAction" + TriggerActionNo;

            // Must run before InitializeParameters, or the table lookups there would throw
            // KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // Rows are numbered in insertion order: TPOBJTYP 0, TPFUNTYP 1, TPDTFORMT 2, TPADDR 3,
            // TPVAL 4.
            int i = 0;
            rowColIndexTable.Add("TPOBJTYP",i++);
            rowColIndexTable.Add("TPFUNTYP", i++);
            rowColIndexTable.Add("TPDTFORMT", i++);
            rowColIndexTable.Add("TPADDR", i++);
            rowColIndexTable.Add("TPVAL", i++);
            rowColIndexTable.Add("TPGPC", -1);
        }

        /// <summary>
        /// This method creates an object of parameter class and initializes with parameter properties 
        /// such as, Name, Type, HeaderText, Default XML, Authorization etc.
        /// The same is repeated for all other parameters.
        //  Finally each parameter is added to the List
        /// </summary>
        public override void InitializeParameters()
        {
            #region Object Type
            // Object Type offers only Single Commands and starts empty, so Function has no choices
            // until ModifyParameter sets this value.
            Parameter Parameter = new Parameter();
            Parameter.Key = "TPOBJTYP";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.DisplayList.Add(new ComboBoxRange(SingleCommands));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Object Type";
            Parameter.XmlInnerText = string.Empty;
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = 0;
            Parameter.XmlNodeName = "P1";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion
            #region Function
            // Function starts with an empty choice list. ModifyParameter adds Force Single Coil
            // once Object Type becomes Single Commands.
            Parameter = new Parameter();
            Parameter.Key = "TPFUNTYP";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Function";
            Parameter.XmlInnerText = string.Empty;
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = 1;
            Parameter.XmlNodeName = "P2";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion
            #region Format
            // Format gets no choices here. ModifyParameter disables this cell when the function is
            // Force Single Coil under Single Commands.
            Parameter = new Parameter();
            Parameter.Key = "TPDTFORMT";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.COMBOBOX;
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Format";
            Parameter.XmlInnerText = string.Empty;
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = 2;
            Parameter.XmlNodeName = "P3";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion
            #region Address
            // Address accepts 0 to 65534 and starts at 0 in both the display and the XML.
            Parameter = new Parameter();
            Parameter.Key = "TPADDR";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new TextBoxRange(0, 65534));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Address";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = 3;
            Parameter.XmlNodeName = "P4";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion
            #region Value
            // Value is limited to the range 0 to 1.
            Parameter = new Parameter();
            Parameter.Key = "TPVAL";
            Parameter.CellValue = "0";
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.DisplayList.Add(new TextBoxRange(0, 1));
            Parameter.IsCellEnabled = true;
            Parameter.IsHeading = false;
            Parameter.HeaderText = "Value";
            Parameter.XmlInnerText = "0";
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];
            Parameter.XmlIndex = 4;
            Parameter.XmlNodeName = "P5";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion
            #region Packet Code
            // Packet code is a disabled cell with no header. Save sets its XML text through
            // GetGpcNumber.
            Parameter = new Parameter();
            Parameter.Key = "TPGPC";
            Parameter.CellValue = string.Empty;
            Parameter.DisplayControl = GridViewControlType.TEXTBOX;
            Parameter.IsCellEnabled = false;
            Parameter.IsHeading = false;
            Parameter.HeaderText = string.Empty;
            Parameter.XmlInnerText = string.Empty;
            Parameter.XmlAttributes.Add("Type", Parameter.Key);

            Parameter.RowColIndex = rowColIndexTable[Parameter.Key];

            Parameter.XmlIndex = 5;
            Parameter.XmlNodeName = "P6";

            Parameters.Add(Parameter.Key, Parameter);
            #endregion

        }


        /// <summary>
        /// This method updates the packet code and, for a new trigger action,
        /// creates its key and attaches it to the parent
        /// </summary>
        /// <param name="parent">Parent object</param>
        /// <param name="isModify">Boolean flag</param>
        public override void Save(GenericObject parent, bool isModify)
        {
            Parameter objType = (Parameter)Parameters["TPOBJTYP"];
            Parameter function = (Parameter)Parameters["TPFUNTYP"];
            Parameter packetCode = (Parameter)Parameters["TPGPC"];
            // Recomputed on every save, new or modified, so it always follows the current object
            // type and function. For example, Single Commands with Force Single Coil gives "21".
            packetCode.XmlInnerText = GetGpcNumber(objType.XmlInnerText, function.XmlInnerText);

            // Only a new action gets a key and is added to the parent's ChildList, so a modified
            // action is not attached a second time.
            if (!isModify)
            {
                // The key is built from the parent's device id, so the parent must already have
                // its Elementkey.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Function to modify parameter value
        /// </summary>
        /// <param name="param">Parameter Object</param>
        /// <param name="newXmlValue">New value for modify operation</param>
        /// <param name="changedParamList">out param returns the parameters changed by this modification</param>
        /// <returns>Success or Failure</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, 
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the new XML value, and both are set before the
            // dependency checks below.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "TPOBJTYP")
            {
                Parameter functionParam = (Parameter)Parameters["TPFUNTYP"];
                // Function's choices are rebuilt on every Object Type change. Any value other than
                // Single Commands leaves the list empty, while Function's current value is left as
                // it is.
                functionParam.DisplayList.Clear();
                if (newXmlValue == SingleCommands)
                {
                    functionParam.DisplayList.Add(new ComboBoxRange(ForceSingleCoil));
                }
                // Function is returned so the caller can refresh it, even when its choice list is
                // now empty.
                changedParamList.Add(functionParam);
            }
            if (param.Key == "TPFUNTYP")
            {
                Parameter objectType = (Parameter)Parameters["TPOBJTYP"];
                Parameter format = ((Parameter)Parameters["TPDTFORMT"]);
                // Object type is read from its stored XML text, set by an earlier call. This
                // method only ever disables Format, and only for the Single Commands and Force
                // Single Coil pair.
                if (objectType.XmlInnerText == SingleCommands)
                {
                    if (newXmlValue == ForceSingleCoil)
                    {
                        format.IsCellEnabled = false;
                    }
                }
                // Format is returned whenever Function changes, whether or not its state changed.
                changedParamList.Add(format);
            }

            // Returns true for every input, and the mode argument is not read.
            return true;
        }

        /// <summary>
        /// Maps the object type and function pair to a packet code string: "21" for Single Commands
        /// with Force Single Coil, and "0" for every other pair, including empty strings. The
        /// initial -1 is always overwritten.
        /// </summary>
        private string GetGpcNumber(string objectType, string function)
        {
            int gpcNumber = -1;

            if (objectType == SingleCommands && function == ForceSingleCoil)
            {
                gpcNumber = 21;
            }
            else
            {
                gpcNumber = 0;
            }
            return gpcNumber.ToString();
        }
        #endregion Methods
    }
}
