/*
 * Checks that isValidIPAddress accepts four dotted numbers within range and rejects three parts, a
 * part above 255 and an empty part.
 */
using EasyConnect.GlobalData;
using Xunit;

namespace EasyConnect.Tests
{
    public class GeneralValidationTests
    {
        [Fact]
        public void IPv4AddressNeedsFourOctetsInRange()
        {
            Assert.True(GeneralValidation.isValidIPAddress("192.0.2.10"));
            Assert.False(GeneralValidation.isValidIPAddress("192.0.2"));
            Assert.False(GeneralValidation.isValidIPAddress("192.0.2.256"));
            Assert.False(GeneralValidation.isValidIPAddress("1..2.3"));
        }
    }
}
