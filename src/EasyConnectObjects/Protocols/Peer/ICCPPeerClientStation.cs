/*
 * Models a client node under an ICCP_Peer parent as a MasterStation with fixed node-number,
 * node-state and remote-name parameters. It creates a default row seeded from a sibling server
 * station's local name, rejects rows that repeat an ICCP type and tag pair, accepts only digital
 * and analog inputs for mapping, and groups its profile rows by basic type for the auto-map form.
 * The constructor links the station into the parent's ChildList and fills the row-column table
 * before InitializeParameters reads from it.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class ICCPPeerClientStation : Station
    {

        #region Parameter Row/Col Index
        /// <summary>
        /// Maps each parameter key to its grid column; REMNAME takes column 0, while NODENO and
        /// NSTATE are stored as -1 rather than a column position.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        #endregion

        #region Constructor
        /// <summary>
        /// The element key is derived from the parent's device ID, so the parent must already carry
        /// an Elementkey; the name follows the station number, e.g. stationNo 3 gives
        /// Client_Node_3.
        /// </summary>
        public ICCPPeerClientStation(GenericObject parent, uint stationNo)
        {
            ElementType = GlobalData.ElementType.MasterStation;
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("ICCP_Peer");

            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);

            StationNo = stationNo;
            Name = "Client_Node_" + stationNo.ToString();
            displayName = Name;
            
            Parent = parent;
            // From here on the station is one of the parent's children, the same list
            // AddDefaultRows searches for a sibling server station.
            Parent.ChildList.Add(this);

            // Must run before InitializeParameters, which indexes rowColIndexTable by key and
            // would fail on a null table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int colIndex = 0;
            // Post-increment stores 0 for REMNAME and leaves colIndex at 1.
            rowColIndexTable.Add("REMNAME", colIndex++);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }
        #endregion
        #region Initialize Node Parameters

        /// <summary>
        /// Adds the three node parameters with XML positions 0, 1 and 2 and element names P1, P2
        /// and P3, all with editing disabled; NODENO mirrors StationNo in both display and XML
        /// text, NSTATE is fixed at 1 and REMNAME starts empty.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter field;

            field = new Parameter();
            field.Key = "NODENO";
            field.CellValue = StationNo.ToString();
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Node Number";
            field.XmlInnerText = StationNo.ToString();
            field.XmlAttributes.Add("Type", field.Key);
            // Type2 marks the node as Master; the server station writes Slave here.
            field.XmlAttributes.Add("Type2", "Master");
            
            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 0;
            field.XmlNodeName = "P1";
            Parameters.Add(field.Key, field);

            field = new Parameter();
            field.Key = "NSTATE";
            field.CellValue = "1";
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Node State";
            field.XmlInnerText = "1";
            field.XmlAttributes.Add("Type", field.Key);

            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 1;
            field.XmlNodeName = "P2";
            Parameters.Add(field.Key, field);
         
            field = new Parameter();
            field.Key = "REMNAME";
            field.CellValue = string.Empty;
            field.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            field.IsCellEnabled = false;
            field.IsHeading = false;
            field.HeaderText = "Remote Control Center Name";
            field.XmlInnerText = string.Empty;
            field.XmlAttributes.Add("Type", field.Key);

            field.RowColIndex = rowColIndexTable[field.Key];
            field.XmlIndex = 2;
            field.XmlNodeName = "P3";

            Parameters.Add(field.Key, field);
        }
        #endregion
        
        /// <summary>
        /// Accepts any value without validation: the display text is derived from the new XML text
        /// through the parameter, mode is not consulted, no dependent parameter is reported and the
        /// result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
   
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

        public override List<Row> AddDefaultRows()
        {
            List<Row> retVal = new List<Row>();
            Row defaultRow = new ICCPPeerClientRow(this, true, true);

            Parameter field1, field2;
            // Only the first ICCPPeerServerStation among the siblings is used, and the loop stops
            // there even when it lacks LOCNAME or the row lacks TAG2.
            foreach (GenericObject child in Parent.ChildList)
            {
                if (child is ICCPPeerServerStation)
                {
                    if (child.Parameters.ContainsKey("LOCNAME") && defaultRow.Parameters.ContainsKey("TAG2"))
                    {
                        field1 = (Parameter)child.Parameters["LOCNAME"];
                        field2 = (Parameter)defaultRow.Parameters["TAG2"];
                        // Copies the server's local control center name into the row's TAG2 XML
                        // text only; its CellValue is not set here.
                        field2.XmlInnerText = field1.XmlInnerText;
                    }
                    break;
                }
            }

            // The row is saved against this station under the next row number from
            // GetNextRowNo(true) before the single-row list is returned.
            defaultRow.Save(this, GetNextRowNo(true), false);
            retVal.Add(defaultRow);
            return retVal;
        }

        /// <summary>
        /// Two rows overlap when both carry the same ICCPTYPE and TAG1 XML text; a match always
        /// throws, with the message chosen by which side is a profile row, so a normal return is
        /// always false.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;

            string ICCP_TYPE = ((Parameter)row.Parameters["ICCPTYPE"]).XmlInnerText;
            string ICCP_TAG = ((Parameter)row.Parameters["TAG1"]).XmlInnerText;

            foreach (GenericObject obj in this.ChildList)
            {
                // The row under test is skipped by reference, so re-checking a row already in
                // ChildList does not match itself.
                if (obj is Row && obj != row && ((Parameter)obj.Parameters["ICCPTYPE"]).XmlInnerText == ICCP_TYPE && ((Parameter)obj.Parameters["TAG1"]).XmlInnerText == ICCP_TAG)
                {
                    overlapWith = (Row)obj;

                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        throw new Exception(Resource.theiccptag + " " +ICCP_TAG +" "+ Resource.ofthedatatype +" " + ICCP_TYPE + " " + Resource.isalreadyaddedinthemapping);

                    if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        throw new Exception(Resource.theiccptag + " "+ ICCP_TAG + " "+ Resource.ofthedatatype + " " + ICCP_TYPE + " " + Resource.isalreadyaddedintheprofile);

                    throw new Exception(Resource.theiccptag + " "+ ICCP_TAG + " "+ Resource.ofthedatatype + " " + ICCP_TYPE + " " + Resource.isalreadyconfigured);                    
                }
            }

            return false;            
        }

        /// <summary>
        /// Only digital and analog inputs can be mapped from this client; every other basic type
        /// returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            GlobalData.BasicTypes basicType = mapFromRow.BasicType;

            if (basicType == BasicTypes.DIGITAL_INPUT || basicType == BasicTypes.ANALOG_INPUT)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups profile rows by the string form of their basic type, matching existing keys by
        /// their ProtocolType string because a new AutoMapItem is created for each first
        /// occurrence. For example, two digital-input rows and one analog-input row give two
        /// entries holding two rows and one row.
        /// </summary>
        public override Dictionary<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> retVal = new Dictionary<GlobalData.AutoMapItem, List<GenericObject>>();
            // A null selection means every child of this station is considered.
            if (selectedRows == null)
                selectedRows = this.ChildList;

            foreach (GenericObject row in selectedRows)
            {
                // Only profile rows are considered, and each must also pass its display check for
                // destStation.
                if (row.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        string protocolType = GlobalData.Constants.GetBasicTypeString(((Row)row).BasicType);

                        bool keyExist = false;
                        foreach (KeyValuePair<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> item in retVal)
                        {
                            if (item.Key.ProtocolType == protocolType)
                            {
                                keyExist = true;
                                item.Value.Add(row);
                                break;
                            }
                        }
                        if (!keyExist)
                        {
                            List<GenericObject> rows = new List<GenericObject>();
                            rows.Add(row);
                            AutoMapItem autoMapItem = new AutoMapItem(protocolType,((Row)row).BasicType);
                            retVal.Add(autoMapItem, rows);
                        }
                    }
                }
            }

            return retVal;
        }
    }
}
