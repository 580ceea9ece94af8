/*
 * Models a DLMS master station node: it builds the node's editable grid parameters, validates
 * edits to them, and checks its child rows for address clashes. The constructor attaches the node
 * to its parent, then builds rowColIndexTable, then builds the parameters, and each parameter
 * looks up its grid column in that table. ModifyParameter runs all of its validations first, then
 * updates dependent parameters, and writes the edited value last. Both IsRowOverlapped overloads
 * compare rows by OBIS (context "1") or Base (context "2") plus ID, and defer to
 * checkBasicTypeForOverLapCondition, whose pair counters are class fields that each check resets.
 * The remaining methods supply combo-box lists, auto-map groupings, and updates for mapped and SPO
 * rows.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
	/// <summary>
	/// Master station for DLMS. Its settings live in the inherited Parameters collection, keyed by
	/// Constants values, and its data rows live in ChildList alongside any other children.
	/// </summary>
	class DLMSMasterStation : Station
	{
        #region constant declarations

        /// <summary>
        /// The same string serves as the rowColIndexTable key, the Parameters key, the Key and the
        /// HeaderText of the PLC heading row, so all four stay consistent.
        /// </summary>
        const string HeadingPLCParameters = "PLC Parameters";

        #endregion constant declarations

        #region variable declarations

        /// <summary>
        /// Maps a parameter key to its grid column. A value of -1 marks a parameter that has no
        /// column. A key that is missing here makes InitializeParameters throw KeyNotFoundException
        /// when it looks that key up.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Counters of complementary input/output pairs seen during one overlap check. They are
        /// shared between the IsRowOverlapped overloads and checkBasicTypeForOverLapCondition, so
        /// every check must reset them before it compares rows.
        /// </summary>
        int cntAnlogType = 0, cntDigitalType = 0, cntStringType = 0;
        /// <summary>
        /// OBIS codes listed here are exempt in the logical-name branch of IsRowOverlapped(Row, out
        /// Row): a matching OBIS/ID pair whose existing row's OBIS is in this list is not flagged
        /// as overlapping.
        /// </summary>
        public List<string> SPOList = new List<string>();

        #endregion variable declarations

        /// <summary>
        /// Parent must be set before InitializeParameters runs. That method reads
        /// Parent.Parameters[Constants.CHTYPE] and casts Parent.Parent.Parent to
        /// Converters.Converter, so it fails for a node that is not attached this way.
        /// </summary>
        public DLMSMasterStation(GenericObject parent, uint stationNo)
		{
			ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol(GlobalData.Constants.DLMSMaster);
			ProtocolName = GlobalData.ProtocolList.getProtocolName(GlobalData.Constants.DLMSMaster);
			// The key is built from the element type, the protocol type and the device ID taken
			// from the parent's key, so nodes under the same device share that device part.
			this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, KeyGenerator.GetDeviceID(parent.Elementkey));
			this.StationNo = stationNo;
			// The initial name follows the station number, e.g. stationNo 3 gives "Node_3", and
			// displayName starts as the same text.
			this.Name = "Node_" + stationNo;
			this.displayName = Name;
			this.Parent = parent;
			// The node registers itself in the parent's child list, so callers do not add it
			// again.
			parent.ChildList.Add(this);

            // This must come before InitializeParameters, because every parameter except the
            // heading reads its RowColIndex from this table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #region Initialization functions

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // Post-increment gives consecutive columns from 0: NEGOFLAG is 0, MTRSLNO is 17, the
            // PLC heading is 18, and PLCCOMMODE through PLCDSAP are 19 to 23. Dictionary.Add
            // throws on a repeated key, so every constant used here must be distinct.
            int colCount = 0;
            rowColIndexTable.Add(GlobalData.Constants.NEGOFLAG, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.ISIZETX, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.ISIZERX, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.WINDOWSIZETX, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.WINDOSIZERX, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.HDLCADDRSCHEME, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PHYSID, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.CLIENTID, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.LOGICALDEVID, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.APPCNTXT, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.AUTHENTICATIONLVL, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PASSWD, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.CMAXPDUSIZE, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.DLMSVERSION, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.DIAGPTEVNT, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.MTRLOCCODE, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.MTRLOCDESC, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.MTRSLNO, colCount++);

            // The heading takes column 18, so it sits between the meter fields and the PLC fields
            // that follow it.
            rowColIndexTable.Add(HeadingPLCParameters, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PLCCOMMODE, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PLCMAC, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PLCSERIAL, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PLCSSAP, colCount++);
            rowColIndexTable.Add(GlobalData.Constants.PLCDSAP, colCount++);

            // Node number and node state get -1: they are stored in XML but have no grid column.
            rowColIndexTable.Add(Constants.NODENO, -1);
            rowColIndexTable.Add(Constants.NSTATE, -1);
        }

        /// <summary>
        /// Creates every node parameter with its default, range list and enabled state. The order
        /// of the Add calls, not RowColIndex, sets each XmlIndex and XML node name. Node No is
        /// XmlIndex 0, Node State is 1, NEGOFLAG is 2, and so on.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;           

            // XML position counter, shared by every parameter except the heading.
            int idx = 0;

            /// Node No
            param = new Parameter();
            // The grid cell stays empty while the XML carries the station number. The cell is
            // read-only because the number is fixed when the node is created.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", Constants.NODENO);
            param.RowColIndex = rowColIndexTable[Constants.NODENO];
            param.XmlIndex = idx++;
            // The node name is taken after the post-increment, so it is one above XmlIndex:
            // XmlIndex 0 gets "P1", XmlIndex 1 gets "P2".
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.NODENO;
            Parameters.Add(Constants.NODENO, param);

            /// Node State
            param = new Parameter();
            // Node state is fixed at "1" in both the cell and the XML, and it cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", Constants.NSTATE);
            param.RowColIndex = rowColIndexTable[Constants.NSTATE];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.NSTATE;
            Parameters.Add(Constants.NSTATE, param);

            /// Negotiation flag
            param = new Parameter();
            // For combo boxes, CellValue holds the display text and XmlInnerText holds the paired
            // stored value: "False" is shown and "0" is written.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Negotiation flag";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", Constants.NEGOFLAG);
            param.RowColIndex = rowColIndexTable[Constants.NEGOFLAG];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.NEGOFLAG;
            Parameters.Add(Constants.NEGOFLAG, param);

            /// Information size (Tx)
            param = new Parameter();
            param.CellValue = "128";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Text-box entries are limited to 65 through 255. The default of 128 lies inside that
            // range, and CellValue and XmlInnerText start equal.
            param.DisplayList.Add(new GlobalData.TextBoxRange(65, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information size(Tx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.ISIZETX);
            param.RowColIndex = rowColIndexTable[Constants.ISIZETX];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.ISIZETX;
            Parameters.Add(Constants.ISIZETX, param);

            /// Information size (Rx)
            param = new Parameter();
            param.CellValue = "128";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(65, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information size(Rx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.ISIZERX);
            param.RowColIndex = rowColIndexTable[Constants.ISIZERX];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.ISIZERX;
            Parameters.Add(Constants.ISIZERX, param);

            /// Window size (Tx)
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // i runs from 1 to 7, so the window sizes offered are "1" through "7". The receive
            // window below builds the same list.
            for (int i = 1; i < 8; i++)
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Window size(Tx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.WINDOWSIZETX);
            param.RowColIndex = rowColIndexTable[Constants.WINDOWSIZETX];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.WINDOWSIZETX;
            Parameters.Add(Constants.WINDOWSIZETX, param);

            /// Window size (Rx)
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 1; i < 8; i++)
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Window size(Rx)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.WINDOSIZERX);
            param.RowColIndex = rowColIndexTable[Constants.WINDOSIZERX];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.WINDOSIZERX;
            Parameters.Add(Constants.WINDOSIZERX, param);         

            /// HDLC Addressing Scheme
            param = new Parameter();
            // The only schemes offered are "1", "2" and "4", and these are exactly the three
            // values ModifyParameter branches on when it sets the Physical ID and Logical Device
            // ID ranges.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "HDLC addressing Scheme";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.HDLCADDRSCHEME);
            param.RowColIndex = rowColIndexTable[Constants.HDLCADDRSCHEME];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.HDLCADDRSCHEME;
            Parameters.Add(Constants.HDLCADDRSCHEME, param);

            /// Physical ID
            param = new Parameter();
            // Starts disabled at "0", which matches the default scheme "1". ModifyParameter keeps
            // it disabled at "0" for scheme "1" and enables it for the other schemes.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Physical ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.PHYSID);
            param.RowColIndex = rowColIndexTable[Constants.PHYSID];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.PHYSID;
            Parameters.Add(Constants.PHYSID, param);

            /// Client ID
            param = new Parameter();
            // Defaults to 16, within the allowed range of 1 to 126.
            param.CellValue = "16";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.CLIENTID);
            param.RowColIndex = rowColIndexTable[Constants.CLIENTID];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.CLIENTID;
            Parameters.Add(Constants.CLIENTID, param);

            /// Logical Device ID
            param = new Parameter();
            // The 1 to 126 range matches what ModifyParameter sets for schemes "1" and "2".
            // ModifyParameter also rejects 2 through 15.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 126));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Logical Device ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.LOGICALDEVID);
            param.RowColIndex = rowColIndexTable[Constants.LOGICALDEVID];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.LOGICALDEVID;
            Parameters.Add(Constants.LOGICALDEVID, param);           

            /// Application Context
            param = new Parameter();
            // Key is assigned first here, so the following lines can reuse param.Key for the
            // attribute, the column lookup and the collection entry.
            param.Key = Constants.APPCNTXT;
            // Stored value "1" (LN) or "2" (SN). GetApplicationContextValue returns it as a
            // number, and the overlap checks use it to compare rows by OBIS ("1") or by Base
            // ("2").
            param.CellValue = "LN";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("LN", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("SN", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Application Context";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Authentication Level
            param = new Parameter();
            param.Key = Constants.AUTHENTICATIONLVL;
            // Stored "0" means no authentication. ModifyParameter enables the password only for
            // other values.
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("No", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Low", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication Level";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Password
            param = new Parameter();
            param.Key = Constants.PASSWD;
            // Starts empty and disabled, consistent with the default authentication level "0".
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Client Max PDU Size
            param = new Parameter();
            param.Key = Constants.CMAXPDUSIZE;
            // Defaults to the top of its 12 to 65535 range.
            param.CellValue = "65535";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(12, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client Maximum PDU size";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// DLMS version
            param = new Parameter();
            param.Key = Constants.DLMSVERSION;
            param.CellValue = "6";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(6, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DLMS version";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Enable Diagnostic Point Event
            param = new Parameter();
            param.Key = Constants.DIAGPTEVNT;
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            ///Meter Location Code
            param = new Parameter();
            // The meter location code and description start empty, are editable, and have no range
            // list.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Code";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.MTRLOCCODE);
            param.RowColIndex = rowColIndexTable[Constants.MTRLOCCODE];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.MTRLOCCODE;
            Parameters.Add(Constants.MTRLOCCODE, param);
                       

            ///Meter Location Description
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Location Description";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.MTRLOCDESC);
            param.RowColIndex = rowColIndexTable[Constants.MTRLOCDESC];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.MTRLOCDESC;
            Parameters.Add(Constants.MTRLOCDESC, param);



            ///Meter serial number
            param = new Parameter();
            // The default serial number comes from the great-grandparent, which must be a
            // Converters.Converter. Any other type makes this cast throw InvalidCastException
            // during construction.
            param.CellValue = ((Converters.Converter)this.Parent.Parent.Parent).getNextMeterSlNo();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter serial number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", Constants.MTRSLNO);
            param.RowColIndex = rowColIndexTable[Constants.MTRSLNO];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.MTRSLNO;
            Parameters.Add(Constants.MTRSLNO, param);

            /// PLC communication mode
            param = new Parameter();
            param.CellValue = "MAC Address";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("MAC Address", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Serial Number", "2"));
            // Editable only when the parent's CHTYPE stored value equals Constants.PLC.
            // ModifyParameter also skips the MAC/serial switching while this cell is disabled.
            param.IsCellEnabled = ((Parameter)this.Parent.Parameters[Constants.CHTYPE]).XmlInnerText == Constants.PLC;
            param.IsHeading = false;
            param.HeaderText = "PLC Communication Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", Constants.PLCCOMMODE);
            param.RowColIndex = rowColIndexTable[Constants.PLCCOMMODE];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            param.Key = Constants.PLCCOMMODE;
            Parameters.Add(Constants.PLCCOMMODE, param);

            /// MAC Address
            param = new Parameter();
            param.Key = Constants.PLCMAC;
            param.CellValue = "00:00:00:00:00:00";
            param.DisplayControl = GridViewControlType.MACADDRESS;
            // Reads PLCCOMMODE, which was added just above, so it depends on this order. With the
            // default mode "1", the MAC address is editable on a PLC channel and the serial number
            // is not.
            param.IsCellEnabled = ((Parameter)this.Parent.Parameters[Constants.CHTYPE]).XmlInnerText == Constants.PLC && ((Parameter)this.Parameters[Constants.PLCCOMMODE]).XmlInnerText == "1";
            param.IsHeading = false;
            param.HeaderText = "MAC Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Serial Number of PLC
            param = new Parameter();
            param.Key = Constants.PLCSERIAL;
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Editable only on a PLC channel in mode "2", so it starts disabled under the default
            // mode "1".
            param.IsCellEnabled = ((Parameter)this.Parent.Parameters[Constants.CHTYPE]).XmlInnerText == Constants.PLC && ((Parameter)this.Parameters[Constants.PLCCOMMODE]).XmlInnerText == "2";
            param.IsHeading = false;
            param.HeaderText = "Serial Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Source SAP 
            param = new Parameter();
            param.Key = Constants.PLCSSAP;
            param.CellValue = "16";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 255));
            // Both service access points depend only on the channel type, not on the communication
            // mode. Each is limited to 1 to 255.
            param.IsCellEnabled = ((Parameter)this.Parent.Parameters[Constants.CHTYPE]).XmlInnerText == Constants.PLC;
            param.IsHeading = false;
            param.HeaderText = "Source SAP";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// Destination SAP
            param = new Parameter();
            param.Key = Constants.PLCDSAP;
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 255));
            param.IsCellEnabled = ((Parameter)this.Parent.Parameters[Constants.CHTYPE]).XmlInnerText == Constants.PLC;
            param.IsHeading = false;
            param.HeaderText = "Destination SAP";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = idx++;
            param.XmlNodeName = "P" + idx;
            Parameters.Add(param.Key, param);

            /// PLC parameters heading
            param = new Parameter();
            // A display-only heading row: it is a read-only empty cell with IsHeading set and no
            // Type attribute.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingPLCParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingPLCParameters];
            // XmlIndex -1 and an empty node name keep the heading out of the XML sequence, and it
            // does not consume idx.
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingPLCParameters;
            Parameters.Add(HeadingPLCParameters, param);
        }

        #endregion Initialization functions   


        /// <summary>
        /// This function modifies the parameters of the node and also its dependent parameters.
        /// </summary>
        /// <param name="param">The parameter object.</param>
        /// <param name="newXmlValue">The modified value of the parameter.</param>
        /// <param name="changedParamList">The list of parameters that are directly or indirectly
        /// modified because of the modifying this parameter.</param>
        /// <returns>Whether modification is successfull or not.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any check, so a rejected edit returns false with an
            // empty list. Every rejection happens before anything is modified; only after all
            // checks pass are the dependent parameters changed, and the edited parameter is
            // written last.
            changedParamList = new List<Parameter>();
            String oldAddressScheme = String.Empty;

            if (param.Key == GlobalData.Constants.APPCNTXT)
            {
                // The context can be re-selected unchanged, but a different value is refused once
                // ChildList holds more than one child, e.g. after two rows exist.
                if (param.XmlInnerText != newXmlValue && (this.ChildList.Count > 1))
                {
                    MessageBox.Show(displayName + " " + Resource.of + " " + ProtocolName + " " + Resource.containsrows + ".\n " + Resource.youcantchangethevalueof + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if(param.Key == Constants.PASSWD)
            {
                // An empty password or one longer than 100 characters is refused, and the old
                // value stays.
                if (!validatePassword(newXmlValue))
                {
                    MessageBox.Show(Resource.pleaseenteravalidpassword + "\n" + Resource.validpasswordcancontainminimumof1andamaximumof100characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            if (param.Key == Constants.HDLCADDRSCHEME || param.Key == Constants.AUTHENTICATIONLVL)
            {
                oldAddressScheme = param.XmlInnerText;
            }

            if (param.Key == Constants.LOGICALDEVID)
            {
                // Values 2 through 15 are refused, while 1 and 16 pass. Convert.ToInt32 throws
                // FormatException on non-numeric text.
                if (Convert.ToInt32(newXmlValue) > 1 && Convert.ToInt32(newXmlValue) < 16)
                {
                    MessageBox.Show(Resource.pleaseenteravalidaddressfor + " " + param.HeaderText + "\n '2 - 15 ' " + Resource.isnotavalidrangeofaddressfor + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            /// Validation 10
            if (param.Key == Constants.PLCSERIAL)
            {
                // Accepts up to 16 characters: a 16-character serial passes and a 17-character one
                // is refused.
                if (newXmlValue.Length > 16)
                {
                    MessageBox.Show(Resource.pleaseentera + " " + param.HeaderText + " " + Resource.of16characters, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

                
            /// Dependent 1
            if (param.Key == Constants.HDLCADDRSCHEME)
            {
                // A scheme change rebuilds the allowed ranges for Physical ID and Logical Device
                // ID from scratch, so the old ranges are cleared first.
                Parameter param1 = (Parameter)Parameters[Constants.PHYSID];
                Parameter param2 = (Parameter)Parameters[Constants.LOGICALDEVID];

                param1.DisplayList.Clear();
                param2.DisplayList.Clear();

                param1.IsCellEnabled = true;

                // Scheme "1" disables Physical ID and allows Logical ID 1 to 126. Scheme "2" gives
                // Physical 16 to 125 and Logical 1 to 126. Scheme "4" gives Physical 16 to 16381
                // and Logical 1 to 16382.
                if (newXmlValue == "1")
                {
                    param1.IsCellEnabled = false;
                    param2.DisplayList.Add(new GlobalData.TextBoxRange(1, 126));
                }
                else if (newXmlValue == "2")
                {
                    param1.DisplayList.Add(new GlobalData.TextBoxRange(16, 125));
                    param2.DisplayList.Add(new GlobalData.TextBoxRange(1, 126));
                }
                else if (newXmlValue == "4")
                {
                    param1.DisplayList.Add(new GlobalData.TextBoxRange(16, 16381));
                    param2.DisplayList.Add(new GlobalData.TextBoxRange(1, 16382));
                }

                // DisplayList[0] is always filled by the branches above for "1", "2" and "4". Any
                // other value leaves the list empty, and the index would throw. A load keeps the
                // saved IDs.
                if (oldAddressScheme != newXmlValue && mode != UpdateType.LOAD)
                {
                    param2.CellValue = param2.XmlInnerText = ((GlobalData.TextBoxRange)param2.DisplayList[0]).minRange.ToString();
                }

                // Physical ID is enabled for any scheme except "1". When disabled it is forced to
                // "0", even during a load.
                param1.IsCellEnabled = newXmlValue != "1";
                if (!param1.IsCellEnabled)
                {
                    param1.CellValue = param1.XmlInnerText = "0";
                }
                else
                {
                    if (oldAddressScheme != newXmlValue && mode != UpdateType.LOAD)
                    {
                        // A real scheme change resets Physical ID to the new minimum. For example,
                        // switching from "1" to "4" sets it to "16", while a load keeps the saved
                        // value.
                        param1.CellValue = param1.XmlInnerText = ((GlobalData.TextBoxRange)param1.DisplayList[0]).minRange.ToString();
                    }
                }
                // Both dependents are reported even when only their range changed, so the caller
                // can refresh their cells.
                changedParamList.Add(param1);
                changedParamList.Add(param2);
            }

            /// Dependent 2
            if (param.Key == Constants.AUTHENTICATIONLVL)
            {
                // The password follows the authentication level: it is editable for any level
                // other than "0".
                Parameter param1 = (Parameter)Parameters[Constants.PASSWD];
                
                param1.IsCellEnabled = newXmlValue != "0";
                // During a load only the enabled flag changes, so a saved password is not cleared
                // or replaced.
                if (!(mode == UpdateType.LOAD))
                {
                    if (!param1.IsCellEnabled)
                    {
                        // Dropping to level "0" clears the password.
                        param1.CellValue = param1.XmlInnerText = string.Empty;
                    }
                    else
                    {
                        // Only a move up from level "0" seeds "00000000". A change between two
                        // non-zero levels keeps the current password.
                        if (oldAddressScheme == "0")
                        {
                            param1.CellValue = param1.XmlInnerText = "00000000";
                        }
                    }
                }
                changedParamList.Add(param1);
            }
            
            /// Dependent 3
            if (param.Key == Constants.PLCCOMMODE && param.IsCellEnabled)
            {
                // Runs only while the mode cell is enabled, i.e. on a PLC channel. Mode "1"
                // enables the MAC address and disables the serial number, mode "2" does the
                // opposite, and any other value leaves both flags as they are.
                Parameter param1 = (Parameter)Parameters[Constants.PLCMAC];
                Parameter param2 = (Parameter)Parameters[Constants.PLCSERIAL];

                if (newXmlValue == "1")
                {
                    param1.IsCellEnabled = true;
                    param2.IsCellEnabled = false;
                }
                else if (newXmlValue == "2")
                {
                    param1.IsCellEnabled = false;
                    param2.IsCellEnabled = true;
                }
                changedParamList.Add(param1);
                changedParamList.Add(param2);
            }

            // The display text is derived from the new stored value through GetDisplayValue.
            // Because this write comes after the dependent steps, those steps saw the previous
            // value in param.XmlInnerText.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// This function is called while creating a new node.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            // Builds two rows, with indexes 1 and 2, passing the current application context as a
            // number. Each row is saved with the next row number before it is returned.
            List<Row> retList = new List<Row>();
            for (int i = 1; i <= 2; i++)
            {
                var row = new DLMSMasterRow(this, true, Convert.ToInt16(((Parameter)Parameters[GlobalData.Constants.APPCNTXT]).XmlInnerText), i, true);
                row.Save(this, GetNextRowNo(true), false);
                retList.Add(row);
            }
            return retList;
        }

        public Row addSPORow(Row parentRow)
        {
            // Creates a row tied to parentRow. The row is not saved here, and its OBIS is not
            // added to SPOList here.
            return new DLMSMasterRow(this, parentRow);      
        }

        /// <summary>
        /// Check whether the given row is overlapped(previuosly used address) or not. 
        /// Called while creating a new row.
        /// </summary>
        /// <param name="row">The row which needs to be added.</param>
        /// <param name="overlapWith">If overlapped, this parameter returns the row with which 
        /// the given row overlaps.</param>
        /// <returns>True is row is overlapped. False othrwise.</returns>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // Reports a clash by throwing, never by returning true: every exit other than the
            // final return false throws. overlapWith is set only just before one of those throws.
            overlapWith = null;
            bool isOverlapping = false;

            // The counters are reset once per call, so complementary pairs accumulate across all
            // existing rows compared with this one row.
            cntAnlogType = cntDigitalType = cntStringType = 0;

            foreach(GenericObject genObj in ChildList)
            {
                // Skips non-row children and the row being checked, so that re-checking an
                // existing row does not match itself.
                if (genObj is Row == false || genObj == row)
                    continue;

                /// Temporary fix: for begining meter id overlap problem in DLMS protocol with meter number
                if (((Parameter)genObj.Parameters[Constants.IC]).XmlInnerText == "8" 
                    && ((Parameter)row.Parameters[Constants.IC]).XmlInnerText == "8" 
                    && ((Parameter)genObj.Parameters[Constants.ID]).XmlInnerText == "2" 
                    && ((Parameter)row.Parameters[Constants.ID]).XmlInnerText == "2" 
                    && ((Parameter)genObj.Parameters[Constants.GPC]).XmlInnerText == ((Parameter)row.Parameters[Constants.GPC]).XmlInnerText)
                {
                    // Refused in every application context when both rows have IC "8" and ID "2"
                    // and the same stored GPC.
                    throw new Exception(Resource.theselecteddatatypeisalreadyusedinthenode);
                }

                // Logical-name context: an OBIS already used under a different IC is refused, and
                // the message names that IC's display text. The same OBIS with the same ID counts
                // as overlapping when the basic-type check agrees.
                if (((Parameter)Parameters[Constants.APPCNTXT]).XmlInnerText == "1")
                {
                    if (((Parameter)genObj.Parameters[Constants.OBIS]).XmlInnerText == ((Parameter)row.Parameters[Constants.OBIS]).XmlInnerText
                        && ((Parameter)genObj.Parameters[Constants.IC]).XmlInnerText != ((Parameter)row.Parameters[Constants.IC]).XmlInnerText)
                    {
                        throw new Exception(Resource.theselectedobiscodeisalreadyusedintheinterfaceclass + " " + ((Parameter)genObj.Parameters[Constants.IC]).CellValue);
                    }
                    else if (((Parameter)genObj.Parameters[Constants.OBIS]).XmlInnerText == ((Parameter)row.Parameters[Constants.OBIS]).XmlInnerText
                    && ((Parameter)genObj.Parameters[Constants.ID]).XmlInnerText == ((Parameter)row.Parameters[Constants.ID]).XmlInnerText
                    && checkBasicTypeForOverLapCondition((Row)genObj, row))
                    {
                        // Exempts existing rows whose OBIS is listed in SPOList.
                        if (!SPOList.Contains(((Parameter)genObj.Parameters[Constants.OBIS]).XmlInnerText))
                        {
                            isOverlapping = true;
                        }
                    }

                }
                else if (((Parameter)Parameters[Constants.APPCNTXT]).XmlInnerText == "2")
                {
                    // Short-name context: the same rules apply, but using Base instead of OBIS,
                    // and no SPOList exemption.
                    if (((Parameter)genObj.Parameters[Constants.Base]).XmlInnerText == ((Parameter)row.Parameters[Constants.Base]).XmlInnerText
                    && ((Parameter)genObj.Parameters[Constants.IC]).XmlInnerText != ((Parameter)row.Parameters[Constants.IC]).XmlInnerText)
                    {
                        throw new Exception(Resource.theselectedbasenameisalreadyusedintheinterfaceclass + " " + ((Parameter)genObj.Parameters[Constants.IC]).CellValue);
                    }
                    else if (((Parameter)genObj.Parameters[Constants.Base]).XmlInnerText == ((Parameter)row.Parameters[Constants.Base]).XmlInnerText
                    && ((Parameter)genObj.Parameters[Constants.ID]).XmlInnerText == ((Parameter)row.Parameters[Constants.ID]).XmlInnerText
                    && checkBasicTypeForOverLapCondition((Row)genObj, row))
                    {
                        isOverlapping = true;
                    }
                }
                // Picks a message from the profile flags: a profile row clashing with a
                // non-profile row gets the mapping message, the reverse gets the profile message,
                // and two rows of the same kind get the general one.
                if (isOverlapping)
                {
                    overlapWith = ((Row)genObj);
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselecteddataisalreadyconfiguredinthemapping);
                    }
                    if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.theselecteddataisalreadyconfiguredintheprofile);
                    }
                    throw new Exception(Resource.theselecteddataisalreadyconfigured);
                }
                
            }
            return false;
        }
        
        /// <summary>
        /// Returns true when the GPC display texts do not form an input/output pair of one kind,
        /// which includes two equal types. A complementary pair returns true only once its counter
        /// exceeds 1. Example: a new "Analog Output" against one "Analog Input" gives count 1, so
        /// false; a second matching "Analog Input" gives count 2, so true.
        /// </summary>
        private bool checkBasicTypeForOverLapCondition(Row curRow, Row row)
        {
            if (((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "Analog Input" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "Analog Output"
                || ((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "Analog Output" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "Analog Input")
            {
                cntAnlogType++;
            }
            else if (((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "Digital Input" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "Digital Output"
                || ((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "Digital Output" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "Digital Input")
            {
                cntDigitalType++;
            }
            else if (((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "String Input" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "String Output"
                || ((Parameter)curRow.Parameters[Constants.GPC]).CellValue == "String Output" && ((Parameter)row.Parameters[Constants.GPC]).CellValue == "String Input")
            {
                cntStringType++;
            }
            else
            {
                return true;
            }

            if (cntAnlogType > 1 || cntDigitalType > 1 || cntStringType > 1)
            {
                return true;
            }

            return false;            
        }

        /// <summary>
        /// This function says whether the given row can be involved in mapping or not.
        /// Only doable rows should be allowed in the mapping rows.
        /// </summary>
        /// <param name="mapFromRow">The source row.</param>
        /// <returns>True of yes. False otherwise</returns>
        public override bool CanMap(Row mapFromRow)
        {
            // Only digital-input and analog-input rows can be mapped, and only if
            // DLMSMasterRowDataType offers at least one type of the matching output kind. Any
            // other basic type leaves count at 0, so it returns false.
            BasicTypes mapFromType = mapFromRow.BasicType;
            int count = 0;

            
            if (mapFromType == BasicTypes.DIGITAL_INPUT )
            {
                count = DLMSMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (mapFromType == BasicTypes.ANALOG_INPUT)
            {
                count = DLMSMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return count > 0;
        }

        /// <summary>
        /// This function returns the application context of the station i.e. whether LN or SN
        /// The application context value is returned as follows...
        /// 
        /// Logical Name (LN) -> 1
        /// Short Name   (SN) -> 2
        /// </summary>
        /// <returns>1 if LN 2 is SN.</returns>
        public int GetApplicationContextValue()
        {
            // Returns 1 or 2 from the stored text. Convert.ToInt16 throws on non-numeric text, and
            // the value widens to int.
            return Convert.ToInt16(((Parameter)Parameters[GlobalData.Constants.APPCNTXT]).XmlInnerText);
        }

        private bool validatePassword(string password)
        {
            // The password must be non-empty and at most 100 characters. A non-empty string always
            // has length of at least 1, so only the upper limit can reject it.
            if (!password.Equals(String.Empty))
            {
                if (password.Length < 1 || password.Length > 100)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        

        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            // Groups profile rows by GPC display text. Non-profile rows and rows that
            // whetherDiaplayInAutoMapForm rejects for destStation are skipped. A null selection
            // means every child.
            Dictionary<AutoMapItem, List<GenericObject>> autoMapItemDict = new Dictionary<AutoMapItem, List<GenericObject>>();
            /// If no rows are selected, take all the rows
            if (selectedRows == null) selectedRows = ChildList;
            foreach (GenericObject genObj in selectedRows)
            {
                if (genObj.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    // For profile rows, analog inputs and digital inputs check will not present
                    if (((Row)genObj).whetherDiaplayInAutoMapForm(destStation) == false) continue;

                    Parameter param = ((Parameter)genObj.Parameters[GlobalData.Constants.GPC]);
                    bool flag = false;
                    List<GenericObject> tempGenObjList;
                    // The dictionary is keyed by AutoMapItem objects, so the group is found by
                    // scanning for a key whose ProtocolType equals the display text.
                    foreach (KeyValuePair<AutoMapItem, List<GenericObject>> keyVal in autoMapItemDict)
                    {
                        if (keyVal.Key.ProtocolType == param.CellValue)
                        {
                            flag = true;
                            keyVal.Value.Add(genObj);
                            break;
                        }
                    }
                    if (flag == false)
                    {
                        tempGenObjList = new List<GenericObject>();
                        tempGenObjList.Add(genObj);
                        // The first row of each GPC text creates the group key, using that row's
                        // BasicType. Later rows with the same text only join the list.
                        AutoMapItem autoMapItem = new AutoMapItem(param.CellValue, ((Row)genObj).BasicType);
                        autoMapItemDict.Add(autoMapItem, tempGenObjList);
                    }
                }
            }
            return autoMapItemDict;
        }
         
        /// <summary>
        /// This function returns all the combobox values based on the combobox index. The combobox index is 
        /// based on the rowCollIndexTable
        /// </summary>
        /// <returns>Dictionary, the combobox column index as the key and the list of combobox as the value</returns>
        public override Dictionary<int, System.Collections.ArrayList> GetAllComboBoxValues()
        {
            // The keys are fixed worksheet column numbers (4, 1, 2, 6, 8, 11, 12, 14), not
            // rowColIndexTable values. Each value lists the combo choices for that column.
            Dictionary<int, System.Collections.ArrayList> retList = new Dictionary<int, System.Collections.ArrayList>();
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

            /// Worksheet rows GPC valueList 
            retList.Add(4, DLMSMasterRowDataType.GetRowDataTypeList());

            /// Worksheet rows IC valueList
            arrayList.Clear();
            arrayList.Add(new GlobalData.ComboBoxRange("Data", "1"));
            arrayList.Add(new GlobalData.ComboBoxRange("Register", "3"));
            arrayList.Add(new GlobalData.ComboBoxRange("Extended Register", "4"));
            arrayList.Add(new GlobalData.ComboBoxRange("Demand Register ", "5"));
            arrayList.Add(new GlobalData.ComboBoxRange("Profile", "7"));
            arrayList.Add(new GlobalData.ComboBoxRange("Clock", "8"));
            retList.Add(1, arrayList);

            /// Worksheet rows ID valueList
            arrayList = new System.Collections.ArrayList();
            // Several labels share one stored value, e.g. "Value(Attribute-2)",
            // "Buffer(Attribute-2)" and "Time(Attribute-2)" all store "2".
            arrayList.Add(new GlobalData.ComboBoxRange("Value(Attribute-2)", "2"));
            arrayList.Add(new GlobalData.ComboBoxRange("Reset(Method-1)", "4"));
            arrayList.Add(new GlobalData.ComboBoxRange("Status(Attribute-4)", "4"));
            arrayList.Add(new GlobalData.ComboBoxRange("CaptureTime(Attribute-5)", "5"));
            arrayList.Add(new GlobalData.ComboBoxRange("Current average value(Attribute-2)", "2"));
            arrayList.Add(new GlobalData.ComboBoxRange("Last average value(Attribute-3)", "3"));
            arrayList.Add(new GlobalData.ComboBoxRange("Period(Attribute-8)", "8"));
            arrayList.Add(new GlobalData.ComboBoxRange("CaptureTime(Attribute-6)", "6"));
            arrayList.Add(new GlobalData.ComboBoxRange("Number of periods(Attribute-9)", "9"));
            arrayList.Add(new GlobalData.ComboBoxRange("Next period(Method-2)", "11"));
            arrayList.Add(new GlobalData.ComboBoxRange("Status(Attribute-5)", "5"));
            arrayList.Add(new GlobalData.ComboBoxRange("Buffer(Attribute-2)", "2"));
            arrayList.Add(new GlobalData.ComboBoxRange("Time(Attribute-2)", "2"));
            arrayList.Add(new GlobalData.ComboBoxRange("Time zone(Attribute-3)", "3"));
            arrayList.Add(new GlobalData.ComboBoxRange("Day Light Deviation(Attribute-7)", "7"));
            arrayList.Add(new GlobalData.ComboBoxRange("Clock Base(Attribute-9)", "9"));
            arrayList.Add(new GlobalData.ComboBoxRange("Day Light Enabled(Attribute-8)", "8"));
            arrayList.Add(new GlobalData.ComboBoxRange("Adjust to quarter(Method-1)", "10"));
            arrayList.Add(new GlobalData.ComboBoxRange("Adjust to measuring period(Method-2)", "11"));
            arrayList.Add(new GlobalData.ComboBoxRange("Adjust to minute(Method-3)", "12"));
            arrayList.Add(new GlobalData.ComboBoxRange("Adjust to present time(Method-4)", "13"));
            arrayList.Add(new GlobalData.ComboBoxRange("Preset adjusting time(Method-5)", "14"));
            arrayList.Add(new GlobalData.ComboBoxRange("Shift time(Method-6)", "15"));
            retList.Add(2, arrayList);

            arrayList = new System.Collections.ArrayList();
            arrayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            arrayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            retList.Add(6, arrayList);

            arrayList = new System.Collections.ArrayList();
            arrayList.Add(new GlobalData.ComboBoxRange("Historic", "1"));
            arrayList.Add(new GlobalData.ComboBoxRange("Instantaneous", "0"));
            retList.Add(8, arrayList);

            arrayList = new System.Collections.ArrayList();
            arrayList.Add(new GlobalData.ComboBoxRange("No", "0"));
            arrayList.Add(new GlobalData.ComboBoxRange("Yes", "1"));
            retList.Add(11, arrayList);

            /// Worksheet rows PROFCAT valueList
            arrayList = new System.Collections.ArrayList();
            arrayList.Add(new GlobalData.ComboBoxRange("NA", "0"));
            arrayList.Add(new GlobalData.ComboBoxRange("Event Profile", "1"));
            arrayList.Add(new GlobalData.ComboBoxRange("Scaler Profile", "2"));
            retList.Add(12, arrayList);

            arrayList = new System.Collections.ArrayList();
            arrayList.Add(new GlobalData.ComboBoxRange("No", "0"));
            arrayList.Add(new GlobalData.ComboBoxRange("Yes", "1"));
            retList.Add(14, arrayList);

            return retList;
        }

        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            // Compares each row only against rows earlier in enumeration order, so every pair is
            // checked once. Like the other overload, it throws on a clash and otherwise returns
            // false.
            bool isOverlapping = false;
            Dictionary<int, Row> previousList = new Dictionary<int, Row>();

            /// Generic for addresses
            foreach (KeyValuePair<int, Row> outERow in listObject)
            {
                /// Check all the member variables are equal
                cntAnlogType = cntDigitalType = cntStringType = 0;
                foreach (KeyValuePair<int, Row> inERow in previousList)
                {
                    // Null entries and a row repeated under another key are skipped.
                    if (inERow.Value == null || inERow.Value == outERow.Value) continue;
                    if (((Parameter)Parameters[Constants.APPCNTXT]).XmlInnerText == "1")
                    {
                        if (((Parameter)inERow.Value.Parameters[Constants.OBIS]).XmlInnerText == ((Parameter)outERow.Value.Parameters[Constants.OBIS]).XmlInnerText
                        && ((Parameter)inERow.Value.Parameters[Constants.ID]).XmlInnerText == ((Parameter)outERow.Value.Parameters[Constants.ID]).XmlInnerText
                        && checkBasicTypeForOverLapCondition(inERow.Value, outERow.Value))
                        {
                            isOverlapping = true;
                        }

                    }
                    else if (((Parameter)Parameters[Constants.APPCNTXT]).XmlInnerText == "2")
                    {
                        if (((Parameter)inERow.Value.Parameters[Constants.Base]).XmlInnerText == ((Parameter)outERow.Value.Parameters[Constants.Base]).XmlInnerText
                        && ((Parameter)inERow.Value.Parameters[Constants.ID]).XmlInnerText == ((Parameter)outERow.Value.Parameters[Constants.ID]).XmlInnerText
                        && checkBasicTypeForOverLapCondition(inERow.Value, outERow.Value))
                        {
                            isOverlapping = true;
                        }
                    }

                    if (isOverlapping)
                    {
                        // The message names the later row's key, then the earlier one: rows keyed
                        // 3 and then 7 that clash give "7,3".
                        throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + outERow.Key + "," + inERow.Key);
                    }

                }
                // The row joins the compared set only after its own checks, so it is never
                // compared with itself.
                previousList.Add(outERow.Key, outERow.Value);
            }            

            return false;
        }

        public override System.Collections.ArrayList UpdateParametersOfSameRow(List<Row> excelRows, System.Collections.ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            System.Collections.ArrayList retList = new System.Collections.ArrayList();
            // The out list is the same object as excelRows, so removals below also shrink the
            // caller's excelRows.
            excelRowsToUpdate = excelRows;
                        
            /// Generic for addresses
            foreach (Row mRow in mappedRows)
            {
                // Every mapped row must carry OBIS, Base, ID and GPC parameters. Both OBIS and
                // Base are read because the context decides which one is compared.
                string mAttr1 = ((Parameter)mRow.Parameters[Constants.OBIS]).XmlInnerText;
                string mAttr2 = ((Parameter)mRow.Parameters[Constants.Base]).XmlInnerText;
                string mAttr3 = ((Parameter)mRow.Parameters[Constants.ID]).XmlInnerText;
                foreach (Row excelRow in excelRows)
                {
                    // Candidate rows must share the mapped row's stored GPC before their addresses
                    // are compared.
                    if (((Parameter)excelRow.Parameters[Constants.GPC]).XmlInnerText == ((Parameter)mRow.Parameters[Constants.GPC]).XmlInnerText)
                    {
                        string eAttr1 = ((Parameter)excelRow.Parameters[Constants.OBIS]).XmlInnerText;
                        string eAttr2 = ((Parameter)excelRow.Parameters[Constants.Base]).XmlInnerText;
                        string eAttr3 = ((Parameter)excelRow.Parameters[Constants.ID]).XmlInnerText;

                        // In the SN context (2), Base and ID must match; in the LN context (1),
                        // OBIS and ID must match. The mapped row then takes the IC and read
                        // interval from the worksheet row.
                        if ((GetApplicationContextValue() == 2 && mAttr2 == eAttr2 && mAttr3 == eAttr3) ||
                            (GetApplicationContextValue() == 1 && mAttr1 == eAttr1 && mAttr3 == eAttr3))
                        {
                            ((Parameter)mRow.Parameters[Constants.IC]).XmlInnerText = ((Parameter)excelRow.Parameters[Constants.IC]).XmlInnerText;
                            ((Parameter)mRow.Parameters[Constants.IC]).CellValue = ((Parameter)mRow.Parameters[Constants.IC]).GetDisplayValue(((Parameter)mRow.Parameters[Constants.IC]).XmlInnerText);
                            ((Parameter)mRow.Parameters[Constants.READINTERVAL]).CellValue = ((Parameter)mRow.Parameters[Constants.READINTERVAL]).XmlInnerText =
                                                                                                ((Parameter)excelRow.Parameters[Constants.READINTERVAL]).XmlInnerText;
                            retList.Add(mRow);
                            // The loop breaks right after Remove. Continuing to enumerate the
                            // modified list would throw InvalidOperationException, and each mapped
                            // row takes only its first match.
                            excelRowsToUpdate.Remove(excelRow);
                            break;
                        }
                    }
                }
            }
            return retList;
        }

        public string setSPOProfileCategory(Row SPORow)
        {
            // Defaults to "0" unless a child row that points at this SPO has PCAT "1".
            string blockProfile = "0";

            /// check whether the SPO has any block profile category
            foreach (GenericObject gen in ChildList)
            {
                if (gen is Row)
                {
                    // A child points at the SPO when its SPO stored value equals the SPO row's
                    // OBIS. The first such child with PCAT "1" is enough to stop the search.
                    if (((Parameter)gen.Parameters[Constants.SPO]).XmlInnerText == ((Parameter)SPORow.Parameters[Constants.OBIS]).XmlInnerText)
                    {
                        if (((Parameter)gen.Parameters[Constants.PCAT]).XmlInnerText == "1")
                        {
                            blockProfile = "1";
                            break;
                        }
                    }
                }
            }
            /// changing the SPO profile category
            Parameter param = (Parameter)SPORow.Parameters[Constants.PCAT];
            List<Parameter> tempList = new List<Parameter>();
            // The category is applied through the row's own ModifyParameter in MODIFY mode, so
            // that row's rules run. The list of changed parameters is discarded, and the chosen
            // value is returned.
            SPORow.ModifyParameter(param, blockProfile, out tempList, UpdateType.MODIFY);
            return blockProfile;
        }
    }
}
