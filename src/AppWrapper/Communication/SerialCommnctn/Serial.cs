/*
 * Implements the host side of a framed request/response protocol over a serial port, with all
 * state held in static fields. initSerialPort must run first, because it creates the port, the
 * reply timer, responseQueue and readBuffList that every other method uses. A request passes
 * through processReqstData, which splits it into blocks of up to 128 bytes, then processSendData,
 * which frames each block with a CRC, then sendData, which writes the frame and polls for reply
 * bytes until an ack or a 7-second timer ends the wait. Complete replies are parsed by
 * processResponseData, which records a status byte per response type in responseQueue and collects
 * data blocks in readBuffList; processReadBuff joins those blocks. terminateReqst and crcReqst
 * wrap one request each and turn the recorded status into a bool, while progress and errors reach
 * the form through displayStatus.
 */
using EasyConnect.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using EasyConnect.GlobalData;

namespace EasyConnect.AppWrapper.Communication.SerialCommnctn
{
    public class Serial
    {
        /// <summary>
        /// Set by processResponseData when a lone 0x06 ack or a final reply frame arrives, and
        /// cleared by sendData just before it starts waiting; the retry loops in processReqstData
        /// read it to tell success from timeout.
        /// </summary>
        public static bool ackREcieved = false;
        /// <summary>
        /// One shared timer bounds every wait for a reply; sendData restarts it with a 7000 ms
        /// interval for each write.
        /// </summary>
        public static System.Timers.Timer ackRecieveTimeout = null;
        /// <summary>
        /// Raised by Elapsed_Timer and reset by initTimer, so it is true only once the current wait
        /// window has run out.
        /// </summary>
        public static bool isTimerElapsed = false;
        /// <summary>
        /// Total number of sends per packet, counting the first one, before processReqstData gives
        /// up.
        /// </summary>
        public static int retries = 3;
        /// <summary>
        /// Maps a response code (a SerialDefs.reqstState value of 0x80 or above) to the first
        /// payload byte of the latest such reply, which callers treat as a status where 0 means
        /// success; a later reply of the same type overwrites the earlier value.
        /// </summary>
        public static Hashtable responseQueue = null;
        /// <summary>
        /// Data blocks of multi-block replies, keyed by block number; because the keys are sorted,
        /// enumeration yields blocks 1, 2, … and then the end block, whose 0x80 bit makes it sort
        /// last.
        /// </summary>
        public static SortedDictionary<byte, byte[]> readBuffList = null;
        /// <summary>
        /// True only while port_DataReceived is running.
        /// </summary>
        public static bool isrecieveThreadcalling = false;

        #region Member Variables
        /// <summary>
        /// Form that receives status text through displayStatus; it is set by initSerialPort.
        /// </summary>
        private static Veldario_Form_Template mainClass;
        #endregion

        #region compute crc
        /// <summary>
        /// Folds one byte into a running CRC and returns the new value; processSendData starts from
        /// 0xFFFF and feeds bytes in frame order. Worked example: crcadd(0xFFFF, 0x00) gives a =
        /// 0xFF, then 0x0F, then 0x0F78, and returns 0x00FF ^ 0x0F78 = 0x0F87.
        /// </summary>
        public static ushort crcadd(ushort crcvalue, byte c)

        {

            // Compute CRC-16 X^16+X^12+X^5+1 - one byte at a time

            // no multiplication allows code to run on small embedded systems

            ushort a = (ushort)((crcvalue ^ c) & 0x00ff); // 8 bit

            // XORs the low nibble, shifted up, into the high nibble, keeping the value within 8
            // bits.
            a = (ushort)(a ^ ((a << 4) & 0x00ff));

            // Spreads the 8-bit term to the feedback positions using shifts of 8, 3 and 4; the
            // cast keeps the result within 16 bits.
            a = (ushort)((a << 8) ^ (a << 3) ^ (a >> 4));

            // The old CRC's high byte moves down into the low byte; its low byte was already used
            // in computing a.
            return (ushort)((crcvalue >> 8) ^ a);

        }

        #endregion


        #region create serial port and setting baud rate and connection settings

        private static StreamWriter filewrte;

        private static SerialPort port;
        /// <summary>
        /// Names for parity and stop bits are parsed case-insensitively, so "none" and "None" are
        /// both accepted. Any failure, such as an unknown name or a port in use, is passed to
        /// portErrorHandler and null is returned.
        /// </summary>
        public static SerialPort initSerialPort(string portName, int baudrate, string parity, int db, string sb, Veldario_Form_Template mainCls)
        {
            try
            {
                mainClass = mainCls;

                Parity P = (Parity)Enum.Parse(typeof(Parity), parity, true);
                StopBits Sb = (StopBits)Enum.Parse(typeof(StopBits), sb, true);
                port = new SerialPort(portName, baudrate, P, db, Sb);
                // A new table drops every status recorded for a previous port.
                responseQueue = new Hashtable();
                ackRecieveTimeout = new System.Timers.Timer();
                // The handler is attached here and again by every initTimer call; it only sets a
                // flag and stops the timer.
                ackRecieveTimeout.Elapsed += new ElapsedEventHandler(Elapsed_Timer);
                if (!port.IsOpen)
                {
                    port.Open();
                }
                // This is reached only if opening succeeded, so a failed open leaves readBuffList
                // as it was before.
                readBuffList = new SortedDictionary<byte, byte[]>();
                return port;
            }
            catch (Exception ex)
            {
                portErrorHandler(ex.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Sends one request and returns false if any packet goes unacknowledged after the
        /// configured number of sends; otherwise it returns true. It does not wait for the reply's
        /// contents; callers poll responseQueue afterwards.
        /// </summary>
        public static bool processReqstData(SerialDefs.serialState serialData, SerialPort Sport)
        {
            SerialPort SerialPortCurr = Sport;
            int dataLen = serialData.chWriteBuff.Length;
            byte[] tempBuff = serialData.chWriteBuff;
            int buffindex = 0;
            int retriesCount = 1; //Increment to 1;
            byte[] temBuff;
            if (!SerialPortCurr.IsOpen)
                SerialPortCurr.Open();
            SerialPortCurr.DiscardOutBuffer();

            // Payloads over 128 bytes go out as numbered blocks; shorter ones go out as a single
            // packet with block number 0.
            if (dataLen > 128)
            {
                int i = 1;    //Block packet Count
                // The <= comparison lets one more pass run when buffindex equals dataLen, so a
                // length that is an exact multiple of 128 ends with an empty flagged block. The
                // loop also stops early once the reply to this request (its code with 0x80 set)
                // appears in responseQueue.
                while ((buffindex <= dataLen) && !responseQueue.Contains((SerialDefs.reqstState)(serialData.chReq | 128)) && SerialPortCurr != null && SerialPortCurr.IsOpen)
                {
                    // Example with 300 bytes: blocks of 128, 128 and 44 bytes; with 256 bytes:
                    // 128, 128 and 0.
                    int len = dataLen - buffindex > 128 ? 128 : dataLen - buffindex;
                    temBuff = new byte[len];
                    // The counter runs from 1 to 127 and then wraps to 1, so the block number
                    // never sets the 0x80 end bit by itself.
                    if (i == 128)
                    {
                        i = 1;
                    }
                    serialData.chBlockNum = Convert.ToByte(i++);
                    // A short block is the last one and carries the 0x80 flag, so 300 bytes are
                    // sent as blocks 1, 2 and 0x83.
                    if (len < 128)
                        serialData.chBlockNum = Convert.ToByte(serialData.chBlockNum | 128);
                    retriesCount = 1;
                    Array.Copy(tempBuff, buffindex, temBuff, 0, temBuff.Length);

                    serialData.chWriteBuff = temBuff;
                    serialData.chDataLen = Convert.ToByte(temBuff.Length);

                    // Increment to next 128 bytes
                    buffindex += 128;
                    // Framing replaces chWriteBuff with the complete packet, so the retry sends
                    // below repeat exactly the same frame.
                    processSendData(ref serialData);

                    sendData(serialData.chWriteBuff, SerialPortCurr);

                    // Example: dataLen 300 and buffindex 128 give 129 * 100 / 300 = 43 percent.
                    // The message is skipped once buffindex passes dataLen, as it does after the
                    // 44-byte block.
                    int percent = ((buffindex + 1) * 100 / dataLen);
                    if (buffindex <= dataLen && SerialPortCurr != null && SerialPortCurr.IsOpen)
                        displayStatus(("Bytes " + buffindex + " / " + dataLen), percent);

                    // When the port is open, sendData returns only after ackREcieved is set or the
                    // timer runs out, so a false flag here means a 7-second timeout; with retries
                    // at 3 this allows two resends after the first send.
                    while (!ackREcieved)
                    {
                        if (retriesCount < retries)
                        {
                            sendData(serialData.chWriteBuff, SerialPortCurr);
                            retriesCount++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // The whole payload is copied into one packet whose block number is 0.
                temBuff = new byte[dataLen];
                Array.Copy(serialData.chWriteBuff, buffindex, temBuff, 0, temBuff.Length);
                serialData.chBlockNum = 0;
                serialData.chWriteBuff = temBuff;
                serialData.chDataLen = Convert.ToByte(temBuff.Length);
                processSendData(ref serialData);

                sendData(serialData.chWriteBuff, SerialPortCurr);

                while (!ackREcieved)
                {
                    if (retriesCount < retries)
                    {
                        sendData(serialData.chWriteBuff, SerialPortCurr);
                        retriesCount++;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps chWriteBuff in a frame: 0xFE, block number, request code, length, payload, two CRC
        /// bytes and a closing 0xFE. A 3-byte payload becomes a 10-byte frame. Any exception is
        /// swallowed, and chWriteBuff is then left as it was.
        /// </summary>
        public static void processSendData(ref SerialDefs.serialState serialData)
        {
            try
            {
                // 7 bytes of overhead: four leading bytes, two CRC bytes and the trailer.
                int headerlen = 7;
                int index = 0;
                // The CRC starts at 0xFFFF and covers the block number, request code, length and
                // payload, but not the two 0xFE markers.
                ushort bufferCRC = 0xffff;

                byte[] resultSpd = new byte[serialData.chWriteBuff.Length + headerlen];
                resultSpd[index++] = 0xFE; // Header
                resultSpd[index++] = serialData.chBlockNum; // Packet Type Blocks
                bufferCRC = crcadd(bufferCRC, serialData.chBlockNum);
                resultSpd[index++] = serialData.chReq; // Request
                bufferCRC = crcadd(bufferCRC, serialData.chReq);
                resultSpd[index++] = serialData.chDataLen; // Length
                bufferCRC = crcadd(bufferCRC, serialData.chDataLen);
                foreach (byte by in serialData.chWriteBuff)
                {
                    resultSpd[index++] = by;
                    bufferCRC = crcadd(bufferCRC, by);
                }
                // BitConverter emits the CRC in the machine's byte order, which is low byte first
                // on little-endian hosts.
                byte[] tempbyte = BitConverter.GetBytes(bufferCRC);
                resultSpd[index++] = tempbyte[0]; // CheckSum
                resultSpd[index++] = tempbyte[1]; // CheckSum
                resultSpd[index++] = 0xFE; // Trailler

                serialData.chWriteBuff = resultSpd;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes a buffer, then polls the port and reassembles incoming frames until an ack marks
        /// success or the timer ends the wait. Every path returns true, so callers read ackREcieved
        /// instead. Parsed frames can trigger nested calls through processResponseData.
        /// </summary>
        private static bool sendData(byte[] buffer, SerialPort port)
        {
            try
            {
                if (port.IsOpen)
                {
                    // Clears any output still pending so that only this buffer is sent.
                    port.DiscardOutBuffer();
                    port.Write(buffer, 0, buffer.Length);

                    // Gives the device a short pause before the reply window starts.
                    Thread.Sleep(50);

                    // Clearing the flag after the write and before the timer starts means only a
                    // reply that arrives during this wait can end it.
                    ackREcieved = false;
                    initTimer(7000);
                    ackRecieveTimeout.Start();
                    int expctlen = 0;
                    int chklength = 0;
                    // Holds one frame: up to 128 payload bytes plus 7 bytes of overhead fit in
                    // 136.
                    byte[] tempbuff = new byte[128 + 8];
                    while (!ackREcieved)
                    {
                        int bytesRead = port.BytesToRead;

                        if (bytesRead > 0)
                        {
                            byte[] rdbuff = new byte[bytesRead];
                            port.Read(rdbuff, 0, bytesRead);
                            // With no partial frame held, bytes before the first 0xFE or 0x06 are
                            // dropped.
                            if (chklength == 0)
                            {
                                for (int j = 0; j < bytesRead; j++)
                                {
                                    if (rdbuff[j] == 0xFE)
                                    {
                                        // Copies from the start marker to the end of the chunk.
                                        Array.Copy(rdbuff, j, tempbuff, 0, bytesRead - j);
                                        chklength = bytesRead - j;
                                        if (!(chklength < 4))
                                        {
                                            // Index 3 is the frame's length byte; until four bytes
                                            // have arrived, the length is read later when more
                                            // bytes are appended.
                                            expctlen = tempbuff[3];
                                        }
                                        break;
                                    }
                                    // A lone 0x06 is an ack and counts as a complete 1-byte
                                    // message.
                                    if (rdbuff[j] == 0x06)
                                    {
                                        Array.Copy(rdbuff, j, tempbuff, 0, 1);
                                        chklength = 1;
                                        expctlen = 1;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Appends a later chunk to the partial frame.
                                Array.Copy(rdbuff, 0, tempbuff, chklength, bytesRead);
                                chklength += bytesRead;
                                if (expctlen == 0 && chklength >= 4)
                                {
                                    expctlen = tempbuff[3];
                                }
                            }
                            // A frame is complete when the payload length plus 7 bytes have
                            // arrived; for example, length 5 needs 12 bytes.
                            if ((expctlen == 1 && tempbuff[0] == 0x06) || ((expctlen + 7) == chklength))
                            {
                                // For an intermediate data block, processResponseData calls
                                // sendData again to send an ack, so that nested call waits for the
                                // next block before this loop continues.
                                processResponseData(tempbuff, port);
                                chklength = 0;
                                expctlen = 0;
                            }
                        }

                        // Timeout ends the wait and returns without an ack, which the caller's
                        // retry loop then detects.
                        if (isTimerElapsed)
                        {
                            return true;
                        }
                        else
                        {
                            // Polling interval between reads of BytesToRead.
                            System.Threading.Thread.Sleep(20);
                        }

                    } //while end
                }
            }
            catch (Exception)
            {
                // An I/O error closes and disposes the port, and the method still returns true.
                closePort(port);
            }
            return true;
        }

        ///<summary>
        /// To recieve byte data from the server
        /// </summary>
        private static void recieveAck(SerialPort port)
        {
            if (port.IsOpen)
            {
                // ReadExisting consumes the buffered input, so those bytes are no longer available
                // to sendData's polling loop.
                string data = port.ReadExisting();

                byte[] temp = System.Text.Encoding.ASCII.GetBytes(data);
            }
        }

        /// <summary>
        /// Event handler for incoming data. Each chunk read here goes to processResponseData whole,
        /// without the reassembly sendData performs, so it assumes a chunk holds exactly one frame
        /// or ack.
        /// </summary>
        public static void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            isrecieveThreadcalling = true;

            try
            {
                SerialPort serialPort = (SerialPort)sender;
                int byteRead = serialPort.BytesToRead;
                if (byteRead > 0)
                {
                    byte[] rdline = new byte[byteRead];
                    serialPort.Read(rdline, 0, rdline.Length);
                    processResponseData(rdline, serialPort);
                }
            }
            catch (Exception)
            {
            }
            isrecieveThreadcalling = false;
        }

        /// <summary>
        /// Interprets one complete frame or ack, updates ackREcieved, responseQueue and
        /// readBuffList, and sends acks for intermediate data blocks. Any exception is swallowed
        /// and the method returns true.
        /// </summary>
        private static bool processResponseData(byte[] buff, SerialPort port)
        {
            try
            {
                // A leading 0x06 is a bare ack and carries no data.
                if (buff[0] == 0x06)
                {
                    ackREcieved = true;
                    return true;
                }

                // Offsets follow processSendData's layout: block number at 1, response code at 2,
                // length at 3, payload from 4.
                SerialDefs.serialState data = new SerialDefs.serialState();
                data.chBlockNum = buff[1];
                data.chReq = buff[2];
                data.chDataLen = buff[3];

                data.chReadBuff = new byte[(int)data.chDataLen];
                Array.Copy(buff, 4, data.chReadBuff, 0, data.chDataLen);

                // Response codes not listed below leave all state unchanged.
                switch ((SerialDefs.reqstState)data.chReq)
                {
                    case SerialDefs.reqstState.SET_RESP:
                        {
                            // The first payload byte is recorded as the status for this response
                            // type.
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.SET_RESP))
                                responseQueue.Add(SerialDefs.reqstState.SET_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.SET_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    // Data replies can span several blocks; GET_LOG_RESP and GET_TIME_RESP below
                    // follow the same steps.
                    case SerialDefs.reqstState.GET_RESP:
                        {
                            ackREcieved = true;
                            // In an unsplit reply (block 0) or the first block (block 1), the
                            // first payload byte is the status; it is stored separately and
                            // removed from the data, leaving chDataLen - 1 bytes.
                            if (data.chBlockNum == 0 || data.chBlockNum == 1)
                            {
                                if (!responseQueue.ContainsKey(SerialDefs.reqstState.GET_RESP))
                                    responseQueue.Add(SerialDefs.reqstState.GET_RESP, buff[4]);
                                else
                                    responseQueue[SerialDefs.reqstState.GET_RESP] = buff[4];
                                data.chReadBuff = new byte[data.chDataLen - 1];
                                Array.Copy(buff, 5, data.chReadBuff, 0, data.chDataLen - 1);
                            }

                            // A repeated block number replaces the earlier data instead of adding
                            // a duplicate.
                            if (readBuffList.ContainsKey(data.chBlockNum))
                            {
                                readBuffList[data.chBlockNum] = data.chReadBuff;
                            }
                            else
                                readBuffList.Add(data.chBlockNum, data.chReadBuff);

                            // A block with neither the 0x80 end bit nor number 0 is intermediate:
                            // the flag is cleared and a 0x06 ack asks for the next block. Example:
                            // blocks 1 and 2 each trigger an ack, and block 0x83 ends the exchange
                            // with ackREcieved still true.
                            if (!Convert.ToBoolean(data.chBlockNum & 0x80) && data.chBlockNum != 0)
                            {
                                ackREcieved = false;
                                byte[] tempby = new byte[1];
                                tempby[0] = 0x06;
                                sendData(tempby, port);
                            }
                            break;
                        }
                    case SerialDefs.reqstState.FIRM_UP_START_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.FIRM_UP_START_RESP))
                                responseQueue.Add(SerialDefs.reqstState.FIRM_UP_START_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.FIRM_UP_START_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    case SerialDefs.reqstState.FIRM_UP_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.FIRM_UP_RESP))
                                responseQueue.Add(SerialDefs.reqstState.FIRM_UP_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.FIRM_UP_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    case SerialDefs.reqstState.TERM_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.TERM_RESP))
                                responseQueue.Add(SerialDefs.reqstState.TERM_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.TERM_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    case SerialDefs.reqstState.CRC_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.CRC_RESP))
                                responseQueue.Add(SerialDefs.reqstState.CRC_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.CRC_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    // Same block handling as GET_RESP, under the log response code.
                    case SerialDefs.reqstState.GET_LOG_RESP:
                        {
                            ackREcieved = true;
                            if (data.chBlockNum == 0 || data.chBlockNum == 1)
                            {
                                if (!responseQueue.ContainsKey(SerialDefs.reqstState.GET_LOG_RESP))
                                    responseQueue.Add(SerialDefs.reqstState.GET_LOG_RESP, buff[4]);
                                else
                                    responseQueue[SerialDefs.reqstState.GET_LOG_RESP] = buff[4];
                                data.chReadBuff = new byte[data.chDataLen - 1];
                                Array.Copy(buff, 5, data.chReadBuff, 0, data.chDataLen - 1);
                            }

                            if (readBuffList.ContainsKey(data.chBlockNum))
                            {
                                readBuffList[data.chBlockNum] = data.chReadBuff;
                            }
                            else
                                readBuffList.Add(data.chBlockNum, data.chReadBuff);

                            if (!Convert.ToBoolean(data.chBlockNum & 0x80) && data.chBlockNum != 0)
                            {
                                ackREcieved = false;
                                byte[] tempby = new byte[1];
                                tempby[0] = 0x06;
                                sendData(tempby, port);
                            }
                            break;
                        }
                    case SerialDefs.reqstState.LOG_STATUS_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.LOG_STATUS_RESP))
                                responseQueue.Add(SerialDefs.reqstState.LOG_STATUS_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.LOG_STATUS_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    case SerialDefs.reqstState.SET_LOG_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.SET_LOG_RESP))
                                responseQueue.Add(SerialDefs.reqstState.SET_LOG_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.SET_LOG_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    // Same block handling as GET_RESP, under the time response code.
                    case SerialDefs.reqstState.GET_TIME_RESP:
                        {
                            ackREcieved = true;
                            if (data.chBlockNum == 0 || data.chBlockNum == 1)
                            {
                                if (!responseQueue.ContainsKey(SerialDefs.reqstState.GET_TIME_RESP))
                                    responseQueue.Add(SerialDefs.reqstState.GET_TIME_RESP, buff[4]);
                                else
                                    responseQueue[SerialDefs.reqstState.GET_TIME_RESP] = buff[4];
                                data.chReadBuff = new byte[data.chDataLen - 1];
                                Array.Copy(buff, 5, data.chReadBuff, 0, data.chDataLen - 1);
                            }

                            if (readBuffList.ContainsKey(data.chBlockNum))
                            {
                                readBuffList[data.chBlockNum] = data.chReadBuff;
                            }
                            else
                                readBuffList.Add(data.chBlockNum, data.chReadBuff);

                            if (!Convert.ToBoolean(data.chBlockNum & 0x80) && data.chBlockNum != 0)
                            {
                                ackREcieved = false;
                                byte[] tempby = new byte[1];
                                tempby[0] = 0x06;
                                sendData(tempby, port);
                            }
                            break;
                        }
                    case SerialDefs.reqstState.SET_TIME_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.SET_TIME_RESP))
                                responseQueue.Add(SerialDefs.reqstState.SET_TIME_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.SET_TIME_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                    case SerialDefs.reqstState.SET_TIMEZONE_RESP:
                        {
                            if (!responseQueue.ContainsKey(SerialDefs.reqstState.SET_TIMEZONE_RESP))
                                responseQueue.Add(SerialDefs.reqstState.SET_TIMEZONE_RESP, buff[4]);
                            else
                                responseQueue[SerialDefs.reqstState.SET_TIMEZONE_RESP] = buff[4];
                            ackREcieved = true;
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Stopping the timer makes each start fire at most once, leaving the flag set until
        /// initTimer clears it.
        /// </summary>
        private static void Elapsed_Timer(Object sender, ElapsedEventArgs e)
        {
            isTimerElapsed = true;
            ((System.Timers.Timer)sender).Stop();
        }

        /// <summary>
        /// Joins the stored blocks into one array, or returns null when none are stored. The list
        /// is not cleared here.
        /// </summary>
        public static byte[] processReadBuff()
        {
            if (readBuffList.Count != 0)
            {
                long Lenval = 0;
                // The first block lost its status byte and the middle blocks hold 128 bytes each,
                // so the total is (count - 1) * 128 + last length - 1; for blocks of 127, 128 and
                // 50 bytes this gives 2 * 128 + 50 - 1 = 305. A single entry is read under key 0,
                // the number of an unsplit reply.
                if (readBuffList.Count > 1)
                    Lenval = (readBuffList.Count - 1) * 128 + readBuffList.Values.ElementAt(readBuffList.Count - 1).Length - 1;
                else
                    Lenval = readBuffList[0].Length;
                byte[] temp = new byte[Lenval];
                int index = 0;
                // Sorted keys put the data in block order before it is copied end to end.
                foreach (KeyValuePair<byte, byte[]> valpair in readBuffList)
                {
                    Array.Copy(valpair.Value, 0, temp, index, valpair.Value.Length);
                    index = index + valpair.Value.Length;
                }

                return temp;
            }
            return null;
        }

        /// <summary>
        /// Sends a one-byte terminate request (code 0x06) and returns true only if the device
        /// answers with status 0.
        /// </summary>
        public static bool terminateReqst(SerialPort port)
        {
            SerialDefs.serialState data = new SerialDefs.serialState();
            bool isSuccessStat;
            byte[] temp = { 0x0 };
            data.chWriteBuff = temp;
            data.chReq = 0x06; // TERM_REQ
            // processSendData does not read nCheckSum; it computes the CRC itself.
            data.nCheckSum = 0xffff;
            isSuccessStat = processReqstData(data, port);
            if (isSuccessStat)
            {
                // This wait does not sleep; it ends when TERM_RESP appears or when the timer
                // started by the last sendData fires.
                while (!responseQueue.ContainsKey(SerialDefs.reqstState.TERM_RESP))
                {
                    if (isTimerElapsed)
                        return false;
                }
                if (Convert.ToByte(responseQueue[SerialDefs.reqstState.TERM_RESP]) == 0)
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
                return false;
            }
        }

        /// <summary>
        /// Sends the CRC and length of a data block for the device to check, and returns true only
        /// for a CRC_RESP status of 0.
        /// </summary>
        public static bool crcReqst(SerialPort port, byte[] data)
        {
            SerialDefs.serialState datastate = new SerialDefs.serialState();
            bool isSuccessStat;

            datastate.chReq = 0x05; // CRC_REQ

            datastate.nCheckSum = 0xffff;
            ushort serverSidecalCrc = 0xffff;
            serverSidecalCrc = GlobalData.Crc16.crc16_data(data, 0);
            byte[] crcbts = BitConverter.GetBytes(serverSidecalCrc);
            byte[] lengthbtes = BitConverter.GetBytes(data.Length);
            // 6-byte payload: CRC in bytes 0–1, then the 4-byte int length in bytes 2–5, both in
            // BitConverter byte order.
            byte[] validData = new byte[lengthbtes.Length + 2];
            Array.Copy(crcbts, 0, validData, 0, crcbts.Length);
            Array.Copy(lengthbtes, 0, validData, 2, lengthbtes.Length);
            datastate.chWriteBuff = validData;
            isSuccessStat = processReqstData(datastate, port);
            // Fixed one-second pause before polling for the reply.
            System.Threading.Thread.Sleep(1000);
            if (isSuccessStat)
            {
                while (!responseQueue.ContainsKey(SerialDefs.reqstState.CRC_RESP))
                {
                    if (isTimerElapsed)
                        return false;
                    // Polls every 300 ms until the reply arrives or the timer from the last send
                    // runs out.
                    System.Threading.Thread.Sleep(300);
                }
                if (Convert.ToByte(responseQueue[SerialDefs.reqstState.CRC_RESP]) == 0)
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
                return false;
            }
        }

        /// <summary>
        /// Closes and disposes the port only when it exists and is open; every exception is
        /// swallowed.
        /// </summary>
        public static void closePort(SerialPort port)
        {
            try
            {
                if (port != null && port.IsOpen)
                {
                    port.Close();
                    port.Dispose();
                }
            }
            catch (InvalidOperationException)
            {
                //This exception is caught if a read the port after closing
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands the status to mainClass.statusFunc through BeginInvoke, so the serial loop does
        /// not wait for the update. Errors, including a call before initSerialPort has set
        /// mainClass, are swallowed.
        /// </summary>
        public static void displayStatus(string status, int percent)
        {
            try
            {
                mainClass.BeginInvoke(mainClass.statusFunc, percent, status);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// initializes ackRecievedTimeout
        /// </summary>
        /// <param name="intrvl"></param>
        public static void initTimer(double intrvl)
        {
            // Enabling starts the timer, so the countdown is running before sendData calls Start.
            ackRecieveTimeout.Enabled = true;
            ackRecieveTimeout.Interval = intrvl;
            ackRecieveTimeout.Elapsed += new ElapsedEventHandler(Elapsed_Timer);
            // Resetting the flag keeps an elapsed earlier window from ending the new wait at once.
            isTimerElapsed = false;
        }

        /// <summary>
        /// dispose ackRecievedTimeout
        /// </summary>
        public static void disposeTimer()
        {
            // Removing a new delegate for the same static method detaches one matching
            // subscription before the timer is released.
            if (ackRecieveTimeout != null)
            {
                ackRecieveTimeout.Elapsed -= new ElapsedEventHandler(Elapsed_Timer);
                ackRecieveTimeout.Close();
                ackRecieveTimeout.Dispose();
            }
        }

        ///<summary>
        /// Error Handler on port
        /// </summary>
        /// <returns>
        /// void
        /// </returns>
        public static void portErrorHandler(string messge)
        {
            // Matches the message text of the exception raised when another process holds the
            // port, and shows a clearer message at 0 percent.
            if (messge.Contains("Access is denied to the port"))
            {
                displayStatus("The selected port is already opened or used by another process.", 0);
            }
            else
            {
                displayStatus("Serial port error....", 0);
            }
        }

        /// <summary>
        /// Returns the port created by the last initSerialPort call, or null if none was created.
        /// </summary>
        public static SerialPort getSerialPort()
        {
            return port;
        }


    }

    /// <summary>
    /// Protocol codes and the per-request state passed through the send path.
    /// </summary>
    public class SerialDefs
    {
        /// <summary>
        /// Each response code is 0x80 plus its request code; for example, CRC_REQ 5 pairs with
        /// CRC_RESP 0x85. processReqstData relies on this when it looks up chReq | 128.
        /// </summary>
        public enum reqstState : int
        {
            GET_REQ = 1,
            SET_REQ,
            FIRM_UP_START,
            FIRM_UP,
            CRC_REQ,
            TERM_REQ,
            GET_LOG,
            SET_LOG,
            LOG_STATUS,
            GET_TIME,
            SET_TIME,
            SET_TIMEZONE,
            /// <summary>
            /// Only the base for the response codes below; processResponseData does not handle it.
            /// </summary>
            START_RES = 0x80,
            GET_RESP,
            SET_RESP,
            FIRM_UP_START_RESP,
            FIRM_UP_RESP,
            CRC_RESP,
            TERM_RESP,
            GET_LOG_RESP,
            SET_LOG_RESP,
            LOG_STATUS_RESP,
            GET_TIME_RESP,
            SET_TIME_RESP,
            SET_TIMEZONE_RESP,

        };

        /// <summary>
        /// Mutable state for one request: the send path rewrites chWriteBuff into a framed packet,
        /// and the receive path fills chReadBuff.
        /// </summary>
        public struct serialState
        {
            /// <summary>
            /// 0 for an unsplit packet, 1–127 for numbered blocks, with 0x80 set on the last block.
            /// </summary>
            public byte chBlockNum;
            public byte chReq;          // Request type
            public byte[] chReadBuff;          // Byte pointer for send and recieve data
            public ushort nReadIndex;   // Byte index for recieve
            public byte[] chWriteBuff;        // Byte pointer for send and recieve data
            public ushort nWriteIndex;   // Byte index for send     
            /// <summary>
            /// Payload byte count; it fits in a byte because a block holds at most 128 bytes.
            /// </summary>
            public byte chDataLen;      // Data Length
            public ushort nCheckSum;
        }

    }
}
