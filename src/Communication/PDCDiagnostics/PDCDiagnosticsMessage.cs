/*
 * Queries a diagnostics service over TCP for four things: its channel list, the PMUs of a channel
 * with optional per-PMU statistics, the PMUs under a PDC, and system statistics. Each public
 * method opens its own connection to the stored address and port and sends one request whose first
 * byte is a message type. It then reads a 3-byte reply header and decodes the body field by field.
 * In that header the type sits in the low nibble and the next two bytes are the big-endian total
 * length. The three list methods report progress through the shared progress form and show message
 * boxes for replies that announce another client or an initializing PDC. Once connected, any
 * exception is swallowed, the socket is closed and whatever was parsed so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace EasyConnect.Communication.PDCDiagnostics {
    /// <summary>
    /// Holds only the target endpoint. No socket outlives a call, so the public methods can be
    /// called in any order and do not share connection state.
    /// </summary>
    class PDCDiagnosticsMessage {
        // Message Header Enum
        private enum MessageTypes : byte {
            /// <summary>
            /// Values run from 1 to 6 in declaration order. They are compared with the low four
            /// bits of the first reply header byte, and the same values are written as the first
            /// byte of each request.
            /// </summary>
            ChannelList = 1,
            PDCPMUListOfChannel,
            PMUListOfPDC,
            ActiveWithDifferentIP,
            InitializingPDC,
            SYSTEM_STATISTICS
        }

        /// <summary>
        /// Endpoint that every request connects to. It is set once by the constructor and never
        /// changed.
        /// </summary>
        private IPAddress ipAddress;
        private int port;

        public PDCDiagnosticsMessage(IPAddress ipAddress, int port) {
            this.ipAddress = ipAddress;
            this.port = port;
        }

        /// <summary>
        /// Reads until the buffer is full: a reply body may come in several segments.
        /// </summary>
        private static void ReceiveAll(Socket socket, byte[] buffer) {
            // Count of bytes already stored in buffer; it is also the offset for the next read.
            int received = 0;
            while (received < buffer.Length) {
                // Receive may return fewer bytes than asked for. Reading at offset received into
                // the remaining space accumulates them, so a 58-byte body arriving as 40 then 18
                // bytes is complete after two passes.
                int count = socket.Receive(buffer, received, buffer.Length - received, SocketFlags.None);
                // Zero bytes means the peer closed before the buffer was full. Throwing stops the
                // caller's parse, and the caller's catch turns this into a partial result.
                if (count == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                received += count;
            }
        }

        /// <summary>
        /// Fetch the channels of the PDC
        /// </summary>
        /// <returns>The list of channels</returns>
        public List<channelDetails> GetAllChannels(out DatabaseDetails dbDetails) {
            // Returned as it stands, possibly empty, on any exception after connecting. dbDetails
            // keeps its default-constructed value unless a ChannelList reply with a body is
            // parsed.
            List<channelDetails> lstChannelDetails = new List<channelDetails>();
            dbDetails = new DatabaseDetails();
            // showing the connecting status
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + this.ipAddress, 20);

            // Creating the socket to connect to the target
            Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // A reply that stalls for 5 seconds makes Receive throw, and the empty catch below
            // absorbs that.
            mSocket.ReceiveTimeout = 5000;
            // Connect sits outside the try block, so a refused or unreachable endpoint throws out
            // of this method to the caller instead of returning an empty list.
            mSocket.Connect(this.ipAddress, port);

            //if it connected
            if (mSocket.Connected) {
                try {
                    // showing the "sending message" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.sendingmessagetype, 40);

                    // sending the messagetype
                    // message = [ 00 | Length | MessageType] = 3 bytes
                    byte[] message = { 1, 0, 3 };
                    // Byte 0 carries the ChannelList type value 1. Bytes 1 and 2 hold the
                    // big-endian total length 3, which counts the whole request.
                    mSocket.Send(message);

                    // showing the "receiving header" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingheader, 60);

                    // Receiving the header response
                    byte[] header = new byte[3];
                    // Header layout: byte 0 holds the type in its low nibble and section bits in
                    // its high nibble; bytes 1 and 2 hold the big-endian total length, including
                    // these three bytes.
                    mSocket.Receive(header, header.Length, SocketFlags.None);

                    // Unmasking the Section ID
                    byte mask = 0xF0;
                    // In this method the type nibble is always isolated on the next line, whatever
                    // the high bits hold, e.g. 0x81 becomes type 1.
                    byte sectionId = (byte)(header[0] & mask);
                    header[0] = (byte)(header[0] & 15);

                    // Only when the message type matches
                    if (header[0] == (byte)MessageTypes.ChannelList) {
                        // Fetching message length
                        short length = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(header, 1));

                        // A total length of 3 or less means no body, so nothing more is read and
                        // the lists stay empty. Example: header bytes 01 00 0F give length 15, a
                        // 12-byte body of 10 database bytes followed by one 2-byte channel ID.
                        if (length > 3) {
                            // showing the "receiving Channels" status
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingchannels, 80);

                            // removing the header length
                            length -= 3;

                            // receiving the channel IDs
                            byte[] channels = new byte[length];
                            // Body layout: 1-byte ID code format, 4-byte NTP timestamp, 1-byte
                            // time quality limit, 4-byte error threshold, then 2-byte channel IDs
                            // up to the end.
                            mSocket.Receive(channels, channels.Length, SocketFlags.None);

                            int index = 0;

                            byte IDCodeFormat = channels[index];
                            index++;
                            // On a little-endian host HostToNetworkOrder swaps the byte order, and
                            // the swap is its own inverse, so here it decodes the big-endian wire
                            // field into a host value.
                            int ntpTimestamp = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(channels, index));

                            index += 4;

                            byte TimeQualitylimit = channels[index];
                            index++;
                            int TimeQualityErrorThreshold = IPAddress.HostToNetworkOrder(BitConverter.ToInt32(channels, index));
                            index += 4;

                            // Replaces the default instance only after the fixed 10-byte prefix
                            // has been read.
                            dbDetails = new DatabaseDetails(IDCodeFormat, ntpTimestamp, TimeQualitylimit, TimeQualityErrorThreshold);

                            // Each pass consumes one 2-byte ID. With a 12-byte body, index moves
                            // from 10 to 12 and exactly one channel is added.
                            while (index < length) {
                                // The cast to UInt16 keeps IDs above 32767 positive, e.g. wire
                                // bytes FF FE become 65534 rather than -2.
                                UInt16 value = (UInt16)IPAddress.HostToNetworkOrder(BitConverter.ToInt16(channels, index));
                                index += 2;
                                lstChannelDetails.Add(new channelDetails(value));
                            }

                            // showing the "received" status
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingchannels, 100);
                        }
                    } else if (header[0] == (byte)MessageTypes.ActiveWithDifferentIP) {
                        // To fetch the IP of the target
                        byte[] targetIP = new byte[4];
                        mSocket.Receive(targetIP, targetIP.Length, SocketFlags.None);
                        // The 4 bytes after the header are the IPv4 address of the client
                        // currently attached to the PDC, shown in dotted form.
                        MessageBox.Show(Resource.thepdciscurrentlyconnectedwith + " " + targetIP[0] + "." + targetIP[1] + "." + targetIP[2] + "." + targetIP[3], Resource.alreadyconnected, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else if (header[0] == (byte)MessageTypes.InitializingPDC) {
                        // No body is read for this reply type; the user is told to retry.
                        MessageBox.Show(Resource.thepdcisgettinginitializedpleaseretry, Resource.initializingpdc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        // Any other type value ends the exchange with this notice and an empty
                        // list.
                        MessageBox.Show(Resource.invalidmessagefromthetarget + " " + this.ipAddress, Resource.invalidmessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                } catch {
                } finally {
                    // Runs both on success and after a swallowed exception, so every connected
                    // call releases its socket before returning.
                    mSocket.Close();
                }
            }
            return lstChannelDetails;
        }

        /// <summary>
        ///  Fetch the PMUs of the PDC
        /// </summary>
        /// <param name="channel">Channel of the PDC</param>
        /// <returns>The list of PMUDetails of a PDC</returns>
        public List<PMUDetails> GetPMUList(channelDetails channel, out List<OutputDetails> outputList) {
            // Both lists accumulate across every reply packet until the final one. outputList
            // receives one entry per output stream ID in each packet that matches the channel.
            List<PMUDetails> lstPMUDetails = new List<PMUDetails>();
            outputList = new List<OutputDetails>();
 
            // Holds the isLast byte of the most recent matching packet; a nonzero value ends the
            // receive loop. Replies for another channel or of another type leave it unchanged.
            int isLastReached = 0;
            // showing the connecting status
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + this.ipAddress, 20);

            // Creating the socket to connect to the target
            Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            mSocket.ReceiveTimeout = 5000;
            mSocket.Connect(this.ipAddress, port);

            //if it connected
            if (mSocket.Connected) {
                try {
                    // showing the "sending message" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.sendingmessagetype, 40);

                    byte[] message = new byte[5];
                    // Only the two lowest bytes are sent. On a little-endian host index 1 is the
                    // high byte, so the ID goes out big-endian.
                    byte[] channelIDBytes = BitConverter.GetBytes(channel.channelID);

                    //MessageTypeSection = 2
                    message[0] = (byte)MessageTypes.PDCPMUListOfChannel;
                    message[1] = 0; //MSB of length
                    // Total request length 5: 3 header bytes plus the 2-byte channel ID.
                    message[2] = 5;
                    message[3] = channelIDBytes[1]; //MSB of channelID
                    message[4] = channelIDBytes[0];

                    // A single request can be answered by several reply packets, which the loop
                    // below reads one by one.
                    mSocket.Send(message);

                    // showing the "receiving header" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingheader, 60);

                    // Receiving the multiple pmuDetailList is until last is received.
                    while (isLastReached == 0) {
                        // receiving the header
                        byte[] header = new byte[3];
                        // Each loop pass reads one header. A closed connection ends the loop; with
                        // no more data, the 5-second timeout throws and the loop ends through the catch.
                        if (mSocket.Receive(header, header.Length, SocketFlags.None) == 0)
                            break;

                        // Unmasking the Section ID
                        byte mask = 0xF0;
                        byte Section = (byte)(header[0] & mask);
                        // Keeps only bit 7. When it is set, each PMU record carries statistics and
                        // the type is taken from the low nibble; when it is clear, the whole byte
                        // must equal the type. E.g. 0x82 gives type 2 with statistics, 0x02 gives
                        // type 2 without, and 0x42 matches no type.
                        byte sectionid = (byte)(Section & 128);

                        if (sectionid > 0)
                            header[0] = (byte)(header[0] & 15);

                        // Packets of this type carry the PMU records; the other branches only
                        // report conditions.
                        if (header[0] == (byte)MessageTypes.PDCPMUListOfChannel) {
                            // Fetching message length
                            short length = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(header, 1));
                            // Example without statistics: one output stream and one PMU give a
                            // 15-byte body (2 channel, 1 count, 1 stream ID, 1 isLast, 10 record),
                            // so the header length is 18.
                            if (length > 3) {
                                // showing the "receiving PMUs" status
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingthepmus, 80);

                                // removing the header length
                                length -= 3;

                                // receiving the message body
                                byte[] requestedMsg = new byte[length];
                                // ReceiveAll waits for the full body, because a long PMU list can
                                // arrive in several TCP segments.
                                ReceiveAll(mSocket, requestedMsg);
                                int index = 0;

                                // Get Channel ID
                                short channelID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                                // A packet for a different channel is read in full but otherwise
                                // ignored, and the loop goes on to the next header.
                                index += 2;

                                // Check if fetched Channal ID is same as ID requested
                                if (channelID == channel.channelID) {
                                    // Get Output Stream Count
                                    byte outputStreamCount = requestedMsg[index];
                                    index++;

                                    // Add Streams to the output List
                                    for (int outputIndex = 0; outputIndex < outputStreamCount; outputIndex++) {
                                        // Output stream IDs are single bytes, outputStreamCount of
                                        // them in a row, followed directly by the isLast byte.
                                        byte outputStreamID = requestedMsg[index];
                                        index++;
                                        outputList.Add(new OutputDetails(outputStreamID));
                                    }
                                    
                                    // Check if it is the last value in the packet
                                    byte isLast = requestedMsg[index];
                                    // Any nonzero byte ends the outer loop once this packet's
                                    // records have been stored.
                                    isLastReached = isLast;
                                    index++;

                                    // Each record is 10 bytes, or 58 with statistics: IDs 2+2,
                                    // delay 4, status 1, stream status 1, then 48 statistics
                                    // bytes. If the remainder is shorter than a record, the
                                    // indexing throws and the catch ends the call with the records
                                    // gathered so far.
                                    while (index < length) {
                                        short pmuID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                                        index += 2;
                                        // pdcID is passed as the status argument of PMUDetails,
                                        // where -1 (wire FFFF) marks the entry as a PDC.
                                        short pdcID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                                        index += 2;

                                        // Variables to store the Fetched values
                                        float delayedFrameperc = 0;
                                        byte status = 0;
                                        byte[] bPercvalue = new byte[4];
                                        // The four bytes are reversed to turn the big-endian float
                                        // into the little-endian layout that BitConverter reads on
                                        // a little-endian host.
                                        bPercvalue[0] = requestedMsg[index + 3];
                                        bPercvalue[1] = requestedMsg[index + 2];
                                        bPercvalue[2] = requestedMsg[index + 1];
                                        bPercvalue[3] = requestedMsg[index];
                                        delayedFrameperc = BitConverter.ToSingle(bPercvalue, 0);
                                        // The wire value is a fraction, e.g. 0.0125 becomes 1.25,
                                        // which PMUDetails shows as a percentage.
                                        delayedFrameperc *= 100;
                                        index += 4;
                                        // Communication status code, which PMUDetails maps to a
                                        // text through its switch.
                                        status = requestedMsg[index];
                                        index++;
                                        // PMUDetails reads bit 1 of this byte as inclusion in the
                                        // output stream.
                                        byte streamStatus = requestedMsg[index];
                                        index++;

                                        // Variables to store the Statistics Values
                                        short lastReportTimeSecLocal = 0;       //2Byte 
                                        int framesInTimeCount = 0;              //4byte
                                        int missingFramesCount = 0;             //4byte
                                        int dataFramesCount = 0;                //4byte
                                        int minLatency = 0;                     //4byte
                                        int maxLatency = 0;                     //4byte
                                        int avgLatency = 0;                     //4byte
                                        int actualFrameRate = 0;                //2byte
                                        int crcErrorCount = 0;                  //4byte
                                        int dataQualityErrorCount = 0;          //4byte
                                        int timeQualityErrorCount = 0;          //4byte
                                        int errorDevice = 0;                    //4byte
                                        List<string> remainingValues = new List<string>();

                                        // Get Statistics Data only if the section flag is set
                                        if (sectionid > 0) {
                                            // Every statistics field below is big-endian and is
                                            // reversed byte by byte in the same way as the delay
                                            // value.
                                            byte[] bTimeUTCvalue = new byte[4];
                                            bTimeUTCvalue[0] = requestedMsg[index + 3];
                                            bTimeUTCvalue[1] = requestedMsg[index + 2];
                                            bTimeUTCvalue[2] = requestedMsg[index + 1];
                                            bTimeUTCvalue[3] = requestedMsg[index];

                                            Int32 unixTime = BitConverter.ToInt32(bTimeUTCvalue, 0);
                                            // Seconds are scaled to 100-nanosecond ticks and
                                            // shifted by the tick count between the FILETIME epoch
                                            // and the Unix epoch, so unixTime 0 yields the Unix
                                            // epoch in UTC.
                                            long longVal = 10000000L * unixTime + 116444736000000000L;
                                            DateTime dtDateTime = DateTime.FromFileTimeUtc(longVal);
                                            index += 4;

                                            byte[] bLocalValue = new byte[2];
                                            bLocalValue[0] = requestedMsg[index + 1];
                                            bLocalValue[1] = requestedMsg[index];
                                            // Read as a separate 2-byte value; PMUDetails inserts
                                            // it after the seconds of the timestamp text.
                                            lastReportTimeSecLocal = System.BitConverter.ToInt16(bLocalValue, 0);
                                            index += 2;

                                            byte[] bintimevalue = new byte[4];
                                            bintimevalue[0] = requestedMsg[index + 3];
                                            bintimevalue[1] = requestedMsg[index + 2];
                                            bintimevalue[2] = requestedMsg[index + 1];
                                            bintimevalue[3] = requestedMsg[index];
                                            framesInTimeCount = System.BitConverter.ToInt32(bintimevalue, 0);
                                            index += 4;

                                            byte[] bmissingvalue = new byte[4];
                                            bmissingvalue[0] = requestedMsg[index + 3];
                                            bmissingvalue[1] = requestedMsg[index + 2];
                                            bmissingvalue[2] = requestedMsg[index + 1];
                                            bmissingvalue[3] = requestedMsg[index];
                                            missingFramesCount = System.BitConverter.ToInt32(bmissingvalue, 0);
                                            index += 4;

                                            byte[] bdatavalue = new byte[4];
                                            bdatavalue[0] = requestedMsg[index + 3];
                                            bdatavalue[1] = requestedMsg[index + 2];
                                            bdatavalue[2] = requestedMsg[index + 1];
                                            bdatavalue[3] = requestedMsg[index];
                                            dataFramesCount = System.BitConverter.ToInt32(bdatavalue, 0);
                                            index += 4;

                                            byte[] bminlatencyvalue = new byte[4];
                                            bminlatencyvalue[0] = requestedMsg[index + 3];
                                            bminlatencyvalue[1] = requestedMsg[index + 2];
                                            bminlatencyvalue[2] = requestedMsg[index + 1];
                                            bminlatencyvalue[3] = requestedMsg[index];
                                            minLatency = System.BitConverter.ToInt32(bminlatencyvalue, 0);
                                            index += 4;

                                            byte[] bmaxlatencyvalue = new byte[4];
                                            bmaxlatencyvalue[0] = requestedMsg[index + 3];
                                            bmaxlatencyvalue[1] = requestedMsg[index + 2];
                                            bmaxlatencyvalue[2] = requestedMsg[index + 1];
                                            bmaxlatencyvalue[3] = requestedMsg[index];
                                            maxLatency = System.BitConverter.ToInt32(bmaxlatencyvalue, 0);
                                            index += 4;

                                            byte[] bavglatencyvalue = new byte[4];
                                            bavglatencyvalue[0] = requestedMsg[index + 3];
                                            bavglatencyvalue[1] = requestedMsg[index + 2];
                                            bavglatencyvalue[2] = requestedMsg[index + 1];
                                            bavglatencyvalue[3] = requestedMsg[index];
                                            avgLatency = System.BitConverter.ToInt32(bavglatencyvalue, 0);
                                            index += 4;

                                            byte[] bframeratevalue = new byte[2];
                                            bframeratevalue[0] = requestedMsg[index + 1];
                                            bframeratevalue[1] = requestedMsg[index];
                                            // Only 2 bytes on the wire, sign-extended into an int.
                                            actualFrameRate = System.BitConverter.ToInt16(bframeratevalue, 0);
                                            index += 2;

                                            byte[] bcrcvalue = new byte[4];
                                            bcrcvalue[0] = requestedMsg[index + 3];
                                            bcrcvalue[1] = requestedMsg[index + 2];
                                            bcrcvalue[2] = requestedMsg[index + 1];
                                            bcrcvalue[3] = requestedMsg[index];
                                            crcErrorCount = System.BitConverter.ToInt32(bcrcvalue, 0);
                                            index += 4;

                                            byte[] bdataqualityvalue = new byte[4];
                                            bdataqualityvalue[0] = requestedMsg[index + 3];
                                            bdataqualityvalue[1] = requestedMsg[index + 2];
                                            bdataqualityvalue[2] = requestedMsg[index + 1];
                                            bdataqualityvalue[3] = requestedMsg[index];
                                            dataQualityErrorCount = System.BitConverter.ToInt32(bdataqualityvalue, 0);
                                            index += 4;

                                            byte[] btimequaltyvalue = new byte[4];
                                            btimequaltyvalue[0] = requestedMsg[index + 3];
                                            btimequaltyvalue[1] = requestedMsg[index + 2];
                                            btimequaltyvalue[2] = requestedMsg[index + 1];
                                            btimequaltyvalue[3] = requestedMsg[index];
                                            timeQualityErrorCount = System.BitConverter.ToInt32(btimequaltyvalue, 0);
                                            index += 4;

                                            byte[] berrordevicevalue = new byte[4];
                                            berrordevicevalue[0] = requestedMsg[index + 3];
                                            berrordevicevalue[1] = requestedMsg[index + 2];
                                            berrordevicevalue[2] = requestedMsg[index + 1];
                                            berrordevicevalue[3] = requestedMsg[index];
                                            errorDevice = System.BitConverter.ToInt32(berrordevicevalue, 0);
                                            index += 4;

                                            // The order of these 13 strings is the index layout
                                            // PMUDetails reads: 0 time, 1 local value, 2 to 4
                                            // frame counts, 5 to 7 latencies, 8 frame rate, 9 to
                                            // 12 error counts.
                                            remainingValues.Add(dtDateTime.ToString());
                                            remainingValues.Add(lastReportTimeSecLocal.ToString());
                                            remainingValues.Add(framesInTimeCount.ToString());
                                            remainingValues.Add(missingFramesCount.ToString());
                                            remainingValues.Add(dataFramesCount.ToString());
                                            remainingValues.Add(minLatency.ToString());
                                            remainingValues.Add(maxLatency.ToString());
                                            remainingValues.Add(avgLatency.ToString());
                                            remainingValues.Add(actualFrameRate.ToString());
                                            remainingValues.Add(crcErrorCount.ToString());
                                            remainingValues.Add(dataQualityErrorCount.ToString());
                                            remainingValues.Add(timeQualityErrorCount.ToString());
                                            remainingValues.Add(errorDevice.ToString());
                                        } else {
                                            // i runs from 0 to 12 inclusive and adds the same 13
                                            // entries, because PMUDetails indexes up to
                                            // Details[12].
                                            for (int i = 0; i <= 12; i++) {
                                                remainingValues.Add("NA");
                                            }
                                        }

                                        // Store the fetched values in the PMUDetails list
                                        lstPMUDetails.Add(new PMUDetails(channelID, pmuID, status, delayedFrameperc, pdcID, streamStatus,remainingValues));
                                    }

                                    // showing the "received" status
                                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingthepmus, 100);
                                }
                            }
                        } else if (header[0] == (byte)MessageTypes.ActiveWithDifferentIP) {
                            // To fetch the IP of the target
                            byte[] targetIP = new byte[4];
                            // These branches do not change isLastReached, so the loop goes on
                            // waiting for another header until the peer closes or the timeout
                            // throws.
                            mSocket.Receive(targetIP, targetIP.Length, SocketFlags.None);
                            // The address is shown as four decimal octets in wire order.
                            MessageBox.Show(Resource.thepdciscurrentlyconnectedwith + " " + targetIP[0] + "." + targetIP[1] + "." + targetIP[2] + "." + targetIP[3], Resource.alreadyconnected, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        } else if (header[0] == (byte)MessageTypes.InitializingPDC) {
                            MessageBox.Show(Resource.thepdcisgettinginitializedpleaseretry, Resource.initializingpdc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        } else {
                            MessageBox.Show(Resource.invalidmessagefromthetarget + " " + this.ipAddress, Resource.invalidmessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                } catch {
                } finally {
                    // Closes the connection whether the loop ended on isLast, a closed peer, a
                    // timeout or a parse error.
                    mSocket.Close();
                }
            }
            // May hold records from earlier packets even if a later packet failed.
            return lstPMUDetails;
        }

        /// <summary>
        /// Fetch all the PMUs of a PDC
        /// </summary>
        /// <param name="pdc">PMUDetails of the PDC</param>
        /// <returns>The list of PMUDetails of a PDC</returns>
        public List<PMUDetails> GetPMUList(PMUDetails pdc) {
            // Filled from a single reply packet, with no loop, statistics or output streams.
            List<PMUDetails> lstPMUDetails = new List<PMUDetails>();

            // showing the connecting status
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + this.ipAddress, 20);

            // Creating the socket to connect to the target
            Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            mSocket.ReceiveTimeout = 5000;
            mSocket.Connect(this.ipAddress, port);

            //if it connected
            if (mSocket.Connected) {
                try {
                    // showing the "sending message" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.sendingmessagetype, 40);

                    byte[] message = new byte[7];
                    byte[] channelIDBytes = BitConverter.GetBytes(pdc.channelID);
                    // Both IDs are sent as their two lowest bytes, high byte first on a
                    // little-endian host.
                    byte[] pmuIDBytes = BitConverter.GetBytes(pdc.pmuID);

                    //MessageTypeSection = 3
                    message[0] = (byte)MessageTypes.PMUListOfPDC;
                    message[1] = 0; //MSB of length
                    // Total request length 7: 3 header bytes, 2-byte channel ID, 2-byte PMU ID.
                    message[2] = 7;
                    message[3] = channelIDBytes[1]; //MSB of channelID
                    message[4] = channelIDBytes[0];
                    message[5] = pmuIDBytes[1]; //MSB of pmuID
                    message[6] = pmuIDBytes[0];

                    mSocket.Send(message);

                    // showing the "receiving header" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingheader, 60);

                    // receiving the header
                    byte[] header = new byte[3];
                    mSocket.Receive(header, header.Length, SocketFlags.None);
                    
                    // Unmasking the Section ID
                    byte mask = 0xF0;
                    byte Section = (byte)(header[0] & mask);
                    // Same bit 7 rule as in the channel query, but here the flag only decides how
                    // the type is extracted; records never carry statistics.
                    byte sectionid = (byte)(Section & 128);

                    if (sectionid > 0)
                        header[0] = (byte)(header[0] & 15);
                    
                    if (header[0] == (byte)MessageTypes.PMUListOfPDC) {
                        // Fetching message length
                        short length = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(header, 1));
                        // Example: a PDC with two PMUs below it gives a body of 4 ID bytes plus
                        // two 4-byte records, 12 bytes, so the header length is 15.
                        if (length > 3) {
                            // showing the "receiving PMUs" status
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingthepmus, 80);

                            // removing the header length
                            length -= 3;

                            // receiving the message body
                            byte[] requestedMsg = new byte[length];
                            // The whole body is read before parsing, so a reply split over several
                            // segments is still complete.
                            ReceiveAll(mSocket, requestedMsg);
                            int index = 0;
                            
                            // Get Channel ID
                            short channelID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                            index += 2;

                            // Get the PMU ID
                            ushort reqpmuID = (ushort)IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                            // The cast to ushort allows the comparison with pdc.pmuID for IDs
                            // above 32767.
                            index += 2;

                            // Check if fetched IDs are the same as the IDs requested
                            if (channelID == pdc.channelID && reqpmuID == pdc.pmuID) {
                                // Records are 4 bytes: PMU ID then PDC ID. A reply for other IDs
                                // adds nothing.
                                while (index < length) {
                                    short pmuID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                                    index += 2;
                                    short pdcID = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(requestedMsg, index));
                                    index += 2;

                                    // Uses the constructor without statistics, with communication
                                    // status 0, delay 0 and stream status 0. Each entry therefore
                                    // shows data receiving, 0.0000% and not included in the output
                                    // stream, and a pdcID of -1 marks a nested PDC.
                                    lstPMUDetails.Add(new PMUDetails(channelID, pmuID, 0, 0, pdcID, 0));
                                }
                                // showing the "received" status
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.receivingthepmus, 100);
                            }
                        }
                    } else if (header[0] == (byte)MessageTypes.ActiveWithDifferentIP) {
                        // To fetch the IP of the target
                        byte[] targetIP = new byte[4];
                        mSocket.Receive(targetIP, targetIP.Length, SocketFlags.None);
                        MessageBox.Show(Resource.thepdciscurrentlyconnectedwith + " " + targetIP[0] + "." + targetIP[1] + "." + targetIP[2] + "." + targetIP[3], Resource.alreadyconnected, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else if (header[0] == (byte)MessageTypes.InitializingPDC) {
                        MessageBox.Show(Resource.thepdcisgettinginitializedpleaseretry, Resource.initializingpdc, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else {
                        MessageBox.Show(Resource.invalidmessagefromthetarget + " " + this.ipAddress, Resource.invalidmessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } catch {
                } finally {
                    // Closes the connection on every path that got past Connect.
                    mSocket.Close();
                }
            }
            // Empty when the reply was of another type or for other IDs.
            return lstPMUDetails;
        }

        /// <summary>
        /// Get the system statistics
        /// </summary>
        /// <returns>List of system statistics</returns>
        public List<string> getSystemDetails() {
            
            // Variables to store fetched lengths
            int outputCnt = 0, inputCnt = 0;

            // Result layout: version, uptime, output count, one process time per output, input
            // count, then name, batch time and last time for each input. A reply of another type
            // yields the single entry NA.
            List<string> lstDetails = new List<string>();
            // Creating the socket to connect to the target
            Socket mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // A reply that stalls for 5 seconds throws, which leaves the list with whatever was
            // added before.
            mSocket.ReceiveTimeout = 5000;
            mSocket.Connect(this.ipAddress, port);

            //if it connected
            if (mSocket.Connected) {
                try {
                    // showing the "sending message" status
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.sendingmessagetype, 40);
                    
                    byte[] message = new byte[2];

                    //MessageTypeSection = 6
                    message[0] = (byte)MessageTypes.SYSTEM_STATISTICS;
                    // The request is only two bytes, type 6 followed by a length byte of 2, with
                    // no high length byte.
                    message[1] = 2;                   
                    mSocket.Send(message);

                    // receiving the header
                    byte[] header = new byte[3];
                    // Same 3-byte header format as the other replies.
                    mSocket.Receive(header, header.Length, SocketFlags.None);

                    // Unmasking the Section ID
                    byte mask = 0xF0;
                    byte Section = (byte)(header[0] & mask);
                    // Bit 7 decides whether only the low nibble is compared with the type.
                    byte sectionid = (byte)(Section & 128);

                    if (sectionid > 0)
                        header[0] = (byte)(header[0] & 15);

                    // Only the statistics type is accepted. Replies announcing another client or
                    // initialization fall to the else branch and produce NA without a message box.
                    if (header[0] == (byte)MessageTypes.SYSTEM_STATISTICS) {
                        // Fetching message length
                        short length = IPAddress.HostToNetworkOrder(BitConverter.ToInt16(header, 1));

                        // A header length of 3 or less leaves the list empty rather than NA.
                        if (length > 3) {                                                      
                            // removing the header length
                            length -= 3;

                            // receiving the message body
                            byte[] requestedMsg = new byte[length];
                            // The body is parsed strictly in order; each field's size fixes where
                            // the next one starts.
                            mSocket.Receive(requestedMsg, requestedMsg.Length, SocketFlags.None);
                            int index = 0;

                            byte[] bVersion = new byte[4];
                            bVersion[0] = requestedMsg[index + 3];
                            bVersion[1] = requestedMsg[index + 2];
                            bVersion[2] = requestedMsg[index + 1];
                            bVersion[3] = requestedMsg[index];
                            // Big-endian 4-byte integer, reversed for BitConverter on a
                            // little-endian host.
                            Int32 version = System.BitConverter.ToInt32(bVersion, 0);
                            index += 4;

                            lstDetails.Add(version.ToString());
 
                            // Fetch System Up Time:  
                            byte[] bSystemTime = new byte[2];
                            bSystemTime[0] = requestedMsg[index + 1];
                            bSystemTime[1] = requestedMsg[index];
                            Int16 systemUpTime = System.BitConverter.ToInt16(bSystemTime, 0);
                            // The raw value is in hundredths, e.g. 12345 becomes 123.45. As an
                            // Int16 the largest positive raw value is 32767, shown as 327.67.
                            float value = (float)(systemUpTime / 100.0f);
                            index += 2;

                            lstDetails.Add(value.ToString());

                            // Fetch the number of outputs
                            outputCnt = requestedMsg[index];
                            index += 1;

                            lstDetails.Add(outputCnt.ToString());

                            // Each output adds one 2-byte value in hundredths, decoded the same
                            // way as the uptime.
                            for (int channelIndex = 0; channelIndex < outputCnt; channelIndex++) {
                                
                                // receiving the table process time
                                bSystemTime = new byte[2];
                                bSystemTime[0] = requestedMsg[index + 1];
                                bSystemTime[1] = requestedMsg[index];
                                systemUpTime = System.BitConverter.ToInt16(bSystemTime, 0);
                                value = (float)(systemUpTime / 100.0f);
                                index += 2;

                                lstDetails.Add(value.ToString());
                            }

                            // Fetch the number of inputs
                            inputCnt = requestedMsg[index];
                            index += 1;

                            lstDetails.Add(inputCnt.ToString());

                            for (int connectionIndex = 0; connectionIndex < inputCnt; connectionIndex++) {
                                string name = string.Empty;

                                 // receiving the Connection Name
                                for (int i = index; i < (index + 10); i++) {
                                    if (Encoding.ASCII.GetString(requestedMsg, i, 1) != "\0") {
                                        name += Encoding.ASCII.GetString(requestedMsg, i, 1);
                                    }
                                }

                                // The index moves past the full 10 bytes whatever the name's
                                // length.
                                index += 10;
                                lstDetails.Add(name.ToString());

                                Byte[] bbatchProTime = new byte[4];
                                bbatchProTime[0] = requestedMsg[index + 3];
                                bbatchProTime[1] = requestedMsg[index + 2];
                                bbatchProTime[2] = requestedMsg[index + 1];
                                bbatchProTime[3] = requestedMsg[index];
                                // Big-endian 4-byte float, reversed for BitConverter on a
                                // little-endian host.
                                float batchProTime = System.BitConverter.ToSingle(bbatchProTime, 0);
                                index += 4;

                                lstDetails.Add(batchProTime.ToString());

                                Byte[] blastProTime = new byte[4];
                                blastProTime[0] = requestedMsg[index + 3];
                                blastProTime[1] = requestedMsg[index + 2];
                                blastProTime[2] = requestedMsg[index + 1];
                                blastProTime[3] = requestedMsg[index];
                                float lastProTime = System.BitConverter.ToSingle(blastProTime, 0);
                                index += 4;

                                lstDetails.Add(lastProTime.ToString());
                            }
                        }
                    } else {
                        // Marks a reply of an unexpected type.
                        lstDetails.Add("NA");
                    }
                } catch (Exception) {
                } finally {
                    // Any exception, including reads past the end of a short body, leaves
                    // lstDetails with the entries added so far, so the caller receives a shorter
                    // list.
                    mSocket.Close();
                }
            }
            // Empty if no header or body was parsed.
            return lstDetails;
        }
    }
}
