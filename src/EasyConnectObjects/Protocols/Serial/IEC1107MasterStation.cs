/*
 * Models one IEC 1107 master node under a parent element and describes its settings as a set of
 * grid parameters. The constructor links the node into its parent's ChildList, builds the column
 * table and then the parameters, in that order, because every parameter reads its grid column from
 * that table. AddDefaultRows supplies eight rows with OA set to 1 to 8. IsRowOverlapped rejects a
 * row whose OA is already used by another child row. ModifyParameter keeps the MAC address and
 * user ID cells in step with the addressing mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class IEC1107MasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid column. The seven meter settings take columns 0 to 6
        /// in the order added, while -1 marks the five keys that have no column (RFADDRMODE,
        /// MACADDR, USERID, NODENO, NSTATE). Every key looked up in InitializeParameters must be
        /// present here, or the lookup throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        public IEC1107MasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = GlobalData.ElementType.MasterStation;
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_1107_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_1107_Master");
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            // The element key combines the element type, this protocol and the device ID taken
            // from the parent's key.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            // The default name follows the station number, e.g. stationNo 5 gives Node_5, and the
            // display name starts equal to it.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // The column table must be built before InitializeParameters, which indexes it for
            // every parameter; reversing these calls would index a null table and throw.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // i++ hands out consecutive columns, so METERID gets 0 and TIMESYNC gets 6; inserting
            // a key here shifts every later column.
            int i = 0;
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add("METERID", i++);
            rowColIndexTable.Add("POLLINTERVAL", i++);
            rowColIndexTable.Add("OFFLINEPOLL", i++);
            rowColIndexTable.Add("MTRLOCCODE", i++);
            rowColIndexTable.Add("MTRLOCDESC", i++);
            rowColIndexTable.Add("MTRSLNO", i++);
            rowColIndexTable.Add("TIMESYNC", i++);
            // -1 keeps these keys in the table, so their lookups succeed, while giving them no
            // grid column.
            rowColIndexTable.Add("RFADDRMODE", -1);
            rowColIndexTable.Add("MACADDR", -1);
            rowColIndexTable.Add("USERID", -1);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Creates the parameters for the station and adds in the Parameters Dictionary.
        /// </summary>
        public override void InitializeParameters()
        {

            Parameter param;
            // inx counts the parameters added. Each one takes XmlIndex before the increment and
            // its node name after it, so NODENO gets XmlIndex 0 and node P1, and TIMESYNC, the
            // twelfth, gets 11 and P12. The export order therefore follows the order of the blocks
            // below, not the column order in rowColIndexTable.
            int inx = 0;
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is exported from StationNo but shown as a blank, read-only cell.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            param = new Parameter();
            // Node state is fixed at 1 in both display and export and cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "METERID");
            param.RowColIndex = rowColIndexTable["METERID"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "METERID";
            Parameters.Add("METERID", param);

            param = new Parameter();
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling Interval(0,15 - 10080 Min)";
            param.XmlInnerText = "15";
            param.XmlAttributes.Add("Type", "POLLINTERVAL");
            param.RowColIndex = rowColIndexTable["POLLINTERVAL"];

            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "POLLINTERVAL";
            Parameters.Add("POLLINTERVAL", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Limits the offline poll entry to 2 through 15; the default of 3 lies inside that
            // range.
            param.DisplayList.Add(new TextBoxRange(2, 15));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Interval(2 - 15 Min)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "OFFLINEPOLL");
            param.RowColIndex = rowColIndexTable["OFFLINEPOLL"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;

            param.Key = "OFFLINEPOLL";
            Parameters.Add("OFFLINEPOLL", param);

            param = new Parameter();
            param.CellValue = "MAC Address based";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each entry pairs the shown text with its export value, so choosing User ID based
            // stores 1 and MAC Address based stores 2.
            param.DisplayList.Add(new ComboBoxRange("MAC Address based", "2"));
            param.DisplayList.Add(new ComboBoxRange("User ID based", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RF Addressing Mode";
            // Export default 2 matches the MAC-based display default. That is why MAC Address
            // starts enabled and User ID disabled below, and ModifyParameter swaps the two when
            // this value changes.
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "RFADDRMODE");
            param.RowColIndex = rowColIndexTable["RFADDRMODE"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;

            param.Key = "RFADDRMODE";
            Parameters.Add("RFADDRMODE", param);

            param = new Parameter();
            param.CellValue = "00:00:00:00:00:00";
            param.DisplayControl = GridViewControlType.MACADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "MAC Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "MACADDR");
            param.RowColIndex = rowColIndexTable["MACADDR"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;

            param.Key = "MACADDR";
            Parameters.Add("MACADDR", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // User ID starts read-only because the default addressing mode is MAC based.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "User ID";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "USERID");
            param.RowColIndex = rowColIndexTable["USERID"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "USERID";
            Parameters.Add("USERID", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Code";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "MTRLOCCODE");
            param.RowColIndex = rowColIndexTable["MTRLOCCODE"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;

            param.Key = "MTRLOCCODE";
            Parameters.Add("MTRLOCCODE", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Description";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "MTRLOCDESC");
            param.RowColIndex = rowColIndexTable["MTRLOCDESC"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "MTRLOCDESC";
            Parameters.Add("MTRLOCDESC", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Serial Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "MTRSLNO");
            param.RowColIndex = rowColIndexTable["MTRSLNO"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "MTRSLNO";
            Parameters.Add("MTRSLNO", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            // Time synchronization starts with neither choice selected: display and export stay
            // blank until Disable (0) or Enable (1) is picked.
            param.DisplayControl = GridViewControlType.COMBOBOX;            
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "TIMESYNC");
            param.RowColIndex = rowColIndexTable["TIMESYNC"];
            param.XmlIndex = inx++;
            param.XmlNodeName = "P" + inx;
            param.Key = "TIMESYNC";
            Parameters.Add("TIMESYNC", param);
        }

        public override List<Row> AddDefaultRows()
        {
            List<Row> defaultRowList = new List<Row>();
            // Builds eight rows with OA export text 1 through 8. Only rows 3 and 4 get NCHARS set
            // to 40 in both display and export and made editable; the other rows keep whatever
            // NCHARS the row constructor gave them.
            for (int rowNo = 1; rowNo <= 8; rowNo++)
            {
                Row row = new IEC1107MasterRow(this, false, true);
                ((Parameter)row.Parameters["OA"]).XmlInnerText = rowNo.ToString();
                // The test reads back the text just assigned, so only rowNo 3 and 4 match.
                if (((Parameter)row.Parameters["OA"]).XmlInnerText == "3" || ((Parameter)row.Parameters["OA"]).XmlInnerText == "4")
                {
                    ((Parameter)row.Parameters["NCHARS"]).XmlInnerText = ((Parameter)row.Parameters["NCHARS"]).CellValue = "40";
                    ((Parameter)row.Parameters["NCHARS"]).IsCellEnabled = true;
                }
                defaultRowList.Add(row);
            }
            return defaultRowList;
        }

        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter rowParam = ((Parameter)row.Parameters["OA"]);
            // Compares the row's OA export text against every other Row in ChildList, and
            // reference inequality skips the row itself. On the first match it records that row in
            // overlapWith and throws instead of returning true. So a duplicate reaches callers
            // only as an exception, and false means no other row uses that OA.
            foreach (GenericObject gObj in ChildList)
            {
                if (gObj is Row && gObj != row && ((Parameter)gObj.Parameters["OA"]).XmlInnerText == ((Parameter)row.Parameters["OA"]).XmlInnerText)
                {
                    overlapWith = (Row)gObj;
                    // The message depends on the profile flags: a profile row clashing with a
                    // non-profile row, a non-profile row clashing with a profile row, or two rows
                    // of the same kind. Each message starts with the OA display text of the row
                    // being checked.
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(rowParam.CellValue + " " + Resource.isalreadyconfiguredinthemapping);
                    }
                    else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(rowParam.CellValue + " " + Resource.isalreadyaddedintheprofile);
                    }
                    else
                    {
                        throw new Exception(rowParam.CellValue + " " + Resource.isalreadyconfigured);
                    }
                }
            }
            return false;
        }


        public override bool ModifyParameter(EasyConnect.EasyConnectObjects.Parameter param, string newXmlValue, out List<EasyConnect.EasyConnectObjects.Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Stores the display form from GetDisplayValue and the export text as given. Only
            // RFADDRMODE then toggles the two address cells; any other key returns an empty
            // changedParamList, and the result is always true.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "RFADDRMODE")
            {
                Parameter macParam = (Parameter)this.Parameters["MACADDR"];
                Parameter userIdParam = (Parameter)this.Parameters["USERID"];
                // Export value 2 (MAC Address based) enables MAC and locks User ID; any other
                // value, including 1, does the opposite. Both cells go into changedParamList
                // whichever way they switched.
                if (newXmlValue == "2")
                {
                    macParam.IsCellEnabled = true;
                    userIdParam.IsCellEnabled = false;
                }
                else
                {
                    macParam.IsCellEnabled = false;
                    userIdParam.IsCellEnabled = true;
                }
                changedParamList.Add(macParam);
                changedParamList.Add(userIdParam);
            }
            return true;
        }

    }
}
