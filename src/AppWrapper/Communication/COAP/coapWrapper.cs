/*
 * Drives a CoAP client channel for a Windows Forms screen. It builds GET, POST and PUT requests to
 * one server address, uploads byte buffers or files block by block with the Block1 option, and
 * reads parameter values that may arrive whole, in Block2 pieces or as CBOR. Progress text goes
 * back to the form through BeginInvoke. SetupClient must run first: every public request method
 * returns without sending while the channel is null. Replies reach responseHandler through the
 * channel's response event, and the branch it takes depends on the currentFunc set by the latest
 * request call, so a new call redirects how earlier replies are handled. Any error the channel
 * reports ends in terminateProcess, which shuts the channel down and clears it.
 */
using Veldario.Libs.CoAP.Helpers;
using Veldario.Libs.CoAP.Channels;
using Veldario.Libs.CoAP.Exceptions;
using Veldario.Libs.CoAP.Message;
using EasyConnect;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using System.Net;
using System.Threading;
using EasyConnect.UserInterface;
using PeterO.Cbor;

namespace EasyConnect.AppWrapper.Communication.COAP
{
    public class coapWrapper
    {
        private CoAPRequest sendReq = null;
        /// <summary>
        /// Static, so every coapWrapper instance shares and overwrites the same last token string.
        /// </summary>
        private static string _mToken = "";
        private byte[] _dataToTransfer;
        private DateTime trasferBlockDispatchTime;
        /// <summary>
        /// Bytes per upload block; the offset, length and packet-count arithmetic in both block
        /// senders all derive from it.
        /// </summary>
        public int BLOCK_SIZE = 128;
        /// <summary>
        /// Block size exponent passed to each Block1 option; in CoAP block-wise transfer a size of
        /// 2^(exponent+4) is meant, so 3 matches the 128 in BLOCK_SIZE and the two must be changed
        /// together.
        /// </summary>
        public byte BLOCK_SIZE_BYTES = 3;
        private int bytesToCopy = 0;
        private bool blockTransfer = false;
        private string coAP = "coap://";
        private string serverIP = string.Empty;
        private string tempAsJSON = string.Empty;
        private string tempPayload = string.Empty;
        public string currentURL = string.Empty;
        public byte requestType;
        /// <summary>
        /// Message ID used by reset; nothing shown here assigns it after its initial zero.
        /// </summary>
        private ushort observeMsgID = 0;
        private int serverPort = 5683;
        private bool isIPV6 = false;
        public bool isblockExecuting = false;
        public bool isGetOperationExecuting = false;
        private string putURL = string.Empty;
        /// <summary>
        /// Running count of bytes already handed to Send; HasDataToSend and the more-blocks flag
        /// compare it with the buffer length, and retransmitPut rewinds it by one block.
        /// </summary>
        private int _totalBytesTransferred = 0;
        /// <summary>
        /// Index of the next Block1 block to send; responseHandler advances it only on a matching
        /// ACK.
        /// </summary>
        public uint _blockSeqNo = 0;
        private string previousUnfinishedPath = string.Empty;
        public ArrayList dataList;
        /// <summary>
        /// Reloaded from settings on every send and decremented in OnCoAPRetransmit.
        /// </summary>
        private int retranCount = 0;
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private UserInterface.Veldario_Form_Template mainClass = null;
        public CoAPClientChannel _coapClient = null;
        public ArrayList dataBuffArry = new ArrayList();
        /// <summary>
        /// Incoming block payloads keyed by block number; readBlocksFromServer keeps the first
        /// payload for each key.
        /// </summary>
        public Dictionary<int, byte[]> dataBuffList = new Dictionary<int, byte[]>();
        public bool isUploadFinished = false;
        private string uriToCall = "";
        public int noPackets = 0;
        /// <summary>
        /// Selects which branch of responseHandler interprets the next reply; each request method
        /// sets it before sending.
        /// </summary>
        public Coap_Func_Type currentFunc = Coap_Func_Type.NONE;
        public EasyConnectObjects.Parameter currentParam = null;
        public bool getParamValue = false;
        public bool setParamValue = false;
        /// <summary>
        /// Percentage shown with status messages for the current parameter read or write, taken
        /// from the caller's percent argument.
        /// </summary>
        private int displayStatusValue = 0;
        /// <summary>
        /// Set true when a parameter read or write starts and false by OnCoAPError when it was not
        /// delivered, so callers can poll the outcome.
        /// </summary>
        public bool reqStatus = true;
        private Veldario.Libs.CoAP.Message.CoAPMessageID postMsgID = null;
        /// <summary>
        /// Collects raw CBOR pieces of a Block2 reply in arrival order until displayCBOR joins and
        /// decodes them.
        /// </summary>
        List<byte[]> chk = new List<byte[]>();
        /// <summary>
        /// Set per reply in responseHandler from the Content-Format option and cleared when a read
        /// completes.
        /// </summary>
        bool isCBOR = false;

        /// <summary>
        /// Stores the form and target address only; no channel exists until SetupClient is called.
        /// </summary>
        public coapWrapper(UserInterface.Veldario_Form_Template mainCls, string serIP, bool ip6)
        {
            mainClass = mainCls;
            serverIP = serIP;
            isIPV6 = ip6;
        }

        /// <summary>
        /// Points the wrapper at a new server and replaces the channel. The ip6 flag goes to the
        /// channel but is not stored in isIPV6, so a later parameterless SetupClient still uses the
        /// constructor's flag.
        /// </summary>
        public void SetupClient(string serIP, int serPort, bool isIP6)
        {
            serverIP = serIP;
            serverPort = serPort;
            _coapClient = new CoAPClientChannel();
            _coapClient.Initialize(serIP, serPort, isIP6);
            // Each call creates a fresh channel, so these four subscriptions bind handlers to that
            // channel only; the old channel is not shut down here.
            _coapClient.CoAPResponseReceived += new CoAPResponseReceivedHandler(OnCoAPResponseReceived);
            _coapClient.CoAPRequestReceived += new CoAPRequestReceivedHandler(OnCoAPRequestReceived);
            _coapClient.CoAPError += new CoAPErrorHandler(OnCoAPError);
            _coapClient.CoAPReTransmission += new CoAPRetransmissiondHandler(OnCoAPRetransmit);
        }

        /// <summary>
        /// Builds the channel from the address, port and IP version kept in fields, using port 5683
        /// unless the other overload changed it.
        /// </summary>
        public void SetupClient()
        {
            _coapClient = new CoAPClientChannel();
            _coapClient.Initialize(serverIP, serverPort, isIPV6);
            _coapClient.CoAPResponseReceived += new CoAPResponseReceivedHandler(OnCoAPResponseReceived);
            _coapClient.CoAPRequestReceived += new CoAPRequestReceivedHandler(OnCoAPRequestReceived);
            _coapClient.CoAPError += new CoAPErrorHandler(OnCoAPError);
            _coapClient.CoAPReTransmission += new CoAPRetransmissiondHandler(OnCoAPRetransmit);
        }

        /// <summary>
        /// Plain GET with message code 1 (GET in CoAP numbering) and message type taken from
        /// requestType, which callers set beforehand; left at 0 it means CON.
        /// </summary>
        public void get(string getURL)
        {
            if (chkCoAPClient())
            {
                isGetOperationExecuting = true;
                currentFunc = Coap_Func_Type.GET;
                currentURL = getURL;
                _mToken = getTokenVal();
                SendRequest(coAP + serverIP + ":" + serverPort + currentURL,
                    this.requestType, 1, _mToken, false, null, 0);
            }
        }

        /// <summary>
        /// GET for one parameter value: stores the parameter and percent so the GETPARAM branch of
        /// responseHandler can write the reply into currentParam and refresh the grid. tempPayload
        /// is emptied first because Block2 pieces are appended to it.
        /// </summary>
        public void get(string getURL, Coap_Func_Type funcType, EasyConnectObjects.Parameter param, int percent)
        {
            if (chkCoAPClient())
            {
                tempPayload = string.Empty;
                displayStatusValue = percent;
                getParamValue = true;
                isGetOperationExecuting = true;
                currentFunc = funcType;
                currentURL = getURL;
                currentParam = param;
                _mToken = getTokenVal();
                reqStatus = true;
                SendRequest(coAP + serverIP + ":" + serverPort + currentURL,
                        this.requestType, 1, _mToken, false, null, percent);
            }
        }

        /// <summary>
        /// The out list is created empty and returned at once; replies arrive later through the
        /// response event and nothing here writes them into it.
        /// </summary>
        public void get(string getURL, out ArrayList dataList)
        {
            dataList = new ArrayList();
            if (chkCoAPClient())
            {
                isGetOperationExecuting = true;
                currentFunc = Coap_Func_Type.GET;
                currentURL = getURL;
                _mToken = getTokenVal();
                SendRequest(coAP + serverIP + ":" + serverPort + currentURL,
                    this.requestType, 1, _mToken, false, null, 0);
            }
        }

        /// <summary>
        /// Sends code 2 (POST in CoAP numbering) with no payload.
        /// </summary>
        public void post(string postURL)
        {
            if (chkCoAPClient())
            {
                currentFunc = Coap_Func_Type.POST;
                currentURL = postURL;
                _mToken = getTokenVal();
                SendRequest(coAP + serverIP + ":" + serverPort + currentURL,
                    this.requestType, 2, _mToken, false, null, 0);
            }
        }

        /// <summary>
        /// Sends the value as a UTF-8 payload with code 3 (PUT in CoAP numbering); the SETPARAM
        /// branch of responseHandler treats a reply of "done", in any letter case, as success.
        /// </summary>
        public void set(EasyConnectObjects.Parameter param, string setURL, string val, int percent)
        {
            if (chkCoAPClient())
            {
                displayStatusValue = percent;
                currentURL = setURL;
                currentFunc = Coap_Func_Type.SETPARAM;
                setParamValue = true;
                currentParam = param;
                reqStatus = true;
                _mToken = getTokenVal();
                SendRequest(coAP + serverIP + ":" + serverPort + currentURL,
                    this.requestType, 3, _mToken, false, val,0);
            }
        }

        /// <summary>
        /// Sends a bare reply rather than a request: in CoAP, type 3 with code 0 is an empty Reset
        /// message, matched by message ID.
        /// </summary>
        public void reset(string resetURL)
        {
            if (chkCoAPClient())
            {
                currentURL = resetURL;
                // Only the ID is given here; resetURL is stored in currentURL but not placed in
                // the message.
                CoAPResponse coapResp = new CoAPResponse(3, 0, observeMsgID);
                _coapClient.Send(coapResp);
            }
        }

        /// <summary>
        /// Starts a Block1 upload of an in-memory buffer; later blocks are sent from
        /// responseHandler as ACKs arrive.
        /// </summary>
        public void put(string putURL, byte[] buffer)
        {
            if (chkCoAPClient())
            {
                currentFunc = Coap_Func_Type.PUT;
                currentURL = putURL;
                blockTransfer = true;
                ToServerInBlocks(currentURL, true, buffer);
            }
        }

        /// <summary>
        /// Starts a Block1 upload of a file's bytes; funcType lets the final ACK trigger the
        /// follow-up POST for UPDATE.
        /// </summary>
        public void put(string putURL, string fileName, Coap_Func_Type funcType)
        {
            if (chkCoAPClient())
            {
                currentFunc = funcType;
                currentURL = putURL;
                blockTransfer = true;
                TransferToServerInBlocks(currentURL, true, fileName);
            }
        }

        /// <summary>
        /// Resends the last block after a failure. Subtracting the last block length undoes the
        /// advance that followed the earlier send, so offsets and the more-blocks flag come out the
        /// same. Example: 300 bytes, block 2 sent, total 300; the rewind gives 256, and block 2 is
        /// rebuilt with 44 bytes.
        /// </summary>
        public void retransmitPut()
        {
            if (0 < noPackets && _blockSeqNo < noPackets)
            {
                isblockExecuting = true;
                _totalBytesTransferred = _totalBytesTransferred - bytesToCopy;
                TransferToServerInBlocks(currentURL, false, null);
            }
        }

        /// <summary>
        /// True while bytes remain past the running total; _dataToTransfer must already be set by a
        /// started transfer.
        /// </summary>
        private bool HasDataToSend()
        {
            return _totalBytesTransferred < _dataToTransfer.Length;
        }

        /// <summary>
        /// Sends one Block1 PUT block. With isStart true it loads the file and resets the counters;
        /// otherwise it continues from _blockSeqNo and ignores filename.
        /// </summary>
        private void TransferToServerInBlocks(string _url, bool isStart, string filename)
        {
            if (isStart)
            {
                _dataToTransfer = File.ReadAllBytes(filename);
                _totalBytesTransferred = 0;
                isblockExecuting = true;
                uriToCall = coAP + serverIP + ":" + serverPort + _url;
                _blockSeqNo = 0;
                trasferBlockDispatchTime = System.DateTime.Now;
            }

            sendReq = new CoAPRequest(CoAPMessageType.CON,
                                                 CoAPMessageCode.PUT, _coapClient.GetNextMessageID());
            sendReq.SetURL(uriToCall);
            sendReq.AddTokenValue(getTokenVal());
            // Block offset from the sequence number; e.g. block 2 of 128-byte blocks starts at
            // 256.
            int offSet = (int)(_blockSeqNo) * BLOCK_SIZE;
            // The last block takes only the remainder: with 300 bytes, block 2 copies 300 - 256 =
            // 44 bytes.
            bytesToCopy = (offSet + BLOCK_SIZE) < _dataToTransfer.Length ?
                BLOCK_SIZE : _dataToTransfer.Length - offSet;
            byte[] copiedData = new byte[bytesToCopy];
            Array.Copy(_dataToTransfer, offSet, copiedData, 0, bytesToCopy);
            // Tells the server whether more blocks follow; for that last block 256 + 44 = 300 is
            // not below 300, so it is false.
            bool isMoreBlocks = (_totalBytesTransferred + bytesToCopy) < _dataToTransfer.Length;
            // noPackets rounds up, e.g. 300 bytes with 128-byte blocks make 3; buffers up to one
            // block count as one packet.
            if (_dataToTransfer.Length > BLOCK_SIZE)
                noPackets = (_dataToTransfer.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
            else
                noPackets = 1;
            sendReq.Payload = new CoAPPayload(copiedData);
            sendReq.SetBlockOption(CoAPHeaderOptionType.Block1,
                new CoAPBlockOption(_blockSeqNo, isMoreBlocks,
                                                                    BLOCK_SIZE_BYTES));
            // Progress uses the one-based block number: block 0 of 3 shows 1 * 100 / 3 = 33
            // percent, the last shows 100.
            var seqNum = (int)(_blockSeqNo + 1);
            var percent = ((seqNum * 100) / noPackets);
            displayStatus((int)percent, "Sending Packets to " + serverIP.ToString() + "( " + seqNum + " / " + noPackets + " )");
            // Timeout and retry count come from user settings on every block; the channel's ACK
            // timeout is set to match before sending.
            retranCount = Convert.ToInt32(Settings.Default.coapRetries);
            sendReq.Timeout = Convert.ToInt32(Settings.Default.coapTimeOut);
            sendReq.RetransmissionCount = Convert.ToInt32(Settings.Default.coapRetries);
            _coapClient.AckTimeout = sendReq.Timeout;
            _coapClient.Send(sendReq);
            // The total advances as soon as the block is handed to Send, before its ACK arrives;
            // retransmitPut relies on this when it rewinds.
            _totalBytesTransferred = _totalBytesTransferred + bytesToCopy;
        }

        /// <summary>
        /// Same block sender as TransferToServerInBlocks but takes a buffer, and its status text
        /// has no block counter. responseHandler always continues with TransferToServerInBlocks,
        /// which reads the stored _dataToTransfer and skips the file read when isStart is false, so
        /// a buffer upload continues correctly.
        /// </summary>
        private void ToServerInBlocks(string _url, bool isStart, byte[] buffer)
        {
            if (isStart)
            {
                _dataToTransfer = buffer;
                _totalBytesTransferred = 0;
                isblockExecuting = true;
                uriToCall = coAP + serverIP + ":" + serverPort + _url;
                _blockSeqNo = 0;
                trasferBlockDispatchTime = System.DateTime.Now;
            }

            sendReq = new CoAPRequest(CoAPMessageType.CON, CoAPMessageCode.PUT, _coapClient.GetNextMessageID());
            sendReq.SetURL(uriToCall);
            sendReq.AddTokenValue(getTokenVal());
            int offSet = ((int)_blockSeqNo) * BLOCK_SIZE;

            bytesToCopy = (offSet + BLOCK_SIZE) < _dataToTransfer.Length ?
            BLOCK_SIZE : _dataToTransfer.Length - offSet;
            byte[] copiedData = new byte[bytesToCopy];
            Array.Copy(_dataToTransfer, offSet, copiedData, 0, bytesToCopy);
            bool isMoreBlocks = (_totalBytesTransferred + bytesToCopy) < _dataToTransfer.Length;
            if (_dataToTransfer.Length > BLOCK_SIZE)
                noPackets = (_dataToTransfer.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
            else
                noPackets = 1;
            sendReq.Payload = new CoAPPayload(copiedData);
            sendReq.SetBlockOption(CoAPHeaderOptionType.Block1,
                new CoAPBlockOption(_blockSeqNo, isMoreBlocks,
                                                                    BLOCK_SIZE_BYTES));
            var percent = (int)((_blockSeqNo + 1) * 100 / noPackets);
            displayStatus(percent, "Sending Packets to " + serverIP.ToString());
            retranCount = Convert.ToInt32(Settings.Default.coapRetries);
            sendReq.Timeout = Convert.ToInt32(Settings.Default.coapTimeOut);
            sendReq.RetransmissionCount = Convert.ToInt32(Settings.Default.coapRetries);
            _coapClient.AckTimeout = sendReq.Timeout;
            _coapClient.Send(sendReq);
            _totalBytesTransferred = _totalBytesTransferred + bytesToCopy;
        }

        /// <summary>
        /// Resets all operation flags, then shuts down and drops the channel; SetupClient must run
        /// again before any request method will send.
        /// </summary>
        public void terminateProcess()
        {
            currentFunc = Coap_Func_Type.NONE;
            isblockExecuting = false;
            blockTransfer = false;
            getParamValue = false;
            setParamValue = false;
            _blockSeqNo = 0;
            isGetOperationExecuting = false;
            if (_coapClient != null)
                _coapClient.Shutdown();
            _coapClient = null;
        }

        /// <summary>
        /// Guard used by every public request method; a null channel makes them return silently.
        /// </summary>
        private bool chkCoAPClient()
        {
            if (_coapClient != null)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Token is the local time of day as six digits, so two requests made in the same second
        /// get equal tokens.
        /// </summary>
        private string getTokenVal()
        {
            return DateTime.Now.ToString("HHmmss");
        }

        /// <summary>
        /// Builds and sends one request. For an observe request the URL is set after the Observe
        /// option, by the overload taking false, instead of before the token.
        /// </summary>
        public void SendRequest(string urlToCall,
                                byte reqType, byte msgCode, string mToken, bool isObserve, string payLoad, int percent)
        {
            ushort msgID = _coapClient.GetNextMessageID();
            sendReq = new CoAPRequest(reqType,
                                                msgCode,
                                        msgID);
            if (!isObserve)
                sendReq.SetURL(urlToCall);

            tempAsJSON = string.Empty;
            // The token is set from mToken and then a further value from getTokenVal is added.
            sendReq.Token = new CoAPToken(mToken);
            sendReq.AddTokenValue(getTokenVal());
            if (isObserve)
            {
                sendReq.AddOption((ushort)CoAPHeaderOptionType.Obsrve, null);
                sendReq.SetURL(urlToCall, false);
            }
            // A null payload sends an empty body; any string, including empty, is UTF-8 encoded.
            if (payLoad != null)
                sendReq.Payload = new CoAPPayload(AbstractByteUtils.StringToByteUTF8(payLoad));
            retranCount = Convert.ToInt32(Settings.Default.coapRetries);
            sendReq.Timeout = Convert.ToInt32(Settings.Default.coapTimeOut);
            sendReq.RetransmissionCount = Convert.ToInt32(Settings.Default.coapRetries);
            displayStatus(percent, "Request Sent : " + msgID + " @ " + System.DateTime.Now.ToLongTimeString());
            // An exception from Send is caught and dropped, so the caller gets no sign of it here.
            try
            {
                _coapClient.AckTimeout = sendReq.Timeout;
                _coapClient.Send(sendReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the first payload seen for each block number and ignores repeats. Completion
        /// follows the latest call's more-blocks flag.
        /// </summary>
        private void readBlocksFromServer(bool hasMoreBlocks, int seqNumber, byte[] dataBuffer)
        {
            if (!dataBuffList.ContainsKey(seqNumber))
            {
                dataBuffList.Add(seqNumber, dataBuffer);
            }
            isUploadFinished = !hasMoreBlocks;
        }

        /// <summary>
        /// Posts progress to the form's status delegate on the UI thread without waiting; any
        /// exception from BeginInvoke, such as before the form has a handle, is swallowed.
        /// </summary>
        public void displayStatus(int val, string status)
        {
            try
            {
                mainClass.BeginInvoke(mainClass.statusFunc, new Object[] { val, status });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts a parameter value to the form's grid-update delegate on the UI thread; exceptions
        /// are swallowed as in displayStatus.
        /// </summary>
        public void updateDGV(EasyConnectObjects.Parameter param, string payload)
        {
            try
            {
                mainClass.BeginInvoke(mainClass.updateDGVFunc, new Object[] { param, payload });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Routes every reply by currentFunc. The Content-Format option is read first, since both
        /// GETPARAM paths depend on isCBOR.
        /// </summary>
        private void responseHandler(CoAPResponse coapResp)
        {
            CoAPHeaderOption isCborOption = coapResp.Options.GetOption((ushort)CoAPHeaderOptionType.ContentFormat);
            if (isCborOption != null && isCborOption.ValueSizeInBytes > 0)
            {
                var a = isCborOption.Value;
                // Only the first option byte is compared; a first byte of 60 marks the payload as
                // CBOR, and anything else, or no option, means text.
                if(a[0].ToString() == "60")
                {
                    isCBOR = true;
                }
                else
                {
                    isCBOR = false;
                }
            }
            else
            {
                isCBOR = false;
            }
            switch (currentFunc)
            {
                #region OTA REGION
                case Coap_Func_Type.UPDATE:
                case Coap_Func_Type.DOWNLOAD:
                case Coap_Func_Type.PUT:
                    {
                        // Only ACKs move an upload forward; other message types end the case.
                        if (coapResp.MessageType.Value != ((byte)CoAPMessageType.ACK))
                            break;
                        CoAPBlockOption blockOption =
                                            coapResp.GetBlockOption(
                                                CoAPHeaderOptionType.Block1);
                        // The upload advances only when the ACK carries a Block1 option for the
                        // block just sent; any other ACK leaves the counters unchanged.
                        if (blockOption != null && (_blockSeqNo == blockOption.SequenceNumber))
                        {
                            _blockSeqNo = _blockSeqNo + 1;

                            // Sends the next block while bytes remain; the current block's length
                            // was already added to the total when it was sent.
                            if (HasDataToSend())
                            {
                                tempAsJSON = coapResp.ID.ToString();
                                TransferToServerInBlocks(currentURL, false, string.Empty);
                            }
                            else
                            {
                                // After the last block of an UPDATE, a POST asks the device to
                                // apply the file, passing a 16-bit checksum of the whole buffer
                                // and its length in the query.
                                if (Coap_Func_Type.UPDATE == currentFunc)
                                {
                                    displayStatus(99, "File Transferred.Sending command to update.");
                                    {
                                        CoAPRequest sendNewReq = new CoAPRequest(CoAPMessageType.CON,
                                            CoAPMessageCode.POST, _coapClient.GetNextMessageID());
                                        postMsgID = sendNewReq.ID;
                                        ushort Crc;
                                        Crc = Crc16.crc16_data(_dataToTransfer, 0);
                                        // Uppercase hex with no padding, so a checksum of 0x00A3
                                        // is written as A3.
                                        string hexOut2 = Crc.ToString("X");
                                        string updateURL = coAP + serverIP + ":" + serverPort + "/FILE/Upload?crc=" + hexOut2 + "&len=" + _dataToTransfer.Length + "&flt=0&upd=1";



                                        sendNewReq.SetURL(updateURL);
                                        sendNewReq.Timeout = Convert.ToInt32(Settings.Default.coapTimeOut);
                                        sendNewReq.RetransmissionCount = Convert.ToInt32(Settings.Default.coapRetries);
                                        _coapClient.AckTimeout = sendNewReq.Timeout;
                                        _coapClient.Send(sendNewReq);
                                    }
                                }

                                blockTransfer = false;
                                _blockSeqNo = 0;
                                isblockExecuting = false;
                            }
                        }
                        // An ACK without a Block1 option is treated as the server's final word,
                        // and its payload is shown as text at 100 percent.
                        if (blockOption == null)
                        {
                            displayStatus(100, AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value));
                        }
                    }
                    break;

                case Coap_Func_Type.UPLOAD:
                    break;
                #endregion

                case Coap_Func_Type.GETPARAM:
                    {
                        // The status line is updated before the type check, so it also shows for
                        // non-ACK replies.
                        displayStatus(displayStatusValue, "Receiving value of " + currentParam.HeaderText);
                        if (coapResp.MessageType.Value != ((byte)CoAPMessageType.ACK))
                            break;
                        CoAPBlockOption blockOption =
                                            coapResp.GetBlockOption(
                                                CoAPHeaderOptionType.Block2);
                        // No Block2 option means the whole value came in this one reply.
                        if (blockOption == null)
                        {
                            if (isCBOR)
                            {
                                var a = CBORObject.DecodeFromBytes(coapResp.Payload.Value);
                                var b = a.ToString();
                                // Byte strings in CBOR diagnostic text look like h'...'; for the
                                // MAC address path the quotes and h are stripped and the hex is
                                // split into colon pairs.
                                if (b.Contains("h"))
                                {
                                    if (currentURL == "/RF_CARD_1/DeviceSettings/MacAddrs")
                                    {
                                        b = b.Replace("'", "");
                                        b = b.Replace("h", "");
                                        b = convertToMacAddress(b);
                                    }
                                }
                                tempPayload = b;
                            }
                            else
                                tempPayload = AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value);
                            currentParam.CellValue = tempPayload;
                            updateDGV(currentParam, tempPayload);
                            getParamValue = false;
                        }
                        if (blockOption != null)
                        {
                            if (isCBOR)
                            {
                                chk.Add(coapResp.Payload.Value);
                            }
                            else
                                tempPayload += AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value);
                            if (blockOption.HasMoreBlocks)
                            {
                                // Asks for the following block by number. The assignment inside
                                // the argument also increases the received option's own sequence
                                // number.
                                CoAPBlockOption newOption = new CoAPBlockOption(
                                    blockOption.SequenceNumber = blockOption.SequenceNumber + 1
                                    , false, blockOption.SizeExponent);
                                // This local sendReq hides the field of the same name, so
                                // OnCoAPRetransmit still reports the ID of the earlier field
                                // request.
                                CoAPRequest sendReq = new CoAPRequest(CoAPMessageType.CON,
                                CoAPMessageCode.GET, _coapClient.GetNextMessageID());
                                string urlToCall = coAP + serverIP + ":" + serverPort + currentURL;
                                sendReq.SetURL(urlToCall);
                                // The token and sender of the reply are reused so the server links
                                // the next block to the same exchange.
                                sendReq.Token = coapResp.Token;
                                sendReq.RemoteSender = coapResp.RemoteSender;
                                sendReq.SetBlockOption(CoAPHeaderOptionType.Block2,
                                    newOption);
                                sendReq.Timeout = Convert.ToInt32(Settings.Default.coapTimeOut);
                                sendReq.RetransmissionCount = Convert.ToInt32(Settings.Default.coapRetries);
                                _coapClient.AckTimeout = sendReq.Timeout;
                                _coapClient.Send(sendReq);
                                // Shows the text gathered so far after each piece; for CBOR pieces
                                // tempPayload does not grow.
                                updateDGV(currentParam, tempPayload);
                            }
                            else
                            {
                                isGetOperationExecuting = false;
                                if (!isCBOR)
                                {
                                    currentParam.CellValue = tempPayload;
                                    updateDGV(currentParam, tempPayload);
                                }
                                else
                                {
                                    // displayCBOR joins and decodes the collected pieces and
                                    // writes the grid itself; chk is then cleared for the next
                                    // read.
                                    displayCBOR(currentParam);
                                    chk.Clear();
                                }
                                getParamValue = false;
                                isCBOR = false;
                                chk.Clear();
                            }
                        }
                    }
                    break;

                case Coap_Func_Type.SETPARAM:
                    // Any payload other than "done", ignoring case, is reported as not set.
                    if (AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value).ToLower() == "done")
                    {
                        // Tells the form which parameter key was written successfully.
                        mainClass.BeginInvoke(mainClass.setstatusFunc, currentParam.Key, true);
                        displayStatus(displayStatusValue, "Value set for " + currentParam.HeaderText);
                    }
                    else
                    {
                        displayStatus(displayStatusValue, "Value not set for " + currentParam.HeaderText);
                    }
                    setParamValue = false;
                    break;

            }
        }

        /// <summary>
        /// Joins the collected CBOR pieces in arrival order, decodes them, and flattens the result
        /// into one string: each outer value gives a row of inner values separated by " , ", with
        /// rows separated by newlines. Tagged values become local date and time text. The result
        /// goes to currentParam. A decode or conversion error only clears isGetOperationExecuting.
        /// </summary>
        public void displayCBOR(Parameter param)
        {
            try
            {
                if (isCBOR)
                {
                    // The first pass sizes the buffer and the second copies each piece after the
                    // previous one, so pieces of 128 and 40 bytes give one 168-byte array.
                    int bytcount = 0;
                    foreach (var v in chk)
                    {
                        bytcount += v.Length;
                    }
                    byte[] bytResult = new byte[bytcount];
                    int idx = 0;
                    for (int i = 0; i < chk.Count; i++)
                    {
                        Array.Copy(chk[i], 0, bytResult, idx, chk[i].Length);
                        idx += chk[i].Length;
                    }
                    var a = CBORObject.DecodeFromBytes(bytResult);
                    List<List<String>> list_1 = new List<List<string>>();

                    // Assumes the decoded item and each of its values are containers with Values;
                    // any other shape throws and lands in the catch.
                    foreach (CBORObject obj in a.Values)
                    {
                        List<String> list_2 = new List<string>();

                        foreach (CBORObject obj1 in obj.Values)
                        {
                            if(obj1.IsTagged)
                            {
                                var val = obj1.Untag().ToString();
                                // Appending three zeros turns a seconds count into milliseconds as
                                // text: 86400 becomes 86400000, one day past the Unix epoch.
                                val = val + "000";
                                var date = FromMillisecondsSinceUnixEpoch((long)double.Parse(val));
                                date = date.ToLocalTime();
                                var valAdd = date.ToShortDateString() + "  " + date.ToLongTimeString();
                                list_2.Add(valAdd);
                            }
                            else
                            {
                                list_2.Add(obj1.ToString());
                            }
                        }

                        list_1.Add(list_2);
                    }
                    var val1 = string.Empty;
                    foreach (List<String> list_2 in list_1)
                    {
                        foreach (String val in list_2)
                        {
                            var stv = val;
                            var chkval = stv;
                            // For neighbour and route paths, hex byte strings are turned into IPv6
                            // text; when parsing succeeds IPAddress.ToString gives the compressed
                            // form.
                            if(val.Contains("h"))
                            {
                                if (currentURL == "/RF_CARD_1/NWSettings/Nbrs" || currentURL == "/RF_CARD_1/NWSettings/Routes")
                                {
                                    chkval = stv.Replace("'", "");
                                    chkval = chkval.Replace("h", "");
                                    chkval = ConvertToIPv6Address(chkval);
                                   
                                    System.Net.IPAddress address;
                                    bool out_val = System.Net.IPAddress.TryParse(chkval, out address);
                                    if (out_val)
                                        chkval = address.ToString();
                                }
                            }
                            // Every value, the last of a row included, is followed by " , ".
                            val1 = val1 + chkval + " , ";
                        }
                        val1 += "\n";
                    }
                    currentParam.CellValue = val1;
                    isGetOperationExecuting = false;
                    updateDGV(currentParam, val1);
                    isCBOR = false;
                }
            }
            catch (Exception)
            {
                isGetOperationExecuting = false;
            }
            getParamValue = false;
            isCBOR = false;
        }

        /// <summary>
        /// Puts a colon after every four characters. The check lengths include colons already
        /// added, hence 4, 9, 14 and so on; 32 hex digits become eight groups with no trailing
        /// colon.
        /// </summary>
        private string ConvertToIPv6Address(string str)
        {
            string valueStr = string.Empty;
            foreach(char valueChr in str)
            {
                valueStr += valueChr;
                if(valueStr.Length == 4 || valueStr.Length == 9 || valueStr.Length == 14 || valueStr.Length == 19 || valueStr.Length == 24 || valueStr.Length == 29 || valueStr.Length == 34)
                {
                    valueStr += ":";
                }
            }
            return valueStr;
        }

        /// <summary>
        /// Puts a colon after every two characters, counting added colons in the checked lengths.
        /// For example, 0011223344556677 becomes 00:11:22:33:44:55:66:77.
        /// </summary>
        private string convertToMacAddress(string str)
        {
            string valueStr = string.Empty;
            foreach (char valueChr in str)
            {
                valueStr += valueChr;
                if (valueStr.Length == 2 || valueStr.Length == 5 || valueStr.Length == 8 || valueStr.Length == 11 || valueStr.Length == 14 || valueStr.Length == 17 || valueStr.Length == 20)
                {
                    valueStr += ":";
                }
            }
            return valueStr;
        }

        /// <summary>
        /// Milliseconds are counted from the Unix epoch in UTC; callers convert to local time.
        /// </summary>
        public DateTime FromMillisecondsSinceUnixEpoch(long milliseconds)
        {
            return UnixEpoch.AddMilliseconds(milliseconds);
        }

        /// <summary>
        /// Runs on the channel's event, so responseHandler's UI work goes through BeginInvoke;
        /// exceptions are rethrown to the channel.
        /// </summary>
        private void OnCoAPResponseReceived(CoAPResponse coapResp)
        {
            try
            {
                responseHandler(coapResp);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Undelivered messages set flags for the operation that was running; all errors then fall
        /// through to terminateProcess, which shuts down the channel, and show the error text as
        /// status at zero percent.
        /// </summary>
        private void OnCoAPError(Exception e, AbstractCoAPMessage associatedMsg)
        {
            if (e.GetType() == typeof(UndeliveredException) )
            {
                // The cast assumes the failed message was a request.
                CoAPRequest currReq = (CoAPRequest)associatedMsg;
                bool IgnoreError = false;
                if (currentFunc == Coap_Func_Type.PUT)
                {
                    isblockExecuting = false;
                    displayStatus(0, e.Message);
                }
                if (currentFunc == Coap_Func_Type.GETPARAM)
                {
                    reqStatus = false;
                    isGetOperationExecuting = false;
                    getParamValue = false;
                    displayStatus(0, e.Message);
                }
                if (currentFunc == Coap_Func_Type.SETPARAM)
                {
                    reqStatus = false;
                    displayStatus(0, e.Message);
                }
            }
            else
            {
                displayStatus(0, e.Message);
            }
            terminateProcess();
            displayStatus(0, e.Message);
        }

        /// <summary>
        /// Called on each resend: lowers the remaining retry count and reports the ID of the
        /// request held in sendReq with the current time.
        /// </summary>
        private void OnCoAPRetransmit(AbstractCoAPMessage associatedMsg)
        {

            retranCount--;
            string resendStatus = "Request timed out. Request Resent : " + sendReq.ID + " @ " + System.DateTime.Now.ToLongTimeString();
            displayStatus(displayStatusValue, resendStatus);
        }

        /// <summary>
        /// Requests pushed by the server get no handling here.
        /// </summary>
        private void OnCoAPRequestReceived(CoAPRequest coapReq)
        {
        }
    }
}
