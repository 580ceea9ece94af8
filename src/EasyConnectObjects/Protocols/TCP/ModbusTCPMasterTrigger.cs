/*
 * Builds the editable parameter rows for one Modbus TCP master trigger and keeps the rows that
 * depend on each other in step as values change. The constructor fills a key-to-row table first,
 * because every parameter looks up its RowColIndex there while InitializeParameters creates it.
 * ModifyParameter cascades changes. Choosing Trigger On resets and enables or disables the five
 * rows below it. Choosing an object type refills the function list, and choosing a function may
 * disable the format row. Save derives the hidden TGRGPC value from object type and function, and
 * on the first save it keys the trigger and attaches it to its parent.
 */
using System;
using EasyConnect.EasyConnectObjects;
using System.Collections.Generic;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
  class ModbusTCPMasterTrigger : Trigger
    {
      #region CONSTANT VALUES

      /// <summary>
      /// These strings are both the text of the combo items and the values ModifyParameter and
      /// GetGpcNumber compare against, so editing one changes what the comparisons match.
      /// </summary>
      private const string SingleCommands = "Single Commands";
      private const string ForceSingleCoil = "Force Single Coil";
      /// <summary>
      /// Disable and WriteCommandAndBlock label the TGRON items, and ModifyParameter tests TGRON's
      /// display text (CellValue) against them, not its XML value.
      /// </summary>
      private const string Disable = "Disable";
      private const string WriteCommandAndBlock = "Write Command and Block";

      #endregion

      /// <summary>
      /// Maps each parameter key to its grid row. TGRGPC is given -1 instead of a counted row.
      /// </summary>
      Dictionary<string, int> rowColIndexTable;

      /// <summary>
      /// The order matters. InitRowColIndexTable must run before InitializeParameters, or every
      /// rowColIndexTable lookup there would throw KeyNotFoundException.
      /// </summary>
      public ModbusTCPMasterTrigger(int triggerNumber)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master");
            this.ElementType = ElementType.Trigger;
            this.TriggerNumber = triggerNumber;
            this.Name = "Trigger" + TriggerNumber;

            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            // The post-increment numbers the rows in insertion order: TGRNAME 0, TGRON 1 and so on
            // up to TGRVAL 6.
            int rowIndex = 0;
            rowColIndexTable.Add("TGRNAME", rowIndex++);
            rowColIndexTable.Add("TGRON", rowIndex++);
            rowColIndexTable.Add("TGROBJTYP", rowIndex++);
            rowColIndexTable.Add("TGRFUNTYP", rowIndex++);
            rowColIndexTable.Add("TGRDTFORMT", rowIndex++);
            rowColIndexTable.Add("TGRADDR", rowIndex++);
            rowColIndexTable.Add("TGRVAL", rowIndex++);
            rowColIndexTable.Add("TGRGPC", -1);
        }

        /// <summary>
        /// Creates the eight parameters, with XmlIndex 0 to 7 and node names P1 to P8 in the same
        /// order, and stores each in Parameters under its Key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "TGRNAME";
            param.CellValue = Name;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Trigger Name";
            // The cell shows the Name ("Trigger" plus the number) and is not editable, while the
            // XML text holds only the bare trigger number.
            param.XmlInnerText = Convert.ToString(this.TriggerNumber);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TGRON";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each item pairs display text with an XML value, for example Disable with "0" and
            // Write Command and Block with "3".
            param.DisplayList.Add(new ComboBoxRange(Disable, "0"));
            param.DisplayList.Add(new ComboBoxRange(WriteCommandAndBlock, "3"));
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
            // The object type list starts empty. ModifyParameter fills it only when TGRON becomes
            // Write Command and Block.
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
            // The function list starts empty. ModifyParameter fills it when an object type is
            // chosen.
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
            // ModifyParameter reads DisplayList[0] as a TextBoxRange and uses its minRange as the
            // reset value, so this range must stay the first entry.
            param.DisplayList.Add(new TextBoxRange(0, 65534));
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
            // The value range is 0 to 1. Its minimum, 0, is the default that ModifyParameter
            // writes back on reset.
            param.DisplayList.Add(new TextBoxRange(0, 1));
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
            // The GPC row cannot be edited and has no header. Its XML text is set only by Save,
            // through GetGpcNumber.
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

        public override void Save(GenericObject parent, bool isModify)
        {
            Parameter objTypeParam = (Parameter)this.Parameters["TGROBJTYP"];
            Parameter funTypeParam = (Parameter)this.Parameters["TGRFUNTYP"];
            Parameter gpcParam = (Parameter)Parameters["TGRGPC"];
            // The GPC value is recomputed on every save, including modify saves, so it follows the
            // object type and function currently stored.
            gpcParam.XmlInnerText = GetGpcNumber(objTypeParam.XmlInnerText, funTypeParam.XmlInnerText);

            // Only the first save creates the key and attaches the trigger. Running this again on
            // a modify would add the same trigger to parent.ChildList a second time.
            if (isModify == false)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Stores the new value in param, then updates the parameters that depend on it and returns
        /// them in changedParamList. It returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The display text is derived from the new XML value before the key checks run,
            // because the TGRON branch compares CellValue and not newXmlValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter objectTypeParam, functionTypeParam, formatTypeParam, addressParam, valueParam;

            if (param.Key == "TGRON")
            {
                objectTypeParam = (Parameter)Parameters["TGROBJTYP"];
                functionTypeParam = (Parameter)Parameters["TGRFUNTYP"];
                formatTypeParam = (Parameter)Parameters["TGRDTFORMT"];
                addressParam = (Parameter)Parameters["TGRADDR"];
                valueParam = (Parameter)Parameters["TGRVAL"];

                // Outside LOAD mode, changing TGRON wipes the lists, values and XML of all five
                // dependent rows and enables them. In LOAD mode these rows keep what they hold.
                if (mode != UpdateType.LOAD)
                {
                    objectTypeParam.DisplayList.Clear();
                    functionTypeParam.DisplayList.Clear();
                    objectTypeParam.IsCellEnabled = functionTypeParam.IsCellEnabled = formatTypeParam.IsCellEnabled = true;
                    addressParam.IsCellEnabled = valueParam.IsCellEnabled = true;

                    objectTypeParam.CellValue = functionTypeParam.CellValue = formatTypeParam.CellValue = string.Empty;
                    addressParam.CellValue = valueParam.CellValue = string.Empty;

                    objectTypeParam.XmlInnerText = functionTypeParam.XmlInnerText = formatTypeParam.XmlInnerText = string.Empty;
                    addressParam.XmlInnerText = valueParam.XmlInnerText = string.Empty;
                }



                // After the reset, Disable leaves the five rows empty and not editable.
                if (param.CellValue == Disable)
                {
                    objectTypeParam.IsCellEnabled = functionTypeParam.IsCellEnabled = formatTypeParam.IsCellEnabled = false;
                    addressParam.IsCellEnabled = valueParam.IsCellEnabled = false;
                }
                else if (param.CellValue == WriteCommandAndBlock)
                {
                    // Write Command and Block offers Single Commands as the only object type. This
                    // is added in LOAD mode as well.
                    objectTypeParam.DisplayList.Add(new ComboBoxRange(SingleCommands));
                    if (mode != UpdateType.LOAD)
                    {
                        // Outside LOAD, address and value default to their range minimums. Both
                        // ranges start at 0, so both cells and their XML become "0".
                        addressParam.CellValue = ((TextBoxRange)addressParam.DisplayList[0]).minRange.ToString();

                        addressParam.XmlInnerText = ((TextBoxRange)addressParam.DisplayList[0]).minRange.ToString();
                        valueParam.CellValue = ((TextBoxRange)valueParam.DisplayList[0]).minRange.ToString();
                        valueParam.XmlInnerText = ((TextBoxRange)valueParam.DisplayList[0]).minRange.ToString();
                    }
                }
                // All five dependents are reported whichever branch ran, so the caller refreshes
                // them even when neither Disable nor Write Command and Block matched.
                changedParamList.Add(objectTypeParam);
                changedParamList.Add(functionTypeParam);
                changedParamList.Add(formatTypeParam);
                changedParamList.Add(addressParam);
                changedParamList.Add(valueParam);
            }

            // A new object type rebuilds the function list. Only Single Commands yields an option,
            // Force Single Coil; any other value leaves the list empty.
            if (param.Key == "TGROBJTYP")
            {
                functionTypeParam = (Parameter)Parameters["TGRFUNTYP"];

                functionTypeParam.DisplayList.Clear();

                if (newXmlValue == SingleCommands)
                {
                    functionTypeParam.DisplayList.Add(new ComboBoxRange(ForceSingleCoil));
                }
                changedParamList.Add(functionTypeParam);
            }

            // The format row is disabled only for Single Commands with Force Single Coil. Any
            // other pair leaves IsCellEnabled as it was and does not turn it back on.
            if (param.Key == "TGRFUNTYP")
            {
                objectTypeParam = (Parameter)Parameters["TGROBJTYP"];
                formatTypeParam = (Parameter)Parameters["TGRDTFORMT"];
                if ((objectTypeParam as Parameter).XmlInnerText == SingleCommands && newXmlValue == ForceSingleCoil)
                {
                    formatTypeParam.IsCellEnabled = false;
                }
                changedParamList.Add(formatTypeParam);
            }
            return true;
        }

        /// <summary>
        /// Returns "21" for ("Single Commands", "Force Single Coil") and "0" for anything else,
        /// including unset empty strings. The initial -1 is always overwritten, so it is never
        /// returned.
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
