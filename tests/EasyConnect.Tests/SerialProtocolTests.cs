/*
 * Checks the serial, DLMS, file transfer and other non-TCP protocol objects under a configuration,
 * device list, converter and protocol configuration chain. Each test builds a fresh chain through
 * ProtocolConfiguration and creates its channel, station, row, trigger, schedule or DLMS child
 * through the shared controller. Parameters are changed with Set, which asserts that
 * ModifyParameter accepted the value and stored it as the XML text, and the test then checks
 * enabled cells, defaults and reported changes. Several tests save profile rows on a DNP serial
 * master and mapped rows on another station to check offset bookkeeping and overlap refusal.
 * Others check the plain Exception thrown for invalid input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The serial protocols' channels, stations, rows and their child objects, built through
    /// ProtocolController (the class the device controller calls) under a converter's protocol
    /// configuration, the way the main window's tree holds them.
    /// </summary>
    public class SerialProtocolTests
    {
        /// <summary>
        /// A single reference that every helper and test uses to create objects.
        /// </summary>
        private static readonly ProtocolController Ctl = ProtocolController.Instance();

        /// <summary>
        /// Every call creates a new configuration, device list, SYNC3000S16R2 converter and
        /// protocol configuration, so channels from different tests never share a parent.
        /// </summary>
        private static GenericObject ProtocolConfiguration()
        {
            // The main window fills the protocol list once a process; another test may have
            // cleared it for its own main window.
            if (ProtocolList.protocolList.Count == 0)
            {
                // The name, type and display lists are cleared along with the refill, so all four
                // lists come from the same fill rather than three keeping entries from an earlier
                // one.
                ProtocolList.protocolName.Clear();
                ProtocolList.protocolType.Clear();
                ProtocolList.displayType.Clear();
                ProtocolList.fillProtocolList();
            }
            ObjectController oc = ObjectController.Instance();
            GenericObject devices = oc.CreateDevices(oc.CreateConfiguration());
            return oc.CreateProtocolConfiguration(oc.CreateConverter("1", devices, ConverterList.SYNC3000S16R2));
        }

        /// <summary>
        /// Creates channel number 1 under a protocol configuration of its own.
        /// </summary>
        private static Channel NewChannel(string protocol)
        {
            return Ctl.CreateChannnel(ProtocolConfiguration(), protocol, 1);
        }

        /// <summary>
        /// Creates station number 1 on a new channel of the same protocol; it defaults to a master
        /// station, and slave tests pass SlaveStation.
        /// </summary>
        private static Station NewStation(string protocol, ElementType type = ElementType.MasterStation)
        {
            return Ctl.CreateStation(null, type, NewChannel(protocol), protocol, 1);
        }

        private static Parameter P(GenericObject obj, string key)
        {
            return (Parameter)obj.Parameters[key];
        }

        /// <summary>
        /// Fails the test if ModifyParameter returns false or if the stored XML text differs from
        /// the value passed. That makes it usable only for values stored exactly as given; the
        /// result is the list of changed parameters for Contains checks.
        /// </summary>
        private static List<Parameter> Set(GenericObject obj, string key, string value)
        {
            List<Parameter> changed;
            Assert.True(obj.ModifyParameter(P(obj, key), value, out changed, UpdateType.MODIFY));
            Assert.Equal(value, P(obj, key).XmlInnerText);
            return changed;
        }

        [Fact]
        public void DnpSerialMasterChannelTypeAndStationClassPolling()
        {
            Channel channel = NewChannel("DNP_Serial_Master");
            // ProtocolName holds the display name, not the protocol type key passed in.
            Assert.Equal("DNP3.0 Serial Master", channel.ProtocolName);
            // RS485 enables CHMODE and reports it as changed; RS232 disables it again.
            Assert.Contains(P(channel, "CHMODE"), Set(channel, "CHTYPE", "RS485"));
            Assert.True(P(channel, "CHMODE").IsCellEnabled);
            Set(channel, "CHTYPE", "RS232");
            Assert.False(P(channel, "CHMODE").IsCellEnabled);

            Station station = Ctl.CreateStation(null, ElementType.MasterStation, channel, "DNP_Serial_Master", 1);
            // CLASSEN 0 disables the class polling intervals, checked here on classes 1 and 3.
            Set(station, "CLASSEN", "0");
            Assert.False(P(station, "CLASS1INT").IsCellEnabled);
            Assert.False(P(station, "CLASS3INT").IsCellEnabled);

            Row row = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            // A binary output command row enables COMMTYPE and LOGICEN; switching the same row to
            // binary inputs disables COMMTYPE and DBAND.
            Set(row, "OT", DNPSerialMasterRowDataType.BinaryOutputCommand);
            Assert.True(P(row, "COMMTYPE").IsCellEnabled);
            Assert.True(P(row, "LOGICEN").IsCellEnabled);
            Set(row, "OT", DNPSerialMasterRowDataType.BinaryInputs);
            Assert.False(P(row, "COMMTYPE").IsCellEnabled);
            Assert.False(P(row, "DBAND").IsCellEnabled);
        }

        [Fact]
        public void DnpSerialSlaveUnsolicitedAddressFollowsItsSwitch()
        {
            Station station = NewStation("DNP_Serial_Slave", ElementType.SlaveStation);
            // ENUSADDR switches USDESTADDR off and back on.
            Set(station, "ENUSADDR", "0");
            Assert.False(P(station, "USDESTADDR").IsCellEnabled);
            Set(station, "ENUSADDR", "1");
            Assert.True(P(station, "USDESTADDR").IsCellEnabled);
        }

        [Fact]
        public void Iec101MasterInterrogationTypeUnlocksWithInterrogation()
        {
            Station station = NewStation("IEC_101_Master");
            // GEI switches GEITYPE off and back on.
            Set(station, "GEI", "0");
            Assert.False(P(station, "GEITYPE").IsCellEnabled);
            Set(station, "GEI", "1");
            Assert.True(P(station, "GEITYPE").IsCellEnabled);
        }

        [Fact]
        public void Iec101SlaveDevicesFollowTheChannelsEndesaProfile()
        {
            Channel channel = NewChannel("IEC_101_Slave");
            Station station = Ctl.CreateStation(null, ElementType.SlaveStation, channel, "IEC_101_Slave", 1);
            // ENDESA starts at 0, so MASDU is disabled on a station created afterwards. Changing
            // ENDESA on the channel reaches the existing station, and turning it off again resets
            // MASDU's text to 252.
            Assert.Equal("0", P(channel, "ENDESA").XmlInnerText);
            Assert.False(P(station, "MASDU").IsCellEnabled);

            Set(channel, "ENDESA", "1");
            Assert.True(P(station, "MASDU").IsCellEnabled);
            Set(channel, "ENDESA", "0");
            Assert.False(P(station, "MASDU").IsCellEnabled);
            Assert.Equal("252", P(station, "MASDU").XmlInnerText);
        }

        [Fact]
        public void Iec103MasterDisturbanceRecordsUnlockTheirSettings()
        {
            Channel channel = NewChannel("IEC_103_Master");
            // CreateR_Channnel returns the IEC 103 master's R channel type and places it first in
            // the channel's child list, where its CHTYPE reads SERIALOVERIP.
            Assert.IsType<IEC103MasterRChannel>(Ctl.CreateR_Channnel(channel, "IEC_103_Master", 1));
            Assert.Equal("SERIALOVERIP", P(channel.ChildList[0], "CHTYPE").XmlInnerText);

            Station station = Ctl.CreateStation(null, ElementType.MasterStation, channel, "IEC_103_Master", 1);
            // ENDR 1 enables FREQ and DIVTYPE.
            Set(station, "ENDR", "1");
            Assert.True(P(station, "FREQ").IsCellEnabled);
            Assert.True(P(station, "DIVTYPE").IsCellEnabled);
        }

        [Fact]
        public void Iec103SlaveChannelModeOnlyForMultiDropLines()
        {
            Channel channel = NewChannel("IEC_103_Slave");
            // CM follows CHTYPE, enabled for RS485 and disabled for RS232; a new slave station
            // then starts with CVALID 1440.
            Set(channel, "CHTYPE", "RS485");
            Assert.True(P(channel, "CM").IsCellEnabled);
            Set(channel, "CHTYPE", "RS232");
            Assert.False(P(channel, "CM").IsCellEnabled);
            Station station = Ctl.CreateStation(null, ElementType.SlaveStation, channel, "IEC_103_Slave", 1);
            Assert.Equal("1440", P(station, "CVALID").XmlInnerText);
        }

        [Fact]
        public void Iec1107MeterTypeSetsTheLineSettings()
        {
            Channel channel = NewChannel("IEC_1107_Master");
            // METERTYPE 1 fixes BAUD at 4800 with no parity and locks BAUD. METERTYPE 0 sets seven
            // data bits with even parity and unlocks BAUD.
            Set(channel, "METERTYPE", "1");
            Assert.Equal("4800", P(channel, "BAUD").XmlInnerText);
            Assert.Equal("None", P(channel, "Parity").XmlInnerText);
            Assert.False(P(channel, "BAUD").IsCellEnabled);
            Set(channel, "METERTYPE", "0");
            Assert.Equal("7", P(channel, "DB").XmlInnerText);
            Assert.Equal("Even", P(channel, "Parity").XmlInnerText);
            Assert.True(P(channel, "BAUD").IsCellEnabled);
        }

        [Fact]
        public void ModbusRtuMasterTriggerFieldsFollowTheTriggerCondition()
        {
            Station station = NewStation("Modbus_RTU_Master");
            // TIMESYNC 1 enables DIVSYNC.
            Set(station, "TIMESYNC", "1");
            Assert.True(P(station, "DIVSYNC").IsCellEnabled);

            Trigger trigger = Ctl.CreateTrigger("Modbus_RTU_Master", 1);
            // TGRON 0 disables the object type and address. TGRON 3 enables the object type and
            // sets the address text to 0, as the Modbus TCP trigger does.
            Set(trigger, "TGRON", "0");
            Assert.False(P(trigger, "TGROBJTYP").IsCellEnabled);
            Assert.False(P(trigger, "TGRADDR").IsCellEnabled);
            Set(trigger, "TGRON", "3");
            Assert.True(P(trigger, "TGROBJTYP").IsCellEnabled);
            Assert.Equal("0", P(trigger, "TGRADDR").XmlInnerText);
        }

        [Fact]
        public void ModbusRtuSlaveEventBufferFollowsEvents()
        {
            Station station = NewStation("Modbus_RTU_Slave", ElementType.SlaveStation);
            // EVENT 0 disables both EBA and EQS.
            Set(station, "EVENT", "0");
            Assert.False(P(station, "EBA").IsCellEnabled);
            Assert.False(P(station, "EQS").IsCellEnabled);
        }

        [Fact]
        public void SpaTriggerOnEventUsesTheEventNumberOnly()
        {
            Station station = NewStation("SPA_Master");
            // DISTURBANEPOLL 1 enables DEVICETYPE.
            Set(station, "DISTURBANEPOLL", "1");
            Assert.True(P(station, "DEVICETYPE").IsCellEnabled);

            Trigger trigger = Ctl.CreateTrigger("SPA_Master", 1);
            // TGRON 1 enables TGREVTNO and disables TGRDN; TGRON 0 reverses both.
            Set(trigger, "TGRON", "1");
            Assert.True(P(trigger, "TGREVTNO").IsCellEnabled);
            Assert.False(P(trigger, "TGRDN").IsCellEnabled);
            Set(trigger, "TGRON", "0");
            Assert.False(P(trigger, "TGREVTNO").IsCellEnabled);
            Assert.True(P(trigger, "TGRDN").IsCellEnabled);
        }

        [Fact]
        public void SelChannelSerialOverIpTakesTheNetworkSettings()
        {
            Channel channel = NewChannel("SEL_Master");
            // SERIALOVERIP enables the IP settings and disables BAUD; RS232 reverses both.
            Set(channel, "CHTYPE", "SERIALOVERIP");
            Assert.True(P(channel, "IP").IsCellEnabled);
            Assert.False(P(channel, "BAUD").IsCellEnabled);
            Set(channel, "CHTYPE", "RS232");
            Assert.False(P(channel, "IP").IsCellEnabled);
            Assert.True(P(channel, "BAUD").IsCellEnabled);
        }

        [Fact]
        public void CourierTimeSyncIntervalFollowsTimeSync()
        {
            Station station = NewStation("Courier_Master");
            // TS 0 disables TINT.
            Set(station, "TS", "0");
            Assert.False(P(station, "TINT").IsCellEnabled);
        }

        [Fact]
        public void SepamTimeSyncNeedsClockWriting()
        {
            Station station = NewStation("SEPAM_Modbus_Master");
            // SCWP 0 disables TIMESYNC.
            Set(station, "SCWP", "0");
            Assert.False(P(station, "TIMESYNC").IsCellEnabled);
        }

        [Fact]
        public void SatecFlowControlNoneLocksItsDelays()
        {
            Channel channel = NewChannel("Satec_Modbus_Master");
            // Flow control None disables both CTS and PTD.
            Set(channel, "FC", "None");
            Assert.False(P(channel, "CTS").IsCellEnabled);
            Assert.False(P(channel, "PTD").IsCellEnabled);
        }

        [Fact]
        public void SelbevioAlarmFormatReadsHoldingRegisters()
        {
            Row row = Ctl.GetNewProfileRow(NewStation("Selbevio_Modbus_Master"), false, RowType.NORMAL, false);
            // This Format value forces FT to Read Holding Register, enables NBLOCKS and disables
            // ARE.
            Set(row, "Format", "Alarm Signals mapped to SI");
            Assert.Equal("Read Holding Register", P(row, "FT").XmlInnerText);
            Assert.True(P(row, "NBLOCKS").IsCellEnabled);
            Assert.False(P(row, "ARE").IsCellEnabled);
        }

        [Fact]
        public void DlmsMasterAuthenticationAndAddressingSchemes()
        {
            Station station = NewStation("DLMSMaster");
            // AUTHENTICATIONLVL 0 disables PASSWD. HDLCADDRSCHEME 1 disables PHYSID and enables
            // LOGICALDEVID.
            Set(station, "AUTHENTICATIONLVL", "0");
            Assert.False(P(station, "PASSWD").IsCellEnabled);
            Set(station, "HDLCADDRSCHEME", "1");
            Assert.False(P(station, "PHYSID").IsCellEnabled);
            Assert.True(P(station, "LOGICALDEVID").IsCellEnabled);
        }

        [Fact]
        public void DlmsSlaveAssociationsObjectsCaptureAndSapList()
        {
            Station station = NewStation("DLMSSlave", ElementType.SlaveStation);
            // The association is created without a station, and the expected PERM1 text comes from
            // DLMSSlaveAccessRights rather than being written out.
            DLMSSlaveAssociation association = Ctl.CreateAssociation("DLMSSlave", 1, 2);
            Assert.Equal(DLMSSlaveAccessRights.GetAccessRightValue("LN"), P(association, "PERM1").XmlInnerText);
            // AUTHMECH 1 enables PASSWD.
            Set(association, "AUTHMECH", "1");
            Assert.True(P(association, "PASSWD").IsCellEnabled);

            DLMSSlaveObjects obj = Ctl.CreateObjects(station, "DLMSSlave", 1, 2);
            // ICLASS 7 enables SORTMETH and disables SCALAR.
            Set(obj, "ICLASS", "7");
            Assert.True(P(obj, "SORTMETH").IsCellEnabled);
            Assert.False(P(obj, "SCALAR").IsCellEnabled);

            // Capture objects start at ICLASS 1 and SAP objects at LDNAME DEVICENAME1. Asking for
            // a SAP object with the DLMSMaster type throws exactly Exception, since Assert.Throws
            // does not accept subclasses.
            Assert.Equal("1", P(Ctl.CreateCaptureObject("DLMSSlave", 1), "ICLASS").XmlInnerText);
            Assert.Equal("DEVICENAME1", P(Ctl.CreateSAPObject("DLMSSlave", 1), "LDNAME").XmlInnerText);
            Assert.Throws<Exception>(() => Ctl.CreateSAPObject("DLMSMaster", 1));
        }

        [Fact]
        public void Rp570MasterClockSyncSwitchLocksTypeAndInterval()
        {
            Station station = NewStation("RP570_Master");
            // CLOCKSYNCENABLE 0 disables both the type and the interval.
            Set(station, "CLOCKSYNCENABLE", "0");
            Assert.False(P(station, "CLOCKSYNCTYPE").IsCellEnabled);
            Assert.False(P(station, "CLOCKSYNCINT").IsCellEnabled);
        }

        [Fact]
        public void Rp570SlaveEventTypeFiveClearsTheClassMask()
        {
            Station station = NewStation("RP570_Slave", ElementType.SlaveStation);
            Row row = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            // CMASK is set first so the clearing shows. EVTTYPE 5 reports CMASK as changed,
            // disables it and empties its text; EVTTYPE 0 enables it again.
            Set(row, "CMASK", "1");
            Assert.Contains(P(row, "CMASK"), Set(row, "EVTTYPE", "5"));
            Assert.False(P(row, "CMASK").IsCellEnabled);
            Assert.Equal("", P(row, "CMASK").XmlInnerText);
            Set(row, "EVTTYPE", "0");
            Assert.True(P(row, "CMASK").IsCellEnabled);
        }

        [Fact]
        public void RtkChannelModeOnlyForMultiDropLines()
        {
            Channel channel = NewChannel("RTK_Master");
            // RS232 disables CM, and a new station on this channel has EVENTPOLLPERIOD 2000.
            Set(channel, "CHTYPE", "RS232");
            Assert.False(P(channel, "CM").IsCellEnabled);
            Assert.Equal("2000", P(Ctl.CreateStation(null, ElementType.MasterStation, channel, "RTK_Master", 1), "EVENTPOLLPERIOD").XmlInnerText);
        }

        [Fact]
        public void SportPollIntervalFollowsPolling()
        {
            Station station = NewStation("SPORT_Master");
            // POLLDIGANALOG 0 disables its interval.
            Set(station, "POLLDIGANALOG", "0");
            Assert.False(P(station, "POLLDIGANALOGINT").IsCellEnabled);
        }

        [Fact]
        public void ExcomChannelModeOnlyForMultiDropLines()
        {
            Channel channel = NewChannel("EXCOM_Master");
            // RS485 enables CM, and a new station on this channel has APPTOUT 3000.
            Set(channel, "CHTYPE", "RS485");
            Assert.True(P(channel, "CM").IsCellEnabled);
            Station station = Ctl.CreateStation(null, ElementType.MasterStation, channel, "EXCOM_Master", 1);
            Assert.Equal("3000", P(station, "APPTOUT").XmlInnerText);
        }

        [Fact]
        public void EventLoggerTypeUnlocksTheRecordLayout()
        {
            Station station = NewStation("Event_Logger_Master");
            // ELTYPE 0 enables the record layout cells DATEPOS and DELIMITER.
            Set(station, "ELTYPE", "0");
            Assert.True(P(station, "DATEPOS").IsCellEnabled);
            Assert.True(P(station, "DELIMITER").IsCellEnabled);
        }

        [Fact]
        public void ProcomeRs232LocksTheChannelMode()
        {
            Channel channel = NewChannel("PROCOME_Master");
            // RS232 disables CHMODE; the station's ProtocolName is its display name.
            Set(channel, "CHTYPE", "RS232");
            Assert.False(P(channel, "CHMODE").IsCellEnabled);
            Station station = Ctl.CreateStation(null, ElementType.MasterStation, channel, "PROCOME_Master", 1);
            Assert.Equal("PROCOME Master", station.ProtocolName);
        }

        [Fact]
        public void ZigbeeSepClusterListsItsAttributeSets()
        {
            Station station = NewStation("Zigbee_SEP_Master");
            Row row = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            // CLID 1794 rebuilds the ATST choices and reports ATST as changed, and the new list
            // contains an entry whose xmlText is Meter Status.
            Assert.Contains(P(row, "ATST"), Set(row, "CLID", "1794"));
            Assert.Contains(P(row, "ATST").DisplayList.ToArray(), r => ((ComboBoxRange)r).xmlText == "Meter Status");
        }

        [Fact]
        public void Nmea0183SlaveDefaults()
        {
            Channel channel = NewChannel("NMEA0183_Slave");
            // A new channel defaults to BAUD 4800, and a new slave station to the TALKER ID text
            // GP; that key contains a space.
            Assert.Equal("4800", P(channel, "BAUD").XmlInnerText);
            Station station = Ctl.CreateStation(null, ElementType.SlaveStation, channel, "NMEA0183_Slave", 1);
            Assert.Equal("GP", P(station, "TALKER ID").XmlInnerText);
        }

        [Fact]
        public void RalbetoSenderIdIsAtMostTwentyCharacters()
        {
            Station station = NewStation("RALBETO_Slave", ElementType.SlaveStation);
            Set(station, "SNDRID", "GATEWAY1");
            List<Parameter> changed;
            // A 21-character sender ID throws an Exception whose message contains 20. The XML text
            // and cell value both keep GATEWAY1, so a refused change leaves the parameter as it
            // was.
            Exception e = Assert.Throws<Exception>(() => station.ModifyParameter(P(station, "SNDRID"), new string('x', 21), out changed, UpdateType.MODIFY));
            Assert.Contains("20", e.Message);
            Assert.Equal("GATEWAY1", P(station, "SNDRID").XmlInnerText);
            Assert.Equal("GATEWAY1", P(station, "SNDRID").CellValue);
        }

        [Fact]
        public void FrtuAndMrtuFlashWritingUnlocksItsPeriods()
        {
            // Both I/O protocols follow the same rules, and each pass builds its own configuration
            // chain. EFLASH 0 disables FWMASK while OBPRD reads 30, and EFLASH 1 enables FWMASK.
            foreach (string protocol in new[] { "FRTU_IO", "MRTU_IO" })
            {
                Station station = NewStation(protocol);
                Set(station, "EFLASH", "0");
                Assert.False(P(station, "FWMASK").IsCellEnabled);
                Assert.Equal("30", P(station, "OBPRD").XmlInnerText);
                Set(station, "EFLASH", "1");
                Assert.True(P(station, "FWMASK").IsCellEnabled);
            }
        }

        [Fact]
        public void FileTransferClientServerPortsScheduleAndLogin()
        {
            Channel channel = NewChannel("FileTransfer_Master");
            // PROT FTP sets RPORT to 21; REDUNDANT 0 disables RADDR2.
            Set(channel, "PROT", "FTP");
            Assert.Equal("21", P(channel, "RPORT").XmlInnerText);
            Set(channel, "REDUNDANT", "0");
            Assert.False(P(channel, "RADDR2").IsCellEnabled);

            Station station = Ctl.CreateStation(null, ElementType.MasterStation, channel, "FileTransfer_Master", 1);
            // With Password authentication, an empty UNAME throws an Exception naming Username.
            Set(station, "AUTH", "Password");
            List<Parameter> changed;
            Exception e = Assert.Throws<Exception>(() => station.ModifyParameter(P(station, "UNAME"), "", out changed, UpdateType.MODIFY));
            Assert.Contains("Username", e.Message);

            // The schedule is saved under the station before its mode changes. Weekly sets SWDAY
            // to Monday and enables it.
            Schedule schedule = Ctl.CreateSchedule("FileTransfer_Master", 1);
            schedule.Save(station, false);
            Set(schedule, "SMODE", "Weekly");
            Assert.Equal("Monday", P(schedule, "SWDAY").XmlInnerText);
            Assert.True(P(schedule, "SWDAY").IsCellEnabled);

            // A task saved under the schedule joins its child list, and getFileType lists ASCII
            // then Binary, compared in that order.
            FileTransferClientTask task = Ctl.CreateTask(schedule, "FileTransfer_Master", 1);
            task.Save(schedule, false);
            Assert.Contains<GenericObject>(task, schedule.ChildList);
            Assert.Equal(new object[] { "ASCII", "Binary" }, task.getFileType().ToArray());
        }

        [Fact]
        public void FileTransferServerMonthlyScheduleTakesADay()
        {
            Station station = NewStation("FileTransfer_Slave", ElementType.SlaveStation);
            Assert.NotNull(station);
            Schedule schedule = Ctl.CreateSchedule("FileTransfer_Slave", 1);
            // Monthly sets SMDAY to 1 and leaves SWDAY disabled.
            Set(schedule, "SMODE", "Monthly");
            Assert.Equal("1", P(schedule, "SMDAY").XmlInnerText);
            Assert.False(P(schedule, "SWDAY").IsCellEnabled);
        }

        [Fact]
        public void Iec101SlaveClassNineUnlocksTheReferenceScanCheck()
        {
            Channel channel = NewChannel("IEC_101_Slave");
            // ENDESA is on before the station is made. On an integrated totals row, CMASK 9
            // enables REFSCNCHK and reports it as changed, and CMASK 8 disables it.
            Set(channel, "ENDESA", "1");
            Station station = Ctl.CreateStation(null, ElementType.SlaveStation, channel, "IEC_101_Slave", 1);
            Row row = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            Set(row, "ASDU", "Integrated totals");
            Assert.Contains(P(row, "REFSCNCHK"), Set(row, "CMASK", "9"));
            Assert.True(P(row, "REFSCNCHK").IsCellEnabled);
            Set(row, "CMASK", "8");
            Assert.False(P(row, "REFSCNCHK").IsCellEnabled);
        }

        [Fact]
        public void Iec101SlaveEndesaOnAgainUnlocksTheDeviceDelays()
        {
            Channel channel = NewChannel("IEC_101_Slave");
            Station station = Ctl.CreateStation(null, ElementType.SlaveStation, channel, "IEC_101_Slave", 1);
            // The on, off, on sequence checks that the second on re-enables MITRXRTUDELAY,
            // MITEVTOUT and MITREFOUT after the off disabled them.
            Set(channel, "ENDESA", "1");
            Set(channel, "ENDESA", "0");
            Assert.False(P(station, "MITRXRTUDELAY").IsCellEnabled);
            Set(channel, "ENDESA", "1");
            Assert.True(P(station, "MITRXRTUDELAY").IsCellEnabled);
            Assert.True(P(station, "MITEVTOUT").IsCellEnabled);
            Assert.True(P(station, "MITREFOUT").IsCellEnabled);
        }

        [Fact]
        public void DnpSerialSlavePersistentEventsReportTheBufferCells()
        {
            Station station = NewStation("DNP_Serial_Slave", ElementType.SlaveStation);
            // EVTDB 0 reports NBIE and DELETEOLD among the changed parameters.
            List<Parameter> changed = Set(station, "EVTDB", "0");
            Assert.Contains(P(station, "NBIE"), changed);
            Assert.Contains(P(station, "DELETEOLD"), changed);
        }

        [Fact]
        public void DlmsMasterTakesAStringPairAtEachOfTwoAddresses()
        {
            Station station = NewStation("DLMSMaster");
            // Builds an unsaved row with IC 8, ID 5 and the given GPC and OBIS texts.
            Func<string, string, Row> clock = (obis, gpc) =>
            {
                Row row = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
                Set(row, "IC", "8");
                Set(row, "ID", "5");
                Set(row, "GPC", gpc);
                Set(row, "OBIS", obis);
                return row;
            };
            Row with;
            // Rows are added straight to ChildList without Save, and IsRowOverlapped reads them
            // from there. Two rows with the same OBIS text that differ only in GPC, 5 and 6, are
            // not reported as overlapping, and the same holds at a second OBIS text.
            station.ChildList.Add(clock("0.0.1.0.0.255", "5"));
            Row output = clock("0.0.1.0.0.255", "6");
            Assert.False(station.IsRowOverlapped(output, out with));
            station.ChildList.Add(output);
            station.ChildList.Add(clock("0.1.1.0.0.255", "5"));
            Assert.False(station.IsRowOverlapped(clock("0.1.1.0.0.255", "6"), out with));
        }

        [Fact]
        public void CourierCommandOnTheCellOfAnIndicationIsRefused()
        {
            Station station = NewStation("Courier_Master");
            Row indication = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            // The indication is saved at ROW 5, COL 2. A Reset Menu Cell command on the same cell
            // makes IsRowOverlapped throw rather than return true.
            Set(indication, "OT", "Single Indications");
            Set(indication, "ROW", "5");
            Set(indication, "COL", "2");
            indication.Save(station, 1, false);
            Row command = Ctl.GetNewProfileRow(station, false, RowType.NORMAL, false);
            Set(command, "OT", "Single Commands");
            Set(command, "DF", "Reset Menu Cell");
            Set(command, "ROW", "5");
            Set(command, "COL", "2");
            Row with;
            Assert.Throws<Exception>(() => station.IsRowOverlapped(command, out with));
        }

        [Fact]
        public void Iec1107LogicStaysOffOnAStringValue()
        {
            Row row = Ctl.GetNewProfileRow(NewStation("IEC_1107_Master"), false, RowType.NORMAL, false);
            // With OA 3 the row refuses LOGICEN 1: the text stays 0 and the cell is disabled.
            Set(row, "OA", "3");
            List<Parameter> changed;
            // Called directly because Set would assert that 1 was stored.
            row.ModifyParameter(P(row, "LOGICEN"), "1", out changed, UpdateType.MODIFY);
            Assert.Equal("0", P(row, "LOGICEN").XmlInnerText);
            Assert.False(P(row, "LOGICEN").IsCellEnabled);
        }

        [Fact]
        public void DlmsMasterSheetRowKeepsTheEventsCode()
        {
            Row row = Ctl.GetNewProfileRow(NewStation("DLMSMaster"), false, RowType.NORMAL, false);
            // FillImportingRowValues takes a fifteen-column sheet row. Its EVENTS column, Enable,
            // is kept as the displayed value and stored as the text 1.
            Assert.True(row.FillImportingRowValues(new List<string> { "1", "0.0.96.1.0.255", "Data", "Value(Attribute-2)", "0",
                "Digital Input", "0", "Enable", "0:1:0:0", "Historic", "0", "30", "Yes", "", "0.0.0.0.0.0" }, row));
            Assert.Equal("Enable", P(row, "EVENTS").CellValue);
            Assert.Equal("1", P(row, "EVENTS").XmlInnerText);
        }

        [Fact]
        public void DnpSerialSlaveMappedRowMovedOntoAnotherOneIsRefused()
        {
            Station master = NewStation("DNP_Serial_Master");
            Row profile = Ctl.GetNewProfileRow(master, false, RowType.NORMAL, false);
            Set(profile, "OT", DNPSerialMasterRowDataType.BinaryInputs);
            Set(profile, "NPOINTS", "10");
            profile.Save(master, 1, false);
            Station slave = NewStation("DNP_Serial_Slave", ElementType.SlaveStation);
            // Each mapped row takes two binary input points and is saved at the station's next row
            // number.
            Func<Row> map = () =>
            {
                Row mapped = Ctl.GetNewMappedRow(slave, profile, 0);
                Set(mapped, "OBJTYPE", "Binary Inputs");
                Set(mapped, "NPOINTS", "2");
                mapped.Save(slave, profile, slave.GetNextRowNo(false), false);
                return mapped;
            };
            map();
            Row second = map();
            // The second row starts at offset 2, after the first row's two points. Moving it to 1
            // would overlap the first row, so the save with the last argument true throws.
            Assert.Equal("2", P(second, "OFFSET").XmlInnerText);
            Set(second, "OFFSET", "1");
            Assert.Throws<Exception>(() => second.Save(slave, profile, second.RowNumber, true));
        }

        /// <summary>
        /// Each case maps two one-point rows from the same DNP serial master profile row into a
        /// different station type.
        /// </summary>
        [Theory]
        [InlineData("RALBETO_Slave", ElementType.SlaveStation)]
        [InlineData("IOBoard_Master", ElementType.MasterStation)]
        [InlineData("Courier_Master", ElementType.MasterStation)]
        [InlineData("DLMSSlave", ElementType.SlaveStation)]
        [InlineData("DNP_Serial_Master", ElementType.MasterStation)]
        [InlineData("IEC_101_Master", ElementType.MasterStation)]
        [InlineData("IEC_101_Slave", ElementType.SlaveStation)]
        [InlineData("IEC_103_Master", ElementType.MasterStation)]
        [InlineData("IEC_103_Slave", ElementType.SlaveStation)]
        [InlineData("Modbus_RTU_Master", ElementType.MasterStation)]
        [InlineData("RTK_Master", ElementType.MasterStation)]
        [InlineData("SEPAM_Modbus_Master", ElementType.MasterStation)]
        [InlineData("SPA_Master", ElementType.MasterStation)]
        [InlineData("SPORT_Master", ElementType.MasterStation)]
        public void MappedRowMovedToAnotherOffsetFreesItsOldOneAndMayNotTakeAUsedOne(string protocol, ElementType stationType)
        {
            Station master = NewStation("DNP_Serial_Master");
            Row profile = Ctl.GetNewProfileRow(master, false, RowType.NORMAL, false);
            Set(profile, "OT", DNPSerialMasterRowDataType.BinaryInputs);
            Set(profile, "NPOINTS", "4");
            profile.Save(master, 1, false);
            Station station = NewStation(protocol, stationType);
            List<Row> rows = new List<Row>();
            for (int i = 0; i < 2; i++)
            {
                Row row = Ctl.GetNewMappedRow(station, profile, 0);
                List<Parameter> changed;
                // Every empty parameter with a combo list gets its first display choice, in
                // XmlIndex order so earlier choices are in place when later ones are filled, using
                // INSERT as the update type.
                foreach (Parameter p in row.Parameters.Values.Cast<Parameter>().OrderBy(p => p.XmlIndex))
                    if (string.IsNullOrEmpty(p.XmlInnerText) && p.DisplayList.Count > 0 && p.DisplayList[0] is ComboBoxRange)
                        row.ModifyParameter(p, ((ComboBoxRange)p.DisplayList[0]).displayText, out changed, UpdateType.INSERT);
                // Not every mapped row type has NPOINTS; where it exists it is forced to 1.
                if (row.Parameters.Contains("NPOINTS"))
                    P(row, "NPOINTS").XmlInnerText = P(row, "NPOINTS").CellValue = "1";
                row.Save(station, profile, station.GetNextRowNo(false), false);
                rows.Add(row);
            }

            // Offsets are written directly: 1 belongs to the second row and is refused, while 2 is
            // free and accepted.
            P(rows[0], "OFFSET").XmlInnerText = P(rows[0], "OFFSET").CellValue = "1";
            Assert.Throws<Exception>(() => rows[0].Save(station, profile, rows[0].RowNumber, true));
            P(rows[0], "OFFSET").XmlInnerText = P(rows[0], "OFFSET").CellValue = "2";
            rows[0].Save(station, profile, rows[0].RowNumber, true);

            // Values.Single requires the profile row's table to hold exactly one key. Its sorted
            // offsets are 1 and 2, so the first row's earlier offset is no longer held.
            Assert.Equal(new[] { 1, 2 }, profile.offsetValTable.Values.Single().OrderBy(o => o));
        }

        [Fact]
        public void PointTypesMapToGroupsAndUnknownNamesAreRejected()
        {
            // Called only so the protocol list is filled; the returned configuration is discarded.
            ProtocolConfiguration();
            // Frozen counters map to group number 8 and double-bit inputs to the digital input
            // basic type, and an unknown name throws an Exception that names it.
            Assert.Equal("8", DNPSerialMasterRowDataType.GetGpcNumber(DNPSerialMasterRowDataType.FrozenCounters));
            Assert.Equal(BasicTypes.DIGITAL_INPUT, DNPSerialMasterRowDataType.GetBasicType(DNPSerialMasterRowDataType.DoubleBitInputs));
            Exception e = Assert.Throws<Exception>(() => DNPSerialMasterRowDataType.GetGpcNumber("Strings"));
            Assert.Contains("Strings", e.Message);
        }
    }
}
