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
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            // Firmware and file checks start at 0, the serial frames at 0xFFFF.
            Assert.Equal(0x2189, Crc16.crc16_data(data, 0));
            Assert.Equal(0x6F91, Crc16.crc16_data(data, 0xFFFF));
        }

        [Fact]
        public void StringsImagesAndSettingsLoadFromTheProgram()
        {
            Assert.Equal("Warning", Resource.warning);
            Assert.Equal("A higher version of DCCP is present in the specified path. Restart the EasyConnect", Resource.ahigherversiondccp);
            Assert.NotNull(Properties.Resources.arrow_down_16x16);
            Assert.NotNull(Properties.Settings.Default.DBValues);
        }
    }
}
