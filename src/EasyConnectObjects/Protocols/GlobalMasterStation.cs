/*
 * Models a station node that sits under a parent object and configures itself from two fixed
 * parameters: the node number and the node state. It can seed two predefined rows, rejects a
 * duplicate row by group name (and, for diagnostic groups, also by data offset), and finds the
 * profile rows tied to a given channel or node. The constructor registers the station in its
 * parent's ChildList and keeps the Converter found three levels above the parent. It then builds
 * the index table before InitializeParameters, because that method reads the table. The row checks
 * and lookups all work by walking ChildList, and the channel and node lookups go through the
 * stored Converter.
 */
using System;
using System.Collections.Generic;
using EasyConnect;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class GlobalMasterStation : Station
    {
        #region Station Logic

        /// <summary>
        /// Maps each parameter key to its RowColIndex, and both entries are -1.
        /// InitializeParameters looks keys up here with the indexer, so a parameter key missing
        /// from this table throws KeyNotFoundException.
        /// </summary>
        private Dictionary<String, int> rowColIndexTable;
        /// <summary>
        /// Set only when the ancestor three levels above the parent has ElementType Converter;
        /// otherwise it stays null. The channel and node lookups dereference it to resolve alias
        /// names.
        /// </summary>
        private Converter conv;
        private int count = 0;
        private bool isSet = false;

        public GlobalMasterStation(GenericObject parent, UInt32 stationNo)
        {
            this.ElementType = ElementType.MasterStation;
            this.ProtocolType = ProtocolList.getProtocol("GlobalMaster");
            this.ProtocolName = ProtocolList.getProtocolName("GlobalMaster");
            // The new key is built from the device ID taken out of the parent's key, together with
            // this station's element type and protocol type.
            String deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            // Expects the parent to have three ancestors above it; a null link at any of those
            // levels throws here.
            if (parent.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                conv = (Converter)parent.Parent.Parent.Parent;
            }

            // Must run before InitializeParameters, which reads rowColIndexTable for each key it
            // adds.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<String, int>();

            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Adds NODENO and NSTATE, both read-only in the grid. XmlIndex 0 and 1 and the node names
        /// P1 and P2 fix their order in the XML.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter para;
            para = new Parameter();
            para.Key = "NODENO";
            // The grid cell stays empty while the XML text carries the station number; for
            // example, station 5 writes "5" into P1.
            para.CellValue = string.Empty;
            para.DisplayControl = GridViewControlType.TEXTBOX;
            para.IsCellEnabled = false;
            para.IsHeading = false;
            para.HeaderText = "Node Number";
            para.XmlInnerText = StationNo.ToString();
            para.XmlAttributes.Add("Type", para.Key);
            para.RowColIndex = rowColIndexTable[para.Key];
            para.XmlIndex = 0;
            para.XmlNodeName = "P1";
            
            Parameters.Add(para.Key, para);

            para = new Parameter();
            para.Key = "NSTATE";
            // Node state starts as "1" in both the cell and the XML.
            para.CellValue = "1";
            para.DisplayControl = GridViewControlType.TEXTBOX;
            para.IsCellEnabled = false;
            para.IsHeading = false;
            para.HeaderText = "Node State";
            para.XmlInnerText = "1";
            para.XmlAttributes.Add("Type", para.Key);
            para.RowColIndex = rowColIndexTable[para.Key];
            para.XmlIndex = 1;
            para.XmlNodeName = "P2";
          
            Parameters.Add(para.Key, para);
        }
        

        /// <summary>
        /// This override yields no rows; the two seeded rows come from the overload below.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rowList = new List<Row>();
            return rowList;
        }

        /// <summary>
        /// Builds exactly two rows, for loop passes i = 0 and i = 1, whatever value is passed in.
        /// Row 0 is "WEB HMI Station Control" and row 1 is "WEB HMI Control Status". Index, data
        /// length and scan interval for each come from GlobalMasterRowDataType.getGlobalRow. The
        /// basic type then decides whether logic can be enabled, and each row is saved, flagged
        /// modified and returned.
        /// </summary>
        public List<Row> AddDefaultRows(int number)
        {

            List<Row> rowList = new List<Row>();
            GlobalRowStruct row2sctPara;
            // Initialised up front so the variable is definitely assigned when GetBasicType reads
            // it after the two if blocks.
            row2sctPara = new GlobalRowStruct();
            
            for (int i = 0; i <=1; i++)
            {
                Row row2 = new GlobalMasterRow(this, true);

                Parameter gname = (Parameter)row2.Parameters["GNAME"];
                Parameter index = (Parameter)row2.Parameters["INDEX"];
                Parameter dlen = (Parameter)row2.Parameters["DLEN"];
                Parameter scanintrvl = (Parameter)row2.Parameters["SCANINV"];
                Parameter tdt = (Parameter)row2.Parameters["TDT"];

                row2.addLogicParameters(this, true);
                Parameter name = (Parameter)row2.Parameters["NAME"];

                if (i == 0)
                {
                    gname.CellValue = "WEB HMI Station Control";
                    gname.XmlInnerText = "WEB HMI Station Control";

                    row2sctPara = GlobalMasterRowDataType.getGlobalRow("WEB HMI Station Control");
                    index.XmlInnerText = row2sctPara.index;
                    index.CellValue = row2sctPara.index;
                    dlen.XmlInnerText = row2sctPara.dlen;
                    dlen.CellValue = row2sctPara.dlen;
                    scanintrvl.XmlInnerText = row2sctPara.scanIntrvl;
                    scanintrvl.CellValue = row2sctPara.scanIntrvl;

                    // Only the first row gets a generated logic name; the second keeps whatever
                    // NAME its row construction set.
                    name.CellValue = row2.generateDefLogicName(this);
                    name.XmlInnerText = row2.generateDefLogicName(this);
                }
                if (i == 1)
                {
                    gname.CellValue = "WEB HMI Control Status";
                    gname.XmlInnerText = "WEB HMI Control Status";

                    row2sctPara = GlobalMasterRowDataType.getGlobalRow("WEB HMI Control Status");
                    index.XmlInnerText = row2sctPara.index;
                    index.CellValue = row2sctPara.index;
                    dlen.XmlInnerText = row2sctPara.dlen;
                    dlen.CellValue = row2sctPara.dlen;
                    scanintrvl.XmlInnerText = row2sctPara.scanIntrvl;
                    scanintrvl.CellValue = row2sctPara.scanIntrvl;
                }
                
                // The basic type is derived from the table index plus the group name, and it
                // selects the branch below.
                BasicTypes btype2 = GlobalMasterRowDataType.GetBasicType(row2sctPara.index, gname.XmlInnerText);

                Parameter logicEnablePara2 = (Parameter)row2.Parameters["LOGICEN"];
                
                    // Digital or analog input and output rows get an editable LOGICEN and have
                    // their logic values loaded for an insert. Any other type forces LOGICEN off,
                    // shows "Disable", writes "0" to the XML and pushes "0" through
                    // modifyLogicParameters.
                    switch (btype2)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            logicEnablePara2.IsCellEnabled = true;
                            row2.getLogicParameterValues(btype2, row2, UpdateType.INSERT);
                            break;
                        default:
                            logicEnablePara2.IsCellEnabled = false;
                            logicEnablePara2.CellValue = "Disable";
                            logicEnablePara2.XmlInnerText = "0";
                            row2.modifyLogicParameters(logicEnablePara2, "0", row2, UpdateType.INSERT);
                            break;

                    }
                // A row number is requested from GetNextRowNo for each row as it is saved.
                row2.Save(this, GetNextRowNo(true), false);
                row2.isModified = true;
                rowList.Add(row2);
            }

            return rowList;
        }

        #endregion


        /// <summary>
        /// Never returns true: it either finds a conflicting sibling row and throws an Exception
        /// whose message explains the clash, or it returns false. Two rows conflict when their
        /// GNAME XML text matches. For the channel and node diagnostic groups, they must also share
        /// the same DATAOFFSET text.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Boolean diagFlag = false;
            Boolean nodeDiagFlag = false;
            Parameter gname = (Parameter)row.Parameters["GNAME"];

            // Example: "Request Counter" sets diagFlag and "Node Request Counter" sets
            // nodeDiagFlag. "Up Time" sets neither, so it is treated like a plain group, where any
            // second row of that name conflicts.
            switch (gname.XmlInnerText)
            {
                case "Channel Healthiness":
                case "Request Counter":
                case "Response Counter":
                case "Remote Error Counter":
                case "Bad COT Counter":
                case "Unknown Address Counter":
                case "NACK Counter":
                case "Frame Sent Counter":
                case "Frame Received Counter":
                case "Frame Error Counter":
                case "Fragment sent Counter":
                case "Fragment Received Counter":
                case "Fragment Error Counter":
                    {
                        diagFlag = true;
                        break;
                    }

                case "Node Request Counter":
                case "Node Response Counter":
                case "Node Remote Error Counter":
                case "Node Bad COT Counter":
                case "Node Unknown Address Counter":
                case "Node Frame Sent Counter":
                case "Node Frame Received Counter":
                case "Node Frame Error Counter":
                case "Node Fragment sent Counter":
                case "Node Fragment Received Counter":
                case "Node Fragment Error Counter":
                case "Buffer Overflow Status":
                    {
                        nodeDiagFlag = true;
                        break;
                    }
            }

            foreach (GenericObject go in this.ChildList)
            {
                if (go is Row)
                {
                    // The reference check skips the row itself, so a row already in ChildList can
                    // be checked without matching itself.
                    if (go != row && ((Parameter)go.Parameters["GNAME"]).XmlInnerText == ((Parameter)row.Parameters["GNAME"]).XmlInnerText)
                    {
                        if (diagFlag || nodeDiagFlag)
                        {
                            // Example: two "Request Counter" rows with DATAOFFSET "2" and "3" can
                            // coexist, while two with "2" throw.
                            if (((Parameter)go.Parameters["DATAOFFSET"]).XmlInnerText == ((Parameter)row.Parameters["DATAOFFSET"]).XmlInnerText)
                            {
                                overlapWith = (Row)go;
                                string chnName = ((Parameter)go.Parameters["CHNNAME"]).XmlInnerText;
                                string nodeName = ((Parameter)go.Parameters["STNNAME"]).XmlInnerText;
                                // The message is chosen from the profile flags of both rows. A new
                                // profile row against an existing mapping row reports "configured
                                // in the mapping", and a mapping row against a profile row reports
                                // "added in the profile". Two rows of the same kind fall through
                                // to "already configured". Channel-level groups name the channel
                                // and node-level groups name the station.
                                if (row.IsProfileRow && !overlapWith.IsProfileRow && diagFlag)
                                    throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + chnName + " " + Resource.isalreadyconfiguredinthemapping + " " + Resource.isalreadyaddedinthemapping));

                                if (row.IsProfileRow && !overlapWith.IsProfileRow && nodeDiagFlag)
                                    throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + nodeName + " " + Resource.isalreadyconfiguredinthemapping + " " + Resource.isalreadyaddedinthemapping));

                                if (!row.IsProfileRow && overlapWith.IsProfileRow && diagFlag)
                                    throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + chnName + " " + Resource.isalreadyaddedintheprofile));

                                if (!row.IsProfileRow && overlapWith.IsProfileRow && nodeDiagFlag)
                                    throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + nodeName + " " + Resource.isalreadyaddedintheprofile));



                                if (diagFlag)
                                    throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + chnName + " " + Resource.isalreadyconfigured));

                                throw (new Exception(gname.CellValue + " " + Resource.for1 + " " + nodeName + " " + Resource.isalreadyconfigured));

                            }
                        }

                        else
                        {
                            // Non-diagnostic groups allow only one row per group name, whatever
                            // their offsets are, with the same profile and mapping message choice.
                            overlapWith = (Row)go;
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                                throw (new Exception(gname.CellValue + " " + Resource.isalreadyconfiguredinthemapping + " " + Resource.isalreadyaddedinthemapping));
   
                            if (!row.IsProfileRow && overlapWith.IsProfileRow)
                                throw (new Exception(gname.CellValue + " " + Resource.isalreadyaddedintheprofile));
   
                            throw (new Exception(gname.CellValue + " " + Resource.isalreadyconfigured));
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects ProfileRow children whose DATAOFFSET equals the named channel's ChannelNo and
        /// whose group is valid for that channel's protocol. Healthiness and Up Time follow
        /// SupportProtocolDiagnostic. Request and Response counters apply to IEC 101, IEC 104 and
        /// DNP master and slave. The remaining counters apply to IEC 101 and IEC 104 only. It
        /// relies on conv being set.
        /// </summary>
        public List<Row> getChannelDependentVariable(string channelAliasName)
        {
            List<Row> rows = new List<Row>();
            foreach (GenericObject go in this.ChildList)
            {
                if (go.ElementType == ElementType.ProfileRow)
                {
                    Parameter gname = (Parameter)go.Parameters["GNAME"];
                    Parameter datapoint = (Parameter)go.Parameters["DATAOFFSET"];
                    // The channel number comes from the two-argument GetChannel call with 0. The
                    // protocol checks below call the one-argument overload instead.
                    Channel chned = this.conv.GetChannel(channelAliasName, 0);
                    // An empty offset or "-1" marks a row not bound to any channel and is skipped.
                    // Any other non-numeric text makes Convert.ToInt32 throw FormatException.
                    if (String.IsNullOrEmpty(datapoint.XmlInnerText) || datapoint.XmlInnerText == "-1")
                        continue;
                    if (chned.ChannelNo == Convert.ToInt32(datapoint.XmlInnerText))
                    {
                        switch (gname.XmlInnerText)
                        {
                            case "Channel Healthiness":
                            case "Up Time":
                                {
                                    if(GenericFunctions.SupportProtocolDiagnostic(chned.ProtocolType))
                                    rows.Add((Row)go);
                                    break;
                                }

                            case "Request Counter":
                            case "Response Counter":
                                {
                                    if (conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["DNP_TCP_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["DNP_Serial_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                                        rows.Add((Row)go);
                                    break;
                                }

                            case "Remote Error Counter":
                            case "Bad COT Counter":
                            case "Unknown Address Counter":
                            case "NACK Counter":
                            case "Frame Sent Counter":
                            case "Frame Received Counter":
                            case "Frame Error Counter":
                            case "Fragment sent Counter":
                            case "Fragment Received Counter":
                            case "Fragment Error Counter":
                                {
                                    if (conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || 
                                        conv.GetChannel(channelAliasName).ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                                        rows.Add((Row)go);
                                    break;
                                }
                        }
                    }
                }
            }
            return rows;
        }

     
        /// <summary>
        /// True as soon as at least one profile row depends on the named channel, under the rules
        /// of getChannelDependentVariable.
        /// </summary>
        public bool isChannelSpecificVariablesExists(String channelName)
        {
            List<Row> rows = getChannelDependentVariable(channelName);
            if (rows.Count > 0)
                return true;
            return false;
        }



        /// <summary>
        /// The node-level counterpart of the channel lookup, matching DATAOFFSET against the
        /// StationNo of the station that conv resolves from the alias. The request and response
        /// counters and the other node counters follow the same protocol sets as the channel
        /// version. Buffer Overflow Status instead applies to the slave protocols, including IEC
        /// 103 Slave.
        /// </summary>
        public List<Row> getNodeDependentVariable(string nodeAliasName)
        {
            List<Row> rows = new List<Row>();
            foreach (GenericObject go in this.ChildList)
            {
                if (go.ElementType == ElementType.ProfileRow)
                {
                    Parameter gname = (Parameter)go.Parameters["GNAME"];
                    Parameter datapoint = (Parameter)go.Parameters["DATAOFFSET"];
                    Station stned = this.conv.GetStation(nodeAliasName);

                    // Only an empty offset is skipped here; "-1" is converted and compared against
                    // StationNo like any other number. Non-numeric text throws FormatException.
                    if (!String.IsNullOrEmpty(datapoint.XmlInnerText))
                    {
                        if (stned.StationNo == Convert.ToInt32(datapoint.XmlInnerText))
                        {
                            switch (gname.XmlInnerText)
                            {
                                case "Node Request Counter":
                                case "Node Response Counter":
                                    {
                                        if (stned.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_TCP_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_Serial_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                                            rows.Add((Row)go);
                                        break;
                                    }

                                case "Node Remote Error Counter":
                                case "Node Bad COT Counter":
                                case "Node Unknown Address Counter":
                                case "Node Frame Sent Counter":
                                case "Node Frame Received Counter":
                                case "Node Frame Error Counter":
                                case "Node Fragment sent Counter":
                                case "Node Fragment Received Counter":
                                case "Node Fragment Error Counter":
                                    {
                                        if (stned.ProtocolType == ProtocolList.protocolList["IEC_101_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_104_Master"] || 
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"])
                                            rows.Add((Row)go);
                                        break;
                                    }

                                // Buffer Overflow Status is the only node group that counts
                                // IEC_103_Slave, and it covers slave protocols only.
                                case "Buffer Overflow Status":
                                    {
                                        if (stned.ProtocolType == ProtocolList.protocolList["IEC_101_Slave"] ||
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_TCP_Slave"] ||
                                            stned.ProtocolType == ProtocolList.protocolList["DNP_Serial_Slave"] ||
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_104_Slave"] ||
                                            stned.ProtocolType == ProtocolList.protocolList["IEC_103_Slave"])
                                            rows.Add((Row)go);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// True when getNodeDependentVariable finds at least one profile row for the named station.
        /// </summary>
        public bool isNodeSpecificVariablesExists(String stnName)
        {
            List<Row> rows = getNodeDependentVariable(stnName);
            if (rows.Count > 0)
                return true;
            return false;
        }
    }
}
