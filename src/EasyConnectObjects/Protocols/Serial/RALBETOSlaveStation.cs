/*
 * Defines the settings of a RALBETO slave station and the checks it runs for its children. The
 * constructor adds the station to its parent's child list, then builds the column table and the
 * parameters that read from it. IsRowOverlapped picks a free starting address for a row by walking
 * the STARTADD and NPOINTS ranges of the other child rows in address order. CanMap decides from a
 * profile row's basic type and its station's kind whether a RALBETO row can be mapped to it, and
 * CheckForRecipientsExceeds keeps recipient phone numbers unique and their count bounded.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// RALBETO slave station: holds the station settings and works out starting addresses and recipient
    /// limits for its child rows.
    /// </summary>
    class RALBETOSlaveStation:Station
    {
        #region Fields
        /// <summary>
        /// Maps station parameter keys to grid columns; it must be filled before
        /// InitializeParameters reads it.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        #endregion

        #region Constructors
        public RALBETOSlaveStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("RALBETO_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("RALBETO_Slave");
            // The key is built from the parent's device ID, and the station joins the parent's
            // ChildList before its own parameters exist.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, KeyGenerator.GetDeviceID(parent.Elementkey));
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = Name;
            this.Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reordering of fields in Station for displaying in the gridcell
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int iNdx = 0;
            rowColIndexTable.Add("SMSRTRY", iNdx++);//1
            rowColIndexTable.Add("SMSACKT", iNdx++);//2
            rowColIndexTable.Add("TMFT", iNdx++);//3
            rowColIndexTable.Add("SNDRID", iNdx++);//4
            rowColIndexTable.Add("EQSIZE", iNdx++);//5
            rowColIndexTable.Add("EVNTMODE", iNdx++);//6
            rowColIndexTable.Add("SMSEVTOV", iNdx++);//7
            // NODENO and NODESTATE get -1, outside the numbered columns; both are also disabled in
            // InitializeParameters.
            rowColIndexTable.Add("NODENO", -1);//8
            rowColIndexTable.Add("NODESTATE", -1);//9
            
        }
        #endregion


        #region Overridden Methods
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The XML value carries the station number; NODESTATE below is fixed at 1.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            // XmlNodeName runs P1 to P9 in step with XmlIndex 0 to 8.
            param.XmlNodeName = "P1";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NODESTATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            this.Parameters.Add(param.Key, param);
            param = new Parameter();

            param.Key = "SMSRTRY";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RALBETO Rerties (1 - 10)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMSACKT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Ack timeout accepts 0 to 4294967 seconds and defaults to 5.
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RALBETO Ack Timeout(0 - 4294967 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TMFT";
            // Combo-box parameters keep the item text in CellValue and its code in XmlInnerText,
            // here the day-first format and 0.
            param.CellValue = "DD/MM/YY hh:mm:ss:mmm";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DD/MM/YY hh:mm:ss:mmm", "0"));
            param.DisplayList.Add(new ComboBoxRange("MM/DD/YY hh:mm:ss:mmm", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Format";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SNDRID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // No range is attached; the 20-character limit is enforced in ModifyParameter.
            param.HeaderText = "RALBETO Sender ID Message (Max 20 Characters)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EQSIZE";
            param.CellValue = "50";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 1000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Queue Size (1 - 1000)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVNTMODE";
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "0"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMSEVTOV";
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Event Buffer Flag";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            this.Parameters.Add(param.Key, param);

           
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The SNDRID length is checked before the value is stored, so an over-long sender ID
            // leaves the parameter as it was.
            if (param.Key == "SNDRID")
            {
                if (newXmlValue.Length > 20) throw new Exception(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is1 + " 20");
            }
            // Keys other than SNDRID are stored with no check here, and changedParamList is always
            // empty.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            string startAdd, npointsValue;
            // SortedList keeps the other rows ordered by start address; two of them with the same
            // STARTADD make Add throw an ArgumentException.
            System.Collections.SortedList sList = new System.Collections.SortedList();
            Parameter param = ((Parameter)row.Parameters["STARTADD"]);
            TextBoxRange tRange = (TextBoxRange)param.DisplayList[0];
            foreach (GenericObject phyRow in ChildList)
            {
                // The row under test is skipped by Elementkey, so a row being saved again does not
                // collide with its own old range.
                if (phyRow is Row && row.Elementkey != phyRow.Elementkey)
                {
                    startAdd = ((Parameter)phyRow.Parameters["STARTADD"]).XmlInnerText;
                    npointsValue = ((Parameter)phyRow.Parameters["NPOINTS"]).XmlInnerText;
                    sList.Add(Convert.ToInt32(startAdd), Convert.ToInt32(npointsValue));
                }
            }
            // The scan starts at address 1 and looks for the first gap wide enough for the row's
            // NPOINTS.
            Int32 lastEntry = 1;
            foreach (System.Collections.DictionaryEntry entry in sList)
            {
                // Example: other rows at 1 (4 points), 5 (3 points) and 20 (2 points), new row of
                // 6 points: 1 matches and moves to 5, 5 matches and moves to 8, then 8 + 6 = 14
                // does not pass 20, so the row starts at 8.
                if (lastEntry == Convert.ToInt32(entry.Key))
                {
                    lastEntry = lastEntry + Convert.ToInt32(entry.Value);
                }
                else if (lastEntry + Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) > Convert.ToInt32(entry.Key))
                {
                    lastEntry = Convert.ToInt32(entry.Key) + Convert.ToInt32(entry.Value);
                }
            }
            // Rejects the row when lastEntry plus its NPOINTS exceeds the STARTADD range maximum,
            // 65535 as set up by the row.
            if ((lastEntry + Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)) > Convert.ToInt32(tRange.maxRange))
            {

                throw new Exception(Resource.theselectedvalueexceedsthemaximumlimitof + " " + ((Parameter)row.Parameters["NPOINTS"]).HeaderText);
            }
            // The chosen address is written into the row's STARTADD and false is returned in every
            // case that does not throw; overlapWith stays null.
            param.XmlInnerText = lastEntry.ToString();
            return false;

        }

        public override bool CanMap(Row mapFromRowObj)
        {
            // Counts the RALBETO data types available for the profile row; zero means it cannot be
            // mapped.
            Int32 mappingRow = 0;
            BasicTypes mapFromRowdataType = mapFromRowObj.BasicType;
            // Rows of a master station are matched on their own basic type; only DIGITAL_INPUT has
            // a data type, Double Point, so only such rows qualify.
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                mappingRow = RALBETOSlaveRowDataType.GetRowDataTypeList(mapFromRowdataType).Count;

            }
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                // Output rows of a slave station are matched as the matching input; only
                // DIGITAL_OUTPUT finds a data type, since the ANALOG_INPUT list is empty.
                if (mapFromRowdataType == BasicTypes.DIGITAL_OUTPUT)
                {
                    mappingRow = RALBETOSlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (mapFromRowdataType == BasicTypes.ANALOG_OUTPUT)
                {
                    mappingRow = RALBETOSlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }



            return mappingRow > 0 ? true : false;
        }

        public bool CheckForRecipientsExceeds(GenericObject curRecipient)
        {
            // Counts the other recipients; the one being checked is skipped by Elementkey.
            Int32 curCount = 0;
            foreach (GenericObject eView in this.ChildList)
            {
                if (eView is Recipient && eView.Elementkey != curRecipient.Elementkey)
                {
                    // A phone number already used by another recipient is rejected before the
                    // count is raised.
                    if (((Parameter)eView.Parameters["PHNO"]).XmlInnerText == ((Parameter)curRecipient.Parameters["PHNO"]).XmlInnerText)
                    {
                        throw new Exception(Resource.thisphonenumberisalreadyconfiguredpleaseenteranotherphonenumber);

                    }
                    curCount += 1;
                    // The count covers only the others, so it throws once 25 others exist: 24
                    // others plus the current one is the most allowed.
                    if (curCount >= 25) { throw new Exception(Resource.youcanconfigureonly25recipients); }
                }
            }
            // True means the recipient fits; every failure is thrown instead of returned.
            return true;
        }
        #endregion


    }
}
