/*
 * Sends DCC+ requests to a gateway device and reads the replies, over a TCP or TLS link, and scans
 * for devices and resets their addresses over UDP. Connect stores the open socket or TLS stream on
 * the ConnectionSettings object. Every later call reuses that object: getStream picks the stream,
 * BuildFrame and ReadFrame frame the bytes, and SendCommand checks the reply status. The public
 * operations (files, firmware, time, LAN, logs) build a payload, call SendCommand and decode the
 * reply. The traffic monitor is different: StartDiagnostics must run first, because it keeps its
 * settings in diagSettings for UpdateDiagnostics, which reads frames until the form stops it. Scan
 * and ResetIP never touch the TCP link; they use a short-lived UdpClient.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.Properties;
#endregion

namespace EasyConnect.Communication.DCCP
{
    /// <summary>
    /// Talks the DCC+ protocol to a gateway. Every exchange is one request frame and one reply
    /// frame over the TCP (or TLS) link that Connect opens:
    ///   request: [0xFF][command][0][0][payload length, 4 bytes][payload]
    ///   reply:   [0xFF][command][status][0][payload length, 4 bytes][payload]
    /// The command is the ButtonID of the job and the status one of
    /// DCCPCommnDefinitions.Definitions (ACK on success). Scan and IP reset go as UDP datagrams
    /// to the scan address (Settings.ScanBroadcastAddress) on the command port.
    /// </summary>
    public partial class DCCPCommnController
    {
        /// <summary>
        /// Size of the fixed frame header: start byte, command, status, a zero pad byte, then a
        /// 4-byte payload length at offset 4. Both BuildFrame and ReadFrame, and the UDP reply
        /// check in Scan, depend on this value.
        /// </summary>
        internal const int FRAME_HEADER_LENGTH = 8;

        /// <summary>
        /// Shared object handed out by Instance. It is created lazily on the first call and then
        /// reused for the life of the process.
        /// </summary>
        private static DCCPCommnController instance;
        /// <summary>
        /// Logger named "FirmwareLog". Only loggingFirmware writes to it.
        /// </summary>
        private static readonly log4net.ILog firmwareLog = log4net.LogManager.GetLogger("FirmwareLog");

        /// <summary>
        /// Set by the internal constructor and again on every Instance call. The code shown never
        /// reads it.
        /// </summary>
        private CommnSettingsController commnSettingsController;
        /// <summary>
        /// Number of interfaces in the last getLanSettings reply. It stays 0 until that method has
        /// run, and getEthernetcount returns it.
        /// </summary>
        private int ethernetCount;
        /// <summary>
        /// Link used by the traffic monitor. StartDiagnostics sets it, and UpdateDiagnostics needs
        /// it set. CloseDiagSockets clears it.
        /// </summary>
        private ConnectionSettings diagSettings;

        public DCCPCommnController() { }

        internal DCCPCommnController(CommnSettingsController ctrl)
        {
            commnSettingsController = ctrl;
        }

        /// <summary>
        /// Each call overwrites the controller on the shared object, so the most recent caller's
        /// controller wins. The object itself is built with the parameterless constructor.
        /// </summary>
        internal static DCCPCommnController Instance(CommnSettingsController ctrl)
        {
            if (instance == null)
                instance = new DCCPCommnController();
            instance.commnSettingsController = ctrl;
            return instance;
        }

        #region Connection

        /// <summary>
        /// Opens the link: TLS on the secure port when IsSecureCommn, else plain TCP on the
        /// non-secure port. The device's own certificate is self-signed, so any is taken.
        /// </summary>
        public void Connect(ConnectionSettings consett)
        {
            // Closes any link this settings object already holds, so reconnecting never leaves an
            // old socket or stream open.
            DisConnect(consett);
            IPAddress address = IPAddress.Parse(consett.IPAddress);
            if (consett.IsSecureCommn)
            {
                TcpClient client = new TcpClient(address.AddressFamily);
                client.ReceiveTimeout = consett.ReceiveTimeout;
                // The send timeout is also taken from ReceiveTimeout. The settings have no
                // separate send value.
                client.SendTimeout = consett.ReceiveTimeout;
                client.Connect(address, consett.SecurePort);
                // The callback passed to the SslStream returns true for every certificate, so the
                // handshake accepts the self-signed one. The false argument makes the SSL stream
                // leave the inner network stream open when it is closed alone.
                SslStream ssl = new SslStream(client.GetStream(), false, (s, c, ch, e) => true);
                // The IP text is given as the target host name for the handshake. This runs
                // synchronously and throws if the handshake fails.
                ssl.AuthenticateAsClient(consett.IPAddress);
                ssl.ReadTimeout = consett.ReceiveTimeout;
                // Both the client and the stream are stored so that DisConnect can close each of
                // them. getStream returns this SslStream for all later exchanges.
                consett.SslClient = client;
                consett.SslStream = ssl;
            }
            else
            {
                Socket socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                socket.ReceiveTimeout = consett.ReceiveTimeout;
                socket.SendTimeout = consett.ReceiveTimeout;
                socket.Connect(address, consett.NonsecurePort);
                // On this plain path only SocClient is set. getStream wraps it in a new
                // NetworkStream for each exchange.
                consett.SocClient = socket;
            }
        }

        /// <summary>Closes whatever link the settings hold; safe to call more than once.</summary>
        public void DisConnect(ConnectionSettings consett)
        {
            if (consett == null)
                return;
            // Each close has its own try block, so a failure on one object still lets the others
            // close. The stream is closed before the client that carries it.
            try { if (consett.SslStream != null) consett.SslStream.Close(); } catch (Exception) { }
            try { if (consett.SslClient != null) consett.SslClient.Close(); } catch (Exception) { }
            try { if (consett.SocClient != null) consett.SocClient.Close(); } catch (Exception) { }
            // Clearing the references makes a later getStream throw "not established" instead of
            // using a closed object. It also makes a second DisConnect call do nothing.
            consett.SslStream = null;
            consett.SslClient = null;
            consett.SocClient = null;
        }

        /// <summary>
        /// Picks the stream for one exchange. TLS wins when both are set. The socket is wrapped
        /// with ownsSocket false, so disposing the wrapper would not close the socket.
        /// </summary>
        private Stream getStream(ConnectionSettings consett)
        {
            if (consett.SslStream != null)
                return consett.SslStream;
            if (consett.SocClient != null)
                return new NetworkStream(consett.SocClient, false);
            throw new Exception("Connection to the device is not established.");
        }

        #endregion

        #region Frames

        internal static byte[] BuildFrame(byte command, byte status, byte[] payload)
        {
            // A null payload becomes an empty one, which gives an 8-byte, header-only frame.
            payload = payload ?? new byte[0];
            byte[] frame = new byte[FRAME_HEADER_LENGTH + payload.Length];
            frame[0] = (byte)DCCPCommnDefinitions.Definitions.HEADER;
            frame[1] = command;
            frame[2] = status;
            // The length goes into bytes 4 to 7 in BitConverter's machine byte order
            // (little-endian on x86). Byte 3 stays zero from the array allocation. For example, a
            // 3-byte payload makes an 11-byte frame with bytes 4 to 7 set to 03 00 00 00.
            Array.Copy(BitConverter.GetBytes(payload.Length), 0, frame, 4, 4);
            Array.Copy(payload, 0, frame, FRAME_HEADER_LENGTH, payload.Length);
            return frame;
        }

        /// <summary>Reads one whole frame; returns command, status and payload.</summary>
        internal static byte[] ReadFrame(Stream stream, out byte command, out byte status)
        {
            // The header is read in full before anything is checked. A stream that ends early
            // throws inside readExactly.
            byte[] header = readExactly(stream, FRAME_HEADER_LENGTH);
            if (header[0] != (byte)DCCPCommnDefinitions.Definitions.HEADER)
                throw new Exception("Invalid response from the device.");
            command = header[1];
            status = header[2];
            // The length is read in the same byte order BuildFrame writes it. A negative value
            // throws before any allocation, and zero gives an empty payload.
            int length = BitConverter.ToInt32(header, 4);
            if (length < 0)
                throw new Exception("Invalid response from the device.");
            return readExactly(stream, length);
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked for, so this loop keeps reading until
        /// count bytes have arrived. A read of 0 means the peer closed the stream, and it throws.
        /// When count is 0, nothing is read.
        /// </summary>
        private static byte[] readExactly(Stream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                // On a socket or SSL stream whose read timeout has passed, this Read throws an
                // IOException. UpdateDiagnostics depends on that exception.
                int n = stream.Read(data, read, count - read);
                if (n <= 0)
                    throw new Exception("Connection closed by the device.");
                read += n;
            }
            return data;
        }

        /// <summary>
        /// Sends one command and waits for its reply. A status other than ACK is thrown as the
        /// text of that status, with the reply's text (if any) appended.
        /// </summary>
        internal byte[] SendCommand(ConnectionSettings consett, ButtonID command, byte[] payload)
        {
            Stream stream = getStream(consett);
            // Requests always carry status 0. Only replies carry a real status.
            byte[] frame = BuildFrame((byte)command, 0, payload);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
            byte replyCommand, status;
            byte[] reply = ReadFrame(stream, out replyCommand, out status);
            // A reply echoing a different command means the stream is out of step, so it is
            // rejected rather than decoded.
            if (replyCommand != (byte)command)
                throw new Exception("Invalid response from the device.");
            if (status != (byte)DCCPCommnDefinitions.Definitions.ACK)
            {
                string text = GetStatusText(status);
                if (reply.Length > 0)
                    text += " " + Encoding.ASCII.GetString(reply).TrimEnd('\0');
                throw new Exception(text);
            }
            // On ACK, the raw payload goes to the caller, possibly empty. Each caller decodes it
            // in its own way.
            return reply;
        }

        internal static string GetStatusText(byte status)
        {
            switch ((DCCPCommnDefinitions.Definitions)status)
            {
                case DCCPCommnDefinitions.Definitions.NACK: return "Command not acknowledged by the device.";
                case DCCPCommnDefinitions.Definitions.FILE_NOTFOUND: return "Cannot find the file.";
                case DCCPCommnDefinitions.Definitions.PERMISSION_DENIED: return Resource.accessdeniedpleasechecktheusernameandpassword;
                case DCCPCommnDefinitions.Definitions.NOT_SUPPORTED: return Resource.operationnotsupported;
                // Statuses without their own text show the enum member name. A byte that matches
                // no member prints as its number.
                default: return ((DCCPCommnDefinitions.Definitions)status).ToString();
            }
        }

        #endregion

        #region Device data, authentication

        /// <summary>
        /// Reads the device's version block, records model and DCCP version on the settings, and
        /// checks the model against the one selected when ChkDevModel is set.
        /// </summary>
        public ConverterList GetDeviceData(ConnectionSettings consett)
        {
            // The reply bytes are handed straight to the GPC_Ver constructor, which lays out the
            // fields read below.
            DCCPCommnDefinitions.GPC_Ver version = new DCCPCommnDefinitions.GPC_Ver(
                SendCommand(consett, ButtonID.VELDARIO_DEVICE_DATA, null));
            string model = Encoding.ASCII.GetString(version.productName).TrimEnd('\0').Trim();
            // The name is first looked up through XmlConstants. Only when that gives NULL is it
            // parsed directly as a ConverterList name.
            ConverterList actual = XmlConstants.GetConverterType(model);
            if (actual == ConverterList.NULL)
            {
                ConverterList parsed;
                if (Enum.TryParse(model, out parsed))
                    actual = parsed;
            }
            // Recorded even when the model check below throws, so the caller can still see what
            // was found.
            consett.ActualDevModel = actual;
            int dccpVersion;
            // Dots are removed before parsing, so "1.2.3" is stored as 123. A version that does
            // not parse leaves DccpVersion unchanged.
            if (int.TryParse(Encoding.ASCII.GetString(version.DCCPVersionNo).TrimEnd('\0').Replace(".", ""), out dccpVersion))
                consett.DccpVersion = dccpVersion;
            // The check runs only when ChkDevModel is set and a model was selected. A device that
            // resolved to NULL fails it whenever a model was selected.
            if (consett.ChkDevModel && consett.SelectedDev != ConverterList.NULL && actual != consett.SelectedDev)
                throw new Exception("The selected device model does not match the connected device." + " (" + actual + ")");
            return actual;
        }

        internal VersionResultParameter GetVersionInfo(ConnectionSettings consett)
        {
            DCCPCommnDefinitions.GPC_Ver version = new DCCPCommnDefinitions.GPC_Ver(
                SendCommand(consett, ButtonID.VELDARIO_VERSIONINFO, null));
            VersionResultParameter result = new VersionResultParameter();
            result.productName = Encoding.ASCII.GetString(version.productName).TrimEnd('\0');
            result.gpcVersion = Encoding.ASCII.GetString(version.GPCVersionNo).TrimEnd('\0');
            result.dccpVersion = Encoding.ASCII.GetString(version.DCCPVersionNo).TrimEnd('\0');
            result.compileDate = Encoding.ASCII.GetString(version.compileDate).TrimEnd('\0');
            result.numMaster = version.numMaster;
            result.supMaster = version.supMaster;
            result.numSlave = version.numSlave;
            result.supSlave = version.supSlave;
            result.numComPorts = version.numPorts;
            result.supMasterExtended = version.supMasterExtended;
            // deviceModel is a copy of the product name, not a separate field of the reply.
            result.deviceModel = result.productName;
            result.ReturnValue = true;
            return result;
        }

        /// <summary>Sends the user's name and password; a refusal is thrown as permission denied.</summary>
        internal void CheckForAuthentication(ConnectionSettings consett, DCCPCommnDefinitions.Authentication auth, bool isSilent)
        {
            // A refusal throws inside SendCommand, so the credentials below are stored only after
            // the device accepts them. UpdateByFTP later logs in with these stored values.
            SendCommand(consett, ButtonID.VELDARIO_AUTHENTICATION, auth.GetByteArray());
            // The bytes are decoded as they are, without trimming, so any padding stays in the
            // strings.
            consett.username = Encoding.ASCII.GetString(auth.uName);
            consett.password = Encoding.ASCII.GetString(auth.pWord);
        }

        public byte[] GetCustomization(ConnectionSettings consett)
        {
            return SendCommand(consett, ButtonID.VELDARIO_GET_CUSTOMIZATION, null);
        }

        public int getDeviceAppInfo(ConnectionSettings consett, bool isRTUCard)
        {
            // The flag goes as a 4-byte integer, 1 or 0. A reply shorter than 4 bytes gives 0.
            byte[] reply = SendCommand(consett, ButtonID.VELDARIO_DEVICE_APPLICATION_INFO, BitConverter.GetBytes(isRTUCard ? 1 : 0));
            return reply.Length >= 4 ? BitConverter.ToInt32(reply, 0) : 0;
        }

        public string getInternalLogPath(ConnectionSettings consett)
        {
            // The reply is the path as ASCII text. Trailing NULs are removed.
            return Encoding.ASCII.GetString(SendCommand(consett, ButtonID.VELDARIO_GET_INTERNALLOG_PATH, null)).TrimEnd('\0');
        }

        /// <summary>A one-word command with no reply data: restart, start/stop, apply, DB delete ...</summary>
        internal void SendSimpleCommand(ConnectionSettings consett, ButtonID command)
        {
            SendCommand(consett, command, null);
        }

        public void clearTLSFolder(ConnectionSettings consett, ButtonID command)
        {
            SendCommand(consett, command, null);
        }

        public void clearHMIFolder(ConnectionSettings consett, ButtonID command)
        {
            SendCommand(consett, command, null);
        }

        public void loggingFirmware(string message)
        {
            firmwareLog.Info(message);
        }

        #endregion

        #region Files

        /// <summary>Sends a local file to the device, where it is stored under remotePath.</summary>
        public void DownloadFile(ConnectionSettings consett, string localPath, string remotePath, ButtonID command)
        {
            // The whole file is read into memory and sent as a single frame. Its length must fit
            // in the frame's 32-bit length field.
            byte[] data = File.ReadAllBytes(localPath);
            // The size field carries the byte count, so the device knows how much of the payload
            // after the FileINF block is file data.
            DCCPCommnDefinitions.FileINF info = new DCCPCommnDefinitions.FileINF(remotePath, 0, (uint)data.Length, 0);
            byte[] infoBytes = info.GetByteArray();
            // Payload layout: the FileINF block, then the file bytes directly after it, with no
            // padding.
            byte[] payload = new byte[infoBytes.Length + data.Length];
            Array.Copy(infoBytes, payload, infoBytes.Length);
            Array.Copy(data, 0, payload, infoBytes.Length, data.Length);
            SendCommand(consett, command, payload);
        }

        /// <summary>Fetches remotePath from the device into localPath.</summary>
        public void UploadFile(ConnectionSettings consett, string remotePath, string localPath)
        {
            // The request names the file with a size of 0. The device fills in the real size in
            // its reply.
            DCCPCommnDefinitions.FileINF info = new DCCPCommnDefinitions.FileINF(remotePath, 0, 0, 0);
            byte[] reply;
            try
            {
                reply = SendCommand(consett, ButtonID.VELDARIO_UPLOAD, info.GetByteArray());
            }
            catch (Exception ex)
            {
                // The device's extra reply text is dropped, so callers can match the plain "Cannot
                // find the file" message. Every other error is rethrown unchanged.
                if (ex.Message.StartsWith("Cannot find the file"))
                    throw new Exception("Cannot find the file");
                throw;
            }
            DCCPCommnDefinitions.FileINF got = new DCCPCommnDefinitions.FileINF(reply);
            // The reply starts with a FileINF block of the same length as the request's, so the
            // file data begins right after it.
            int offset = info.GetTotalLength();
            // The copy is clamped to the bytes actually received. For example, with a 100-byte
            // tail after the block and a size of 80, 80 bytes are written; with a size of 120,
            // only 100.
            byte[] data = new byte[Math.Min(got.size, (uint)(reply.Length - offset))];
            Array.Copy(reply, offset, data, 0, data.Length);
            string dir = Path.GetDirectoryName(localPath);
            // Missing folders of the target path are created first. A bare file name has no folder
            // part, and no folder is created.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.WriteAllBytes(localPath, data);
        }

        public void UploadInternalLogFile(ConnectionSettings consett, string remotePath, string localPath)
        {
            UploadFile(consett, remotePath, localPath);
        }

        /// <summary>
        /// Runs the transfer on a worker thread while the calling (UI) thread keeps pumping
        /// messages; an error of the worker is thrown here.
        /// </summary>
        private static void runThruThread(ThreadStart work)
        {
            Exception error = null;
            // The closure writes error on the worker thread. Join completing makes that write
            // visible to this thread before error is checked.
            Thread worker = new Thread(() =>
            {
                try { work(); }
                catch (Exception ex) { error = ex; }
            });
            // A background thread does not keep the process alive if the application exits during
            // the transfer.
            worker.IsBackground = true;
            worker.Start();
            // The join is polled every 50 ms. DoEvents runs only when this thread has a message
            // loop, so the UI keeps repainting while the caller still blocks until the transfer
            // ends.
            while (!worker.Join(50))
            {
                if (Application.MessageLoop)
                    Application.DoEvents();
            }
            if (error != null)
                throw error;
        }

        public void DownloadFilethruThread(ConnectionSettings consett, string localPath, string remotePath, ButtonID command)
        {
            runThruThread(() => DownloadFile(consett, localPath, remotePath, command));
        }

        public void UploadFilethruThread(ConnectionSettings consett, string remotePath, string localPath)
        {
            runThruThread(() => UploadFile(consett, remotePath, localPath));
        }

        public void downloadRoutingTableFiles(ConnectionSettings consett, string localPath, string remotePath)
        {
            DownloadFile(consett, localPath, remotePath, ButtonID.VELDARIO_ROUTING_SET_CONFIG);
        }

        #endregion

        #region Firmware update

        /// <summary>Sends a firmware image; the device installs it under its own name.</summary>
        public void UpdateFirmware(ConnectionSettings consett, string filePath, bool isGPC)
        {
            // The folder on the device depends on isGPC. The local file name is kept, and the
            // frame uses the VELDARIO_UPDATE command.
            DownloadFile(consett, filePath, (isGPC ? "/home/lite/update/gpc/" : "/home/lite/update/dccp/") + Path.GetFileName(filePath), ButtonID.VELDARIO_UPDATE);
        }

        public void UpdateFirmware(ConnectionSettings consett, string filePath, bool isGPC, Form owner)
        {
            // Passes the call to the three-argument overload.
            UpdateFirmware(consett, filePath, isGPC);
        }

        public void UpdateRTUFirmware(ConnectionSettings consett, string filePath)
        {
            DownloadFile(consett, filePath, "/home/lite/update/rtu/" + Path.GetFileName(filePath), ButtonID.VELDARIO_UPDATE);
        }

        /// <summary>The packed image (tarFilePath) is sent under the name the caller gives it.</summary>
        public void UpdatewithAdvancedFileInfo(ConnectionSettings consett, string name, string tarFilePath, bool isGPC, Form owner)
        {
            // The remote name is taken from name, not from the packed file's own name, and is sent
            // with the advanced-file-info command.
            DownloadFile(consett, tarFilePath, "/home/lite/update/" + Path.GetFileName(name), ButtonID.VELDARIO_UPDATE_ADVANCED_FILE_INFO);
        }

        public void UpdatewithAdvancedFileInfoThruThread(ConnectionSettings consett, string name, string tarFilePath, bool isGPC)
        {
            runThruThread(() => UpdatewithAdvancedFileInfo(consett, name, tarFilePath, isGPC, null));
        }

        public void UpdateCustomFirmware(ConnectionSettings consett, string firmwareFilePath, string tarFilePath, bool isGPC, Form owner)
        {
            // Only firmwareFilePath is sent, into the custom folder.
            DownloadFile(consett, firmwareFilePath, "/home/lite/update/custom/" + Path.GetFileName(firmwareFilePath), ButtonID.VELDARIO_UPDATE);
        }

        /// <summary>The KSGL models take their image by FTP, logged in with the link's user.</summary>
        public void UpdateByFTP(ConnectionSettings consett, string filePath, bool isThread)
        {
            // The target is the device address with the local file name in the root path.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + consett.IPAddress + "/" + Path.GetFileName(filePath));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            // Uses the user name and password that CheckForAuthentication stored, so that call
            // must have succeeded on this settings object first.
            request.Credentials = new NetworkCredential(consett.username, consett.password);
            request.UseBinary = true;
            byte[] data = File.ReadAllBytes(filePath);
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                // Only the FTP transfer-complete replies (226 ClosingData, 250 FileActionOK) count
                // as success. Any other reply is thrown with the server's text.
                if (response.StatusCode != FtpStatusCode.ClosingData && response.StatusCode != FtpStatusCode.FileActionOK)
                    throw new Exception(response.StatusDescription);
            }
        }

        #endregion

        #region Time

        public DCCPCommnDefinitions.Time_Zone GetTimeZoneInfo(ConnectionSettings consett)
        {
            // The reply is decoded by the Time_Zone constructor, and the same type serialises the
            // set request below.
            return new DCCPCommnDefinitions.Time_Zone(SendCommand(consett, ButtonID.VELDARIO_TIMEZONE_GET, null));
        }

        public void SetTimeZoneInfo(ConnectionSettings consett, DCCPCommnDefinitions.Time_Zone timeZone)
        {
            SendCommand(consett, ButtonID.VELDARIO_TIMEZONE_SET, timeZone.GetByteArray());
        }

        /// <summary>9-byte reply: ms (2), minute, hour, -, day, month, year (2).</summary>
        public byte[] GetDateTime(ConnectionSettings consett)
        {
            return SendCommand(consett, ButtonID.VELDARIO_DATE_TIME_GET, null);
        }

        public void SetDateTime(ConnectionSettings consett, long unixTime, long mills, int modeFlag)
        {
            // Layout: 8-byte Unix time, 8-byte milliseconds, 4-byte mode flag, in BitConverter
            // byte order, 20 bytes in all.
            byte[] payload = new byte[20];
            Array.Copy(BitConverter.GetBytes(unixTime), 0, payload, 0, 8);
            Array.Copy(BitConverter.GetBytes(mills), 0, payload, 8, 8);
            Array.Copy(BitConverter.GetBytes(modeFlag), 0, payload, 16, 4);
            SendCommand(consett, ButtonID.VELDARIO_DATE_TIME_SET, payload);
        }

        #endregion

        #region LAN, teaming, routing

        /// <summary>
        /// Reads the interfaces (56-byte IPInf blocks) into parallel lists of name, address,
        /// mask and gateway, plus the names of the default, secondary and primary interfaces.
        /// </summary>
        public void getLanSettings(ConnectionSettings consett, ButtonID command, out List<string> interfaces, out List<string> addresses,
            out List<string> masks, out List<string> gateways, out string defaultName, out string standbyName, out string hotName)
        {
            byte[] reply = SendCommand(consett, command, null);
            interfaces = new List<string>();
            addresses = new List<string>();
            masks = new List<string>();
            gateways = new List<string>();
            defaultName = standbyName = hotName = string.Empty;
            // This instance is used only for its TotalLength, the size of one block.
            DCCPCommnDefinitions.IPInf inf = new DCCPCommnDefinitions.IPInf();
            // Whole blocks only. A trailing partial block is ignored, and an empty reply leaves
            // every list empty.
            for (int pos = 0; pos + inf.TotalLength <= reply.Length; pos += inf.TotalLength)
            {
                // Block layout: name in bytes 0 to 6, type byte at 7, then three 16-byte text
                // fields for address, mask and gateway.
                string name = asciiField(reply, pos, 7);
                interfaces.Add(name);
                addresses.Add(asciiField(reply, pos + 8, 16));
                masks.Add(asciiField(reply, pos + 24, 16));
                gateways.Add(asciiField(reply, pos + 40, 16));
                byte type = reply[pos + 7];
                // 0xC0 must be tested before 0x80, because the primary code also contains the 0x80
                // bit. Each name keeps the last interface that matched.
                if ((type & 0xC0) == 0xC0) hotName = name;
                else if ((type & 0x80) == 0x80) standbyName = name;
                else if ((type & 0x10) == 0x10) defaultName = name;
            }
            // Kept for getEthernetcount, which returns the count from the most recent call.
            ethernetCount = interfaces.Count;
        }

        public int getEthernetcount()
        {
            return ethernetCount;
        }

        private static string asciiField(byte[] data, int offset, int length)
        {
            // Only the text before the first NUL is kept. For example, "eth0\0\0\0" gives "eth0",
            // and an all-NUL field gives an empty string.
            return Encoding.ASCII.GetString(data, offset, length).Split('\0')[0];
        }

        public void getTeamingConfig(ConnectionSettings consett, ButtonID command, out List<DCCPCommnDefinitions.ReduntantIPInf> teamingList)
        {
            byte[] reply = SendCommand(consett, command, null);
            teamingList = new List<DCCPCommnDefinitions.ReduntantIPInf>();
            DCCPCommnDefinitions.ReduntantIPInf inf = new DCCPCommnDefinitions.ReduntantIPInf();
            for (int pos = 0; pos + inf.TotalLength <= reply.Length; pos += inf.TotalLength)
            {
                // Each record is copied into its own array so that the ReduntantIPInf constructor
                // parses from offset 0.
                byte[] block = new byte[inf.TotalLength];
                Array.Copy(reply, pos, block, 0, inf.TotalLength);
                teamingList.Add(new DCCPCommnDefinitions.ReduntantIPInf(block));
            }
        }

        public void getRoutingConfiguration(ConnectionSettings consett, out List<DCCPCommnDefinitions.RoutingInfo> routeList)
        {
            byte[] reply = SendCommand(consett, ButtonID.VELDARIO_ROUTING_GET_CONFIG, null);
            routeList = new List<DCCPCommnDefinitions.RoutingInfo>();
            // Routing records are a fixed 46 bytes each. A trailing partial record is ignored.
            for (int pos = 0; pos + 46 <= reply.Length; pos += 46)
            {
                byte[] block = new byte[46];
                Array.Copy(reply, pos, block, 0, 46);
                routeList.Add(new DCCPCommnDefinitions.RoutingInfo(block));
            }
        }

        public void ConfigureIP(ConnectionSettings consett, List<DCCPCommnDefinitions.IPInf> interfaceList)
        {
            List<byte> payload = new List<byte>();
            // The records are sent back to back in list order. An empty list sends an empty
            // payload.
            foreach (DCCPCommnDefinitions.IPInf inf in interfaceList)
                payload.AddRange(inf.GetByteArray());
            SendCommand(consett, ButtonID.VELDARIO_IPCONFIG, payload.ToArray());
        }

        public void ConfigureTeaming(ConnectionSettings consett, List<DCCPCommnDefinitions.ReduntantIPInf> teamingList)
        {
            List<byte> payload = new List<byte>();
            foreach (DCCPCommnDefinitions.ReduntantIPInf inf in teamingList)
                payload.AddRange(inf.GetByteArray());
            SendCommand(consett, ButtonID.VELDARIO_SET_TEAMING, payload.ToArray());
        }

        #endregion

        #region Logs, packet capture

        public void GetGenLog(ConnectionSettings consett, LogTypes logType, string remotePath, string localPath)
        {
            // Two exchanges on the same link: the log request first, then a separate upload of
            // remotePath. A failure in the first one stops the upload.
            SendCommand(consett, ButtonID.VELDARIO_GET_GEN_LOG, new DCCPCommnDefinitions.GenLogInfo(logType).GetByteArray());
            UploadFile(consett, remotePath, localPath);
        }

        public void StartGenLog(ConnectionSettings consett, LogTypes logType)
        {
            SendCommand(consett, ButtonID.VELDARIO_START_GEN_LOG, new DCCPCommnDefinitions.GenLogInfo(logType).GetByteArray());
        }

        internal void GetCIPLog(ConnectionSettings consett, DCCPCommnDefinitions.CIPLogInfo info, string remotePath, string localPath)
        {
            // Same order as GetGenLog: the request, then the upload of the file.
            SendCommand(consett, ButtonID.VELDARIO_GET_CIPLOG, info.GetByteArray());
            UploadFile(consett, remotePath, localPath);
        }

        public void SendEthPacketCaptureCommands(ConnectionSettings consett, byte[] buffer)
        {
            SendCommand(consett, ButtonID.VELDARIO_ETH_PACKET_CAPTURE, buffer);
        }

        public string GetPacketDumpFileName(ConnectionSettings consett, byte[] buffer)
        {
            // Same command as SendEthPacketCaptureCommands, but here the reply text, without
            // trailing NULs, is returned as the file name.
            return Encoding.ASCII.GetString(SendCommand(consett, ButtonID.VELDARIO_ETH_PACKET_CAPTURE, buffer)).TrimEnd('\0');
        }

        #endregion

        #region Traffic monitor (packet diagnostics)

        /// <summary>
        /// Asks the device to send the packets of two channels (0 for none). The device then
        /// streams PACKET_DIAGNOSTICS frames on the link: channel number (4 bytes) and text.
        /// </summary>
        public bool StartDiagnostics(ConnectionSettings consett, int chNum1, int chNum2)
        {
            // Connect closes any earlier link on these settings first, so the monitor always runs
            // on a fresh connection.
            Connect(consett);
            byte[] payload = new byte[8];
            // Payload: the two channel numbers as 4-byte integers, the first at offset 0 and the
            // second at offset 4.
            Array.Copy(BitConverter.GetBytes(chNum1), 0, payload, 0, 4);
            Array.Copy(BitConverter.GetBytes(chNum2), 0, payload, 4, 4);
            SendCommand(consett, ButtonID.PACKET_DIAGNOSTICS, payload);
            // Stored only after the device has acknowledged the request. If the command throws,
            // diagSettings keeps its previous value.
            diagSettings = consett;
            return true;
        }

        /// <summary>Hands each packet to the form until the form sets IsDiagStopped.</summary>
        public void UpdateDiagnostics(fclsDiagnostics diagForm)
        {
            ConnectionSettings consett = diagSettings;
            Stream stream = getStream(consett);
            // Short timeouts make each blocked read give up after 500 ms, so the stop flag is
            // looked at about twice a second.
            if (consett.SocClient != null) consett.SocClient.ReceiveTimeout = 500;
            if (consett.SslStream != null) consett.SslStream.ReadTimeout = 500;
            try
            {
                while (!diagForm.IsDiagStopped)
                {
                    byte command, status;
                    byte[] packet;
                    try
                    {
                        packet = ReadFrame(stream, out command, out status);
                    }
                    catch (IOException)
                    {
                        continue; // read timed out: look at the stop flag again
                    }
                    // A SHUTDOWN frame from the device ends the loop as if the form had stopped
                    // it.
                    if (command == (byte)DCCPCommnDefinitions.Definitions.SHUTDOWN)
                        break;
                    // Frames of other commands, and payloads too short to hold a channel number,
                    // are skipped.
                    if (command != (byte)ButtonID.PACKET_DIAGNOSTICS || packet.Length < 4)
                        continue;
                    int chNum = BitConverter.ToInt32(packet, 0);
                    // For example, a 10-byte packet gives the channel from bytes 0 to 3 and six
                    // characters of text.
                    string text = Encoding.ASCII.GetString(packet, 4, packet.Length - 4);
                    diagForm.ShowDiagnosticsMeth(chNum, text);
                }
            }
            finally
            {
                // Runs on every exit path (stop flag, SHUTDOWN or an error) so the monitor's link
                // is always closed.
                CloseDiagSockets();
            }
        }

        public void CloseDiagSockets()
        {
            if (diagSettings != null)
                DisConnect(diagSettings);
            // Cleared so that a second call, or UpdateDiagnostics after it, finds no monitor link.
            diagSettings = null;
        }

        #endregion

        #region Scan, IP reset

        private static IPEndPoint scanEndPoint(int port)
        {
            // The address is read from the application settings on every call, so a changed
            // setting applies to the next scan.
            return new IPEndPoint(IPAddress.Parse(Settings.Default.ScanBroadcastAddress), port);
        }

        /// <summary>
        /// Sends the scan word as a datagram to the scan address and collects every reply that
        /// comes within the receive time. Each reply holds 40-byte interface records laid out as
        /// ScanDataConstants gives (model name in the first 8 bytes).
        /// </summary>
        internal CommnResultParameter Scan(CommnSettingsParameter scanParameter)
        {
            ScanResultParameter result = new ScanResultParameter();
            // Port 0 lets the system choose a free local port. Disposing the client when the scan
            // ends releases it.
            using (UdpClient udp = new UdpClient(0))
            {
                udp.EnableBroadcast = true;
                byte[] request = BuildFrame((byte)ButtonID.VELDARIO_SCAN, 0, null);
                udp.Send(request, request.Length, scanEndPoint(scanParameter.Port));
                // The window is the shorter of the two timeouts. For example, 3000 ms and 2000 ms
                // give a 2000 ms window.
                DateTime end = DateTime.Now.AddMilliseconds(Math.Min(scanParameter.ReceiveTimeout, Settings.Default.AckRcvTimeOut));
                while (DateTime.Now < end)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) break;
                    // Each receive waits only for the time left, so the whole scan never runs much
                    // longer than the window.
                    udp.Client.ReceiveTimeout = left;
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] reply;
                    try { reply = udp.Receive(ref from); }
                    catch (SocketException) { break; }
                    // Datagrams too short for a header, or for another command, are ignored.
                    if (reply.Length < FRAME_HEADER_LENGTH || reply[1] != (byte)ButtonID.VELDARIO_SCAN)
                        continue;
                    int length = BitConverter.ToInt32(reply, 4);
                    // The payload is clamped to what actually arrived, so a stated length larger
                    // than the datagram cannot read past it.
                    result.AddRecords(reply, FRAME_HEADER_LENGTH, Math.Min(length, reply.Length - FRAME_HEADER_LENGTH));
                }
            }
            // The scan counts as successful when at least one interface record was decoded.
            result.ReturnValue = result.Interfaces.Count > 0;
            return result;
        }

        /// <summary>Sends an interface command (header + 28-byte records) to the scan address.</summary>
        internal void ResetIP(byte[] sData, byte[] tempMac, int noOfBytesToSend)
        {
            using (UdpClient udp = new UdpClient(0))
            {
                udp.EnableBroadcast = true;
                // Sends at most noOfBytesToSend bytes of sData, and never more than the array
                // holds.
                byte[] payload = new byte[Math.Min(noOfBytesToSend, sData.Length)];
                Array.Copy(sData, payload, payload.Length);
                byte[] request = BuildFrame((byte)ButtonID.VELDARIO_IPCONFIG, 0, payload);
                // The port comes from a new, default CommnSettingsParameter, not from any scan the
                // caller ran.
                udp.Send(request, request.Length, scanEndPoint(new CommnSettingsParameter().Port));
            }
        }

        /// <summary>
        /// The IP change of the IP configuration dialog: connects to the device's present address
        /// and sends the new address block for the interface.
        /// </summary>
        internal CommnResultParameter SendToGPCController(CommnSettingsParameter settingsParameter)
        {
            IPConfigurationResultParameter result = new IPConfigurationResultParameter();
            IPConfigSettingsParameter ipParam = settingsParameter as IPConfigSettingsParameter;
            // A fresh, unchecked settings object aimed at the device's current address. Only the
            // secure flag is taken from the caller.
            ConnectionSettings consett = new ConnectionSettings(settingsParameter.IPAddress, false, false, false, ConverterList.NULL);
            consett.IsSecureCommn = settingsParameter.IsSecureCommn;
            try
            {
                Connect(consett);
                List<DCCPCommnDefinitions.IPInf> list = new List<DCCPCommnDefinitions.IPInf>();
                // When the parameter is not an IPConfigSettingsParameter, an empty record list is
                // sent.
                if (ipParam != null)
                {
                    // A prepared interface list is sent as it is. Otherwise one record is built
                    // from the dialog fields, marked as default when its name matches
                    // DefaultInterfaceName.
                    if (ipParam.interfaceList.Count > 0)
                        list.AddRange(ipParam.interfaceList);
                    else
                        list.Add(new DCCPCommnDefinitions.IPInf(ipParam.InterfaceName, ipParam.CurrentIPAddress, ipParam.SubnetMask,
                            ipParam.Gateway, ipParam.InterfaceName == ipParam.DefaultInterfaceName, false, false));
                }
                ConfigureIP(consett, list);
                // Reached only when ConfigureIP did not throw. Errors pass to the caller after the
                // finally block closes the link.
                result.ReturnValue = true;
            }
            finally
            {
                // The link is closed whether or not the change succeeded.
                DisConnect(consett);
            }
            return result;
        }

        #endregion
    }

    /// <summary>The interfaces that a scan found.</summary>
    class ScanResultParameter : CommnResultParameter
    {
        /// <summary>
        /// Filled by AddRecords, possibly from several replies. Records from the same device
        /// answering twice are both kept.
        /// </summary>
        internal List<InterfaceProperties> Interfaces = new List<InterfaceProperties>();

        internal void AddRecords(byte[] data, int offset, int length)
        {
            // One record runs up to the end of its default gateway field, which gives the record
            // length.
            const int recordLength = ScanDataConstants.StartBitOfDefaultGatewayAddress + ScanDataConstants.DefaultGatewayAddressLength;
            // Whole records only, counted from offset. Bytes past the last full record are
            // ignored.
            for (int pos = offset; pos + recordLength <= offset + length; pos += recordLength)
            {
                InterfaceProperties intf = new InterfaceProperties();
                intf.ModelName = Encoding.ASCII.GetString(data, pos, 8).Split('\0')[0];
                intf.IPAddress = ipText(data, pos + ScanDataConstants.StartBitOfIPAddress);
                intf.NetMask = ipText(data, pos + ScanDataConstants.StartBitOfNetMask);
                intf.Gateway = ipText(data, pos + ScanDataConstants.StartBitOfGatewayAddress);
                intf.InterfaceName = Encoding.ASCII.GetString(data, pos + ScanDataConstants.StartBitOfInterfaceName, ScanDataConstants.InterfaceNameLength).Split('\0')[0];
                string[] mac = new string[ScanDataConstants.MacAddressLength];
                for (int i = 0; i < mac.Length; i++)
                    mac[i] = data[pos + ScanDataConstants.StartBitOfInterfaceMac + i].ToString("X2");
                intf.MacAddress = string.Join(":", mac);
                byte connectType = data[pos + ScanDataConstants.ConnectTypeIndex];
                // The same bit tests as getLanSettings, with 0xC0 checked before 0x80.
                if ((connectType & 0xC0) == 0xC0) intf.Status = "Primary";
                else if ((connectType & 0x80) == 0x80) intf.Status = "Secondary";
                else intf.Status = "None";
                // The gateway flag is tested on its own, so a primary or secondary interface can
                // also be the gateway interface.
                intf.GatewayInterface = (connectType & 0x10) == 0x10 ? "Yes" : "No";
                intf.DefaultGateway = ipText(data, pos + ScanDataConstants.StartBitOfDefaultGatewayAddress);
                Interfaces.Add(intf);
            }
        }

        private static string ipText(byte[] data, int pos)
        {
            return data[pos] + "." + data[pos + 1] + "." + data[pos + 2] + "." + data[pos + 3];
        }
    }

    /// <summary>One network interface of a scanned device, as the IP configuration dialog edits it.</summary>
    class InterfaceProperties
    {
        internal string ModelName = string.Empty;
        internal string InterfaceName = string.Empty;
        internal string IPAddress = string.Empty;
        internal string NetMask = string.Empty;
        internal string Gateway = string.Empty;
        internal string DefaultGateway = string.Empty;
        /// <summary>
        /// Colon-separated pairs of hex digits, as AddRecords formats them.
        /// </summary>
        internal string MacAddress = string.Empty;
        /// <summary>"Primary", "Secondary" or "None" (hot standby role).</summary>
        internal string Status = "None";
        /// <summary>"Yes" for the interface that holds the default gateway.</summary>
        internal string GatewayInterface = "No";

        /// <summary>
        /// The connection byte of the interface records, from the role and the gateway flag as
        /// DCCPCommnDefinitions.IPInf codes them: 0xC0 primary, 0x80 secondary, else 0x10 for
        /// the default-gateway interface.
        /// </summary>
        internal byte ConnectionType
        {
            get
            {
                // A role takes priority over the gateway flag. For example, Secondary with
                // GatewayInterface "Yes" gives 0x80, and only an interface with no role reports
                // 0x10.
                if (Status == "Primary") return 0xC0;
                if (Status == "Secondary") return 0x80;
                return GatewayInterface == "Yes" ? (byte)0x10 : (byte)0x00;
            }
        }
    }
}
