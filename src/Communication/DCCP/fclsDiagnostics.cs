/*
 * Drives a two-channel packet diagnostics view for a converter. The constructor fills both channel
 * combo boxes and a map from display name to channel number. Start validates the chosen channels
 * and the IP address, asks DCCPCommnController to start diagnostics, then runs bgwDiag, whose
 * DoWork hands the form itself to UpdateDiagnostics. Each packet comes back through
 * showDiagnosticsValues, which maps the channel number to a name and appends the text to the
 * matching list box and, when file logging is on, to that channel's log4net logger. The UI and the
 * worker share IsDiagStopped, the logStartChannel flags and button texts that encode pause and
 * start/stop state; worker completion restores the idle controls through
 * changeButtonStatus(false).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using log4net;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using System.Threading;
using log4net.Config;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.Communication.DCCP
{
    public partial class fclsDiagnostics : Form
    {
        /// <summary>
        /// Prefix for the fallback name of a channel number missing from channelCollection, e.g.
        /// channel 7 becomes "Channel-7", which then cannot match a combo box entry.
        /// </summary>
        private const string CHANNEL = "Channel-";
        List<String> lb1 = new List<string>();
        List<String> lb2 = new List<string>();

        //Log4Net File log for diagnostics log
        protected static readonly ILog log1 = LogManager.GetLogger("LogFileAppender1");
        /// <summary>
        /// Each channel has its own named log4net logger, so the two channels' file logs stay
        /// apart; the constructor calls XmlConfigurator.Configure to load their settings.
        /// </summary>
        protected static readonly ILog log2 = LogManager.GetLogger("LogFileAppender2");

        /// <summary>
        /// Stays null until StartDiagnostics builds it from the IP field; the same instance is
        /// later passed to DisConnect when a start fails.
        /// </summary>
        private ConnectionSettings conSett;
        private DCCPCommnController dccpCtrlr;

        /// <summary>
        /// Maps a channel's display name to its channel number; it is filled by fillChannelNames
        /// and read both to turn a combo selection into a number and to turn an incoming number
        /// back into a name.
        /// </summary>
        private Dictionary<string, int> channelCollection;
        /// <summary>
        /// Delegate bound to showDiagnosticsValues in the constructor, kept internal so code
        /// outside the form can push packets through it.
        /// </summary>
        internal ShowDiagnostics ShowDiagnosticsMeth = null;



        /// <summary>
        /// Starts true, is cleared in DoWork and set again by StopDiagnostics and
        /// RunWorkerCompleted; it is public because the form passes itself to UpdateDiagnostics.
        /// </summary>
        public bool IsDiagStopped = true;
        /// <summary>
        /// Path of the channel 1 text log, chosen in btnChannel1Log_Click; the extension is
        /// replaced with ".txt".
        /// </summary>
        public string fileNameChannel1 = string.Empty;
        public string fileNameChannel2 = string.Empty;

        /// <summary>
        /// When true, showDiagnosticsValues also writes each channel 1 packet to log1; it is
        /// checked separately from the pause state, so file logging continues while the display is
        /// paused.
        /// </summary>
        public bool logStartChannel1 = false;
        public bool logStartChannel2 = false;

        /// <summary>
        /// Constructor for Diagnostics
        /// </summary>
        public fclsDiagnostics(Converter conv)
        {
            // Must run before fillChannelNames, which adds items to combo boxes created here.
            this.InitializeComponent();

            this.conSett = null;
            this.dccpCtrlr = new Communication.DCCP.DCCPCommnController();
            this.channelCollection = new Dictionary<string, int>();

            XmlConfigurator.Configure();

            this.fillChannelNames(conv);

            this.ShowDiagnosticsMeth = new ShowDiagnostics(this.showDiagnosticsValues);
            
            // Pre-fills the address field with the converter's LAN IP so the user normally only
            // picks channels.
            this.ipConnect.Text = conv.GetLANIP();
        }

        /// <summary>
        /// Fill the channel names of the converter
        /// </summary>
        private void fillChannelNames(Converter conv)
        {
            //Clear the channel names
            cmbChannel1.Items.Clear();
            // Both combo boxes and the map are cleared first, so calling this again for another
            // converter does not keep old names.
            cmbChannel2.Items.Clear();
            this.channelCollection.Clear();

            List<Channel> channelsList = conv.GetAllChannels();

            //Fill the channel names
            string channeldisplayname;

            foreach (Channel ch in channelsList)
            {
                // Channel number 254 is left out of both combo boxes and the map, so packets for
                // it fall back to the "Channel-254" name and match no selection.
                if (ch.ChannelNo != 254)
                {
                    channeldisplayname = ch.displayName;
                    // Dictionary.Add throws ArgumentException on a repeated key, so two channels
                    // with the same display name would stop the constructor here.
                    this.channelCollection.Add(ch.displayName, ch.ChannelNo);

                    cmbChannel1.Items.Add(channeldisplayname);
                    cmbChannel2.Items.Add(channeldisplayname);
                }
            }
        }

        /// <summary>
        /// Show Diagnostics Value
        /// </summary>
        /// <param name="chNum"></param>
        /// <param name="diagValue"></param>
        public void showDiagnosticsValues(int chNum, string diagValue)
        {
            // Called from the diagnostics worker for every packet, so the whole update is
            // marshalled to the UI thread through Invoke. Any exception is swallowed so that one
            // bad packet does not end the worker.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ShowDiagnostics(this.showDiagnosticsValues), new object[] { chNum, diagValue });
                    return;
                }
                // Fallback name used when the number is not found in the map below.
                string ChName = CHANNEL + chNum;

                // With an empty map no packet is shown or logged at all.
                if (this.channelCollection.Count > 0)
                {
                    //Find the channel name for Channel number
                    foreach (KeyValuePair<string, int> pair in this.channelCollection)
                    {
                        // No break, so when several entries share a number the last one enumerated
                        // wins.
                        if (pair.Value == chNum)
                        {
                            ChName = pair.Key;
                        }
                    }

                    //Channel 1
                    if (ChName == cmbChannel1.Text && chkBxChannel1.Checked)
                    {
                        // The pause state lives only in the button text: while it reads
                        // Resource.pause the display is live, and after a click it reads
                        // Resource.continue1 and packets are not added to the list.
                        if (btnChannel1Pause.Text == Resource.pause)
                        {
                            // Already on the UI thread here, so this Invoke runs fillListBox1
                            // synchronously before the buttons are enabled.
                            lstBxChannel1.Invoke(new updateListMeth(this.fillListBox1), new object[] { diagValue });

                            // Log and Clear are enabled only once a packet is shown; Clear and an
                            // IP field change disable them again.
                            btnChannel1Log.Enabled = true;
                            btnChannel1Clear.Enabled = true;
                        }

                        // Runs even while paused, so the file log keeps every packet for the
                        // selected channel.
                        if (this.logStartChannel1)
                            this.logToFile(diagValue, log1);
                    }

                    //Channel 2
                    if (ChName == this.cmbChannel2.Text && this.chkBxChannel2.Checked)
                    {
                        // Same rules as channel 1, using channel 2's pause button, list box and
                        // logger.
                        if (this.btnChannel2Pause.Text == Resource.pause)
                        {
                            this.lstBxChannel2.Invoke(new updateListMeth(this.fillListBox2), new object[] { diagValue });
                            this.btnChannel2Log.Enabled = true;
                            this.btnChannel2Clear.Enabled = true;
                        }

                        if (this.logStartChannel2)
                            this.logToFile1(diagValue, log2);
                    }
                }
            }
            catch (Exception)
            {
                /* do nothing */
            }
        }

        /// <summary>
        /// Log to the log file for channel1
        /// </summary>
        private void logToFile(string logEntry, ILog log)
        {
            // Entries of one character or less are written as an empty line; longer ones have
            // trailing whitespace trimmed first.
            if (logEntry.Length > 1)
            {
                logEntry = logEntry.TrimEnd();
                // Writes to log1 directly, not to the log argument, which is used only for short
                // entries.
                log1.Info(logEntry.Substring(0, logEntry.Length));
            }
            else
            {
                log.Info("");
            }
        }

        /// <summary>
        /// Log to the log file for channel 2
        /// </summary>
        private void logToFile1(string logEntry, ILog log)
        {
            // Same rules as logToFile, but longer entries go to log2.
            if (logEntry.Length > 1)
            {
                logEntry = logEntry.TrimEnd();
                log2.Info(logEntry.Substring(0, logEntry.Length));
            }
            else
            {
                log.Info("");
            }
        }

        /// <summary>
        /// Fill the list box
        /// </summary>
        /// <param name="diagListBox"></param>
        /// <param name="diagValue"></param>
        private void fillListBox(ListBox diagListBox, string diagValue)
        {
            // Caps the list near 2500 entries: with 2501 items the loop removes only the oldest
            // one, and the add below brings it back to 2501, so steady growth holds the list at
            // that size.
            if (diagListBox.Items.Count > 2500)
            {
                for (int i = 2500; i < diagListBox.Items.Count; i++)
                {
                    diagListBox.Items.RemoveAt(0);
                }
            }

            diagListBox.Items.Add(diagValue);
            // Selecting the newest item scrolls the list box to the bottom so the latest packet
            // stays visible.
            diagListBox.SelectedIndex = diagListBox.Items.Count - 1;
        }

        /// <summary>
        /// Channel 1 version of the trimming and auto-scroll in fillListBox, called through Invoke
        /// from showDiagnosticsValues.
        /// </summary>
        private void fillListBox1(string diagValue)
        {
            if (this.lstBxChannel1.Items.Count > 2500)
            {
                for (int i = 2500; i < this.lstBxChannel1.Items.Count; i++)
                {
                    this.lstBxChannel1.Items.RemoveAt(0);
                }
            }

            this.lstBxChannel1.Items.Add(diagValue);
            this.lstBxChannel1.SelectedIndex = this.lstBxChannel1.Items.Count - 1;
        }

        /// <summary>
        /// Channel 2 version of the same trimming and auto-scroll.
        /// </summary>
        private void fillListBox2(string diagValue)
        {
            if (this.lstBxChannel2.Items.Count > 2500)
            {
                for (int i = 2500; i < this.lstBxChannel2.Items.Count; i++)
                {
                    this.lstBxChannel2.Items.RemoveAt(0);
                }
            }

            this.lstBxChannel2.Items.Add(diagValue);
            this.lstBxChannel2.SelectedIndex = this.lstBxChannel2.Items.Count - 1;
        }

        /// <summary>
        /// Method to change the Button status to Start Diagnostics or Stop Diagnostics
        /// </summary>
        /// <param name="isDiagRunning">True: Diagnostics is running; False: Diagnostics is not running</param>
        internal void changeButtonStatus(bool isDiagRunning)
        {
            // While running, the address and channel choices are locked so they cannot change
            // mid-session, and Pause is available only for checked channels.
            if (isDiagRunning)
            {
                this.btnStartStopLog.Text = Resource.stoplog;

                this.ipConnect.Enabled = false;
                this.chkBxChannel1.Enabled = this.cmbChannel1.Enabled = false;
                this.chkBxChannel2.Enabled = this.cmbChannel2.Enabled = false;

                this.btnChannel1Pause.Enabled = chkBxChannel1.Checked;
                this.btnChannel2Pause.Enabled = chkBxChannel2.Checked;
            }
            else
            {
                // When idle, a channel's combo box is enabled only if its checkbox is checked,
                // matching the rule kept by the CheckedChanged handlers.
                this.btnStartStopLog.Text = Resource.startlog;

                this.ipConnect.Enabled = true;
                this.chkBxChannel1.Enabled = true;
                this.chkBxChannel2.Enabled = true;

                this.cmbChannel1.Enabled = chkBxChannel1.Checked;
                this.cmbChannel2.Enabled = chkBxChannel2.Checked;

                this.btnChannel1Pause.Enabled = false;
                this.btnChannel2Pause.Enabled = false;
            }

            // Reached after the branch above, so this test is true exactly when the button was
            // just switched to idle.
            if (this.btnStartStopLog.Text == Resource.startlog)
            {
                // A channel that was file logging when diagnostics stopped has its Log button
                // disabled; any other channel's Log button is enabled.
                if (this.btnChannel1Log.Text == Resource.stopfilelog)
                {
                    this.btnChannel1Log.Enabled = false;
                }
                else
                {
                    this.btnChannel1Log.Enabled = true;
                }
                // Stopping always ends live file logging for both channels and resets the button
                // captions.
                this.btnChannel1Log.Text = Resource.logtofile;
                this.logStartChannel1 = false;

                if (this.btnChannel2Log.Text == Resource.stopfilelog)
                {
                    this.btnChannel2Log.Enabled = false;
                }
                else
                {
                    this.btnChannel2Log.Enabled = true;
                }
                this.btnChannel2Log.Text = Resource.logtofile;
                this.logStartChannel2 = false;
            }
            else
            {
                // During a run, Log is offered only for checked channels.
                this.btnChannel1Log.Enabled = chkBxChannel1.Checked;
                this.btnChannel2Log.Enabled = chkBxChannel2.Checked;
            }
        }

        /// <summary>
        /// Checks run in order and the first failure shows its message and returns false: a checked
        /// channel with no selection, no channel at all, the same channel twice, then the IP
        /// address.
        /// </summary>
        private bool ValidateForStartDiag()
        {
            string chNameNum1 = string.Empty;
            string chNameNum2 = string.Empty;

            //Channel 1            
            if (this.chkBxChannel1.Checked && this.cmbChannel1.Enabled)
            {
                // A channel is considered only if its checkbox is checked and its combo box is
                // enabled; otherwise its name stays empty.
                chNameNum1 = this.cmbChannel1.Text;

                if (string.IsNullOrEmpty(chNameNum1))
                {
                    MessageBox.Show(Resource.pleaseselectchannel1, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            //Channel 2
            if (this.chkBxChannel2.Checked && this.cmbChannel2.Enabled)
            {
                chNameNum2 = this.cmbChannel2.Text;

                if (string.IsNullOrEmpty(chNameNum2))
                {
                    MessageBox.Show(Resource.pleaseselectchannel2, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            //Any one channel
            if (string.IsNullOrEmpty(chNameNum1) && string.IsNullOrEmpty(chNameNum2))
            {
                MessageBox.Show(Resource.pleaseselectachannel, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            //The selected channels should not be same
            if (chNameNum1 == chNameNum2)
            {
                MessageBox.Show(Resource.pleaseselectdifferentchannelsforchannel1andchannel2, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            string ipAddr = this.ipConnect.Text;
            // Rejected when GeneralValidation reports the text as invalid or as the zero address.
            if (!GeneralValidation.isValidIPAddress(ipAddr) || GeneralValidation.isIPAddressZero(ipAddr))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        private void StartDiagnostics()
        {
            if (!this.ValidateForStartDiag())
                return;

            // A channel that is not selected is passed to the controller as number 0.
            int chNum1 = 0;
            int chNum2 = 0;

            string diaplayName;

            //Channel 1            
            if (this.chkBxChannel1.Checked && this.cmbChannel1.Enabled)
            {
                diaplayName = this.cmbChannel1.Text;

                // The ContainsKey check keeps a name missing from the map at 0 instead of throwing
                // KeyNotFoundException.
                if (this.channelCollection.ContainsKey(diaplayName))
                {
                    chNum1 = this.channelCollection[diaplayName];
                }
            }

            //Channel 2
            if (this.chkBxChannel2.Checked && this.cmbChannel2.Enabled)
            {
                diaplayName = this.cmbChannel2.Text;

                if (this.channelCollection.ContainsKey(diaplayName))
                {
                    chNum2 = this.channelCollection[diaplayName];
                }
            }

            this.conSett = new ConnectionSettings(this.ipConnect.Text, true, false, true, ConverterList.NULL);
            try
            {
                GeneralForms.fclsPrgBar.ShowProgressBarForm(System.Windows.Forms.ProgressBarStyle.Continuous);
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.startingdiagnostics, 20);

                // On success the progress bar is closed before the worker starts and the message
                // box is shown, and the controls switch to running state only after the user
                // dismisses that message.
                if (this.dccpCtrlr.StartDiagnostics(this.conSett, chNum1, chNum2))
                {
                    GeneralForms.fclsPrgBar.CloseProgressBarForm();

                    this.bgwDiag.RunWorkerAsync();
                    MessageBox.Show(Resource.packetlogisenabledintheconverter, Resource.diagnostics, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    this.changeButtonStatus(true);
                }
                else
                {
                    GeneralForms.fclsPrgBar.CloseProgressBarForm();
                    // A false return from the controller closes the progress bar and disconnects
                    // without any message to the user.
                    this.dccpCtrlr.DisConnect(this.conSett);
                }
            }
            catch (Exception ex)
            {
                // Closes the progress bar, disconnects and closes the diagnostics sockets before
                // rethrowing, so btnStartStopLog_Click shows the error and re-enables its button.
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
                this.dccpCtrlr.DisConnect(this.conSett);
                this.dccpCtrlr.CloseDiagSockets();
                throw ex;
            }
        }

        /// <summary>
        /// Only sets the flag that UpdateDiagnostics can read through the form; the worker is not
        /// cancelled here, and the idle controls are restored later in RunWorkerCompleted.
        /// </summary>
        private void StopDiagnostics()
        {
            this.IsDiagStopped = true;
        }

        /// <summary>
        /// Appends every list item as a line to filename, opening the file in append mode for each
        /// item; it returns true for an empty list and rethrows any I/O error.
        /// </summary>
        public bool logfromBegin(ListBox lstBx, string filename)
        {
            StreamWriter streamWriter = null;
            bool retVal = false;
            int j = 0;

            if (lstBx.Items.Count > 0)
            {
                int listBoxItemsCount = lstBx.Items.Count;

                try
                {
                    for (; j < listBoxItemsCount; j++)
                    {
                        using (streamWriter = new StreamWriter(filename, true))
                        {
                            streamWriter.WriteLine(lstBx.Items[j].ToString());
                            streamWriter.Close();
                        }
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    if (streamWriter != null)
                        streamWriter.Close();
                    retVal = false;
                    throw ex;
                }
                finally
                {
                    if (streamWriter != null)
                        streamWriter.Close();
                }

                return retVal;
            }
            else
            {
                retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Replays every item already in the list box to the given logger with the same trimming
        /// rules as logToFile, so a file log started mid-session also holds the earlier packets; it
        /// returns true when done or when the list is empty.
        /// </summary>
        private bool logfromBegin(ListBox lstVw, ILog log)
        {
            bool retVal = false;
            int j = 0;
            string logEntry = string.Empty;

            if (lstVw.Items.Count > 0)
            {
                try
                {
                    while (j < lstVw.Items.Count)
                    {
                        logEntry = lstVw.Items[j].ToString();
                        if (logEntry.Length > 1)
                        {
                            logEntry = logEntry.TrimEnd();
                            log.Info(logEntry.Substring(0, logEntry.Length));
                        }
                        else
                        {
                            log.Info("");
                        }
                        j++;
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    retVal = false;
                    throw ex;
                }

                return retVal;
            }
            else
            {
                retVal = true;
                return retVal;
            }
        }

        /// <summary>
        /// Appends only the selected item to filename; with no selection SelectedIndex is -1 and
        /// the item lookup throws, which is rethrown to the caller.
        /// </summary>
        public void writeLog(ListBox lstBx, string filename)
        {
            StreamWriter streamWriter = null;
            try
            {
                using (streamWriter = new StreamWriter(filename, true))
                {
                    streamWriter.WriteLine(lstBx.Items[lstBx.SelectedIndex].ToString());
                    streamWriter.Close();
                }
            }
            catch (Exception ex)
            {
                if (streamWriter != null)
                    streamWriter.Close();
                throw ex;
            }
            finally
            {
                if (streamWriter != null)
                    streamWriter.Close();
            }
        }

        /// <summary>
        /// Writes diagValue only when logChannel is true and the file already exists; it never
        /// creates the file.
        /// </summary>
        public void writeWhenPause(string filename, string diagValue, bool logChannel)
        {
            if (logChannel == true)
            {
                if (File.Exists(filename))
                {
                    StreamWriter streamWriter = null;
                    try
                    {
                        using (streamWriter = new StreamWriter(filename, true))
                        {
                            streamWriter.WriteLine(diagValue.ToString());
                            streamWriter.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (streamWriter != null)
                            streamWriter.Close();
                        throw ex;
                    }
                    finally
                    {
                        if (streamWriter != null)
                            streamWriter.Close();
                    }
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Unchecking clears the combo box so a channel picked earlier is not silently reused when
        /// the box is checked again.
        /// </summary>
        private void chkBxChannel1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkBxChannel1.Checked)
                    this.cmbChannel1.Enabled = true;
                else
                {
                    this.cmbChannel1.Enabled = false;
                    this.cmbChannel1.Text = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void chkBxChannel2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkBxChannel2.Checked)
                    this.cmbChannel2.Enabled = true;
                else
                {
                    this.cmbChannel2.Enabled = false;
                    this.cmbChannel2.Text = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Toggles the caption between Resource.pause and Resource.continue1; showDiagnosticsValues
        /// reads this caption as the pause state.
        /// </summary>
        private void btnChannel1Pause_Click(object sender, EventArgs e)
        {
            try
            {
                string status = btnChannel1Pause.Text;
                if (status == Resource.pause)
                {
                    btnChannel1Pause.Text = Resource.continue1;
                }
                else
                {
                    btnChannel1Pause.Text = Resource.pause;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Clear disables itself; showDiagnosticsValues enables it again with the next displayed
        /// packet.
        /// </summary>
        private void btnChannel1Clear_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnChannel1Clear.Enabled = false;
                this.lstBxChannel1.Items.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The caption selects the action: Resource.logtofile opens the settings dialog and starts
        /// logging, any other caption stops logging.
        /// </summary>
        private void btnChannel1Log_Click(object sender, EventArgs e)
        {
            if (btnChannel1Log.Text == Resource.logtofile)
            {
                try
                {
                    string msg = string.Empty;
                    // Channel index 1 tells fclsLogSettings which channel is being set up; msg is
                    // passed by reference to it.
                    fclsLogSettings f1 = new fclsLogSettings(1, ref msg);
                    if (f1.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen path is read back from the log4net global property for
                        // channel 1, and everything from its last dot onward is replaced, e.g.
                        // "diag1.log" becomes "diag1.txt"; a name without a dot throws here and is
                        // shown in the catch below.
                        msg = log4net.GlobalContext.Properties["LogFileName1"].ToString();
                        msg = msg.Substring(0, msg.LastIndexOf("."));
                        msg = msg + ".txt";

                        this.fileNameChannel1 = msg;

                        // The packets already on screen are written to log1 first, so the file
                        // starts with the current history.
                        if (logfromBegin(this.lstBxChannel1, log1))
                        {
                            /// Check if start log button is in stop mode or start mode
                            if (this.btnStartStopLog.Text == Resource.startlog)
                            {
                                /// Start mode, hence disable Log to file button
                                this.logStartChannel1 = false;
                                this.btnChannel1Log.Text = Resource.logtofile;
                                this.btnChannel1Log.Enabled = false;
                            }
                            else
                            {
                                /// Stop mode, hence start logging to file
                                logStartChannel1 = true;
                                btnChannel1Log.Text = Resource.stopfilelog;
                            }
                        }
                    }
                    else
                    {
                        this.logStartChannel1 = false;
                        this.btnChannel1Log.Text = Resource.logtofile;
                    }

                    // Stores msg for both outcomes; after a cancelled dialog it holds whatever
                    // fclsLogSettings left in it.
                    this.fileNameChannel1 = msg;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                /// Stop logging to file
                logStartChannel1 = false;
                btnChannel1Log.Text = Resource.logtofile;
            }
        }

        /// <summary>
        /// Channel 2 pause toggle, read by showDiagnosticsValues in the same way as channel 1.
        /// </summary>
        private void btnChannel2Pause_Click(object sender, EventArgs e)
        {
            try
            {
                string status = btnChannel2Pause.Text;
                if (status == Resource.pause)
                {
                    btnChannel2Pause.Text = Resource.continue1;
                }
                else
                {
                    btnChannel2Pause.Text = Resource.pause;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Clears channel 2's list; the next displayed packet enables Clear again.
        /// </summary>
        private void btnChannel2Clear_Click(object sender, EventArgs e)
        {
            try
            {
                this.btnChannel2Clear.Enabled = false;
                this.lstBxChannel2.Items.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Channel 2 counterpart of btnChannel1Log_Click, using the "LogFileName2" property, log2
        /// and the channel 2 controls.
        /// </summary>
        private void btnChannel2Log_Click(object sender, EventArgs e)
        {
            if (btnChannel2Log.Text == Resource.logtofile)
            {
                try
                {
                    string msg = string.Empty;
                    fclsLogSettings f1 = new fclsLogSettings(2, ref msg);
                    if (f1.ShowDialog() == DialogResult.OK)
                    {
                        msg = log4net.GlobalContext.Properties["LogFileName2"].ToString();
                        msg = msg.Substring(0, msg.LastIndexOf("."));
                        msg = msg + ".txt";

                        this.fileNameChannel2 = msg;

                        if (this.logfromBegin(this.lstBxChannel2, log2))
                        {
                            /// Check if start log button is in stop mode or start mode
                            if (this.btnStartStopLog.Text == Resource.startlog)
                            {
                                /// Start mode, hence disable Log to file button
                                this.logStartChannel2 = false;
                                this.btnChannel2Log.Text = Resource.logtofile;
                                this.btnChannel2Log.Enabled = false;
                            }
                            else
                            {
                                /// Stop mode, hence start logging to file
                                logStartChannel2 = true;
                                btnChannel2Log.Text = Resource.stopfilelog;
                            }
                        }
                    }
                    else
                    {
                        this.logStartChannel2 = false;
                        this.btnChannel2Log.Text = Resource.logtofile;
                    }

                    this.fileNameChannel2 = msg;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                this.logStartChannel2 = false;
                this.btnChannel2Log.Text = Resource.logtofile;
            }
        }

        /// <summary>
        /// Start or stop is chosen from the button caption, which changeButtonStatus keeps in step
        /// with the worker.
        /// </summary>
        private void btnStartStopLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while handling the click so a second click cannot start twice; finally
                // re-enables it on every path, including the early return.
                this.btnStartStopLog.Enabled = false;

                // A previous run may still be winding down after the caption went back to start,
                // so a new start is refused while the worker is busy.
                if (this.btnStartStopLog.Text == Resource.startlog && bgwDiag.IsBusy)
                {
                    MessageBox.Show(Resource.easyconnectisbusytryaftersometime, Resource.easyconnectisbusy, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (this.btnStartStopLog.Text == Resource.startlog)
                {
                    this.StartDiagnostics();
                }
                else
                {
                    this.StopDiagnostics();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                this.btnStartStopLog.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Asks a running session to stop and then waits for the worker before the form closes.
        /// </summary>
        private void fclsDiagnostics_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.bgwDiag.IsBusy)
                    this.StopDiagnostics();

                while (this.bgwDiag.IsBusy)
                {
                    // The worker's Invoke calls and its completion are handled on the UI thread,
                    // so messages are pumped every 100 ms while waiting; a plain blocking wait
                    // would stall the worker's Invoke.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Editing any part of the address discards both packet lists and disables their Clear and
        /// Log buttons until new packets arrive.
        /// </summary>
        private void ipAddrConnect_FieldChangedEvent(object sender, IPAddressControlLib.FieldChangedEventArgs e)
        {
            try
            {
                this.lstBxChannel1.Items.Clear();
                this.btnChannel1Clear.Enabled = false;
                this.btnChannel1Log.Enabled = false;

                this.lstBxChannel2.Items.Clear();
                this.btnChannel2Clear.Enabled = false;
                this.btnChannel2Log.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void lstBxChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lstBxChannel2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread and blocks inside UpdateDiagnostics for the whole session; the
        /// form is passed in as the target for packets.
        /// </summary>
        private void bgwDiag_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.IsDiagStopped = false;
                this.dccpCtrlr.UpdateDiagnostics(this);
            }
            catch (Exception ex)
            {
                // On failure the diagnostics sockets are closed and the error is shown;
                // RunWorkerCompleted still runs afterwards and restores the idle controls.
                this.dccpCtrlr.CloseDiagSockets();
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void bgwDiag_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Raised on the UI thread once DoWork returns, whether it ended normally or by exception,
        /// so this is the one place the form returns to idle state.
        /// </summary>
        private void bgwDiag_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.IsDiagStopped = true;
                this.changeButtonStatus(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion Event Handlers
    }
}
