/*
 * Builds the parameter rows for one Modbus TCP master trigger action and keeps the function and
 * format rows consistent with the chosen object type. There is no Trigger On row here, so Single
 * Commands is offered as an object type from construction, and address and value start at "0". The
 * constructor fills the key-to-row table before InitializeParameters, which reads it.
 * ModifyParameter cascades the changes: object type refills the function list, and function may
 * disable the format row. Save sets the hidden TPGPC value from those two choices and, on the
 * first save only, keys the action and adds it to its parent.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class ModbusTCPMasterTriggerAction : TriggerAction
    {
        #region CONSTANT VALUES

        /// <summary>
        /// These strings are both combo item text and the values compared in ModifyParameter and
        /// GetGpcNumber, so they must match exactly.
        /// </summary>
        private const string SingleCommands = "Single Commands";
        private const string ForceSingleCoil = "Force Single Coil";

        #endregion

        /// <summary>
        /// Maps each parameter key to its grid row: TPOBJTYP 0 through TPVAL 4. TPGPC is given -1.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// InitRowColIndexTable must run before InitializeParameters, whose RowColIndex lookups
        /// would otherwise throw KeyNotFoundException.
        /// </summary>
        public ModbusTCPMasterTriggerAction(int triggerActionNo)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master");
            this.ElementType = ElementType.TriggerAction;
            this.TriggerActionNo = triggerActionNo;

            this.Name = "TriggerAction" + this.TriggerActionNo;

            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int rowIndex = 0;
            rowColIndexTable.Add("TPOBJTYP", rowIndex++);
            rowColIndexTable.Add("TPFUNTYP", rowIndex++);
            rowColIndexTable.Add("TPDTFORMT", rowIndex++);
            rowColIndexTable.Add("TPADDR", rowIndex++);
            rowColIndexTable.Add("TPVAL", rowIndex++);
            rowColIndexTable.Add("TPGPC", -1);
        }

        /// <summary>
        /// Creates six parameters with XmlIndex 0 to 5 and node names P1 to P6 in matching order.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "TPOBJTYP";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The object type list is filled here at creation, so Single Commands can be chosen
            // right away.
            param.DisplayList.Add(new ComboBoxRange(SingleCommands));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPFUNTYP";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPDTFORMT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Format";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPADDR";
            // Address starts at "0" in both cell and XML, the minimum of the 0 to 65534 range
            // added below.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPVAL";
            // Value starts at "0", the minimum of its 0 to 1 range.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 1));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Value";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPGPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The GPC row cannot be edited and has no header. Its XML text is set only in Save.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);
        }

        public override void Save(GenericObject parent, bool isModify)
        {
            Parameter objTypeParam = (Parameter)this.Parameters["TPOBJTYP"];
            Parameter funTypeParam = (Parameter)this.Parameters["TPFUNTYP"];
            Parameter gpcParam = (Parameter)Parameters["TPGPC"];
            // The GPC value is recomputed on every save so it reflects the current object type and
            // function.
            gpcParam.XmlInnerText = GetGpcNumber(objTypeParam.XmlInnerText, funTypeParam.XmlInnerText);

            // Only the first save generates the key from the parent's device ID and attaches the
            // action. Repeating this on modify would add it to ChildList twice.
            if (isModify == false)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Stores the new value, then updates only the parameters that depend on it and returns
        /// those in changedParamList. It always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "TPOBJTYP")
            {
                Parameter functionTypeParam = (Parameter)Parameters["TPFUNTYP"];

                // The function list is rebuilt for the new object type. Only Single Commands adds
                // Force Single Coil; any other value leaves the list empty.
                functionTypeParam.DisplayList.Clear();

                if (newXmlValue == SingleCommands)
                {
                    functionTypeParam.DisplayList.Add(new ComboBoxRange(ForceSingleCoil));
                }

                changedParamList.Add(functionTypeParam);

            }

            if (param.Key == "TPFUNTYP")
            {
                Parameter objectTypeParam = (Parameter)Parameters["TPOBJTYP"];
                Parameter formatTypeParam = (Parameter)Parameters["TPDTFORMT"];
                // The format row is disabled only for Single Commands with Force Single Coil.
                // Other pairs leave its enabled state unchanged.
                if ((objectTypeParam as Parameter).XmlInnerText == SingleCommands && newXmlValue == ForceSingleCoil)
                {
                    formatTypeParam.IsCellEnabled = false;
                }
                changedParamList.Add(formatTypeParam);
            }
            return true;
        }

        /// <summary>
        /// Returns "21" when the pair is ("Single Commands", "Force Single Coil") and "0"
        /// otherwise, including when either value is still empty.
        /// </summary>
        private string GetGpcNumber(string objectType, string function)
        {
            int gpcNo = -1;
            if (objectType == SingleCommands && function == ForceSingleCoil)
            {
                gpcNo = 21;
            }
            else
            {
                gpcNo = 0;
            }

            return gpcNo.ToString();
        }
    }
}
