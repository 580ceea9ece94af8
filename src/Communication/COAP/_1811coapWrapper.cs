/*
 * Drives CoAP exchanges with one device for a Windows Forms screen: single requests, payloads
 * pushed as Block1 fragments, Block2 fragments pulled back, and progress reporting. SetupClient
 * must run first, since it creates the channel and wires the response, request, error and
 * retransmission handlers. processCoAPRequest then records the function, URL and operation type
 * and sends only the first message. Every later step happens in the callbacks:
 * OnCoAPResponseReceived sends the next block or fragment, ends firmware uploads with a CRC
 * request and marks results, while OnCoAPError fails the running operation when a message goes
 * undelivered. Shared fields such as _blockSeqNo, _dataToTransfer, currentFunc and operationType
 * carry one operation's state between these calls, and status reaches the form through helpers
 * that marshal onto its UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Veldario.Libs.CoAP;
using Veldario.Libs.CoAP.Channels;
using Veldario.Libs.CoAP.Message;
using Veldario.Libs.CoAP.Helpers;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using System.Windows.Forms;

namespace EasyConnect.Communication.COAP
{
    public class _1811coapWrapper
    {
        /// <summary>
        /// Null until SetupClient runs; chkCoAPClient tests it, and while it stays null
        /// processCoAPRequest sends nothing.
        /// </summary>
        public CoAPClientChannel _coapClient = null;
        /// <summary>
        /// The most recently built request; each sender overwrites it, and SendRequest's second try
        /// sends whatever it holds.
        /// </summary>
        private CoAPRequest sendReq;
        private Veldario_Form_Template mainClass;
        /// <summary>
        /// Bytes per Block1 fragment; offsets, the last fragment's length and the packet count all
        /// derive from it.
        /// </summary>
        public int BLOCK_SIZE = 256;
        /// <summary>
        /// Size exponent put in each Block1 option; in CoAP's block encoding 4 means 2^(4+4) = 256
        /// bytes, so it must change together with BLOCK_SIZE.
        /// </summary>
        public byte BLOCK_SIZE_BYTES = 4;
        /// <summary>
        /// Whole payload of the current Block1 upload, kept between callbacks so each
        /// acknowledgement can slice the next fragment; it is also the input to the firmware CRC.
        /// </summary>
        private byte[] _dataToTransfer;
        private string[] _StrDataToTransfer;
        private bool blockTransfer = false;
        /// <summary>
        /// Together with operationType, selects how OnCoAPResponseReceived and OnCoAPError treat
        /// each reply; some completions reset it to NONE.
        /// </summary>
        public Func_Type currentFunc = Func_Type.NONE;
        private Operation_Type operationType = Operation_Type.NONE;
        private string coAP = "coap://";
        private string wellKnown = "/.well-known/core";
        private string serverIP = string.Empty;
        /// <summary>
        /// CoAP message type for processCoAPRequest's GET and POST requests; nothing in this class
        /// assigns it, so it stays 0 unless set from outside.
        /// </summary>
        public byte requestType;
        public ArrayList dataList ;
        private string tempAsJSON = string.Empty;
        public string currentURL = string.Empty;
        private ushort observeMsgID = 0;
        private int serverPort = 5683; 
        private bool isIPV6 = false;
        public bool isblockExecuting = false;
        public bool isGetOperationExecuting = false;
        private string putURL = string.Empty;
        /// <summary>
        /// Bytes handed to the channel so far; HasDataToSend compares it with the payload length to
        /// decide whether another fragment follows.
        /// </summary>
        private int _totalBytesTransferred = 0;
        private DateTime trasferBlockDispatchTime;
        /// <summary>
        /// Block number of the fragment awaiting acknowledgement; the response handler increments
        /// it, and the next fragment's offset is this value times BLOCK_SIZE.
        /// </summary>
        public uint _blockSeqNo = 0;
        private string previousUnfinishedPath = string.Empty;
        private Dictionary<string, string> observeList = new Dictionary<string, string>();
        /// <summary>
        /// Latest observe request per URL; a new observe for the same URL replaces the entry.
        /// </summary>
        private Dictionary<String, CoAPRequest> observeRequest  = new Dictionary<string, CoAPRequest>();
        /// <summary>
        /// Set to 4 at each send and lowered by one for every retransmission event.
        /// </summary>
        private int retranCount = 0;
        public ArrayList dataBuffArry = new ArrayList();
        /// <summary>
        /// Block2 fragments that arrived in acknowledgements, keyed by block number; a repeated
        /// number keeps the first copy.
        /// </summary>
        public Dictionary<int, byte[]> dataBuffList = new Dictionary<int, byte[]>();
        public bool isUploadFinished = false;
        private int bytesToCopy;
        private string uriToCall = "";
        public int noPackets = 0;
        public string deviceLogStatus = string.Empty;
        private string FirmwareUpdateURL = "/SoftwareSettings/FirmwareUpdate?crc=";
        public CoAPPayload payload = null ;
        public Result_Type reslt = Result_Type.NULL;
        /// <summary>
        /// Static, so the token from the last request started by processCoAPRequest is shared by
        /// every instance.
        /// </summary>
        private static string _mToken = "";

        /// <summary>
        /// Stores the form that receives status updates; SetupClient still has to be called before
        /// any request can go out.
        /// </summary>
        public _1811coapWrapper(Veldario_Form_Template mainCls,string serIP,bool ip6)
        {
            mainClass = mainCls;
            serverIP = serIP;
            isIPV6 = ip6 ;
        }

        /// <summary>
        /// Creates a fresh channel and wires its four events to this object's handlers; must run
        /// before processCoAPRequest. Exceptions are rethrown to the caller.
        /// </summary>
        public void SetupClient( string serIP, int serPort, bool isIP6)
        {
            try
            {
                serverIP = serIP;
                serverPort = serPort;
                displayStatus(5, "Initializing Connection.Please wait.");
                _coapClient = new CoAPClientChannel();
                _coapClient.Initialize(serIP, serPort, isIP6);
                _coapClient.CoAPResponseReceived += new CoAPResponseReceivedHandler(OnCoAPResponseReceived);
                _coapClient.CoAPRequestReceived += new CoAPRequestReceivedHandler(OnCoAPRequestReceived);
                _coapClient.CoAPError += new CoAPErrorHandler(OnCoAPError);
                _coapClient.CoAPReTransmission += new CoAPRetransmissiondHandler(OnCoAPRetransmit);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies function, URL and operation type into shared fields, then starts one exchange:
        /// DOWNLOAD and DATE_TIME_SET send the buffer as Block1 PUT fragments, UPDATE_FIRMWARE does
        /// the same with a file's bytes, the four read operations send one GET, and LOG_STATUS_SET
        /// and RESTART send one POST. Other types send nothing. All exceptions are swallowed, so a
        /// missing file or null buffer leaves no trace for the caller.
        /// </summary>
        public void processCoAPRequest(_1811CoAPCommnSettingsParams coapParams)
        {
            try
            {
                this.currentFunc = coapParams.fucnType;
                this.currentURL = coapParams.URL;
                this.operationType = coapParams.operationType;
                switch (coapParams.operationType)
                {
                    case Operation_Type.DOWNLOAD:
                    case Operation_Type.DATE_TIME_SET:
                        if (chkCoAPClient())
                        {
                            blockTransfer = true;
                            ToServerInBlocks(currentURL, true,coapParams.buffer);
                        }
                        break;
                    case Operation_Type.UPLOAD:
                    case Operation_Type.LOG_FILE_GET:
                    case Operation_Type.LOG_STATUS_GET:
                    case Operation_Type.DATE_TIME_GET:
                        if (chkCoAPClient())
                        {
                            isGetOperationExecuting = true;
                            _mToken = getTokenVal();
                            // Code 1 is a CoAP GET; the fresh token is kept in the static _mToken.
                            SendRequest(coAP + serverIP + ":" + serverPort + this.currentURL, requestType, 1, _mToken, false, null);
                        }
                        break;
                    case Operation_Type.UPDATE_FIRMWARE :
                        if (chkCoAPClient())
                        {
                            blockTransfer = true;
                            TransferToServerInBlocks(currentURL, true,coapParams.fileName);
                        }
                        break;
                    case Operation_Type.LOG_STATUS_SET:
                    case Operation_Type.RESTART:
                        if (chkCoAPClient())
                        {
                            _mToken = getTokenVal();
                            // Code 2 is a CoAP POST, with no payload.
                            SendRequest(coAP + serverIP + ":" + serverPort + this.currentURL, requestType, 2, _mToken, false, null);
                        }
                        break;
                    default:

                        break;
                }
            }

            catch (System.Threading.ThreadAbortException) { }
            catch (Exception)
            {
            }
        }

        private bool chkCoAPClient()
        {
            try
            {
                if (this._coapClient != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Throws if no transfer has been started, because _dataToTransfer is then still null.
        /// </summary>
        private bool HasDataToSend()
        {
            return _totalBytesTransferred < _dataToTransfer.Length;
        }

        /// <summary>
        /// Sends one Block1 fragment as a confirmable PUT (type 0, code 3). With isStart true it
        /// loads the file and resets counters and target URI; later calls come from
        /// OnCoAPResponseReceived after _blockSeqNo is incremented, ignore _url and filename, and
        /// reuse uriToCall and _dataToTransfer. For a 1000-byte file blocks 0 to 2 carry 256 bytes
        /// and block 3 starts at offset 768 with 1000 - 768 = 232 bytes.
        /// </summary>
        private void TransferToServerInBlocks(String _url,bool isStart,string filename)
        {
            if (isStart)
            {
                this._dataToTransfer = File.ReadAllBytes(filename);
                _totalBytesTransferred = 0;
                isblockExecuting = true;
                uriToCall = coAP + serverIP + ":" + serverPort + _url;
                _blockSeqNo = 0;
                trasferBlockDispatchTime = System.DateTime.Now;
            }
            sendReq = new CoAPRequest(0, 3, _coapClient.GetNextMessageID());
            sendReq.SetURL(uriToCall);
            sendReq.AddTokenValue(getTokenVal());
            int bufferOffset = (int)(_blockSeqNo * BLOCK_SIZE);
            bytesToCopy = (bufferOffset + BLOCK_SIZE < _dataToTransfer.Length) ? BLOCK_SIZE : (_dataToTransfer.Length - bufferOffset);
            // Zero only for an empty file; then nothing is sent and no acknowledgement will drive
            // further calls.
            if (bytesToCopy != 0)
            {
                byte[] transferBytes = new byte[bytesToCopy];
                Array.Copy(_dataToTransfer, bufferOffset, transferBytes, 0, (int)bytesToCopy);
                // For the 1000-byte file, block 2 gives 512 + 256 = 768 < 1000, so true; block 3
                // gives 768 + 232 = 1000, so false.
                bool hasMoreBlocks = (_totalBytesTransferred + bytesToCopy < _dataToTransfer.Length);
                // Rounds up, so a 1000-byte file shows 4 packets, as 4 are sent.
                noPackets = (_dataToTransfer.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
                sendReq.Payload = new CoAPPayload(transferBytes);
                sendReq.SetBlockOption(27, new CoAPBlockOption(_blockSeqNo, hasMoreBlocks, BLOCK_SIZE_BYTES));
                int sequence = (int)_blockSeqNo + 1;
                if (noPackets == 0)
                {
                    noPackets = 1;
                }
                // Integer division happens before the conversion to decimal, so block 1 of 3 shows
                // 100 / 3 = 33.
                decimal percentage = (sequence * 100) / noPackets;

                if (sequence <= noPackets)
                {
                    int bt = (int)percentage;
                    displayStatus(bt, " Sending packets to " + serverIP.ToString() + "( " + sequence + " / " + noPackets + " )");
                }
                // The same count is kept in retranCount so OnCoAPRetransmit can count down from
                // it.
                retranCount = sendReq.RetransmissionCount = 4;
                _coapClient.Send(sendReq);
                // Counted after the hand-off to the channel, so HasDataToSend reflects bytes sent,
                // not bytes acknowledged.
                _totalBytesTransferred += bytesToCopy;
            }
        }
        
        /// <summary>
        /// Same Block1 fragment logic as TransferToServerInBlocks but starting from an in-memory
        /// buffer; only the first fragment goes out here, because the response handler continues
        /// every transfer through TransferToServerInBlocks with the shared buffer and URI. There is
        /// no zero-length guard: an empty buffer sends one empty block marked as last, counted as
        /// one packet.
        /// </summary>
        private void ToServerInBlocks(String _url, bool isStart, byte[] buffer)
        {
            
            if (isStart)
            {
                this._dataToTransfer = buffer;
                _totalBytesTransferred = 0;
                 isblockExecuting = true;
                 uriToCall = coAP +serverIP+":"+serverPort+_url;
                _blockSeqNo = 0;
                trasferBlockDispatchTime = System.DateTime.Now;
            }
            sendReq = new CoAPRequest(0, 3,_coapClient.GetNextMessageID());
            sendReq.SetURL(uriToCall);
            sendReq.AddTokenValue(getTokenVal());
            int bufferOffset = (int)(_blockSeqNo * BLOCK_SIZE);
            bytesToCopy = (bufferOffset + BLOCK_SIZE < _dataToTransfer.Length) ? BLOCK_SIZE : (_dataToTransfer.Length - bufferOffset);
            byte[] transferBytes = new byte[bytesToCopy];
            Array.Copy(_dataToTransfer, bufferOffset, transferBytes, 0, (int)bytesToCopy);
            bool hasMoreBlocks = (_totalBytesTransferred + bytesToCopy < _dataToTransfer.Length);
            if (_dataToTransfer.Length > BLOCK_SIZE)
            {
                noPackets = (_dataToTransfer.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
            }
            else
            {
                noPackets = 1;
            }

            sendReq.Payload = new CoAPPayload(transferBytes);
            sendReq.SetBlockOption(27, new CoAPBlockOption(_blockSeqNo, hasMoreBlocks, BLOCK_SIZE_BYTES));
            int percentage = (int)(((_blockSeqNo + 1) / noPackets) * 100);
            displayStatus(percentage, "Sending Packets to " + serverIP.ToString());
    
            sendReq.Timeout = 5 ;
            retranCount = sendReq.RetransmissionCount = 4;
            _coapClient.Send(sendReq);
            _totalBytesTransferred += bytesToCopy;

        }

        /// <summary>
        /// Resets the function and block-transfer flags; operationType, the buffer and the byte
        /// counter stay as they are until the next transfer starts.
        /// </summary>
        public void terminateProcess()
        {
            this.currentFunc = Func_Type.NONE;
            this.isblockExecuting = false;
            this.blockTransfer = false;
            this._blockSeqNo = 0;
            this.isGetOperationExecuting = false;
        }

        /// <summary>
        /// Six-digit local time such as 142530; two calls within the same second yield the same
        /// token.
        /// </summary>
        private string getTokenVal()
        {
            return System.DateTime.Now.ToString("HHmmss");
        }

        /// <summary>
        /// Builds a request with the given message type and code, sets its token, optional observe
        /// option and UTF-8 payload, and sends it. Exceptions from building or sending are caught
        /// and kept only in a local, so the caller never sees a failure.
        /// </summary>
        public void SendRequest(string urlToCall, byte reqType, byte msgCode, string mToken, bool isObserve, string payLoad)
        {

            ushort _mId;
            Exception excp;
            try
            {
                _mId = this._coapClient.GetNextMessageID();
                sendReq = new CoAPRequest(reqType, msgCode,_mId);
                if (!isObserve)
                    sendReq.SetURL(urlToCall);
                
                tempAsJSON = string.Empty;
                sendReq.Token = new CoAPToken(mToken);
                sendReq.AddTokenValue(getTokenVal());

                // Option 6 is CoAP Observe; the request is remembered per URL, replacing an older
                // one for the same URL.
                if (isObserve)
                {
                    sendReq.AddOption(6, null);
                    sendReq.SetURL(urlToCall, false);
                    if (!observeRequest.ContainsKey(urlToCall))
                    {
                        observeRequest.Add(urlToCall, sendReq);
                    }
                    else
                    {
                        observeRequest[urlToCall] = sendReq;
                    }
                }
                if (payLoad != null)
                    sendReq.Payload = new CoAPPayload(AbstractByteUtils.StringToByteUTF8(payLoad));
                retranCount = 4;
                sendReq.Timeout = 5;
                sendReq.RetransmissionCount = 4;
                displayStatus(20, "Sending CoAP request to the device. Please wait...");
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                excp = ex;
            }
            // Sending sits in its own try so it runs even after building threw; sendReq then holds
            // whatever was assigned to it last.
            try
            {
                _coapClient.Send(sendReq);
            }
            catch (Exception ex)
            {
                excp = ex;
            }

        }

        /// <summary>
        /// Files a Block2 fragment under its block number, keeping the first copy of a repeated
        /// number, and marks the download finished when the fragment lacks the more-flag; it does
        /// not request the next fragment.
        /// </summary>
        private void readBlocksFromServer(bool hasMoreBlocks, int seqNumber, byte[] dataBuffer)
        {

            if (!dataBuffList.ContainsKey(seqNumber))
            {
                dataBuffList.Add(seqNumber, dataBuffer);
            }
            this.isUploadFinished = !hasMoreBlocks;
        }

        /// <summary>
        /// Status updates from channel threads are queued to the form with BeginInvoke and do not
        /// wait; any exception is swallowed.
        /// </summary>
        public void displayStatus(int val, String status)
        {
            try
            {
                if (mainClass.InvokeRequired)
                {
                    mainClass.BeginInvoke( mainClass.statusFunc, val, status);
                }
                else
                    mainClass.statusFunc(val, status);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Uses Invoke, so a caller on another thread waits until the form has shown the message;
        /// exceptions are not caught here.
        /// </summary>
        public void showStatusMessage(String message)
        {
            if (mainClass.InvokeRequired)
            { 
                 mainClass.Invoke((MethodInvoker)
                delegate { mainClass.showStatusMessage(message); });
            
            }
            else
            mainClass.showStatusMessage(message);

        }

        /// <summary>
        /// Marshals only while the form still has a live handle; otherwise it calls updateUI
        /// directly on the current thread.
        /// </summary>
        public void updateUI(bool isFinished)
        {
            if (mainClass.InvokeRequired && (!mainClass.IsDisposed) && mainClass.IsHandleCreated)
            {
                mainClass.Invoke((MethodInvoker)
               delegate { mainClass.updateUI(isFinished); });
            }
            else
                mainClass.updateUI(isFinished);
          

        }

        /// <summary>
        /// Dispatches every reply. An acknowledgement (type 2) first runs the operation-specific
        /// step, then advances a Block1 upload and files any Block2 fragment; a confirmable message
        /// (type 0) is answered with an empty acknowledgement. After the switch, any response with
        /// code 69 is read as data and a Block2 download is continued by requesting the next
        /// fragment. Exceptions are rethrown to whatever raised the event.
        /// </summary>
        private void OnCoAPResponseReceived(CoAPResponse coapResp)
        {
            try
            {
                switch (coapResp.MessageType.Value)
                {
                    case 2:
                        // Option 27 is Block1, the acknowledged upload fragment; option 23 is
                        // Block2, a downloaded fragment; either may be null.
                        CoAPBlockOption blockRes = coapResp.GetBlockOption(27);
                        CoAPBlockOption blockResBlock2 = coapResp.GetBlockOption(23);
                        
                        if (currentFunc == Func_Type.PING)
                        {
                            displayStatus(100, "Remote Server " + serverIP.ToString() + " responds to COAP");
                        }
                        else if (operationType == Operation_Type.RESTART)
                        {
                            this.currentFunc = Func_Type.NONE;
                            updateUI(true);
                            
                        }
                        else if (operationType == Operation_Type.LOG_STATUS_SET)
                        {
                            this.displayStatus(100, "Log Status set successfully.");
                            this.currentFunc = Func_Type.NONE;
                            // This and the following breaks leave the switch, skipping the Block1
                            // and Block2 steps below, though the code-69 check after the switch
                            // still runs.
                            break;
                        }
                        else if (operationType == Operation_Type.LOG_STATUS_GET)
                        {
                            this.displayStatus(100, "Status retrieved successfully.");
                            this.currentFunc = Func_Type.NONE;
                            break;
                        }
                        else if (operationType == Operation_Type.DATE_TIME_SET)
                        {
                            this.currentFunc = Func_Type.NONE;
                            showStatusMessage("Time / Time Zone set successfully.") ;
                            updateUI(true);
                            // Breaking here also skips the Block1 advance, so a DATE_TIME_SET
                            // transfer ends after its first acknowledged block.
                            break;
                        }
                        else if (operationType == Operation_Type.LOG_FILE_GET)
                        { 
                            if (coapResp.Code.Value.ToString().Equals("130"))
                            {
                                isGetOperationExecuting = false;
                                displayStatus(100, "No log file retrieved.");
                                this.currentFunc = Func_Type.NONE;
                                _blockSeqNo = 0;
                                break;
                            }
                        }
                        else if (this.currentFunc == Func_Type.UPDATE_CRC)
                        {
                            // Reply to the CRC request sent when a firmware upload ends; its text
                            // is shown, and a text containing 'Failed' marks failure.
                            if (coapResp.Payload != null)
                            {
                                displayStatus(100,coapResp.Payload.ToString());
                                if (coapResp.Payload.ToString().Contains("Failed"))
                                    updateUI(false);
                                else
                                    updateUI(true);
                            }
                            else
                            {
                                displayStatus(100, "Firmware Update Failed");
                                updateUI(false);
                            }
                        }
                        // Advances only when the acknowledgement's block number equals the block
                        // just sent.
                        if (blockRes != null && (this._blockSeqNo == blockRes.SequenceNumber))
                        {
                            this._blockSeqNo++;
                            
                            // Continues through TransferToServerInBlocks for both file and buffer
                            // uploads; with isStart false it uses the stored buffer and URI.
                            if (HasDataToSend())
                            {
                                tempAsJSON = coapResp.ID.ToString();
                                 
                               TransferToServerInBlocks(this.currentURL, false, String.Empty);
                            }
                            else
                            {
                                blockTransfer = false;
                                this._blockSeqNo = 0;
                                isblockExecuting = false;
                                // Completion handling applies only when the caller's function was
                                // PUT.
                                if (this.currentFunc == Func_Type.PUT)
                                {
                                  
                                    if (operationType == Operation_Type.DOWNLOAD)
                                    {
                                        this.reslt = Result_Type.SUCCESS;
                                        displayStatus(100, "File download success .");
                                    }
                                    if (operationType == Operation_Type.UPDATE_FIRMWARE)
                                    {
                                        // Switching to UPDATE_CRC routes the device's answer to
                                        // the CRC branch above.
                                        this.currentFunc = Func_Type.UPDATE_CRC;
                                        // Confirmable POST carrying the CRC-16 of the whole file
                                        // and its length as query values, e.g. crc=4660&len=1000.
                                        CoAPRequest coapReq = new CoAPRequest(0, 2, _coapClient.GetNextMessageID());
                                        ushort crc = 0;
                                        crc = GlobalData.Crc16.crc16_data(this._dataToTransfer,crc);
                                        string updateFirmware = coAP + serverIP + ":" + serverPort + FirmwareUpdateURL + crc + "&len=" + _dataToTransfer.Length;
                                        coapReq.SetURL(updateFirmware);
                                        coapReq.Timeout = 5;
                                        coapReq.RetransmissionCount = 4;
                                        _coapClient.Send(coapReq);
                                    }
                                }
                            }
                        }

                        if (blockResBlock2 != null)
                        {
                            // Fragments arriving in acknowledgements are filed here and also
                            // appended as text in the code-69 step below.
                            readBlocksFromServer(blockResBlock2.HasMoreBlocks, (int)blockResBlock2.SequenceNumber, (byte[])coapResp.Payload.Value);

                        }

                        break;

                    // A confirmable response or notification must be acknowledged, or the device
                    // keeps retransmitting it; the empty ACK echoes its ID, token and sender.
                    case 0 :
                        CoAPResponse coapresp1 = new CoAPResponse(2, 0, coapResp.ID.Value);
                        string _url = coAP + this.currentURL;
                        coapresp1.Token = coapResp.Token;
                        coapresp1.RemoteSender = coapResp.RemoteSender;
                        _coapClient.Send(coapresp1);
                        break;
                }

                // 69 is 2.05 Content in CoAP's class*32+detail code encoding (2*32+5).
                if (coapResp.Code.Value == 69)
                {
                    CoAPBlockOption blockResBlock2 = coapResp.GetBlockOption(23);
                    if (blockResBlock2 == null)
                    {
                        // Without Block2 the payload is complete, so it replaces any earlier text.
                        this.tempAsJSON = AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value);

                        if (operationType == Operation_Type.LOG_STATUS_GET )
                        {
                            displayStatus(100, "Log status read successfully.");
                            // The first payload byte as a decimal string, e.g. byte 1 gives "1".
                            deviceLogStatus = coapResp.Payload.Value[0].ToString();
                            isGetOperationExecuting = false;
                        }
                        else if ( operationType == Operation_Type.LOG_FILE_GET)
                        {
                            isGetOperationExecuting = false;
                        }
                         else if (currentFunc == Func_Type.GET)
                        {
                            // Branch order matters: a DATE_TIME_GET run with currentFunc GET stops
                            // here and its payload is not kept.
                            isGetOperationExecuting = false;
                        }
                         else if (operationType == Operation_Type.DATE_TIME_GET)
                         {
                             payload = coapResp.Payload ;
                             isGetOperationExecuting = false;
                             showStatusMessage("Time / Time Zone read successfully.");
                             updateUI(true);
                         }
                    }
                    if (blockResBlock2 != null)
                    {
                        // Fragments accumulate as text; tempAsJSON is cleared only in SendRequest,
                        // when the first GET goes out.
                        tempAsJSON += AbstractByteUtils.ByteToStringUTF8(coapResp.Payload.Value);

                        if (blockResBlock2.HasMoreBlocks)
                        {
                            int percentage = 0;
                            if ((operationType == Operation_Type.LOG_FILE_GET))
                            {
                                displayStatus(0, "Retrieving next Log file fragment.");
                            }
                            // Requests the next Block2 fragment at the device's size exponent,
                            // with a new message ID and the response's token.
                            CoAPBlockOption blockOption = new CoAPBlockOption((blockResBlock2.SequenceNumber = blockResBlock2.SequenceNumber + 1), false, (blockResBlock2.SizeExponent));
                            string _url = coAP + serverIP + ":" + serverPort + this.currentURL;
                            CoAPRequest nreq = new CoAPRequest(0, 1, _coapClient.GetNextMessageID());
                            nreq.SetURL(_url);
                            nreq.SetBlockOption(23, blockOption);
                            nreq.Token = coapResp.Token;
                            nreq.Timeout = 5;
                            nreq.RetransmissionCount = 4;
                            this._coapClient.Send(nreq);

                            if ((operationType == Operation_Type.LOG_FILE_GET))
                            {
                                displayStatus(percentage + 50, "Retrieving Log file.");
                            }
                        }
                        else
                        {
                            if (operationType == Operation_Type.UPLOAD )
                                displayStatus(100, "File successfully uploaded.");
                            else if ( operationType == Operation_Type.LOG_FILE_GET)
                                displayStatus(100, "Log file successfully retrieved.");
                            // Last fragment: the text in tempAsJSON is now complete, so the result
                            // and UI are updated and the block counter reset.
                            this.reslt = Result_Type.SUCCESS;
                            isGetOperationExecuting = false;
                            updateUI(true);
                            this._blockSeqNo = 0 ;
                        }
                    }

                }
                else
                    if (this.currentFunc == Func_Type.PUT)
                    {
                        // Replies with other codes count only for PUT, where this code is reported
                        // as a successful download.
                        if (coapResp.Code.Value == 161)
                        {
                            this.reslt = Result_Type.SUCCESS;
                            displayStatus(100, "File successfully downloaded at the URL : " + currentURL);
                        }
                     }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only an UndeliveredException of that exact type, matched with GetType, fails the running
        /// operation: it sets FAILURE, clears the busy flag of the operation's group, shows a
        /// message and calls updateUI(false). Any other error only shows its message.
        /// </summary>
        private void OnCoAPError(Exception e, AbstractCoAPMessage associatedMsg)
        {
            if (e.GetType() == typeof(Veldario.Libs.CoAP.Exceptions.UndeliveredException))
            {
                CoAPRequest undeliveredReq = (CoAPRequest)associatedMsg;
                if (this.currentFunc != Func_Type.NONE)
                {
                    reslt = Result_Type.FAILURE ;
                    if (this.operationType == Operation_Type.DOWNLOAD || this.operationType == Operation_Type.DATE_TIME_SET )
                    {
                        isblockExecuting = false ;
                        displayStatus(0, "Failed to perform the current operation.");
                    }
                    else if (this.operationType == Operation_Type.LOG_FILE_GET ||
                        this.operationType == Operation_Type.UPLOAD ||
                        this.operationType == Operation_Type.LOG_STATUS_GET ||
                        this.operationType == Operation_Type.DATE_TIME_GET)
                    {
                        isGetOperationExecuting = false;
                        displayStatus(0, "Failed to perform the current operation.");
                    }
                    else if(this.operationType == Operation_Type.LOG_STATUS_SET)
                    {
                        displayStatus(0, "Failed to set log status.");
                    }
                    else if (this.operationType == Operation_Type.UPDATE_FIRMWARE)
                    {
                        displayStatus(0, "Failed to perform 'Update Firmware' operation.");
                    }

                    if (this.operationType == Operation_Type.DATE_TIME_SET)
                    {
                        // For DATE_TIME_SET this message replaces the generic one shown above.
                        displayStatus(0, "Failed to set Time / Time zone .");
                    }
                    
                        updateUI(false);
                }
            }
            else
            {
                displayStatus(0, e.Message);
            }
        }

        /// <summary>
        /// retranCount is reset to 4 at every send, so it counts retransmissions of the latest
        /// request only.
        /// </summary>
        private void OnCoAPRetransmit(AbstractCoAPMessage associatedMsg)
        {
            retranCount--;
            String AssociatedMessageString = "ReTransmitting to " + serverIP.ToString();
        }


        /// <summary>
        /// Requests initiated by the device are received but ignored.
        /// </summary>
        private void OnCoAPRequestReceived(CoAPRequest coapReq)
        {
        }
    }
}
