using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using EasyConnect.Communication.PDCDiagnostics;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    public class CommunicationPdcDiagnosticsTests
    {
        private static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void PdcDiagnosticsReadsTheChannelsAndThePmusOfAChannel()
        {
            int pdcPort = freePort();
            using (var device = new GatewayDevice("127.0.0.1", freePort(), freePort(), freePort(), pdcPort))
            {
                device.Start();
                var message = new PDCDiagnosticsMessage(IPAddress.Loopback, pdcPort);

                DatabaseDetails db;
                List<channelDetails> channels = message.GetAllChannels(out db);
                Assert.Equal(new ushort[] { 1, 2 }, channels.Select(c => c.channelID));
                Assert.Equal(10, db.TimeQualitylimit);
                Assert.Equal(5, db.TimeQualityErrorThreshold);

                List<OutputDetails> outputs;
                List<PMUDetails> pmus = message.GetPMUList(channels[0], out outputs);
                Assert.Equal(new ushort[] { 11, 12 }, pmus.Select(p => p.pmuID));
                Assert.Single(outputs);
            }
        }
    }
}
