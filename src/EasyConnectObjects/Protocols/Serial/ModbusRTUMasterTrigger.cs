/*
 * Models one trigger of a Modbus RTU master as eight keyed parameters: name, trigger mode, object
 * type, function, format, address, value and a GPC code. The cells form a chain. The trigger mode
 * decides whether the others are usable and offers the single object type; the object type fills
 * the function list; and the function decides whether the format cell stays enabled.
 * ModifyParameter applies these rules as values change and reports the affected cells. Save
 * derives the GPC code from object type and function and, on first save, keys the trigger and
 * attaches it to its parent.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using GlobalData;
    using System.Windows.Forms;

    class ModbusRTUMasterTrigger : Trigger
    {
        /// <summary>
        /// These strings serve both as combo box text and as the values compared in ModifyParameter
        /// and GetGpcNumber, so editing one changes both uses at once.
        /// </summary>
        private const string SingleCommands = "Single Commands";
        private const string ForceSingleCoil = "Force Single Coil";
        private const string Disable = "Disable";
        private const string WriteCommandAndBlock = "Write Command and Block";

        /// <summary>
        /// Maps each key to its grid position. InitRowColIndexTable fills it before
        /// InitializeParameters reads it.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Name must be set before InitializeParameters, because the TGRNAME cell copies it. The
        /// element key and the parent are assigned later, in Save, not here.
        /// </summary>
        public ModbusRTUMasterTrigger(int triggerNumber)
        {
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");
            ElementType = ElementType.Trigger;
            TriggerNumber = triggerNumber;
            // Example: triggerNumber 3 gives Name "Trigger3".
            Name = "Trigger" + TriggerNumber;

            InitRowColIndexTable();
            InitializeParameters();
        }
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("TGRNAME", i++);
            rowColIndexTable.Add("TGRON", i++);
            rowColIndexTable.Add("TGROBJTYP", i++);
            rowColIndexTable.Add("TGRFUNTYP", i++);
            rowColIndexTable.Add("TGRDTFORMT", i++);
            rowColIndexTable.Add("TGRADDR", i++);
            rowColIndexTable.Add("TGRVAL", i++);
            // TGRGPC gets -1 instead of the next number, which keeps it outside positions 0 to 6
            // used by the other seven cells. It has no header text and starts disabled.
            rowColIndexTable.Add("TGRGPC", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "TGRNAME";
            param.CellValue = Name;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Trigger Name";
            // The cell shows the name but stores only the number: trigger 3 displays "Trigger3"
            // and writes "3".
            param.XmlInnerText = Convert.ToString(TriggerNumber);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "TGRON";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Disable is stored as 0 and Write Command and Block as 3. The cell starts empty, so
            // no mode is set until one is chosen or loaded.
            param.DisplayList.Add(new GlobalData.ComboBoxRange(Disable, @"0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange(WriteCommandAndBlock, @"3"));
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
            param.Key = "TGROBJTYP";
            param.CellValue = string.Empty;
            // Object type and function start with no choices. ModifyParameter fills them once a
            // trigger mode, and then an object type, are chosen.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRFUNTYP";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRDTFORMT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Format";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRADDR";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // ModifyParameter reads DisplayList[0] of address and value as a TextBoxRange to take
            // its minimum as a default, so each range must stay the first entry.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRVAL";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 1));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Value";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRGPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);


        }

        /// <summary>
        /// The GPC code is recomputed on every save from the current object type and function XML
        /// values. With isModify false, the trigger also gets an Elementkey built from the parent's
        /// device ID and is added to the parent's ChildList. With isModify true, only the GPC code
        /// is refreshed.
        /// </summary>
        public override void Save(GenericObject parent, bool isModify)
        {
            Parameter objType = (Parameter)Parameters["TGROBJTYP"];
            Parameter funType = (Parameter)Parameters["TGRFUNTYP"];
            Parameter gpc = (Parameter)Parameters["TGRGPC"];

            gpc.XmlInnerText = GetGpcNumber(objType.XmlInnerText, funType.XmlInnerText);



            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// modify function for changes in gridview parameter
        /// </summary>
        /// <param name="param">Parameter object of index / propertyname etc</param>
        /// <param name="newXmlValue">if comboBox, then new selected value, else text box new text</param>
        /// <param name="changedParamList">parameters whose state changed as a result</param>
        /// <param name="mode">update mode; LOAD keeps the stored values</param>
        /// <returns>always true</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter objType, funType, format, tgrAddr, tgrVal;

            // Outside LOAD mode, changing the trigger mode first empties and re-enables the five
            // dependent cells and clears both choice lists; in LOAD mode, values read from storage
            // are kept. After that, Disable switches all five off, while Write Command and Block
            // offers Single Commands as the object type.
            if (param.Key == "TGRON")
            {
                objType = (Parameter)Parameters["TGROBJTYP"];
                funType = (Parameter)Parameters["TGRFUNTYP"];
                format = (Parameter)Parameters["TGRDTFORMT"];
                tgrAddr = (Parameter)Parameters["TGRADDR"];
                tgrVal = (Parameter)Parameters["TGRVAL"];

                if (mode != UpdateType.LOAD)
                {
                    objType.DisplayList.Clear();
                    funType.DisplayList.Clear();
                    format.IsCellEnabled = funType.IsCellEnabled = objType.IsCellEnabled = true;
                    tgrAddr.IsCellEnabled = tgrVal.IsCellEnabled = true;
                    objType.CellValue = funType.CellValue = format.CellValue = string.Empty;
                    tgrAddr.CellValue = tgrVal.CellValue = string.Empty;
                    objType.XmlInnerText = funType.XmlInnerText = format.XmlInnerText = string.Empty;
                    tgrAddr.XmlInnerText = tgrVal.XmlInnerText = string.Empty;
                }
                // This compares the display text derived from newXmlValue, so a stored "0" matches
                // Disable and a stored "3" matches Write Command and Block.
                if (param.CellValue == Disable)
                {
                    format.IsCellEnabled = funType.IsCellEnabled = objType.IsCellEnabled = false;
                    tgrAddr.IsCellEnabled = tgrVal.IsCellEnabled = false;
                }
                else if (param.CellValue == WriteCommandAndBlock)
                {
                    objType.DisplayList.Add(new GlobalData.ComboBoxRange(SingleCommands));
                    // Outside LOAD mode, address and value default to their range minimums:
                    // TextBoxRange(0, 65534) gives "0" for address and TextBoxRange(0, 1) gives
                    // "0" for value.
                    if (mode != UpdateType.LOAD)
                    {
                        tgrAddr.CellValue = ((GlobalData.TextBoxRange)tgrAddr.DisplayList[0]).minRange.ToString();
                        tgrAddr.XmlInnerText = ((GlobalData.TextBoxRange)tgrAddr.DisplayList[0]).minRange.ToString();
                        tgrVal.CellValue = ((GlobalData.TextBoxRange)tgrVal.DisplayList[0]).minRange.ToString();
                        tgrVal.XmlInnerText = ((GlobalData.TextBoxRange)tgrVal.DisplayList[0]).minRange.ToString();
                    }
                }
                // All five cells are reported in either mode, so the caller can redraw their
                // contents and enabled state.
                changedParamList.Add(objType);
                changedParamList.Add(funType);
                changedParamList.Add(format);
                changedParamList.Add(tgrAddr);
                changedParamList.Add(tgrVal);
            }
            // The function list is rebuilt from scratch. Only Single Commands offers a function
            // (Force Single Coil); any other value leaves the list empty.
            if (param.Key == "TGROBJTYP")
            {
                funType = (Parameter)Parameters["TGRFUNTYP"];
                funType.DisplayList.Clear();
                if (newXmlValue == SingleCommands)
                {
                    funType.DisplayList.Add(new GlobalData.ComboBoxRange(ForceSingleCoil));
                }
                changedParamList.Add(funType);
            }
            // The Single Commands with Force Single Coil pair disables the format cell. Nothing
            // here re-enables it for other pairs; that happens only when the trigger mode changes
            // outside LOAD mode.
            if (param.Key == "TGRFUNTYP")
            {
                objType = (Parameter)Parameters["TGROBJTYP"];
                format = (Parameter)Parameters["TGRDTFORMT"];
                if (objType.XmlInnerText == SingleCommands && newXmlValue == ForceSingleCoil)
                {
                    format.IsCellEnabled = false;
                }
                changedParamList.Add(format);
            }

            return true;
        }
        /// <summary>
        /// Gives the GPC code that Save writes. Single Commands with Force Single Coil gives "21",
        /// and any other pair, including empty values, gives "0". The initial -1 is overwritten in
        /// both branches, so it is never returned.
        /// </summary>
        private string GetGpcNumber(string objectType, string function)
        {
            int i = -1;
            if (objectType == SingleCommands && function == ForceSingleCoil)
            {
                i = 21;
            }
            else
            {
                i = 0;
            }
            return (i.ToString());
        }
    }

}
