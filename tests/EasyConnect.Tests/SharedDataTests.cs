/*
 * Checks shared helpers without opening the main window: the CRC-16 with two start values, strings
 * from the program's resources, the parts read back out of element keys, and the lists of models
 * in the device catalogue.
 */
using System.Linq;
using System.Text;
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    public class SharedDataTests
    {
        [Fact]
        public void Crc16IsTheDevicesCcittCrcFromTheGivenStart()
        {
            // The nine ASCII bytes of the string "123456789".
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            // Firmware and file checks start at 0, the serial frames at 0xFFFF.
            Assert.Equal(0x2189, Crc16.crc16_data(data, 0));
            // Same data with another start value gives another CRC, so the start value is the
            // CRC's initial register value.
            Assert.Equal(0x6F91, Crc16.crc16_data(data, 0xFFFF));
        }

        [Fact]
        public void StringsLoadFromTheProgram()
        {
            Assert.Equal("Warning", Resource.warning);
            Assert.Equal("A higher version of DCCP is present in the specified path. Restart the EasyConnect", Resource.ahigherversiondccp);
        }

        [Fact]
        public void ElementKeysCarryTheirTypeProtocolAndDevice()
        {
            // The protocol list is static and shared, so it is filled only when it does not yet
            // have the entry.
            if (!ProtocolList.protocolList.ContainsKey("IEC_101_Master"))
                ProtocolList.fillProtocolList();
            // The key is built from the element type, the protocol and the device ID, and the
            // getters below read each part back.
            string channel = KeyGenerator.CreateKey(ElementType.Channel, "Modbus_RTU_Master", "Device#5");
            string device = KeyGenerator.CreateKey(ElementType.Converter, ConverterList.SYNC2000S4R2, "Device#5");

            Assert.Equal("Device#5", KeyGenerator.GetDeviceID(channel));
            Assert.Equal(ElementType.Channel, KeyGenerator.GetElementType(channel));
            Assert.Equal("Modbus_RTU_Master", KeyGenerator.GetProtocol(channel));
            Assert.Equal(ConverterList.SYNC2000S4R2, KeyGenerator.GetConverter(device));
            // A key without a device part gives an empty device ID, not an exception.
            Assert.Equal(string.Empty, KeyGenerator.GetDeviceID("Configuration$1"));
            // The same arguments give a different key on each call, so keys stay unique.
            Assert.NotEqual(channel, KeyGenerator.CreateKey(ElementType.Channel, "Modbus_RTU_Master", "Device#5"));
        }

        [Fact]
        public void DeviceCatalogueListsTheModelsOfEachSeries()
        {
            // The dictionaries are static; they are filled only when still empty.
            if (ApplicationData.seriesDict.Count == 0)
                ApplicationData.fillDeviceDictionaries();
            // Filled on every run; the next assertion checks that no series name starts with
            // "Others" afterwards.
            ApplicationData.fillSyncOtherList();

            Assert.DoesNotContain(ApplicationData.syncSeries, s => s.StartsWith("Others"));
            Assert.Contains("SYNC2000-M1 : SYNC2000-S2R1", ApplicationData.fillModelList("SYNC2000 : Protocol Gateway"));
            // Every model listed under that series starts with the series name.
            Assert.All(ApplicationData.fillModelList("KSGL"), m => Assert.StartsWith("KSGL", m));
        }
    }
}
