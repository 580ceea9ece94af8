/*
 * Models a hot-standby master node that sits beneath a converter. The constructor registers the
 * node with its parent and reads the converter type three levels up. It then builds a
 * key-to-column table and eleven parameters that feed both the grid cells and the XML output nodes
 * P1 to P11. ModifyParameter writes edited or loaded values back and enables or disables the
 * gateway-address cell to match the chosen gateway interface. updateGatwayInteraceList rebuilds
 * the gateway-interface choices and, through modifiedRedundancyValue (set by
 * HSBRedundantInterface), resets the selection when it points at the redundant interface being
 * edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class HSBMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid column. Every key used in InitializeParameters must
        /// be present, because the indexer lookup there throws on a missing key.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Copied from the ancestor converter in the constructor before the parameters are built.
        /// It selects which gateway-interface list DEFGWIF gets, both here and in
        /// updateGatwayInteraceList.
        /// </summary>
        private ConverterList converterType = ConverterList.NULL;
        /// <summary>
        /// Holds the redundant interface's display name from before an IFACE edit, as written by
        /// HSBRedundantInterface.ModifyParameter. updateGatwayInteraceList compares it with the
        /// current gateway choice, and an empty string means no such edit is recorded.
        /// </summary>
        public string modifiedRedundancyValue = string.Empty; 
        public HSBMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("HSB_Master");
            ProtocolName = ProtocolList.getProtocolName("HSB_Master");
            // The new key combines this element and protocol type with the parent's device ID.
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The node joins the parent's child list before its parameters exist.
            // InitializeParameters then reaches the converter through Parent.GetParent.
            parent.ChildList.Add(this);
            // Parent.Parent.Parent must be a Converter, or this cast throws. The value must be set
            // before InitializeParameters runs, because the DEFGWIF list branches on it.
            converterType = ((Converter)Parent.Parent.Parent).converterType;
            // The table must be built before the parameters, because each one reads its
            // RowColIndex from it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// index++ hands out 0 to 6 in insertion order, so HSBT is column 0 and ARPIVAL column 6.
        /// Inserting a key in the middle shifts every later column.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            rowColIndexTable.Add("HSBT", index++);
            rowColIndexTable.Add("ST", index++);
            rowColIndexTable.Add("HB", index++);
            rowColIndexTable.Add("MHF", index++);
            rowColIndexTable.Add("DEFGWIF", index++);
            rowColIndexTable.Add("DEFGWIP", index++);
            rowColIndexTable.Add("ARPIVAL", index++);

            // These four keys get -1 instead of one of the column positions 0 to 6.
            rowColIndexTable.Add("DIAGPTEVNT", -1);
            rowColIndexTable.Add("STATCHNGEVNT", -1);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);

        }

        /// <summary>
        /// Creates eleven parameters in a fixed order, with XmlIndex 0 to 10 and XmlNodeName P1 to
        /// P11. This XML order differs from the grid column order in rowColIndexTable, so keep both
        /// in step when adding a parameter.
        /// </summary>
        public override void InitializeParameters()
        {
            //------------------------------
            Parameter param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The cell text stays empty while the XML carries the station number; for example,
            // station 3 writes "3".
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "HSBT";
            param.CellValue = "Main";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Main"));
            param.DisplayList.Add(new ComboBoxRange("Standby"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "HSB Type";
            param.XmlInnerText = "Main";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "ST";
            param.CellValue = "Self";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Self"));
            param.DisplayList.Add(new ComboBoxRange("External Triggered"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Switchover Type";
            param.XmlInnerText = "Self";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4"; 
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "HB";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The TextBoxRange entry holds the accepted range of 1 to 60 seconds, matching the
            // header text.
            param.DisplayList.Add(new TextBoxRange(1, 60));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Heartbeat Interval (1 - 60 sec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5"; 
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "MHF";
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Adds the choices "1" through "5", which include the default "2".
            for (int i = 1; i <= 5; i++) { param.DisplayList.Add(new ComboBoxRange(i.ToString())); }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Maximum Heartbeat Failure";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);
            //---------------------------
            param = new Parameter();
            param.Key = "DEFGWIF";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The two-argument form pairs the shown text with the stored value. No Change is
            // always added first, so DisplayList[0] is this entry.
            param.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));
            // The SYNC3000S12R4F1 and SYNC3000S12R2F2 types use the numbered-interface list in the
            // else branch. Every other type reads the Eport parameter and Model from the converter
            // ancestor.
            if (converterType != GlobalData.ConverterList.SYNC3000S12R4F1 && converterType != GlobalData.ConverterList.SYNC3000S12R2F2)
            {
                Parameter redundancyId = (Parameter)Parent.GetParent(ElementType.Converter).Parameters["Eport"];
                string model = ((Parameter)Parent.GetParent(ElementType.Converter).Parameters["Model"]).XmlInnerText;
                string[] gatewayIntfList = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterType), redundancyId);
                foreach (string gatewayIntf in gatewayIntfList)
                {
                    // A single-space entry is offered as lan0:0 and skips the model-specific
                    // handling.
                    if (gatewayIntf == " ")
                    {
                        param.DisplayList.Add(new ComboBoxRange("lan0:0"));
                        continue;
                    }
                    // For models 35, 40, 42 and 43, eth4 is shown as eth4:0 but stored as eth4:1.
                    // eth5 is shown as eth5:0, stored as eth4:2 and followed by bond0:0 and
                    // bond1:0. All other names just get a :0 suffix.
                    if (model.Equals("35") || model.Equals("40")|| model.Equals("42")|| model.Equals("43"))
                    {
                        if (gatewayIntf.Equals("eth4"))
                        {
                            param.DisplayList.Add(new ComboBoxRange("eth4:0", "eth4:1"));
                        }
                        else if (gatewayIntf.Equals("eth5"))
                        {
                            param.DisplayList.Add(new ComboBoxRange("eth5:0", "eth4:2"));
                            param.DisplayList.Add(new ComboBoxRange("bond0:0"));
                            param.DisplayList.Add(new ComboBoxRange("bond1:0"));
                        }
                        else
                            param.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                    }
                    else if (model.Equals("41") || model.Equals("48"))
                    {
                        // For models 41 and 48, every interface gets :0, and bond0:0 is inserted
                        // directly after eth1:0.
                        param.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                        if(gatewayIntf.Equals("eth1"))
                            param.DisplayList.Add(new ComboBoxRange("bond0:0"));
                    }
                    else
                        param.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                }
            }
            else
            {
                string[] gatewayIntfList = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterType), (Parameter)Parent.GetParent(ElementType.Converter).Parameters["Eport"]);
                foreach (string gatewayIntf in gatewayIntfList)
                {
                    // The interface number is the name's last character, so eth3 gives 3; a
                    // non-digit last character makes Convert.ToInt16 throw. The loop stops at the
                    // first number of 4 or more. For example, eth0 to eth4 yields eth0:0 to
                    // eth3:0, and then bond0:0 is appended.
                    int interfaceNo = Convert.ToInt16(gatewayIntf.Substring(gatewayIntf.Length - 1));
                    if (interfaceNo >= 4)
                    {
                        break;
                    }
                    param.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                }
                param.DisplayList.Add(new ComboBoxRange("bond0:0"));
            }
            // The first entry is always No Change, so the cell shows No Change while the XML holds
            // NoChange.
            param.CellValue = ((ComboBoxRange)param.DisplayList[0]).displayText;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Default Gateway Interface";
            param.XmlInnerText = "NoChange";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "DEFGWIP";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            // Disabled by default; ModifyParameter enables it once DEFGWIF names an interface.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Default Gateway Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "DIAGPTEVNT";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Enable and Disable store 1 and 0. The default is Disable, with XML 0.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9"; 
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "STATCHNGEVNT";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Status Change Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            Parameters.Add(param.Key, param);
            //-------------------------
            param = new Parameter();
            param.Key = "ARPIVAL";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Accepts 0 to 1000, with 10 as the default for both cell and XML.
            param.DisplayList.Add(new TextBoxRange(0, 1000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ARP Interval (0 – 1000 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            Parameters.Add(param.Key, param);
            //-------------------------
        }

        /// <summary>
        /// Always returns true. The display value is looked up from the incoming XML value before
        /// any rewriting. changedParamList holds DEFGWIP whenever its enabled state was recomputed,
        /// so the caller can refresh that cell.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
           
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Stored interface names use eth instead of lan: lan0:0 is saved as eth0:0, while the
            // cell keeps the display text found for lan0:0. This runs in every mode.
            if (param.Key == "DEFGWIF" && newXmlValue.Contains("lan")) {
                param.XmlInnerText = param.XmlInnerText.Replace("lan", "eth");
            }


            // During load, a DEFGWIF value without a colon is not an interface:suffix form, so it
            // falls back to No Change and DEFGWIP is neither touched nor reported. A value with a
            // colon names an interface, so DEFGWIP ends up enabled.
            if (param.Key == "DEFGWIF" && mode == UpdateType.LOAD)
            {
                if (!newXmlValue.Contains(":"))
                {
                    param.CellValue = "No Change";
                    param.XmlInnerText = "NoChange";
                }
                else
                {
                    Parameter DEFGWIP = (Parameter)Parameters["DEFGWIP"];
                    if (newXmlValue == "NoChange")
                    {
                        DEFGWIP.IsCellEnabled = false;
                    }
                    else
                    {
                        DEFGWIP.IsCellEnabled = true;
                    }
                    changedParamList.Add(DEFGWIP);
                }
            }


            // On user edits, NoChange disables the gateway address cell and any interface enables
            // it.
            if (param.Key == "DEFGWIF" && mode == UpdateType.MODIFY)
            {
                Parameter DEFGWIP = (Parameter)Parameters["DEFGWIP"];
                if (newXmlValue == "NoChange")
                {
                    DEFGWIP.IsCellEnabled = false;
                }
                else
                {
                    DEFGWIP.IsCellEnabled = true;
                }
                changedParamList.Add(DEFGWIP);
            }
            return true;
        }

        /// <summary>
        /// The station supplies no default rows; callers always get an empty list.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rows = new List<Row>();
            return rows;
        }

        /// <summary>
        /// Never returns true. It returns false when no other Row child shares the row's OD XML
        /// value; otherwise it sets overlapWith to the first such row and throws. The row and every
        /// Row child must carry an OD parameter.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter metaData = (Parameter)row.Parameters["OD"];
            foreach (GenericObject child in ChildList)
            {
                // ReferenceEquals skips the row itself, so re-checking an existing child does not
                // report a clash with itself.
                if (child is Row && !Object.ReferenceEquals(child, row) && ((Parameter)child.Parameters["OD"]).XmlInnerText == ((Parameter)row.Parameters["OD"]).XmlInnerText)
                {
                    overlapWith = (Row)child;

                    // The message depends on where each row lives: a profile row against a mapping
                    // row, a mapping row against a profile row, or two rows of the same kind.
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(metaData.CellValue + " " + Resource.isalreadyconfiguredinthemapping);
                    }

                    if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(metaData.CellValue + " " + Resource.isalreadyconfiguredintheprofile);
                    }
                    throw new Exception(metaData.CellValue + " " + Resource.isalreadyconfigured);
                }
            }
            return false;
        }

        /// <summary>
        /// An input row can be mapped only if HSBMasterRowDataType offers at least one object
        /// descriptor of the matching output type: digital inputs need digital outputs and analog
        /// inputs need analog outputs. Every other basic type leaves the count at 0 and returns
        /// false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes mapFromBT = mapFromRow.BasicType;
            int numOfBTs = 0;
            if (mapFromBT == BasicTypes.DIGITAL_INPUT)
            {
                numOfBTs = HSBMasterRowDataType.GetODList(BasicTypes.DIGITAL_OUTPUT).Count;                
            }
            else if (mapFromBT == BasicTypes.ANALOG_INPUT)
            {
                numOfBTs = HSBMasterRowDataType.GetODList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return (numOfBTs > 0);
        }



        /// <summary>
        /// Rebuilds the DEFGWIF choices after a redundancy change, always starting with No Change.
        /// The old display value is captured before the list is cleared, for the check at the end.
        /// For SYNC3000S12R4F1 and SYNC3000S12R2F2, only No Change is left in the list.
        /// </summary>
        public void updateGatwayInteraceList(List<string> redundanyList)
        {
            Parameter DEFGWIF = (Parameter)Parameters["DEFGWIF"];
            string oldDEFGWIF = DEFGWIF.CellValue;
            DEFGWIF.DisplayList.Clear();
            DEFGWIF.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));

            if (converterType != GlobalData.ConverterList.SYNC3000S12R4F1 && converterType != GlobalData.ConverterList.SYNC3000S12R2F2)
            {
                // Eport is passed as null here, whereas InitializeParameters passes the
                // converter's Eport parameter.
                string[] gatewayIntfList = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterType), null);
                foreach (string gatewayIntf in gatewayIntfList)
                {
                    if (gatewayIntf == " ")
                    {
                        DEFGWIF.DisplayList.Add(new ComboBoxRange("lan0:0"));
                        continue;
                    }
                    // Model is read from Parent.Parent.Parent, the ancestor cast to Converter in
                    // the constructor. For models 35, 40, 42 and 43, every interface, eth4 and
                    // eth5 included, is listed as name:0.
                    if (((Parameter)Parent.Parent.Parent.Parameters["Model"]).XmlInnerText == "35" || ((Parameter)Parent.Parent.Parent.Parameters["Model"]).XmlInnerText == "40" || ((Parameter)Parent.Parent.Parent.Parameters["Model"]).XmlInnerText == "42" || ((Parameter)Parent.Parent.Parent.Parameters["Model"]).XmlInnerText == "43")
                    {
                        if (gatewayIntf.Equals("eth4"))
                        {
                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                        }
                        else if (gatewayIntf.Equals("eth5"))
                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                        else
                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                    }

                    else if (((Parameter)Parent.Parent.Parent.Parameters["Model"]).XmlInnerText == "41")
                    {
                        // For model 41, eth2 is replaced by the first redundancy name; for
                        // example, a list holding bond0 gives bond0:0. redundanyList must then
                        // hold at least one entry, or indexing throws.
                        if (gatewayIntf.Equals("eth2"))
                            DEFGWIF.DisplayList.Add(new ComboBoxRange(redundanyList[0] + ":0"));
                        else
                            DEFGWIF.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                    }

                    else
                        DEFGWIF.DisplayList.Add(new ComboBoxRange(gatewayIntf + ":0"));
                    
                }
            }            
          

            // Only an earlier selection on a bond, hsr or prp interface can be reset. Any other
            // old value is left in the cell as it was.
            if (oldDEFGWIF.Contains("bond") || oldDEFGWIF.Contains("hsr") || oldDEFGWIF.Contains("prp"))
            {
                if (this.modifiedRedundancyValue != string.Empty)
                {
                    // Drops the last two characters, turning bond0:0 into bond0, so it can be
                    // compared with the redundant interface's pre-edit name.
                    string moddedUpdateIF = oldDEFGWIF.Substring(0, oldDEFGWIF.Length - 2);
                    if (this.modifiedRedundancyValue.Equals(moddedUpdateIF))
                    {
                        // A match means the gateway points at the interface being edited. The user
                        // is warned, the selection returns to No Change, and the address cell is
                        // disabled.
                        MessageBox.Show(Resource.thedefaultgatewayinterfaceinthegeneralparametertabneedtobemodified, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DEFGWIF.CellValue = "No Change"; 
                        DEFGWIF.XmlInnerText = "NoChange";
                        ((Parameter)Parameters["DEFGWIP"]).IsCellEnabled = false;
                    }
                }

            }
        }
    }
}
