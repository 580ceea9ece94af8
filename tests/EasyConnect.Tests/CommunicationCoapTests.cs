/*
 * Drives the CoAP client wrappers against a GatewayDevice from Stubs.Device listening on a free
 * loopback UDP port, then compares what the device stored or sent back with the bytes given. Each
 * test builds a wrapper around a form, points it at the device with SetupClient, starts a request
 * and polls the wrapper's busy flag with waitWhile. waitWhile pumps Windows messages, so work the
 * wrapper hands to the form's thread can run during the wait. Results are read only after the flag
 * clears or the wait gives up. The later tests copy the flag and shut the client down before
 * asserting.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using EasyConnect.AppWrapper.Communication.COAP;
using EasyConnect.Communication.COAP;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>The SYNC1811 configuration download and upload over CoAP, against the stand-in.</summary>
    public class CommunicationCoapTests
    {
        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused UDP port on loopback. The
        /// socket is disposed on return, so the device can bind the same number.
        /// </summary>
        private static int freeUdpPort()
        {
            using (var u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)u.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Checks busy at most 100 times with a 50 ms sleep between checks, so it gives up after
        /// about 5 seconds. It returns silently either way and leaves the verdict to the assertions
        /// that follow. Application.DoEvents runs pending window messages on this thread between
        /// checks.
        /// </summary>
        private static void waitWhile(System.Func<bool> busy)
        {
            for (int i = 0; i < 100 && busy(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void ConfigurationGoesDownInBlocksAndComesBackUp()
        {
            int port = freeUdpPort();
            // The fourth argument is the port the CoAP clients below connect to; the other ports
            // are 0.
            using (var device = new GatewayDevice("127.0.0.1", 0, 0, port, 0))
            using (var form = new Veldario_Form_Template())
            {
                device.Start();
                // Reading Handle creates the form's window handle without showing it. Marshalling
                // onto a form through Invoke or BeginInvoke needs that handle, and the wrapper is
                // given this form.
                var handle = form.Handle;
                // 700 bytes whose values wrap modulo 256, e.g. i = 40 gives 280, stored as 24.
                // Misplaced or repeated blocks therefore change the content.
                byte[] config = Enumerable.Range(0, 700).Select(i => (byte)(i * 7)).ToArray();

                var wrapper = new _1811coapWrapper(form, "127.0.0.1", false);
                wrapper.SetupClient("127.0.0.1", port, false);
                // The request is only started here; completion is detected through
                // isblockExecuting.
                wrapper.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.PUT, Operation_Type.DOWNLOAD, "/config", config, null));
                waitWhile(() => wrapper.isblockExecuting);
                Assert.Equal(Result_Type.SUCCESS, wrapper.reslt);
                // The device's stored /config must equal the whole payload, not just its first
                // block.
                Assert.Equal(config, device.CoapResources["/config"]);
                // The first client is shut down before a second wrapper opens its own client to
                // the same device port.
                wrapper._coapClient.Shutdown();

                var reader = new _1811coapWrapper(form, "127.0.0.1", false);
                reader.SetupClient("127.0.0.1", port, false);
                // A GET with Operation_Type.UPLOAD reads /config back; its completion is tracked
                // by isGetOperationExecuting, not isblockExecuting.
                reader.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.GET, Operation_Type.UPLOAD, "/config", null, string.Empty));
                waitWhile(() => reader.isGetOperationExecuting);
                reader._coapClient.Shutdown();
                // dataBuffList holds the received payload in keyed pieces. Ordering by key and
                // concatenating rebuilds one array, which must match the 700 bytes sent.
                Assert.Equal(config, reader.dataBuffList.OrderBy(b => b.Key).SelectMany(b => b.Value).ToArray());
            }
        }

        /// <summary>A second download over the same connection ends: its block is acknowledged by
        /// block number, whatever message ID the connection has reached.</summary>
        [Fact]
        public void SecondDownloadOverTheSameConnectionEnds()
        {
            int port = freeUdpPort();
            using (var device = new GatewayDevice("127.0.0.1", 0, 0, port, 0))
            using (var form = new Veldario_Form_Template())
            {
                device.Start();
                var handle = form.Handle;
                // The two 200-byte payloads differ, e.g. at i = 100 the first holds 100 and the
                // second 300 mod 256 = 44. The stored resource therefore shows which download
                // landed last.
                byte[] first = Enumerable.Range(0, 200).Select(i => (byte)i).ToArray();
                byte[] second = Enumerable.Range(0, 200).Select(i => (byte)(i * 3)).ToArray();

                var wrapper = new _1811coapWrapper(form, "127.0.0.1", false);
                wrapper.SetupClient("127.0.0.1", port, false);
                wrapper.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.PUT, Operation_Type.DOWNLOAD, "/config", first, null));
                waitWhile(() => wrapper.isblockExecuting);
                // Same wrapper and client as the first download, so the second transfer runs on
                // the connection the first one used.
                wrapper.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.PUT, Operation_Type.DOWNLOAD, "/config", second, null));
                waitWhile(() => wrapper.isblockExecuting);
                // The flag is copied before Shutdown and asserted after it. The client is thus
                // shut down even when the assertion fails, and the value reflects the transfer,
                // not the shutdown.
                bool busy = wrapper.isblockExecuting;
                wrapper._coapClient.Shutdown();
                Assert.False(busy);
                Assert.Equal(second, device.CoapResources["/config"]);
            }
        }

        /// <summary>The RF card's firmware goes down after a parameter was read over the same
        /// connection, and the upload ends.</summary>
        [Fact]
        public void RfFirmwareGoesDownAfterAParameterRead()
        {
            int port = freeUdpPort();
            // GetTempFileName creates an empty file, which is then filled with 100 bytes, e.g. i =
            // 60 gives 300, stored as 44.
            string image = Path.GetTempFileName();
            File.WriteAllBytes(image, Enumerable.Range(0, 100).Select(i => (byte)(i * 5)).ToArray());
            using (var device = new GatewayDevice("127.0.0.1", 0, 0, port, 0))
            using (var form = new Veldario_Form_Template())
            {
                device.Start();
                var handle = form.Handle;
                // The status and grid callbacks are replaced by no-ops, so the parameter read and
                // the upload report to nothing.
                form.statusFunc = (v, m) => { };
                form.updateDGVFunc = (p, v) => { };
                Parameter panId = new Parameter { Key = "PANID", HeaderText = "PAN ID" };
                var wrapper = new coapWrapper(form, "127.0.0.1", false);
                wrapper.SetupClient("127.0.0.1", port, false);
                // The parameter read runs first on this client; getParamValue stays true while it
                // is in progress.
                wrapper.get("/RF_CARD_1/NWSettings/PanID", Coap_Func_Type.GETPARAM, panId, 100);
                waitWhile(() => wrapper.getParamValue);
                // The image is sent by file path over the same client, once the read has finished
                // or the wait has given up.
                wrapper.put("/FILE_UPLOAD/File_upload", image, Coap_Func_Type.UPDATE);
                waitWhile(() => wrapper.isblockExecuting);
                bool busy = wrapper.isblockExecuting;
                // terminateProcess ends the wrapper's work before the assertions run.
                wrapper.terminateProcess();
                Assert.False(busy);
                Assert.Equal(File.ReadAllBytes(image), device.CoapResources["/FILE_UPLOAD/File_upload"]);
            }
            File.Delete(image);
        }
    }
}
