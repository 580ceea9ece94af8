/*
 * Models one RP570 slave station as a node in a configuration tree. The constructor attaches the
 * node to its parent, fills a key-to-grid-row table, and then builds the link-layer parameters
 * from that table. Each parameter carries a shown cell value, an XML value, a grid row and an XML
 * position. ModifyParameter stores later edits. IsRowOverlapped checks a child mapping row's
 * address or bit range against every sibling row and throws on a clash. CanMap decides, from the
 * source row's parent type and basic type, whether that row may be mapped into this station.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Data.SQLite;
using log4net;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class RP570SlaveStation : Station
    {
        private const string HeadingLinkLayer = "Link Layer";
        private const string HeadingUnsolicitedResponseConfig = "Unsolicited Response Config";
        private const string HeadingDefaultVariations = "Default Variations";
        private const string HeadingEventConfiguration = "Event Configuration";

        /// <summary>
        /// Maps each parameter key to its grid row. The link-layer keys get consecutive rows 0 to
        /// 11 in the order they are added. The table is filled once by InitRowColIndexTable and
        /// read only while InitializeParameters builds the parameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

         public RP570SlaveStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("RP570_Slave");
            ProtocolName = ProtocolList.getProtocolName("RP570_Slave");

            // The new key reuses the device id taken from the parent's key, so this station is
            // keyed under the same device as its parent.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The station adds itself to the parent's child list during construction, so creating
            // it is enough to attach it. Constructing a second station for the same parent adds a
            // second child.
            parent.ChildList.Add(this);

            // This must run before InitializeParameters, because every parameter reads its
            // RowColIndex from rowColIndexTable. If the order were reversed, the table would still
            // be null when the first lookup runs.
            InitRowColIndexTable();

            InitializeParameters();
        }

       

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            //'Link Layer
            int row = 0;
            // Each key takes the current row and then increments it: RTUADDRESS gets 0, VSCI gets
            // 1, and so on up to STOUT at 11. Reordering these lines moves the parameters to
            // different grid rows.
            rowColIndexTable.Add("RTUADDRESS", row++);
            rowColIndexTable.Add("VSCI", row++);
            rowColIndexTable.Add("SCID", row++);
            rowColIndexTable.Add("SCIA", row++);
            rowColIndexTable.Add("IDSQS", row++);
            rowColIndexTable.Add("IDMQS", row++);
            rowColIndexTable.Add("AVSQS", row++);
            rowColIndexTable.Add("AVMQS", row++);
            rowColIndexTable.Add("ERMIQS", row++);
            rowColIndexTable.Add("MREQ", row++);
            rowColIndexTable.Add("CMDTOUT", row++);
            rowColIndexTable.Add("STOUT", row++);

            // NODENO and NSTATE both get -1 instead of a distinct row like the link-layer keys.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }

        public override void InitializeParameters()
        {
            Parameter parameter;
            // colIndex starts at 0 and node starts at 1, and both advance once per parameter. The
            // nth parameter therefore gets XmlIndex n-1 and XML node name "Pn", for example
            // RTUADDRESS gets 2 and "P3". Inserting a parameter shifts the index and name of every
            // parameter after it.
            int colIndex = 0;
            int node = 1;

            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node Number";
            // The node number is kept only in the XML text, taken from StationNo. Its cell is
            // empty and cannot be edited.
            parameter.XmlInnerText = StationNo.ToString();
            parameter.XmlAttributes.Add("Type", "NODENO");
            // XmlIndex and RowColIndex follow different orders: NODENO is XML position 0 but grid
            // row -1, while RTUADDRESS is XML position 2 but grid row 0.
            parameter.RowColIndex = rowColIndexTable["NODENO"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "NODENO";
            this.Parameters.Add("NODENO", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "NSTATE");
            parameter.RowColIndex = rowColIndexTable["NSTATE"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "NSTATE";
            this.Parameters.Add("NSTATE", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // For text boxes, the first DisplayList entry holds the accepted numeric range.
            // IsRowOverlapped and checkForValueExceeding read a row's range from DisplayList[0]
            // the same way.
            parameter.DisplayList.Add(new TextBoxRange(1,255));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "RTU Address (1 – 255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "RTUADDRESS");
            parameter.RowColIndex = rowColIndexTable["RTUADDRESS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "RTUADDRESS";
            this.Parameters.Add("RTUADDRESS", parameter);

            parameter = new Parameter();
            // For combo boxes, CellValue holds the shown text and XmlInnerText holds the stored
            // code. The default text and code must be a matching ComboBoxRange pair, here
            // "Disable" with "0".
            parameter.CellValue = "Disable";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Validate SCI on Restart";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "VSCI");
            parameter.RowColIndex = rowColIndexTable["VSCI"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "VSCI";
            this.Parameters.Add("VSCI", parameter);

            parameter = new Parameter();
            // The shown default "IDM" matches the stored code "1" set below. IDS stores "2".
            parameter.CellValue = "IDM";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("IDM", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("IDS", "2"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "SCI Digitall Function Type";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "SCID");
            parameter.RowColIndex = rowColIndexTable["SCID"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "SCID";
            this.Parameters.Add("SCID", parameter);

            parameter = new Parameter();
            // The analog function codes continue the numbering from the digital ones: AVM stores
            // "3" and AVS stores "4".
            parameter.CellValue = "AVM";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("AVM", "3"));
            parameter.DisplayList.Add(new ComboBoxRange("AVS", "4"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "SCI Analog Function Type";
            parameter.XmlInnerText = "3";
            parameter.XmlAttributes.Add("Type", "SCIA");
            parameter.RowColIndex = rowColIndexTable["SCIA"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "SCIA";
            this.Parameters.Add("SCIA", parameter);

            parameter = new Parameter();
            // For the plain text-box parameters, the XML text is copied from the default cell
            // value, so both start as the same string.
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "IDS Queue Size (0 – 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "IDSQS");
            parameter.RowColIndex = rowColIndexTable["IDSQS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "IDSQS";
            this.Parameters.Add("IDSQS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "IDM Queue Size (0 – 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "IDMQS");
            parameter.RowColIndex = rowColIndexTable["IDMQS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "IDMQS";
            this.Parameters.Add("IDMQS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "AVS Queue Size (0 – 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "AVSQS");
            parameter.RowColIndex = rowColIndexTable["AVSQS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "AVSQS";
            this.Parameters.Add("AVSQS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "AVM Queue Size (0 – 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "AVMQS");
            parameter.RowColIndex = rowColIndexTable["AVMQS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "AVMQS";
            this.Parameters.Add("AVMQS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "ERMI Queue Size (0 – 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "ERMIQS");
            parameter.RowColIndex = rowColIndexTable["ERMIQS"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "ERMIQS";
            this.Parameters.Add("ERMIQS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "10";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Unlike the queue sizes, which accept 0, this lower bound is 1.
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Max Read From Event Queue";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "MREQ");
            parameter.RowColIndex = rowColIndexTable["MREQ"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "MREQ";
            this.Parameters.Add("MREQ", parameter);

            parameter = new Parameter();
            parameter.CellValue = "10";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Both timeouts accept 0 to 4294967 seconds, matching the range shown in their
            // headers.
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Command Timeout (0 – 4294967 sec)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "CMDTOUT");
            parameter.RowColIndex = rowColIndexTable["CMDTOUT"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "CMDTOUT";
            this.Parameters.Add("CMDTOUT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "10";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Select Timeout  (0 – 4294967 sec)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "STOUT");
            parameter.RowColIndex = rowColIndexTable["STOUT"];
            parameter.XmlIndex = colIndex++;
            parameter.XmlNodeName = "P" + node++;
            parameter.Key = "STOUT";
            this.Parameters.Add("STOUT", parameter);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,UpdateType mode)
        {
            // Edits are accepted without a range check and always report success. No dependent
            // parameter changes, so the returned list is empty. The shown cell text is derived
            // from the new XML value through GetDisplayValue, for example "1" for VSCI becomes
            // "Enable".
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // An overlap is reported by throwing, not by returning true. overlapWith is set just
            // before the throw, and the method returns false only when no sibling clashes.
            overlapWith = null;

            Parameter beType = (Parameter)row.Parameters["DTYPE"];
            Parameter blkAdds = (Parameter)row.Parameters["BLKADDS"];
            Parameter startBit = (Parameter)row.Parameters["STARTBIT"];
            Parameter nPoints = (Parameter)row.Parameters["NPOINTS"];
            Parameter stopBit = (Parameter)row.Parameters["STOPBIT"];

            // The allowed address range for the block address is taken from the row's BLKADDS
            // parameter, from its first DisplayList entry.
            TextBoxRange range = (TextBoxRange)blkAdds.DisplayList[0];

            Int64 start = Convert.ToInt64(blkAdds.XmlInnerText);
            Int64 stop = -1;
            Int64 enc_start = -1;
            Int64 enc_stop = -1;

            // An indication row occupies a single address, so stop equals start. Before that, its
            // bit span inside the address is checked by checkForValueExceeding.
            if (beType.XmlInnerText == "Single Indication" || beType.XmlInnerText == "Double Indication")
            {
                checkForValueExceeding(row);
                stop = start + 1 - 1;
            }
            else
            {
                // Any other data type covers NPOINTS consecutive addresses. For example, BLKADDS
                // 10 with NPOINTS 5 gives addresses 10 to 14.
                stop = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            // A block whose last address passes the upper bound of the range is rejected before
            // any sibling is compared.
            if (stop > range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + start + " - " + stop + " " + Resource.exceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
            }

            foreach (GenericObject item in this.ChildList)
            {
                // Only sibling rows are compared. Non-row children and the row itself are skipped.
                if (!(item is Row) || item == row)
                    continue;

                if ((((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Commands" && ((Parameter)row.Parameters["DTYPE"]).XmlInnerText == "Single Commands")
                 || (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Analog Commands" && ((Parameter)row.Parameters["DTYPE"]).XmlInnerText == "Analog Commands")
                 || (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Analog Commands" && ((Parameter)row.Parameters["DTYPE"]).XmlInnerText == "Single Commands")
                 || (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Commands" && ((Parameter)row.Parameters["DTYPE"]).XmlInnerText == "Analog Commands"))
                {
                    // Single Commands and Analog Commands share one address space in every
                    // combination. Both sides use the address span BLKADDS to BLKADDS+NPOINTS-1.
                    start = Convert.ToInt64(blkAdds.XmlInnerText);
                    stop = start + Convert.ToInt64(nPoints.XmlInnerText) - 1;
                    enc_start = Convert.ToInt64(((Parameter)item.Parameters["BLKADDS"]).XmlInnerText);
                    enc_stop = enc_start + Convert.ToInt64(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) - 1;
                }
                else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Indication" && beType.XmlInnerText == "Single Indication")
                {
                    // Two Single Indication rows can only clash when they use the same block
                    // address. In that case their bit spans are compared, STARTBIT to
                    // STARTBIT+NPOINTS-1.
                    if (blkAdds.XmlInnerText == ((Parameter)item.Parameters["BLKADDS"]).XmlInnerText)
                    {
                        start = Convert.ToInt32(startBit.XmlInnerText);
                        stop = start + Convert.ToInt32(nPoints.XmlInnerText) - 1;
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["STARTBIT"]).XmlInnerText);
                        enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    }
                }
                else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Double Indication" && beType.XmlInnerText == "Double Indication")
                {
                    if (blkAdds.XmlInnerText == ((Parameter)item.Parameters["BLKADDS"]).XmlInnerText)
                    {
                        start = Convert.ToInt32(startBit.XmlInnerText);
                        // Each double indication point takes two bits, so STARTBIT 3 with NPOINTS
                        // 2 covers bits 3 to 6.
                        stop = start + Convert.ToInt32(nPoints.XmlInnerText) * 2 - 1;
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["STARTBIT"]).XmlInnerText);
                        enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) * 2 - 1;
                    }
                }
                else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Analog Input" && beType.XmlInnerText == "Analog Input")
                {
                    // Analog Input rows are compared by address span, regardless of the bit
                    // fields.
                    start = Convert.ToInt32(blkAdds.XmlInnerText);
                    stop = start + Convert.ToInt32(nPoints.XmlInnerText) - 1;
                    enc_start = Convert.ToInt64(((Parameter)item.Parameters["BLKADDS"]).XmlInnerText);
                    enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) - 1;
                }
                else if (((((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Indication" || ((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Double Indication" )
                           && beType.XmlInnerText == "Analog Input")
                          || (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Analog Input"
                           && (beType.XmlInnerText == "Single Indication" || beType.XmlInnerText == "Double Indication" )))
                {
                    // When an indication row meets an Analog Input row, the indication counts as
                    // its one block address and the analog row as its full address span. So
                    // indication address 12 clashes with analog addresses 10 to 14.
                    if (beType.XmlInnerText == "Single Indication" || beType.XmlInnerText == "Double Indication")
                    {
                        start = Convert.ToInt32(blkAdds.XmlInnerText);
                        stop = start + 1 - 1;
                    }
                    else if (beType.XmlInnerText == "Analog Input")
                    {
                        start = Convert.ToInt32(blkAdds.XmlInnerText);
                        stop = start + Convert.ToInt32(nPoints.XmlInnerText) - 1;
                    }

                    if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Indication" || ((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Double Indication")
                    {
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["BLKADDS"]).XmlInnerText);
                        enc_stop = enc_start + 1 - 1;
                    }
                    else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Analog Input")
                    {
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["BLKADDS"]).XmlInnerText);
                        enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    }
                }
                else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Single Indication" && beType.XmlInnerText == "Double Indication")
                {
                    // For mixed single and double indications in the same block, each side uses
                    // its own bit width: one bit per single point and two bits per double point.
                    if (blkAdds.XmlInnerText == ((Parameter)item.Parameters["BLKADDS"]).XmlInnerText)
                    {
                        start = Convert.ToInt32(startBit.XmlInnerText);
                        stop = start + Convert.ToInt32(nPoints.XmlInnerText) * 2 - 1;
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["STARTBIT"]).XmlInnerText);
                        enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    }
                }
                else if (((Parameter)item.Parameters["DTYPE"]).XmlInnerText == "Double Indication" && beType.XmlInnerText == "Single Indication" )
                {
                    if (blkAdds.XmlInnerText == ((Parameter)item.Parameters["BLKADDS"]).XmlInnerText)
                    {
                        start = Convert.ToInt32(startBit.XmlInnerText);
                        stop = start + Convert.ToInt32(nPoints.XmlInnerText) - 1;
                        enc_start = Convert.ToInt64(((Parameter)item.Parameters["STARTBIT"]).XmlInnerText);
                        enc_stop = enc_start + Convert.ToInt32(((Parameter)item.Parameters["NPOINTS"]).XmlInnerText) * 2 - 1;
                    }
                }

                // These four tests detect any intersection of the closed ranges start..stop and
                // enc_start..enc_stop. For example, 10..14 and 14..20 overlap at 14, while 10..14
                // and 15..20 do not.
                if ((start >= enc_start && start <= enc_stop)
                    || (stop >= enc_start && stop <= enc_stop)
                    || (enc_start >= start && enc_start <= stop)
                    || (enc_stop >= start && enc_stop <= stop))
                {
                    {
                        overlapWith = (Row)item;
                        // The message depends on which side is a profile row. One message is for a
                        // profile row clashing with a mapping, one for a mapping clashing with a
                        // profile, and a general one for everything else.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + Name + " " + item.Name + " " + Resource.mapping);
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + item.Name + " " + Resource.of + " " + Name + " " + ProtocolName + ".");
                        }
                        else
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }
                    }
                }
            }
            return false;
        }

        public override bool CanMap(Row mapFromRowObj)
        {
            // The count stays 0 unless a case below finds at least one RP570 slave row data type
            // for the source row, so any unmatched parent type or basic type means the row cannot
            // be mapped.
            int count = 0;
            BasicTypes basicType = mapFromRowObj.BasicType;
            // A row from a master station is matched by its own basic type.
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                count = RP570SlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }

            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                // A row from another slave station is matched with its direction reversed: a
                // digital output is looked up as a digital input, and an analog output as an
                // analog input. Any other basic type keeps the count at 0.
                if (basicType == BasicTypes.DIGITAL_OUTPUT)
                {
                    count = RP570SlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (basicType == BasicTypes.ANALOG_OUTPUT)
                {
                    count = RP570SlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client)
            {
                // Among clients, only a parent whose protocol name is "SNTP Peer" is considered,
                // and it is matched by its own basic type.
                if (mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
                {
                    count = RP570SlaveRowDataType.GetRowDataTypeList(basicType).Count;
                }
            }
            
            return count > 0 ? true : false;
        }

        /// <summary>
        /// Throws when an indication row's bits would pass bit 16 of its address. Non-numeric
        /// NPOINTS or STARTBIT text makes the conversion throw instead.
        /// </summary>
        private void checkForValueExceeding(Row row)
        {
            Parameter beType = (Parameter)row.Parameters["DTYPE"];
            Parameter nPoints = (Parameter)row.Parameters["NPOINTS"];
            Parameter startBit = (Parameter)row.Parameters["STARTBIT"];

            TextBoxRange range = (TextBoxRange)startBit.DisplayList[0];

            if (beType.XmlInnerText == "Single Indication")
            {
                // The last used bit is STARTBIT+NPOINTS-1. For example, STARTBIT 10 with NPOINTS 8
                // gives 17, which is rejected, while NPOINTS 7 gives 16, which passes.
                int stop = Convert.ToInt32(nPoints.XmlInnerText) + Convert.ToInt32(startBit.XmlInnerText) - 1;
                if (stop > 16)
                {
                    throw new Exception(Resource.theselectedbitindexexceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
                }
            }
            else if (beType.XmlInnerText == "Double Indication")
            {
                // Double indications use two bits per point. STARTBIT 1 with NPOINTS 8 ends at bit
                // 16 and passes, while NPOINTS 9 ends at bit 18 and is rejected.
                int stop = Convert.ToInt32(nPoints.XmlInnerText) * 2 + Convert.ToInt32(startBit.XmlInnerText) - 1;
                if (stop > 16)
                {
                    // The message shows the STARTBIT range from its DisplayList, while the test
                    // itself compares against the fixed limit of 16.
                    throw new Exception(Resource.theselectedbitindexexceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
                }
            }
        }
    }
}
