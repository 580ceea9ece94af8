/*
 * Drives a GSM modem over a serial port with text AT commands to send SMS, either to one number or
 * to a group. Each step writes a command, then calls a polling wait that reads the port until an
 * expected reply such as "OK", "> " or "+CMGW" appears or a number of seconds passes, pumping the
 * UI message queue while it waits. The waits turn "+CMS ERROR"/"+CME ERROR" codes into text in the
 * shared static Variable.RALBETOSendFailReason, which the group send copies per recipient. The
 * port must be configured through ConfigPort or the parameterised constructor and opened through
 * Open or TestPort before sending, and the IsOpen flag records what Open and Close last did.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
namespace EasyConnect.Communication.RALBETOModule
{
    public class RALBETOHelper
    {
        #region Properties

        /// <summary>
        /// One port object is reused for every command, and replies are read by polling with
        /// ReadExisting rather than through the DataReceived handler.
        /// </summary>
        SerialPort RALBETOPort;
        /// <summary>
        /// Set only by Open and cleared only by Close, which both check it instead of the port's
        /// own state, so a port opened or closed any other way is not reflected here.
        /// </summary>
        public bool IsOpen;

        #endregion Properties

        #region Event Handling

        public delegate void SendingEventHandler(bool Done);
        public event SendingEventHandler Sending;
        #endregion Event Handling


        #region User Function

        /// <summary>
        /// Creates the port with default settings and attaches the receive handler; ConfigPort must
        /// be called before the port is used.
        /// </summary>
        public RALBETOHelper()
        {
            RALBETOPort = new SerialPort();
            RALBETOPort.DataReceived += new SerialDataReceivedEventHandler(RALBETOPort_DataReceived);

        }

        /// <summary>
        /// Closes first, because some settings such as PortName cannot change on an open port, then
        /// applies the settings with Open as the last step. BaurdRate is a decimal string such as
        /// "9600". Any exception from parsing, a setting or opening is swallowed, leaving the port
        /// closed with only the settings made before the failure applied.
        /// </summary>
        public void ConfigPort(String strPort, string BaurdRate, Parity ParityBit, StopBits StopBit, int DataBits)
        {
            try
            {
                Close();
              
                RALBETOPort.PortName = strPort;
                RALBETOPort.BaudRate = Int32.Parse(BaurdRate);
                RALBETOPort.Parity = ParityBit;
                RALBETOPort.DataBits = DataBits;
                RALBETOPort.StopBits = StopBit;
                // RTS/CTS flow control with DTR raised; the 500 ms limits apply to the port's
                // blocking Read and Write calls.
                RALBETOPort.Handshake = System.IO.Ports.Handshake.RequestToSend;
                RALBETOPort.DtrEnable = true;
                RALBETOPort.RtsEnable = true;
                RALBETOPort.ReadTimeout = 500;
                RALBETOPort.WriteTimeout = 500;
                // NewLine ends the commands built with RALBETOPort.NewLine below; on Windows it is
                // "\r\n".
                RALBETOPort.NewLine = System.Environment.NewLine;
                Open();
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the same settings as ConfigPort but does not open the port. An exception, for
        /// example from a non-numeric BaurdRate, is swallowed and ends setup early, so the later
        /// settings and the DataReceived attachment are skipped.
        /// </summary>
        public RALBETOHelper(String strPort, string BaurdRate, Parity ParityBit, StopBits StopBit, int DataBits)
        {
            try
            {
                RALBETOPort = new SerialPort();
                RALBETOPort.PortName = strPort;
                RALBETOPort.BaudRate = Int32.Parse(BaurdRate);
                RALBETOPort.Parity = ParityBit;
                RALBETOPort.DataBits = DataBits;
                RALBETOPort.StopBits = StopBit;
                RALBETOPort.Handshake = System.IO.Ports.Handshake.RequestToSend;
                RALBETOPort.DtrEnable = true;
                RALBETOPort.RtsEnable = true;
                RALBETOPort.ReadTimeout = 500;
                RALBETOPort.WriteTimeout = 500;
                RALBETOPort.NewLine = System.Environment.NewLine;
                RALBETOPort.DataReceived += new SerialDataReceivedEventHandler(RALBETOPort_DataReceived);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The handler has no body, so incoming data stays in the driver buffer for the
        /// ReadExisting polls below.
        /// </summary>
        void RALBETOPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }





        /// <summary>
        /// Polls the port until the buffered text contains PatternToVerify or Timeout seconds pass.
        /// The ReadTimeout/WriteTimeout set on the port do not apply to this loop. Any "+CMS
        /// ERROR:"/"+CME ERROR:" code seen along the way is stored in Variable.RALBETOSendFailReason
        /// for callers to read.
        /// </summary>
        bool VerifyACKFromModem(string PatternToVerify, int Timeout)
        {
            // Start time for the Timeout check, which compares elapsed wall-clock seconds against
            // Timeout.
            DateTime FirstTime = DateTime.Now;
            string result = "";
            StringBuilder sb = new StringBuilder();
            int j = 0;
            string res = "";
            string sErrCodeStr = "";
            int sErrCode = 0;
            while (true)
            {

                
                // ReadExisting returns what has arrived so far without blocking, often an empty
                // string.
                result = RALBETOPort.ReadExisting();
                

              
                
                // res keeps the latest non-empty chunk, so the error checks still see the last
                // reply piece on passes where nothing new arrived, while sb collects everything
                // read, with NUL characters removed, for the pattern match.
                if (result != null && result.Length > 0)
                    res = result;
                sb.Append(result.Replace("\0", ""));
                if (res.Contains("+CMS ERROR:"))
                {
                    try
                    {
                        // The three characters after "ERROR: " are the code: for "+CMS ERROR:
                        // 500", IndexOf("ERROR:") is 5, plus 7 gives 12, and Substring(12, 3)
                        // yields "500". A parse or range failure is ignored and the previous
                        // reason stays.
                        sErrCodeStr = res.Substring((result.IndexOf("ERROR:")) + 7, 3);
                        sErrCode = Int32.Parse(sErrCodeStr);
                        Variable.RALBETOSendFailReason = GetCMSErrorCode(sErrCode);
                    }
                    catch
                    { }

                }
                else if (res.Contains("+CME ERROR:"))
                {
                    try
                    {
                        sErrCodeStr = res.Substring((result.IndexOf("ERROR:")) + 7, 3);
                        sErrCode = Int32.Parse(sErrCodeStr);
                        Variable.RALBETOSendFailReason = GetCMEErrorCode(sErrCode);
                    }
                    catch
                    { }

                }
                // The pattern is searched in all text read since the call began, so it can span
                // chunks; an error reply does not end the loop, it only records the reason until
                // the pattern or the timeout arrives.
                if (sb.ToString().Contains(PatternToVerify))
                {

                    return true;
                }


                // With Timeout 6 the call gives up once more than six seconds have passed, shows
                // the failure text with the last chunk and the stored reason, and returns false.
                if ((DateTime.Now.Subtract(FirstTime).TotalSeconds > Timeout))

                {
                    MessageBox.Show(Resource.sendingfailed + " " + res+Variable.RALBETOSendFailReason);
                    return false;
                }

                // j is never changed, so every pass sleeps 10 ms and runs Application.DoEvents,
                // which lets the UI process its messages while the loop waits.
                if (j % 10 == 0)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Linear search of the pair table, where [1] holds the code as text and [0] its
        /// description; the int is compared through ToString, so 5 matches "5" but not "005".
        /// </summary>
        private string GetCMSErrorCode(int ErrCode)
        {
            for (int i=0;i<ErrorCode.CMSErrorCodes.Length;i++)
            {
                if (ErrorCode.CMSErrorCodes[i][1] == ErrCode.ToString())
                {
                    return ErrorCode.CMSErrorCodes[i][0];
                }
            }
            return "Un Known Error Code";
        }

        /// <summary>
        /// Same lookup over the CME table; a code with no match yields the fixed unknown-code text.
        /// </summary>
        private string GetCMEErrorCode(int ErrCode)
        {
            for (int i = 0; i < ErrorCode.CMEErrorCodes.Length; i++)
            {
                if (ErrorCode.CMEErrorCodes[i][1] == ErrCode.ToString())
                {
                    return ErrorCode.CMEErrorCodes[i][0];
                }
            }
            return "Un Known Error Code";
        }

        private string GetErrorMessage(string ErrorCode)
        {
            return "";
        }

        /// <summary>
        /// Works like VerifyACKFromModem but also takes the storage index the modem reports and
        /// returns it through Result. It returns true only once the pattern, a colon and a later
        /// carriage return have all arrived, and it shows no timeout message of its own.
        /// </summary>
        bool VerifyACKnMsgIndexFromModem(string PatternToVerify, ref string Result,  int TimeOut)
        {
            string sErrCodeStr = "";
            int sErrCode = 0;
            string res = "";
            DateTime FirstTime = DateTime.Now;
            string strbuf = "";
            StringBuilder sb = new StringBuilder();
            int j = 0;
            while (true)
            {

               
                strbuf = RALBETOPort.ReadExisting();
                

                
                
                    if (strbuf != null && strbuf.Length > 0)
                        res = strbuf;
                    sb.Append(strbuf.Replace("\0", ""));
                    
                    if (res.Contains("+CMS ERROR:"))
                    {
                        try
                        {
                            sErrCodeStr = res.Substring((strbuf.IndexOf("ERROR:")) + 7, 3);
                            sErrCode = Int32.Parse(sErrCodeStr);
                            Variable.RALBETOSendFailReason = GetCMSErrorCode(sErrCode);
                        }
                        catch
                        { }

                    }
                    else if (res.Contains("+CME ERROR:"))
                    {
                        try
                        {
                            sErrCodeStr = res.Substring((strbuf.IndexOf("ERROR:")) + 7, 3);
                            sErrCode = Int32.Parse(sErrCodeStr);
                            Variable.RALBETOSendFailReason = GetCMEErrorCode(sErrCode);
                        }
                        catch
                        { }
                    }
                if (sb.ToString().Contains(PatternToVerify))
                {
                    // For the 322 reply this shows the memory-full message, issues AT+CMGD for
                    // indices 1 through 20, each with its own six-second wait, and returns false
                    // so the caller treats the store as failed.
                    if (sb.ToString().Contains("+CMS ERROR: 322"))
                    {
                        MessageBox.Show(Resource.simmemoryfull);
                        for (int i = 1; i <= 20; i++)
                        {
                            DeleteMsgFromMemory(i.ToString());
                        }
                        return false;
                    }
                    // Example: buffered "\r\n+CMGW: 3\r\n\r\nOK\r\n" becomes
                    // "\r\n+CMGW:3\r\n\r\nOK\r\n" without spaces, the text after the last colon is
                    // "3\r\n\r\nOK\r\n", and cutting at the first "\r" leaves "3". With no "\r"
                    // yet, the loop goes on reading.
                    if (sb.ToString().Contains(":"))
                    {
                        Result = sb.ToString();
                        Result = Result.Replace(" ", "");
                        Result = Result.Substring(Result.LastIndexOf(":") + 1);
                        if (Result.Contains("\r"))
                        {
                            Result = Result.Substring(0, Result.IndexOf("\r"));
                            return true;
                        }
                    }
                }
                
               
                // On timeout the 322 case is handled the same way as above; otherwise false is
                // returned with no message.
                if ((DateTime.Now.Subtract(FirstTime).TotalSeconds > TimeOut))

                {
                    if (sb.ToString().Contains("+CMS ERROR: 322"))
                    {
                        MessageBox.Show(Resource.simmemoryfull);
                        for (int i = 1; i <= 20; i++)
                        {
                            DeleteMsgFromMemory(i.ToString());
                        }
                        return false;
                    }
                    return false; 
                }

                if (j % 10 == 0)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Sends a bare AT and waits up to six seconds for OK. An exception from Write, such as on
        /// a closed port, shows the connection message and returns false.
        /// </summary>
        public bool CheckModemReady()
        {
            try
            {
                RALBETOPort.Write("AT\r\n");
                return VerifyACKFromModem("OK", 6);
            }
            catch (Exception)
            {
                MessageBox.Show(Resource.pleasecheckthemodemconnection);
                return false;
            }
        }


        /// <summary>
        /// Deletes the stored message at Index with AT+CMGD. A failure only shows a message; the
        /// caller gets no result.
        /// </summary>
        private void DeleteMsgFromMemory(string Index)
        {
            try
            {
                RALBETOPort.Write("AT+CMGD=" + Index + RALBETOPort.NewLine);
                Thread.Sleep(10);
                if (VerifyACKFromModem("OK", 6) == false)
                {
                    MessageBox.Show(Resource.deletemsgfrmmemoryfailedindex + Index);
                }
            }
            catch (Exception xx)
            {
                MessageBox.Show(Resource.exceptioncaughtindeletemsgfrmmemory + " " + xx.Message);
            }

        }


        /// <summary>
        /// Sends one text-mode SMS: AT, AT+CMGF=1, AT+CMGS with the number, then the body ended by
        /// Ctrl-Z (char 26), each step waiting up to six seconds. Result becomes "Sent" on success
        /// and "Pending" when a step after the first fails; a first-step failure leaves Result as
        /// passed in.
        /// </summary>
        public bool SendRALBETO(string CellNumber, string RALBETOMessage, ref String Result, bool showMessage)
        {
            try
            {
                if (IsSimInserted())
                {
                    StringBuilder sb = new StringBuilder();

                    // The text is cut to 160 characters, the single-SMS limit for the 7-bit
                    // alphabet, so a 200-character message sends only its first 160.
                    if (RALBETOMessage.Length > 160)
                        RALBETOMessage = RALBETOMessage.Substring(0, 160);

                    RALBETOPort.Write("AT" + RALBETOPort.NewLine);
                    if (VerifyACKFromModem("OK", 6) == false)
                    {
                        if (showMessage)
                        {
                            MessageBox.Show(Resource.sendsinglesmsfailedstep1atfailed);
                        }
                        return false;
                    }

                    RALBETOPort.Write("AT+CMGF=1" + RALBETOPort.NewLine);
                    if (VerifyACKFromModem("OK", 6) == false)
                    {
                        Result = "Pending";
                        if (showMessage)
                        {
                            MessageBox.Show(Resource.sendsinglesmsfailed + " " + CellNumber + " " + Resource.step2atcmgf1failed);
                        }
                        return false;
                    }

                    // The number is appended after a fixed "+91", so callers pass digits without a
                    // country code.
                    RALBETOPort.Write("AT+CMGS=\"+91" + CellNumber + "\"" + RALBETOPort.NewLine);
                    // The modem answers AT+CMGS with a "> " prompt before it accepts the body.
                    if (VerifyACKFromModem("> ", 6) == false)
                    {
                        Result = "Pending";
                        if (showMessage)
                        {
                            MessageBox.Show(Resource.sendsinglesmsfailed + " " + CellNumber + " " + Resource.atcmgsfailed);
                        }
                        return false;
                    }

                    RALBETOPort.Write(RALBETOMessage + (char)26);
                    if (VerifyACKFromModem("OK", 6) == false)
                    {
                        Result = "Pending";
                        if (showMessage)
                        {
                            MessageBox.Show(Resource.sendsms + " " + CellNumber + " " + Resource.msgfailedaftermessagebody);
                        }
                        return false;
                    }
                    Thread.Sleep(50);
                    Result = "Sent";
                    return true;
                }
                else
                {
                    MessageBox.Show(Resource.simnotinserted);
                    return false;
                }
            }
            catch (Exception xx)
            {

                MessageBox.Show(Resource.sendsmsexception + xx.Message);
                return false;
            }
        }


        /// <summary>
        /// Queries the service centre address and reads only what is already buffered, without
        /// waiting for the reply. Only a buffered "CMS ERROR: 310" returns false; an empty or
        /// unrelated buffer counts as a SIM being present. On a closed port Write throws to the
        /// caller.
        /// </summary>
        public bool IsSimInserted()
        {
            RALBETOPort.Write("at+csca?" + RALBETOPort.NewLine);
            String Result = RALBETOPort.ReadExisting();
            if (Result.Contains("CMS ERROR: 310"))
            {
                MessageBox.Show(Resource.simnotinserted);
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// Stores the message once on the modem and sends that stored copy to each number, writing
        /// "Sent" or "Failed" and a reason per number into the two ref arrays, which are indexed by
        /// recipient position. An empty CellNumbers or an empty message returns true without
        /// sending or touching the arrays.
        /// </summary>
        public bool SendGroupRALBETO(string[] CellNumbers, string RALBETOMessage, ref string[] RALBETOSendStatus,ref string[] ralbetoFailReason)
        {
            try
            {
                // Cleared so that a reason from an earlier send is not carried into this one.
                Variable.RALBETOSendFailReason = "";
                // TestPort(false) opens the port if needed and leaves it open for the commands
                // below.
                if (TestPort(false))
                {
                    if (IsSimInserted())
                    {
                        if (CellNumbers.Length == 0)
                        {
                            return true;
                        }
                        if (RALBETOMessage.Length == 0)
                        {
                            return true;
                        }
                        if (RALBETOMessage.Length > 160)
                            RALBETOMessage = RALBETOMessage.Substring(0, 160);

                        RALBETOPort.Write("AT" + RALBETOPort.NewLine);
                        if (VerifyACKFromModem("OK", 6) == false)
                        {
                            MessageBox.Show(Resource.sendsmsfailedstep1atfailed);
                            return false;
                        }
                        RALBETOPort.Write("AT+CMGF=1" + RALBETOPort.NewLine);
                        // AT+CMEE=1 makes the modem report numeric +CME ERROR codes, which the
                        // wait loops translate. Both commands are written before one wait, so an
                        // OK from either reply ends it.
                        RALBETOPort.Write("AT+CMEE=1" + RALBETOPort.NewLine);   //Fot Error Reporting From Mobile Device
                        if (VerifyACKFromModem("OK", 6) == false)
                        {
                            MessageBox.Show(Resource.sendsmsfailedstep2atcmgffailed);
                            return false;
                        }




                        string Res = "";
                        string indx = "";
                        Thread.Sleep(100);
                        // AT+CMGW stores the message in modem memory with the first number as its
                        // address; the body follows after a fixed 200 ms pause rather than after
                        // waiting for the "> " prompt.
                        RALBETOPort.Write("AT+CMGW=\"+91" + CellNumbers[0] + "\"" + RALBETOPort.NewLine);
                        Thread.Sleep(200);
                        RALBETOPort.Write(RALBETOMessage + (char)26);
                        // Waits for "+CMGW" and takes from the reply the storage index the modem
                        // assigned.
                        if (VerifyACKnMsgIndexFromModem("+CMGW", ref Res, 6) == false)
                        {
                            MessageBox.Show(Resource.sendsmsfailedstep3atcmgwfailed);
                            // When the store step fails, every recipient is marked Failed with the
                            // same reason. This assumes RALBETOSendStatus and ralbetoFailReason are at
                            // least as long as each other.
                            for (int i = 0; i < RALBETOSendStatus.Length; i++)
                            {
                                RALBETOSendStatus[i] = "Failed";
                                ralbetoFailReason[i] = Variable.RALBETOSendFailReason;
                            }
                            
                            return false;
                        }

                        // Only digits are kept from the index text, so stray characters are
                        // dropped and "3" stays "3".
                        if (Res.Length > 0)
                        {
                            foreach (char ch in Res)
                            {
                                if (Char.IsDigit(ch))
                                    indx = indx + ch;

                            }
                        }
                        // If no index was read, no recipient is sent to, RALBETOSendStatus is left as
                        // the caller filled it, and the method still returns true.
                        if (indx.Length > 0)
                        {
                            string atcmss = "";
                            
                            // Each recipient gets AT+CMSS with the stored index and its own
                            // number, which replaces the address saved with CMGW; the reason is
                            // reset per recipient so a failure records only its own error.
                            for (int i = 0; i < CellNumbers.Length; i++)
                            {
                                Variable.RALBETOSendFailReason = "";
                                Thread.Sleep(200);
                                atcmss = "AT+CMSS=" + indx + ",\"+91" + CellNumbers[i] + "\"" + RALBETOPort.NewLine;
                                RALBETOPort.Write(atcmss);
                                Thread.Sleep(50);
                                if (VerifyACKFromModem("OK", 6) == false)
                                {
                                    MessageBox.Show(Resource.sendsmsfailed + " " + CellNumbers[i] + Resource.step4atcmssfailed);
                                    RALBETOSendStatus[i] = "Failed";
                                    ralbetoFailReason[i] = Variable.RALBETOSendFailReason;
                                }
                                else
                                {
                                    RALBETOSendStatus[i] = "Sent";
                                    ralbetoFailReason[i] = "";
                                }
                            }
                            // After the last recipient the stored copy is deleted so modem memory
                            // does not fill up, even when some sends failed.
                            DeleteMsgFromMemory(indx);
                            
                        }
                        Thread.Sleep(10);
                        return true;
                    }
                    else
                    {
                        
                        // SIM check failed: every status slot up to RALBETOSendStatus.Length is
                        // marked Failed with a fixed reason.
                        for (int i = 0; i < RALBETOSendStatus.Length; i++)
                        {
                            RALBETOSendStatus[i] = "Failed";
                            ralbetoFailReason[i] = "SIM not inserted";
                        }
                        Variable.RALBETOSendFailReason = "SIM not inserted";
                        MessageBox.Show(Resource.simnotinserted);
                        return false;
                    }
                }
                else
                {
                    // No OK to the AT probe: every slot fails with a fixed reason, and this branch
                    // shows no message box of its own.
                    for (int i = 0; i < RALBETOSendStatus.Length; i++)
                    {
                        RALBETOSendStatus[i] = "Failed";
                        ralbetoFailReason[i] = "No Modem found";
                    }
                    Variable.RALBETOSendFailReason = "No Modem found";
                    return false;
                }
                
            }
            catch (Exception xx)
            {
                // Any exception marks every status slot Failed with the exception text, stores
                // that text as the shared reason and shows it.
                for (int i = 0; i < RALBETOSendStatus.Length; i++)
                {
                    RALBETOSendStatus[i] = "Failed";
                    ralbetoFailReason[i] = xx.Message;
                }
                Variable.RALBETOSendFailReason = xx.Message;
                MessageBox.Show(Resource.exceptioninsendgroupsms + " " + xx.Message);
                return false;
            }
        }

        public static bool _Continue = false;
        public static bool _ContRALBETO = false;
        public static bool _ReadPort = false;

        /// <summary>
        /// The AT probe is written with WriteLine, so it ends with "\r\n" followed by NewLine. The
        /// port is closed again only when showMessage is true. Silent callers, such as
        /// SendGroupRALBETO, keep it open for the commands that follow.
        /// </summary>
        public bool TestPort(bool showMessage)
        {
            try
            {
                if (IsOpen == false)
                {
                    Open();
                }
                // The raised write timeout stays in effect for all later writes on this port.
                RALBETOPort.WriteTimeout = 5000;
                RALBETOPort.WriteLine("AT" + "\r\n");
                if (VerifyACKFromModem("OK", 6) == false)
                {
                    if (showMessage)
                    {
                        MessageBox.Show(Resource.testportfailed);
                        Close();
                    }
                    return false;
                }
                else
                {
                    if (showMessage)
                    {
                        MessageBox.Show(Resource.testportsuccess);
                        Close();
                    }
                    return true;
                }
            }
            catch (Exception xx)
            {
                // The port is closed on any exception whether or not showMessage is set, and only
                // a message containing "The write timed out" produces a warning.
                Close();
                if (showMessage)
                {
                    if (xx.Message.Contains("The write timed out"))
                    {
                        MessageBox.Show(Resource.pleasecheckthemodemconnection,Resource.warning,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    }
                    
                }
                return false;
            }
        }


        #endregion User Function

        #region Private Method


        /// <summary>
        /// Opens only when IsOpen is false; if opening throws, the exception is swallowed and
        /// IsOpen stays false, so callers find out only when a later write fails.
        /// </summary>
        public void Open()
        {
            try
            {
                if (IsOpen == false)
                {
                    RALBETOPort.Open();
                    IsOpen = true;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Drops unsent output, pauses 200 ms, then clears the flag and closes. If DiscardOutBuffer
        /// throws, the exception is swallowed and IsOpen stays true.
        /// </summary>
        public void Close()
        {
            try
            {
                if (IsOpen == true)
                {
                    RALBETOPort.DiscardOutBuffer();
                    Thread.Sleep(200);
                    IsOpen = false;
                    RALBETOPort.Close();
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion Private Method

    }


}
