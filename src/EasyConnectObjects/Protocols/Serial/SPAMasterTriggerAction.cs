/*
 * Builds a SPA Master trigger action with five parameters: read or write, channel number, data
 * type, data number and value. As in the trigger, the constructor fills rowColIndexTable before
 * InitializeParameters reads it. The element gets its key and its parent only when Save is called
 * for a new element. ModifyParameter stores an edit and, for the read/write choice, makes the
 * value cell editable only for a write.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPAMasterTriggerAction : TriggerAction
    {
        #region variables

        /// <summary>
        /// Maps each parameter key to its grid row. It is filled once by InitRowColIndexTable
        /// before the parameters are built.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        #endregion variables

        #region constructor

        /// <summary>
        /// trigger action constructor
        /// </summary>
        /// <param name="triggerActionNo">trigger action number</param>
        public SPAMasterTriggerAction(int triggerActionNo)
        {
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            this.ElementType = ElementType.TriggerAction;
            this.TriggerActionNo = triggerActionNo;
            // For example, action number 2 gives the name "TriggerAction2".
            Name = "TriggerAction" + TriggerActionNo;

            // The table must be filled first, because each parameter block looks up its
            // RowColIndex in it and a missing key throws.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion constructor

        #region functions

        /// <summary>
        /// initialize the row and col index with Parameter key value
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            // Positions run from TPRDWR 0 to TPVAL 4 and match each parameter's XmlIndex and node
            // name, P1 to P5.
            rowColIndexTable.Add("TPRDWR", index++);
            rowColIndexTable.Add("TPCHNO", index++);
            rowColIndexTable.Add("TPDT", index++);
            rowColIndexTable.Add("TPDN", index++);
            rowColIndexTable.Add("TPVAL", index++);

        }

        /// <summary>
        /// update the parameter list to add the SPA Master trigger action parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = "TPRDWR";
            // "Read" is displayed and "0" is stored; ModifyParameter compares against the stored
            // "0" or "1".
            param.CellValue = "Read";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Read", "0"));
            param.DisplayList.Add(new ComboBoxRange("Write", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Read Or Write";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPCHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPDT";
            param.CellValue = "I";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("I"));
            param.DisplayList.Add(new ComboBoxRange("L"));
            param.DisplayList.Add(new ComboBoxRange("M"));
            param.DisplayList.Add(new ComboBoxRange("O"));
            param.DisplayList.Add(new ComboBoxRange("S"));
            param.DisplayList.Add(new ComboBoxRange("V"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = "I";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPDN";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TPVAL";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            // Starts disabled because the default is Read; only a change to Write makes it
            // editable.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Value";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// attach the element to its parent when it is newly added
        /// </summary>
        /// <param name="parent">parent object</param>
        /// <param name="isModify">is modify</param>
        public override void Save(GenericObject parent, bool isModify)
        {
            // The key and the parent link are set only for a new element, so a modify call does
            // not add it to ChildList a second time.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// update the parameter and parameter display control and xml content on modiflying the parameter
        /// </summary>
        /// <param name="param">modified parameter</param>
        /// <param name="newXmlValue">xml value for modified parameter</param>
        /// <param name="changedParamList">updated parameter list</param>
        /// <param name="mode">add or remove mode</param>
        /// <returns>true on success</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Only TPRDWR has a dependent; edits to any other key only update the stored value.
            if (param.Key == "TPRDWR")
            {
                Parameter param1 = (Parameter)Parameters["TPVAL"];
                // "1" (Write) enables TPVAL; "0" or any other value disables it.
                param1.IsCellEnabled = newXmlValue == "1" ? true : false;
                changedParamList.Add(param1);
            }
            // Returns true on every path.
            return true;
        }

        #endregion functions
    }
}
