/*
 * Builds the editable parameter set for one converter model and applies edits to it. The
 * constructor sets the converter type, builds the element key, attaches the object to its parent
 * and then calls InitializeParameters. InitializeParameters lets the base class create the common
 * parameters, overwrites a few of them with fixed hardware values, and then appends file-storage
 * settings and a block of IEEE 1588 settings. Each appended parameter takes its grid row and XML
 * position from the inherited rowcolIndex and xmlIndex counters. ModifyParameter is the edit path:
 * it rejects fixed fields, validates names and location, and adjusts dependent parameters, listing
 * them in changedParamList. It stores the new value only after every check has passed.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Converter variant whose defaults and edit rules are fixed in code: 12 serial ports, 2
    /// Ethernet ports, a choice of four local storage directories, and a set of IEEE 1588
    /// parameters that nothing in this class enables.
    /// </summary>
    class SYNC3000S12R2 : Converter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public SYNC3000S12R2(GenericObject parent, string deviceID)
        {
            // Set first because the key, the display name lookup and InitializeParameters all read
            // converterType.
            converterType = ConverterList.SYNC3000S12R2;
            // The key combines the element type, this converter type and the caller's deviceID, so
            // two converters of this model are told apart only by deviceID.
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // Registers this object in the parent's child list; a null parent makes this line
            // throw before any parameters exist.
            Parent.ChildList.Add(this);
            // The display name is looked up by the converter type's string form in the global
            // model variant map.
            this.displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            // Name is assigned only after the parameters are built, and ModifyParameter refreshes
            // it again when the converter name changes.
            this.Name = this.GetDisplayName();
        }

        /// <summary>
        /// Overriding InitializeParameter Method Implementation
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call must come first: the loop below only rewrites entries the base
            // created, and the Add calls further down would throw on a key the base had already
            // added.
            base.InitializeParameters();
            var param = new Parameter();
            string strValue = string.Empty;
            // Walks every entry and overwrites only the six keys matched below; any other base
            // entry keeps its base value.
            foreach (System.Collections.DictionaryEntry pair in Parameters)
            {
                param = pair.Value as Parameter;
                if (pair.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name goes into both the shown cell and the XML text so
                    // the two start out equal.
                    param.CellValue = param.XmlInnerText = strValue = GetDefaultDeviceName();
                }
                else if (pair.Key.ToString() == CONVERTER_MODEL)
                {
                    // Unlike the other fixed values, the cell shows model text while the XML text
                    // holds a separate code.
                    param.CellValue = "SYNC3000-S12R2";
                    param.XmlInnerText = "41";
                }
                else if (pair.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = strValue = "12";
                }
                else if (pair.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    // This value also feeds GetGatewayInterfaces below, which builds the interface
                    // choices for the IEEE 1588 interface list.
                    param.CellValue = param.XmlInnerText = strValue = "2";
                }
                else if (pair.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = strValue = "3";
                }
                else if (pair.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    // Fixed protocol log file size value; ModifyParameter refuses edits to the
                    // port counts and disturbance records but has no branch blocking this key.
                    param.CellValue = param.XmlInnerText = strValue = "3072";
                }
            }

            // Maximum storage size defaults to 3500 with range 5 to 4000, the DOM Flash limits,
            // because the directory parameter below defaults to DOM Flash; ModifyParameter swaps
            // this range when the directory changes.
            param = new Parameter();
            param.CellValue = "3500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(5, 4000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // Visible parameters take the next grid row and the next XML position. For example, if
            // both counters were 10 here, this parameter gets row 10 and XML index 10, and the
            // directory parameter gets 11 and 11.
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum File Storage Size (MB)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "3500";
            param.XmlNodeName = CONVERTER_MAXFILESIZE;
            param.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, param);

            // Each option pairs a display label with the path stored in XML; these four paths are
            // exactly the strings ModifyParameter compares against to pick the file size range.
            param = new Parameter();
            param.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
			param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Local File Directory";
            param.XmlIndex = xmlIndex++;
            // The XML default is the DOM Flash path, matching the 4000 maximum set on the file
            // size parameter above.
            param.XmlInnerText = "/media/domflash/FileHandler";
            param.XmlNodeName = CONVERTER_LOCALFILEDIR;
            param.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, param);

            // Heading row: it is disabled, flagged as a heading, and has an empty XML node name.
            // It still consumes one grid row and one XML index.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingIEEE1588Parameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowcolIndex++;
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = string.Empty;
            param.Key = CONVERTOR_IEEE1588Heading;
            Parameters.Add(CONVERTOR_IEEE1588Heading, param);

            // Parameters given RowColIndex -1, like this one, do not advance the row counter but
            // still consume an XML index. The XML order therefore counts every appended parameter,
            // while the row order counts only some of them.
            param = new Parameter();
            param.CellValue = "Slave";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Master"));
            param.DisplayList.Add(new ComboBoxRange("Slave"));
            param.DisplayList.Add(new ComboBoxRange("Master-Slave"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = -1;
            param.HeaderText = "Mode of Operation";
            param.XmlIndex = xmlIndex++;
            // For these IEEE 1588 entries the XML text is seeded from the cell value, so the
            // display text and the stored value start identical.
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_MODEOFOPER;
            param.Key = CONVERTOR_MODEOFOPER;
            Parameters.Add(CONVERTOR_MODEOFOPER, param);

            param = new Parameter();
            param.CellValue = "eth0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Interface choices come from GatewayNames, given this model's type and the Ethernet
            // port parameter that the loop above set to 2; that parameter must exist in the base
            // set.
            string[] availableGWInf = GatewayNames.GetGatewayInterfaces(converterType.ToString(), Parameters[CONVERTER_ETHERNET_PORTS] as Parameter);
            foreach (string interfaceName in availableGWInf)
            {
                // eth4 and eth5 are dropped even if the gateway list returns them.
                if ((interfaceName != "eth4") && (interfaceName != "eth5"))
                    param.DisplayList.Add(new ComboBoxRange(interfaceName));
            }
            // These three names are always appended after the filtered interfaces, whatever the
            // gateway list returned.
            string[] bondNames = new string[] { "bond0", "hsr0", "prp0" };
            foreach (string interfaceName in bondNames)
            {
                param.DisplayList.Add(new ComboBoxRange(interfaceName));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "IEEE I588 Interface";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPINTERFACE;
            param.Key = CONVERTOR_PTPINTERFACE;
            Parameters.Add(CONVERTOR_PTPINTERFACE, param);

            // Default 0 within -43200 to 43200; the second UTC Offset parameter further down
            // copies its starting value from this one.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-43200, 43200));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "UTC Offset";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTAIOFFSET;
            param.Key = CONVERTOR_PTPTAIOFFSET;
            Parameters.Add(CONVERTOR_PTPTAIOFFSET, param);

            // Interval default 10, accepted range 1 to 1440 as given by its TextBoxRange.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 1440));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "IEEE 1588 Time Sync interval(sec)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPINTERVAL;
            param.Key = CONVERTOR_PTPINTERVAL;
            Parameters.Add(CONVERTOR_PTPINTERVAL, param);

            // The preset choices are lowercase strings that differ from the Master/Slave labels
            // used for Mode of Operation above.
            param = new Parameter();
            param.CellValue = "slaveonly";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("slaveonly"));
            param.DisplayList.Add(new ComboBoxRange("masterslave"));
            param.DisplayList.Add(new ComboBoxRange("masteronly"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Preset";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPPreset;
            param.Key = CONVERTOR_PTPPreset;
            Parameters.Add(CONVERTOR_PTPPreset, param);

            // Transport and the IP settings that follow take visible grid rows but, like the rest
            // of this block, start disabled.
            param = new Parameter();
            param.CellValue = "ethernet";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ethernet"));
            param.DisplayList.Add(new ComboBoxRange("ipv4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Transport";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTransport;
            param.Key = CONVERTOR_PTPTransport;
            Parameters.Add(CONVERTOR_PTPTransport, param);

            param = new Parameter();
            param.CellValue = "hybrid";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("hybrid"));
            param.DisplayList.Add(new ComboBoxRange("multicast"));
            param.DisplayList.Add(new ComboBoxRange("unicast"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = rowcolIndex++;
            param.HeaderText = "IP Mode";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPIPMode;
            param.Key = CONVERTOR_PTPIPMode;
            Parameters.Add(CONVERTOR_PTPIPMode, param);

            // The IP address control carries no range entry; its default is the all-zero address
            // 0.0.0.0.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Unicast Address";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPUnicastAddrs;
            param.Key = CONVERTOR_PTPUnicastAddrs;
            Parameters.Add(CONVERTOR_PTPUnicastAddrs, param);

            // Default delay mechanism is P2P, the second of the two options.
            param = new Parameter();
            param.CellValue = "P2P";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("E2E"));
            param.DisplayList.Add(new ComboBoxRange("P2P"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Delay Mechanism";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPDelayMech;
            param.Key = CONVERTOR_PTPDelayMech;
            Parameters.Add(CONVERTOR_PTPDelayMech, param);

            // Domain default 0 within 0 to 127.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 127));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Domain";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPDomain;
            param.Key = CONVERTOR_PTPDomain;
            Parameters.Add(CONVERTOR_PTPDomain, param);

            param = new Parameter();
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Slave Only Mode Enable ";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPSlaveOnly;
            param.Key = CONVERTOR_PTPSlaveOnly;
            Parameters.Add(CONVERTOR_PTPSlaveOnly, param);

            // Inbound and outbound latency each take 0 to 65535 with default 0.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Inbound latency";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPInBoundLat;
            param.Key = CONVERTOR_PTPInBoundLat;
            Parameters.Add(CONVERTOR_PTPInBoundLat, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Outbound latency";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPOutBoundLat;
            param.Key = CONVERTOR_PTPOutBoundLat;
            Parameters.Add(CONVERTOR_PTPOutBoundLat, param);

            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Always Respect UTC Offset";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPAlwaysRespUtcOff;
            param.Key = CONVERTOR_PTPAlwaysRespUtcOff;
            Parameters.Add(CONVERTOR_PTPAlwaysRespUtcOff, param);

            // Announce interval accepts -1 to 7, while the sync and delay-request intervals below
            // accept -7 to 7.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-1, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Log Announce Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPLogAnnounceIntr;
            param.Key = CONVERTOR_PTPLogAnnounceIntr;
            Parameters.Add(CONVERTOR_PTPLogAnnounceIntr, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Log Sync Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPLogSyncInter;
            param.Key = CONVERTOR_PTPLogSyncInter;
            Parameters.Add(CONVERTOR_PTPLogSyncInter, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Initial Log Delay Request Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPInitialLogDelayReqIntr;
            param.Key = CONVERTOR_PTPInitialLogDelayReqIntr;
            Parameters.Add(CONVERTOR_PTPInitialLogDelayReqIntr, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Log Delay Request Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPLogDelayReqIntr;
            param.Key = CONVERTOR_PTPLogDelayReqIntr;
            Parameters.Add(CONVERTOR_PTPLogDelayReqIntr, param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Log Peer Delay Request Interval";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPLogPeerDelayReqIntr;
            param.Key = CONVERTOR_PTPLogPeerDelayReqIntr;
            Parameters.Add(CONVERTOR_PTPLogPeerDelayReqIntr, param);

            // Foreign record capacity is limited to 5 through 10 and defaults to its lower bound.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(5, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Foreign Record Capacity";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPForeignRecordCapacity;
            param.Key = CONVERTOR_PTPForeignRecordCapacity;
            Parameters.Add(CONVERTOR_PTPForeignRecordCapacity, param);

            // Default 28768 within 0 to 65535, stored unchanged as XML text.
            param = new Parameter();
            param.CellValue = "28768";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "PTP Allan Variance";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPAllanVariance;
            param.Key = CONVERTOR_PTPAllanVariance;
            Parameters.Add(CONVERTOR_PTPAllanVariance, param);

            // Default ACC_UNKNOWN is the last entry in the list; the XML text is the chosen option
            // text itself.
            param = new Parameter();
            param.CellValue = "ACC_UNKNOWN";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ACC_25NS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_100NS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_250NS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_1US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_2.5US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_10US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_25US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_100US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_250US"));
            param.DisplayList.Add(new ComboBoxRange("ACC_1MS "));
            param.DisplayList.Add(new ComboBoxRange("ACC_2.5MS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_10MS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_25MS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_100MS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_250MS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_1S "));
            param.DisplayList.Add(new ComboBoxRange("ACC_10S"));
            param.DisplayList.Add(new ComboBoxRange("ACC_10SPLUS"));
            param.DisplayList.Add(new ComboBoxRange("ACC_UNKNOWN"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "PTP Clock Accuracy";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPClockAccuracy;
            param.Key = CONVERTOR_PTPClockAccuracy;
            Parameters.Add(CONVERTOR_PTPClockAccuracy, param);

            // Second parameter labelled UTC Offset, under its own key. Its value is copied from
            // the first one once, at build time, and ModifyParameter has no branch that keeps the
            // two in step afterwards.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-43200, 43200));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "UTC Offset";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = CONVERTOR_PTPUTCOffset;
            param.Key = CONVERTOR_PTPUTCOffset;
            // Depends on the UTC Offset parameter added earlier in this method; reordering the two
            // would leave sourceParam null and throw on the next line.
            var sourceParam = Parameters[CONVERTOR_PTPTAIOFFSET] as Parameter;
            param.CellValue = sourceParam.CellValue;
            param.XmlInnerText = sourceParam.CellValue;
            Parameters.Add(CONVERTOR_PTPUTCOffset, param);

            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "UTC Offset Valid";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPUTCOffsetValid;
            param.Key = CONVERTOR_PTPUTCOffsetValid;
            Parameters.Add(CONVERTOR_PTPUTCOffsetValid, param);

            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Time Traceable";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTimeTraceable;
            param.Key = CONVERTOR_PTPTimeTraceable;
            Parameters.Add(CONVERTOR_PTPTimeTraceable, param);

            param = new Parameter();
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "Frequency Traceable";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPFrequencyTraceable;
            param.Key = CONVERTOR_PTPFrequencyTraceable;
            Parameters.Add(CONVERTOR_PTPFrequencyTraceable, param);

            // Timescale defaults to ARB, the second of its two options.
            param = new Parameter();
            param.CellValue = "ARB";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("PTP"));
            param.DisplayList.Add(new ComboBoxRange("ARB"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "PTP Timescale";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTimescale;
            param.Key = CONVERTOR_PTPTimescale;
            Parameters.Add(CONVERTOR_PTPTimescale, param);

            // Time source defaults to INTERNAL_OSCILLATOR, the last of its eight options.
            param = new Parameter();
            param.CellValue = "INTERNAL_OSCILLATOR";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ATOMIC_CLOCK"));
            param.DisplayList.Add(new ComboBoxRange("GPS"));
            param.DisplayList.Add(new ComboBoxRange("TERRESTRIAL_RADIO"));
            param.DisplayList.Add(new ComboBoxRange("PTP"));
            param.DisplayList.Add(new ComboBoxRange("NTP"));
            param.DisplayList.Add(new ComboBoxRange("HAND_SET"));
            param.DisplayList.Add(new ComboBoxRange("OTHER"));
            param.DisplayList.Add(new ComboBoxRange("INTERNAL_OSCILLATOR"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
			param.RowColIndex = -1;
            param.HeaderText = "PTP Timesource";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTimesource;
            param.Key = CONVERTOR_PTPTimesource;
            Parameters.Add(CONVERTOR_PTPTimesource, param);

            // VLAN tag value accepts 0 to 65534 and takes a visible row.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "VLAN Tagvalue";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPVLANTagvalue;
            param.Key = CONVERTOR_PTPVLANTagvalue;
            Parameters.Add(CONVERTOR_PTPVLANTagvalue, param);

            // Maximum offset default 3600, accepted range 0 to 999999999.
            param = new Parameter();
            param.CellValue = "3600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 999999999));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum Offset";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPMaximumOffset;
            param.Key = CONVERTOR_PTPMaximumOffset;
            Parameters.Add(CONVERTOR_PTPMaximumOffset, param);
			
			// First sync wait time default 10 within 0 to 65534; it takes no grid row.
			param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = -1;
            param.HeaderText = "First SYNC Wait Time(Sec)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPFirstSYNCWaitTime;
            param.Key = CONVERTOR_PTPFirstSYNCWaitTime;
            Parameters.Add(CONVERTOR_PTPFirstSYNCWaitTime, param);
			
			// Last parameter appended, so it takes the highest XML index this method assigns.
			param = new Parameter();
            param.CellValue = "300";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Time valid interval(Sec)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_PTPTimevalidinterval;
            param.Key = CONVERTOR_PTPTimevalidinterval;
            Parameters.Add(CONVERTOR_PTPTimevalidinterval, param);
        }

        /// <summary>
        /// Modify parameter
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Assigned before any early return so the out list is never null. It holds only
            // dependent parameters this call changed; the edited parameter itself is never added.
            changedParamList = new List<Parameter>();
            // Fixed hardware fields are refused: the method returns false and leaves both the
            // parameter and the list untouched.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // Name validation runs in every mode; its second argument is false only when mode
                // is LOAD.
                if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD))
                    return false;
            }
            // Each local is assigned only inside the branch that uses it.
            Parameter mFileSizeParam, dataLogParam, dataLogIntParam, sdbEDbStsPrm;
            string strVal;

            // A directory change rewrites the file size range. Outside LOAD it also resets the
            // size: DOM Flash 5 to 4000 with 3500, SD card 5 to 20000 with 1000, hard drive 5 to
            // 100000 with 60000, inbuilt flash 5 to 400 with 200.
            if (param.Key == CONVERTER_LOCALFILEDIR)
            {
                mFileSizeParam = Parameters[CONVERTER_MAXFILESIZE] as Parameter;
                if (newXmlValue == "/media/domflash/FileHandler")
                {
                    mFileSizeParam.DisplayList.Clear();
                    mFileSizeParam.DisplayList.Add(new TextBoxRange(5, 4000));
                    // During LOAD only the range is replaced, so a size read from file is kept
                    // even when it lies outside the new range.
                    if (mode != UpdateType.LOAD)
                        mFileSizeParam.CellValue = mFileSizeParam.XmlInnerText = strVal = "3500";
                }
                else if (newXmlValue == "/media/sdcard/FileHandler")
                {
                    mFileSizeParam.DisplayList.Clear();
                    mFileSizeParam.DisplayList.Add(new TextBoxRange(5, 20000));
                    if (mode != UpdateType.LOAD)
                        mFileSizeParam.CellValue = mFileSizeParam.XmlInnerText = strVal = "1000";
                }
                else if (newXmlValue == "/media/harddrive/FileHandler")
                {
                    mFileSizeParam.DisplayList.Clear();
                    mFileSizeParam.DisplayList.Add(new TextBoxRange(5, 100000));
                    if (mode != UpdateType.LOAD)
                        mFileSizeParam.CellValue = mFileSizeParam.XmlInnerText = strVal = "60000";
                }
                else if (newXmlValue == "/home/lite/out/FileHandler")
                {
                    mFileSizeParam.DisplayList.Clear();
                    mFileSizeParam.DisplayList.Add(new TextBoxRange(5, 400));
                    if (mode != UpdateType.LOAD)
                        mFileSizeParam.CellValue = mFileSizeParam.XmlInnerText = strVal = "200";
                }
                // Added even when the path matches none of the four, in which case the size
                // parameter is unchanged but still reported.
                changedParamList.Add(mFileSizeParam);
            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // The location code is checked together with the current location name text, name
                // first. For example, name AB and new code 12 are validated as AB12.
                if (!ValidateLocNameCode((Parameters[CONVERTER_LOCNAME] as Parameter).XmlInnerText + newXmlValue, mode != UpdateType.LOAD))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Mirror of the code check, still name first: new name AB with stored code 12 is
                // validated as AB12.
                if (!ValidateLocNameCode(newXmlValue + (Parameters[CONVERTER_LOCCODE] as Parameter).XmlInnerText, mode != UpdateType.LOAD))
                    return false;
            }
            // These data log updates run in every mode, including LOAD, and change the dependent
            // parameters before the new value itself is stored.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                dataLogParam = Parameters[CONVERTOR_DATA_LOG_TYPE] as Parameter;
                dataLogIntParam = Parameters[CONVERTOR_DATA_LOG_INTERVAL] as Parameter;
                // Disabling instant logging locks both dependents and resets them to Periodic,
                // stored as 1, with interval 900.
                if (newXmlValue == "0")
                {
                    dataLogParam.IsCellEnabled = dataLogIntParam.IsCellEnabled = false;
                    dataLogParam.CellValue = "Periodic";
                    dataLogParam.XmlInnerText = "1";
                    dataLogIntParam.CellValue = dataLogIntParam.XmlInnerText = strVal = "900";
                }
                else
                {
                    dataLogParam.IsCellEnabled = true;
                    // XML 1 is the value stored for Periodic, so the interval stays editable only
                    // while the log type is periodic; any other type resets the interval to 900.
                    if (dataLogParam.XmlInnerText == "1")
                    {
                        dataLogIntParam.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogIntParam.IsCellEnabled = false;
                        dataLogIntParam.CellValue = dataLogIntParam.XmlInnerText = strVal = "900";
                    }
                }
                changedParamList.Add(dataLogParam);
                changedParamList.Add(dataLogIntParam);
            }
            // The same rule applied when the log type itself changes: 1 enables the interval, any
            // other value locks it and resets it to 900.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                dataLogIntParam = Parameters[CONVERTOR_DATA_LOG_INTERVAL] as Parameter;
                if (newXmlValue == "1")
                {
                    dataLogIntParam.IsCellEnabled = true;
                }
                else
                {
                    dataLogIntParam.IsCellEnabled = false;
                    dataLogIntParam.CellValue = dataLogIntParam.XmlInnerText = strVal = "900";
                }
                changedParamList.Add(dataLogIntParam);
            }
            if (param.Key == CONVERTER_DBMONEN)
            {
                // When this monitoring flag is not 1, the dependent status parameter is locked and
                // reset to XML 0 shown as Disable; when it is 1, the status is unlocked without
                // changing its value.
                sdbEDbStsPrm = Parameters[CONVERTER_SDBEDB] as Parameter;
                if (newXmlValue == "1")
                {
                    sdbEDbStsPrm.IsCellEnabled = true;
                }
                else
                {
                    sdbEDbStsPrm.IsCellEnabled = false;
                    sdbEDbStsPrm.XmlInnerText = "0";
                    sdbEDbStsPrm.CellValue = "Disable";
                }
                changedParamList.Add(sdbEDbStsPrm);
            }
            // Reached only if no check above returned false. The shown cell value is derived from
            // the new XML value through the parameter's own GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Changing the converter name recomputes Name so it matches the new name parameter.
            if (param.Key == CONVERTER_NAME)
            {
                // Update New Name
                this.Name = this.GetDisplayName();
            }
            // True means the new value was stored; the caller should also refresh the parameters
            // in changedParamList.
            return true;
        }
    }
}
