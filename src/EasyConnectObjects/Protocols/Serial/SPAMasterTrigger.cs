/*
 * Builds a SPA Master trigger element with seven parameters: name, trigger source, channel, data
 * type, data number, value and event number. The constructor names the element from its trigger
 * number and fills rowColIndexTable before InitializeParameters, which reads grid positions from
 * it. The element gets its key and its place in the tree later, in Save, and only when it is new.
 * ModifyParameter stores an edit and, when the trigger source changes, switches which of the
 * dependent cells can be edited.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPAMasterTrigger : Trigger
    {
        #region variables

        /// <summary>
        /// Maps each parameter key to its grid row. It is filled once by InitRowColIndexTable and
        /// read by InitializeParameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        #endregion variables

        #region constructor

        /// <summary>
        /// trigger constructor
        /// </summary>
        /// <param name="triggerNumber">trigger number</param>
        public SPAMasterTrigger(int triggerNumber)
        {
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            this.ElementType = ElementType.Trigger;
            this.TriggerNumber = triggerNumber;
            // For example, trigger number 3 gives the name "Trigger3", which also becomes the
            // TGRNAME cell text.
            Name = "Trigger" + TriggerNumber;

            // The table must be filled first, because each parameter block looks up its row in it.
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

            // Positions run from TGRNAME 0 to TGREVTNO 6 and match each parameter's XmlIndex and
            // node name, P1 to P7.
            rowColIndexTable.Add("TGRNAME", index++);
            rowColIndexTable.Add("TGRON", index++);
            rowColIndexTable.Add("TGRCHNO", index++);
            rowColIndexTable.Add("TGRDT", index++);
            rowColIndexTable.Add("TGRDN", index++);
            rowColIndexTable.Add("TGRVAL", index++);
            rowColIndexTable.Add("TGREVTNO", index++);
        }

        /// <summary>
        /// update the parameter list to add the SPA Master trigger parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            //triger name
            param = new Parameter();
            param.Key = "TGRNAME";
            // The trigger name is shown in full but written as the bare number, for example
            // "Trigger3" in the grid and "3" in the XML. The cell is read-only.
            param.CellValue = Name;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Trigger Name";
            param.XmlInnerText = Convert.ToString(TriggerNumber);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRON";
            // The trigger source starts empty in both display and XML form. The list maps Disable
            // to "0" up to Write command to "3".
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Event", "1"));
            param.DisplayList.Add(new ComboBoxRange("Data Update", "2"));
            param.DisplayList.Add(new ComboBoxRange("Write command", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Trigger On";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRCHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRDT";
            param.CellValue = "I";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("A"));
            param.DisplayList.Add(new ComboBoxRange("I"));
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
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRDN";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRVAL";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Value";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGREVTNO";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            // Starts disabled, which is the same state ModifyParameter sets for any TGRON value
            // other than "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// attach the element to its parent when it is newly added
        /// </summary>
        /// <param name="parent">parent object</param>
        /// <param name="isModify">is modify</param>
        public override void Save(GenericObject parent, bool isModify)
        {
            // The key and the parent link are set only for a new element. A modify call leaves
            // both untouched, so the element is not added to ChildList again.
            if (!isModify)
            {
                // The device part of the parent's key is combined with this element's type and
                // protocol type to form its own key.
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
            // Only TGRON has dependents; edits to any other key only update the stored value.
            if (param.Key == "TGRON")
            {
                Parameter param1 = (Parameter)Parameters["TGREVTNO"];
                Parameter param2 = (Parameter)Parameters["TGRDT"];
                Parameter param3 = (Parameter)Parameters["TGRDN"];
                Parameter param4 = (Parameter)Parameters["TGRVAL"];
                // Event ("1") enables only the event number and disables data type, data number
                // and value. Any other value, including empty, does the opposite; for example, "2"
                // (Data Update) disables TGREVTNO and enables the other three.
                param1.IsCellEnabled = newXmlValue == "1" ? true : false;
                changedParamList.Add(param1);
                param2.IsCellEnabled = newXmlValue != "1" ? true : false;
                changedParamList.Add(param2);
                param3.IsCellEnabled = newXmlValue != "1" ? true : false;
                changedParamList.Add(param3);
                param4.IsCellEnabled = newXmlValue != "1" ? true : false;
                changedParamList.Add(param4);
            }
            // Returns true on every path, and all four dependents are always reported after a
            // TGRON edit.
            return true;
        }

        #endregion functions
    }
}
