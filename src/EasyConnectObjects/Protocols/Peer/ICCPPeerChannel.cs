/*
 * Models one ICCP peer channel of a device. It builds the channel's six parameters, offers the XML
 * files in the device's protocol folder as choices for the two configuration-file parameters, and
 * turns the chosen ICCP configuration file into stations. The folder is derived from the device id
 * inside Elementkey, so the key must exist before any parameter that lists files is built.
 * ModifyParameter asks for confirmation before the ICCP file is switched on a channel that already
 * has children. GenerateNodes reads that file and creates one server station for the local control
 * center and one client station per remote control center, numbered by the parent Converter.
 */
using System;
using System.Xml;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class ICCPPeerChannel : Channel
    {
        /// <summary>
        /// Keys of the two file-name parameters; ICCPCONFile, OSICONFile, FillParameterDisplayList
        /// and ModifyParameter look the parameters up by these values.
        /// </summary>
        public static string P_ICCPCON = "ICCPCON";
        public static string P_OSICON = "OSICON";
        /// <summary>
        /// Recomputed on each read from the device id inside Elementkey and from the protocol type,
        /// so it only has meaning once the constructor has assigned Elementkey.
        /// </summary>
        public string ICCPDir
        {
            get
            {
                string deviceid = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(Elementkey);
                return ProjectFileController.Instance().GetProtocolFileFolder(deviceid, ProtocolType);
            }
        }
        public string ICCPCONFile
        {
            get
            {
                // Joins the folder and the stored file name with a backslash; with no file chosen
                // XmlInnerText is empty and the result is only the folder plus a separator, which
                // is why GenerateNodes checks for an empty name before reading.
                return ICCPDir + "\\" + ((Parameter)Parameters[P_ICCPCON]).XmlInnerText;
            }
        }
        public string OSICONFile
        {
            get
            {
                return ICCPDir + "\\" + ((Parameter)Parameters[P_OSICON]).XmlInnerText;
            }
        }
        public ICCPPeerChannel(GenericObject parent, Int32 channelNo)
        {
            // The protocol type is set first because CreateKey below and ICCPDir both take it.
            ProtocolType = ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = ProtocolList.getProtocolName("ICCP_Peer");

            // The device id comes from the parent's key and is embedded in this channel's new key;
            // ICCPDir later extracts it again from Elementkey.
            string deviceid = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceid);
            this.ChannelNo = channelNo;
            // Channel number 2, for example, gives "Channel-2 " followed by the protocol name.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = Name;

            this.Parent = parent;
            // Constructing a channel registers it in the parent's ChildList as a side effect.
            this.Parent.ChildList.Add(this);

            // Order matters: InitializeParameters reads RowColIndexTable for every parameter and,
            // through FillParameterDisplayList, reads ICCPDir, which needs the Elementkey assigned
            // above.
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, Int32>();
            Int32 i = 0;
            // Only the three editable parameters get column positions 0 to 2; channel number,
            // state and PID get -1 instead of a column position.
            RowColIndexTable.Add("ICCPCON", i++);
            RowColIndexTable.Add("OSICON", i++);
            RowColIndexTable.Add("UPDATE", i++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }
        /// <summary>
        /// Parameters are stored in the same order with XmlIndex 0 to 5 and node names P1 to P6;
        /// CHNO and CHSTATE start from the channel number and "1" and are not editable.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = ChannelNo.ToString();
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            this.Parameters.Add(param.Key, param);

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
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_ICCPCON;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FILEOPEN;
            // The choices are taken from whatever .xml files are in the device folder at
            // construction; later calls to FillParameterDisplayList rebuild the list.
            this.FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ICCP Configuration File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = P_OSICON;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FILEOPEN;
            this.FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "OSI Configuration File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "UPDATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // UPDATE stores "0" for DataValues or "1" for DataSets and starts empty, with no
            // choice made.
            param.DisplayList.Add(new ComboBoxRange("DataValues", "0"));
            param.DisplayList.Add(new ComboBoxRange("DataSets", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Update";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "PID";
            // PID is fixed at "13" in both the shown and stored value and cannot be edited.
            param.CellValue = "13";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "13";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Confirmation is asked only when not loading, a file was already chosen, the ICCP
            // file key gets a different value and the channel already has children; a LOAD always
            // applies the value without asking.
            if (mode != UpdateType.LOAD && !String.IsNullOrEmpty(param.XmlInnerText) && 
                param.Key == P_ICCPCON && 
               (param.XmlInnerText != newXmlValue && this.ChildList.Count > 0))
            {
                DialogResult result = MessageBox.Show(Resource.thefile + " " + param.XmlInnerText + " "  + Resource.isalreadyusing + " \n" + Resource.doyouwanttocontinue, param.HeaderText, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Declining returns false and leaves CellValue and XmlInnerText as they were;
                // changedParamList is still an empty list.
                if(DialogResult.Yes != result) return false;
            }
            // The shown text comes from GetDisplayValue while the stored text is the raw new
            // value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
        /// <summary>
        /// Both file parameters get the same choices: every file in ICCPDir whose extension is .xml
        /// in any letter case, so "a.XML" is listed and "a.xml.bak" is not; a missing folder leaves
        /// the list empty, and clearing first keeps repeated calls from duplicating entries.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            if (param.Key == P_ICCPCON)
            {
                param.DisplayList.Clear();
                if (Directory.Exists(ICCPDir))
                {
                    String[] files = Directory.GetFiles(ICCPDir);
                    foreach (string fileName in files)
                    {
                        string ext = Path.GetExtension(fileName);
                        if (!string.IsNullOrEmpty(ext) && ext.ToLower() == ".xml")
                        {
                            // Only the file name is stored, matching what ICCPCONFile appends to
                            // ICCPDir.
                            param.DisplayList.Add(new ComboBoxRange(Path.GetFileName(fileName)));
                        }
                    }
                }
            }
            if (param.Key == P_OSICON)
            {
                param.DisplayList.Clear();
                if (Directory.Exists(ICCPDir))
                {
                    String[] files = Directory.GetFiles(ICCPDir);
                    foreach (string fileName in files)
                    {
                        string ext = Path.GetExtension(fileName);
                        if (!string.IsNullOrEmpty(ext) && ext.ToLower() == ".xml")
                        {
                            param.DisplayList.Add(new ComboBoxRange(Path.GetFileName(fileName)));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the server station first, then one client per remote center in document order; a
        /// file naming remote centers A and B yields three objects (server, client A, client B) and
        /// makes three consecutive GetNextStationNo calls.
        /// </summary>
        public List<GenericObject> GenerateNodes()
        {
            List<GenericObject> gobjs = new List<GenericObject>();
            Parameter iccpConnFileParam = (Parameter)this.Parameters[P_ICCPCON];
            Converter parent = (Converter)this.GetParent(ElementType.Converter);
            // An unset ICCP file is reported before any file access, naming the channel that still
            // needs one.
            if (string.IsNullOrEmpty(iccpConnFileParam.XmlInnerText)) throw new Exception(Resource.select + " " + iccpConnFileParam.HeaderText + " "  + Resource.for1 + " " + this.displayName);
            XmlDocument doc = new XmlDocument();
            // With no resolver and the DOCTYPE text removed by the regex, LoadXml parses the text
            // without resolving external DTDs.
            doc.XmlResolver = null;
            doc.LoadXml(Regex.Replace(File.ReadAllText(ICCPCONFile), @"<!DOCTYPE.+?>", string.Empty));
            // The // path takes the first LocalControlCenter anywhere in the document, and .//Name
            // below takes its first Name descendant at any depth in document order.
            XmlNode LocalCCNode = doc.SelectSingleNode(@"//LocalControlCenter");
            if (LocalCCNode == null) throw new Exception("XmlNode 'LocalControlCenter'" + Resource.notfoundinthexmldocument + " " + iccpConnFileParam.XmlInnerText);
            XmlNode node = LocalCCNode.SelectSingleNode(@".//Name");
            if (node == null) throw new Exception("XmlNode 'LocalControlCenter/Name'" + Resource.notfoundinthexmldocument + " " + iccpConnFileParam.XmlInnerText);
            string localCCName = node.InnerText.Trim();
            
            List<string> remoteCCList = new List<string>();
            // RemoteControlCenters is searched only below the local control center.
            XmlNode RemoteCCsNode = LocalCCNode.SelectSingleNode(@".//RemoteControlCenters");
            if (RemoteCCsNode == null) throw new Exception("XmlNode 'LocalControlCenter/RemoteControlCenters'" + Resource.notfoundinthexmldocument + " " + iccpConnFileParam.XmlInnerText);
            // Only direct child elements named RemoteControlCenter count; text, comments and other
            // elements are skipped, and a counted element without a Name aborts the whole
            // generation.
            foreach(XmlNode node1 in RemoteCCsNode.ChildNodes)
            {
                if (node1.NodeType == XmlNodeType.Element && node1.Name == "RemoteControlCenter")
                {
                    node = node1.SelectSingleNode(@".//Name");
                    if (node == null) throw new Exception("XmlNode 'RemoteControlCenter/Name'" + Resource.notfoundinthexmldocument + " " + iccpConnFileParam.XmlInnerText);
                    string rccname = node.InnerText.Trim();
                    remoteCCList.Add(rccname);
                }
            }
            // At least one remote center is required; otherwise nothing is created, not even the
            // server station.
            if (remoteCCList.Count <= 0) throw new Exception(Resource.thereisnoremotecontrolcenterinthexmldocument + " " + iccpConnFileParam.XmlInnerText);
            // The server station is created before any client, so it gets the first number the
            // converter hands out.
            ICCPPeerServerStation serverStation = new ICCPPeerServerStation(this, parent.GetNextStationNo());
            Parameter locname = (Parameter)serverStation.Parameters["LOCNAME"];
            // The trimmed local name is written to both the stored and shown value.
            locname.XmlInnerText = locname.CellValue = localCCName;
            gobjs.Add(serverStation);
            ICCPPeerClientStation clientStation;
            Parameter remname;
            foreach (var cc in remoteCCList)
            {
                string cc_ = cc;
                clientStation = new ICCPPeerClientStation(this, parent.GetNextStationNo());
                remname = (Parameter)clientStation.Parameters["REMNAME"];
                remname.XmlInnerText = remname.CellValue = cc_;
                gobjs.Add(clientStation);
            }
            return gobjs;
        }
    }
}
