/*
 * Represents a serial DLMS slave station node: it attaches itself to a parent, builds a fixed set
 * of station parameters, rejects rows that repeat a source already configured, decides which rows
 * may be mapped to it and hands out short names. The constructor fills rowColIndexTable before
 * InitializeParameters, which looks up each parameter's grid position there. IsRowOverlapped
 * resets two counters and passes sibling rows to checkBasicTypeForOverLapCondition, which reads
 * and updates them. CanMap relies on DLMSSlaveRowDataType.GetRowDataTypeList to test basic types,
 * and GetNextShortName combines getshortNameList with a counter that only grows.
 */
#region USING_DIRECTIVES

using System;

using System.Collections.Generic;

using EasyConnect.GlobalData;
using System.Windows.Forms;

#endregion

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Serial DLMS Slave Station
    /// </summary>
    class DLMSSlaveStation : Station
    {
        /// <summary>
        /// Maps each station parameter key to its RowColIndex. Keys get 0 to 10 in insertion order,
        /// while NODENO, NSTATE and NASCN get -1 instead of a position.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Starts at 0, and no code in this class changes it.
        /// </summary>
        public int noOfAssociations = 0;
        /// <summary>
        /// Working counters for checkBasicTypeForOverLapCondition. IsRowOverlapped zeroes both
        /// before each scan, so counts from one check never carry into the next.
        /// </summary>
        private int cntAnlogType = 0,
            cntDigitalType = 0;
        /// <summary>
        /// Next short-name candidate for GetNextShortName. It starts at 1 and only increases as it
        /// skips past names in use.
        /// </summary>
        public int shortNameCounter = 1;
        #region CONSTRUCTOR

        public DLMSSlaveStation(GenericObject parent, uint stationNo) {
            this.ElementType = ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            this.ProtocolName = ProtocolList.getProtocolName("DLMSSlave");

            //  get device id
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines the element type, the protocol and a device ID obtained from the
            // parent's key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);

            this.StationNo = stationNo;
            // The default name and display name are "Node_" plus the station number, e.g. station
            // 3 becomes "Node_3".
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            // The constructor itself registers the station in the parent's ChildList, so creating
            // the object already attaches it to the parent.
            parent.ChildList.Add(this);

            // Must run before InitializeParameters, which reads rowColIndexTable by key for every
            // parameter; if the table were still unset, that lookup would throw.
            InitRowColIndexTable();
            this.InitializeParameters();
        }
        #endregion
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("INTBFSZ", index++);
            rowColIndexTable.Add("APDURXSZ", index++);
            rowColIndexTable.Add("APDUTXSZ", index++);
            rowColIndexTable.Add("ISIZETX", index++);
            rowColIndexTable.Add("ISIZERX", index++);
            rowColIndexTable.Add("ITOUT", index++);
            rowColIndexTable.Add("PHYID", index++);
            rowColIndexTable.Add("WINDOWSIZETX", index++);
            rowColIndexTable.Add("WINDOWSIZERX", index++);
            rowColIndexTable.Add("MGTRTO", index++);
            rowColIndexTable.Add("IOTOUT", index++);
            // These three keys get -1 rather than a position, and their parameters are also
            // created with IsCellEnabled false.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("NASCN", -1);
        }
        #region Initialize PARAMETER
        /// <summary>
        /// Builds fourteen parameters in XmlIndex order 0 to 13 with XML node names P1 to P14, and
        /// stores each under its Key. RowColIndex comes from rowColIndexTable and follows a
        /// different order, e.g. MGTRTO has XmlIndex 13 but RowColIndex 9. The six with
        /// IsCellEnabled false carry no input range, while each of the eight enabled ones has a
        /// TextBoxRange or a combo list.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            //----------------Node NUMBER----------------
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The XML value is the station number, while the displayed cell starts as an empty
            // string.
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            this.Parameters.Add("NODENO", param);

            //----------------NODE STATE----------------
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";
            this.Parameters.Add("NSTATE", param);

            //----------------Maximum Interface Buffer Size----------------
            param = new Parameter();
            param.CellValue = "1024";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum Interface Buffer Size";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "INTBFSZ");
            param.RowColIndex = rowColIndexTable["INTBFSZ"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "INTBFSZ";
            this.Parameters.Add("INTBFSZ", param);

            //----------------Maximum APDU Size (RX)----------------
            param = new Parameter();
            param.CellValue = "1024";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum APDU Size (RX)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "APDURXSZ");
            param.RowColIndex = rowColIndexTable["APDURXSZ"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "APDURXSZ";
            this.Parameters.Add("APDURXSZ", param);

            //----------------Maximum APDU Size (TX)----------------
            param = new Parameter();
            param.CellValue = "1024";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum APDU Size (TX)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "APDUTXSZ");
            param.RowColIndex = rowColIndexTable["APDUTXSZ"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "APDUTXSZ";
            this.Parameters.Add("APDUTXSZ", param);

            //----------------Information Size (Transmit)----------------
            param = new Parameter();
            param.CellValue = "128";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allowed range 32 to 2030 for this cell; ModifyParameter in this class stores a new
            // value without testing it against this range.
            param.DisplayList.Add(new TextBoxRange(32, 2030));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Size (Tx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "ISIZETX");
            param.RowColIndex = rowColIndexTable["ISIZETX"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "ISIZETX";
            this.Parameters.Add("ISIZETX", param);

            //----------------Information Size (Receive)----------------
            param = new Parameter();
            param.CellValue = "128";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(32, 2030));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Size (Rx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "ISIZERX");
            param.RowColIndex = rowColIndexTable["ISIZERX"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "ISIZERX";
            this.Parameters.Add("ISIZERX", param);

            //----------------Inactivity Timeout----------------
            param = new Parameter();
            param.CellValue = "120";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Inactivity Timeout (1 - 65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "ITOUT");
            param.RowColIndex = rowColIndexTable["ITOUT"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "ITOUT";
            this.Parameters.Add("ITOUT", param);

            //----------------Physical Device Address----------------
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 16381));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Physical Device Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PHYID");
            param.RowColIndex = rowColIndexTable["PHYID"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "PHYID";
            this.Parameters.Add("PHYID", param);

            //----------------Window Size (Tx)----------------
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The bound 8 is exclusive, so the combo offers seven choices, "1" through "7".
            for (int i = 1; i < 8; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Window Size (Tx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "WINDOWSIZETX");
            param.RowColIndex = rowColIndexTable["WINDOWSIZETX"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "WINDOWSIZETX";
            this.Parameters.Add("WINDOWSIZETX", param);

            //----------------Window Size (Rx)----------------
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 1; i < 8; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Window Size (Rx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "WINDOWSIZERX");
            param.RowColIndex = rowColIndexTable["WINDOWSIZERX"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "WINDOWSIZERX";
            this.Parameters.Add("WINDOWSIZERX", param);

            //----------------Inter Octet Timeout----------------
            param = new Parameter();
            // From here on the Key is set first and reused for the XML Type attribute, the table
            // lookup and the dictionary key, so changing that one string changes all three.
            param.Key = "IOTOUT";
            param.CellValue = "500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(20, 6000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Inter Octet Timeout (20 - 6000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            this.Parameters.Add(param.Key, param);

            //----------------Number of Associations Configured----------------
            param = new Parameter();
            // Starts at 1 and cannot be edited; the association tab writes noOfAssociations into it
            // when an association is added or deleted.
            param.Key = "NASCN";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Associations Configured";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            this.Parameters.Add(param.Key, param);

            //----------------Message transfer timeout----------------
            param = new Parameter();
            param.Key = "MGTRTO";
            param.CellValue = "300";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(60, 1200));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Message transfer timeout (60 - 1200 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            this.Parameters.Add(param.Key, param);
        }
        #endregion

        #region ADD_DEFAULT_ROW
        /// <summary>
        /// Returns the default rows of the station; no default rows are added.
        /// </summary>
        /// <returns></returns>
        public override List<Row> AddDefaultRows()
        {
           
            List<Row> list = new List<Row>();
            DLMSSlaveAssociation association = new DLMSSlaveAssociation(1, 1);
            return list;
        }
        #endregion

        /// <summary>
        /// Method to Modify Parameters (Attributes under station)
        /// </summary>
        /// <param name="param">Atrribute to be modified</param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList">ForServerSide</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Always returned empty: a change here updates only the given parameter and no others.
            changedParamList = new List<Parameter>();
          
            string UnitType = String.Empty;

            //  Update param's display value
            param.CellValue = param.GetDisplayValue(newXmlValue);

            // Stored after the display value has been derived from it. No range or format check is
            // made, mode is not used, and the method returns true for any input.
            param.XmlInnerText = newXmlValue;
            return true;
        }

        #region CAN_MAP
        /// <summary>
        /// Checks whether the data types of two rows with the same source make them overlap.
        /// </summary>
        /// <param name="curRow"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool checkBasicTypeForOverLapCondition(Row curRow, Row row)
        {
           
            // Compares display labels, so these strings must stay identical to the
            // DLMSSlaveRowDataType constants. An analog input/output pair counts toward
            // cntAnlogType.
            if ((((Parameter)curRow.Parameters["GPC"]).CellValue == "Analog Input" && ((Parameter)row.Parameters["GPC"]).CellValue == "Analog Output")
                || (((Parameter)curRow.Parameters["GPC"]).CellValue == "Analog Output" && ((Parameter)row.Parameters["GPC"]).CellValue == "Analog Input")
                )
            {
                cntAnlogType++;
            }
            else if ((((Parameter)curRow.Parameters["GPC"]).CellValue == "Digital Input" && ((Parameter)row.Parameters["GPC"]).CellValue == "Digital Output")
                || (((Parameter)curRow.Parameters["GPC"]).CellValue == "Digital Output" && ((Parameter)row.Parameters["GPC"]).CellValue == "Digital Input"))
            {
                cntDigitalType++;
            }
            else if ((((Parameter)curRow.Parameters["GPC"]).CellValue == "String Input" && ((Parameter)row.Parameters["GPC"]).CellValue == "String Output")
               || (((Parameter)curRow.Parameters["GPC"]).CellValue == "String Output" && ((Parameter)row.Parameters["GPC"]).CellValue == "String Input"))
            {
                // String pairs add to the same counter as digital pairs, so one digital pair plus
                // one string pair on the same source reach 2 and report an overlap.
                cntDigitalType++;
            }
            else
            {
                // Any pair that is not one input and one output of the same kind overlaps at once,
                // e.g. two Analog Input rows, or an Analog Input beside a Digital Output.
                return true;
            }

            // One complementary partner is allowed, and a second in the same scan overlaps.
            // Example: for a new Analog Output row, an existing Analog Input with the same source
            // gives a count of 1 and false; a second such Analog Input gives 2 and true.
            if (cntAnlogType > 1 || cntDigitalType > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        /// <summary>
        /// Scans sibling rows for one with the same OBIS, ATMID and REF3 XML values whose type
        /// pairing overlaps. It never returns true: a found overlap throws an exception whose
        /// message depends on which of the two rows is a profile row, so callers must catch it. A
        /// return of false means no overlap was found.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            bool REC_SELECTED_ALREADY = false;
          
            cntAnlogType = cntDigitalType = 0;
            foreach (var item in ChildList)
            {
                //  only check if the underlying item is row
                if (!(item is Row) || item == row)
                    continue;

                //  Check if source selected overlapped with existing added one
                if (((Parameter)item.Parameters["OBIS"]).XmlInnerText == ((Parameter)row.Parameters["OBIS"]).XmlInnerText
                     && ((Parameter)item.Parameters["ATMID"]).XmlInnerText == ((Parameter)row.Parameters["ATMID"]).XmlInnerText
                     && ((Parameter)item.Parameters["REF3"]).XmlInnerText == ((Parameter)row.Parameters["REF3"]).XmlInnerText && checkBasicTypeForOverLapCondition((Row)item, row))
                {
                    // The type check comes last in the condition, so the counters only grow for
                    // rows whose three source values all match.
                    REC_SELECTED_ALREADY = true;
                }

                if (REC_SELECTED_ALREADY)
                {
                    overlapWith = (Row)item;
                    // The first overlapping row ends the scan by throwing, and overlapWith is set
                    // to that row before the throw.
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselecteddataisalreadyconfiguredinthemapping);
                    }
                    else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselecteddataisalreadyconfiguredintheprofile);
                    }
                    else
                    {
                        throw new Exception(Resource.theselecteddataisalreadyconfigured);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether a Row (object defination) can be mapped to another row or not.
        /// </summary>
        /// <param name="mapFromRowObj"></param>
        /// <returns></returns>
        public override bool CanMap(Row mapFromRowObj)
        {


            int CanMapCount = 0;
            EasyConnect.GlobalData.BasicTypes basicType = mapFromRowObj.BasicType;

            //  MasterStation MAPPING
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                // For a source on a master station, any of the eight basic types maps because its
                // list has one entry; BasicTypes.NULL gives 0 and false.
                CanMapCount = DLMSSlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }
            //  SLAVE/SERVER MAPPING
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                // From another slave station, only outputs map, each to the matching input. Any
                // other basic type leaves the count at 0, e.g. a DIGITAL_INPUT row returns false.
                if (basicType == BasicTypes.DIGITAL_OUTPUT)
                {
                    CanMapCount = DLMSSlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (basicType == BasicTypes.ANALOG_OUTPUT)
                {
                    CanMapCount = DLMSSlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            //CLIENT MAPPING
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client && mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                CanMapCount = DLMSSlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }
            return CanMapCount > 0 ? true : false;
        }
        #endregion
        #region GET_SHORT_NAME_LIST
        /// <summary>
        /// Gives the short names used by the objects and associations under the station
        /// </summary>
        /// <returns></returns>
        public List<int> getshortNameList()
        {
            List<int> list = new List<int>();
            foreach (GenericObject child in this.ChildList)
            {
                // Only objects and associations carry short names; rows and other children are
                // skipped.
                if (child.ElementType == ElementType.Object || child.ElementType== ElementType.Association)
                {
                    // SNAME must hold integer text, because Convert.ToInt32 throws FormatException
                    // on anything else.
                    list.Add(Convert.ToInt32(((Parameter)child.Parameters["SNAME"]).XmlInnerText));
                }
            }
            return list;
        }

        /// <summary>
        /// Gives the next short name that no object or association of the station holds
        /// </summary>
        public string GetNextShortName()
        {
            // The list is rebuilt on every pass of the loop. Example: with the counter at 1 and
            // names {1, 2, 4} in use, it steps to 3, returns "3" and leaves the counter at 4; the
            // next call finds 4 taken and returns "5".
            while (getshortNameList().Contains(shortNameCounter))
                shortNameCounter++;
            // The post-increment moves the counter past the name just handed out. Later calls
            // start above it and do not revisit lower free names unless shortNameCounter is set
            // back.
            return (shortNameCounter++).ToString();
        }
        #endregion
    }
}
