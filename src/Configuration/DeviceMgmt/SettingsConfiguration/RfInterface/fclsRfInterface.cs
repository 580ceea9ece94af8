/*
 * Gives a device view for reading and writing one radio card's parameters over CoAP, restarting
 * the card and uploading a firmware file to it. Each button handler checks the converter's LAN IP,
 * validates the retry and timeout fields and saves them, then builds a dictionary of ticked grid
 * parameters keyed by sub-index. It starts a worker thread held in ApplicationData.coapThreadList
 * under the converter's name, so one converter runs only one operation at a time. Workers share
 * one coapWrapper per converter from ApplicationData.coapDict, poll its flags until each request
 * ends, and drop the wrapper on failure. A 200 ms timer scrolls currentMessage in the status bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using EasyConnect;
using EasyConnect.AppWrapper.Communication.COAP;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface;
using System.Globalization;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface
{
    public partial class fclsRFInterface : Veldario_Form_Template
    {
        /// <summary>
        /// Maps a sub-index to its CoAP resource path. getParamList keys parameters by the number
        /// parsed from hexVal, and the workers look up paths with that same key, so those numbers
        /// must match the 0 to 15 keys set by initializeURLS.
        /// </summary>
        public Dictionary<int, string> urlPath;
        private Thread runningThread;
        private System.Windows.Forms.Timer tmr;
        /// <summary>
        /// Backing field for scrll, the character offset at which the status text is currently
        /// shown.
        /// </summary>
        private int ff;
        private int scrll
        {
            get { return ff; }
            set { ff = value; }
        }

        /// <summary>
        /// Resource path that update() sends the chosen firmware file to.
        /// </summary>
        private const string RF_UPDATE_FIRMWARE = "/FILE_UPLOAD/File_upload";
        private String fileName = String.Empty;
        private Converter conv = null;
        private GenericObject currGenObj=null;
        /// <summary>
        /// Embedded grid form that holds the parameter rows, their check boxes and the editable
        /// values in column 2.
        /// </summary>
        fclsSpecificParams paramForm = null;
        private String defaultMsg = "Select function to begin communication";
        /// <summary>
        /// Text the timer scrolls in lblStatus. Workers set it back to defaultMsg when they finish.
        /// </summary>
        private String currentMessage = String.Empty;
        /// <summary>
        /// Resource that restart() posts to.
        /// </summary>
        public string restartURL = "/RF_CARD_1/SoftSettings/Restart";
      
        /// <summary>
        /// Builds only the dictionaries and the status delegate. paramForm stays null, so Get, Set,
        /// Update and Reset do nothing on a form made this way.
        /// </summary>
        public fclsRFInterface()
        {
            InitializeComponent();
            urlPath = new Dictionary<int, string>();
            setDict = new Dictionary<string, bool>();
            statusFunc = new StatusFunc(updateStatusValues);
        }

        public fclsRFInterface(GenericObject genObj, DeviceController devCtlr)
        {
            InitializeComponent();
            initializeURLS();
            setDict = new Dictionary<string, bool>();
            // The parameter form is made a child control (TopLevel false) so it can be docked
            // inside mainFill.
            paramForm = new fclsSpecificParams(genObj.Elementkey, genObj.Parameters);
            paramForm.TopLevel = false;
            paramForm.Dock = DockStyle.Fill;
            currGenObj = genObj;
            // The converter is the third ancestor of the element. The cast throws if that ancestor
            // is not a Converter, and conv.Name keys every shared wrapper and thread entry below.
            conv = (Converter)genObj.Parent.Parent.Parent;
            formType = EasyConnect.GlobalData.FormTypes.rfInterfaceForm;
            conv.rfInterfaceForm = this;
            mainFill.Controls.Add(paramForm);
            paramForm.Show();
            currentMessage = defaultMsg;
            statusFunc = new StatusFunc(updateStatusValues);
            updateDGVFunc = new UpdateDGVFunc(updateDGV);
            setstatusFunc = new setStatusFunc(setStatusValues);
            // The stored retry and timeout strings go through Convert.ToInt32 before display, so a
            // stored value that is not an integer makes the constructor throw.
            Properties.Settings.Default.Save();
            txtBoxTimeout.Text = Convert.ToInt32(Properties.Settings.Default.coapTimeOut).ToString();
            txtBoxRetries.Text = Convert.ToInt32(Properties.Settings.Default.coapRetries).ToString();
            tmr = new System.Windows.Forms.Timer();
            tmr.Tick += new EventHandler(TimerTick);
            // A Windows Forms timer ticks on the UI thread, so ScrollLabel can set lblStatus
            // directly.
            tmr.Interval = 200; 
            tmr.Start();
        }

        private void TimerTick(Object sender, EventArgs e)
        {
            ScrollLabel(currentMessage);
        }

        /// <summary>
        /// Doubles the message and moves the start one character per tick, wrapping once fewer than
        /// 20 characters would remain. For "Wait" the doubled text has 19 characters, so the offset
        /// resets to 0 every tick and the text never moves. A 20-character message gives 51
        /// characters, which scroll from offset 1 to 31 and then jump back to 0.
        /// </summary>
        private void ScrollLabel(string msg)
        {
            string actualText = msg + "... " + msg + "...    ";
            scrll = scrll + 1;
            int len = actualText.Length - scrll;
            if (len < 20)
            {
                scrll = 0;
            }
            string tx = actualText.Substring(scrll, actualText.Length - scrll);
            lblStatus.Text = tx;
        }
        
        /// <summary>
        /// Keys are assigned in order from 0, so each path's key is its position in this list.
        /// </summary>
        private void initializeURLS()
        {
            urlPath = new Dictionary<int, string>();
            int pCount = 0;
            urlPath.Add(pCount++, "/RF_CARD_1/SoftSettings/FWVersion");
            urlPath.Add(pCount++, "/RF_CARD_1/DeviceSettings/MacAddrs");
            urlPath.Add(pCount++, "/RF_CARD_1/Monitor/DeviceUptime");
            urlPath.Add(pCount++, "/RF_CARD_1/Monitor/ETX");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/Nbrs");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/Routes");
            urlPath.Add(pCount++, "/RF_CARD_1/Monitor/PwrDwnCnt");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/McastRoutes");
            urlPath.Add(pCount++, "/RF_CARD_1/DeviceSettings/DeviceType");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/LinkKey");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/MacRetries");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/Channel/ChannelID");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/MltCstGrp/Global");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/MltCstGrp/Node");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/PanID");
            urlPath.Add(pCount++, "/RF_CARD_1/NWSettings/Prefix");
        }

        /// <summary>
        /// Called on the UI thread through Invoke(statusFunc, ...). value must lie within the
        /// progress bar's range, 0 to 100 by default, or the assignment throws.
        /// </summary>
        public void updateStatusValues(Int32 value, String statusMsg)
        {
            lblStatus.Visible = true;
            prgBar.Visible = true;
            prgBar.Value = value;
            currentMessage = statusMsg;
        }

        /// <summary>
        /// Records the outcome for one parameter key. Keys that btnSet_Click did not seed for the
        /// current run are ignored.
        /// </summary>
        public void setStatusValues(String value,bool status)
        {
            if (setDict.ContainsKey(value))
            {
                setDict[value]=status;
            }   
        }

        /// <summary>
        /// Returns the boxed row indices whose column 0 check box is ticked. EditedFormattedValue
        /// is read so that a tick still being edited also counts.
        /// </summary>
        private ArrayList getSelectedParams()
        {
            ArrayList paramList = new ArrayList();
            for (int pCount = 0; pCount <= paramForm.dgvParameters.RowCount - 1; pCount++)
            {
                DataGridViewCheckBoxCell chkcell = (DataGridViewCheckBoxCell)paramForm.dgvParameters.Rows[pCount].Cells[0];
                    if (Convert.ToBoolean(chkcell.EditedFormattedValue))
                    {
                       paramList.Add(pCount);
                    }
            }
            return paramList;
        }

        /// <summary>
        /// Linear scan of the element's parameters. Returns an empty string when no parameter has
        /// the key.
        /// </summary>
        public String getHeaderText(String key)
        {
            String headertext =string.Empty;
            foreach (Parameter param in currGenObj.Parameters.Values)
            {
                if (param.Key==key)
                {
                    headertext = param.HeaderText;
                    break;
                }
            }
            return headertext;
        }

        /// <summary>
        /// Keeps the parameters whose sub-index equals a ticked row index, so the grid's row order
        /// must follow the sub-indices. With all false, parameters whose cell is disabled are left
        /// out. Any exception, such as a malformed hexVal or a duplicate sub-index, ends the scan
        /// silently, and the entries collected so far are returned.
        /// </summary>
        private Dictionary<int,Parameter> getParamList(bool all)
        {
            ArrayList paramList =getSelectedParams();
            Dictionary<int, Parameter> paramDict = new Dictionary<int, Parameter>();
            try
            {
                int subindex;
                foreach (Parameter param in currGenObj.Parameters.Values)
                {
                    // Skips the first two characters and reads the rest as hex, so a value such as
                    // "0x0B" gives 11.
                    subindex = Convert.ToInt32(param.hexVal.Substring(2),16);
                    if (paramList.Contains(subindex))
                    {
                        if (all)
                        {
                            paramDict.Add(subindex, param);
                        }
                        else
                        {
                            if (param.IsCellEnabled)
                                paramDict.Add(subindex, param);
                        }
                    }
                }
            }
            catch (Exception)
            { 
            }
            return paramDict;
        }

        /// <summary>
        /// Runs in a fixed order: IP check, then the retry and timeout checks and save, then
        /// parameter collection, then the thread-slot check. Every failure shows a message and
        /// stops.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            if (paramForm != null)
            {
                if (!checkForIP())
                    return;

                if (!updateViewAndList())
                    return;

                Dictionary<int, Parameter> paramDict = getParamList(true);
                if (paramDict.Count > 0)
                {
                    // Makes sure a thread entry exists for this converter. The IsAlive test below
                    // then decides between busy and free, and the entry is overwritten with a
                    // fresh thread before it starts.
                    setCoapthread(1, paramDict);
                    if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
                    {
                        // The button stays disabled until the worker's finally block enables it
                        // again through Invoke.
                        btnGet.Enabled = false;
                        ApplicationData.coapThreadList[conv.Name] = new Thread(delegate()
                        {
                            getValues(paramDict);
                        });
                        ApplicationData.coapThreadList[conv.Name].Start();
                    }
                    else
                    {
                        MessageBox.Show("Connection still in use.Please wait for previous connection to end.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Please select atleast one Parameter to perform the operation.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// To create and return a coap wrapper instance, shared across connections for a converter
        /// </summary>
        /// <returns></returns>
        private coapWrapper getCoapWrapper()
        {
            if(ApplicationData.coapDict==null)
            {
                ApplicationData.coapDict = new Dictionary<string, coapWrapper>();
            }
            else
            {
                // A converter whose wrapper was removed by closeCoapWrapper gets a new one here,
                // bound to the current LAN IP.
                if (!ApplicationData.coapDict.ContainsKey(conv.Name))
                {
                    ApplicationData.coapDict.Add(conv.Name, new coapWrapper(this, conv.GetLANIP(), false));
                }
            }
            return ApplicationData.coapDict[conv.Name];
        }

        /// <summary>
        /// To dispose the instance of coapWrapper and close user datagram protocol and end ongoing connection
        /// </summary>
        public void closeCoapWrapper()
        {
            if (ApplicationData.coapDict != null)
            {
                if (ApplicationData.coapDict.ContainsKey(conv.Name))
                {
                    ApplicationData.coapDict[conv.Name].terminateProcess();
                    // Removing the entry makes the next getCoapWrapper call build a new wrapper
                    // instead of reusing the terminated one.
                    ApplicationData.coapDict.Remove(conv.Name);
                }
            }
        }

        /// <summary>
        /// //To set delegates and threads.
        /// </summary>
        /// <param name="func">function: 1)getValues   2)setValues  3)Update  4)restart
        /// </param>
        /// <param name="paramDict">paramDict for function 1,2 </param>
        private void setCoapthread(int func, Dictionary<int, Parameter> paramDict)
        {
            if (ApplicationData.coapThreadList == null)
            {
                ApplicationData.coapThreadList = new Dictionary<string, Thread>();
            }
            else
            {
                // A converter with no entry gets an unstarted thread, which IsAlive reports as
                // false, so the caller goes ahead. Any func outside 1 to 4 adds nothing.
                if (!ApplicationData.coapThreadList.ContainsKey(conv.Name))
                {
                    switch (func)
                    {                      
                        case 1:
                            {
                                ApplicationData.coapThreadList.Add(conv.Name, new Thread(delegate()
                                {
                                    getValues(paramDict);
                                }));
                                break;
                            }
                        case 2:
                            {
                                ApplicationData.coapThreadList.Add(conv.Name, new Thread(delegate()
                                {
                                    setValues(paramDict);
                                }));
                                break;
                            }
                        case 3:
                            {
                                ApplicationData.coapThreadList.Add(conv.Name, new Thread(() => update()));
                                break;
                            }
                        case 4:
                            {
                                ApplicationData.coapThreadList.Add(conv.Name, new Thread(() => restart()));
                                break;
                            }
                    }
                }
                else
                {
                    // A finished thread is replaced. A live thread is left alone, so the caller
                    // sees IsAlive true and reports the connection as busy.
                    if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
                    {
                        switch (func)
                        {
                            case 1:
                                {
                                    ApplicationData.coapThreadList[conv.Name] = new Thread(delegate()
                                    {
                                        getValues(paramDict);
                                    });
                                    break;
                                }
                            case 2:
                                {
                                    ApplicationData.coapThreadList[conv.Name] = new Thread(delegate()
                                    {
                                        setValues(paramDict);
                                    });
                                    break;
                                }
                            case 3:
                                {
                                    ApplicationData.coapThreadList[conv.Name] = new Thread(() => update());
                                    break;
                                }
                            case 4:
                                {
                                    ApplicationData.coapThreadList[conv.Name] = new Thread(() => restart());
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and issues one GET per parameter, each on port 5683, the
        /// standard CoAP port. Progress is len * 100 / count, so three parameters report 33, 66 and
        /// 100.
        /// </summary>
        private void getValues(Dictionary<int, Parameter> paramDict)
        {
            try
            {
                Invoke(statusFunc, 0, "Initializing Connection.Please Wait.");
                int len = 1;
                int num = 0;
                coapWrapper coap = getCoapWrapper();
                foreach (KeyValuePair<int, Parameter> item in paramDict)
                {
                    coap.SetupClient(conv.GetLANIP(), 5683, false);
                    num = (len * 100) / paramDict.Count;
                    coap.get(urlPath[item.Key], Coap_Func_Type.GETPARAM, item.Value, num);
                    // Spins until the wrapper clears getParamValue, meaning the request finished,
                    // or clears reqStatus, meaning it failed.
                    while (coap.getParamValue && coap.reqStatus)
                    {
                        //wait
                    }
                    // One failed request ends the loop, and the parameters after it are not
                    // requested.
                    if (!coap.reqStatus)
                    {
                        break;
                    }
                    len++;

                }
                // reqStatus after the loop reflects the last request. A failure closes the wrapper
                // so the next operation starts with a fresh connection.
                if (coap.reqStatus)
                    MessageBox.Show("Get operation completed Successfully.", "Operation Completed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    MessageBox.Show("Get operation Timed out.Failed to contact device.", "Operation Terminated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    closeCoapWrapper();
                }
            }
            catch (Exception e)
            {
                // Any exception drops the shared wrapper, and no message is shown.
                closeCoapWrapper();
            }
            finally
            {
                try
                {
                    // The button belongs to the UI thread, so it is enabled again through Invoke.
                    // If that call throws, its message is shown.
                    this.btnGet.Invoke((MethodInvoker)(() => this.btnGet.Enabled = true));
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }

            }
            // Set from the worker thread. The timer picks the new value up on its next tick.
            currentMessage = defaultMsg;
        }

        /// <summary>
        /// To set default value for Retries and Timeout
        /// </summary>
        public void setDefaultSettings()
        {
            // Stores the text exactly as typed. Callers reach this only after checkForNumber
            // passes, through updateViewAndList.
            Properties.Settings.Default.coapRetries = txtBoxRetries.Text;
            Properties.Settings.Default.coapTimeOut = txtBoxTimeout.Text;
            Properties.Settings.Default.Save();
        }
       
        // <summary>
        // To validate the Retries/Timeout values and save them as defaults.
        // </summary>
        public bool updateViewAndList()
        {
            // Get, Set, Update and Restart all stop when this returns false, after the message has
            // been shown.
            bool valid = checkForNumber();
            if (valid)
            {
                setDefaultSettings();
            }
            else
            {
                MessageBox.Show("Please Enter a valid number for Retries/Timeout. ", "Enter a valid Number", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return valid;
        }

        public bool checkForNumber()
        {
            bool valid = true;
            // Both fields must pass GeneralValidation.IsNumber. One bad field rejects both.
            if (!GeneralValidation.IsNumber(txtBoxRetries.Text) || !GeneralValidation.IsNumber(txtBoxTimeout.Text))
            {
                valid = false;
            }
            return valid;
        }

        private bool checkForIP()
        {
            bool ip = true;
            if (conv.GetLANIP() == "0.0.0.0")
            {
                MessageBox.Show("Please configure IP in LAN settings for the service.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ip = false;
            }
            return ip;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            if (paramForm != null)
            {
                if (!checkForIP())
                    return;

                if (!updateViewAndList())
                    return;
                // Clearing first means the summary in setValues reports only this run's
                // parameters. Each key is seeded false and marked true later through
                // setStatusValues.
                setDict.Clear();
                // Passing false leaves out parameters whose cell is disabled, so read-only values
                // are never sent.
                Dictionary<int, Parameter> paramDict = getParamList(false);
                if (paramDict.Count > 0)
                {
                    foreach (KeyValuePair<int, Parameter> param in paramDict)
                    {
                        setDict.Add(param.Value.Key, false);
                    }
                    setCoapthread(2, paramDict);
                    if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
                    {
                        // Values are validated only after the connection is known to be free. A
                        // failure returns with the button still enabled.
                        if (!validateParams())
                            return;

                        btnSet.Enabled = false;
                        ApplicationData.coapThreadList[conv.Name] = new Thread(delegate()
                        {
                            setValues(paramDict);
                        });
                        ApplicationData.coapThreadList[conv.Name].Start();
                    }
                    else
                    {
                        MessageBox.Show("Connection still in use.Please wait for previous connection to end.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Please select atleast one Parameter to perform the operation.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends one SET per parameter, with progress computed the same way as in getValues.
        /// setStatus records whether every request reached the device and decides whether the
        /// summary is shown.
        /// </summary>
        private void setValues(Dictionary<int, Parameter> paramDict)
        {
            bool setStatus = true;
            try
            {
                Invoke(statusFunc, 0, "Initializing Connection.Please Wait.");
                int len = 1;
                int num = 0;
                coapWrapper coap = getCoapWrapper();
                foreach (KeyValuePair<int, Parameter> item in paramDict)
                {
                    if (item.Value.IsCellEnabled)
                    {
                        coap.SetupClient(conv.GetLANIP(), 5683, false);
                        num = (len * 100) / paramDict.Count;
                        string value = item.Value.CellValue.ToString();
                        //IPV6 Address Convertion
                        if (item.Value.Key == "MCGGLOBAL" || item.Value.Key == "MCGNOD" || item.Value.Key == "PREFIX")
                        {
                            string Ipv6 = changeIPV6address(item.Value.CellValue.ToString());
                            value = Ipv6.Replace(":",string.Empty);
                        }
                        // All spaces are removed from every value, so for example a link key typed
                        // as spaced byte pairs goes out as one hex run.
                        value= value.Replace(" ",string.Empty);
                        coap.set(item.Value, urlPath[item.Key], value, num);
                        // Spins until the wrapper clears setParamValue, meaning the request
                        // finished, or clears reqStatus, meaning it failed.
                        while (coap.setParamValue && coap.reqStatus)
                        {
                            //wait
                        }
                        // On failure the parameter is reported, the wrapper is dropped, and the
                        // remaining parameters are skipped. setStatus false then suppresses the
                        // summary below.
                        if (!coap.reqStatus)
                        {
                            setStatus = false;
                            MessageBox.Show("Set unsuccessfull for " + item.Value.HeaderText + ". Failed to contact device.", "Operation Terminated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            closeCoapWrapper();
                            break;
                        }
                        len++;
                    }

                }
            }
            catch (Exception e)
            {
                closeCoapWrapper();
            }
            finally
            {
                try
                {
                    this.btnSet.Invoke((MethodInvoker)(() => this.btnSet.Enabled = true));
                    string headerstr = string.Empty;
                    bool resFlag = false;
                    // Builds a comma-separated list of header texts for the keys the wrapper
                    // marked true. If any of PANID, CHNID, MCGGLOBAL, MCGNOD or LINKKEY succeeded,
                    // the message also asks for a restart. If no key was marked, the set is
                    // reported as unsuccessful.
                    if (setStatus)
                    {
                        foreach(KeyValuePair<String,bool> item in setDict)
                        {
                            if (item.Value)
                            {
                                if (String.IsNullOrEmpty(headerstr))
                                    headerstr = getHeaderText(item.Key);
                                else
                                    headerstr = headerstr + "," + getHeaderText(item.Key);
                                if (item.Key == "PANID" || item.Key == "CHNID" || item.Key == "MCGGLOBAL" || item.Key == "MCGNOD" || item.Key == "LINKKEY")
                                {
                                    resFlag = true;
                                }
                            }
                        }
                        if (resFlag)
                            MessageBox.Show("Set Successfull for " + headerstr + ".\nRestart required to reflect the changes.", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                        {
                            if (!String.IsNullOrEmpty(headerstr))
                                MessageBox.Show("Set Successfull for " + headerstr + ".", "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            else
                                MessageBox.Show("Set unsuccessfull.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                        }    
                    }
                    
                }
                catch (Exception e)
                {
                }
            }
            currentMessage = defaultMsg;
        }

        /// <summary>
        /// The path goes into fileName and into the disabled text box. update() reads it from the
        /// text box.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Title = "Send File";
            fd.Filter = "All Files|*.*";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                fileName = fd.FileName;
                txtBoxFile.Text = fileName;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (paramForm != null)
            {
                if (!checkForIP())
                    return;

                if (!updateViewAndList())
                    return;
                // Same slot-and-busy check as for Get, using func 3 with no parameters.
                setCoapthread(3,null);
                if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
                {
                    btnUpdate.Enabled = false;
                    ApplicationData.coapThreadList[conv.Name] = new Thread(() => update());
                    ApplicationData.coapThreadList[conv.Name].Start();
                }
                else
                {
                    MessageBox.Show("Connection still in use.Please wait for previous connection to end.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Issues one PUT of the file to the upload resource, then spins while the wrapper reports
        /// isblockExecuting. No completion message is shown here.
        /// </summary>
        private void update()
        {
            try
            {
                Invoke(statusFunc, 0, "Initializing Connection.Please Wait.");
                coapWrapper coap = getCoapWrapper();
                coap.SetupClient(conv.GetLANIP(), 5683, false);
                string fpath = txtBoxFile.Text;
                coap.put(RF_UPDATE_FIRMWARE, fpath, Coap_Func_Type.UPDATE);
                while (coap.isblockExecuting)
                {
                    //wait
                }
            }
            catch (Exception e)
            {
                closeCoapWrapper();
            }
            finally
            {
                try
                {
                    this.btnUpdate.Invoke((MethodInvoker)(() => this.btnUpdate.Enabled = true));
                }
                catch (Exception e)
                {
                }
            }
            currentMessage = defaultMsg;
        }

        /// <summary>
        /// Hands a received payload to the grid form. Any exception from the grid is swallowed.
        /// </summary>
        public void updateDGV(Parameter param,String payload)
        {
            try
            {
                paramForm.updateDGV(param, payload);
            }
            catch (Exception e)
            {

            }
        }

        private void fclsRFInterface_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        /// <summary>
        /// Splits comma-separated display text and sums the xmlText of each matching entry. If A
        /// maps to 1 and C maps to 4, then "A, C" gives "5". When the sum is 0, including when
        /// nothing matches, the original text is returned.
        /// </summary>
        private string GetXmlValue(string displayText,Parameter parm)
        {
            String returnStr = displayText;
            int Value = 0;
            String[] strArr = displayText.Split(',');
            foreach (String str in strArr)
            {
                foreach (ComboBoxRange cbr in parm.DisplayList)
                {
                    if (cbr.displayText == str.Trim())
                    {
                        Value += Convert.ToInt32(cbr.xmlText);
                        break;
                    }
                }
            }
            if (Value != 0)
            {
                returnStr = Convert.ToString(Value);
            }
            return returnStr;
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one does not test paramForm, but it does use conv
            // and the shared thread list.
            if (!checkForIP())
                return;

            if (!updateViewAndList())
                return;

            setCoapthread(4, null);
            if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
            {
                btnRestart.Enabled = false;
                ApplicationData.coapThreadList[conv.Name] = new Thread(() => restart());
                ApplicationData.coapThreadList[conv.Name].Start();
            }
            else 
            {
                MessageBox.Show("Connection still in use.Please wait for previous connection to end.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Posts once and does not wait on any wrapper flag, so the button comes back as soon as
        /// post returns. Any exception drops the shared wrapper.
        /// </summary>
        private void restart()
        {
            try
            {
                coapWrapper coap = getCoapWrapper();
                coap.SetupClient(conv.GetLANIP(), 5683, false);
                coap.post(restartURL);
            }
            catch (Exception e)
            {
                closeCoapWrapper();
            }
            finally
            {
                try
                {
                    this.btnRestart.Invoke((MethodInvoker)(() => this.btnRestart.Enabled = true));
                }
                catch (Exception e)
                {
                }
            }
            currentMessage = defaultMsg;
        }

        /// <summary>
        /// Checks every row that is both ticked and enabled, reading column 2's edited text and
        /// turning it from display form into xml form through the row's Parameter in Tag. The first
        /// failing row shows a message and returns false.
        /// </summary>
        private bool validateParams()
        {
            bool validate = true;
            for (int pCount = 0; pCount <= paramForm.dgvParameters.RowCount - 1; pCount++)
            {
                Parameter parm = (Parameter)paramForm.dgvParameters.Rows[pCount].Tag;
                string cellvalue = parm.GetXmlValue(Convert.ToString(paramForm.dgvParameters[2, pCount].EditedFormattedValue));
                DataGridViewCheckBoxCell chkcell = (DataGridViewCheckBoxCell)paramForm.dgvParameters.Rows[pCount].Cells[0];
                if (parm.IsCellEnabled && Convert.ToBoolean(chkcell.EditedFormattedValue))
                {
                    if (parm.Key == "MCGGLOBAL" || parm.Key == "MCGNOD" || parm.Key == "PREFIX")
                    {
                        String ipv6 = changeIPV6address(cellvalue);
                        // The address check is applied to the cell text itself.
                        if (!GlobalData.GeneralValidation.isValidIPV6Address(cellvalue))
                        {
                            MessageBox.Show("Please enter a valid IPV6 address for " + parm.HeaderText + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    if (parm.Key == "LINKKEY")
                    {
                        // Spaces are removed before the link key is checked, so spaced byte pairs
                        // are accepted.
                        if (!IsValidUpdateKey(cellvalue.Replace(" ", string.Empty)))
                        {
                            MessageBox.Show("Enter a valid 16 byte Link Key.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    if (string.IsNullOrEmpty(cellvalue))
                    {
                        MessageBox.Show("Enter a valid value for " + parm.HeaderText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // All other rules for the element and parameter are applied by
                    // dgvParamFns.ValidateParam.
                    if (!dgvParamFns.ValidateParam(currGenObj.Elementkey, parm, cellvalue))
                    {
                        return false;
                    }
                }
            }
            return validate;
        }

        /// <summary>
        /// Accepts text of even length in which every two-character pair parses as hex and at least
        /// one pair is not "00". So "0A1B" passes, "0A1" fails on length, "0G" fails to parse, and
        /// "0000" fails as all zeros. An empty string skips the loop and is rejected as all zeros.
        /// </summary>
        public bool IsValidUpdateKey(string updateKey)
        {
            string byte4 = string.Empty;
            long encKeyBytes_int = 0;
            bool IsKeyAllZeroes = true;
            bool res = true;
            if (updateKey.Length % 2 != 0)
                return false;
            for (int i = 0; i < updateKey.Length; i = i + 2)
            {
                byte4 = updateKey.Substring(i, 2);
                if (byte4 != "00")
                    IsKeyAllZeroes = false;
                res = Int64.TryParse(byte4, NumberStyles.HexNumber, null, out encKeyBytes_int);
                if (!res)
                {
                    return false;
                }
            }
            if (IsKeyAllZeroes)
                return false;
            else
                return res;
        }

        /// <summary>
        /// Returns an empty string for text that does not parse or is not IPv6. Otherwise it writes
        /// all eight groups as four lowercase hex digits, so 2001:db8::1 becomes
        /// 2001:0db8:0000:0000:0000:0000:0000:0001.
        /// </summary>
        private string changeIPV6address(String addressToParse)
        {
            string result = string.Empty;
            System.Net.IPAddress add;
            if (IPAddress.TryParse(addressToParse, out add))
            {

                if (add.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    byte[] ipv6Address = add.GetAddressBytes();
                    string ipv6Hex = string.Format("{0:x2}{1:x2}:{2:x2}{3:x2}:{4:x2}{5:x2}:{6:x2}{7:x2}:{8:x2}{9:x2}:{10:x2}{11:x2}:{12:x2}{13:x2}:{14:x2}{15:x2}", ipv6Address[0], ipv6Address[1], ipv6Address[2], ipv6Address[3], ipv6Address[4], ipv6Address[5], ipv6Address[6], ipv6Address[7], ipv6Address[8], ipv6Address[9], ipv6Address[10], ipv6Address[11], ipv6Address[12], ipv6Address[13], ipv6Address[14], ipv6Address[15]);
                    result = ipv6Hex.ToString();
                }
            }
            return result;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (paramForm != null)
            {
                // Column 2 is reset unless a worker for this converter is still running. A
                // converter with no thread entry yet is reset directly.
                if (ApplicationData.coapThreadList.ContainsKey(conv.Name))
                {
                    if (!ApplicationData.coapThreadList[conv.Name].IsAlive)
                    {
                        paramForm.resetColumn(2);
                    }
                    else
                    {
                        MessageBox.Show("Resource still in use.\nPlease wait for previous Operation to finish to reset the table.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    paramForm.resetColumn(2);
                }
            }
        }
    }
}
