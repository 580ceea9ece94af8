/*
 * Defines the configuration channel for an IEC 61850 client under a converter device and builds
 * its editable parameter set. The constructor reads the grandparent converter's type, then builds
 * a grid column map and the parameters. Hidden values and the interface option for certain gateway
 * models depend on that type. Edits to the GOOSE interface are copied to a sibling IEC61850_Server
 * channel on the same device, so both channels use one interface. Two public helpers rebuild or
 * add that interface parameter when the converter type changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer {
    public class IEC61850ClientChannel : Channel {
        /// <summary>
        /// Holds the converter type of the grandparent object. Both InitRowColIndexTable and
        /// InitializeParameters test its model number, so it must be set before either one runs.
        /// </summary>
        private ConverterList converterType = ConverterList.NULL;

        /// <summary>
        /// Parent is the device object and Parent.Parent must be a Converter, or the cast below
        /// throws. The element key reuses the device ID taken from the parent's key, so the channel
        /// shares its device's key prefix.
        /// </summary>
        public IEC61850ClientChannel(GenericObject parent, int channelNo) {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Client");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Client");
            string strDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, strDeviceID);
            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // This must come after Parent is assigned and before the two Init calls, because both
            // branch on the model number of this type.
            converterType = ((Converters.Converter)(Parent.Parent)).converterType;
            // The channel adds itself to the parent's ChildList before its parameters exist.
            // Sibling scans in this class walk that same list.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Maps each parameter key to its grid column. Shown columns get consecutive indexes from
        /// 0, and hidden ones get -1. For a qualifying model the result is STANAME 0, RETRY_TIME 1,
        /// TIMEOUT 2, HSBSOC 3, GOOSEINTF 4. For any other model GOOSEINTF has no entry at all.
        /// </summary>
        private void InitRowColIndexTable() {
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            RowColIndexTable.Add("STANAME", i++);
            RowColIndexTable.Add("RETRY_TIME", i++);
            RowColIndexTable.Add("TIMEOUT", i++);
            RowColIndexTable.Add("MFSS", -1);
            RowColIndexTable.Add("LFDIR", -1);
            RowColIndexTable.Add("HSBSOC", i++);
            // This model list must match the one in InitializeParameters. That method looks up
            // "GOOSEINTF" in this table only when the same condition holds.
            if (GatewayNames.GetModelNo(converterType) == 35 || GatewayNames.GetModelNo(converterType) == 36 || GatewayNames.GetModelNo(converterType) == 37 || GatewayNames.GetModelNo(converterType) == 42 || GatewayNames.GetModelNo(converterType) == 43 || GatewayNames.GetModelNo(converterType) == 48 || GatewayNames.GetModelNo(converterType) == 8) RowColIndexTable.Add("GOOSEINTF", i++);
            RowColIndexTable.Add("SCLFILE", -1);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Parameters are added in XML order. xmlindex counts from 0 and node counts from 1, so
        /// each XmlNodeName is "P" followed by XmlIndex + 1. CHNO becomes P1 at index 0, LFDIR P8,
        /// HSBSOC P9, STANAME P10 and GOOSEINTF P11 at index 10. This XML order is separate from
        /// the column order in RowColIndexTable.
        /// </summary>
        public override void InitializeParameters() {
            Parameter param;
            int node = 1, xmlindex = 0;

            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The grid cell stays empty while the XML text carries the channel number given to the
            // constructor.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCLFILE";
            param.CellValue = string.Empty;
            // Shown as a combo box but given no options here, so its list must be filled
            // elsewhere.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SCL File Name";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RETRY_TIME";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Limits input to 1 through 100, matching the seconds range in the header text.
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connection Retry Time (1 - 100 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMEOUT";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Reply Time Out (1 - 100 sec)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MFSS";
            // The cell and XML text both take "30" or "10" from getMaximumFileStorageSize, based
            // on the converter type.
            param.CellValue = getMaximumFileStorageSize();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum File Storage Size (MB)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LFDIR";
            param.CellValue = "/home/lite/out/FileHandler";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Local File Directory";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            // CellValue holds the display text while XmlInnerText holds the option code. The
            // default "All nodes failure" is stored as "0", and "Ethernet failure" would be "3".
            param = new Parameter();
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.DisplayList.Add(new ComboBoxRange("Ethernet failure", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "HSBSOC");
            param.RowColIndex = RowColIndexTable["HSBSOC"];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            param.Key = "HSBSOC";
            Parameters.Add("HSBSOC", param);

            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlindex++;
            param.XmlNodeName = "P" + node++;
            Parameters.Add(param.Key, param);

            // Only these model numbers get a GOOSE interface parameter. The option list and the
            // sibling lookup below are repeated in addParameterBasedonDevice.
            if (GatewayNames.GetModelNo(converterType) == 35 || GatewayNames.GetModelNo(converterType) == 36 || GatewayNames.GetModelNo(converterType) == 37 || GatewayNames.GetModelNo(converterType) == 42 || GatewayNames.GetModelNo(converterType) == 43 || GatewayNames.GetModelNo(converterType) == 48 || GatewayNames.GetModelNo(converterType) == 8) {
                param = new Parameter();
                param.CellValue = "eth0";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                // Reads the converter's "Eport" parameter, which is passed on when the interface
                // names are listed.
                Parameter Eport = (Parameter)Parent.Parent.Parameters["Eport"];
                string[] ifce = GatewayNames.GetGatewayInterfaces(converterType.ToString(), Eport);
                foreach (string s in ifce)
                {
                    // "eth5" is dropped from the regular interface names. Redundant interface
                    // names are then added after them, when the model has any.
                    if (s != "eth5") param.DisplayList.Add(new ComboBoxRange(s));
                }
                string[] redind = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(converterType));
                if (redind != null)
                {
                    foreach (string s in redind)
                    {
                        param.DisplayList.Add(new ComboBoxRange(s));
                    }
                }
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Goose subscribing/publishing interface";
                param.XmlInnerText = "eth0";
                // When the device already has an IEC61850_Server channel with a GOOSEINTF
                // parameter, its value replaces the "eth0" default. Only the first such server in
                // ChildList is used.
                foreach (GenericObject child in Parent.ChildList)
                {
                    if (child.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && (Parameter)child.Parameters["GOOSEINTF"] != null)
                    {
                        string e = ((Parameter)child.Parameters["GOOSEINTF"]).XmlInnerText;
                        param.CellValue = param.XmlInnerText = e;
                        break;
                    }
                }
                param.XmlAttributes.Add("Type", "GOOSEINTF");
                param.RowColIndex = RowColIndexTable["GOOSEINTF"];
                param.XmlIndex = xmlindex++;
                param.XmlNodeName = "P" + node++;
                param.Key = "GOOSEINTF";
                Parameters.Add("GOOSEINTF", param);
            }
        }

        /// <summary>
        /// Always returns true and always hands back an empty changedParamList. Both the display
        /// text and the XML text are updated before any GOOSEINTF handling. The display text is
        /// resolved through GetDisplayValue, so a combo code such as "2" shows as "Ignore the
        /// failure".
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode) {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // In any mode except LOAD, a new interface is pushed to the first sibling
            // IEC61850_Server channel that has GOOSEINTF. The message box and the update happen
            // only when the server's current value differs. The search stops at that first server
            // whether or not it was changed.
            if (param.Key == "GOOSEINTF" && mode != UpdateType.LOAD)
            {
                string olduinterface = "";
                foreach (GenericObject child in Parent.ChildList)
                {
                    if (child.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && (Parameter)child.Parameters["GOOSEINTF"] != null)
                    {
                        olduinterface = ((Parameter)child.Parameters["GOOSEINTF"]).XmlInnerText;
                        if (olduinterface != newXmlValue)
                        {
                            MessageBox.Show(Resource.iec61850serverwillalsousesameinterfaceforgoosepublishingreceiving, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            string devkey = KeyGenerator.GetDeviceID(Elementkey);
                            List<Parameter> changedparams = new List<Parameter>();
                            // The update goes through the device controller in MODIFY mode rather
                            // than by setting the server's parameter directly. The list of
                            // parameters it reports as changed is discarded.
                            Configuration.ConfigurationController.Instance().GetDeviceController(devkey).ModifyParameter(child.Elementkey, (Parameter)child.Parameters["GOOSEINTF"], newXmlValue, out changedparams, UpdateType.MODIFY);
                        }
                        break;
                    }
                }
            }
            else if (param.Key == "GOOSEINTF" && mode == UpdateType.LOAD)
            {
                // During LOAD nothing is pushed to the server. A stored interface that is no
                // longer among the options, for example after the converter's ports change, is
                // replaced by the first listed option.
                bool exists = false;
                foreach (ComboBoxRange cr in param.DisplayList)
                {
                    if(cr.displayText == newXmlValue)
                    {
                        exists = true;
                        break;
                    }
                }
                if(!exists) param.CellValue = param.XmlInnerText = ((ComboBoxRange)param.DisplayList[0]).displayText;
            }
            return true;
        }
    
        /// <summary>
        /// Looks up the converter through GetParent instead of the converterType field. It returns
        /// "30" for the three SYNC2000 types, SYNC1000 and the type whose value is 0, and "10" for
        /// every other type.
        /// </summary>
        public string getMaximumFileStorageSize() {
            string retVal = string.Empty;
            EasyConnectObjects.Converters.Converter conv = (EasyConnectObjects.Converters.Converter)this.GetParent(ElementType.Converter);
            if (conv.converterType == ConverterList.SYNC2000S6R1 || conv.converterType == ConverterList.SYNC2000S2R1 || conv.converterType == ConverterList.SYNC2000S6F1 || (int)conv.converterType == 0 || conv.converterType == ConverterList.SYNC1000)
                retVal = "30";
            else
                retVal = "10";
            return retVal;
        }

        /// <summary>
        /// Rebuilds the GOOSEINTF option list for the given converter, using the same filtering as
        /// InitializeParameters, and returns the interface the cell should show. The parameter must
        /// already exist. This method does not change CellValue or XmlInnerText, so the caller has
        /// to apply the returned value. For example, if the cell holds "eth3" and the new list
        /// lacks it, the first option is returned.
        /// </summary>
        public string getGooseInterface(EasyConnectObjects.Converters.Converter conv) {
            Parameter param = (Parameter)Parameters["GOOSEINTF"];
            param.DisplayList.Clear();
            Parameter Eport = (Parameter)conv.Parameters["Eport"];
            string[] ifce = GatewayNames.GetGatewayInterfaces(conv.converterType.ToString(), Eport);
            foreach(string s in ifce) {
                if (s != "eth5") param.DisplayList.Add(new ComboBoxRange(s));
            }
            string[] redind = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(conv.converterType));
            if (redind != null)
            {
                foreach(string s in redind)
                {
                    param.DisplayList.Add(new ComboBoxRange(s));
                }
            }
            // Checks the current display text against the rebuilt options. The first option is
            // used only when no option matches.
            if(!param.DisplayList.OfType<ComboBoxRange>().Any(cr => cr.displayText == param.CellValue))
            {
                return ((ComboBoxRange)param.DisplayList[0]).displayText;
            }
            return param.CellValue;
        }

        /// <summary>
        /// Adds a GOOSEINTF parameter after the existing ones when the given converter is a
        /// qualifying model. Column and XML positions come from the current maximum values rather
        /// than from RowColIndexTable.
        /// </summary>
        public void addParameterBasedonDevice(EasyConnectObjects.Converters.Converter conv)
        {
            // Here node tracks the highest RowColIndex, not a node-name counter as it does in
            // InitializeParameters.
            int xmlindex = 0, node = 0;
            foreach(Parameter param in Parameters.Values)
            {
                if (param.RowColIndex > node) node = param.RowColIndex;
            }
            foreach (Parameter param in Parameters.Values)
            {
                if (param.XmlIndex > xmlindex) xmlindex = param.XmlIndex;
            }
            // Each maximum is increased by one to get the next free slot. With the ten parameters
            // that InitializeParameters adds for another model, the highest column is 3 (HSBSOC)
            // and the highest XML index is 9 (STANAME). The new parameter therefore gets column 4,
            // XmlIndex 10 and node name P11, the same as a qualifying model would get at
            // construction.
            node++;
            xmlindex++;

            if (GatewayNames.GetModelNo(conv.converterType) == 35 || GatewayNames.GetModelNo(conv.converterType) == 36 || GatewayNames.GetModelNo(conv.converterType) == 37 || GatewayNames.GetModelNo(conv.converterType) == 42 || GatewayNames.GetModelNo(conv.converterType) == 43 || GatewayNames.GetModelNo(conv.converterType) == 48 || GatewayNames.GetModelNo(conv.converterType) == 8) {
                Parameter param = new Parameter();
                param.CellValue = "eth0";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                // Uses the given converter's "Eport" and type rather than the channel's own
                // converterType field, which still holds the type read in the constructor.
                Parameter Eport = (Parameter)conv.Parameters["Eport"];
                string[] ifce = GatewayNames.GetGatewayInterfaces(conv.converterType.ToString(), Eport);
                foreach (string s in ifce)
                {
                    if (s != "eth5")
                        param.DisplayList.Add(new ComboBoxRange(s));
                }
                string[] redind = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(conv.converterType));
                if (redind != null)
                {
                    foreach (string s in redind)
                    {
                        param.DisplayList.Add(new ComboBoxRange(s));
                    }
                }
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Goose subscribing/publishing interface";
                param.XmlInnerText = "eth0";
                // As at construction, the first sibling IEC61850_Server channel with a GOOSEINTF
                // value sets the initial interface.
                foreach (GenericObject child in Parent.ChildList) {
                    if (child.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && (Parameter)child.Parameters["GOOSEINTF"] != null) {
                        string e = ((Parameter)child.Parameters["GOOSEINTF"]).XmlInnerText;
                        param.CellValue = param.XmlInnerText = e;
                        break;
                    }
                }
                param.XmlAttributes.Add("Type", "GOOSEINTF");
                param.RowColIndex = node;
                param.XmlIndex = xmlindex;
                // The node name is the XML index plus one, which keeps the Pn numbering used in
                // InitializeParameters.
                param.XmlNodeName = "P" + (xmlindex + 1);
                param.Key = "GOOSEINTF";
                Parameters.Add("GOOSEINTF", param);
            }
        }
    }
}
