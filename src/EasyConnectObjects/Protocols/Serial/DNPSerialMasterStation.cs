/*
 * Defines the configuration model of a serial DNP master node that sits under a parent device
 * object. The constructor builds the node's key and name, registers the node as a child of its
 * parent, and fills a fixed set of node parameters with default display and stored values.
 * Parameter edits go through ModifyParameter, which switches the enabled state of dependent cells
 * and hands those cells back so the caller can redraw them. The node's child rows describe point
 * ranges by object type, start number and count. The two IsRowOverlapped overloads reject ranges
 * that share points with another row of the same type by throwing, and the remaining overrides
 * supply default rows, combo box contents, auto-map grouping and the merge of imported worksheet
 * rows into mapped rows.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

#endregion

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Node-level object of the serial DNP master protocol. Its Parameters collection and ChildList
    /// come from Station, and every lookup by key in this class, such as Parameters["CSYNCTYPE"],
    /// relies on InitializeParameters having added that key.
    /// </summary>
    internal class DNPSerialMasterStation : Station
    {
        //Dictionary table to store index of parameter
        private Dictionary<string, int> rowColIndexTable;

        public DNPSerialMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Master");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Master");

            // The element key combines this node's element type and protocol type with the device
            // ID taken from the parent's key, so the parent must already carry its Elementkey when
            // this constructor runs.
            string parentId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentId);
            // StationNo must be set before InitializeParameters runs, because the NODENO parameter
            // copies its stored text from it.
            StationNo = stationNo;
            // For stationNo 3 this gives "Node_3", and the same text becomes the display name.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The node adds itself to the parent's ChildList here, with no check for an existing
            // entry, so each construction adds one more child.
            parent.ChildList.Add(this);
            // The index table must be built before InitializeParameters, which reads it once for
            // every parameter; until then the field is null and the first lookup would throw.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its RowColIndex. A fresh dictionary is created on every call,
        /// so calling this method again resets the table instead of adding duplicate keys, which
        /// Dictionary.Add would reject.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // The post-increment hands out consecutive positions in the order of the Add calls:
            // SOURCE gets 0, DESTINATION 1, and so on up to DEFTOUT at 19. This grid order is
            // independent of XmlIndex, so SOURCE has grid position 0 but XmlIndex 3.
            int index = 0;
            rowColIndexTable.Add("SOURCE", index++);
            rowColIndexTable.Add("DESTINATION", index++);
            rowColIndexTable.Add("LSP", index++);
            rowColIndexTable.Add("CSYNC", index++);
            rowColIndexTable.Add("CSYNCTYPE", index++);
            rowColIndexTable.Add("CSYNCINT", index++);
            rowColIndexTable.Add("CSYNCDELAY", index++);
            rowColIndexTable.Add("INTEN", index++);
            rowColIndexTable.Add("INTTYPE", index++);
            rowColIndexTable.Add("INTINT", index++);
            rowColIndexTable.Add("EVENTEN", index++);
            rowColIndexTable.Add("UNSOLSTART", index++);
            rowColIndexTable.Add("CLASSEN", index++);
            rowColIndexTable.Add("CLASS0INT", index++);
            rowColIndexTable.Add("CLASS1INT", index++);
            rowColIndexTable.Add("CLASS2INT", index++);
            rowColIndexTable.Add("CLASS3INT", index++);
            rowColIndexTable.Add("DIAGPTEVNT", index++);
            rowColIndexTable.Add("STATCHNGEVNT", index++);
            rowColIndexTable.Add("DEFTOUT", index++);
            // The seven keys from here on get -1 instead of a position in the 0 to 19 sequence,
            // and their parameters carry that -1 as RowColIndex.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("CMDTYPE", -1);
            rowColIndexTable.Add("CMDONTIME", -1);
            rowColIndexTable.Add("CMDOFFTIME", -1);
            rowColIndexTable.Add("CMDFROMSLAVE", -1);
            rowColIndexTable.Add("CMDAUTODELAY", -1);
        }

        /// <summary>
        /// Builds the 27 node parameters in a fixed order. XmlIndex runs from 0 to 26 and
        /// XmlNodeName from P1 to P27 in the same order, and each Key equals its Type attribute.
        /// CellValue is the text shown in the grid and XmlInnerText the stored value; for combo
        /// boxes the two match one ComboBoxRange pair, such as "True" with "1". Reordering these
        /// blocks changes the XML positions but not the grid positions, which come from the index
        /// table.
        /// </summary>
        public override void InitializeParameters()
        {
            // NODENO shows an empty, disabled cell while its stored text holds the station number.
            var parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node Number";
            parameter.XmlInnerText = StationNo.ToString();
            parameter.XmlAttributes.Add("Type", "NODENO");
            parameter.RowColIndex = rowColIndexTable["NODENO"];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            parameter.Key = "NODENO";
            Parameters.Add("NODENO", parameter);

            // The node state is fixed: it is stored as "1", shown as "1", and its cell is
            // disabled.
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "NSTATE");
            parameter.RowColIndex = rowColIndexTable["NSTATE"];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            parameter.Key = "NSTATE";
            Parameters.Add("NSTATE", parameter);

            // DESTINATION takes XmlIndex 2 and node P3 but grid position 1, and it accepts 0 to
            // 65534 through its TextBoxRange.
            parameter = new Parameter();
            parameter.CellValue = "4";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65534));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Destination Address";
            parameter.XmlInnerText = "4";
            parameter.XmlAttributes.Add("Type", "DESTINATION");
            parameter.RowColIndex = rowColIndexTable["DESTINATION"];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            parameter.Key = "DESTINATION";
            Parameters.Add("DESTINATION", parameter);

            // SOURCE takes XmlIndex 3 but grid position 0, so the XML order and the grid order of
            // these two addresses are swapped.
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65534));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Source Address";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "SOURCE");
            parameter.RowColIndex = rowColIndexTable["SOURCE"];
            parameter.XmlIndex = 3;
            parameter.XmlNodeName = "P4";
            parameter.Key = "SOURCE";
            Parameters.Add("SOURCE", parameter);

            // The link status interval is entered in seconds, from 0 to 4294966, with a default of
            // 5.
            parameter = new Parameter();
            parameter.CellValue = "5";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294966));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Link Status Request Interval (0-4294966 sec)";
            parameter.XmlInnerText = "5";
            parameter.XmlAttributes.Add("Type", "LSP");
            parameter.RowColIndex = rowColIndexTable["LSP"];
            parameter.XmlIndex = 4;
            parameter.XmlNodeName = "P5";
            parameter.Key = "LSP";
            Parameters.Add("LSP", parameter);

            // Time sync starts on, stored as "1", which is why the CSYNCTYPE cell below starts
            // enabled.
            parameter = new Parameter();
            parameter.CellValue = "True";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Time Synchronization";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CSYNC");
            parameter.RowColIndex = rowColIndexTable["CSYNC"];
            parameter.XmlIndex = 5;
            parameter.XmlNodeName = "P6";
            parameter.Key = "CSYNC";
            Parameters.Add("CSYNC", parameter);

            // The sync type starts as End of Init, stored as "0"; only the Interval choice, stored
            // as "1", enables the interval cell in ModifyParameter.
            parameter = new Parameter();
            parameter.CellValue = "End of Init";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("End of Init", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Time Synchronization Type";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "CSYNCTYPE");
            parameter.RowColIndex = rowColIndexTable["CSYNCTYPE"];
            parameter.XmlIndex = 6;
            parameter.XmlNodeName = "P7";
            parameter.Key = "CSYNCTYPE";
            Parameters.Add("CSYNCTYPE", parameter);

            // The interval cell starts disabled to match the rule in ModifyParameter: it is
            // enabled only when CSYNC is "1" and CSYNCTYPE is "1", and with the defaults "1" and
            // "0" it stays off.
            parameter = new Parameter();
            parameter.CellValue = "60";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294966));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Time Synchronization Interval (0-4294966 sec)";
            parameter.XmlInnerText = "60";
            parameter.XmlAttributes.Add("Type", "CSYNCINT");
            parameter.RowColIndex = rowColIndexTable["CSYNCINT"];
            parameter.XmlIndex = 7;
            parameter.XmlNodeName = "P8";
            parameter.Key = "CSYNCINT";
            Parameters.Add("CSYNCINT", parameter);

            // Auto delay calculation is not one of the keys handled in ModifyParameter, so its
            // cell stays enabled whatever the sync settings are.
            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Auto Delay Calculation";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "CSYNCDELAY");
            parameter.RowColIndex = rowColIndexTable["CSYNCDELAY"];
            parameter.XmlIndex = 8;
            parameter.XmlNodeName = "P9";
            parameter.Key = "CSYNCDELAY";
            Parameters.Add("CSYNCDELAY", parameter);

            // The integrity poll settings follow the same three-cell pattern as time sync: an
            // enable flag, a type, and an interval that depends on both.
            parameter = new Parameter();
            parameter.CellValue = "True";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Integrity Poll";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "INTEN");
            parameter.RowColIndex = rowColIndexTable["INTEN"];
            parameter.XmlIndex = 9;
            parameter.XmlNodeName = "P10";
            parameter.Key = "INTEN";
            Parameters.Add("INTEN", parameter);

            parameter = new Parameter();
            parameter.CellValue = "End of Init";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("End of Init", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Interval", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Integrity Poll Type";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "INTTYPE");
            parameter.RowColIndex = rowColIndexTable["INTTYPE"];
            parameter.XmlIndex = 10;
            parameter.XmlNodeName = "P11";
            parameter.Key = "INTTYPE";
            Parameters.Add("INTTYPE", parameter);

            // Starts disabled for the same reason as CSYNCINT, because INTEN defaults to "1" and
            // INTTYPE defaults to "0".
            parameter = new Parameter();
            parameter.CellValue = "60";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294966));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Integrity Poll Interval (0-4294966 sec)";
            parameter.XmlInnerText = "60";
            parameter.XmlAttributes.Add("Type", "INTINT");
            parameter.RowColIndex = rowColIndexTable["INTINT"];
            parameter.XmlIndex = 11;
            parameter.XmlNodeName = "P12";
            parameter.Key = "INTINT";
            Parameters.Add("INTINT", parameter);

            // The auto event poll flag has no dependent cells in ModifyParameter.
            parameter = new Parameter();
            parameter.CellValue = "True";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Auto Event Poll";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "EVENTEN");
            parameter.RowColIndex = rowColIndexTable["EVENTEN"];
            parameter.XmlIndex = 12;
            parameter.XmlNodeName = "P13";
            parameter.Key = "EVENTEN";
            Parameters.Add("EVENTEN", parameter);

            // This combo box uses Disable and Enable as its display texts instead of False and
            // True, stored as "0" and "1".
            parameter = new Parameter();
            parameter.CellValue = "Disable";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Unsol command type at restart IIN";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "UNSOLSTART");
            parameter.RowColIndex = rowColIndexTable["UNSOLSTART"];
            parameter.XmlIndex = 13;
            parameter.XmlNodeName = "P14";
            parameter.Key = "UNSOLSTART";
            Parameters.Add("UNSOLSTART", parameter);

            // Class polling starts on, stored as "1", so the four class interval cells below start
            // enabled, as ModifyParameter would set them.
            parameter = new Parameter();
            parameter.CellValue = "True";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Class Poll";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CLASSEN");
            parameter.RowColIndex = rowColIndexTable["CLASSEN"];
            parameter.XmlIndex = 14;
            parameter.XmlNodeName = "P15";
            parameter.Key = "CLASSEN";
            Parameters.Add("CLASSEN", parameter);

            // The four class intervals accept 0 to 4294967295 milliseconds, the full unsigned
            // 32-bit range. Their defaults rise from 0 for class 0 through 1000, 2000 and 3000 for
            // classes 1 to 3.
            parameter = new Parameter();
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Class 0 Poll Interval (0–4294967295 msec)";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "CLASS0INT");
            parameter.RowColIndex = rowColIndexTable["CLASS0INT"];
            parameter.XmlIndex = 15;
            parameter.XmlNodeName = "P16";
            parameter.Key = "CLASS0INT";
            Parameters.Add("CLASS0INT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Class 1 Poll Interval (0–4294967295 msec)";
            parameter.XmlInnerText = "1000";
            parameter.XmlAttributes.Add("Type", "CLASS1INT");
            parameter.RowColIndex = rowColIndexTable["CLASS1INT"];
            parameter.XmlIndex = 16;
            parameter.XmlNodeName = "P17";
            parameter.Key = "CLASS1INT";
            Parameters.Add("CLASS1INT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "2000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Class 2 Poll Interval (0–4294967295 msec)";
            parameter.XmlInnerText = "2000";
            parameter.XmlAttributes.Add("Type", "CLASS2INT");
            parameter.RowColIndex = rowColIndexTable["CLASS2INT"];
            parameter.XmlIndex = 17;
            parameter.XmlNodeName = "P18";
            parameter.Key = "CLASS2INT";
            Parameters.Add("CLASS2INT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "3000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Class 3 Poll Interval (0–4294967295 msec)";
            parameter.XmlInnerText = "3000";
            parameter.XmlAttributes.Add("Type", "CLASS3INT");
            parameter.RowColIndex = rowColIndexTable["CLASS3INT"];
            parameter.XmlIndex = 18;
            parameter.XmlNodeName = "P19";
            parameter.Key = "CLASS3INT";
            Parameters.Add("CLASS3INT", parameter);

            // CMDTYPE, CMDONTIME, CMDOFFTIME and CMDFROMSLAVE have no header text, an empty cell
            // value and no range entry; only their stored defaults carry a value.
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CMDTYPE");
            parameter.RowColIndex = rowColIndexTable["CMDTYPE"];
            parameter.XmlIndex = 19;
            parameter.XmlNodeName = "P20";
            parameter.Key = "CMDTYPE";
            Parameters.Add("CMDTYPE", parameter);

            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "500";
            parameter.XmlAttributes.Add("Type", "CMDONTIME");
            parameter.RowColIndex = rowColIndexTable["CMDONTIME"];
            parameter.XmlIndex = 20;
            parameter.XmlNodeName = "P21";
            parameter.Key = "CMDONTIME";
            Parameters.Add("CMDONTIME", parameter);

            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "500";
            parameter.XmlAttributes.Add("Type", "CMDOFFTIME");
            parameter.RowColIndex = rowColIndexTable["CMDOFFTIME"];
            parameter.XmlIndex = 21;
            parameter.XmlNodeName = "P22";
            parameter.Key = "CMDOFFTIME";
            Parameters.Add("CMDOFFTIME", parameter);

            // Unlike the other command entries, the execute delay has a header, a display value
            // and a millisecond range, with a default of 500.
            parameter = new Parameter();
            parameter.CellValue = "500";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Execute Delay (msec)";
            parameter.XmlInnerText = "500";
            parameter.XmlAttributes.Add("Type", "CMDAUTODELAY");
            parameter.RowColIndex = rowColIndexTable["CMDAUTODELAY"];
            parameter.XmlIndex = 22;
            parameter.XmlNodeName = "P23";
            parameter.Key = "CMDAUTODELAY";
            Parameters.Add("CMDAUTODELAY", parameter);

            // CMDFROMSLAVE receives XmlIndex 23, after CMDAUTODELAY at 22, because XmlIndex
            // follows the order of these blocks and not the order of the index table.
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "CMDFROMSLAVE");
            parameter.RowColIndex = rowColIndexTable["CMDFROMSLAVE"];
            parameter.XmlIndex = 23;
            parameter.XmlNodeName = "P24";
            parameter.Key = "CMDFROMSLAVE";
            Parameters.Add("CMDFROMSLAVE", parameter);

            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Diagnostic Point Event";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "DIAGPTEVNT");
            parameter.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            parameter.XmlIndex = 24;
            parameter.XmlNodeName = "P25";
            parameter.Key = "DIAGPTEVNT";
            Parameters.Add("DIAGPTEVNT", parameter);

            // The quality change setting stores "0" for External triggered only and "1" for
            // Generate Internal Event.
            parameter = new Parameter();
            parameter.CellValue = "External triggered only";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Event on Quality Change";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "STATCHNGEVNT");
            parameter.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            parameter.XmlIndex = 25;
            parameter.XmlNodeName = "P26";
            parameter.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", parameter);

            // The channel timeout is the last parameter, with XmlIndex 26 and grid position 19,
            // and it defaults to 30000 milliseconds.
            parameter = new Parameter();
            parameter.CellValue = "30000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Time Out (0 – 4294967295 msec)";
            parameter.XmlInnerText = "30000";
            parameter.XmlAttributes.Add("Type", "DEFTOUT");
            parameter.RowColIndex = rowColIndexTable["DEFTOUT"];
            parameter.XmlIndex = 26;
            parameter.XmlNodeName = "P27";
            parameter.Key = "DEFTOUT";
            Parameters.Add("DEFTOUT", parameter);
        }

        /// <summary>
        /// Applies a new stored value to a parameter and updates the enabled state of the cells
        /// that depend on it. The caller passes the stored form, for example "1" rather than
        /// "True", and receives the dependent parameters to refresh. At most one of the key
        /// branches below can match a given parameter.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
            UpdateType mode)
        {
            // The list is always created, so keys without dependents return an empty list. The
            // edited parameter itself is never added to it.
            changedParamList = new List<Parameter>();
            // The display text is derived from the new stored value through the parameter's own
            // GetDisplayValue, so CellValue and XmlInnerText stay a matching pair.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "CSYNC")
            {
                var csyncTypeParam = (Parameter)Parameters["CSYNCTYPE"];
                var csyncIntParam = (Parameter)Parameters["CSYNCINT"];

                // When time sync is switched on, the type cell is enabled and the interval cell
                // follows the type's current stored value. For example, CSYNC set to "1" while
                // CSYNCTYPE holds "0" leaves the interval disabled.
                if (newXmlValue == "1")
                {
                    csyncTypeParam.IsCellEnabled = true;
                    csyncIntParam.IsCellEnabled = csyncTypeParam.XmlInnerText == "1";
                }
                else
                {
                    // Switching sync off disables both dependent cells but leaves their stored
                    // values unchanged, so switching it back on restores the earlier interval
                    // state.
                    csyncIntParam.IsCellEnabled = csyncTypeParam.IsCellEnabled = false;
                }

                // Both dependents are returned even when their enabled state did not actually
                // change.
                changedParamList.Add(csyncTypeParam);
                changedParamList.Add(csyncIntParam);
            }

            // The interval cell follows only the new type value: "1" (Interval) enables it and any
            // other value disables it.
            if (param.Key == "CSYNCTYPE")
            {
                var csyncIntParamToUpdate = (Parameter)Parameters["CSYNCINT"];
                csyncIntParamToUpdate.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(csyncIntParamToUpdate);
            }

            // Integrity poll dependencies mirror the time sync branch: INTTYPE is enabled with
            // INTEN, and INTINT additionally needs INTTYPE to hold "1".
            if (param.Key == "INTEN")
            {
                var intTypeParam = (Parameter)Parameters["INTTYPE"];
                var intIntParam = (Parameter)Parameters["INTINT"];

                if (newXmlValue == "1")
                {
                    intTypeParam.IsCellEnabled = true;
                    intIntParam.IsCellEnabled = intTypeParam.XmlInnerText == "1";
                }
                else
                {
                    intIntParam.IsCellEnabled = intTypeParam.IsCellEnabled = false;
                }

                changedParamList.Add(intTypeParam);
                changedParamList.Add(intIntParam);
            }

            // As with CSYNCTYPE, the interval cell is enabled only when the new type value is "1".
            if (param.Key == "INTTYPE")
            {
                var intIntParamToUpdate = (Parameter)Parameters["INTINT"];
                intIntParamToUpdate.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(intIntParamToUpdate);
            }

            // The four class interval cells share one flag: "1" enables all of them and any other
            // value disables all of them, and all four are returned.
            if (param.Key == "CLASSEN")
            {
                var class0IntParam = (Parameter)Parameters["CLASS0INT"];
                var class1IntParam = (Parameter)Parameters["CLASS1INT"];
                var class2IntParam = (Parameter)Parameters["CLASS2INT"];
                var class3IntParam = (Parameter)Parameters["CLASS3INT"];

                class0IntParam.IsCellEnabled = class1IntParam.IsCellEnabled = class2IntParam.IsCellEnabled = class3IntParam.IsCellEnabled = (newXmlValue == "1");

                changedParamList.Add(class0IntParam);
                changedParamList.Add(class1IntParam);
                changedParamList.Add(class2IntParam);
                changedParamList.Add(class3IntParam);
            }

            // No branch rejects a value, so this method always reports success.
            return true;
        }

        /// <summary>
        /// Supplies the rows a new node starts with, which here is a single row of this protocol.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            var rowList = new List<Row>();

            Row row = new DNPSerialMasterRow(this, true, true);
            // The row is saved against this node with the next row number before it goes into the
            // returned list, so callers receive an already numbered row.
            row.Save(this, GetNextRowNo(true), false);
            rowList.Add(row);

            return rowList;
        }

        /// <summary>
        /// Checks a single row against the rows already under this node. Every conflict is reported
        /// by throwing an exception with a message, so the only normal return is false.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            long startPoint;
            long endPoint;

            var pno = (Parameter)row.Parameters["PNO"];
            // The row covers start to start plus count minus one. For example, PNO 10 and NPOINTS
            // 5 give points 10 to 14, and an NPOINTS of 0 gives an end one below the start.
            // Convert.ToInt64 throws on text that is not a number.
            startPoint = Convert.ToInt64(pno.XmlInnerText);
            endPoint = startPoint + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;

            // The upper limit comes from the first DisplayList entry of the PNO parameter, which
            // must be a TextBoxRange for this cast to work. Only the computed end point is
            // compared against it; for a maxRange of 100, a range of 95 to 104 throws.
            var range = (TextBoxRange)pno.DisplayList[0];
            if (endPoint > range.maxRange)
                throw new Exception(Resource.theselectedrange + " " + startPoint + " - " + endPoint + " " +
                                    Resource.exceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);

            // The type test runs first, so the OT lookup is only reached for Row children; only
            // rows with the same stored OT value are compared.
            foreach (var obj in ChildList)
            {
                //Check point is overlapped with any point or address range
                if (obj is Row && ((Parameter)obj.Parameters["OT"]).XmlInnerText ==
                    ((Parameter)row.Parameters["OT"]).XmlInnerText)
                {
                    if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == obj.Elementkey)
                        continue; //If editing row is the row then continue

                    // The existing row's span is computed the same way as the new row's, from its
                    // own PNO and NPOINTS.
                    long startAddress = Convert.ToInt64(((Parameter)obj.Parameters["PNO"]).XmlInnerText);
                    long endAddress = startAddress + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) - 1;

                    // The four tests cover partial overlap at either end and full containment in
                    // either direction. For example, 10 to 14 against 12 to 20 matches the second
                    // test, while 10 to 14 against 15 to 20 matches none because the ranges only
                    // touch.
                    if ((startPoint >= startAddress && startPoint <= endAddress)
                        || (endPoint >= startAddress && endPoint <= endAddress)
                        || (startAddress >= startPoint && startAddress <= endPoint)
                        || (endAddress >= startPoint && endAddress <= endPoint))
                    {
                        // The first overlapping child stops the search. The message then depends
                        // on whether the incoming row, the existing row, both or neither are
                        // profile rows.
                        overlapWith = (Row)obj;
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startPoint + " - " + endPoint +
                                                Resource.overlapswithanalreadyconfiguredrowinthe + ProtocolName + " " +
                                                Name + " " + Resource.mapping);
                        }

                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startPoint + " - " + endPoint + " " +
                                                Resource.overlapswithanalreadyconfiguredrowintheprofile + obj.Name + " " +Resource.of+" " +
                                                Name + " " + ProtocolName + ".");
                        }

                        // When both rows are profile rows or neither is, the message names the two
                        // conflicting point ranges.
                        throw new Exception(Resource.theselectedrange + " " + startPoint + " - " + endPoint + " " +
                                            Resource.isoverlappedwithrange + " " + startAddress + " - " + endAddress);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reports whether a row can be mapped into this protocol. Digital inputs need at least one
        /// digital output data type here, and analog inputs at least one analog output data type;
        /// any other basic type keeps count at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes type = mapFromRow.BasicType;
            int count = 0;
            if (type == BasicTypes.DIGITAL_INPUT)
            {
                count = DNPSerialMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (type == BasicTypes.ANALOG_INPUT)
            {
                count = DNPSerialMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return ((count > 0) ? true : false);
        }

        /// <summary>
        /// Groups profile rows for the automatic mapping form. Each group is keyed by an
        /// AutoMapItem built from the row's OT display text and basic type, and holds all
        /// qualifying rows sharing that OT text.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> dict = new Dictionary<AutoMapItem, List<GenericObject>>();
            // A null selection means every child of this node is considered; non-profile children
            // are skipped below.
            if (selectedRows == null)
                selectedRows = ChildList;

            foreach (GenericObject objectItem in selectedRows)
            {
                if (objectItem.ElementType == ElementType.ProfileRow)
                {
                    // Each row decides for itself, through whetherDiaplayInAutoMapForm, whether it
                    // is offered for the given destination station.
                    if (((Row)objectItem).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter otParam = (Parameter)objectItem.Parameters["OT"];

                        //Check if AutoMapItem is already exist in the dictionary
                        bool bKeyFound = false;
                        // Groups are found by comparing ProtocolType with the OT text in a linear
                        // scan rather than by a dictionary lookup. The first row of a group
                        // therefore supplies the BasicType stored in its key.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> keyItem in dict)
                        {
                            if (keyItem.Key.ProtocolType == otParam.CellValue)
                            {
                                bKeyFound = true;
                                keyItem.Value.Add(objectItem);
                                break;
                            }
                        }

                        if (!bKeyFound)
                        {
                            List<GenericObject> list = new List<GenericObject>();
                            list.Add(objectItem);
                            AutoMapItem mapItem = new AutoMapItem(otParam.CellValue, ((Row)objectItem).BasicType);
                            dict.Add(mapItem, list);
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Returns the fixed option lists for combo box cells, keyed by an integer column number: 0
        /// for the row data types, 4 for False and True, 5 for the output kinds and 8 for the
        /// values 1 to 4.
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> dict = new Dictionary<int, ArrayList>();
            var list = new ArrayList();

            list.Add(new ComboBoxRange("False"));
            list.Add(new ComboBoxRange("True"));
            dict.Add(0, DNPSerialMasterRowDataType.GetRowDataTypeList());
            dict.Add(4, list);

            // A new ArrayList is created for each key, because reusing the one already stored
            // under key 4 would add these entries to that list as well.
            list = new ArrayList();
            list.Add(new ComboBoxRange("Pulse"));
            list.Add(new ComboBoxRange("Latch"));
            list.Add(new ComboBoxRange("Relay"));
            list.Add(new ComboBoxRange("Best Fit"));
            dict.Add(5, list);

            list = new ArrayList();
            list.Add(new ComboBoxRange("1"));
            list.Add(new ComboBoxRange("2"));
            list.Add(new ComboBoxRange("3"));
            list.Add(new ComboBoxRange("4"));
            dict.Add(8, list);

            return dict;
        }

        /// <summary>
        /// Checks a set of numbered worksheet rows against each other rather than against this
        /// node's children. Each row is compared only with the rows visited before it, so every
        /// pair is tested once, and an overlap throws; otherwise false is returned.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> newList = new Dictionary<int, Row>();
            long startPoint;
            long endPoint;

            foreach (KeyValuePair<int, Row> rowItem in listObject)
            {
                var pno = (Parameter)rowItem.Value.Parameters["PNO"];
                startPoint = Convert.ToInt64(pno.XmlInnerText);
                // The span is computed as in the single-row overload: PNO 1 with NPOINTS 10 covers
                // points 1 to 10.
                endPoint = startPoint + Convert.ToInt64(((Parameter)rowItem.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                foreach (KeyValuePair<int, Row> keyItem in newList)
                {
                    // A null entry, or the same Row object stored under a second key, is not
                    // treated as an overlap.
                    if ((keyItem.Value == null) || (keyItem.Value == rowItem.Value))
                        continue;

                    if (((Parameter)keyItem.Value.Parameters["OT"]).XmlInnerText == ((Parameter)rowItem.Value.Parameters["OT"]).XmlInnerText)
                    {
                        long startAddress = Convert.ToInt64(((Parameter)keyItem.Value.Parameters["PNO"]).XmlInnerText);
                        long endAddress = startAddress + Convert.ToInt64(((Parameter)keyItem.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                        if ((startPoint >= startAddress && startPoint <= endAddress)
                        || (endPoint >= startAddress && endPoint <= endAddress)
                        || (startAddress >= startPoint && startAddress <= endPoint)
                        || (endAddress >= startPoint && endAddress <= endPoint))
                        {
                            // The message lists the current row's key first and then the earlier
                            // one's. For example, key 5 covering 1 to 10 and key 7 covering 8 to
                            // 12 with the same OT yield "7,5".
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + rowItem.Key + "," + keyItem.Key);
                        }
                    }
                }
                // Rows are accepted into the compared set only after passing against all earlier
                // rows. The keys come from a dictionary, so this Add never meets a duplicate.
                newList.Add(rowItem.Key, rowItem.Value);
            }
            return false;
        }

        /// <summary>
        /// Merges imported worksheet values into already mapped rows. A mapped row and a worksheet
        /// row match when their OT, PNO and NPOINTS stored values are all equal. Matched mapped
        /// rows are returned, and the matched worksheet rows are dropped from the update list.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList listToSkip = new ArrayList();
            // The out list is the same object as excelRows, not a copy, so removals below also
            // shrink the caller's excelRows.
            excelRowsToUpdate = excelRows;
            foreach (Row row in mappedRows)
            {
                // The mapped row's start and count are read once here and compared as numbers, so
                // "05" and "5" count as equal.
                long startPoint = Convert.ToInt64(((Parameter)row.Parameters["PNO"]).XmlInnerText);
                Int64 count = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);

                foreach (Row workSheetRow in excelRows)
                {
                    if (((Parameter)workSheetRow.Parameters["OT"]).XmlInnerText == ((Parameter)row.Parameters["OT"]).XmlInnerText)
                    {
                        long PNO = Convert.ToInt64(((Parameter)workSheetRow.Parameters["PNO"]).XmlInnerText);
                        Int64 NPNT = Convert.ToInt64(((Parameter)workSheetRow.Parameters["NPOINTS"]).XmlInnerText);

                        // On a match, the stored values of DBAND, SELREQ, COMMTYPE, ONTIME,
                        // OFFTIME, VARIATION and DESC are copied. SELREQ and COMMTYPE get their
                        // display text through GetDisplayValue, while the other fields show the
                        // stored text unchanged.
                        if (startPoint == PNO && count == NPNT)
                        {
                            ((Parameter)row.Parameters["DBAND"]).CellValue = ((Parameter)row.Parameters["DBAND"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)row.Parameters["SELREQ"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)row.Parameters["SELREQ"]).CellValue = ((Parameter)row.Parameters["SELREQ"]).GetDisplayValue(((Parameter)row.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)row.Parameters["COMMTYPE"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["COMMTYPE"]).XmlInnerText;
                            ((Parameter)row.Parameters["COMMTYPE"]).CellValue = ((Parameter)row.Parameters["COMMTYPE"]).GetDisplayValue(((Parameter)row.Parameters["COMMTYPE"]).XmlInnerText);
                            ((Parameter)row.Parameters["ONTIME"]).CellValue = ((Parameter)row.Parameters["ONTIME"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["ONTIME"]).XmlInnerText;
                            ((Parameter)row.Parameters["OFFTIME"]).CellValue = ((Parameter)row.Parameters["OFFTIME"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["OFFTIME"]).XmlInnerText;
                            ((Parameter)row.Parameters["VARIATION"]).CellValue = ((Parameter)row.Parameters["VARIATION"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["VARIATION"]).XmlInnerText;
                            ((Parameter)row.Parameters["DESC"]).CellValue = ((Parameter)row.Parameters["DESC"]).XmlInnerText = ((Parameter)workSheetRow.Parameters["DESC"]).XmlInnerText;
                            // The matched mapped row is recorded so the caller can skip it.
                            listToSkip.Add(row);
                            // The worksheet row is removed so no later mapped row can match it
                            // again.
                            excelRowsToUpdate.Remove(workSheetRow);
                            // Leaving the inner loop right after the Remove is required, because
                            // excelRows is the list being enumerated, and continuing the foreach
                            // over a modified List throws. It also means each mapped row takes at
                            // most one worksheet row.
                            break;
                        }
                    }
                }
            }
            return listToSkip;
        }
    }
}
