/*
 * Exercises the TCP-based protocols through ProtocolController. Each test builds a detached
 * device, creates a channel under it and, where needed, a station, profile row, mapped row or
 * trigger. It then changes parameters with ModifyParameter and asserts on stored text, displayed
 * values, enabled cells and the parameters reported as changed. Values are read from each object's
 * Parameters table by key, so the tests depend on those key strings matching the protocol
 * definitions. The static constructor makes sure the process-wide protocol list is filled before
 * the first channel is created.
 */
using System.Collections.Generic;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    public class ProtocolsTcpTests
    {
        /// <summary>
        /// Runs once before any test in this class and fills the shared ProtocolList only when it
        /// is empty, so a list already filled elsewhere in the process is left as it is.
        /// </summary>
        static ProtocolsTcpTests()
        {
            if (ProtocolList.protocolList.Count == 0)
                ProtocolList.fillProtocolList();
        }

        /// <summary>
        /// Builds a device with only its element key set and no configuration or converter above
        /// it; every test here uses it except the IEC 104 slave station test.
        /// </summary>
        private static GenericObject Device()
        {
            return new GenericObject { Elementkey = "Converter$SYNC$1$Device#1" };
        }

        /// <summary>
        /// Casts the entry stored under the key to Parameter; callers use the result at once, so an
        /// absent or renamed key fails the test with an exception rather than an assertion message.
        /// </summary>
        private static Parameter P(GenericObject obj, string key)
        {
            return (Parameter)obj.Parameters[key];
        }

        /// <summary>
        /// Each case pairs a protocol type with the PID text its channel must carry; Modbus TCP
        /// master and slave share 4, and the two C_37118 types share 28.
        /// </summary>
        [Theory]
        [InlineData("IEC_104_Master", "2")]
        [InlineData("Modbus_TCP_Master", "4")]
        [InlineData("Modbus_TCP_Slave", "4")]
        [InlineData("DNP_TCP_Slave", "5")]
        [InlineData("SNMPSlave", "39")]
        [InlineData("SNTP_Peer", "17")]
        [InlineData("Transparent_Peer", "21")]
        [InlineData("C_37118_Master", "28")]
        [InlineData("C_37118_Slave", "28")]
        [InlineData("GlobalMaster", "49")]
        [InlineData("IOBoard_Master", "32")]
        [InlineData("LogicInterface_Master", "38")]
        public void ChannelIsNumberedAndCarriesItsProtocolId(string protocolType, string pid)
        {
            GenericObject device = Device();
            // Channel number 3 must come back unchanged as the CHNO text.
            Channel channel = ProtocolController.Instance().CreateChannnel(device, protocolType, 3);

            // CreateChannnel links both ways: the device becomes the channel's parent and the
            // channel joins the device's child list.
            Assert.Same(device, channel.Parent);
            Assert.Contains<GenericObject>(channel, device.ChildList);
            Assert.Equal("3", P(channel, "CHNO").XmlInnerText);
            Assert.Equal(pid, P(channel, "PID").XmlInnerText);
        }

        [Fact]
        public void DnpTcpMasterChannelTypeMovesLinkSettingsBetweenChannelAndNodes()
        {
            ProtocolController ctl = ProtocolController.Instance();
            Channel channel = ctl.CreateChannnel(Device(), "DNP_TCP_Master", 1);
            Station node = ctl.CreateStation(null, ElementType.MasterStation, channel, "DNP_TCP_Master", 1);

            // With the default TYPE text 1, the link settings sit on the node: the channel's IP
            // cell is disabled and the node's is enabled.
            Assert.Equal("1", P(channel, "TYPE").XmlInnerText);
            Assert.Equal("5", P(channel, "PID").XmlInnerText);
            Assert.False(P(channel, "IP").IsCellEnabled);
            Assert.True(P(node, "IP").IsCellEnabled);

            List<Parameter> changed;
            // Setting TYPE to 3 moves them to the channel. The channel shows TCPMULTIDROP, its IP
            // opens and CIPHERSUITE closes, the node's IP closes, and PN is among the reported
            // changes.
            Assert.True(channel.ModifyParameter(P(channel, "TYPE"), "3", out changed, UpdateType.MODIFY));

            Assert.Equal("TCPMULTIDROP", P(channel, "TYPE").CellValue);
            Assert.True(P(channel, "IP").IsCellEnabled);
            Assert.False(P(channel, "CIPHERSUITE").IsCellEnabled);
            Assert.False(P(node, "IP").IsCellEnabled);
            Assert.Contains(P(channel, "PN"), changed);
        }

        [Fact]
        public void MappedRowTakesLowestFreeOffsetOfProfileRow()
        {
            ProtocolController ctl = ProtocolController.Instance();
            Channel channel = ctl.CreateChannnel(Device(), "DNP_TCP_Master", 1);
            Station node = ctl.CreateStation(null, ElementType.MasterStation, channel, "DNP_TCP_Master", 1);
            Row profile = ctl.GetNewProfileRow(node, false, RowType.NORMAL, false);
            // The profile row is given five points before any offset is asked for.
            P(profile, "NPOINTS").XmlInnerText = "5";

            // With no entry under key 2, offsetValTable yields the lowest offset, 0. Once 0, 1 and
            // 3 are recorded under key 2, the gap at 2 is returned rather than 4.
            Assert.Equal(0, profile.getNextOffsetValue(profile, 2));
            profile.offsetValTable[2] = new List<int> { 0, 1, 3 };
            Assert.Equal(2, profile.getNextOffsetValue(profile, 2));
        }

        [Fact]
        public void ModbusTcpSlaveMappedRowMovedToAnotherOffsetFreesItsOldOneAndMayNotTakeAUsedOne()
        {
            ProtocolController ctl = ProtocolController.Instance();
            // The profile row belongs to a DNP TCP master station, and the Modbus TCP slave below
            // maps onto it.
            Station master = ctl.CreateStation(null, ElementType.MasterStation, ctl.CreateChannnel(Device(), "DNP_TCP_Master", 1), "DNP_TCP_Master", 1);
            Row profile = ctl.GetNewProfileRow(master, false, RowType.NORMAL, false);
            List<Parameter> changed;
            // OT goes through ModifyParameter so its dependants update, while NPOINTS 4 is written
            // straight to the XML text.
            profile.ModifyParameter(P(profile, "OT"), "Binary Inputs", out changed, UpdateType.MODIFY);
            P(profile, "NPOINTS").XmlInnerText = "4";
            profile.Save(master, 1, false);
            Station slave = ctl.CreateStation(null, ElementType.SlaveStation, ctl.CreateChannnel(Device(), "Modbus_TCP_Slave", 2), "Modbus_TCP_Slave", 1);
            List<Row> rows = new List<Row>();
            // Two one-point mapped rows are saved as rows 1 and 2, with Start set to 1 and 2.
            for (int i = 1; i <= 2; i++)
            {
                Row row = ctl.GetNewMappedRow(slave, profile, 0);
                foreach (string[] kv in new[] { new[] { "OT", "Single Indications" }, new[] { "FT", "Read Coil Status" }, new[] { "Start", i.ToString() }, new[] { "NPOINTS", "1" } })
                    P(row, kv[0]).XmlInnerText = P(row, kv[0]).CellValue = kv[1];
                row.Save(slave, profile, i, false);
                rows.Add(row);
            }

            // As the map dialog does on modify: the first row takes offset 1 of the second, then 2.
            rows[0].ModifyParameter(P(rows[0], "OFFSET"), "1", out changed, UpdateType.MODIFY);
            // Offset 1 already belongs to the second row, so this save throws; any exception type
            // is accepted.
            Assert.ThrowsAny<System.Exception>(() => rows[0].Save(slave, profile, 1, true));
            rows[0].ModifyParameter(P(rows[0], "OFFSET"), "2", out changed, UpdateType.MODIFY);
            rows[0].Save(slave, profile, 1, true);

            // Offsets under key 1 are compared sorted. Offset 1 stays with the second row, 2 is
            // now the first row's, and the first row's earlier offset is no longer held.
            Assert.Equal(new[] { 1, 2 }, profile.offsetValTable[1].OrderBy(o => o));
        }

        [Fact]
        public void ModbusTcpSlaveChannelWithoutStationsOpensNumberOfConnectionsForStaticType()
        {
            Channel channel = ProtocolController.Instance().CreateChannnel(Device(), "Modbus_TCP_Slave", 1);
            List<Parameter> changed;
            // With no stations under the channel, ACCTMULCONNS 2 enables NOOFCON and reports it as
            // the only changed parameter.
            channel.ModifyParameter(P(channel, "ACCTMULCONNS"), "2", out changed, UpdateType.MODIFY);

            Assert.True(P(channel, "NOOFCON").IsCellEnabled);
            Assert.Equal(new[] { P(channel, "NOOFCON") }, changed);
        }

        [Fact]
        public void Iec104SlaveChannelValbezaOffRestoresOriginatorAddress()
        {
            Channel channel = ProtocolController.Instance().CreateChannnel(Device(), "IEC_104_Slave", 1);
            List<Parameter> changed;

            // VALBEZA 1 enables OA so it can take 7. Switching VALBEZA back to 0 disables OA,
            // resets its text to 1 and sets CMDBLCK to 0.
            channel.ModifyParameter(P(channel, "VALBEZA"), "1", out changed, UpdateType.MODIFY);
            Assert.True(P(channel, "OA").IsCellEnabled);
            channel.ModifyParameter(P(channel, "OA"), "7", out changed, UpdateType.MODIFY);

            channel.ModifyParameter(P(channel, "VALBEZA"), "0", out changed, UpdateType.MODIFY);
            Assert.False(P(channel, "OA").IsCellEnabled);
            Assert.Equal("1", P(channel, "OA").XmlInnerText);
            Assert.Equal("0", P(channel, "CMDBLCK").XmlInnerText);
        }

        [Fact]
        public void Iec104SlaveStationFollowsTheChannelsValbezaProfile()
        {
            ProtocolController ctl = ProtocolController.Instance();
            ObjectController objects = ObjectController.Instance();
            // Unlike the other tests, the device here is a SYNC211 converter created under a
            // configuration's device list.
            GenericObject device = objects.CreateConverter("Device#1", objects.CreateDevices(objects.CreateConfiguration()), ConverterList.SYNC211);
            Channel channel = ctl.CreateChannnel(device, "IEC_104_Slave", 1);
            List<Parameter> changed;
            channel.ModifyParameter(P(channel, "VALBEZA"), "1", out changed, UpdateType.MODIFY);

            // The station is created after VALBEZA is already 1, so STOUT is enabled at creation,
            // not by a later change on the channel.
            Station station = ctl.CreateStation(null, ElementType.SlaveStation, channel, "IEC_104_Slave", 1);

            Assert.True(P(station, "STOUT").IsCellEnabled);
        }

        [Fact]
        public void SntpClientRedundantServersFollowEnableAndCount()
        {
            ProtocolController ctl = ProtocolController.Instance();
            Channel channel = ctl.CreateChannnel(Device(), "SNTP_Peer", 1);
            Station client = ctl.CreateStation(null, ElementType.Client, channel, "SNTP_Peer", 1);
            List<Parameter> changed;

            // ENRED 1 enables NOREDSRV; a count of 2 then enables REDIP2 but not REDIP3.
            client.ModifyParameter(P(client, "ENRED"), "1", out changed, UpdateType.MODIFY);
            Assert.True(P(client, "NOREDSRV").IsCellEnabled);
            client.ModifyParameter(P(client, "NOREDSRV"), "2", out changed, UpdateType.MODIFY);
            Assert.True(P(client, "REDIP2").IsCellEnabled);
            Assert.False(P(client, "REDIP3").IsCellEnabled);
            // REDIP1 is written directly so its reset can be observed: ENRED 0 disables NOREDSRV
            // and REDIP1 and sets REDIP1 to 0.0.0.0.
            P(client, "REDIP1").XmlInnerText = "192.0.2.7";

            client.ModifyParameter(P(client, "ENRED"), "0", out changed, UpdateType.MODIFY);
            Assert.False(P(client, "NOREDSRV").IsCellEnabled);
            Assert.False(P(client, "REDIP1").IsCellEnabled);
            Assert.Equal("0.0.0.0", P(client, "REDIP1").XmlInnerText);
        }

        [Fact]
        public void ModbusTcpTriggerWriteAndBlockStartsAtLowestAddressAndValue()
        {
            // CreateTrigger takes only a protocol type and a number, with no parent object.
            Trigger trigger = ProtocolController.Instance().CreateTrigger("Modbus_TCP_Master", 1);
            List<Parameter> changed;

            // TGRON 3 sets both TGRADDR and TGRVAL to 0 and reports exactly five changed
            // parameters; which five is not asserted.
            trigger.ModifyParameter(P(trigger, "TGRON"), "3", out changed, UpdateType.MODIFY);

            Assert.Equal("0", P(trigger, "TGRADDR").XmlInnerText);
            Assert.Equal("0", P(trigger, "TGRVAL").XmlInnerText);
            Assert.Equal(5, changed.Count);
        }
    }
}
