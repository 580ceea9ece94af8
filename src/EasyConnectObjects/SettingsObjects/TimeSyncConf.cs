/*
 * Builds one device's time-synchronization settings as a set of grid parameters and keeps them
 * consistent while the user edits them. The constructor reads the converter type from the
 * Converter ancestor. It then numbers the grid rows that type gets and creates every parameter
 * with its default, value range and stored form. ModifyParameter is the edit hook: changing the
 * sync source resets and enables or disables the IRIG-B and IEEE 1588 groups, and resets clock
 * sync on slave stations under the same converter. Transport and IP mode gate the unicast address,
 * and every edit ends by storing the new value together with its display text.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// Settings element of type TimeSync whose Parameters collection always receives the same 42
    /// entries. The converter type changes only the RowColIndex values and the contents of the
    /// sync-source and interface combo lists, never which keys exist.
    /// </summary>
    public class TimeSyncConf : GenericObject
    {
        /// <summary>
        /// Maps every parameter key to the row position that InitializeParameters copies into
        /// RowColIndex. Keys that take no position from the counter are stored as -1.
        /// InitRowColIndexTable fills it once, and this must happen before any parameter looks
        /// itself up.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Holds NULL only until the constructor copies the Converter ancestor's type into it. Both
        /// the row table and the sync-source list test it through the Support functions, so it must
        /// be set before either is built.
        /// </summary>
        GlobalData.ConverterList converterType = GlobalData.ConverterList.NULL;
        /// <summary>
        /// The constructor's order matters: key and parent first, then converterType, then the row
        /// table, then the parameters. Each step reads what the one before it set.
        /// </summary>
        public TimeSyncConf(GenericObject parent)
        {
            ElementType = GlobalData.ElementType.TimeSync;
            // The element key combines the TimeSync element type with the parent's device ID. Each
            // device therefore gets one key for its time-sync settings, which depends only on the
            // device ID and not on the parent's full key.
            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, deviceID);
            Parent = parent;
            // Requires GetParent to return a Converter. If it returns a different type the cast
            // throws, and if it returns null the field read throws. Either way the object would be
            // left half built after Parameters.Add to nothing.
            converterType = ((Converter)GetParent(GlobalData.ElementType.Converter)).converterType;

            // The object is added to the parent's child list before its row table and parameters
            // exist. Anything that walks ChildList during the two calls below would see it with an
            // empty Parameters collection.
            Parent.ChildList.Add(this);
            Name = "Time Synchronization";
            // Must run before InitializeParameters, because every parameter there reads
            // RowColIndexTable[param.Key]. The Dictionary indexer throws KeyNotFoundException when
            // a key is missing.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Gives consecutive row numbers, starting at 0, to the keys that take a position, and -1
        /// to the rest. With both IRIG-B and IEEE 1588 supported, the counter runs from TIMESYNC=0
        /// to time_valid_interval=16. With neither supported, only the first three keys get 0, 1
        /// and 2.
        /// </summary>
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // Only entries written with i++ advance the counter. Because -1 entries skip it, the
            // numbered rows stay contiguous whichever blocks are enabled.
            int i = 0;
            RowColIndexTable.Add("TIMESYNC", i++);
            RowColIndexTable.Add("GENERALCLOCKVLDPRD", i++);
            RowColIndexTable.Add("TIMEQLTYMODFCTN", i++);
            // With IRIG-B support, IRIGBHeading gets 3 and IRIGSTD through IRIGTIMELOCAL get 4 to
            // 7. The counter then stands at 8 for the IEEE 1588 block.
            if (GenericFunctions.SupportIRIGB(converterType))
            {
                RowColIndexTable.Add("IRIGBHeading", i++);              
                // IRIGTIMESYNC gets -1 even when IRIG-B is supported, so it never takes a numbered
                // row. ModifyParameter still sets and returns it.
                RowColIndexTable.Add("IRIGTIMESYNC", -1);
                RowColIndexTable.Add("IRIGSTD", i++);
                RowColIndexTable.Add("IRIGFORMAT", i++);
                RowColIndexTable.Add("IRIGUPDATEINT", i++);
                RowColIndexTable.Add("IRIGTIMELOCAL", i++);
            }
            else
            {
                // The else branch adds the same six keys, all with -1. Every key therefore exists
                // for any converter type, which the unconditional lookups in InitializeParameters
                // depend on.
                RowColIndexTable.Add("IRIGBHeading", -1);
                RowColIndexTable.Add("IRIGTIMESYNC", -1);
                RowColIndexTable.Add("IRIGSTD", -1);
                RowColIndexTable.Add("IRIGFORMAT", -1);
                RowColIndexTable.Add("IRIGUPDATEINT", -1);
                RowColIndexTable.Add("IRIGTIMELOCAL", -1);
            }
            // The IEEE 1588 block is numbered from wherever the IRIG-B block left the counter.
            // Without IRIG-B support, IEEE1588Heading gets 3 instead of 8.
            if (GenericFunctions.SupportIEEE1588(converterType))
            {
                // With both blocks supported, the IEEE 1588 numbered keys are: IEEE1588Heading 8,
                // PTPINTERFACE 9, transport 10, ip_mode 11, unicast_address 12, delay_mechanism
                // 13, vlag_tagvalue 14, max_offset 15 and time_valid_interval 16.
                RowColIndexTable.Add("IEEE1588Heading", i++);
                // MODEOFOPER, PTPTAIOFFSET, PTPINTERVAL, preset and the long run of protocol
                // fields below all get -1 even when IEEE 1588 is supported.
                RowColIndexTable.Add("MODEOFOPER", -1);
                RowColIndexTable.Add("PTPINTERFACE", i++);                  
                RowColIndexTable.Add("PTPTAIOFFSET", -1);
                RowColIndexTable.Add("PTPINTERVAL", -1);
                RowColIndexTable.Add("preset", -1);
                RowColIndexTable.Add("transport", i++);                  
                RowColIndexTable.Add("ip_mode", i++);                   
                RowColIndexTable.Add("unicast_address", i++);           
                RowColIndexTable.Add("delay_mechanism", i++);
                RowColIndexTable.Add("domain", -1);
                RowColIndexTable.Add("slave_only", -1);
                RowColIndexTable.Add("inbound_latency", -1);
                RowColIndexTable.Add("outbound_latency", -1);
                RowColIndexTable.Add("always_respect_utc_offset", -1);
                RowColIndexTable.Add("log_announce_interval", -1);
                RowColIndexTable.Add("log_sync_interval", -1);
                RowColIndexTable.Add("log_delayreq_interval_initial", -1);
                RowColIndexTable.Add("log_delayreq_interval", -1);
                RowColIndexTable.Add("log_peer_delayreq_interval", -1);
                RowColIndexTable.Add("foreignrecord_capacity", -1);
                RowColIndexTable.Add("ptp_allan_variance", -1);
                RowColIndexTable.Add("ptp_clock_accuracy", -1);
                RowColIndexTable.Add("utc_offset", -1);
                RowColIndexTable.Add("utc_offset_valid", -1);
                RowColIndexTable.Add("time_traceable", -1);
                RowColIndexTable.Add("frequency_traceable", -1);
                RowColIndexTable.Add("ptp_timescale", -1);
                RowColIndexTable.Add("ptp_timesource", -1);                 
                // The numbered entries resume after the -1 run and continue from the value the
                // counter had after delay_mechanism.
                RowColIndexTable.Add("vlag_tagvalue", i++);                
                RowColIndexTable.Add("max_offset", i++);                   
                RowColIndexTable.Add("max_syn_wait_time", -1);
                RowColIndexTable.Add("time_valid_interval", i++);            
            }
            else
            {
                // These mirror the supported branch key for key, so both branches produce the same
                // 33 IEEE 1588 keys. Adding a key to one branch and not the other makes
                // InitializeParameters throw for converters that take the other branch.
                RowColIndexTable.Add("IEEE1588Heading", -1);
                RowColIndexTable.Add("MODEOFOPER", -1);
                RowColIndexTable.Add("PTPINTERFACE", -1);
                RowColIndexTable.Add("PTPTAIOFFSET", -1);
                RowColIndexTable.Add("PTPINTERVAL", -1);
                RowColIndexTable.Add("preset", -1);
                RowColIndexTable.Add("transport", -1);
                RowColIndexTable.Add("ip_mode", -1);
                RowColIndexTable.Add("unicast_address", -1);
                RowColIndexTable.Add("delay_mechanism", -1);
                RowColIndexTable.Add("domain", -1);
                RowColIndexTable.Add("slave_only", -1);
                RowColIndexTable.Add("inbound_latency", -1);
                RowColIndexTable.Add("outbound_latency", -1);
                RowColIndexTable.Add("always_respect_utc_offset", -1);
                RowColIndexTable.Add("log_announce_interval", -1);
                RowColIndexTable.Add("log_sync_interval", -1);
                RowColIndexTable.Add("log_delayreq_interval_initial", -1);
                RowColIndexTable.Add("log_delayreq_interval", -1);
                RowColIndexTable.Add("log_peer_delayreq_interval", -1);
                RowColIndexTable.Add("foreignrecord_capacity", -1);
                RowColIndexTable.Add("ptp_allan_variance", -1);
                RowColIndexTable.Add("ptp_clock_accuracy", -1);
                RowColIndexTable.Add("utc_offset", -1);
                RowColIndexTable.Add("utc_offset_valid", -1);
                RowColIndexTable.Add("time_traceable", -1);
                RowColIndexTable.Add("frequency_traceable", -1);
                RowColIndexTable.Add("ptp_timescale", -1);
                RowColIndexTable.Add("ptp_timesource", -1);
                RowColIndexTable.Add("vlag_tagvalue", -1);                 
                RowColIndexTable.Add("max_offset", -1);                   
                RowColIndexTable.Add("max_syn_wait_time", -1);
                RowColIndexTable.Add("time_valid_interval", -1);  
            }
        }
        /// <summary>
        /// Creates all 42 parameters in a fixed order and adds each to Parameters under its Key.
        /// Parameters.Add throws on a key that already exists, so this can only fill an empty
        /// collection once. Each entry gets a default display value (CellValue), a stored value
        /// (XmlInnerText), a control type, a range or choice list, an enabled flag, its row from
        /// RowColIndexTable and the next XmlIndex.
        /// </summary>
        public override void  InitializeParameters()
        {
            // XmlIndex numbers parameters in creation order, 0 to 41, regardless of converter
            // support. Unlike RowColIndex, it never skips. For example, IRIGTIMESYNC is 4,
            // PTPINTERFACE is 11, utc_offset is 32 and time_valid_interval is 41.
            int XmlIndex = 0;
            int XmlCurrentChildIndex = 0;           
            
            // The sync-source selector. Its stored codes are "0" for All, "1" for IRIG B, "2" for
            // IEEE 1588, "4" for NTP/SNTP and "8" for Telemetry Protocol. ModifyParameter branches
            // on exactly these strings.
            Parameter param = new Parameter();
            param.Key = "TIMESYNC";
            param.CellValue = "All";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All", "0"));
            // IRIG B and IEEE 1588 enter the choice list only when the converter supports them.
            // The stored codes of the other entries stay the same either way, so "4" always means
            // NTP/SNTP.
            if (GenericFunctions.SupportIRIGB(converterType))
            {
                param.DisplayList.Add(new ComboBoxRange("IRIG B", "1"));
            }
            if (GenericFunctions.SupportIEEE1588(converterType))
            {
                param.DisplayList.Add(new ComboBoxRange("IEEE 1588", "2"));
            }
            param.DisplayList.Add(new ComboBoxRange("NTP/SNTP", "4"));
            param.DisplayList.Add(new ComboBoxRange("Telemetry Protocol", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // Every lookup below uses the indexer. A key missing from InitRowColIndexTable throws
            // here, but a key stored as -1 is accepted.
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Time Sync Source";
            param.XmlIndex = XmlIndex++;            
            // The stored value "0" pairs with the display value "All", which is the first entry's
            // code.
            param.XmlInnerText = "0";           
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GENERALCLOCKVLDPRD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 0 to 71581, with "0" as the default display and stored value.
            param.DisplayList.Add(new TextBoxRange(0, 71581));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            // This header text appears in the grid for the clock-valid-period row.
            param.HeaderText = "Clock Valid Period (1 – 71581 min)";
            param.XmlIndex = XmlIndex++; 
            param.XmlInnerText = "0";       
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMEQLTYMODFCTN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Append Device Time Quality";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = "0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //IRIG-B
            param = new Parameter();
            // A heading row that carries only a title. It is disabled, marked IsHeading, and has
            // an empty XmlNodeName and empty values, so it has no stored content of its own.
            param.Key = "IRIGBHeading";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "IRIG B Parameters";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            // Headings still consume an XmlIndex, so the IRIG entries after it start at 4 rather
            // than 3.
            param.XmlIndex = XmlIndex++;            
            param.XmlNodeName = string.Empty;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            // IRIGTIMESYNC is never enabled or disabled by the sync-source logic except in the
            // else branch of ModifyParameter. ModifyParameter writes its value "Enable"/"1" or
            // "Disable"/"0" according to the chosen source.
            param.Key = "IRIGTIMESYNC";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The choices list Enable before Disable, but the default is Disable with stored value
            // "0".
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IRIG Time synchronization";
            param.XmlIndex = XmlIndex++;           
            param.XmlNodeName = param.Key;
            param.XmlInnerText = "0";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IRIGSTD";
            param.CellValue = "B";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The only choice stores the same text it shows, "B". That is why XmlInnerText can be
            // copied straight from CellValue.
            param.DisplayList.Add(new ComboBoxRange("B", "B"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IRIG standard";
            param.XmlIndex = XmlIndex++;           
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IRIGFORMAT";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The only format choice. Its display text differs from its stored value "C37", so the
            // two cannot be copied from each other.
            param.DisplayList.Add(new ComboBoxRange("B000 (with IEEE C37.118 CF extensions)", "C37"));
            // The default display is taken from the first choice's displayText rather than
            // repeated as a literal.
            param.CellValue = ((ComboBoxRange)param.DisplayList[0]).displayText;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IRIG format";
            param.XmlIndex = XmlIndex++;            
            // The stored value is derived from the display text through GetXmlValue instead of a
            // literal, which keeps the pair tied to the single list entry.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IRIGUPDATEINT";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 1 to 1440 minutes, with a default of 10. ModifyParameter restores 10
            // whenever IRIG-B is deselected.
            param.DisplayList.Add(new TextBoxRange(1, 1440));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IRIG Time Sync interval(min)";
            param.XmlIndex = XmlIndex++;            
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IRIGTIMELOCAL";
            param.CellValue = "Local";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Local is stored as "1" and UTC as "0". The literal "1" below must therefore stay in
            // step with the default CellValue "Local".
            param.DisplayList.Add(new ComboBoxRange("Local", "1"));
            param.DisplayList.Add(new ComboBoxRange("UTC", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IRIG Time offset";
            param.XmlIndex = XmlIndex++;           
            param.XmlInnerText = "1";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            //IEEE 1588
            param = new Parameter();
            param.Key = "IEEE1588Heading";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = "IEEE 1588 Parameters";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;        
            param.XmlNodeName = string.Empty;
            // The heading is added under a literal key that equals param.Key, so lookups by either
            // name reach it.
            Parameters.Add("IEEE1588Heading", param);

            param = new Parameter();
            param.Key = "MODEOFOPER";
            param.CellValue = "Slave";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Single-argument ComboBoxRange entries are used here and below where the stored value
            // is written as the display text itself. XmlInnerText is copied from CellValue in each
            // such case.
            param.DisplayList.Add(new ComboBoxRange("Master"));
            param.DisplayList.Add(new ComboBoxRange("Slave"));
            param.DisplayList.Add(new ComboBoxRange("Master-Slave"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Mode of Operation";
            param.XmlIndex = XmlIndex++;            
            param.XmlInnerText = param.CellValue;           
            param.XmlNodeName = "MODEOFOPER";
            Parameters.Add("MODEOFOPER", param);

            param = new Parameter();
            param.Key = "PTPINTERFACE";
            // The default "eth0" is set directly. It does not depend on whether the gateway list
            // below contains that name.
            param.CellValue = "eth0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Interface names come from GatewayNames using the converter type's enum name and
            // whatever Parameters holds under "Eport" at this point. This element does not create
            // an "Eport" entry itself.
            string[] gwNames = GatewayNames.GetGatewayInterfaces(converterType.ToString(), (Parameter)Parameters["Eport"]);
            foreach (string name in gwNames)
            {            
                // eth4 and eth5 are left out of the choices even when the gateway list returns
                // them.
                if (name == "eth4" || name == "eth5")
                    continue;
                param.DisplayList.Add(new ComboBoxRange(name));            
            }

            // These six bond, HSR and PRP interface names are always appended after the gateway
            // interfaces, in this order.
            string[] hsrNames = { "bond0", "bond1", "hsr0", "hsr1", "prp0", "prp1" };
            foreach (string name in hsrNames)
            {
                param.DisplayList.Add(new ComboBoxRange(name));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IEEE I588 Interface";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PTPTAIOFFSET";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range of -43200 to 43200 is plus or minus 12 hours counted in seconds (12 × 3600
            // = 43200).
            param.DisplayList.Add(new TextBoxRange(-43200, 43200));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "UTC Offset";
            param.XmlIndex = XmlIndex++;         
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "PTPINTERVAL";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 1 to 1440, with a default of 10.
            param.DisplayList.Add(new TextBoxRange(1, 1440));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IEEE 1588 Time Sync interval(sec)";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // The preset defaults to "slaveonly". Both ModifyParameter branches that leave IEEE
            // 1588 restore this value.
            param.Key = "preset";
            param.CellValue = "slaveonly";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("slaveonly"));
            param.DisplayList.Add(new ComboBoxRange("masterslave"));
            param.DisplayList.Add(new ComboBoxRange("masteronly"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Preset";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // Transport gates ip_mode. When ModifyParameter receives "ethernet" for this key, it
            // disables ip_mode and forces it back to "hybrid".
            param.Key = "transport";
            param.CellValue = "ethernet";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ethernet"));
            param.DisplayList.Add(new ComboBoxRange("ipv4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Transport";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // Starts disabled, and the sync-source handler keeps it disabled even when IEEE 1588
            // is chosen. Only a transport change other than "ethernet" enables it.
            param.Key = "ip_mode";
            param.CellValue = "hybrid";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("hybrid"));
            param.DisplayList.Add(new ComboBoxRange("multicast"));
            param.DisplayList.Add(new ComboBoxRange("unicast"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "IP Mode";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "unicast_address";
            param.CellValue = "0.0.0.0";
            // The unicast address is enabled only after ip_mode is set to "unicast".
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Unicast Address";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "delay_mechanism";
            // The default is P2P, and both ModifyParameter branches that leave IEEE 1588 reset it
            // to this value.
            param.CellValue = "P2P";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("E2E"));
            param.DisplayList.Add(new ComboBoxRange("P2P"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Delay Mechanism";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "domain";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 0 to 127, with a default of 0.
            param.DisplayList.Add(new TextBoxRange(0, 127));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Domain";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "slave_only";
            param.CellValue = "Yes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Slave Only Mode Enable ";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "inbound_latency";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Inbound latency";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "outbound_latency";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Outbound latency";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "always_respect_utc_offset";
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Always Respect UTC Offset";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "log_announce_interval";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows -1 to 7 with a default of 1. The other log interval fields below allow -7 to
            // 7.
            param.DisplayList.Add(new TextBoxRange(-1, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Log Announce Interval";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "log_sync_interval";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Log Sync Interval";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "log_delayreq_interval_initial";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Initial Log Delay Request Interval";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "log_delayreq_interval";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Log Delay Request Interval";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "log_peer_delayreq_interval";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(-7, 7));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Log Peer Delay Request Interval";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "foreignrecord_capacity";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 5 to 10. The default 5 sits at the lower bound.
            param.DisplayList.Add(new TextBoxRange(5, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Foreign Record Capacity";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ptp_allan_variance";
            // The default 28768 lies inside the 0 to 65535 range and is restored by the reset
            // branches of ModifyParameter.
            param.CellValue = "28768";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "PTP Allan Variance";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ptp_clock_accuracy";
            // The default is the last entry of the accuracy list.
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
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "PTP Clock Accuracy";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "utc_offset";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Computes to -43200 through 43200, the same limits PTPTAIOFFSET uses, written as 12 ×
            // 60 × 60.
            param.DisplayList.Add(new TextBoxRange(-1 * 12 * 60 * 60, 1 * 12 * 60 * 60));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "UTC Offset";
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = "utc_offset";
            // utc_offset starts with PTPTAIOFFSET's values, "0" at construction. This is why
            // PTPTAIOFFSET must be created earlier in this method. Later edits to PTPTAIOFFSET are
            // not copied here.
            Parameter offsetParam = (Parameter)Parameters["PTPTAIOFFSET"];
            param.CellValue = offsetParam.CellValue;
            param.XmlInnerText = offsetParam.CellValue;
            // Added under the literal "utc_offset", which matches param.Key.
            Parameters.Add("utc_offset", param);

            param = new Parameter();
            param.Key = "utc_offset_valid";
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "UTC Offset Valid";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "time_traceable";
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Time Traceable";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "frequency_traceable";
            param.CellValue = "No";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes"));
            param.DisplayList.Add(new ComboBoxRange("No"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Frequency Traceable";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ptp_timescale";
            param.CellValue = "ARB";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("PTP"));
            param.DisplayList.Add(new ComboBoxRange("ARB"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "PTP Timescale";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ptp_timesource";
            // The default is the last of the eight time-source choices.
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
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "PTP Timesource";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "vlag_tagvalue";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 0 to 65534, with a default of 0.
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "VLAN Tagvalue";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "max_offset";
            param.CellValue = "3600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allows 0 to 999999999, with a default of 3600.
            param.DisplayList.Add(new TextBoxRange(0, 999999999));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Maximum Offset";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "max_syn_wait_time";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "First SYNC Wait Time(Sec)";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "time_valid_interval";
            param.CellValue = "300";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Time valid interval(Sec)";
            param.XmlIndex = XmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
        }
        /// <summary>
        /// Handles an edit of one parameter and reports every other parameter it touched through
        /// changedParamList. Keys TIMESYNC, transport and ip_mode drive dependent fields. All keys
        /// then pass through the restart notice check and the final store of the new value. It
        /// always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Starts empty on every call. For keys other than TIMESYNC, transport and ip_mode it
            // is returned empty.
            changedParamList = new List<Parameter>();
           

            // Changing the sync source rewrites the IRIG-B and IEEE 1588 groups and then reaches
            // into slave stations under the same converter.
            if (param.Key == "TIMESYNC")
            {
                // All dependent parameters are fetched up front with casts from Parameters.
                // InitializeParameters creates every one of these keys, so none is missing for any
                // converter type.
                Parameter IRIGTIMESYNC = (Parameter)Parameters["IRIGTIMESYNC"];
                Parameter IRIGSTD = (Parameter)Parameters["IRIGSTD"];
                Parameter IRIGFORMAT = (Parameter)Parameters["IRIGFORMAT"];
                Parameter IRIGUPDATEINT = (Parameter)Parameters["IRIGUPDATEINT"];
                Parameter IRIGTIMELOCAL = (Parameter)Parameters["IRIGTIMELOCAL"];

                Parameter MODEOFOPER = (Parameter)Parameters["MODEOFOPER"];
                Parameter PTPINTERVAL = (Parameter)Parameters["PTPINTERVAL"];
                Parameter PTPINTERFACE = (Parameter)Parameters["PTPINTERFACE"];
                Parameter PTPTAIOFFSET = (Parameter)Parameters["PTPTAIOFFSET"];

                Parameter preset = (Parameter)Parameters["preset"];
                Parameter ip_mode = (Parameter)Parameters["ip_mode"];
                Parameter unicast_address = (Parameter)Parameters["unicast_address"];
                Parameter delay_mechanism = (Parameter)Parameters["delay_mechanism"];
                Parameter domain = (Parameter)Parameters["domain"];
                Parameter slave_only = (Parameter)Parameters["slave_only"];
                Parameter inbound_latency = (Parameter)Parameters["inbound_latency"];
                Parameter outbound_latency = (Parameter)Parameters["outbound_latency"];
                Parameter always_respect_utc_offset = (Parameter)Parameters["always_respect_utc_offset"];
                Parameter log_announce_interval = (Parameter)Parameters["log_announce_interval"];
                Parameter log_sync_interval = (Parameter)Parameters["log_sync_interval"];
                Parameter log_delayreq_interval_initial = (Parameter)Parameters["log_delayreq_interval_initial"];
                Parameter log_delayreq_interval = (Parameter)Parameters["log_delayreq_interval"];
                Parameter log_peer_delayreq_interval = (Parameter)Parameters["log_peer_delayreq_interval"];
                Parameter foreignrecord_capacity = (Parameter)Parameters["foreignrecord_capacity"];
                Parameter ptp_allan_variance = (Parameter)Parameters["ptp_allan_variance"];
                Parameter ptp_clock_accuracy = (Parameter)Parameters["ptp_clock_accuracy"];
                Parameter utc_offset_valid = (Parameter)Parameters["utc_offset_valid"];
                Parameter time_traceable = (Parameter)Parameters["time_traceable"];
                Parameter frequency_traceable = (Parameter)Parameters["frequency_traceable"];
                Parameter ptp_timescale = (Parameter)Parameters["ptp_timescale"];
                Parameter ptp_timesource = (Parameter)Parameters["ptp_timesource"];
                Parameter vlag_tagvalue = (Parameter)Parameters["vlag_tagvalue"];
                Parameter max_offset = (Parameter)Parameters["max_offset"];
                Parameter max_syn_wait_time = (Parameter)Parameters["max_syn_wait_time"];
                Parameter time_valid_interval = (Parameter)Parameters["time_valid_interval"];
                Parameter transport = (Parameter)Parameters["transport"];
                Parameter utc_offset = (Parameter)Parameters["utc_offset"];

                // "0", "4" and "8" are All, NTP/SNTP and Telemetry Protocol. Neither IRIG-B nor
                // IEEE 1588 is selected, so both groups are reset to their construction defaults
                // and locked.
                if (newXmlValue == "0" || newXmlValue == "4" || newXmlValue == "8")
                {
                    // These IRIG values match InitializeParameters: B, 10 minutes, Local stored as
                    // "1", and sync Disable stored as "0".
                    IRIGSTD.CellValue = "B";
                    IRIGSTD.XmlInnerText = "B";
                    IRIGUPDATEINT.CellValue = "10";
                    IRIGUPDATEINT.XmlInnerText = "10";
                    IRIGTIMELOCAL.CellValue = "Local";
                    IRIGTIMELOCAL.XmlInnerText = "1";
                    IRIGTIMESYNC.CellValue = "Disable";
                    IRIGTIMESYNC.XmlInnerText = "0";


                    // IRIGTIMESYNC and IRIGFORMAT keep whatever enabled state they had here. Only
                    // the three editable IRIG fields and the two remaining IEEE 1588 fields are
                    // disabled.
                    IRIGSTD.IsCellEnabled = false;
                    IRIGUPDATEINT.IsCellEnabled = false;
                    IRIGTIMELOCAL.IsCellEnabled = false;
                    PTPINTERFACE.IsCellEnabled = false;
                    PTPTAIOFFSET.IsCellEnabled = false;
                    
                    
                    // The chained assignments give display and stored values the same text. This
                    // matches the single-argument choices these fields were created with. The
                    // values are the construction defaults.
                    preset.CellValue = preset.XmlInnerText = "slaveonly";
                    transport.CellValue = transport.XmlInnerText = "ethernet";
                    delay_mechanism.CellValue = delay_mechanism.XmlInnerText = "P2P";
                    domain.CellValue = domain.XmlInnerText = "0";
                    slave_only.CellValue = slave_only.XmlInnerText = "Yes";
                    inbound_latency.CellValue = inbound_latency.XmlInnerText = "0";
                    outbound_latency.CellValue = outbound_latency.XmlInnerText = "0";
                    always_respect_utc_offset.CellValue = always_respect_utc_offset.XmlInnerText = "No";
                    log_announce_interval.CellValue = log_announce_interval.XmlInnerText = "1";
                    log_sync_interval.CellValue = log_sync_interval.XmlInnerText = "0";
                    log_delayreq_interval_initial.CellValue = log_delayreq_interval_initial.XmlInnerText = "0";
                    log_delayreq_interval.CellValue = log_delayreq_interval.XmlInnerText = "0";
                    log_peer_delayreq_interval.CellValue = log_peer_delayreq_interval.XmlInnerText = "1";
                    foreignrecord_capacity.CellValue = foreignrecord_capacity.XmlInnerText = "5";
                    ptp_allan_variance.CellValue = ptp_allan_variance.XmlInnerText = "28768";
                    ptp_clock_accuracy.CellValue = ptp_clock_accuracy.XmlInnerText = "ACC_UNKNOWN";
                    utc_offset_valid.CellValue = utc_offset_valid.XmlInnerText = "No";
                    time_traceable.CellValue = time_traceable.XmlInnerText = "No";
                    frequency_traceable.CellValue = frequency_traceable.XmlInnerText = "No";
                    ptp_timescale.CellValue = ptp_timescale.XmlInnerText = "ARB";
                    ptp_timesource.CellValue = ptp_timesource.XmlInnerText = "INTERNAL_OSCILLATOR";
                    vlag_tagvalue.CellValue = vlag_tagvalue.XmlInnerText = "0";
                    max_offset.CellValue = max_offset.XmlInnerText = "3600";
                    max_syn_wait_time.CellValue = max_syn_wait_time.XmlInnerText = "10";
                    time_valid_interval.CellValue = time_valid_interval.XmlInnerText = "300";
                    ip_mode.CellValue = ip_mode.XmlInnerText = "hybrid";
                    // Every IEEE 1588 field is disabled, including unicast_address.
                    // unicast_address is disabled but not reset in this branch, so it keeps its
                    // last value.
                    preset.IsCellEnabled = false;	
                    ip_mode.IsCellEnabled = false;
	                unicast_address.IsCellEnabled = false;
                    delay_mechanism.IsCellEnabled = false;
                    domain.IsCellEnabled = false;
                    slave_only.IsCellEnabled = false;
                    inbound_latency.IsCellEnabled = false;
                    outbound_latency.IsCellEnabled = false;
                    always_respect_utc_offset.IsCellEnabled = false;
                    log_announce_interval.IsCellEnabled = false;
                    log_sync_interval.IsCellEnabled = false;
                    log_delayreq_interval_initial.IsCellEnabled = false;
                    log_delayreq_interval.IsCellEnabled = false;
                    log_peer_delayreq_interval.IsCellEnabled = false;
                    foreignrecord_capacity.IsCellEnabled = false;
                    ptp_allan_variance.IsCellEnabled = false;
                    ptp_clock_accuracy.IsCellEnabled = false;
                    utc_offset_valid.IsCellEnabled = false;
                    time_traceable.IsCellEnabled = false;
                    frequency_traceable.IsCellEnabled = false;
                    ptp_timescale.IsCellEnabled = false;
                    ptp_timesource.IsCellEnabled = false;
                    vlag_tagvalue.IsCellEnabled = false;
                    max_offset.IsCellEnabled = false;
                    max_syn_wait_time.IsCellEnabled = false;
                    time_valid_interval.IsCellEnabled = false; 
                    transport.IsCellEnabled = false;
                     utc_offset.IsCellEnabled = false;
                }
                else if (newXmlValue == "1")
                {                  
                    // IRIG-B is chosen, so its editable fields open while IRIGFORMAT stays locked
                    // to its single choice. The IRIG values are not reset, so earlier user
                    // settings survive.
                    IRIGSTD.IsCellEnabled = true;
                    IRIGFORMAT.IsCellEnabled = false;
                    IRIGUPDATEINT.IsCellEnabled = true;
                    IRIGTIMELOCAL.IsCellEnabled = true;
                    PTPINTERFACE.IsCellEnabled = false;
                    PTPTAIOFFSET.IsCellEnabled = false;
                    
                    // Unlike the other branches, this one writes IRIGTIMESYNC as enabled.
                    IRIGTIMESYNC.CellValue = "Enable";
                    IRIGTIMESYNC.XmlInnerText = "1";
                // The IEEE 1588 group gets the same default reset and lock as in the "0"/"4"/"8"
                // branch.
                preset.CellValue = preset.XmlInnerText = "slaveonly";
                transport.CellValue = transport.XmlInnerText = "ethernet";
                    delay_mechanism.CellValue = delay_mechanism.XmlInnerText = "P2P";
                    domain.CellValue = domain.XmlInnerText = "0";
                    slave_only.CellValue = slave_only.XmlInnerText = "Yes";
                    inbound_latency.CellValue = inbound_latency.XmlInnerText = "0";
                    outbound_latency.CellValue = outbound_latency.XmlInnerText = "0";
                    always_respect_utc_offset.CellValue = always_respect_utc_offset.XmlInnerText = "No";
                    log_announce_interval.CellValue = log_announce_interval.XmlInnerText = "1";
                    log_sync_interval.CellValue = log_sync_interval.XmlInnerText = "0";
                    log_delayreq_interval_initial.CellValue = log_delayreq_interval_initial.XmlInnerText = "0";
                    log_delayreq_interval.CellValue = log_delayreq_interval.XmlInnerText = "0";
                    log_peer_delayreq_interval.CellValue = log_peer_delayreq_interval.XmlInnerText = "1";
                    foreignrecord_capacity.CellValue = foreignrecord_capacity.XmlInnerText = "5";
                    ptp_allan_variance.CellValue = ptp_allan_variance.XmlInnerText = "28768";
                    ptp_clock_accuracy.CellValue = ptp_clock_accuracy.XmlInnerText = "ACC_UNKNOWN";
                    utc_offset_valid.CellValue = utc_offset_valid.XmlInnerText = "No";
                    time_traceable.CellValue = time_traceable.XmlInnerText = "No";
                    frequency_traceable.CellValue = frequency_traceable.XmlInnerText = "No";
                    ptp_timescale.CellValue = ptp_timescale.XmlInnerText = "ARB";
                    ptp_timesource.CellValue = ptp_timesource.XmlInnerText = "INTERNAL_OSCILLATOR";
                    vlag_tagvalue.CellValue = vlag_tagvalue.XmlInnerText = "0";
                    max_offset.CellValue = max_offset.XmlInnerText = "3600";
                    max_syn_wait_time.CellValue = max_syn_wait_time.XmlInnerText = "10";
                    time_valid_interval.CellValue = time_valid_interval.XmlInnerText = "300";
                    ip_mode.CellValue = ip_mode.XmlInnerText = "hybrid";
                   
                    preset.IsCellEnabled = false;
                    ip_mode.IsCellEnabled = false;
                    unicast_address.IsCellEnabled = false;
                    delay_mechanism.IsCellEnabled = false;
                    domain.IsCellEnabled = false;
                    slave_only.IsCellEnabled = false;
                    inbound_latency.IsCellEnabled = false;
                    outbound_latency.IsCellEnabled = false;
                    always_respect_utc_offset.IsCellEnabled = false;
                    log_announce_interval.IsCellEnabled = false;
                    log_sync_interval.IsCellEnabled = false;
                    log_delayreq_interval_initial.IsCellEnabled = false;
                    log_delayreq_interval.IsCellEnabled = false;
                    log_peer_delayreq_interval.IsCellEnabled = false;
                    foreignrecord_capacity.IsCellEnabled = false;
                    ptp_allan_variance.IsCellEnabled = false;
                    ptp_clock_accuracy.IsCellEnabled = false;
                    utc_offset_valid.IsCellEnabled = false;
                    time_traceable.IsCellEnabled = false;
                    frequency_traceable.IsCellEnabled = false;
                    ptp_timescale.IsCellEnabled = false;
                    ptp_timesource.IsCellEnabled = false;
                    vlag_tagvalue.IsCellEnabled = false;
                    max_offset.IsCellEnabled = false;
                    max_syn_wait_time.IsCellEnabled = false;
                    time_valid_interval.IsCellEnabled = false;
                    transport.IsCellEnabled = false;
                 utc_offset.IsCellEnabled = false;
                }
                else
                {
                    // This branch catches "2" (IEEE 1588) and any other code. IRIG-B is switched
                    // off and reset, and IRIGTIMESYNC is also disabled here, unlike in the other
                    // two branches.
                    IRIGTIMESYNC.CellValue = "Disable";
                    IRIGTIMESYNC.XmlInnerText = "0";
                    IRIGTIMESYNC.IsCellEnabled = false;

                    IRIGSTD.CellValue = "B";
                    IRIGSTD.XmlInnerText = "B";
                    IRIGUPDATEINT.CellValue = "10";
                    IRIGUPDATEINT.XmlInnerText = "10";
                    IRIGTIMELOCAL.CellValue = "Local";
                    IRIGTIMELOCAL.XmlInnerText = "1";
                    IRIGSTD.IsCellEnabled = false;
                    IRIGUPDATEINT.IsCellEnabled =false;
                    IRIGTIMELOCAL.IsCellEnabled = false;
                    // PTPINTERFACE and PTPTAIOFFSET open up. Both appear in the restart check at
                    // the end of this method.
                    PTPINTERFACE.IsCellEnabled = true;
                    PTPTAIOFFSET.IsCellEnabled = true;

                    // The IEEE 1588 fields are enabled without being reset, so values the user set
                    // earlier are kept.
                    preset.IsCellEnabled = true;
                    // ip_mode and unicast_address stay disabled regardless of the current
                    // transport. They open only through the transport and ip_mode handlers below.
                    ip_mode.IsCellEnabled = false;
                    unicast_address.IsCellEnabled = false;
                    delay_mechanism.IsCellEnabled = true;
                    domain.IsCellEnabled = true;
                    slave_only.IsCellEnabled = true;
                    inbound_latency.IsCellEnabled = true;
                    outbound_latency.IsCellEnabled = true;
                    always_respect_utc_offset.IsCellEnabled = true;
                    log_announce_interval.IsCellEnabled = true;
                    log_sync_interval.IsCellEnabled = true;
                    log_delayreq_interval_initial.IsCellEnabled = true;
                    log_delayreq_interval.IsCellEnabled = true;
                    log_peer_delayreq_interval.IsCellEnabled = true;
                    foreignrecord_capacity.IsCellEnabled = true;
                    ptp_allan_variance.IsCellEnabled = true;
                    ptp_clock_accuracy.IsCellEnabled = true;
                    utc_offset_valid.IsCellEnabled = true;
                    time_traceable.IsCellEnabled = true;
                    frequency_traceable.IsCellEnabled = true;
                    ptp_timescale.IsCellEnabled = true;
                    ptp_timesource.IsCellEnabled = true;
                    vlag_tagvalue.IsCellEnabled = true;
                    max_offset.IsCellEnabled = true;
                    max_syn_wait_time.IsCellEnabled = true;
                    time_valid_interval.IsCellEnabled = true;
                    transport.IsCellEnabled = true;
                    utc_offset.IsCellEnabled = true;
                    
                }
                // The full set of dependents is returned on every TIMESYNC change, whichever
                // branch ran, so the caller can refresh each one. PTPINTERVAL is not in this list.
                changedParamList.Add(IRIGSTD);
                changedParamList.Add(IRIGFORMAT);
                changedParamList.Add(IRIGUPDATEINT);
                changedParamList.Add(IRIGTIMELOCAL);
                changedParamList.Add(IRIGTIMESYNC);

                changedParamList.Add(MODEOFOPER);
                changedParamList.Add(PTPINTERFACE);
                changedParamList.Add(PTPTAIOFFSET);


                changedParamList.Add(preset);
                changedParamList.Add(ip_mode);
                changedParamList.Add(unicast_address);
                changedParamList.Add(delay_mechanism);
                changedParamList.Add(domain);
                changedParamList.Add(slave_only);
                changedParamList.Add(inbound_latency);
                changedParamList.Add(outbound_latency);
                changedParamList.Add(always_respect_utc_offset);
                changedParamList.Add(log_announce_interval);
                changedParamList.Add(log_sync_interval);
                changedParamList.Add(log_delayreq_interval_initial);
                changedParamList.Add(log_delayreq_interval);
                changedParamList.Add(log_peer_delayreq_interval);
                changedParamList.Add(foreignrecord_capacity);
                changedParamList.Add(ptp_allan_variance);
                changedParamList.Add(ptp_clock_accuracy);
                changedParamList.Add(utc_offset_valid);
                changedParamList.Add(time_traceable);
                changedParamList.Add(frequency_traceable);
                changedParamList.Add(ptp_timescale);
                changedParamList.Add(ptp_timesource);
                changedParamList.Add(vlag_tagvalue);
                changedParamList.Add(max_offset);
                changedParamList.Add(max_syn_wait_time);
                changedParamList.Add(time_valid_interval);
                changedParamList.Add(transport);
                changedParamList.Add(utc_offset);

                // Walks converter, then protocol configurations, then slave protocol entries, then
                // slave stations. It stops at stations, so only direct children at each level are
                // visited.
                Converter converter = (Converter)this.GetParent(GlobalData.ElementType.Converter);
                foreach (GenericObject child in converter.ChildList)
                {
                    if (child.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                    {
                        foreach (GenericObject slaveProtConf in child.ChildList)
                        {
                            // Only these five slave protocol types are affected. Their
                            // ProtocolType is compared with the values GlobalData.ProtocolList
                            // returns for the named protocols.
                            if (slaveProtConf.ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_104_Slave")
                                || slaveProtConf.ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_101_Slave")
                                || slaveProtConf.ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_103_Slave")
                                || slaveProtConf.ProtocolType == GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave")
                                || slaveProtConf.ProtocolType == GlobalData.ProtocolList.getProtocol("DNP_Serial_Slave"))
                            {
                                foreach (GenericObject station in slaveProtConf.ChildList)
                                {
                                    if (station.ElementType == GlobalData.ElementType.SlaveStation)
                                    {
                                        // Every matching station's ENCLKSYNC is reset to Reject,
                                        // stored as "0", on each TIMESYNC change, whatever the old
                                        // or new source. It is indexed directly, so such a station
                                        // must hold an ENCLKSYNC entry.
                                        Parameter param1 = (Parameter)station.Parameters["ENCLKSYNC"];
                                        param1.CellValue = "Reject";
                                        param1.XmlInnerText = "0";
                                        // The station setting stays editable only for the All
                                        // ("0") and Telemetry ("8") sources. For example, choosing
                                        // NTP/SNTP ("4") or IEEE 1588 ("2") leaves it as Reject
                                        // and locked.
                                        if (newXmlValue == "8" || newXmlValue == "0")
                                        {
                                            param1.IsCellEnabled = true;
                                        }
                                        else
                                        {
                                            param1.IsCellEnabled = false;
                                           
                                        }
                                        List<Parameter> list = new List<Parameter>();
                                        // The station's own ModifyParameter is run with "0" in
                                        // MODIFY mode, even when this call is a LOAD. The list it
                                        // fills is discarded here.
                                        station.ModifyParameter(param1, "0", out list, UpdateType.MODIFY);
                                    }
                                }
                            }
                        }
                    }
                }
                
            }else if (param.Key == "transport")
            {
                Parameter ip_mode = (Parameter)Parameters["ip_mode"];
                Parameter unicast_address = (Parameter)Parameters["unicast_address"];
                if (newXmlValue == "ethernet" )
                {
                    ip_mode.IsCellEnabled = false;
                    ip_mode.XmlInnerText = ip_mode.CellValue = "hybrid";
                    unicast_address.XmlInnerText = unicast_address.CellValue = "0.0.0.0";
                    unicast_address.IsCellEnabled = false;
                }
                else{
                    ip_mode.IsCellEnabled = true;
                }
                // Both dependents are returned in either case, even though the non-Ethernet path
                // changes only ip_mode's enabled state.
                changedParamList.Add(ip_mode);
                changedParamList.Add(unicast_address);
            }else if( param.Key == "ip_mode"){
                // Outside LOAD, any ip_mode change clears the unicast address first. While
                // loading, a stored address is kept when the loaded mode is "unicast".
                Parameter unicast_address = (Parameter)Parameters["unicast_address"];
                if (mode!=UpdateType.LOAD){
                    unicast_address.XmlInnerText = unicast_address.CellValue = "0.0.0.0";
                }
                if (newXmlValue == "unicast")
                {
                    unicast_address.IsCellEnabled = true;
                }
                else
                {
                    unicast_address.IsCellEnabled = false;
                    unicast_address.XmlInnerText = unicast_address.CellValue = "0.0.0.0";
                }
                changedParamList.Add(unicast_address);
            }
            // Edits to these five keys trigger a restart notice. The other IEEE 1588 fields do
            // not.
            if (param.Key == "TIMESYNC" || param.Key == "IRIGUPDATEINT" || param.Key == "IRIGTIMELOCAL" || param.Key == "PTPINTERFACE" || param.Key == "PTPTAIOFFSET")
            {
                // Compares the new value with the stored value before it is overwritten below.
                // This is why the final assignment must stay after this block, or the values would
                // always match and no notice would appear. LOAD and other modes never show it.
                if(mode == UpdateType.MODIFY && param.XmlInnerText != newXmlValue)
                {
                    // Switching the sync source to IEEE 1588 ("2") shows the PTP-specific notice.
                    // Every other qualifying change, including other TIMESYNC values, shows the
                    // general restart notice.
                    if (param.Key == "TIMESYNC" && newXmlValue == "2")
                        MessageBox.Show(Resource.anychangeintheptpparameterwillbereflectedafterrestart, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(Resource.restartisrequiredtoupdatethechanges, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // Sets the display text from the stored value through GetDisplayValue. Then the stored
            // value is written, so both describe the new selection. This runs for every key,
            // including the three handled above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;          
        }
    }
}
