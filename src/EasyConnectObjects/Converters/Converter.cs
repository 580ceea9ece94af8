/*
 * Models one gateway device in the configuration tree. It builds the device's own parameter set
 * and answers questions about the protocol tree beneath it. Most lookups first find the first
 * child whose ElementType is ProtocolConfiguration (a few also accept APPSettings). They then walk
 * the channels directly under it and, in several methods, the channels nested in a Globals child,
 * down to stations and profile rows. Settings lookups instead walk Settings, FRTUConfiguration or
 * MRTUConfiguration children. Validation and port methods check names, codes and serial port use
 * against sibling devices or against this device's own tree, and report through message boxes
 * whose Yes/No answers can decide the result. converterType and Parent must be set before
 * InitializeParameters runs, because its branches and default values read both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface;


namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// One configurable device node; its children hold the protocol configuration and the settings
    /// containers that the lookup methods below search, and its Parent holds the sibling devices
    /// used for uniqueness checks.
    /// </summary>
    public class Converter : GenericObject
    {
        /// <summary>
        /// Model of this device; nearly every model-specific branch (parameter ranges, port counts,
        /// default ports, feature limits) compares against this value, so it must be set before
        /// InitializeParameters.
        /// </summary>
        public ConverterList converterType;

        /// <summary>
        /// Keys shared by the Parameters collection and, for most parameters, the XML node name;
        /// other methods and other objects look parameters up by these strings, so changing a value
        /// breaks every lookup using it.
        /// </summary>
        public const string CONVERTER_NAME = "Name";
        public const string CONVERTER_MODEL = "Model";
        public const string CONVERTER_VERSION = "Version";
        public const string CONVERTER_SERIAL_PORTS = "Sport";
        public const string CONVERTER_ETHERNET_PORTS = "Eport";
        public const string CONVERTER_DISTURBANCE_RECORDS = "Dist";
        public const string CONVERTER_CHANNEL_COUNT = "ChCount";
        public const string CONVERTER_DBMONEN = "DBMONEN";
        public const string CONVERTER_SDBEDB = "SDBEDB";
        public const string CONVERTER_MAXROW = "MAXROW";
        public const string CONVERTER_NPOINTS = "NPOINTS";
        public const string CONVERTER_CONFID = "CONFID";
        public const string CONVERTER_COMPATNUM = "COMPATNUM";
        public const string CONVERTER_CONTIMEOUT = "CONTIMEOUT";
        public const string CONVERTER_LOCCODE = "LOCCODE";
        public const string CONVERTER_LOCNAME = "LOCNAME";
        public const string CONVERTER_MAXFILESIZE = "MAXFSS";
        public const string CONVERTER_LOCALFILEDIR = "LFDIR";
        public const string CONVERTER_COMPANYNAME = "CMPNAME";
        public const string CONVERTER_TEMPSIZE = "TEMPSZ";
        public const string CONVERTER_ENABLE_PDC = "ENDBPD";
        public const string CONVERTER_DB_SERVER_IP = "DBSIP";
        public const string CONVERTER_DB_PORT_NUM = "DBPN";
        public const string CONVERTER_DB_USERNAME = "DBUN";
        public const string CONVERTER_DB_PASSWORD = "DBPW";
        public const string CONVERTOR_MAX_WAIT_TIME = "MXWT";
        public const string CONVERTOR_ENABLE_INST_DATALOG = "LOGINSTDATA";
        public const string CONVERTOR_DATA_LOG_TYPE = "LOGINSTTYPE";
        public const string CONVERTOR_DATA_LOG_INTERVAL = "LOGINSTINTR";
        public const string CONVERTOR_IrigB_param = "IRIG B Parameters";
        public const string CONVERTOR_IRIGTIMESYNC = "IRIGTIMESYNC";
        public const string CONVERTOR_IRIGSTD = "IRIGSTD";
        public const string CONVERTOR_IRIGFORMAT = "IRIGFORMAT";
        public const string CONVERTOR_IRIGUPDATEINT = "IRIGUPDATEINT";
        public const string CONVERTOR_IRIGTIMELOCAL = "IRIGTIMELOCAL";
        public const string CONVERTER_ENINTNLOG = "ENINTNLOG";
        public const string CONVERTER_DIAGLOGINTVL = "DIAGLOGINTVL";
        public const string CONVERTER_PROTLOGFILESIZE = "PROTLOGFILESIZE";
        public const string CONVERTER_INTNLLOGDIR = "INTNLLOGDIR";
        public const string CONVERTOR_TIMESYNC = "TIMESYNC";
        public const string CONVERTOR_MODEOFOPER = "MODEOFOPER";
        public const string CONVERTOR_IRIGBHeading = "IRIGBHeading";
        public const string HeadingIRIGBParameters = "IRIG B Parameters";
        public const string CONVERTOR_IEEE1588Heading = "IEEE1588Heading";
        public const string HeadingIEEE1588Parameters = "IEEE 1588 Parameters";
        public const string CONVERTOR_PTPINTERVAL = "PTPINTERVAL";
        public const string CONVERTOR_PTPINTERFACE = "PTPINTERFACE";
        public const string CONVERTOR_PTPTAIOFFSET = "PTPTAIOFFSET";
        public const string CONVERTOR_PTPPreset = "preset";
        public const string CONVERTOR_PTPTransport = "transport";
        public const string CONVERTOR_PTPIPMode = "ip_mode";
        public const string CONVERTOR_PTPUnicastAddrs = "unicast_address";
        public const string CONVERTOR_PTPDelayMech = "delay_mechanism";
        public const string CONVERTOR_PTPDomain = "domain";
        public const string CONVERTOR_PTPSlaveOnly = "slave_only";
        public const string CONVERTOR_PTPInBoundLat = "inbound_latency";
        public const string CONVERTOR_PTPOutBoundLat = "outbound_latency";
        public const string CONVERTOR_PTPAlwaysRespUtcOff = "always_respect_utc_offset";
        public const string CONVERTOR_PTPLogAnnounceIntr = "log_announce_interval";
        public const string CONVERTOR_PTPLogSyncInter = "log_sync_interval";
        public const string CONVERTOR_PTPInitialLogDelayReqIntr = "log_delayreq_interval_initial";
        public const string CONVERTOR_PTPLogDelayReqIntr = "log_delayreq_interval";
        public const string CONVERTOR_PTPLogPeerDelayReqIntr = "log_peer_delayreq_interval";
        public const string CONVERTOR_PTPForeignRecordCapacity = "foreignrecord_capacity";
        public const string CONVERTOR_PTPAllanVariance = "ptp_allan_variance";
        public const string CONVERTOR_PTPClockAccuracy = "ptp_clock_accuracy";
        public const string CONVERTOR_PTPUTCOffset = "utc_offset";
        public const string CONVERTOR_PTPUTCOffsetValid = "utc_offset_valid";
        public const string CONVERTOR_PTPTimeTraceable = "time_traceable";
        public const string CONVERTOR_PTPFrequencyTraceable = "frequency_traceable";
        public const string CONVERTOR_PTPTimescale = "ptp_timescale";
        public const string CONVERTOR_PTPTimesource = "ptp_timesource";
        public const string CONVERTOR_PTPVLANTagvalue = "vlag_tagvalue";
        public const string CONVERTOR_PTPMaximumOffset = "max_offset";
        public const string CONVERTOR_PTPFirstSYNCWaitTime = "max_syn_wait_time";
        public const string CONVERTOR_PTPTimevalidinterval = "time_valid_interval";
        public const string CONVERTOR_SERIALNUM = "SERIALNUM";
        /// <summary>
        /// Running grid row counter: each visible parameter takes the current value and
        /// post-increments it, so rows are numbered in the order they are added, and later
        /// additions such as ELWINDOWSIZE continue from where InitializeParameters stopped.
        /// </summary>
        public int rowcolIndex = 0;
        /// <summary>
        /// Running XML position counter, incremented for every parameter including hidden ones
        /// whose RowColIndex is -1, so XML order and grid order can differ.
        /// </summary>
        public int xmlIndex = 0;

        /// <summary>
        /// Records one serial port claim: the object that owns the port setting, the Parameter that
        /// holds it, and the port name read from that Parameter when the claim was collected.
        /// </summary>
        public struct UsedPorts
        {
            public GenericObject genObj;
            public Parameter param;
            /// <summary>
            /// Port name as stored in the parameter's XmlInnerText, usually of the form "Com" plus
            /// a number; comparisons elsewhere are plain string equality against names built the
            /// same way.
            /// </summary>
            public string comPort;

            /// <summary>
            /// Copies the three values as given; key becomes comPort, so callers pass the
            /// parameter's XmlInnerText.
            /// </summary>
            public UsedPorts(GenericObject genObj, Parameter param, string key)
            {
                this.genObj = genObj;
                this.param = param;
                comPort = key;
            }
        }


        public List<PDCEvents> eventTemplateList = null;

        public fclsRFInterface rfInterfaceForm = null;

        /// <summary>
        /// Controls GetDefaultComPort for a SYNC1000 dial-up object: while true, that object is
        /// given Com1 directly; ValidateComPort clears it before moving the dial-up port elsewhere,
        /// so the next default search skips the shortcut.
        /// </summary>
        private bool first = true;

        public Dictionary<string, string> devLicenseDetails = new Dictionary<string, string>();

        /// <summary>
        /// Only fixes the element type; parameters are not created here, so InitializeParameters
        /// must be called after converterType and Parent are assigned.
        /// </summary>
        public Converter()
        {
            ElementType = ElementType.Converter;
        }

        /// <summary>
        /// Fills Parameters with the device-level settings, taking RowColIndex and XmlIndex from
        /// the running counters. Model-dependent entries (serial port range, Ethernet range, SYNC
        /// DB monitor enablement) are chosen from converterType. Entries with RowColIndex -1 are
        /// kept out of the grid but still receive an XML position. The name parameter must come
        /// first because GetDisplayName, used further down, reads it.
        /// </summary>
        public override void InitializeParameters()
        {
            //Addition of parameters inside Parameters sorted list need not maintain the order.
            Parameter param;
            // Added first on purpose: GetDisplayName, called below for the SYNC DB monitor rule,
            // casts Parameters[CONVERTER_NAME] and would have nothing to read if this entry came
            // later.
            param = new Parameter() { Key = CONVERTER_NAME, CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "Device Name", XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_NAME };
            Parameters.Add(param.Key, param);

            // Company name starts with a fixed default in both the cell and the XML text;
            // validateCompanyName later limits edits to 25 letters, digits or underscores.
            param = new Parameter() { Key = CONVERTER_COMPANYNAME, CellValue = "Obmelin", DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "Company Name", XmlIndex = xmlIndex++, XmlInnerText = "Obmelin", XmlNodeName = CONVERTER_COMPANYNAME };
            Parameters.Add(param.Key, param);

            // Model and version are shown but not editable (IsCellEnabled false); the model text
            // starts empty.
            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = CONVERTER_MODEL, XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_MODEL, Key = CONVERTER_MODEL };
            Parameters.Add(param.Key, param);

            // Version is preset to a fixed string in both CellValue and XmlInnerText and is
            // read-only in the grid.
            param = new Parameter() { CellValue = "EasyConnect_V5.1.0", DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = CONVERTER_VERSION, XmlIndex = xmlIndex++, XmlInnerText = "EasyConnect_V5.1.0", XmlNodeName = CONVERTER_VERSION, Key = CONVERTER_VERSION };
            Parameters.Add(param.Key, param);

            // Serial port count range depends on the model: 0 to 64 for these two models, 1 to 63
            // for SYNC4000CCG, and no range entry for any other model.
            if (converterType == ConverterList.SYNC4000PDC || converterType == ConverterList.SYNC4021M2MGateway)
            {
                param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX };
                // The TextBoxRange in DisplayList is the permitted numeric range for the text box;
                // 0 is allowed here, so these models may be configured with no serial ports.
                param.DisplayList.Add(new TextBoxRange(0, 64));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.RowColIndex = rowcolIndex++;
                param.HeaderText = "No Of Serial Ports";
                param.XmlIndex = xmlIndex++;
                param.XmlInnerText = string.Empty;
                param.XmlNodeName = CONVERTER_SERIAL_PORTS;
                param.Key = CONVERTER_SERIAL_PORTS;
                Parameters.Add(param.Key, param);
            }
            else if (converterType == ConverterList.SYNC4000CCG)
            {
                param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX };
                // Unlike the branch above, the lower bound is 1, so SYNC4000CCG needs at least one
                // serial port.
                param.DisplayList.Add(new TextBoxRange(1, 63));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.RowColIndex = rowcolIndex++;
                param.HeaderText = "No Of Serial Ports";
                param.XmlIndex = xmlIndex++;
                param.XmlInnerText = string.Empty;
                param.XmlNodeName = CONVERTER_SERIAL_PORTS;
                param.Key = CONVERTER_SERIAL_PORTS;
                Parameters.Add(param.Key, param);
            }
            else
            {
                // Other models get no DisplayList range and IsCellEnabled is not assigned here, so
                // the count keeps whatever default Parameter provides.
                param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX };
                param.IsHeading = false;
                param.RowColIndex = rowcolIndex++;
                param.HeaderText = "No Of Serial Ports";
                param.XmlIndex = xmlIndex++;
                param.XmlInnerText = string.Empty;
                param.XmlNodeName = CONVERTER_SERIAL_PORTS;
                param.Key = CONVERTER_SERIAL_PORTS;
                Parameters.Add(param.Key, param);
            }

            // Only these three models get an editable Ethernet port count, limited to 1 to 512;
            // every other model gets a read-only entry.
            if (converterType == ConverterList.SYNC4000CCG || converterType == ConverterList.SYNC4021M2MGateway || converterType == ConverterList.SYNC4000PDC)
            {
                param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX };
                param.DisplayList.Add(new TextBoxRange(1, 512));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.RowColIndex = rowcolIndex++;
                param.HeaderText = "No Of Ethernet Ports";
                param.XmlIndex = xmlIndex++;
                param.XmlInnerText = string.Empty;
                param.XmlNodeName = CONVERTER_ETHERNET_PORTS;
                param.Key = CONVERTER_ETHERNET_PORTS;
                Parameters.Add(param.Key, param);
            }
            else
            {
                param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "No Of Ethernet Ports", XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_ETHERNET_PORTS, Key = CONVERTER_ETHERNET_PORTS };
                Parameters.Add(param.Key, param);
            }

            // RowColIndex -1 keeps this entry out of the grid while XmlIndex still advances, so it
            // is written to XML without a visible row; rowcolIndex is not consumed.
            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = "Maximum Disturbance Records Stored",  XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_DISTURBANCE_RECORDS, Key = CONVERTER_DISTURBANCE_RECORDS };
            Parameters.Add(param.Key, param);

            // Hidden channel count whose XML text starts at "0" while the cell text is empty, so
            // the written value and the displayed value differ until something updates one of
            // them.
            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = "Number of Channels Configured", XmlIndex = xmlIndex++, XmlInnerText = "0", XmlNodeName = CONVERTER_CHANNEL_COUNT, Key = CONVERTER_CHANNEL_COUNT };
            Parameters.Add(param.Key, param);

            // For combo boxes each ComboBoxRange pairs a display text with the XML value, here
            // "False"/"0" and "True"/"1"; the defaults CellValue "False" and XmlInnerText "0"
            // match the first pair.
            param = new Parameter() { CellValue = "False", DisplayControl = GridViewControlType.COMBOBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "Enable SYNC DB Monitor", XmlIndex = xmlIndex++, XmlInnerText = "0", XmlNodeName = CONVERTER_DBMONEN, Key = CONVERTER_DBMONEN };
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            // The monitor option is locked when the display name contains either marker text or
            // the model is SYNC211 or SYNC1711. GetDisplayName joins the device name with
            // displayName or the model name, so a model name containing the marker also matches.
            // Example: "SS1 : SYNC4000KPDCX" locks the cell.
            if (this.GetDisplayName().Contains("SYNC4000KPDCX") || this.GetDisplayName().Contains("KSGL") || converterType == ConverterList.SYNC211 || converterType == ConverterList.SYNC1711)
                param.IsCellEnabled = false;
            else
                param.IsCellEnabled = true;
            Parameters.Add(param.Key, param);

            // Event storage starts disabled and read-only; its combo pairs "Disable"/"0" and
            // "Enable"/"1".
            param = new Parameter() { CellValue = "Disable", DisplayControl = GridViewControlType.COMBOBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "SYNC DB Event Storage", XmlIndex = xmlIndex++, XmlInnerText = "0", XmlNodeName = CONVERTER_SDBEDB, Key = CONVERTER_SDBEDB };
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            Parameters.Add(param.Key, param);

            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = CONVERTER_MAXROW, XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_MAXROW, Key = CONVERTER_MAXROW };
            Parameters.Add(param.Key, param);

            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = CONVERTER_NPOINTS, XmlIndex = xmlIndex++, XmlInnerText = string.Empty, XmlNodeName = CONVERTER_NPOINTS, Key = CONVERTER_NPOINTS };
            Parameters.Add(param.Key, param);

            // Hidden compatibility number fixed at "1" in both cell and XML text.
            param = new Parameter() { CellValue = "1", DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = CONVERTER_COMPATNUM, XmlIndex = xmlIndex++, XmlInnerText = "1", XmlNodeName = CONVERTER_COMPATNUM, Key = CONVERTER_COMPATNUM };
            Parameters.Add(param.Key, param);

            // A new Random per call is seeded from the clock, so two devices initialised in quick
            // succession can receive the same CONFID.
            Random rand = new Random();
            // Random.Next returns a non-negative int, so the conversion to uint cannot fail and
            // the value stays between 0 and int.MaxValue - 1.
            uint rnd = Convert.ToUInt32(rand.Next());

            // Hidden configuration id: the random number goes only into XmlInnerText while
            // CellValue stays empty.
            param = new Parameter() { CellValue = string.Empty, DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = false, IsHeading = false, RowColIndex = -1, HeaderText = CONVERTER_CONFID, XmlIndex = xmlIndex++, XmlInnerText = rnd.ToString(), XmlNodeName = CONVERTER_CONFID, Key = CONVERTER_CONFID };
            Parameters.Add(param.Key, param);

            // Connect timeout defaults to 60 and is limited to 1 to 600 by the TextBoxRange,
            // matching the range in the header text.
            param = new Parameter() { CellValue = "60", DisplayControl = GridViewControlType.TEXTBOX };
            param.DisplayList.Add(new TextBoxRange(1, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "TCP Connect Timeout (1-600 secs)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "60";
            param.XmlNodeName = CONVERTER_CONTIMEOUT;
            param.Key = CONVERTER_CONTIMEOUT;

            Parameters.Add(param.Key, param);

            // GetDefaultLocationCode runs twice, once for the cell and once for the XML text; it
            // scans Parent.ChildList each time, so Parent must already be set, and both calls
            // return the same lowest unused number because nothing changes between them.
            param = new Parameter() { CellValue = GetDefaultLocationCode(), DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "Device Location Identification Code", XmlIndex = xmlIndex++, XmlInnerText = GetDefaultLocationCode(), XmlNodeName = CONVERTER_LOCCODE, Key = CONVERTER_LOCCODE };
            Parameters.Add(param.Key, param);

            // Location name defaults to "DCU"; ValidateLocNameCode treats the name plus the code
            // as the device's location key.
            param = new Parameter() { CellValue = "DCU", DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = rowcolIndex++, HeaderText = "Device Location Identification Name", XmlIndex = xmlIndex++, XmlInnerText = "DCU", XmlNodeName = CONVERTER_LOCNAME, Key = CONVERTER_LOCNAME };
            Parameters.Add(param.Key, param);
            // Serial number is editable but hidden from the grid (RowColIndex -1) and starts
            // empty.
            param = new Parameter() { CellValue = "", DisplayControl = GridViewControlType.TEXTBOX, IsCellEnabled = true, IsHeading = false, RowColIndex = -1, HeaderText = "Serial Number", XmlIndex = xmlIndex++, XmlInnerText = "", XmlNodeName = CONVERTOR_SERIALNUM, Key = CONVERTOR_SERIALNUM };
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Adds or removes the ELWINDOWSIZE parameter. It is added with default "30" only when
        /// opType is true and the model is in the list below; in every other case, including opType
        /// true on an unlisted model, any existing ELWINDOWSIZE is removed.
        /// </summary>
        public void HandleEventLoggerWindowTag(bool opType)
        {
            bool isValid = false;

            // Models that support the event logger window; any other converterType leaves isValid
            // false and so causes removal.
            if (converterType == ConverterList.SYNC2000S6R1 ||
                            converterType == ConverterList.SYNC2000S2R1  ||
                            converterType == ConverterList.SYNC2000S6F1  ||
                            converterType == ConverterList.SYNC3000S8R3  ||
                            converterType == ConverterList.SYNC3000S12R6X ||
                            converterType == ConverterList.SYNC3000S16R4 ||
                            converterType == ConverterList.SYNC3000S12R6 ||
                            converterType == ConverterList.SYNC3000S12R4F1 ||
                            converterType == ConverterList.SYNC3000S12R2F2
                            || converterType == ConverterList.SYNC3000S12R4
                            || converterType == ConverterList.SYNC3000S12R2
                            || converterType == ConverterList.SYNC3000S12R6PDC
                            || converterType == ConverterList.SYNC3000S12R6M2MGateway
                            || converterType == ConverterList.SYNC261
                            )
            {
                isValid = true;
            }
            else
            {
                isValid = false;
            }

            // Both conditions are required to add; a false opType always removes regardless of
            // model.
            if (opType == true && isValid == true)
            {
                // The ContainsKey guard keeps a second call from adding a duplicate key and from
                // consuming another row and XML index.
                if (!this.Parameters.ContainsKey("ELWINDOWSIZE"))
                {
                    Parameter param = new Parameter()
                    {
                        Key = "ELWINDOWSIZE",
                        CellValue = "30",
                        DisplayControl = GridViewControlType.TEXTBOX,
                        IsCellEnabled = true,
                        IsHeading = false,
                        RowColIndex = rowcolIndex++,
                        HeaderText = "Event Logger Window Size ",
                        XmlIndex = xmlIndex++,
                        XmlInnerText = "30",
                        XmlNodeName = "ELWINDOWSIZE"
                    };

                    // The new row takes the next values of rowcolIndex and xmlIndex, so it appears
                    // after every parameter added so far.
                    Parameters.Add(param.Key, param);
                }
            }
            else
            {
                // Removal frees the key but does not roll back rowcolIndex or xmlIndex, so
                // re-adding later places the row at fresh, higher indexes.
                if (this.Parameters.ContainsKey("ELWINDOWSIZE"))
                {
                    this.Parameters.Remove("ELWINDOWSIZE");
                }
            }
        }

        /// <summary>
        /// Variant that uses a value read from XML. It adds ELWINDOWSIZE with xmlValue as both cell
        /// and XML text when opType is true and the key is absent. It does not check the model and
        /// never removes, so loaded configurations keep the tag whatever converterType is.
        /// </summary>
        public void HandleEventLoggerWindowTag(bool opType, string xmlValue)
        {
            if (opType == true)
            {
                if (!this.Parameters.ContainsKey("ELWINDOWSIZE"))
                {
                    Parameter param = new Parameter()
                    {
                        Key = "ELWINDOWSIZE",
                        CellValue = xmlValue,
                        DisplayControl = GridViewControlType.TEXTBOX,
                        IsCellEnabled = true,
                        IsHeading = false,
                        RowColIndex = rowcolIndex++,
                        HeaderText = "Event Logger Window Size ",
                        XmlIndex = xmlIndex++,
                        XmlInnerText = xmlValue,
                        XmlNodeName = "ELWINDOWSIZE"
                    };

                    Parameters.Add(param.Key, param);
                }
            }
        }


        /// <summary>
        /// Proposes "SS" followed by the lowest number from 1 upward that no sibling device uses as
        /// its name. Example: siblings named SS1 and SS3 give SS2.
        /// </summary>
        public string GetDefaultDeviceName()
        {
            string initial = "SS";
            int no = 1;
            List<string> devList = new List<string>();

            // Only other Converter siblings that carry a name parameter are considered; this
            // device's own name is excluded, so re-running it on a device named SS1 can return SS1
            // again.
            foreach (GenericObject genObj in Parent.ChildList)
            {
                if (genObj is Converter && genObj != (GenericObject)this && genObj.Parameters.ContainsKey(CONVERTER_NAME))
                {
                    Parameter param = (Parameter)genObj.Parameters[CONVERTER_NAME];
                    devList.Add(param.XmlInnerText);
                }
            }

            // The comparison is exact and case-sensitive against XmlInnerText, unlike
            // ValidateDevName, which compares in upper case.
            string nameStr = initial + no.ToString();
            while (devList.Contains(nameStr))
            {
                no++;
                nameStr = initial + no.ToString();
            }

            return nameStr;
        }

        /// <summary>
        /// Builds "name : model" from the name parameter's XML text and displayName, falling back
        /// to the converterType enum name when displayName is null or empty. Example: name SS1 with
        /// no displayName on a SYNC1000 gives "SS1 : SYNC1000". It requires the name parameter to
        /// exist.
        /// </summary>
        public string GetDisplayName()
        {
            Parameter param = (Parameter)Parameters[CONVERTER_NAME];
            return param.XmlInnerText + " : " + (string.IsNullOrEmpty(displayName) ? converterType.ToString() : displayName);
        }

        /// <summary>
        /// Accepts a device name only if it passes every check in turn: length 1 to 25, first
        /// character a letter, only letters and digits, not one of the two reserved names, and not
        /// used by a sibling device. The first failing check shows its message when showError is
        /// true and returns false.
        /// </summary>
        public bool ValidateDevName(string newDevName, bool showError)
        {
            Parameter param = (Parameter)Parameters[CONVERTER_NAME];
            // Null or empty fails here first, so newDevName[0] below is always safe to read.
            if (string.IsNullOrEmpty(newDevName) || newDevName.Length > 25)
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }

            // char.IsLetter accepts any Unicode letter, not only A to Z, so names such as "Äb1"
            // pass this and the next check.
            if (!char.IsLetter(newDevName[0]))
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n" + Resource.firstcharactershouldbeanalphabet, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            // Underscore, space and punctuation all fail; compare validateCompanyName, which also
            // allows underscore.
            foreach (char c in newDevName)
            {
                if (!(char.IsDigit(c) || char.IsLetter(c)))
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + ".\n" + Resource.devicenameshouldcontainonlyalphabetsanddigits, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
            }
            //Prevent user from using name CA or EasyConnect.
            if (newDevName.ToUpper() == "CA" || newDevName.ToUpper() == "EASYCONNECT")
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n'CA' " + Resource.and + " 'EASYCONNECT' " + Resource.arenotvaliddevicenames, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }

            // Uniqueness is case-insensitive: "ss1" is rejected when a sibling is named "SS1". The
            // device being validated is skipped, so re-entering its current name is accepted.
            foreach (GenericObject genObj in Parent.ChildList)
            {
                if (genObj is Converter && genObj != (GenericObject)this && genObj.Parameters.ContainsKey(CONVERTER_NAME) && newDevName.ToUpper() == ((Parameter)genObj.Parameters[CONVERTER_NAME]).XmlInnerText.ToUpper())
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.adevicewiththename + " '" + newDevName + "' " + Resource.alreadyexists + ".\n" + Resource.enteradifferent + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Company name rule: 1 to 25 characters, each a letter, a digit or underscore; there is no
        /// first-character rule and no uniqueness check. Example: "Acme_2" passes, "Acme Co" fails
        /// on the space.
        /// </summary>
        public bool validateCompanyName(string newCompanyName, bool showError)
        {
            Parameter param = (Parameter)Parameters[CONVERTER_COMPANYNAME];
            if (string.IsNullOrEmpty(newCompanyName) || newCompanyName.Length > 25)
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            foreach (char c in newCompanyName)
            {
                if (!(char.IsDigit(c) || char.IsLetter(c) || c == '_') )
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n Company Name " + Resource.shouldcontainonly + " " + Resource.alphabetsdigitsand, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the lowest channel number from 1 upward that no Channel directly under the
        /// protocol container uses, never returning 253 or 254. Channels nested under a Globals
        /// child are not examined.
        /// </summary>
        public int GetNextChannelNo()
        {
            int cno = 0;
            bool present = true;
            GenericObject protConfigObj = null;
            // Takes the first child that is either a ProtocolConfiguration or an APPSettings
            // container; one of them must exist, because protConfigObj is dereferenced below
            // without a check.
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration || child.ElementType == ElementType.APPSettings)
                {
                    protConfigObj = child;
                    break;
                }
            }

            // Each pass tries the next candidate and repeats while a channel already holds it.
            // Example: channels 1, 2 and 4 give 3.
            while (present)
            {
                cno++;
                // Reaching 253 jumps straight to 255, so 253 and 254 are never handed out.
                // Example: channels 1 to 252 in use returns 255.
                if(cno==253)
                {
                    cno=cno+2;
                }
                present = false;
                foreach (GenericObject genObj in protConfigObj.ChildList)
                {
                    if (genObj is Channel && ((Channel)genObj).ChannelNo == cno)
                    {
                        present = true;
                        break;
                    }
                }
            }
            return cno;
        }

        /// <summary>
        /// Returns the lowest station number from 1 upward not used by any Station under a Channel
        /// directly in the ProtocolConfiguration child, so station numbers are unique across those
        /// channels and not per channel. Stations under Globals channels are not counted. Example:
        /// stations 1 and 3 in one channel and 2 in another give 4.
        /// </summary>
        public uint GetNextStationNo()
        {
            uint sno = 0;
            bool present = true;
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }
            // The inner break stops at the first match and the outer check then stops the channel
            // scan, so each candidate costs at most one pass over the tree.
            while (present)
            {
                sno++;
                present = false;
                foreach (GenericObject channelObj in protConfigObj.ChildList)
                {
                    if (channelObj is Channel)
                    {
                        foreach (GenericObject genObj in channelObj.ChildList)
                        {
                            if (genObj is Station && ((Station)genObj).StationNo == sno)
                            {
                                present = true;
                                break;
                            }
                        }
                        if (present)
                        {
                            break;
                        }
                    }
                }
            }
            return sno;
        }

        /// <summary>
        /// Finds the first free block of nPoints consecutive row numbers among all profile rows. It
        /// collects each row's used range [RowNumber, RowNumber + NPOINTS - 1], derives the free
        /// gaps between ranges starting from 1, and returns the start of the first gap long enough.
        /// When the configuration has an HSB_Master channel it instead returns the number after the
        /// last used range. It throws when the result would pass 16777215.
        /// </summary>
        public int GetNextProfileRowNo(long nPoints, bool isModify, EasyConnect.EasyConnectObjects.Protocols.Row curRow)
        {
            int _nPoints = 1;

            bool present = true;
            bool isHSBM = false;
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            // isHSBM becomes true if any direct child of the protocol container has the HSB_Master
            // protocol type; this switches both which rows are counted and how the result is
            // picked.
            foreach (GenericObject dev in protConfigObj.ChildList)
            {
                GenericObject chnObj = dev;
                if (chnObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                    isHSBM = true;
            }

            //storing address and byteno
            SortedList<long, long> usedAddresses = new SortedList<long, long>();
            // present is cleared at the start and never set again, so this loop makes exactly one
            // pass over the tree.
            while (present)
            {

                present = false;
                foreach (GenericObject child in protConfigObj.ChildList)
                {
                    GenericObject chnObj = child;
                    // Channels nested in a Globals child are walked the same way as channels
                    // placed directly under the protocol container.
                    if (child.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject globalChnChild in child.ChildList)
                        {
                            if (globalChnChild.ElementType == ElementType.Channel)
                            {
                                chnObj = globalChnChild;
                                if (chnObj is Channel)
                                {
                                    foreach (GenericObject stnObj in chnObj.ChildList)
                                    {
                                        GenericObject genObj = stnObj;
                                        if (genObj is Station)
                                        {
                                            foreach (GenericObject profObj in genObj.ChildList)
                                            {
                                                GenericObject childObj = profObj;
                                                // When modifying, the row being edited is left out
                                                // so its own range counts as free and it can keep or
                                                // reuse its position; on a new row (isModify false)
                                                // every row counts.
                                                if (childObj.ElementType == ElementType.ProfileRow && (!isModify || (isModify && (Row)childObj != curRow)))
                                                {
                                                    if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                        _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                                    else
                                                        _nPoints = 1;
                                                    // The key is the start row and the value the
                                                    // inclusive end. SortedList.Add throws if two rows
                                                    // share a RowNumber, and NPOINTS must parse as an
                                                    // integer. Example: row 10 with NPOINTS 4 records 10
                                                    // to 13.
                                                    usedAddresses.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                                }

                                                // With HSB_Master present, the edited row is counted
                                                // after all, so under HSB its own range is never
                                                // reused and the result lands after the last used
                                                // row.
                                                if (childObj.ElementType == ElementType.ProfileRow && (isModify && (Row)childObj == curRow && isHSBM))
                                                {
                                                    if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                        _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                                    else
                                                        _nPoints = 1;
                                                    usedAddresses.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Direct children that are not Channels are skipped here, since chnObj is
                        // still the child itself.
                        if (chnObj is Channel)
                        {
                            foreach (GenericObject stnObj in chnObj.ChildList)
                            {
                                GenericObject genObj = stnObj;
                                if (genObj is Station)
                                {
                                    foreach (GenericObject profObj in genObj.ChildList)
                                    {
                                        GenericObject childObj = profObj;
                                        if (childObj.ElementType == ElementType.ProfileRow && (!isModify || (isModify && (Row)childObj != curRow)))
                                        {
                                            if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                            else
                                                _nPoints = 1;
                                            usedAddresses.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                        }

                                        if (childObj.ElementType == ElementType.ProfileRow && (isModify && (Row)childObj == curRow && isHSBM))
                                        {
                                            if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                            else
                                                _nPoints = 1;
                                            usedAddresses.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //storing address and byteno
            SortedList<long, long> addressesAndNoOfPoints = new SortedList<long, long>();
            // Turns used ranges into free gaps keyed by start with their length, walking in
            // ascending start order because SortedList keeps keys sorted.
            System.Collections.IDictionaryEnumerator objDictEnum = (System.Collections.IDictionaryEnumerator)usedAddresses.GetEnumerator();
            long prevAddOrRowNo = 1;
            while (objDictEnum.MoveNext())
            {
                // Gap length is the distance from the first row after the previous range to the
                // next range's start; zero or negative means adjacent or overlapping, and no gap
                // is recorded. Example: ranges 1-2 and 5-5 give a gap at 3 with length 2.
                long nPointsUsed = Convert.ToInt64(objDictEnum.Key) - prevAddOrRowNo;
                if (nPointsUsed > 0)
                    addressesAndNoOfPoints.Add(prevAddOrRowNo, nPointsUsed);
                prevAddOrRowNo = Convert.ToInt64(objDictEnum.Value) + 1;
            }
            // An open-ended final gap starts after the last used row and stretches to
            // Int64.MaxValue, so a fitting gap always exists. Example: with ranges 1-2 and 5-5 it
            // starts at 6.
            addressesAndNoOfPoints.Add(prevAddOrRowNo, Int64.MaxValue - prevAddOrRowNo + 1);

            objDictEnum = (System.Collections.IDictionaryEnumerator)addressesAndNoOfPoints.GetEnumerator();

            // Continuing the example above, a request for 2 points takes the gap at 3, and a
            // request for 3 points skips it and takes 6.
            while (objDictEnum.MoveNext())
            {
                if (Convert.ToInt64(objDictEnum.Value) >= nPoints)
                {
                    // Under HSB no gap is ever picked, so prevAddOrRowNo keeps the value set by
                    // the first loop: the row after the last used range, 6 in the example.
                    if (!isHSBM)
                    {
                        prevAddOrRowNo = Convert.ToInt64(objDictEnum.Key);
                        break;
                    }
                }
            }
            // The returned start plus nPoints must not pass 16777215; otherwise the exception
            // message tells the user how many points can be configured.
            if (prevAddOrRowNo + nPoints > 16777215)
            {
                throw new Exception(Resource.youcanconfigureonly + " " + 16777215 + " " + Resource.points);
            }
            
            // The limit check above keeps the value well within int range, so the narrowing cast
            // does not overflow.
            return (int)prevAddOrRowNo;
        }
        /// <summary>
        /// Returns every individual row number already occupied by profile rows, using the same
        /// tree walk and the same rules for isModify, curRow and HSB_Master as GetNextProfileRowNo.
        /// Example: a row at 1 with 2 points and a row at 5 with 1 point give [1, 2, 5].
        /// </summary>
        public List<long> getUsedRowNumberList(long nPoints, bool isModify, EasyConnect.EasyConnectObjects.Protocols.Row curRow)
        {
            int _nPoints = 1;
            bool present = true;
            bool isHSBM = false;
            GenericObject protConfigObj = null;

            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject dev in protConfigObj.ChildList)
            {
                GenericObject chnObj = dev;
                if (chnObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                    isHSBM = true;
            }
            //storing address and byteno
            SortedList<long, long> addressesAndNoOfPoints = new SortedList<long, long>();

            while (present)
            {
                present = false;
                foreach (GenericObject child in protConfigObj.ChildList)
                {
                    GenericObject chnObj = child;
                    if (child.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject globalChnChild in child.ChildList)
                        {
                            if (globalChnChild.ElementType == ElementType.Channel)
                            {
                                chnObj = globalChnChild;
                                if (chnObj is Channel)
                                {
                                    foreach (GenericObject stnObj in chnObj.ChildList)
                                    {
                                        GenericObject genObj = stnObj;
                                        if (genObj is Station)
                                        {
                                            foreach (GenericObject profObj in genObj.ChildList)
                                            {
                                                GenericObject childObj = profObj;
                                                if (childObj.ElementType == ElementType.ProfileRow && (!isModify || (isModify && (Row)childObj != curRow)))
                                                {
                                                    if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                        _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                                    else
                                                        _nPoints = 1;
                                                    addressesAndNoOfPoints.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                                }

                                                if (childObj.ElementType == ElementType.ProfileRow && (isModify && (Row)childObj == curRow && isHSBM))
                                                {
                                                    if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                        _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                                    else
                                                        _nPoints = 1;
                                                    addressesAndNoOfPoints.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (chnObj is Channel)
                        {
                            foreach (GenericObject stnObj in chnObj.ChildList)
                            {
                                GenericObject genObj = stnObj;
                                if (genObj is Station)
                                {
                                    foreach (GenericObject profObj in genObj.ChildList)
                                    {
                                        GenericObject childObj = profObj;
                                        if (childObj.ElementType == ElementType.ProfileRow && (!isModify || (isModify && (Row)childObj != curRow)))
                                        {
                                            if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                            else
                                                _nPoints = 1;
                                            addressesAndNoOfPoints.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                        }

                                        if (childObj.ElementType == ElementType.ProfileRow && (isModify && (Row)childObj == curRow && isHSBM))
                                        {
                                            if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                            else
                                                _nPoints = 1;
                                            addressesAndNoOfPoints.Add(((Row)childObj).RowNumber, ((Row)childObj).RowNumber + _nPoints - 1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            List<long> usedAddressesList = new List<long>();

            // Each recorded range is expanded one number at a time in ascending start order, so a
            // row with a large NPOINTS adds that many entries.
            foreach (KeyValuePair<long, long> kp in addressesAndNoOfPoints)
            {
                for (long add = kp.Key; add <= kp.Value; add++)
                {
                    usedAddressesList.Add(add);
                }
            }

            return usedAddressesList;
        }
        /// <summary>
        /// Collects every alias name held in the NAME parameter of every profile row, splitting
        /// each on ':' so a multi-point row contributes one name per point. When modifying, curRow
        /// is skipped so its own names are not treated as taken. Stations come from GetAllStations,
        /// which also reaches Globals channels.
        /// </summary>
        public List<string> getUsedPointAlaisNames(long nPoints, bool isModify, EasyConnect.EasyConnectObjects.Protocols.Row curRow)
        {
            string getLogValuesStr = string.Empty;
            string[] getLogValues = null;
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            List<string> usedNameList = new List<string>();
            // GetAllStations picks its container separately and also accepts an APPSettings child.
            List<Station> stnLst = GetAllStations();
            foreach (GenericObject stn in stnLst)
            {
                foreach (GenericObject profRow in stn.ChildList)
                {
                    // Rows without a NAME parameter or with an empty NAME add nothing.
                    if (profRow.ElementType == ElementType.ProfileRow && (!isModify || (isModify && (Row)profRow != curRow)))
                    {
                        getLogValuesStr = string.Empty;
                        if (profRow.Parameters.Contains("NAME"))
                        {
                            if (!string.IsNullOrEmpty(((Parameter)profRow.Parameters["NAME"]).XmlInnerText))
                            {
                                getLogValuesStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                                getLogValues = null;
                                // Split keeps empty parts, so "A::B" adds "A", an empty string and
                                // "B".
                                getLogValues = getLogValuesStr.Split(':');
                                for (int i = 0; i < getLogValues.Length; i++)
                                    usedNameList.Add(getLogValues[i]);
                            }
                        }
                    }
                }
            }
            return usedNameList;
        }

        /// <summary>
        /// Totals the points of all profile rows (NPOINTS, or 1 when absent) and reports through
        /// MaxRowNo the end row of the highest-starting row seen. For SYNC1811, SYNC941 and SYNC943
        /// the tree is not walked and both results are 0.
        /// </summary>
        public int GetNoOfPointsConfigured(out int MaxRowNo)
        {
            int noOfPointsUsed = 0;
            int _nPoints = 0;
            int rNo = 0;
            MaxRowNo = 0;
            bool present = true;

            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            // Clearing present before the loop skips the walk entirely for these three models.
            if (converterType == ConverterList.SYNC1811 || converterType == ConverterList.SYNC941 || converterType == ConverterList.SYNC943)
            {
                present = false;
            }

            // Only one pass is made, because present is reset to false at the top and never set
            // again.
            while (present)
            {
                present = false;
                foreach (GenericObject child in protConfigObj.ChildList)
                {
                    GenericObject chnObj = child;
                    if (child.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject globalChnChild in child.ChildList)
                        {
                            if (globalChnChild.ElementType == ElementType.Channel)
                            {
                                chnObj = globalChnChild;
                                foreach (GenericObject stnObj in chnObj.ChildList)
                                {
                                    GenericObject genObj = stnObj;
                                    if (genObj is Station)
                                    {
                                        foreach (GenericObject profObj in genObj.ChildList)
                                        {
                                            GenericObject childObj = profObj;
                                            if (childObj.ElementType == ElementType.ProfileRow)
                                            {
                                                if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                    _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                                else
                                                    _nPoints = 1;
                                                // Each row adds its NPOINTS; a missing NPOINTS
                                                // counts as 1 point, and the value must parse as an
                                                // integer.
                                                noOfPointsUsed += _nPoints;
                                                rNo = ((Row)childObj).RowNumber;
                                                // MaxRowNo moves only when a row starts beyond the
                                                // current value, and then becomes that row's last
                                                // row. Example: row 1 with 5 points gives 5, then
                                                // row 6 with 2 points gives 7.
                                                if (rNo > MaxRowNo)
                                                    MaxRowNo = rNo + _nPoints - 1;
                                            }
                                        }
                                    }
                                }

                            }
                        }


                    }
                    else
                    {
                        if (chnObj is Channel)
                        {
                            foreach (GenericObject stnObj in chnObj.ChildList)
                            {
                                GenericObject genObj = stnObj;
                                if (genObj is Station)
                                {
                                    foreach (GenericObject profObj in genObj.ChildList)
                                    {
                                        GenericObject childObj = profObj;
                                        if (childObj.ElementType == ElementType.ProfileRow)
                                        {
                                            if (childObj.Parameters.Contains(CONVERTER_NPOINTS))
                                                _nPoints = Convert.ToInt32(((Parameter)childObj.Parameters[CONVERTER_NPOINTS]).XmlInnerText);
                                            else
                                                _nPoints = 1;
                                            noOfPointsUsed += _nPoints;
                                            rNo = ((Row)childObj).RowNumber;
                                            if (rNo > MaxRowNo)
                                                MaxRowNo = rNo + _nPoints - 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return noOfPointsUsed;
        }

        /// <summary>
        /// Returns the first Station whose StationNo matches, searching channels directly under the
        /// ProtocolConfiguration child and channels inside Globals, in child-list order; returns
        /// null when none matches.
        /// </summary>
        public EasyConnect.EasyConnectObjects.Protocols.Station GetStation(uint stationNo)
        {
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }
            // For each child of the container, direct channels are checked before a Globals
            // child's channels, so if two stations share a number the one met first in the child
            // list wins.
            foreach (GenericObject childObj in protConfigObj.ChildList)
            {
                if (childObj.ElementType == ElementType.Channel && childObj is Channel)
                {
                    foreach (GenericObject grandChild in childObj.ChildList)
                    {
                        GenericObject greatGrandChild = grandChild;
                        if (greatGrandChild is Station && ((Station)greatGrandChild).StationNo == stationNo)
                        {
                            return (Station)greatGrandChild;
                        }
                    }
                }
                if (childObj.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalObj in childObj.ChildList)
                    {
                        if (globalObj is Channel)
                        {
                            foreach (GenericObject grandChild in globalObj.ChildList)
                            {
                                GenericObject greatGrandChild = grandChild;
                                if (greatGrandChild is Station && ((Station)greatGrandChild).StationNo == stationNo)
                                {
                                    return (Station)greatGrandChild;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same search as the numeric overload, but matches the station's displayName exactly
        /// (case-sensitive) and returns null when none matches.
        /// </summary>
        public EasyConnect.EasyConnectObjects.Protocols.Station GetStation(string stnAliasName)
        {
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }
            foreach (GenericObject childObj in protConfigObj.ChildList)
            {
                if (childObj.ElementType == ElementType.Channel && childObj is Channel)
                {
                    foreach (GenericObject grandChild in childObj.ChildList)
                    {
                        GenericObject greatGrandChild = grandChild;
                        // Exact string equality; a partial alias does not match, unlike
                        // GetChannel, which uses Contains.
                        if (greatGrandChild is Station && ((Station)greatGrandChild).displayName == stnAliasName)
                        {
                            return (Station)greatGrandChild;
                        }
                    }
                }
                if (childObj.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalObj in childObj.ChildList)
                    {
                        if (globalObj is Channel)
                        {
                            foreach (GenericObject grandChild in globalObj.ChildList)
                            {
                                GenericObject greatGrandChild = grandChild;
                                if (greatGrandChild is Station && ((Station)greatGrandChild).displayName == stnAliasName)
                                {
                                    return (Station)greatGrandChild;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists every Station under channels placed directly in the protocol container and under
        /// channels inside Globals, in child-list order. The container is the first
        /// ProtocolConfiguration or APPSettings child and must exist.
        /// </summary>
        public List<Station> GetAllStations()
        {
            List<Station> stationList = new List<Station>();
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration || child.ElementType == ElementType.APPSettings)
                {
                    protConfigObj = child;
                    break;
                }
            }
            foreach (GenericObject childObj in protConfigObj.ChildList)
            {
                if (childObj.ElementType == ElementType.Channel && childObj is Channel)
                {
                    foreach (GenericObject grandChild in childObj.ChildList)
                    {
                        GenericObject greatGrandChild = grandChild;
                        if (greatGrandChild is Station)
                        {
                            stationList.Add((Station)greatGrandChild);
                        }
                    }
                }
                if (childObj.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalObj in childObj.ChildList)
                    {
                        if (globalObj is Channel)
                        {
                            foreach (GenericObject grandChild in globalObj.ChildList)
                            {
                                GenericObject greatGrandChild = grandChild;
                                if (greatGrandChild is Station)
                                    stationList.Add((Station)greatGrandChild);
                            }
                        }
                    }
                }
            }
            return stationList;
        }

        /// <summary>
        /// Lists channels directly in the protocol container and channels inside Globals. Unlike
        /// most lookups here, it returns an empty list when neither a ProtocolConfiguration nor an
        /// APPSettings child exists.
        /// </summary>
        internal List<Channel> GetAllChannels()
        {
            List<Channel> channelList = new List<Channel>();
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration || child.ElementType == ElementType.APPSettings)
                {
                    protConfigObj = child;
                    break;
                }
            }
            // This null guard is what lets GetChannel and CanAddChildElement run on a device with
            // no protocol container.
            if (protConfigObj != null)
            {
                foreach (GenericObject childObj in protConfigObj.ChildList)
                {
                    if (childObj.ElementType == ElementType.Channel && childObj is Channel)
                    {
                        channelList.Add((Channel)childObj);
                    }
                    else if (childObj.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject globalObj in childObj.ChildList)
                        {
                            if (globalObj.ElementType == ElementType.Channel && globalObj is Channel)
                            {
                                channelList.Add((Channel)globalObj);
                            }
                        }
                    }
                }
            }
            return channelList;
        }

        /// <summary>
        /// Returns the first channel whose Name contains chnlName as a substring, or null. Example:
        /// "DLMS Slave" matches a channel named "DLMS Slave 1"; order follows GetAllChannels.
        /// </summary>
        public Channel GetChannel(string chnlName)
        {
            List<Channel> channelList = new List<Channel>();
            channelList = GetAllChannels();
            foreach (GenericObject child in channelList)
            {
                // Contains is case-sensitive, so a differently cased search text does not match.
                if (child is Channel && ((Channel)child).Name.Contains(chnlName))
                {
                    return (Channel)child;
                }
            }
            return null;
        }
        /// <summary>
        /// Alias variant: matches displayName by substring instead of Name; the int argument is not
        /// read and only tells this overload apart from the one above.
        /// </summary>
        public Channel GetChannel(string chnlAliasName, int i)
        {
            List<Channel> channelList = new List<Channel>();
            channelList = GetAllChannels();
            foreach (GenericObject child in channelList)
            {
                if (child is Channel && ((Channel)child).displayName.Contains(chnlAliasName))
                {
                    return (Channel)child;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Name of every channel, taking a Globals child's channels at that child's
        /// position in the list and direct channels at theirs. For SYNC1811, SYNC941 and SYNC943 it
        /// returns an empty list without looking for a container; other models need a
        /// ProtocolConfiguration child.
        /// </summary>
        internal List<string> GetAllChannelNames()
        {
            List<string> chnNames = new List<string>();
            if (converterType == ConverterList.SYNC1811 || converterType == ConverterList.SYNC941 || converterType == ConverterList.SYNC943)
            {
                return chnNames;
            }

            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            // Names are collected in the order the children appear, so a Globals child's channels
            // are listed at that child's position.
            foreach (GenericObject childObj in protConfigObj.ChildList)
            {
                if (childObj.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalObj in childObj.ChildList)
                    {
                        if (globalObj.ElementType == ElementType.Channel && globalObj is Channel)
                        {
                            chnNames.Add(globalObj.Name);
                        }
                    }
                }
                if (childObj.ElementType == ElementType.Channel && childObj is Channel)
                {
                    chnNames.Add(childObj.Name);
                }
            }

            return chnNames;
        }

        /// <summary>
        /// Decides whether this device may change model to modifyTo. It compares serial port use
        /// with the port count the target supports and asks Yes/No when that count would be
        /// exceeded. It then rejects the change outright when dial-up, dial-in, VPN, web server
        /// (HMI) or NAT settings exist that the target does not support. The port prompts overwrite
        /// result in order, so the last answered prompt counts, and any failed feature check
        /// afterwards forces false.
        /// </summary>
        public bool CanModify(ConverterList modifyTo)
        {
            bool result = true;

            int noOfEthernetPortsInConverter = 0;
            // The current serial port count is parsed from the XML text of the serial ports
            // parameter; InitializeParameters must have run.
            Parameter param = (Parameter)Parameters[CONVERTER_SERIAL_PORTS];
            int noOfSpReq = Convert.ToInt32(param.XmlInnerText);
            int noOfSpHWSupported = 0;
            string comPortsNotAvailable = string.Empty;

            #region NoOfSerialPorts
            // Maps each target model to its hardware serial port count; a model not listed keeps
            // 0, so every used port is then over the limit.
            if (modifyTo == ConverterList.KSGL_S)
            {
                noOfSpHWSupported = 2;
            }
            else if (modifyTo == ConverterList.KSGL_M)
            {
                noOfSpHWSupported = 4;
            }
            else if (modifyTo == ConverterList.KSGLS1R1OEM)
            {
                noOfSpHWSupported = 1;
            }
            else if (modifyTo == ConverterList.KSGLS2R1OEM)
            {
                noOfSpHWSupported = 2;
            }
            else if (modifyTo == ConverterList.KSGL_P)
            {
                noOfSpHWSupported = 4;
            }
            else if (modifyTo == ConverterList.KPG16)
            {
                noOfSpHWSupported = 16;
            }
            else if (modifyTo == ConverterList.SYNC2100S6R1)
            {
                noOfSpHWSupported = 6;
            }
            else if (modifyTo == ConverterList.SYNC3000S16F2)
            {
                noOfSpHWSupported = 16;
            }
            else if (modifyTo == ConverterList.SYNC3000S16R2)
            {
                noOfSpHWSupported = 16;
            }
            else if (modifyTo == ConverterList.SYNC3000S8R2)
            {
                noOfSpHWSupported = 8;
            }
            else if (modifyTo == ConverterList.SYNC1000)
            {
                noOfSpHWSupported = 2;
            }
            else if (modifyTo == ConverterList.SYNC221)
            {
                noOfSpHWSupported = 2;
            }
            else if (modifyTo == ConverterList.SYNC241)
            {
                noOfSpHWSupported = 4;
            }
            else if (modifyTo == ConverterList.SYNC211)
            {
                noOfSpHWSupported = 1;
            }
            else if (modifyTo == ConverterList.SYNC2000S6R1)
            {
                noOfSpHWSupported = 6;
            }
            else if (modifyTo == ConverterList.SYNC2000S4R2)
            {
                noOfSpHWSupported = 4;
            }
            else if (modifyTo == ConverterList.SYNC3000S8R3)
            {
                noOfSpHWSupported = 8;
            }
            else if (modifyTo == ConverterList.SYNC3000S16R4)
            {
                noOfSpHWSupported = 16;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R6X)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC4000KPDCX)
            {
                noOfSpHWSupported = 2;
            }
            else if (modifyTo == ConverterList.SYNC4000CCG)
            {
                // The four SYNC4000-family targets allow 512 serial ports and set
                // noOfEthernetPortsInConverter to 0; that 0 drives the separate prompt further
                // down.
                noOfSpHWSupported = 512;
                noOfEthernetPortsInConverter = 0;
            }
            else if (modifyTo == ConverterList.SYNC4000PDC)
            {
                noOfSpHWSupported = 512;
                noOfEthernetPortsInConverter = 0;
            }
            else if (modifyTo == ConverterList.SYNC4000Cloud)
            {
                noOfSpHWSupported = 512;
                noOfEthernetPortsInConverter = 0;
            }
            else if (modifyTo == ConverterList.SYNC4021M2MGateway)
            {
                noOfSpHWSupported = 512;
                noOfEthernetPortsInConverter = 0;
            }
            else if (modifyTo == ConverterList.SYNC1711)
            {
                noOfSpHWSupported = 3;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R6)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC2000S6F1)
            {
                noOfSpHWSupported = 6;
            }
            else if (modifyTo == ConverterList.SYNC2000S2R1)
            {
                noOfSpHWSupported = 6;
            }
            else if(modifyTo == ConverterList.SYNC3000S12R6PDC)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R6M2MGateway)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R2)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R4)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R4F1)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC3000S12R2F2)
            {
                noOfSpHWSupported = 12;
            }
            else if (modifyTo == ConverterList.SYNC261)
            {
                noOfSpHWSupported = 4;
            }
            #endregion
            // Entered whenever the configured count is at least the target's hardware count; with
            // an unlisted target (0) any non-negative count enters.
            if (noOfSpReq >= noOfSpHWSupported)
            {
                List<Converter.UsedPorts> usedComPort = GetUsedComPorts();
                // This note depends on the current model, not the target: on a SYNC1000 configured
                // with exactly one serial port it shows a plain message and does not change
                // result.
                if (converterType == ConverterList.SYNC1000)
                {
                    if (noOfSpReq == 1)
                    {
                        MessageBox.Show(Resource.comport1isaninternalmodemport);
                    }
                }

                // More ports in use than the target has: the user is asked, and Yes keeps result
                // true while No makes it false. SYNC4000CCG as the current model only changes the
                // wording.
                if (usedComPort.Count > noOfSpHWSupported)
                {
                    if (converterType != ConverterList.SYNC4000CCG)
                    {
                        if (MessageBox.Show(Resource.themaximumnumberofcomportsavailablefor + " " + modifyTo.ToString() + " " + Resource.is1 + " " + noOfSpHWSupported + "," + Resource.andyouarealreadyconfigured + " " + usedComPort.Count + " Com Ports. " + Resource.doyouwanttocontinueanyway, "Com Ports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(Resource.themaximumnumberofcomportsconfiguredefor + " " + modifyTo.ToString() + " " + Resource.is1  + " " + noOfSpHWSupported + "," + Resource.andyouarealreadyconfigured + " " + usedComPort.Count + " Com Ports. " + Resource.doyouwanttocontinueanyway, "Com Ports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    // Otherwise, every used port whose number exceeds the target's count is listed
                    // with its owner's name.
                    foreach (Converter.UsedPorts usedKey in usedComPort)
                    {
                        // The port number is read by removing "Com" and parsing the rest. Example:
                        // "Com5" held by channel "Ch A" on a 4-port target adds ",Com5(Ch A)".
                        if (Convert.ToInt32(usedKey.comPort.Replace("Com", string.Empty)) > noOfSpHWSupported)
                        {
                            comPortsNotAvailable += "," + usedKey.comPort + "(" + usedKey.genObj.Name + ")";
                        }
                    }
                    if (!string.IsNullOrEmpty(comPortsNotAvailable))
                    {
                        // Drops the leading comma added before the first entry. Example: ",Com5(Ch
                        // A),Com6(Ch B)" becomes "Com5(Ch A),Com6(Ch B)".
                        comPortsNotAvailable = comPortsNotAvailable.Remove(0, 1);
                        // A comma left in the list means two or more ports, which picks the plural
                        // verb for the message.
                        string plurification = comPortsNotAvailable.Contains(",") ? " " + Resource.are + " " : " " + Resource.is1 + " ";
                        if (MessageBox.Show(comPortsNotAvailable + plurification + " " + Resource.notavailablein + " " + modifyTo.ToString() + ". " + Resource.doyouwanttocontinueanyway, "Com Ports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            // For the SYNC4000 family the allowed count is the 0 set above, so any port in use
            // triggers this second prompt, whose answer overwrites the result of the first.
            if (modifyTo == ConverterList.SYNC4000CCG
             || modifyTo == ConverterList.SYNC4000PDC
             || modifyTo == ConverterList.SYNC4000Cloud
             || modifyTo == ConverterList.SYNC4021M2MGateway
            )
            {
                // With a count of 0 this holds for any non-negative configured count, so only
                // usedComPort.Count decides whether the prompt appears.
                if (noOfSpReq >= noOfEthernetPortsInConverter)
                {
                    List<Converter.UsedPorts> usedComPort = GetUsedComPorts();

                    if (usedComPort.Count > noOfEthernetPortsInConverter)
                    {
                        if (MessageBox.Show(Resource.thedefaultnoofserialportsconfiguredfor + " " + modifyTo.ToString() + Resource.is1 + " " + noOfEthernetPortsInConverter + "," + Resource.andyouarealreadyconfigured + " " + usedComPort.Count + " Com Ports." + Resource.pleasereconfigurethenoofserialports + ". " + Resource.doyouwanttocontinueanyway, "Com Ports", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            #region Dial-up
            // If dial-up settings exist and the target has no dial-up support, the change is
            // refused with an information message; no prompt can override this.
            if (!GenericFunctions.SupportDialup(modifyTo) && GetDialupSettingsObj() != null)
            {
                MessageBox.Show(Resource.youcannotmodifyto + modifyTo + "' " + Environment.NewLine + Resource.sinceyouareconfigureddialupand + modifyTo + Resource.hasnosupportfordialup, Resource.dialupexists, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            #endregion

            #region Dial-in
            // Same rule for dial-in settings, looked up only under a Settings child.
            if (!GenericFunctions.SupportDialup(modifyTo) && GetDialinSettingsObj() != null)
            {
                MessageBox.Show(Resource.youcannotmodifyto + modifyTo + "'. " + Environment.NewLine + Resource.sinceyouareconfigureddialinand + modifyTo + Resource.hasnosupportfordialin, Resource.dialinexists, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            #endregion

            #region VPN
            // VPN settings are only looked up when the target lacks VPN support; the message names
            // whether a server or a client is configured.
            if (!GenericFunctions.SupportVPN(modifyTo))
            {
                GenericObject gen = GetVPNServerOrClientSettings();

                if (gen != null)
                {
                    string str = Resource.youcannotmodifyto + modifyTo + "'";
                    str += Environment.NewLine + Resource.sinceyouareconfiguredthedeviceasa;

                    if (gen.ElementType == GlobalData.ElementType.VPNServer)
                        str += "VPN Server";
                    else
                        str += "VPN Client";

                    str += " " + Resource.and + " '" + modifyTo + Resource.hasnosupportforvpn;
                    MessageBox.Show(str, Resource.configuredinthevpn, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    result = false;
                }
            }
            #endregion

            #region WebServer
            // A web server (HMI) object under any settings container blocks a target without HMI
            // support.
            if (!GenericFunctions.SupportHMI(modifyTo) && GetWebServrSettingsObj() != null)
            {
                MessageBox.Show(Resource.youcannotmodifyto + modifyTo + "' ," + Resource.sinceyouareconfiguredhmi + " and '" + modifyTo + "' " + Resource.hasnosupportforhmi, Resource.hmiexists, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            #endregion

            #region NAT Rules
            // NAT rules are looked for under the network object, so a device without a network
            // object passes this check.
            if (!GenericFunctions.SupportNATPolicies(modifyTo))
            {
                if (GetNATSettingsObj() != null)
                {
                    MessageBox.Show(Resource.youcannotmodifyto + modifyTo + "' ," + Resource.sinceyouareconfigurednatpolicies + Resource.and + " '" + modifyTo + "' " + Resource.hasnosupportfornatpolicies, Resource.natpoliciesexists, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    result = false;
                }
            }
            #endregion
            
            // False if any feature check failed; otherwise the answer to the last port prompt
            // shown, or true when none was shown.
            return result;
        }

        /// <summary>
        /// Checks the limits for adding a child of elementType with protocolType before it is
        /// created, returning false after telling the user why. Channel adds are limited by total
        /// count, by single-channel protocols and by single-instance protocol types. Station-like
        /// adds are limited by the total station count. Serial consumers are checked against the
        /// configured serial port count, where the user may choose to continue anyway.
        /// </summary>
        public bool CanAddChildElement(string protocolType, ElementType elementType)
        {
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration || child.ElementType == ElementType.APPSettings)
                {
                    protConfigObj = child;
                    break;
                }
            }

            if (elementType == ElementType.Channel)
            {
                List<Channel> chnlLst = GetAllChannels();
                int noOfChnls = chnlLst.Count;
                // At most 254 channels in total, counting direct and Globals channels as returned
                // by GetAllChannels.
                if (noOfChnls >= 254)
                {
                    MessageBox.Show(Resource.youcanconfigureonly + " " + 254 + " " + Resource.channelsfor + " " + this.Name, "Channel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                {
                    // With DLMS_API or DLMS_TUNNEL the new channel is refused when any channel of
                    // any protocol already exists.
                    if (protocolType == "DLMS_API" || protocolType == "DLMS_TUNNEL")
                    {
                        if (noOfChnls >= 1)
                        {
                            MessageBox.Show(Resource.youcanconfigureonly + " " + 1 + " " + Resource.channelsfor + " " + this.Name, "Channel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }

                    // Each protocol named below may appear at most once: the add is refused when
                    // an existing channel already has the same type.
                    foreach (Channel channel in chnlLst)
                    {
                        if (channel.ProtocolType == ProtocolList.getProtocol("HSB_Master") && protocolType == ProtocolList.getProtocol("HSB_Master"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyonehsbmasterchannel, "HSB Master channel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("IOBoard_Master") && protocolType == ProtocolList.getProtocol("IOBoard_Master"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyoneiobordmasterchannel, "IOBord Master channel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("FileTransfer_Slave") && protocolType == ProtocolList.getProtocol("FileTransfer_Slave"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyonefiletransferslavechannel, "File Transfer Slave channel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("LogicInterface_Master") && protocolType == ProtocolList.getProtocol("LogicInterface_Master"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyonelogicinterfacemasterchannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && protocolType == ProtocolList.getProtocol("IEC61850_Server"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyoneiec61850peerserverchannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") && protocolType == ProtocolList.getProtocol("IEC61850_Client"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyoneiec61850peerclientchannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("SNMPSlave") && protocolType == ProtocolList.getProtocol("SNMPSlave"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyonesnmpslavechannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("ICCP_Peer") && protocolType == ProtocolList.getProtocol("ICCP_Peer"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyoneiccppeerchannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        if (channel.ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master") && protocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
                        {
                            MessageBox.Show(Resource.youcanconfigureonlyonezigbeesepmasterchannel, channel.ProtocolName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }
            // Station-like elements are limited to 16777215 stations, counted only under channels
            // placed directly in the protocol container.
            if (elementType == ElementType.SlaveStation || elementType == ElementType.MasterStation || elementType == ElementType.Input
                || elementType == ElementType.Output || elementType == ElementType.Client || elementType == ElementType.Server)
            {
                uint noOfStations = 0;
                // protConfigObj may be either container type here and must exist; Globals channels
                // are not counted because a Globals child is not a Channel.
                foreach (GenericObject childObj in protConfigObj.ChildList)
                {
                    if (childObj is Channel)
                    {
                        foreach (GenericObject grandChild in childObj.ChildList)
                        {
                            if (grandChild is Station)
                            {
                                noOfStations++;
                            }
                        }
                    }
                }
                if (noOfStations >= 16777215u)
                {
                    MessageBox.Show(Resource.youcanconfigureonly + " " + 16777215u + " Stations", "Station", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // Serial channel protocols, receive and transmit channels, and inputs and outputs each
            // need a serial port, so they are checked against the configured count.
            if ((elementType == ElementType.Channel && isSerialChannel(protocolType)) || elementType == ElementType.RChannel || elementType == ElementType.TChannel || elementType == ElementType.Input || elementType == ElementType.Output)
            {
                Parameter param = (Parameter)Parameters[CONVERTER_SERIAL_PORTS];
                int noOfSp = Convert.ToInt32(param.XmlInnerText);
                List<Converter.UsedPorts> usedComPort = GetUsedComPorts();
                // The check fires when the ports already in use reach the configured count, before
                // the new element takes one. Example: 4 configured with 4 in use asks; 3 in use
                // passes.
                if (usedComPort.Count >= noOfSp)
                {
                    // On SYNC1000 with exactly two ports in use, one of them held by dial-up, the
                    // add is allowed without asking.
                    if (usedComPort.Count == 2 && (converterType == ConverterList.SYNC1000))
                    {
                        foreach (Converter.UsedPorts ups in usedComPort)
                        {
                            if (ups.genObj.ElementType == GlobalData.ElementType.Dialup)
                            {
                                return true;
                            }
                        }
                    }
                    // The word "Maximum" appears in the prompt for every model except the four
                    // SYNC4000-family ones.
                    string maxStr = "";
                    if (converterType != ConverterList.SYNC4000CCG && converterType != ConverterList.SYNC4000PDC && converterType != ConverterList.SYNC4000Cloud && converterType != ConverterList.SYNC4021M2MGateway)
                    {
                        maxStr = "Maximum";
                    }

                    if (converterType == ConverterList.SYNC4000CCG)
                    {
                        if (MessageBox.Show(Resource.themaximumnumberofcomportsconfiguredefor + " " + modelVariantMap.getLatestConvName(Convert.ToString(converterType)) + " " + Resource.is1 + noOfSp + "," + Resource.andyouhavealreadyconfigured + " " + usedComPort.Count + " Com ports. " + Resource.doyouwanttocontinueanyway, "Channel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(Resource.the + " " + maxStr + " " + Resource.numberofcomportsavailablefor + " " + modelVariantMap.getLatestConvName(Convert.ToString(converterType)) + " " + Resource.is1 + noOfSp + "," + Resource.andyouarealreadyconfigured + " " + usedComPort.Count + " Com ports. " + Resource.doyouwanttocontinueanyway, "Channel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Suggests a serial port for channelObj: the lowest "Com" number not held by another
        /// object, limited by the model's port display list, with model-specific fixed answers for
        /// SYNC1000 dial-up, Zigbee SEP Master, SYNC1711, SYNC261 and SYNC4000CCG. It returns
        /// "Com1" when every candidate is taken.
        /// </summary>
        public string GetDefaultComPort(GenericObject channelObj)
        {
            int index = 0;
            // Starting the counter at 1 means the first candidate tried is Com2, so these two
            // models never receive Com1 from the search.
            if (converterType == ConverterList.SYNC1000 || converterType == ConverterList.SYNC4000CCG)
            {
                index = 1;
            }

            bool present = true;
            List<Converter.UsedPorts> portsList = GetUsedComPorts();

            // While first is still true, a SYNC1000 dial-up object is given Com1 without a search.
            if (first == true && channelObj.ElementType == ElementType.Dialup && converterType == ConverterList.SYNC1000)
            {
                return "Com" + 1;
            }

            // The first Zigbee SEP Master channel gets a fixed port. chCnt counts channel names
            // containing "Zigbee SEP Master" on the device two levels above the channel, so a
            // count of 1 means only this channel.
            if (channelObj.ElementType == ElementType.Channel && channelObj.ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
            {
                int chCnt = 0;
                if (channelObj.Parent.Parent.ElementType == ElementType.Converter)
                {
                    Converter conv = (Converter)channelObj.Parent.Parent;
                    foreach (string chName in conv.GetAllChannelNames())
                    {
                        if (chName.Contains("Zigbee SEP Master"))
                            chCnt++;
                    }
                }

                // On SYNC1711 that fixed port is the internal RF port; on other models it is Com2.
                // With two or more such channels the normal search runs.
                if (chCnt == 1 && converterType == ConverterList.SYNC1711)
                {
                    return "Com3(Internal: RF)";
                }
                else if (chCnt == 1)
                {
                    return "Com2";
                }
            }

            // Tries Com1, Com2 and so on up to the length of the model's display list, stopping at
            // the first number that no other object holds. Example: Com1 and Com2 in use with a
            // list of 4 stops at 3.
            while (present && index < GenericFunctions.GetComPortDisplayList(converterType).Count)
            {
                index++;
                present = false;
                foreach (Converter.UsedPorts ups in portsList)
                {
                    if (ups.genObj != channelObj && ups.comPort == "Com" + index)
                    {
                        present = true;
                        break;
                    }
                }
            }

            // Every candidate up to the list length was taken, so Com1 is suggested even though it
            // is in use.
            if (present)
                return "Com" + 1;
            else
            {
                // On SYNC1711, the free ports 2 and 3 are returned under their internal names
                // instead of the plain "Com" form.
                if (index == 2 && converterType == ConverterList.SYNC1711)
                {
                    return "Com2(Internal: Modem)";
                }
                else if (index == 3 && converterType == ConverterList.SYNC1711)
                {
                    return "Com3(Internal: RF)";
                }
                else if (converterType == ConverterList.SYNC261)
                {
                    // SYNC261 always gets Com2 here, whatever free number the search found.
                    return "Com2";
                }
                else if (portsList.Count == 0 && converterType == ConverterList.SYNC4000CCG)
                {
                    return "Com2";
                }
                
                // Returns the found number while the ports in use do not outnumber the display
                // list; when more ports are in use than the model lists, Com1 is returned instead.
                if (portsList.Count <= GenericFunctions.GetComPortDisplayList(converterType).Count)
                {
                    return "Com" + index;
                }
                else
                    return "Com1";
            }
        }

        /// <summary>
        /// Checks whether genObj may switch to newComPort. It warns about SYNC1000's internal modem
        /// port, about SYNC4000CCG port counts above the configured number, and about another
        /// object already holding the port. Each warning is a Yes/No question: No returns false,
        /// Yes goes on. Confirming a clash with a SYNC1000 dial-up object moves that dial-up to
        /// another port.
        /// </summary>
        public bool ValidateComPort(GenericObject genObj, string newComPort)
        {
            bool canContinue = false;
            int portNo = 0;
            Parameter param = (Parameter)Parameters[CONVERTER_SERIAL_PORTS];
            int noOfSp = Convert.ToInt32(param.XmlInnerText);

            // The port number is parsed from the text after "Com" for most models. SYNC1711 and
            // SYNC261 use display names with a suffix, so only the fourth character is read.
            if (converterType != ConverterList.SYNC1711 && converterType != ConverterList.SYNC261)
            {
                portNo = Convert.ToInt32(newComPort.Replace("Com", string.Empty));
            }
            else if (converterType == ConverterList.SYNC1711 || converterType == ConverterList.SYNC261)
            {
                // Subtracting 48, the character code of '0', turns the digit at index 3 into its
                // value. Example: "Com3(Internal: RF)" gives 3.
                portNo = Convert.ToInt16(newComPort[3] - 48);
            }

            // On SYNC1000, choosing Com1 for anything other than the dial-up object asks first,
            // because the message text names that port as the internal modem port.
            if (converterType == ConverterList.SYNC1000)
            {
                if (portNo == 1 && !canContinue && genObj.ElementType != GlobalData.ElementType.Dialup)
                {
                    canContinue = true;
                    if (MessageBox.Show(newComPort + Resource.istheinternalmodemportin + " " + modelVariantMap.getLatestConvName(System.Convert.ToString(converterType)) + " , " + Resource.doyouwanttocontinueanyway, newComPort + " " + Resource.isusedbyanotherdevice + " " + modelVariantMap.getLatestConvName(System.Convert.ToString(converterType)) + ".", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            if (converterType == ConverterList.SYNC1000)
            {
                noOfSp = 3;
            }

            // SYNC4000CCG asks only when more ports are already in use than the configured serial
            // port count; Yes continues to the clash check below.
            if (converterType == ConverterList.SYNC4000CCG)
            {
                List<Converter.UsedPorts> lstPorts = GetUsedComPorts();
                if (lstPorts.Count > noOfSp)
                {
                    if (MessageBox.Show(Resource.themaximumnumberofcomportsconfiguredefor + " " + GenericFunctions.GetModelDisplayName(Convert.ToString(converterType)) + " " + Resource.is1 + noOfSp + ",\n" + Resource.doyouwanttoproceed, newComPort + " " + Resource.isnotavailablein + " " + converterType, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // A port already held by a different object causes a prompt; with several holders only
            // the first one found is asked about.
            foreach (Converter.UsedPorts ups in GetUsedComPorts())
            {
                if (ups.genObj != genObj && ups.comPort == newComPort)
                {

                    if (MessageBox.Show(ups.genObj.displayName + " " + Resource.isusing + " " + newComPort + ", " + Resource.doyouwanttocontinueanyway, "Com Port", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Clearing first makes GetDefaultComPort search normally, and the dial-up
                        // object, which is excluded from its own clash check, is moved to the next
                        // free port in both its XML and cell text.
                        if (converterType == ConverterList.SYNC1000 && ups.genObj.ElementType == ElementType.Dialup)
                        {
                            first = false;
                            ((Parameter)ups.genObj.Parameters["Port"]).XmlInnerText = ((Parameter)ups.genObj.Parameters["Port"]).CellValue = GetDefaultComPort(ups.genObj);
                        }
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Decides whether a protocol uses a serial port. A fixed list of serial protocols returns
        /// true. DLMSSlave counts only when a channel whose name contains "DLMS Slave" exists and
        /// its CPROF cell text is "HDLC". Everything else is false.
        /// </summary>
        private bool isSerialChannel(string protocolType)
        {
            if (protocolType == ProtocolList.getProtocol("IEC_101_Master") || protocolType == ProtocolList.getProtocol("IEC_101_Slave") || protocolType == ProtocolList.getProtocol("IEC_103_Master") || protocolType == ProtocolList.getProtocol("IEC_103_Slave") || protocolType == ProtocolList.getProtocol("DNP_Serial_Master") || protocolType == ProtocolList.getProtocol("DNP_Serial_Slave") || protocolType == ProtocolList.getProtocol("Modbus_RTU_Master") || protocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") || protocolType == ProtocolList.getProtocol("SPA_Master") || protocolType == ProtocolList.getProtocol("SEL_Master") || protocolType == ProtocolList.getProtocol("NMEA0183_Slave") || protocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master") || protocolType == ProtocolList.getProtocol("RALBETO_Slave") || protocolType == ProtocolList.getProtocol("DLMSMaster") || protocolType == ProtocolList.getProtocol("RP570_Slave") || protocolType == ProtocolList.getProtocol("RP570_Master") || protocolType == ProtocolList.getProtocol("Courier_Master") || protocolType == ProtocolList.getProtocol("RTK_Master") || protocolType == ProtocolList.getProtocol("SPORT_Master") || protocolType == ProtocolList.getProtocol("EXCOM_Master") || protocolType == ProtocolList.getProtocol("IEC_1107_Master") || protocolType == ProtocolList.getProtocol("Zigbee_SEP_Master") || protocolType == ProtocolList.getProtocol("Event_Logger_Master") || protocolType == ProtocolList.getProtocol("PROCOME_Master"))
            {
                return true;
            }
            else
                if (protocolType == ProtocolList.getProtocol("DLMSSlave"))
                {
                    // The channel is looked up by name across the whole device, not passed in, so
                    // the first matching DLMS Slave channel's profile decides for every DLMSSlave
                    // check.
                    Channel chn = GetChannel("DLMS Slave");
                    if (chn != null)
                    {
                        Parameter param = (Parameter)chn.Parameters["CPROF"];
                        if (param.CellValue == "HDLC")
                            return true;
                    }
                    else
                        return false;
                }
            return false;
        }

        /// <summary>
        /// Lists the serial port names present on the machine running this program that no object
        /// in the configuration uses. Each name appears once, in the order SerialPort.GetPortNames
        /// returns them.
        /// </summary>
        public List<string> getAvailableComPorts()
        {
            List<string> comPorts = new List<string>();
            List<Converter.UsedPorts> portsList = GetUsedComPorts();
            // These are the host's own ports, so the result depends on the computer running the
            // tool, not on the configured device model.
            string[] comP = System.IO.Ports.SerialPort.GetPortNames();
            bool isAdded;
            foreach (string c in comP)
            {
                isAdded = false;
                foreach (Converter.UsedPorts ups in portsList)
                {
                    if (ups.comPort == c)
                    {
                        isAdded = true;
                        break;
                    }
                }
                if (!isAdded)
                {
                    if (!comPorts.Contains(c))
                    {
                        comPorts.Add(c);
                    }
                }
            }
            return comPorts;
        }

        /// <summary>
        /// Collects every serial port claim in the device: serial channels, Transparent_Peer
        /// stations, HSB_Master transmit and receive ports, SEPAM_Modbus_Master channels, receive
        /// and transmit sub-channels, and the dial-up and dial-in settings. Protocol entries are
        /// kept only when the parameter is enabled in the grid; dial-up and dial-in entries are
        /// always kept. Only channels directly in the ProtocolConfiguration child are scanned, and
        /// that child must exist.
        /// </summary>
        public List<Converter.UsedPorts> GetUsedComPorts()
        {
            Converter.UsedPorts usedPorts;
            List<Converter.UsedPorts> usedPortLst = new List<Converter.UsedPorts>();
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }
            Parameter param = null;
            // param is reset per top-level child so that one channel's parameter does not carry
            // into the next channel.
            foreach (GenericObject protConfChild in protConfigObj.ChildList)
            {
                param = null;
                if (protConfChild is Channel)
                {
                    // Serial channels store the port under "Port" or, failing that, "PORT"; a
                    // disabled port cell means the channel is not using a port and is left out.
                    if (isSerialChannel(((Channel)protConfChild).ProtocolType))
                    {
                        if (protConfChild.Parameters.Contains("Port"))
                        {
                            param = (Parameter)protConfChild.Parameters["Port"];
                        }
                        else
                        {
                            param = (Parameter)protConfChild.Parameters["PORT"];
                        }
                        // IsCellEnabled is the marker for an active port setting; the same rule
                        // applies to every protocol entry below.
                        if (param != null && param.IsCellEnabled)
                        {
                            usedPorts = new Converter.UsedPorts(protConfChild, param, param.XmlInnerText);
                            usedPortLst.Add(usedPorts);
                        }
                    }

                    // Each Transparent_Peer station can hold its own PORT, so a single channel can
                    // add several entries.
                    if (((Channel)protConfChild).ProtocolType == ProtocolList.getProtocol("Transparent_Peer"))
                    {
                        foreach (GenericObject genObj in protConfChild.ChildList)
                        {
                            if (genObj is Station)
                            {
                                if (genObj.Parameters.Contains("PORT"))
                                {
                                    param = (Parameter)genObj.Parameters["PORT"];
                                }
                                if (param != null && param.IsCellEnabled)
                                {
                                    usedPorts = new Converter.UsedPorts(genObj, param, param.XmlInnerText);
                                    usedPortLst.Add(usedPorts);
                                }
                            }
                        }
                    }
                    //For HSB master transmission and receive port. Should be considered in number of serial ports.
                    if (((Channel)protConfChild).ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                    {
                        // HSB_Master uses two ports, PORT and RPORT, and both count toward the
                        // serial port total.
                        if (protConfChild.Parameters.Contains("PORT"))
                        {
                            param = (Parameter)protConfChild.Parameters["PORT"];
                        }
                        if (param != null && param.IsCellEnabled)
                        {
                            usedPorts = new Converter.UsedPorts(protConfChild, param, param.XmlInnerText);
                            usedPortLst.Add(usedPorts);
                        }

                        // RPORT gets its own entry with the same owner, so one HSB channel can
                        // appear twice in the list.
                        if (protConfChild.Parameters.Contains("RPORT"))
                        {
                            param = (Parameter)protConfChild.Parameters["RPORT"];
                        }
                        if (param != null && param.IsCellEnabled)
                        {
                            usedPorts = new Converter.UsedPorts(protConfChild, param, param.XmlInnerText);
                            usedPortLst.Add(usedPorts);
                        }
                    }


                    if (((Channel)protConfChild).ProtocolType == ProtocolList.getProtocol("SEPAM_Modbus_Master"))
                    {
                        if (protConfChild.Parameters.Contains("PORT"))
                        {
                            param = (Parameter)protConfChild.Parameters["PORT"];
                        }
                        if (param != null && param.IsCellEnabled)
                        {
                            usedPorts = new Converter.UsedPorts(protConfChild, param, param.XmlInnerText);
                            usedPortLst.Add(usedPorts);
                        }
                    }

                    // Receive and transmit sub-channels under any channel also claim ports, named
                    // "Port" or "PORT".
                    foreach (GenericObject chGenObj in protConfChild.ChildList)
                    {
                        if (chGenObj is RChannel || chGenObj is TChannel)
                        {
                            if (chGenObj.Parameters.Contains("Port"))
                            {
                                param = (Parameter)chGenObj.Parameters["Port"];
                            }
                            else
                            {
                                param = (Parameter)chGenObj.Parameters["PORT"];
                            }
                            if (param != null && param.IsCellEnabled)
                            {
                                usedPorts = new Converter.UsedPorts(chGenObj, param, param.XmlInnerText);
                                usedPortLst.Add(usedPorts);
                            }
                        }
                    }
                }
            }
            // Dial-up and dial-in ports are added whenever the "Port" key exists, without the
            // IsCellEnabled test used for protocol ports.
            GenericObject dialupObj = GetDialupSettingsObj();
            if (dialupObj != null)
            {
                if (dialupObj.Parameters.ContainsKey("Port"))
                {
                    param = (Parameter)dialupObj.Parameters["Port"];
                    usedPorts = new Converter.UsedPorts(dialupObj, param, param.XmlInnerText);
                    usedPortLst.Add(usedPorts);
                }
            }

            GenericObject dialinObj = GetDialinSettingsObj();
            if (dialinObj != null)
            {
                if (dialinObj.Parameters.ContainsKey("Port"))
                {
                    param = (Parameter)dialinObj.Parameters["Port"];
                    usedPorts = new Converter.UsedPorts(dialinObj, param, param.XmlInnerText);
                    usedPortLst.Add(usedPorts);
                }
            }
            return usedPortLst;
        }

        /// <summary>
        /// Validates an IED name only for two targets. For an IEC61850_Client master station it
        /// checks length 1 to 64, a leading letter, only letters, digits or underscore, and
        /// uniqueness against other master stations' IEDNAME and DIVID values. For an
        /// IEC61850_Server channel it applies the same format rules without the uniqueness check.
        /// Any other object returns true.
        /// </summary>
        public bool ValidateIEC61850ClientNodeIEDName(GenericObject genObj, string newIEDName, bool showError)
        {
            // Objects without an IEDNAME parameter skip both branches and are accepted.
            if (genObj.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") && genObj.ElementType == ElementType.MasterStation && genObj.Parameters.ContainsKey("IEDNAME"))
            {
                Parameter param = (Parameter)genObj.Parameters["IEDNAME"];
                if (string.IsNullOrEmpty(newIEDName) || newIEDName.Length > 64)
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }

                if (!char.IsLetter(newIEDName[0]))
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n" + Resource.firstcharactershouldbeanalphabet, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
                foreach (char c in newIEDName)
                {
                    if (!(char.IsDigit(c) || char.IsLetter(c) || c == '_') )
                    {
                        if (showError)
                        {
                            MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n" + Resource.iednameshouldcontainonlyalphabetsanddigits, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return false;
                    }
                }

                GenericObject protConfigObj = null;
                foreach (GenericObject child in ChildList)
                {
                    if (child.ElementType == ElementType.ProtocolConfiguration)
                    {
                        protConfigObj = child;
                        break;
                    }
                }

                // Uniqueness is checked only among master stations under channels directly in the
                // ProtocolConfiguration child, and the comparison is case-sensitive.
                foreach (GenericObject genObjChild in protConfigObj.ChildList)
                {
                    if (genObjChild.ElementType == ElementType.Channel)
                    {
                        foreach (GenericObject child in genObjChild.ChildList)
                        {
                            // A clash with either another station's IED name or its DIVID value
                            // rejects the name. Example: if another station's DIVID is "IED1",
                            // "IED1" is refused here.
                            if (child.ElementType == ElementType.MasterStation && ((child.Parameters.ContainsKey("IEDNAME") && child != genObj && newIEDName == ((Parameter)child.Parameters["IEDNAME"]).XmlInnerText) || (child.Parameters.ContainsKey("DIVID") && child != genObj && newIEDName == ((Parameter)child.Parameters["DIVID"]).XmlInnerText)))
                            {
                                if (showError)
                                {
                                    MessageBox.Show(Resource.thedevicenameisalreadyconfiguredfor + " " + child.displayName, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                return false;
                            }
                        }
                    }
                }
            }
            // Server channels get the same format rules as client stations but no uniqueness
            // check.
            if (genObj.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && genObj.ElementType == ElementType.Channel && genObj.Parameters.ContainsKey("IEDNAME"))
            {
                Parameter param = (Parameter)genObj.Parameters["IEDNAME"];
                if (string.IsNullOrEmpty(newIEDName) || newIEDName.Length > 64)
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }

                if (!char.IsLetter(newIEDName[0]))
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n" + Resource.firstcharactershouldbeanalphabet, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
                foreach (char c in newIEDName)
                {
                    if (!(char.IsDigit(c) || char.IsLetter(c) || c == '_'))
                    {
                        if (showError)
                        {
                            MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\n" + Resource.iednameshouldcontainonlyalphabetsanddigits, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        return false;
                    }
                }
            }
            return true;
        }
        public string GetLANIP()
        {
            Parameter param, paramIP;
            foreach (GenericObject child in ChildList)
            {
                // Only the first settings-type child is examined; the break at the end of this
                // block stops the outer loop after it.
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.MRTUConfiguration || child.ElementType == ElementType.FRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.Network)
                        {
                            foreach (GenericObject lanSetttingsObj in childobj.ChildList)
                            {
                                if (lanSetttingsObj.ElementType == ElementType.LanSettings)
                                {
                                    foreach (GenericObject grandChild in lanSetttingsObj.ChildList)
                                    {
                                        // Entries must carry both a Default and an Ip parameter to
                                        // be considered, and the first one with Default "1" wins.
                                        if ((grandChild.ElementType == ElementType.LanIterface || grandChild.ElementType == ElementType.Teaming || grandChild.ElementType == ElementType.HSRInterface || grandChild.ElementType == ElementType.PRPInterface) && grandChild.Parameters.ContainsKey("Default") && grandChild.Parameters.ContainsKey("Ip"))
                                        {
                                            param = (Parameter)grandChild.Parameters["Default"];
                                            if (param.XmlInnerText == "1")
                                            {
                                                paramIP = (Parameter)grandChild.Parameters["Ip"];
                                                return paramIP.XmlInnerText;
                                            }
                                        }
                                    }
                                    // Fallback: with no default flagged, the first child's Ip is
                                    // taken from CellValue rather than XmlInnerText, so unsaved
                                    // cell edits show up here.
                                    if (lanSetttingsObj.ChildList.Count > 0)
                                    {
                                        paramIP = (Parameter)lanSetttingsObj.ChildList[0].Parameters["Ip"];
                                        return paramIP.CellValue;
                                    }
                                }
                            }
                        }
                        // This break ends the inner loop after the first child of the settings
                        // container, so the network object is found only when it is that
                        // container's first child.
                        break;
                    }
                    break;
                }
            }
            return "0.0.0.0";
        }
        /// <summary>
        /// Returns the first Network object found under any Settings, FRTUConfiguration or
        /// MRTUConfiguration child, searching every child of each; returns null when none exists.
        /// </summary>
        public GenericObject GetNetworkObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.FRTUConfiguration || child.ElementType == ElementType.MRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.Network)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first direct child of elementType. Only for SerialPortS1 does it also look
        /// one level down, inside a Settings child, and it returns null when nothing is found.
        /// </summary>
        public GenericObject GetObjFromElementType(ElementType elementType)
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == elementType)
                {
                    return child;
                }
                // A direct match is tested first, so a Settings child that comes before a direct
                // SerialPortS1 child is searched before that direct child is reached.
                if (elementType == ElementType.SerialPortS1 && child.ElementType == ElementType.Settings)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == elementType)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// First child that is any of the three settings container types, or null.
        /// </summary>
        public GenericObject GetSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.FRTUConfiguration || child.ElementType == ElementType.MRTUConfiguration)
                {
                    return child;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the LanSettings object, subject to the same first-child restriction as GetLANIP:
        /// the first settings container must have Network as its first child.
        /// </summary>
        public GenericObject GetLanSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.FRTUConfiguration || child.ElementType == ElementType.MRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.Network)
                        {
                            foreach (GenericObject lansettingsobj in childobj.ChildList)
                            {
                                if (lansettingsobj.ElementType == ElementType.LanSettings)
                                {
                                    return lansettingsobj;
                                }
                            }
                        }
                        // These breaks limit the search to the first child of the first settings
                        // container, unlike GetNetworkObj, which searches all children.
                        break;
                    }
                    break;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks for RALBETO settings only in the first Settings child, though all of that child's
        /// children are searched; returns null otherwise.
        /// </summary>
        public GenericObject GetRALBETOSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.RALBETOSettings)
                        {
                            return childobj;
                        }
                    }
                    // Stops after the first Settings child even when it has no RALBETO object.
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// First Dialup object under any settings container type, or null; CanModify and
        /// GetUsedComPorts rely on this to find the dial-up port.
        /// </summary>
        public GenericObject GetDialupSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.FRTUConfiguration || child.ElementType == ElementType.MRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.Dialup)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// First HMI object under any settings container type, or null; CanModify treats a non-null
        /// result as a configured web server.
        /// </summary>
        public GenericObject GetWebServrSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.FRTUConfiguration || child.ElementType == ElementType.MRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.HMI)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the VPN server or client object. On a TestServer device it is looked for among
        /// direct children; otherwise it is looked for under the settings containers. Returns null
        /// when none exists.
        /// </summary>
        public GenericObject GetVPNServerOrClientSettings()
        {
            GenericObject obj;
            // The element type picks the search path, because a TestServer keeps VPN objects
            // directly under the device.
            if (this.ElementType == ElementType.TestServer)
            {
                foreach (GenericObject child in ChildList)
                {
                    obj = child;
                    if (obj.ElementType == ElementType.VPNServer || obj.ElementType == ElementType.VPNClient)
                    {
                        return obj;
                    }
                }
            }
            else
            {
                foreach (GenericObject child in ChildList)
                {
                    if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.MRTUConfiguration || child.ElementType == ElementType.FRTUConfiguration)
                    {
                        foreach (GenericObject childobj in child.ChildList)
                        {
                            obj = childobj;
                            if (obj.ElementType == ElementType.VPNServer || obj.ElementType == ElementType.VPNClient)
                            {
                                return obj;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public string GetVPNIP()
        {
            GenericObject obj = GetVPNServerOrClientSettings();
            if (obj == null || !obj.Parameters.ContainsKey("VPNIP"))
                return "0.0.0.0";
            return ((Parameter)obj.Parameters["VPNIP"]).CellValue;
        }
        /// <summary>
        /// First SNMP object under any settings container type, or null.
        /// </summary>
        public GenericObject GetSNMPSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings || child.ElementType == ElementType.MRTUConfiguration || child.ElementType == ElementType.FRTUConfiguration)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.SNMP)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Dial-in settings are looked up only under Settings containers, not under FRTU or MRTU
        /// configurations.
        /// </summary>
        public GenericObject GetDialinSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.DialinOption)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Firewall settings are likewise looked up only under Settings containers.
        /// </summary>
        public GenericObject GetFirewallSettingsObj()
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.Settings)
                {
                    foreach (GenericObject childobj in child.ChildList)
                    {
                        if (childobj.ElementType == ElementType.FireWall)
                        {
                            return childobj;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// NAT table is looked for among the network object's children; with no network object the
        /// result is null.
        /// </summary>
        public GenericObject GetNATSettingsObj()
        {
            GenericObject networkObj = GetNetworkObj();
            if (networkObj != null)
            {
                foreach (GenericObject networkChild in networkObj.ChildList)
                {
                    if (networkChild.ElementType == ElementType.NATTable)
                    {
                        return networkChild;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds a map from each logic variable name to its row number for every logic-enabled
        /// profile row, including the _Q and _T variants. Globals channels are processed first and
        /// direct channels second; because existing keys are never overwritten, a Globals row keeps
        /// a name that a direct row also uses.
        /// </summary>
        public Dictionary<string, int> generateUserVariableName()
        {
            Dictionary<string, int> userAddressList = new Dictionary<string, int>();
            GenericObject prConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    prConfigObj = child;
                    break;
                }
            }
            // First pass: only channels inside Globals children.
            foreach (GenericObject devChild in prConfigObj.ChildList)
            {
                GenericObject chnObj = devChild;
                GenericObject childObj = chnObj;
                if (chnObj.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalChChild in chnObj.ChildList)
                    {
                        if (globalChChild.ElementType == ElementType.Channel)
                        {
                            childObj = globalChChild;
                            if (childObj is Channel)
                            {
                                addToUserList(childObj, ref userAddressList);
                            }
                        }
                    }
                }
            }

            // Second pass: channels directly under the protocol container; a name already present
            // from the first pass keeps its Globals row number.
            foreach (GenericObject devChild in prConfigObj.ChildList)
            {
                GenericObject chnObj = devChild;
                GenericObject childObj = chnObj;
                if (childObj is Channel)
                {
                    addToUserList(childObj, ref userAddressList);
                }
            }
            return userAddressList;
        }

        /// <summary>
        /// Adds the names of every profile row under channelChild's stations whose LOGICEN is "1".
        /// The i-th name in NAME maps to RowNumber + i, plus "_Q" and "_T" variants when QUALITYEN
        /// or TIMEEN is "1". Example: NAME "A:B" on row 10 with QUALITYEN "1" adds A→10, A_Q→10,
        /// B→11 and B_Q→11.
        /// </summary>
        public void addToUserList(GenericObject channelChild, ref Dictionary<string, int> userAddressList)
        {
            if (channelChild.ChildList != null && channelChild.ChildList.Count > 0)
            {
                string getLogValuesStr;
                int currentRowNo;
                string[] getLogValues;
                foreach (GenericObject stationChild in channelChild.ChildList)
                {
                    if (stationChild is Station)
                    {
                        foreach (GenericObject profRow in stationChild.ChildList)
                        {
                            if (profRow.ElementType == ElementType.ProfileRow)
                            {
                                if (profRow.Parameters.ContainsKey("LOGICEN"))
                                {
                                    if (((Parameter)profRow.Parameters["LOGICEN"]).XmlInnerText == "1")
                                    {
                                        if (profRow.Parameters.ContainsKey("NAME"))
                                        {
                                            getLogValuesStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                                            getLogValues = getLogValuesStr.Split(':');
                                            // Each name in the colon-separated list belongs to a
                                            // consecutive row, so its position in the list is
                                            // added to the row's starting number.
                                            currentRowNo = ((Row)profRow).RowNumber;
                                            for (int i = 0; i < getLogValues.Length; i++)
                                            {
                                                if (!string.IsNullOrEmpty(getLogValues[i]))
                                                {
                                                    if (!userAddressList.ContainsKey(getLogValues[i]))
                                                    {
                                                        // The first row to claim a name keeps it; later
                                                        // duplicates are ignored rather than throwing.
                                                        userAddressList.Add(getLogValues[i], currentRowNo + i);
                                                    }
                                                    // QUALITYEN and TIMEEN are read without a
                                                    // ContainsKey check, so logic-enabled rows must
                                                    // carry both parameters.
                                                    if (((Parameter)profRow.Parameters["QUALITYEN"]).XmlInnerText == "1")
                                                    {
                                                        if (!userAddressList.ContainsKey(getLogValues[i] + "_Q"))
                                                        {
                                                            userAddressList.Add(getLogValues[i] + "_Q", currentRowNo + i);
                                                        }
                                                    }
                                                    if (((Parameter)profRow.Parameters["TIMEEN"]).XmlInnerText == "1")
                                                    {
                                                        if (!userAddressList.ContainsKey(getLogValues[i] + "_T"))
                                                        {
                                                            userAddressList.Add(getLogValues[i] + "_T", currentRowNo + i);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws when another special function on any profile row has the same FUNC_ID as spFn and
        /// that id is "1"; in every other case it returns false. Rows are reached through master
        /// and slave stations in channels directly under the ProtocolConfiguration child.
        /// </summary>
        public bool IsFunctionOverlappedinConverter(SpecialFunction spFn)
        {
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject chnobj in protConfigObj.ChildList)
            {
                if ((chnobj.ElementType == ElementType.Channel) && (chnobj is Channel))
                {
                    foreach (GenericObject stn in chnobj.ChildList)
                    {
                        if ((stn.ElementType == ElementType.MasterStation || stn.ElementType == ElementType.SlaveStation) && (stn is Station))
                        {
                            foreach (GenericObject rw in stn.ChildList)
                            {
                                if (rw.ElementType == ElementType.ProfileRow && rw is Row)
                                {
                                    foreach (GenericObject spfn in rw.ChildList)
                                    {
                                        // Skips children that are not special functions and the
                                        // function being checked itself, so an object never
                                        // clashes with itself.
                                        if (!(spfn is SpecialFunction) || spfn == spFn)
                                        {
                                            continue;
                                        }
                                        if (((Parameter)spfn.Parameters["FUNC_ID"]).XmlInnerText == ((Parameter)spFn.Parameters["FUNC_ID"]).XmlInnerText)
                                        {
                                            // Only FUNC_ID "1" is exclusive; a duplicate of any
                                            // other id is allowed.
                                            if (((Parameter)spfn.Parameters["FUNC_ID"]).XmlInnerText == "1") // currently applicable only for interlock With Super Status Enable
                                                throw new Exception(Resource.theselectedfunctionhasalreadybeenconfigured);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Overlap is reported only by the exception above, so callers must catch it; the
            // return value is always false.
            return false;
        }
        /// <summary>
        /// Returns the channels, Globals ones included, whose first Station child has at least one
        /// profile row with LOGICEN "1". Each qualifying channel is added once.
        /// </summary>
        public List<Channel> getLogicEnabledChannelList()
        {
            List<Channel> userVariableList = new List<Channel>();
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject devChild in protConfigObj.ChildList)
            {
                if (devChild.ElementType == ElementType.Globals)
                {
                    foreach (GenericObject globalChChild in devChild.ChildList)
                    {
                        if (globalChChild is Channel)
                        {
                            foreach (GenericObject stationChild in globalChChild.ChildList)
                            {
                                GenericObject staChild = stationChild;
                                if (staChild is Station)
                                {


                                    foreach (GenericObject profRow in stationChild.ChildList)
                                    {
                                        GenericObject prfRow = profRow;
                                        if (prfRow.ElementType == ElementType.ProfileRow)
                                        {
                                            if (prfRow.Parameters.ContainsKey("LOGICEN"))
                                            {
                                                if (((Parameter)prfRow.Parameters["LOGICEN"]).XmlInnerText == "1")
                                                {
                                                    userVariableList.Add((Channel)globalChChild);
                                                    // Stops scanning rows once one logic-enabled row is
                                                    // found, so the channel is added only once.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Leaves the station loop after the first Station whether or
                                    // not it qualified, so later stations in the same channel are
                                    // never examined.
                                    break;
                                }

                            }
                        }
                    }
                }
                if (devChild is Channel)
                {
                    foreach (GenericObject stationChild in devChild.ChildList)
                    {
                        GenericObject staChild = stationChild;
                        if (staChild is Station)
                        {


                            foreach (GenericObject profRow in stationChild.ChildList)
                            {
                                GenericObject prfRow = profRow;
                                if (prfRow.ElementType == ElementType.ProfileRow)
                                {
                                    if (prfRow.Parameters.ContainsKey("LOGICEN"))
                                    {
                                        if (((Parameter)prfRow.Parameters["LOGICEN"]).XmlInnerText == "1")
                                        {
                                            userVariableList.Add((Channel)devChild);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    }

                }
            }
            return userVariableList;
        }

        /// <summary>
        /// Builds the default logic names for profileRow as
        /// "CH&lt;channel&gt;N&lt;station&gt;PR&lt;row&gt;", one per point, joined by ':'. It
        /// starts at the row's number, or at the next free row for a new row, and moves past names
        /// already used by other rows. Example: channel 2, station 5, row 10, 2 points, with
        /// CH2N5PR11 taken elsewhere gives "CH2N5PR10:CH2N5PR12". A row without a NAME parameter
        /// gets an empty string.
        /// </summary>
        public string getLogicName(EasyConnect.EasyConnectObjects.GenericObject stationChild, Row profileRow)
        {

            string getLogValues = string.Empty;
            int nPoints = 1;
            uint currentStationNo;
            int currentChannelNo;
            int currentRowNo;
            bool isModify = true;
            if (profileRow.Parameters.ContainsKey("NAME"))
            {
                nPoints = 1;
                if (profileRow.Parameters.ContainsKey(Converter.CONVERTER_NPOINTS))
                {
                    // An empty or "0" NPOINTS leaves nPoints at 1, so at least one name is always
                    // produced.
                    if (!string.IsNullOrEmpty(((Parameter)profileRow.Parameters[Converter.CONVERTER_NPOINTS]).XmlInnerText) && !(((Parameter)profileRow.Parameters[Converter.CONVERTER_NPOINTS]).XmlInnerText == "0"))
                        nPoints = Convert.ToInt32(((Parameter)profileRow.Parameters[Converter.CONVERTER_NPOINTS]).XmlInnerText);
                }
                // stationChild must be a Station whose Parent is a Channel; both casts depend on
                // that.
                currentStationNo = ((Station)stationChild).StationNo;
                currentChannelNo = ((Channel)stationChild.Parent).ChannelNo;

                currentRowNo = profileRow.RowNumber;
                // Row number 0 marks a row not yet placed, so it is treated as new and given the
                // next free block through GetNextProfileRowNo.
                if (currentRowNo == 0)
                {
                    isModify = false;
                    currentRowNo = GetNextProfileRowNo(nPoints, isModify, profileRow);
                }

                // Taken names come from all other rows; when modifying, this row's own names are
                // left out so it can keep them.
                List<string> usedNameList = getUsedPointAlaisNames(nPoints, isModify, profileRow);
                string tempVarName;
                for (int i = 0; i < nPoints; i++)
                {
                    tempVarName = "CH" + currentChannelNo + "N" + currentStationNo + "PR" + currentRowNo;
                    // A taken name moves the counter forward until a free name is found, and the
                    // counter moves one more for the next point, so generated row parts can skip
                    // numbers.
                    while (usedNameList.Contains(tempVarName))
                    {
                        currentRowNo++;
                        tempVarName = "CH" + currentChannelNo + "N" + currentStationNo + "PR" + currentRowNo;
                    }
                    getLogValues = getLogValues + tempVarName + ":";
                    currentRowNo++;
                }
            }
            if (!string.IsNullOrEmpty(getLogValues))
            {
                // Drops the trailing ':' left after the last name.
                getLogValues = getLogValues.Remove(getLogValues.Length - 1);
            }
            return getLogValues;
        }

        /// <summary>
        /// Appends to userNameList the logic names of every profile row except row, across all
        /// stations. Empty names and names already in the list are skipped, so names from earlier
        /// rows filter later ones.
        /// </summary>
        public void getLogicVariableNameList(GenericObject row, ref List<string> userNameList)
        {
            string logicVarStr;
            List<string> logVarLst;
            logVarLst = new List<string>();
            List<string> refUserList = userNameList;
            List<Station> stnLst = GetAllStations();
            foreach (GenericObject stn in stnLst)
            {
                foreach (GenericObject profRow in stn.ChildList)
                {
                    if (profRow.ElementType == ElementType.ProfileRow && profRow != row && profRow.Parameters.ContainsKey("NAME"))
                    {
                        logVarLst.Clear();
                        logicVarStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                        logVarLst.AddRange(logicVarStr.Split(':'));
                        refUserList = userNameList;
                        // refUserList refers to the same list as userNameList, so names added for
                        // one row are visible to the filter for the next row. Names repeated
                        // within one NAME value are checked before they are added, so both copies
                        // pass.
                        logVarLst.RemoveAll(delegate(string item) { return item == string.Empty || refUserList.Contains(item); });
                        userNameList.AddRange(logVarLst);
                    }
                }
            }
        }


        /// <summary>
        /// Variant limited to master stations in statnlist. It skips row and any row already in
        /// addedRowlist, and records each row it reads so repeated calls with the same addedRowlist
        /// do not read a row twice.
        /// </summary>
        public void getLogicVariableNameList(GenericObject row, ref List<string> userNameList,
                   List<Station> statnlist, ref List<GenericObject> addedRowlist)
        {
            string logicVarStr;
            List<string> logVarLst;
            logVarLst = new List<string>();
            List<string> refUserList = userNameList;

            foreach (GenericObject stn in statnlist)
            {
                if (stn.ElementType == ElementType.MasterStation)
                {
                    foreach (GenericObject profRow in stn.ChildList)
                    {
                        // Rows already listed in addedRowlist are skipped; each row read is
                        // appended at the end of this block.
                        if (profRow.ElementType == ElementType.ProfileRow && profRow != row &&
                              !addedRowlist.Contains(profRow) && profRow.Parameters.ContainsKey("NAME"))
                        {
                            logVarLst.Clear();
                            refUserList = userNameList;
                            logicVarStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                            logVarLst.AddRange(logicVarStr.Split(':'));
                            logVarLst.RemoveAll(delegate(string item) { return item == string.Empty || refUserList.Contains(item); });
                            userNameList.AddRange(logVarLst);
                            addedRowlist.Add(profRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant that reads every master station in statnlist except stn, sharing addedRowlist
        /// with the other variants so rows are not read twice.
        /// </summary>
        public void getLogicVariableNameList(EasyConnect.EasyConnectObjects.Protocols.Station stn, ref List<string> userNameList,
                                          List<Station> statnlist, ref List<GenericObject> addedRowlist)
        {
            string logicVarStr;
            List<string> logVarLst;
            logVarLst = new List<string>();
            List<string> refUserList = userNameList;

            foreach (GenericObject drvStn in statnlist)
            {
                // Skipping stn leaves its rows to getCurrentStationLogicVariableNameList, which
                // also skips the row being edited.
                if (drvStn.ElementType == ElementType.MasterStation && drvStn != (GenericObject)stn)
                {
                    foreach (GenericObject profRow in drvStn.ChildList)
                    {
                        if (profRow.ElementType == ElementType.ProfileRow && !addedRowlist.Contains(profRow) &&
                              profRow.Parameters.ContainsKey("NAME"))
                        {
                            logVarLst.Clear();
                            refUserList = userNameList;
                            logicVarStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                            logVarLst.AddRange(logicVarStr.Split(':'));
                            logVarLst.RemoveAll(delegate(string item) { return item == string.Empty || refUserList.Contains(item); });
                            userNameList.AddRange(logVarLst);
                            addedRowlist.Add(profRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads logic names only from stn's own profile rows, skipping row, rows already in
        /// addedRowlist and rows without NAME, and records each row read. Stations that are not
        /// master stations add nothing.
        /// </summary>
        public void getCurrentStationLogicVariableNameList(EasyConnect.EasyConnectObjects.Protocols.Station stn, GenericObject row, ref List<string> userNameList, ref List<GenericObject> addedRowlist)
        {
            string logicVarStr;
            List<string> logVarLst;
            List<GenericObject> childList = new List<GenericObject>();
            logVarLst = new List<string>();
            List<string> refUserList = userNameList;
            List<GenericObject> addedRows = addedRowlist;

            childList.AddRange(stn.ChildList);
            if (stn.ElementType == ElementType.MasterStation)
            {
                // The filter runs on a copy of stn's children, so removing entries here does not
                // change the station's own child list.
                childList.RemoveAll(delegate(GenericObject item) { return (item.ElementType != ElementType.ProfileRow || item == row || addedRows.Contains(item)) || !item.Parameters.ContainsKey("NAME"); });
                foreach (GenericObject profRow in childList)
                {
                    logVarLst.Clear();
                    refUserList = userNameList;
                    logicVarStr = ((Parameter)profRow.Parameters["NAME"]).XmlInnerText;
                    logVarLst.AddRange(logicVarStr.Split(':'));

                    logVarLst.RemoveAll(delegate(string item) { return item == string.Empty || refUserList.Contains(item); });
                    userNameList.AddRange(logVarLst);
                    addedRowlist.Add(profRow);
                }
            }
        }


        ///<summary>
        ///This function is for retriving MeterSerialNo from DLMS and MB Master stations which are used in Config Editor
        ///</summary>
        public List<string> getusedMeterSlNo()
        {
            // Only stations under channels placed directly in the ProtocolConfiguration child are
            // searched; that child must exist, and stations without an MTRSLNO parameter add
            // nothing.
            List<string> usedList = new List<string>();
            GenericObject protConfigObj = null;
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject devChild in protConfigObj.ChildList)
            {
                if (devChild.ElementType == ElementType.Channel && devChild is Channel)
                {
                    foreach (GenericObject stationChild in devChild.ChildList)
                    {

                        if ((stationChild.ElementType == ElementType.MasterStation || stationChild.ElementType == ElementType.SlaveStation) && stationChild is Station)
                        {
                            // Only DLMS master, Modbus RTU master and Modbus TCP master stations
                            // carry a meter serial number that is collected.
                            if (stationChild.ProtocolType == ProtocolList.getProtocol("DLMSMaster") || stationChild.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") || stationChild.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
                            {
                                if (stationChild.Parameters.ContainsKey("MTRSLNO"))
                                {
                                    usedList.Add(((Parameter)stationChild.Parameters["MTRSLNO"]).XmlInnerText);
                                }
                            }
                        }
                    }
                }
            }
            return usedList;
        }
        ///<summary>
        ///This function is for retriving SLNO of the next DLMS or MB Master station which are added.
        ///</summary>
        public string getNextMeterSlNo()
        {
            List<string> usedList = getusedMeterSlNo();
            string returnString = null;
            int i = 1;
            // Tries "Meter_1", "Meter_2" and so on and returns the first one not in use. Example:
            // Meter_1 and Meter_3 in use give Meter_2.
            while (returnString == null)
            {
                if (!usedList.Contains("Meter_" + i.ToString()))
                { returnString = "Meter_" + i.ToString(); }
                i++;
            }
            return returnString;

        }

        ///<summary>
        ///This function is for generating the default Location code for Device
        ///</summary>
        public string GetDefaultLocationCode()
        {
            // Location codes are compared as text, so only codes written exactly as plain numbers
            // such as "2" block a number; a sibling code "02" does not block 2.
            int no = 1;
            List<string> devList = new List<string>();

            foreach (GenericObject genObj in Parent.ChildList)
            {
                if (genObj is Converter && genObj != (GenericObject)this && genObj.Parameters.ContainsKey(CONVERTER_LOCCODE))
                {
                    Parameter param = (Parameter)genObj.Parameters[CONVERTER_LOCCODE];
                    devList.Add(param.XmlInnerText);
                }
            }


            // Returns the lowest number from 1 upward that no other sibling device uses as its
            // location code. Example: siblings with "1" and "2" give "3". Parent must be set.
            while (devList.Contains(no.ToString()))
            {
                no++;

            }

            return no.ToString();
        }
        ///<summary>
        ///This function is for Validating the Location code and Name uniqueness.
        ///</summary>
        public bool ValidateLocNameCode(string newLocNameCode, bool showError)
        {
            // The device name parameter supplies the caption of the error message.
            Parameter param = (Parameter)Parameters[CONVERTER_NAME];
            foreach (GenericObject genObj in Parent.ChildList)
            {
                // newLocNameCode is compared, ignoring case, with each other sibling's location
                // name and code joined without a separator. Example: a sibling with name "DCU" and
                // code "1" blocks "dcu1". Siblings missing either parameter are ignored.
                if (genObj is Converter && genObj != (GenericObject)this && genObj.Parameters.ContainsKey(CONVERTER_LOCCODE) && genObj.Parameters.ContainsKey(CONVERTER_LOCNAME) && newLocNameCode.ToUpper() == ((Parameter)genObj.Parameters[CONVERTER_LOCNAME]).XmlInnerText.ToUpper() + ((Parameter)genObj.Parameters[CONVERTER_LOCCODE]).XmlInnerText.ToUpper())
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.adevicewiththelocationnameandcode + " '" + newLocNameCode + "' " + Resource.alreadyexists + ". " + Resource.enteradifferentlocationnameorcode, param.XmlInnerText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty here; derived device types can override it to fill eventTemplateList.
        /// </summary>
        public virtual void createDefaultEventTemplateList()
        { 
        }
    }

}
