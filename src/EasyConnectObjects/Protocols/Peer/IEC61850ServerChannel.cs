/*
 * Models one IEC 61850 server channel under a device. Building it fills a grid index table and a
 * set of parameters with their defaults, and reads the known logical-node type ids from two
 * edition files beside the executable. Choosing an SCL file through ModifyParameter refills the
 * IED name and access point choices from that file and loads its LNodeType templates. It then
 * scans the file for private LN classes, LDevices without LN0, GS FCDAs, empty DAI values and
 * control blocks without datSet or rptID, and after the user is told it removes them with their
 * dependants and saves the file in place. The GOOSE interface parameter exists only for some
 * gateway model numbers, and its value follows the sibling IEC61850_Client channel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect;
using EasyConnect.DBManagement;
using EasyConnect.Configuration;
using EasyConnect.UserManagement.Entity;
using System.Text;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// A Channel whose settings live in Parameters under string keys. Each parameter has a grid
    /// position from RowColIndexTable, and an XmlIndex with an XmlNodeName of the form P followed
    /// by XmlIndex plus one.
    /// </summary>
    public class IEC61850ServerChannel : Channel
    {
        /// <summary>
        /// Builds the XPath //default:DAI that the scan uses to select every data attribute
        /// instance in the SCL file.
        /// </summary>
        public const string DAI_NODENAME = "DAI";
        /// <summary>
        /// Matched with StartsWith against the child element names of a DAI, so any child whose
        /// name begins with Val is tested for empty text.
        /// </summary>
        public const string VALUE_NODENAME = "Val";
        /// <summary>
        /// Matched with StartsWith against the element name of each LDevice child, not against its
        /// lnClass attribute. One element named LN0 is enough to keep the LDevice off the removal
        /// list.
        /// </summary>
        public const string LLN0_CLASSNAME = "LN0";

        /// <summary>
        /// These keys are shared by Parameters and RowColIndexTable, and ModifyParameter and
        /// FillParameterDisplayList branch on them.
        /// </summary>
        public static string P_SCLFILE = "SCLFILE";
        public static string P_IEDNAME = "IEDNAME";
        public static string P_ACESSPOINT = "ACCESSPT";

        /// <summary>
        /// Recomputed on every read. It takes the device id from this channel's Elementkey and asks
        /// ProjectFileController for that device's folder for this protocol type.
        /// </summary>
        public string SCLFileDir
        {
            get
            {
                string devKey = KeyGenerator.GetDeviceID(Elementkey);
                return ProjectFileController.Instance().GetProtocolFileFolder(devKey, ProtocolType);
            }
        }

        /// <summary>
        /// Joins the folder, a backslash and the file name stored in the SCLFILE parameter's
        /// XmlInnerText. The other methods build the same path inline rather than through this
        /// property.
        /// </summary>
        public string SclFile
        {
            get
            {
                return (SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText);
            }
        }

        /// <summary>
        /// Copied from the grandparent Converter in the constructor. It has to be set before
        /// InitRowColIndexTable and InitializeParameters run, because both test its model number.
        /// </summary>
        private ConverterList converterType = ConverterList.NULL;

        /// <summary>
        /// These two lists hold the id attributes of the LNodeType elements in the two edition
        /// files. An lnClass in the SCL counts as known when it appears in either list. If both
        /// lists are empty, every LN that has an lnClass is treated as private.
        /// </summary>
        private List<string> edition1LNodes = new List<string>();
        private List<string> edition2LNodes = new List<string>();

        /// <summary>
        /// Set by checkEmptyNodesAndAttributes from the very document it edits. The FCDA nodes that
        /// checkDataSet returns therefore belong to that document and can be removed from it with
        /// RemoveChild.
        /// </summary>
        private XmlNodeList availDataSetList = null;
        /// <summary>
        /// Filled by loadAllLNodeType from its own load of the SCL file, so its nodes belong to a
        /// different XmlDocument than the one the scan edits. That is why the scan deletes
        /// templates by matching their id rather than by removing these nodes.
        /// </summary>
        private XmlNodeList availLNodeTypeList = null;

        /// <summary>
        /// Order matters here: the key, the parent and converterType come first, and then the
        /// channel adds itself to the parent. The index table is built before the parameters, since
        /// each parameter looks up its RowColIndex there. The edition LN lists are read last.
        /// </summary>
        public IEC61850ServerChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");

            // The channel key is built from the parent's device id, which is also the id
            // SCLFileDir uses to find the SCL folder.
            string devKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, devKey);
            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // The cast needs the parent's parent to be a Converter; its converterType decides
            // whether the GOOSE interface parameter exists.
            converterType = ((Converter)(this.Parent.Parent)).converterType;

            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            loadAvailableLNs();
        }

        /// <summary>
        /// Grid positions are handed out from 0 in the order added: SCLFILE 0, IEDNAME 1, ACCESSPT
        /// 2, RPTSCN 3, KEEPALIVEINT 4, TIMEOUT 5, MAXRETRY 6 and RCBBFSZ 7. GOOSEINTF gets 8 for
        /// the listed models. This grid order differs from the XmlIndex order set in
        /// InitializeParameters.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            RowColIndexTable.Add(P_SCLFILE, i++);
            RowColIndexTable.Add(P_IEDNAME, i++);
            RowColIndexTable.Add(P_ACESSPOINT, i++);
            RowColIndexTable.Add("RPTSCN", i++);
            RowColIndexTable.Add("KEEPALIVEINT", i++);
            RowColIndexTable.Add("TIMEOUT", i++);
            RowColIndexTable.Add("MAXRETRY", i++);
            RowColIndexTable.Add("RCBBFSZ", i++);

            // The same list of model numbers is tested in InitializeParameters and
            // addParameterBasedonDevice. The lists have to stay the same, because
            // InitializeParameters reads RowColIndexTable["GOOSEINTF"] for these models and the
            // indexer fails on a missing key.
            if (GatewayNames.GetModelNo(converterType) == 35 || GatewayNames.GetModelNo(converterType) == 36 ||
                GatewayNames.GetModelNo(converterType) == 37 || GatewayNames.GetModelNo(converterType) == 42 ||
                GatewayNames.GetModelNo(converterType) == 43 || GatewayNames.GetModelNo(converterType) == 48 || GatewayNames.GetModelNo(converterType) == 8)
                RowColIndexTable.Add("GOOSEINTF", i++);

            // These keys get -1 and not a counted index, so they take no place in the sequence
            // above. Their entries still have to exist, because InitializeParameters looks every
            // key up here.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("SNTPSRVR", -1);
            RowColIndexTable.Add("TSYNCINTVAL", -1);
            RowColIndexTable.Add("LOGENABLE", -1);
        }

        /// <summary>
        /// Each parameter gets a display value in CellValue and a stored value in XmlInnerText, a
        /// Type attribute equal to its key, and an XmlIndex from 0 to 13 with node names P1 to P14.
        /// Only GOOSEINTF is conditional, and it takes XmlIndex 14 and P15.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter tempParam = new Parameter();

            // Channel number and state are shown but cannot be edited. Both their text and their
            // stored value come from the constructor's channelNo or the literal.
            tempParam.Key = "CHNO";
            tempParam.CellValue = ChannelNo.ToString();
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Channel Number";
            tempParam.XmlInnerText = ChannelNo.ToString();
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 0;
            tempParam.XmlNodeName = "P1";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "CHSTATE";
            tempParam.CellValue = "1";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Channel State";
            tempParam.XmlInnerText = "1";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 1;
            tempParam.XmlNodeName = "P2";
            Parameters.Add(tempParam.Key, tempParam);

            // The IED name and access point lists start empty. ModifyParameter fills them from the
            // file once an SCL file is chosen.
            tempParam = new Parameter();
            tempParam.Key = P_IEDNAME;
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "IED Name";
            tempParam.XmlInnerText = String.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 2;
            tempParam.XmlNodeName = "P3";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = P_ACESSPOINT;
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Acess Point Name";
            tempParam.XmlInnerText = String.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 3;
            tempParam.XmlNodeName = "P4";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            // The TextBoxRange sets the accepted range from 1 to 65535, matching the header text,
            // and the default is 2.
            tempParam.Key = "RPTSCN";
            tempParam.CellValue = "2";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 65535));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Report Scan Interval (1 - 65535 msec)";
            tempParam.XmlInnerText = "2";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 4;
            tempParam.XmlNodeName = "P5";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "SNTPSRVR";
            tempParam.CellValue = "0.0.0.0";
            tempParam.DisplayControl = GridViewControlType.IPADDRESS;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "SNTP Server Address";
            tempParam.XmlInnerText = "0.0.0.0";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 5;
            tempParam.XmlNodeName = "P6";
            Parameters.Add(tempParam.Key, tempParam);

            // The time synchronization interval accepts 1 to 255, and its default is 59.
            tempParam = new Parameter();
            tempParam.Key = "TSYNCINTVAL";
            tempParam.CellValue = "59";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 255));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Time Synchronization Interval(Secs)";
            tempParam.XmlInnerText = "59";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 6;
            tempParam.XmlNodeName = "P7";
            Parameters.Add(tempParam.Key, tempParam);

            // PID is a fixed value that is shown with the cell disabled.
            tempParam = new Parameter();
            tempParam.Key = "PID";
            tempParam.CellValue = "8";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "PID";
            tempParam.XmlInnerText = "8";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 7;
            tempParam.XmlNodeName = "P8";
            Parameters.Add(tempParam.Key, tempParam);

            // The SCL file choices are filled at once from the .icd files already in the device
            // folder. The cell is enabled only when the current user's role has the
            // CONFIG_EDIT_ACCESS feature enabled; otherwise the enabling line is skipped.
            tempParam = new Parameter();
            tempParam.Key = P_SCLFILE;
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.FILEOPEN;
            FillParameterDisplayList(tempParam);
            if (ApplicationData.currentUser.UserRole.featureStatusCollection[EcConnectFeatureList.CONFIG_EDIT_ACCESS].FeatureEnable)
            {
                tempParam.IsCellEnabled = true;
            }
            tempParam.IsHeading = false;
            tempParam.HeaderText = "SCL File Name";
            tempParam.XmlInnerText = String.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 8;
            tempParam.XmlNodeName = "P9";
            Parameters.Add(tempParam.Key, tempParam);


            // The display text and the stored value differ here: the cell shows Disable while the
            // XML holds 0, and each ComboBoxRange pairs a text with its stored value.
            tempParam = new Parameter();
            tempParam.Key = "LOGENABLE";
            tempParam.CellValue = "Disable";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Log Enable";
            tempParam.XmlInnerText = "0";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 9;
            tempParam.XmlNodeName = "P10";
            Parameters.Add(tempParam.Key, tempParam);

            // A keep alive interval of 0 is within the range, and it is the default.
            tempParam = new Parameter();
            tempParam.Key = "KEEPALIVEINT";
            tempParam.CellValue = "0";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(0, 60000));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Interval (0 - 60000 sec)";
            tempParam.XmlInnerText = "0";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 10;
            tempParam.XmlNodeName = "P11";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "TIMEOUT";
            tempParam.CellValue = "3";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 100));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Time Out (1 - 100 sec)";
            tempParam.XmlInnerText = "3";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 11;
            tempParam.XmlNodeName = "P12";
            Parameters.Add(tempParam.Key, tempParam);

            // The retry choices are the numbers 1 to 10 as text, and 3 is the default.
            tempParam = new Parameter();
            tempParam.Key = "MAXRETRY";
            tempParam.CellValue = "3";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;

            for (int retry = 1; retry <= 10; retry++)
            {
                tempParam.DisplayList.Add(new ComboBoxRange(retry.ToString()));
            }

            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Retries";
            tempParam.XmlInnerText = "3";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 12;
            tempParam.XmlNodeName = "P13";
            Parameters.Add(tempParam.Key, tempParam);

            // The report buffer size accepts 1 to 100 KB, and its default is 10.
            tempParam = new Parameter();
            tempParam.Key = "RCBBFSZ";
            tempParam.CellValue = "10";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 100));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Buffer Size For Report (in KB)";
            tempParam.XmlInnerText = "10";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 13;
            tempParam.XmlNodeName = "P14";
            Parameters.Add(tempParam.Key, tempParam);

            // Built only for the listed model numbers, so other models have no GOOSEINTF entry in
            // Parameters at all.
            if (GatewayNames.GetModelNo(converterType) == 35 || GatewayNames.GetModelNo(converterType) == 36 ||
                GatewayNames.GetModelNo(converterType) == 37 || GatewayNames.GetModelNo(converterType) == 42 ||
                GatewayNames.GetModelNo(converterType) == 43 || GatewayNames.GetModelNo(converterType) == 48 || GatewayNames.GetModelNo(converterType) == 8)
            {
                tempParam = new Parameter();
                tempParam.CellValue = "eth0";
                tempParam.DisplayControl = GridViewControlType.COMBOBOX;
                // The interface choices come from the converter's Eport parameter. The name eth5
                // is left out, and any redundant interfaces for the model are appended after the
                // others. The default eth0 may not be among the choices.
                Parameter converterEport = ((Parameter)Parent.Parent.Parameters["Eport"]);
                string[] gatewayInterfaces = GatewayNames.GetGatewayInterfaces(converterType.ToString(), converterEport);
                foreach (string gatewayInterface in gatewayInterfaces)
                {
                    string gatewayInterfaceName = gatewayInterface;
                    if (gatewayInterfaceName != "eth5")
                        tempParam.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
                }
                string[] availableInterfaces = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(converterType));

                if (availableInterfaces != null)
                {
                    foreach (string interfaceName in availableInterfaces)
                    {
                        string gatewayInterfaceName = interfaceName;
                        tempParam.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
                    }
                }
                tempParam.IsCellEnabled = true;
                tempParam.IsHeading = false;
                tempParam.HeaderText = "Goose subscribing/publishing interface";
                tempParam.XmlInnerText = "eth0";

                //Read the value x from iec61850Client and write same value to this GOOSE INTERFACE,XMLIndex,RowcolIndex,keys
                foreach (GenericObject device in Parent.ChildList)
                {
                    // The first sibling client channel that has a GOOSEINTF value supplies both
                    // the cell value and the stored value. The break ignores any later client
                    // channels.
                    if (device.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                    {
                        if ((Parameter)device.Parameters["GOOSEINTF"] != null)
                        {
                            string gooseint = ((Parameter)device.Parameters["GOOSEINTF"]).XmlInnerText;
                            tempParam.CellValue = tempParam.XmlInnerText = gooseint;
                            break;
                        }
                    }
                }

                // Unlike the other parameters, the key is set last here, and the Type attribute
                // and the Add call use the literal key.
                tempParam.XmlAttributes.Add("Type", "GOOSEINTF");
                tempParam.RowColIndex = RowColIndexTable["GOOSEINTF"];
                tempParam.XmlIndex = 14;
                tempParam.XmlNodeName = "P15";
                tempParam.Key = "GOOSEINTF";
                Parameters.Add("GOOSEINTF", tempParam);
            }
        }

        /// <summary>
        /// Returns false when the user declines to replace an SCL file that is in use, or when an
        /// IED name fails validation. changedParamList returns the dependent parameters whose
        /// values or choices were refreshed. In LOAD mode the prompts are skipped and the IED name
        /// is not cleared.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string oldXmlValue = param.XmlInnerText;

            // The prompt appears only when all of these hold: the mode is not LOAD, a file was
            // already chosen, the value really changes, and a slave station holds a profile or
            // mapped row. For example, moving from one .icd to another with a mapped row present
            // asks first, while choosing the first file does not.
            if (mode != UpdateType.LOAD && !String.IsNullOrEmpty(param.XmlInnerText) && param.Key == P_SCLFILE
                && param.XmlInnerText != newXmlValue && isProfileRowOrMappedRowExist())
            {
                if (MessageBox.Show(Resource.thefile + " " + param.CellValue + " " + Resource.isalreadyusing + "\n" +
                     Resource.doyouwanttocontinue, Resource.sclfile, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // The new value is stored before the dependent lists are refilled.
            // FillParameterDisplayList reads the stored SCLFILE and IEDNAME values to build its
            // path and its XPath.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // A new SCL file clears the IED name unless the project is loading, and refills both
            // the IED and access point choices. The scan below also runs in LOAD mode, so opening
            // a project can show the removal message and rewrite the file.
            if (param.Key == P_SCLFILE)
            {
                Parameter iedNameParam = (Parameter)Parameters[P_IEDNAME];
                if (mode != UpdateType.LOAD)
                {
                    iedNameParam.CellValue = String.Empty;
                    iedNameParam.XmlInnerText = String.Empty;
                }
                FillParameterDisplayList(iedNameParam);
                changedParamList.Add(iedNameParam);
                Parameter accessPointParam = (Parameter)Parameters[P_ACESSPOINT];
                FillParameterDisplayList(accessPointParam);

                // This must run before checkEmptyNodesAndAttributes, which looks up LNodeType
                // templates in availLNodeTypeList when it removes private LNs.
                loadAllLNodeType();
                checkEmptyNodesAndAttributes();

                changedParamList.Add(accessPointParam);
            }
            // The converter validates the name, and the third argument is true except during LOAD.
            // On rejection both values go back to oldXmlValue and changedParamList stays empty. On
            // success the access point choices are rebuilt for the new IED.
            if (param.Key == P_IEDNAME)
            {
                Converter converter = (Converter)GetParent(ElementType.Converter);
                if (!converter.ValidateIEC61850ClientNodeIEDName(this, newXmlValue, mode != UpdateType.LOAD))
                {
                    param.CellValue = param.GetDisplayValue(oldXmlValue);
                    param.XmlInnerText = oldXmlValue;
                    return false;
                }

                Parameter accessPointParam = (Parameter)Parameters[P_ACESSPOINT];
                FillParameterDisplayList(accessPointParam);
                changedParamList.Add(accessPointParam);
            }
            // The GOOSE interface is shared with the client channel. The first client sibling with
            // a GOOSEINTF value is compared, and if it differs the user is told and the client is
            // changed through the device controller as a MODIFY. The list of changes that call
            // returns is not used.
            if (param.Key == "GOOSEINTF" && mode != UpdateType.LOAD)
            {
                string iec61850ClientIntf = String.Empty;
                foreach (GenericObject device in Parent.ChildList)
                {
                    if (device.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                    {
                        if ((Parameter)device.Parameters["GOOSEINTF"] != null)
                        {
                            iec61850ClientIntf = ((Parameter)device.Parameters["GOOSEINTF"]).XmlInnerText;
                            if (iec61850ClientIntf != newXmlValue)
                            {
                                System.Windows.Forms.MessageBox.Show(Resource.iec61850clientwillalsousesameinterfaceforgoosepublishingreceiving,
                                    param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                string devKey = KeyGenerator.GetDeviceID(Elementkey);

                                List<Parameter> paramList = new List<Parameter>();
                                ConfigurationController.Instance().GetDeviceController(devKey).ModifyParameter(device.Elementkey,
                                                                (Parameter)device.Parameters["GOOSEINTF"], newXmlValue, out paramList, UpdateType.MODIFY);
                            }

                            break;
                        }
                    }
                }
            }
            else if (param.Key == "GOOSEINTF" && mode == UpdateType.LOAD)
            {
                //If you have some invalid GOOSE Interface value coming as part of Load And we still have a valid drop down to support that , Load first available value into cell.
                //Protocol moving from one device to another.
                bool doesCurrentDeviceHaveInterfaceConfigured = false;

                // Example: a project saved with eth3 is loaded on a device that offers only eth0
                // and eth1. No displayText matches, so eth0, the first choice, becomes both the
                // cell value and the stored value.
                foreach (ComboBoxRange currentInterface in param.DisplayList)
                {
                    if (currentInterface.displayText == newXmlValue)
                    {
                        doesCurrentDeviceHaveInterfaceConfigured = true;
                        break;
                    }
                }

                if (!doesCurrentDeviceHaveInterfaceConfigured)
                    param.CellValue = param.XmlInnerText = ((ComboBoxRange)param.DisplayList[0]).displayText;
            }

            return true;
        }

        /// <summary>
        /// Searches only two levels: the direct children that are slave stations, then their direct
        /// children. It returns true at the first ProfileRow or MappedRow it finds.
        /// </summary>
        private bool isProfileRowOrMappedRowExist()
        {
            foreach (GenericObject salveStation in ChildList)
            {
                if(salveStation.ElementType == ElementType.SlaveStation)
                {
                    foreach (GenericObject profileRow in salveStation.ChildList)
                    {
                        if (profileRow.ElementType == ElementType.ProfileRow || profileRow.ElementType == ElementType.MappedRow)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Three separate key tests, each of which clears the list before refilling it; parameters
        /// with other keys are left as they are. The files are loaded with XmlResolver null, so no
        /// external references are resolved.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == "SCLFILE")
            {
                param.DisplayList.Clear();
                // When the folder is missing the list stays empty. Otherwise only the top level is
                // listed, and the extension is compared in lower case, so .ICD also qualifies.
                if (System.IO.Directory.Exists(SCLFileDir))
                {
                    string[] Files = System.IO.Directory.GetFiles(SCLFileDir);
                    foreach (string file in Files)
                    {
                        string extension = System.IO.Path.GetExtension(file);
                        if (!String.IsNullOrEmpty(extension) &&
                            (extension.ToLower() == ".icd"))
                        {
                            param.DisplayList.Add(new ComboBoxRange(System.IO.Path.GetFileName(file)));
                        }
                    }
                }
            }

            // The IED choices are the name attributes of every IED element anywhere in the chosen
            // file. Each IED is read through Attributes["name"].Value, which expects that
            // attribute to be present.
            if (param.Key == IEC61850ServerChannel.P_IEDNAME)
            {
                param.DisplayList.Clear();
                string filePath = SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText;
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(filePath, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    // The XPath queries use the prefix default, which the namespace manager from
                    // XMLHandler supplies for the loaded document.
                    XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
                    XmlNodeList IEDList = xmlDoc.SelectNodes("//default:IED", nsmgr);
                    foreach (XmlNode ied in IEDList)
                    {
                        param.DisplayList.Add(new ComboBoxRange(ied.Attributes["name"].Value));
                    }
                }
            }

            // The access point choices are the AccessPoint children of the IED whose name equals
            // the stored IED name, which is placed between single quotes in the XPath.
            if (param.Key == IEC61850ServerChannel.P_ACESSPOINT)
            {
                param.DisplayList.Clear();
                string filePath = SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText;
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(filePath, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
                    XmlNodeList accessPointList = xmlDoc.SelectNodes(("//default:IED[@name = '" + ((Parameter)Parameters[P_IEDNAME]).XmlInnerText +
                        "']/default:AccessPoint"), nsmgr);
                    foreach (XmlNode accessPoint in accessPointList)
                    {
                        param.DisplayList.Add(new ComboBoxRange(accessPoint.Attributes["name"].Value));
                    }
                }
            }
        }

        /// <summary>
        /// The new IED name is stored on the parameter first and then passed through the device
        /// controller as a MODIFY. The change therefore goes through the same validation as a user
        /// edit, and a refused name gives way to the name held before.
        /// </summary>
        public void modifyIEDName(ConfigurationController configCtrl, string newXmlValue)
        {
            List<Parameter> changedParamList = new List<Parameter>();

            Parameter iedNameParam = (Parameter)Parameters[P_IEDNAME];
            string oldXmlValue = iedNameParam.XmlInnerText;

            // The IED choices are refilled from the current SCL file before the new name is
            // applied.
            FillParameterDisplayList(iedNameParam);
            iedNameParam.CellValue = newXmlValue;
            iedNameParam.XmlInnerText = newXmlValue;
            changedParamList.Add(iedNameParam);

            // changedParamList is local; the out argument replaces it, and neither is returned
            // from this method.
            if (!configCtrl.ModifyParameter(Elementkey, iedNameParam, newXmlValue, out changedParamList, UpdateType.MODIFY))
            {
                iedNameParam.CellValue = iedNameParam.GetDisplayValue(oldXmlValue);
                iedNameParam.XmlInnerText = oldXmlValue;
            }
        }

        /// <summary>
        /// Rebuilds the GOOSEINTF choices for the given converter in the same way as the
        /// constructor, and returns the current cell value if it is still offered, otherwise the
        /// first choice. Only the display list changes; CellValue and XmlInnerText are left for the
        /// caller to set.
        /// </summary>
        public string getGooseInterface(Converter conv)
        {
            Parameter gooseintf = (Parameter)Parameters["GOOSEINTF"];
            gooseintf.DisplayList.Clear();

            Parameter converterEport = (Parameter)conv.Parameters["Eport"];
            string[] gatewayInterfaces = GatewayNames.GetGatewayInterfaces(conv.converterType.ToString(), converterEport);
            foreach (string gatewayInterface in gatewayInterfaces)
            {
                string gatewayInterfaceName = gatewayInterface;
                if (gatewayInterfaceName != "eth5")
                    gooseintf.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
            }
            string[] availableInterfaces = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(conv.converterType));

            if (availableInterfaces != null)
            {
                foreach (string interfaceName in availableInterfaces)
                {
                    string gatewayInterfaceName = interfaceName;
                    gooseintf.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
                }
            }
            if (!gooseintf.DisplayList.Contains(new ComboBoxRange(gooseintf.CellValue)))
            {
                return ((ComboBoxRange)gooseintf.DisplayList[0]).displayText;
            }
            else
                return gooseintf.CellValue;
        }

        /// <summary>
        /// Adds GOOSEINTF after the largest RowColIndex and XmlIndex already present. For example,
        /// with the fourteen base parameters the largest values are 7 and 13, so GOOSEINTF gets 8,
        /// 14 and P15, the same values the constructor uses. The -1 entries never raise the maximum
        /// because the search starts at 0.
        /// </summary>
        public void addParameterBasedonDevice(Converter conv)
        {
            int xmlIndex = 0;
            int rowColIndex = 0;
            foreach (Parameter param in Parameters.Values)
            {
                if (param.RowColIndex > rowColIndex)
                    rowColIndex = param.RowColIndex;
            }
            foreach (Parameter param in Parameters.Values)
            {
                if (param.XmlIndex > xmlIndex)
                    xmlIndex = param.XmlIndex;
            }
            rowColIndex++;
            xmlIndex++;
            if (GatewayNames.GetModelNo(conv.converterType) == 35 || GatewayNames.GetModelNo(conv.converterType) == 36 ||
                GatewayNames.GetModelNo(conv.converterType) == 37 || GatewayNames.GetModelNo(conv.converterType) == 42 ||
                GatewayNames.GetModelNo(conv.converterType) == 43 || GatewayNames.GetModelNo(conv.converterType) == 48 || GatewayNames.GetModelNo(conv.converterType) == 8)
            {
                Parameter gooseparam = new Parameter();
                gooseparam.CellValue = "eth0";
                gooseparam.DisplayControl = GridViewControlType.COMBOBOX;
                Parameter converterEport = (Parameter)conv.Parameters["Eport"];
                string[] gatewayInterfaces = GatewayNames.GetGatewayInterfaces(conv.converterType.ToString(), converterEport);
                foreach (string gatewayInterface in gatewayInterfaces)
                {
                    string gatewayInterfaceName = gatewayInterface;
                    if (gatewayInterfaceName != "eth5")
                        gooseparam.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
                }
                string[] availableInterfaces = GatewayNames.GetGatewayRedundantInterfaces(GatewayNames.GetModelNo(conv.converterType));

                if (availableInterfaces != null)
                {
                    foreach (string interfaceName in availableInterfaces)
                    {
                        string gatewayInterfaceName = interfaceName;
                        gooseparam.DisplayList.Add(new ComboBoxRange(gatewayInterfaceName));
                    }
                }
                gooseparam.IsCellEnabled = true;
                gooseparam.IsHeading = false;
                gooseparam.HeaderText = "Goose subscribing/publishing interface";
                gooseparam.XmlInnerText = "eth0";
                gooseparam.XmlAttributes.Add("Type", "GOOSEINTF");

                //Read the value x from iec61850Client and write same value to this GOOSE INTERFACE,XMLIndex,RowcolIndex,keys
                foreach (GenericObject device in Parent.ChildList)
                {
                    if (device.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                    {
                        if ((Parameter)device.Parameters["GOOSEINTF"] != null)
                        {
                            string gooseint = ((Parameter)device.Parameters["GOOSEINTF"]).XmlInnerText;
                            gooseparam.CellValue = gooseparam.XmlInnerText = gooseint;
                            break;
                        }
                    }
                }

                gooseparam.RowColIndex = rowColIndex;
                gooseparam.XmlIndex = xmlIndex;
                gooseparam.XmlNodeName = "P" + (xmlIndex + 1);
                gooseparam.Key = "GOOSEINTF";
                Parameters.Add("GOOSEINTF", gooseparam);
            }
        }

        /// <summary>
        /// Loads the chosen SCL file and collects problem nodes into separate lists, then builds
        /// one message from the lists that are not empty. After the message box it removes the
        /// nodes and their dependants and saves over the same path. Nothing is written when no
        /// problem is found.
        /// </summary>
        private void checkEmptyNodesAndAttributes()
        {
            string filePath = SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText;
            try
            {
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(filePath, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
                    // common xmlnodes to hold nodes having empty nodes/attributes below
                    List<XmlNode> dataAttribute_Empty = new List<XmlNode>();
                    List<XmlNode> reportControlDataSetAttr_Empty = new List<XmlNode>();
                    List<XmlNode> reportControlRptIDAttr_Empty = new List<XmlNode>();
                    List<XmlNode> gsEControlDataSetAttr_Empty = new List<XmlNode>();
                    List<XmlNode> invalidLnClass = new List<XmlNode>();
                    List<XmlNode> hasPropertyLnType = new List<XmlNode>();
                    List<XmlNode> ldeviceLN0Empty = new List<XmlNode>();
                    List<XmlNode> validFCDAGsFC = new List<XmlNode>();
                    List<XmlNode> patternNoLNodeType = new List<XmlNode>();

                    // Every DataSet in the document is kept in the field, both for the GS FCDA
                    // pass below and for checkDataSet.
                    availDataSetList = xmlDoc.SelectNodes("//default:DataSet", nsmgr);

                    bool hasLLN0 = false;
                    string lnClassCheckStr = string.Empty;

                    XmlNodeList lDevicesInXML = xmlDoc.SelectNodes("//default:LDevice", nsmgr);

                    foreach (XmlNode LdeviceNode in lDevicesInXML)
                    {
                        // Reset for each LDevice, so one LDevice's LN0 cannot mark another LDevice
                        // as having one.
                        hasLLN0 = false;
                        foreach (XmlNode lnode in LdeviceNode.ChildNodes)
                        {
                            // Only element children are tested, so comments and text between
                            // logical nodes are ignored.
                            if (lnode.NodeType == XmlNodeType.Element && lnode.NodeType != XmlNodeType.Comment)
                            {
                                if (lnode.Name.StartsWith(LLN0_CLASSNAME))
                                    hasLLN0 = true;

                                // An LN whose lnClass is missing or empty, or not found in either
                                // edition list, is queued as private. The others go to
                                // hasPropertyLnType, which later tells which lnType templates are
                                // still in use. LN0 elements are tested the same way.
                                if ((lnode.Attributes["lnClass"] == null) || (lnode.Attributes["lnClass"].InnerText == String.Empty))
                                {
                                    invalidLnClass.Add(lnode);
                                }
                                else
                                {
                                    lnClassCheckStr = lnode.Attributes["lnClass"].InnerText;
                                    if (!(edition1LNodes.Contains(lnClassCheckStr) || edition2LNodes.Contains(lnClassCheckStr)))
                                    {
                                        invalidLnClass.Add(lnode);
                                        Console.WriteLine(" " + lnClassCheckStr + " ");
                                    }
                                    else
                                        hasPropertyLnType.Add(lnode);
                                }
                            }
                        }
                        if (!hasLLN0)
                            ldeviceLN0Empty.Add(LdeviceNode);
                    }
                    XmlNodeList daiTags = xmlDoc.SelectNodes("//default:" + DAI_NODENAME, nsmgr);
                    foreach (XmlNode daiNode in daiTags)
                    {
                        // A DAI with no children at all counts as empty, as does one with any Val
                        // child whose text is empty.
                        if (daiNode.ChildNodes.Count == 0)
                            dataAttribute_Empty.Add(daiNode);
                        else
                        {
                            foreach (XmlNode valueNode in daiNode.ChildNodes)
                            {
                                // A DAI with several empty Val children is queued only once,
                                // so it is removed only once.
                                if (valueNode.Name.StartsWith(VALUE_NODENAME))
                                {
                                    if (string.IsNullOrEmpty(valueNode.InnerText) && !dataAttribute_Empty.Contains(daiNode))
                                        dataAttribute_Empty.Add(daiNode);
                                }
                            }
                        }
                    }
                    XmlNodeList reportControllTags = xmlDoc.SelectNodes("//default:ReportControl", nsmgr);
                    foreach (XmlNode reportControlNode in reportControllTags)
                    {
                        if (reportControlNode.Attributes["datSet"] == null || reportControlNode.Attributes["datSet"].InnerText == String.Empty)
                        {
                            reportControlDataSetAttr_Empty.Add(reportControlNode);
                        }
                        // A ReportControl missing both datSet and rptID goes only into the datSet
                        // list. Each node is removed once, since XmlNode.RemoveChild throws when
                        // the node is no longer a child.
                        if (reportControlNode.Attributes["rptID"] == null || reportControlNode.Attributes["rptID"].InnerText == String.Empty)
                        {
                            if (!reportControlDataSetAttr_Empty.Contains(reportControlNode) && !reportControlRptIDAttr_Empty.Contains(reportControlNode))
                                reportControlRptIDAttr_Empty.Add(reportControlNode);
                        }
                    }
                    XmlNodeList gooseControlTags = xmlDoc.SelectNodes("//default:GSEControl", nsmgr);
                    foreach (XmlNode gSEControlNode in gooseControlTags)
                    {
                        if (gSEControlNode.Attributes["datSet"] == null || gSEControlNode.Attributes["datSet"].InnerText == String.Empty)
                        {
                            gsEControlDataSetAttr_Empty.Add(gSEControlNode);
                        }
                    }

                    if (availDataSetList != null && availDataSetList.Count > 0)
                    {
                        foreach (XmlNode dataSetItem in availDataSetList)
                        {
                            foreach (XmlNode fcdaServiceNode in dataSetItem.ChildNodes)
                            {
                                // Only an fc value equal to GS, with that exact case, queues the
                                // FCDA; the FCDAs are gathered from every DataSet in the file.
                                if (fcdaServiceNode.Attributes["fc"] != null && fcdaServiceNode.Attributes["fc"].InnerText != String.Empty)
                                {
                                    if (fcdaServiceNode.Attributes["fc"].InnerText.Equals("GS"))
                                    {
                                        validFCDAGsFC.Add(fcdaServiceNode);
                                    }
                                }
                            }
                        }
                    }

                    string pop_msg = String.Empty;
                    if (invalidLnClass.Count > 0)
                    {
                        pop_msg += "Private LN Nodes , \n";
                    }
                    if (ldeviceLN0Empty.Count > 0)
                    {
                        pop_msg += "LDevice with no LLN0 Tag ,\n";
                    }
                    if (validFCDAGsFC.Count > 0)
                    {
                        pop_msg += "FCDA Nodes with 'GS' value for attribute 'fc' , \n";
                    }
                    if (dataAttribute_Empty.Count > 0)
                    {
                        pop_msg += "DAI nodes with empty Val tag ,\n";
                    }
                    if (reportControlDataSetAttr_Empty.Count > 0)
                    {
                        pop_msg += "Report Control nodes with empty Dataset tag ,\n";
                    }
                    if (reportControlRptIDAttr_Empty.Count > 0)
                    {
                        pop_msg += "Report Control nodes with empty Report ID tag ,\n";
                    }

                    if (gsEControlDataSetAttr_Empty.Count > 0)
                    {
                        pop_msg += "Goose Control nodes with empty Dataset tag ,\n";
                    }
                    if (pop_msg != String.Empty)
                    {
                        // Every fragment ends in a line break, and the last two characters are cut
                        // off before the dialog. For example, if only GOOSE control blocks lacked
                        // datSet, the list reads Goose Control nodes with empty Dataset tag.
                        pop_msg = pop_msg.Remove(pop_msg.Length - 2);
                        DialogResult msgResult = MessageBox.Show("The file contains \n" + pop_msg + ".\nThe corresponding nodes and its dependency nodes will be removed.", Resource.deleted, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        if (msgResult == DialogResult.OK)
                        {
                            string ldeviceInst = string.Empty;
                            List<XmlNode> resultDataSets = null;

                            // Each private LN is removed first. The inst of its LDevice is then
                            // passed to checkDataSet, which finds the FCDAs naming this LN.
                            foreach (XmlNode lNode in invalidLnClass)
                            {
                                XmlNode ldeviceNode = lNode.ParentNode;
                                ldeviceNode.RemoveChild(lNode);
                                if ((ldeviceNode.Attributes["inst"] != null) && (ldeviceNode.Attributes["inst"].InnerText != String.Empty))
                                    ldeviceInst = ldeviceNode.Attributes["inst"].InnerText;
                                resultDataSets = checkDataSet(lNode, ldeviceInst);

                                foreach (XmlNode dataSetNode in resultDataSets)
                                {
                                    XmlNode tempNode = dataSetNode.ParentNode;
                                    string dataSetName = tempNode.Attributes["name"].InnerText;
                                    // When the FCDA is the only child of its DataSet, the whole
                                    // DataSet goes. So does every ReportControl and GSEControl
                                    // anywhere in the file whose datSet equals that DataSet's
                                    // name. Otherwise only the FCDA is removed, and the DataSet
                                    // stays.
                                    if (tempNode.ChildNodes.Count == 1)
                                    {
                                        XmlNode dataSetParentNode = tempNode.ParentNode;

                                        XmlNodeList reportControlTags = xmlDoc.SelectNodes("//default:ReportControl", nsmgr);
                                        XmlNodeList gSEControlTags = xmlDoc.SelectNodes("//default:GSEControl", nsmgr);

                                        foreach (XmlNode dsControlNode in reportControlTags)
                                        {
                                            if (dsControlNode.Attributes["datSet"] != null && dsControlNode.Attributes["datSet"].InnerText == dataSetName)
                                            {
                                                ldeviceNode = dsControlNode.ParentNode;
                                                if (ldeviceNode != null)
                                                    ldeviceNode.RemoveChild(dsControlNode);
                                            }
                                        }
                                        foreach (XmlNode dsControlNode in gSEControlTags)
                                        {
                                            if (dsControlNode.Attributes["datSet"] != null && dsControlNode.Attributes["datSet"].InnerText == dataSetName)
                                            {
                                                ldeviceNode = dsControlNode.ParentNode;
                                                if (ldeviceNode != null)
                                                    ldeviceNode.RemoveChild(dsControlNode);
                                            }
                                        }

                                        dataSetParentNode.RemoveChild(tempNode);
                                    }
                                    else
                                        tempNode.RemoveChild(dataSetNode);
                                    // An FCDA removed here is not removed again as a GS FCDA.
                                    validFCDAGsFC.Remove(dataSetNode);
                                }

                                // The LN's lnType template is queued for deletion only when no LN
                                // with a known class uses the same lnType. For example, if a
                                // private LN and a known LN both use type T1, T1 is kept. The
                                // Contains test keeps a template from being queued twice.
                                if (lNode.Attributes["lnType"] != null && lNode.Attributes["lnType"].InnerText != String.Empty)
                                {
                                    string noPropertyLnType = lNode.Attributes["lnType"].InnerText;
                                    XmlNode leNodeTypeElem = getLNodeTypeTemplate(noPropertyLnType);
                                    if (leNodeTypeElem != null)
                                    {
                                        bool isLNodeTypeUsed = false;
                                        foreach (XmlNode lnNode in hasPropertyLnType)
                                        {
                                            if (lnNode.Attributes["lnType"] != null && lnNode.Attributes["lnType"].InnerText != String.Empty)
                                            {
                                                if (lnNode.Attributes["lnType"].InnerText.Equals(noPropertyLnType))
                                                {
                                                    isLNodeTypeUsed = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (!isLNodeTypeUsed && !patternNoLNodeType.Contains(leNodeTypeElem))
                                            patternNoLNodeType.Add(leNodeTypeElem);
                                    }
                                }
                            }
                            // An LDevice without LN0 is removed with its whole subtree. Private
                            // LNs inside it have already been removed above.
                            foreach (XmlNode ldeviceTag in ldeviceLN0Empty)
                            {
                                XmlNode ldeviceNode = ldeviceTag.ParentNode;
                                ldeviceNode.RemoveChild(ldeviceTag);
                            }

                            foreach (XmlNode dataAttrTag in dataAttribute_Empty)
                            {
                                XmlNode dataAttrNode = dataAttrTag.ParentNode;
                                dataAttrNode.RemoveChild(dataAttrTag);
                            }
                            // A control block removed earlier, together with a DataSet, has no
                            // parent any more. The null test then skips it.
                            foreach (XmlNode reportControllTag in reportControlDataSetAttr_Empty)
                            {
                                XmlNode reportControlNode = reportControllTag as XmlNode;
                                XmlNode ldNode = reportControlNode.ParentNode;
                                if (ldNode != null)
                                    ldNode.RemoveChild(reportControlNode);
                            }
                            foreach (XmlNode reportControllTag in reportControlRptIDAttr_Empty)
                            {
                                XmlNode reportControlNode = reportControllTag as XmlNode;
                                XmlNode ldNode = reportControlNode.ParentNode;
                                if (ldNode != null)
                                {
                                    ldNode.RemoveChild(reportControlNode);
                                }
                            }
                            foreach (XmlNode gSEControllTag in gsEControlDataSetAttr_Empty)
                            {
                                XmlNode gSEControlNode = gSEControllTag as XmlNode;
                                XmlNode ldNode = gSEControlNode.ParentNode;
                                ldNode.RemoveChild(gSEControlNode);
                            }
                            // Same rule as for private LNs: a GS FCDA that is its DataSet's only
                            // child takes the DataSet and its control blocks with it. Otherwise
                            // only the FCDA is removed.
                            foreach (XmlNode fcdaNode in validFCDAGsFC)
                            {
                                XmlNode tempNode = fcdaNode.ParentNode;
                                if (tempNode.ChildNodes.Count == 1)
                                {
                                    XmlNode dataSetParentNode = tempNode.ParentNode;
                                    string dataSetName = tempNode.Attributes["name"].InnerText;

                                    XmlNodeList reportControlTags = xmlDoc.SelectNodes("//default:ReportControl", nsmgr);
                                    XmlNodeList gSEControlTags = xmlDoc.SelectNodes("//default:GSEControl", nsmgr);

                                    foreach (XmlNode dsControlNode in reportControlTags)
                                    {
                                        if (dsControlNode.Attributes["datSet"] != null && dsControlNode.Attributes["datSet"].InnerText == dataSetName)
                                        {
                                            XmlNode ldDeviceNode = dsControlNode.ParentNode;
                                            if (ldDeviceNode != null)
                                                ldDeviceNode.RemoveChild(dsControlNode);
                                        }
                                    }
                                    foreach (XmlNode dsControlNode in gSEControlTags)
                                    {
                                        if (dsControlNode.Attributes["datSet"] != null && dsControlNode.Attributes["datSet"].InnerText == dataSetName)
                                        {
                                            XmlNode ldDeviceNode = dsControlNode.ParentNode;
                                            if (ldDeviceNode != null)
                                                ldDeviceNode.RemoveChild(dsControlNode);
                                        }
                                    }

                                    dataSetParentNode.RemoveChild(tempNode);
                                }
                                else
                                    tempNode.RemoveChild(fcdaNode);
                            }

                            //delete the required LNodeType, based on the retrieved Lnodes that does not have valid Properties
                            XmlNodeList templateLNodeTypeTags = xmlDoc.SelectNodes("//default:LNodeType", nsmgr);
                            // The queued templates come from the separate document loaded by
                            // loadAllLNodeType. So each one is matched by id against this
                            // document's LNodeType elements, and only the first match is removed.
                            foreach (XmlNode leNodeTypElem in patternNoLNodeType)
                            {
                                string patternNodeId = leNodeTypElem.Attributes["id"].InnerText;
                                foreach (XmlNode lntypeElem in templateLNodeTypeTags)
                                {
                                    XmlNode lnNodeTypeElem = lntypeElem as XmlNode;
                                    string lnNodeId = lnNodeTypeElem.Attributes["id"].InnerText;
                                    if (patternNodeId.Equals(lnNodeId))
                                    {
                                        XmlNode parentNode = lnNodeTypeElem.ParentNode;
                                        parentNode.RemoveChild(lnNodeTypeElem);
                                        break;
                                    }
                                }
                            }

                            // The repaired document replaces the SCL file in the device folder.
                            xmlDoc.Save(filePath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading, querying or saving is thrown on to the caller of
                // ModifyParameter.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the FCDA nodes in availDataSetList whose ldInst, lnClass, prefix and lnInst
        /// match the removed LN and its LDevice inst. An absent prefix, on the LN or an FCDA, counts
        /// as empty. If lNode lacks an lnClass or inst attribute, the lookup throws inside the
        /// try. The method then returns what it had collected so far, which is an empty list.
        /// </summary>
        private List<XmlNode> checkDataSet(XmlNode lNode, string LDeviceInst)
        {
            List<XmlNode> dataSetNode = new List<XmlNode>();
            try
            {
                /* xmlNode_lnClass, xmlNode_inst & xmlNode_prefix holds the values of those matching attributes in lnode which is removed due to presence of invalid data for those attribs.
                 * these 3 strings is used to check whether the lnode can be present as part of any dataset's FCDA's xmlNode.Attribute_lnClass/ lnInst/ prefix, in such case that 
                 * match any of those 3 strings will be considered to removed */
                string xmlNode_lnClass = lNode.Attributes["lnClass"].InnerXml;
                string xmlNode_inst = lNode.Attributes["inst"].InnerXml;
                // An LN without a prefix is compared as if its prefix were empty, just like an
                // FCDA without one.
                string xmlNode_prefix = lNode.Attributes["prefix"] != null ? lNode.Attributes["prefix"].InnerXml : string.Empty;
                string dataSetFCDA_ldInst = string.Empty, dataSetFCDA_LNClass = string.Empty, dataSetFCDA_prefix = string.Empty, dataSetFCDA_lnInst = string.Empty;

                if (availDataSetList != null && availDataSetList.Count > 0)
                {
                    foreach (XmlNode xmlNode_dSet in availDataSetList)
                    {
                        foreach (XmlNode xmlNode_fcdaService in xmlNode_dSet.ChildNodes)
                        {
                            // Each FCDA attribute is copied only when present and non-empty, so
                            // these locals are emptied first and stay empty when it is absent.
                            dataSetFCDA_ldInst = dataSetFCDA_LNClass = dataSetFCDA_prefix = dataSetFCDA_lnInst = string.Empty;
                            if (xmlNode_fcdaService.Attributes["ldInst"] != null && xmlNode_fcdaService.Attributes["ldInst"].InnerText != String.Empty)
                                dataSetFCDA_ldInst = xmlNode_fcdaService.Attributes["ldInst"].InnerText;
                            if (xmlNode_fcdaService.Attributes["lnClass"] != null && xmlNode_fcdaService.Attributes["lnClass"].InnerText != String.Empty)
                                dataSetFCDA_LNClass = xmlNode_fcdaService.Attributes["lnClass"].InnerText;
                            if (xmlNode_fcdaService.Attributes["prefix"] != null && xmlNode_fcdaService.Attributes["prefix"].InnerText != String.Empty)
                                dataSetFCDA_prefix = xmlNode_fcdaService.Attributes["prefix"].InnerText;
                            if (xmlNode_fcdaService.Attributes["lnInst"] != null && xmlNode_fcdaService.Attributes["lnInst"].InnerText != String.Empty)
                                dataSetFCDA_lnInst = xmlNode_fcdaService.Attributes["lnInst"].InnerText;

                            // All four values must be equal with ordinal string comparison. For
                            // example, an FCDA with ldInst equal to the LDevice inst and the same
                            // lnClass and lnInst, and no prefix, matches an LN that has no prefix.
                            if (dataSetFCDA_ldInst.Equals(LDeviceInst) && dataSetFCDA_LNClass.Equals(xmlNode_lnClass) && dataSetFCDA_prefix.Equals(xmlNode_prefix) && dataSetFCDA_lnInst.Equals(xmlNode_inst))
                            {
                                dataSetNode.Add(xmlNode_fcdaService);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return dataSetNode;
        }

        /// <summary>
        /// Reads both edition files from the application startup folder once for each channel
        /// created. A missing file leaves its list empty, and any exception is swallowed, keeping
        /// the ids added up to that point.
        /// </summary>
        private void loadAvailableLNs()
        {
            try
            {
                string edition1_path = Application.StartupPath + "\\61850Details Edition 1.xml";
                string edition2_path = Application.StartupPath + "\\61850Details Edition 2.xml";

                XmlDocument xmlDoc;
                StreamReader sReader;
                XmlNamespaceManager nsmgr;
                XmlNodeList lNodeList;

                if (File.Exists(edition1_path))
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    sReader = new StreamReader(edition1_path, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
                    // Only the id attributes of LNodeType elements are taken; these ids are what
                    // the scan compares with each LN's lnClass.
                    lNodeList = xmlDoc.SelectNodes("//default:LNodeType", nsmgr);
                    foreach (XmlNode cNode in lNodeList)
                    {
                        if (cNode.Attributes["id"] != null || cNode.Attributes["id"].InnerText != string.Empty)
                        {
                            edition1LNodes.Add(cNode.Attributes["id"].InnerText);
                        }
                    }
                }

                if (File.Exists(edition2_path))
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    sReader = new StreamReader(edition2_path, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);

                    lNodeList = xmlDoc.SelectNodes("//default:LNodeType", nsmgr);
                    foreach (XmlNode cNode in lNodeList)
                    {
                        if (cNode.Attributes["id"] != null || cNode.Attributes["id"].InnerText != string.Empty)
                        {
                            edition2LNodes.Add(cNode.Attributes["id"].InnerText);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Replaces availDataSetList with the DataSet nodes of a fresh load of the SCL file. These
        /// nodes belong to that separate document, and errors leave the field as it was.
        /// </summary>
        private void loadAllDataSets()
        {
            try
            {
                string filePath = SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText;
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(filePath, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);

                    availDataSetList = xmlDoc.SelectNodes("//default:DataSet", nsmgr);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Replaces availLNodeTypeList with the LNodeType nodes of the current SCL file. If the
        /// file is missing or loading fails, the list from a previous file stays in place.
        /// </summary>
        private void loadAllLNodeType()
        {
            try
            {
                string filePath = SCLFileDir + "\\" + ((Parameter)Parameters[P_SCLFILE]).XmlInnerText;
                if (File.Exists(filePath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    StreamReader sReader = new StreamReader(filePath, Encoding.UTF8);
                    xmlDoc.Load(sReader);
                    sReader.Close();
                    XmlNamespaceManager nsmgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);

                    availLNodeTypeList = xmlDoc.SelectNodes("//default:LNodeType", nsmgr);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the first template whose non-empty id equals lnType exactly. It returns null
        /// when the list was never loaded, is empty, or has no match.
        /// </summary>
        private XmlNode getLNodeTypeTemplate(string lnType)
        {
            if (availLNodeTypeList != null && availLNodeTypeList.Count > 0)
            {
                foreach (XmlNode CurNode in availLNodeTypeList)
                {
                    if (CurNode.Attributes["id"] != null && CurNode.Attributes["id"].InnerText != String.Empty &&
                        CurNode.Attributes["id"].InnerText.Equals(lnType))
                    {
                        return CurNode;
                    }
                }
            }
            return null;
        }
    }
}
