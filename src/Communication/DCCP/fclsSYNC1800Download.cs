/*
 * Sends a SYNC1811 device's configuration, either whole or as chosen sections, over CoAP to a WAN
 * address or over a serial port. The Download button validates the form, encodes the chosen
 * objects into byte buffers keyed by URL path in urlBufferList, then starts one background thread
 * (downloadThroughCoAP or downloadthruSerialCOM) and pumps UI events until it ends. Worker threads
 * report progress through statusFunc with BeginInvoke. They leave their outcome in message and
 * dialogRes, which the UI thread reads only after Join. Close, form closing and terminateProcess
 * shut down the CoAP wrapper, abort the thread and close the serial port.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.UserInterface;
using System.IO;
using System.Net;
using EasyConnect.Communication.COAP;
using EasyConnect.AppWrapper;
using EasyConnect.AppWrapper.Communication.SerialCommnctn;
using System.IO.Ports;
using System.Collections;
using EasyConnect.UserInterface.Communication.REST;

namespace EasyConnect.Communication.DCCP
{
    public partial class fclsSYNC1800Download : EasyConnect.UserInterface.Veldario_Form_Template
    {
        #region Variables

        private const string FROM_PROJECT_FILE = "<From the configuration>";
        /// <summary>
        /// Each path is a key of urlBufferList and the URL of one CoAP PUT; getURLTagId maps each
        /// path to the one-byte tag that prefixes its buffer on the serial link.
        /// </summary>
        private const string full_config = "/DeviceSettings/FULL_CONFIG";
        private const string dialup_config = "/DeviceSettings/DIALUP_CONFIG";
        private const string serial_config = "/DeviceSettings/SERIAL_CONFIG";
        private const string device_config = "/DeviceSettings/DEVICE_CONFIG";
        private const string registration_config = "/DeviceSettings/REGISTRATION_CONFIG";
        private const string tunnel_config = "/DeviceSettings/TUNNEL_CONFIG";

        private DCCPCommnController dccpCtrlr = null;

        /// <summary>
        /// Element key of the converter being downloaded; fillURLBufferList and getGenericObjects
        /// pick the converter whose Elementkey equals it.
        /// </summary>
        public string elementKey = null;

        private ConfigurationController configCtrl = null;
        private ProjectFileController projFileCtrlr = null;

        /// <summary>
        /// Converters keyed by their Name cell value and rebuilt by initControls; when two
        /// converters share a name, only the first is kept and the second can never be matched by
        /// element key.
        /// </summary>
        private Dictionary<string, Converter> convList = null;

        /// <summary>
        /// Set by initControls from the matching SYNC1811's DEVTYPE parameter: "2" when it reads
        /// "2", otherwise "1". Only with "2" do the tunnel, dial-up and registration sections take
        /// part in a download.
        /// </summary>
        string devType = "1";

        /// <summary>
        /// Application wrapper obj.
        /// </summary>
        ECWrapper appWrapperObj = null;

        /// <summary>
        /// Download type
        /// </summary>
        DOWN_Type downType = DOWN_Type.WAN;

        /// <summary>
        /// Main Download Form
        /// </summary>
        Form formMainDownload = null;

        /// <summary>
        /// Download Form type.
        /// </summary>
        int downFormType = 0;

        //Download BufferList
        Dictionary<string, byte[]> urlBufferList = new Dictionary<string, byte[]>();

        //Serial port
        SerialPort port = null;

        // Download thread list
        List<Thread> threadTable = new List<Thread>();
        /// <summary>
        /// The worker thread of the current download. A non-empty threadTable marks that a download
        /// was started and not yet cleaned up, and terminateProcess aborts this thread while it is
        /// alive.
        /// </summary>
        Thread startDownload = null;

        //Dialog result flag
        int dialogRes = 0;

        //Download Result
        string message = string.Empty;

        #region CoAP

        /// <summary>
        /// Shared between the CoAP worker and the UI thread: close, updateUI, FormClosing and
        /// terminateProcess shut it down and set it to null, which also ends the worker's wait for
        /// a reply.
        /// </summary>
        _1811coapWrapper coapWrap = null;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// For WAN- Download.
        /// </summary>
        public fclsSYNC1800Download(string eleKey)
        {
            // InitializeComponent must run first because initControls fills and selects items in
            // the combo boxes it creates.
            InitializeComponent();

            dccpCtrlr = new DCCPCommnController();

            this.configCtrl = ConfigurationController.Instance();
            this.elementKey = eleKey;
            this.projFileCtrlr = ProjectFileController.Instance();

            // statusFunc is the delegate that worker threads pass to BeginInvoke, so status
            // updates run on the UI thread.
            statusFunc = new StatusFunc(updateStatusValues);

            appWrapperObj = ECWrapper.Instance();
            // initControls runs last, once configCtrl is set, since it reads every device from it.
            initControls(eleKey);
        }

        /// <summary>
        /// From Download Files
        /// </summary>
        public fclsSYNC1800Download(string eleKey, fclsDownloadFiles mainDownload)
        {
            InitializeComponent();

            dccpCtrlr = new DCCPCommnController();

            this.configCtrl = ConfigurationController.Instance();
            formMainDownload = mainDownload;
            // Unlike the first constructor, an empty key leaves the field at its current null
            // value, while initControls still receives the key exactly as passed.
            if (!string.IsNullOrEmpty(eleKey))
                this.elementKey = eleKey;
            this.projFileCtrlr = ProjectFileController.Instance();

            statusFunc = new StatusFunc(updateStatusValues);

            appWrapperObj = ECWrapper.Instance();
            initControls(eleKey);
            // The progress bar stays hidden until updateStatusValues shows it on the first status
            // update.
            prgBar.Visible = false;
        }

        /// <summary>
        /// Constructor called through MaintenanceForm.
        /// </summary>
        /// <param name="eleKey"></param>
        /// <param name="mainDownload"></param>
        /// <param name="formType"></param>
        public fclsSYNC1800Download(string eleKey, Form mainDownload, int formType)
        {
            InitializeComponent();

            dccpCtrlr = new DCCPCommnController();

            this.configCtrl = ConfigurationController.Instance();
            formMainDownload = mainDownload;
            // The default downFormType of 0, used by the other constructors, makes
            // changeControlStatus treat the owner as fclsDownloadFiles; any other value treats it
            // as fclsGenericDownload.
            downFormType = formType;
            if (!string.IsNullOrEmpty(eleKey))
                this.elementKey = eleKey;
            this.projFileCtrlr = ProjectFileController.Instance();

            statusFunc = new StatusFunc(updateStatusValues);

            appWrapperObj = ECWrapper.Instance();
            initControls(eleKey);
            prgBar.Visible = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Switches the form to another converter by rebuilding the lists, defaults and devType;
        /// the new name and model are appended to the current title text.
        /// </summary>
        public void changeConverter(string eleKey)
        {
            this.elementKey = eleKey;
            initControls(eleKey);
        }

        /// <summary>
        /// Initializing form controls.
        /// </summary>
        /// <param name="eleKey"></param>
        void initControls(string eleKey)
        {
            // The RALBETO tab is never offered here. Connection mode only lists WAN and serial.
            if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);

            // Setting index 0 raises cmbDownloadType_SelectedIndexChanged only when the index
            // actually changes; on the first call that disables and unchecks the section boxes.
            cmbDownloadType.SelectedIndex = 0;

            convList = new Dictionary<string, Converter>();
            // The converter name is the dictionary key, so a converter whose name is already
            // present is skipped entirely.
            foreach (Converter controller in configCtrl.GetAllDevices())
            {
                Parameter param = (Parameter)controller.Parameters["Name"];
                if (!convList.ContainsKey(param.CellValue))
                {
                    convList.Add(param.CellValue, controller);
                    if (controller.converterType == ConverterList.SYNC1811)
                    {
                        if (controller.Elementkey == eleKey)
                        {
                            this.Text = this.Text + " " + param.CellValue + "-SYNC1811-M1( Cellular Gateway)";
                            // devType is only changed for the SYNC1811 whose element key matches;
                            // with no match it keeps its previous value.
                            if (((Parameter)controller.Parameters["DEVTYPE"]).XmlInnerText == "2")
                            {
                                devType = "2";
                            }
                            else
                            {
                                devType = "1";
                            }
                        }
                    }
                }
            }

            /*Serial COM*/

            string[] comports = SerialPort.GetPortNames();
            cmbPorts.Items.Clear();
            cmbBoxRALBETOPort.Items.Clear();
            // With no serial ports, both port lists stay empty and no index is set; validateForm
            // then rejects a serial download.
            if (comports.Length > 0)
            {
                foreach (string serialPort in comports)
                {
                    cmbPorts.Items.Add(serialPort);
                    cmbBoxRALBETOPort.Items.Add(serialPort);
                }
                cmbPorts.SelectedIndex = 0;
                cmbBoxRALBETOPort.SelectedIndex = 0;
            }
            // On DropDownList combo boxes, setting Text selects the item with that text, so these
            // lines pick defaults of 1 stop bit, 115200 baud, no parity and 8 data bits on both
            // serial tabs.
            cmbBoxSMSSB.Text = "1";
            cmbSB.Text = "1";
            
            cmbBoxRALBETOBaud.Text = "115200";
            cmbBaud.Text = "115200";
            
            cmbBoxRALBETOParity.Text = "None";
            cmbParity.Text = "None";
            
            cmbDB.Text = "8";
            cmbBoxSMSDB.Text = "8";

            /*IP Address*/

            cmbIPAddress.Items.Clear();
            cmbIPAddress.Items.Add("Use WAN IP");
            cmbIPAddress.Items.Add("Use Serial Port");
            // Items.Clear left the index at -1, so selecting 0 always raises
            // cmbIPAddress_SelectedIndexChanged, which shows the WAN tab and sets downType to WAN.
            cmbIPAddress.SelectedIndex = 0;

            string devID = KeyGenerator.GetDeviceID(eleKey);
            if (!string.IsNullOrEmpty(devID))
            {
                foreach (KeyValuePair<string, Converter> controller in convList)
                {
                    if (KeyGenerator.GetDeviceID(controller.Value.Elementkey) == devID)
                    {
                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(cmbIPAddress.Text))
                cmbIPAddress.Text = Convert.ToString(cmbIPAddress.Items[0].ToString());
        }

        /// <summary>
        /// Update the UI Status.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="statusMsg"></param>
        public override void updateStatusValues(int value, string statusMsg)
        {
            // Runs on the UI thread and is reached from workers through statusFunc or a
            // MethodInvoker passed to BeginInvoke. Any exception, such as a value outside the
            // progress bar's range, is swallowed, so a status update never ends its caller.
            try
            {
                lblStatus.Visible = true;
                prgBar.Visible = true;
                prgBar.Value = value;
                lblStatus.Text = statusMsg;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Validate form.
        /// </summary>
        /// <returns></returns>
        bool validateForm()
        {
            // For Selected Files at least one section box must be checked; for Full Configuration
            // the boxes are disabled and unchecked, so this check is skipped.
            if (cmbDownloadType.SelectedIndex == 1)
            {
                if (!chkBxDialupSett.Checked && !chkRegSettings.Checked && 
                    !chkSerialSettings.Checked && !chkTunnelSettings.Checked && !chkBoxDevSettings.Checked)
                {
                    MessageBox.Show("Please Select atleast one option to Download."
                       , "Select Option", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            // This compares references; it matches because initControls added the items from the
            // same string literals, which C# interns.
            if (cmbIPAddress.SelectedItem == (object)"Use WAN IP")
            {
                if ((rBtnIP.Checked && GeneralValidation.isIPAddressZero(ipAddrConnect.Text)) || !GeneralValidation.isValidIPAddress(ipAddrConnect.Text))
                {
                    MessageBox.Show("Please enter a valid IP Address to connect.",
                       "Invalid IP", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                else if (rBtnHost.Checked && txtHostName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter a valid Host Name to connect.",
              "HostName", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                else if (rBtnHost.Checked && txtHostName.Text.Trim() != string.Empty)
                {
                    try
                    {
                        // The resolved addresses are not kept: the lookup only proves the name
                        // resolves, and getDeviceIPAddress resolves it again on the worker thread.
                        IPAddress[] ipList = System.Net.Dns.GetHostAddresses(txtHostName.Text.Trim());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid Host Name. Please enter a valid Host Name .",
                     "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            // Same reference comparison as for the WAN item; a serial download needs a port name.
            if (cmbIPAddress.SelectedItem == (object)"Use Serial Port")
            {
                if (string.IsNullOrEmpty(cmbPorts.Text))
                {
                    MessageBox.Show("Please select a Com port.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fill URL path and corresponding data buffer.
        /// </summary>
        /// <returns></returns>
        private bool fillURLBufferList()
        {
            // Cleared first so that entries from an earlier run are never sent again.
            urlBufferList.Clear();

            // Index 0 sends one buffer holding every object under full_config; index 1 sends one
            // buffer per checked section, each under its own path.
            if (cmbDownloadType.SelectedIndex == 0)
            {
                byte[] dataBuffer = getDataBuffer();
                // An empty buffer means no objects were collected for elementKey;
                // getGenericObjects also returns an empty list after an exception.
                if (dataBuffer.Length == 0)
                {
                    MessageBox.Show("Empty configuration . Please create a valid configuration to download."
                            , "Invalid Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                urlBufferList.Add(full_config, getDataBuffer());
            }
            else
            {
                List<GenericObject> listGenObj = new List<GenericObject>();
                foreach (KeyValuePair<string, Converter> control in convList)
                {
                    if (control.Value.converterType == ConverterList.SYNC1811)
                    {
                        if (control.Value.Elementkey == elementKey)
                        {
                            // Device settings are encoded from the converter object itself. The
                            // other sections come from its children, where getObject finds each
                            // element type at any depth.
                            if (chkBoxDevSettings.Checked) urlBufferList.Add(device_config, getObjectParameters(control.Value));

                            listGenObj = getChildList(control.Value);

                            if (chkTunnelSettings.Checked) urlBufferList.Add(tunnel_config, getObjectParameters(getObject(ElementType.Tunnel, listGenObj)));
                            if (chkBxDialupSett.Checked) urlBufferList.Add(dialup_config, getObjectParameters(getObject(ElementType.CellularDialUp, listGenObj)));
                            if (chkRegSettings.Checked) urlBufferList.Add(registration_config, getObjectParameters(getObject(ElementType.Registration, listGenObj)));
                            if (chkSerialSettings.Checked) urlBufferList.Add(serial_config, getObjectParameters(getObject(ElementType.SerialPortS1, listGenObj)));
                        }
                    }
                }

                // validateForm guarantees a checked section, so an empty list here means no
                // SYNC1811 converter carries elementKey.
                if (urlBufferList.Count == 0)
                {
                    MessageBox.Show("Empty configuration . Please create a valid configuration to download."
                            , "Invalid Configuration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// To get Data buffer.
        /// </summary>
        /// <returns></returns>
        private byte[] getDataBuffer()
        {
            // Concatenates the encoded parameters of each object, in getGenericObjects order, into
            // a 1000-byte scratch buffer, then copies out only the used length. A converter
            // encoding to 40 bytes followed by a serial port encoding to 12 gives a 52-byte buffer
            // with the serial bytes at offset 40.
            List<GenericObject> listObjects = getGenericObjects();

            byte[] allParams = new byte[1000];
            int paramStart = 0;
            byte[] param;
            foreach (GenericObject obj in listObjects)
            {
                param = getObjectParameters(obj);
                param.CopyTo(allParams, paramStart);
                paramStart += param.Length;
            }

            byte[] dataBuffer = new byte[paramStart];
            for (int i = 0; i < paramStart; i++)
            {
                dataBuffer[i] = allParams[i];
                // Each byte is also written to the console, separated by spaces.
                Console.Write(dataBuffer[i] + " ");
            }

            return dataBuffer;
        }

        /// <summary>
        /// To get child list.
        /// </summary>
        /// <param name="genObj"></param>
        /// <returns></returns>
        List<GenericObject> getChildList(GenericObject genObj)
        {
            // With more than one child, a Settings child is replaced by its own children and every
            // other child is kept as it is; with exactly one child, that child's children are
            // returned. Children [Settings{Tunnel, Registration}, SerialPortS1] give [Tunnel,
            // Registration, SerialPortS1].
            List<GenericObject> listObjects = new List<GenericObject>();

            if (genObj.ChildList.Count > 1)
            {
                foreach (GenericObject childObj in genObj.ChildList)
                {
                    GenericObject uChild = childObj;

                    if (uChild.ElementType == ElementType.Settings)
                    {
                        foreach (GenericObject uChild1 in uChild.ChildList)
                        {
                            listObjects.Add(uChild1);
                        }
                    }
                    else
                    {
                        listObjects.Add(uChild);
                    }
                }
            }
            else if (genObj.ChildList[0].ChildList.Count > 0)
            {
                foreach (GenericObject childObj in genObj.ChildList[0].ChildList)
                {
                    GenericObject uChild = childObj;
                    listObjects.Add(uChild);
                }
            }

            return listObjects;
        }

        /// <summary>
        /// To get Generic Object List.
        /// </summary>
        /// <returns></returns>
        List<GenericObject> getGenericObjects()
        {
            List<GenericObject> listObjects = new List<GenericObject>();

            try
            {
                // Only Full Configuration builds a list; for Selected Files the list stays empty.
                if (cmbDownloadType.SelectedIndex == 0)
                {
                    List<GenericObject> childList;
                    foreach (KeyValuePair<string, Converter> controller in convList)
                    {
                        if (controller.Value.Elementkey == elementKey)
                        {
                            // Order matters because getDataBuffer concatenates in list order: the
                            // converter first, then for devType "2" its first Tunnel,
                            // CellularDialUp and Registration children, then its first
                            // SerialPortS1 child for every type.
                            listObjects.Add(controller.Value);
                            childList = getChildList(controller.Value);
                            if (childList.Count > 0)
                            {
                                if (devType == "2")
                                {
                                    fillObjList(ref listObjects, ElementType.Tunnel, childList);
                                }
                                if (devType == "2") fillObjList(ref listObjects, ElementType.CellularDialUp, childList);
                                if (devType == "2") fillObjList(ref listObjects, ElementType.Registration, childList);
                                fillObjList(ref listObjects, ElementType.SerialPortS1, childList);
                            }
                            // Stops at the first converter whose key matches.
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            // Any exception while collecting is swallowed, and the objects gathered up to that
            // point are returned.
            return listObjects;
        }

        /// <summary>
        /// To fill object list.
        /// </summary>
        /// <param name="listObjects"></param>
        /// <param name="eleType"></param>
        /// <param name="childList"></param>
        void fillObjList(ref List<GenericObject> listObjects, ElementType eleType, List<GenericObject> childList)
        {
            // Appends only the first child of the given type; an absent type adds nothing.
            for (int i = 0; i < childList.Count; i++)
            {
                if (childList[i].ElementType == eleType)
                {
                    listObjects.Add(childList[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// To get specific object.
        /// </summary>
        /// <param name="eleType"></param>
        /// <param name="childList"></param>
        /// <returns></returns>
        GenericObject getObject(ElementType eleType, List<GenericObject> childList)
        {
            // Searches depth first, with each child's subtree searched before the child itself is
            // compared. A match at this level is returned at once. When nothing at this level
            // matches, the result comes from the last child that has children of its own, because
            // each subtree search overwrites retChild.
            GenericObject retChild = null;
            for (int i = 0; i < childList.Count; i++)
            {
                if (childList[i].ChildList.Count > 0)
                    retChild = getObject(eleType, childList[i].ChildList);

                if (childList[i].ElementType == eleType)
                {
                    return childList[i];
                }
            }

            return retChild;
        }
        /// <summary>
        /// To get parameter count.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        int getParamCount(Hashtable parameters)
        {
            // Heading rows are excluded, so the count covers only value parameters;
            // getObjectParameters uses it to bound the range of tags it probes.
            int paramCount = 0;
            foreach (Parameter param in parameters.Values)
            {
                if (!param.IsHeading)
                {
                    paramCount++;
                }
            }
            return paramCount;
        }

        /// <summary>
        /// To get object parameters.
        /// </summary>
        /// <param name="genObj"></param>
        /// <returns></returns>
        byte[] getObjectParameters(GenericObject genObj)
        {
            // Encodes an object's parameters as tag-value records into a 500-byte scratch buffer
            // and returns only the used part. Each object type has a base tag, and the loop probes
            // every tag from the base up to the base plus the parameter count, looking each one up
            // with getParam.
            byte[] allParams = new byte[500];
            int paramStart = 0;
            int start = 0;

            switch (genObj.ElementType)
            {
                case ElementType.Converter:
                    // Base tags are converter 0x00, dial-up 0x28, registration 0x50, serial port
                    // S1 0x78 and tunnel 0xa0; SerialPort and any other type keep 0.
                    start = 0x00;
                    break;
                case ElementType.SerialPortS1:
                    start = 0x78;
                    break;
                case ElementType.Tunnel:
                    start = 0xa0;
                    break;
                case ElementType.Registration:
                    start = 0x50;
                    break;
                case ElementType.CellularDialUp:
                    start = 0x28;
                    break;
                case ElementType.SerialPort:
                    break;
            }

            // A SerialPortS1 object with 5 non-heading parameters probes tags 0x78 through 0x7D,
            // six lookups; a tag with no parameter adds nothing.
            int paramCount = getParamCount(genObj.Parameters);

            int decHexStart = start;

            Parameter param = null;
            for (int decHex = decHexStart; decHex <= decHexStart + paramCount; decHex++)
            {

                // start is the tag being probed and rises together with decHex.
                param = getParam(start, genObj);
                // A parameter is written only when it has a grid position (RowColIndex not -1) or
                // is CONRETRY.
                if (param != null && (param.Key.Equals("CONRETRY") || param.RowColIndex != -1))
                {
                    // The dial-up object's NTPSERVER has its own layout, chosen by the CONNTYPE
                    // parameter.
                    if (genObj.ElementType == ElementType.CellularDialUp && param.Key.Equals("NTPSERVER"))
                    {
                        // The tag byte is the hex text after its two-character prefix, so "0x2A"
                        // gives 0x2A.
                        allParams[paramStart] = Convert.ToByte(param.hexVal.Substring(2), 16);
                        paramStart += 1;

                        // A CONNTYPE other than the two values below writes the tag byte alone.
                        Parameter ntptype = (Parameter)genObj.Parameters["CONNTYPE"];

                        if (ntptype.CellValue == "IP Address")
                        {
                            byte[] allParamsnum = new byte[6];
                            allParamsnum[0] = Convert.ToByte(0x04);
                            allParamsnum[1] = Convert.ToByte(0x01);
                            string[] data = param.CellValue.Split('.');
                            allParamsnum[2] = Convert.ToByte(data[0].ToString());
                            allParamsnum[3] = Convert.ToByte(data[1].ToString());
                            allParamsnum[4] = Convert.ToByte(data[2].ToString());
                            allParamsnum[5] = Convert.ToByte(data[3].ToString());
                            allParamsnum.CopyTo(allParams, paramStart);
                            paramStart += 6;
                        }
                        else if (ntptype.CellValue == "Host Name")
                        {
                            // For a host name the record is the tag, the text length, 0x02, then
                            // the ASCII text without trailing spaces, so "ntp" gives 03 02 6E 74
                            // 70 after the tag.
                            int paramLength = param.XmlInnerText.TrimEnd().Length;
                            byte[] valueBuffer2 = new byte[2 + paramLength];
                            valueBuffer2[0] = Convert.ToByte(paramLength);
                            valueBuffer2[1] = Convert.ToByte(0x02);
                            byte[] stringVal = Encoding.ASCII.GetBytes(param.XmlInnerText.TrimEnd());
                            stringVal.CopyTo(valueBuffer2, 2);
                            valueBuffer2.CopyTo(allParams, paramStart);
                            paramStart = paramStart + 2 + paramLength;
                        }
                    }
                    else if (param.Key != "SERIALNUM")
                    {
                        allParams[paramStart] = Convert.ToByte(param.hexVal.Substring(2), 16);
                        paramStart += 1;
                        // dataType selects how the value after the tag byte is encoded; a type not
                        // listed here writes the tag byte alone.
                        switch (param.dataType)
                        {
                            // ASCII text without trailing spaces, preceded by a length byte unless
                            // the parameter is shown as a combo box: "abc" in a text cell gives 03
                            // 61 62 63.
                            case 5:
                                byte[] value = Encoding.ASCII.GetBytes(param.XmlInnerText.TrimEnd());
                                if (param.DisplayControl != GridViewControlType.COMBOBOX)
                                {
                                    allParams[paramStart] = (byte)value.Length;
                                    paramStart++;
                                }
                                value.CopyTo(allParams, paramStart);
                                paramStart += value.Length;
                                break;
                            // A single byte taken from the integer text.
                            case 1:
                                byte[] allParamsnum = new byte[1];
                                allParamsnum[0] = (byte)Convert.ToInt32(param.XmlInnerText);
                                allParamsnum.CopyTo(allParams, paramStart);
                                paramStart += allParamsnum.Length;
                                break;
                            // Two bytes, low byte first: 1000 (0x03E8) gives E8 03.
                            case 2:
                                int valueParam = Convert.ToInt32(param.XmlInnerText);
                                byte[] valueBuffer = new byte[2];
                                valueBuffer[1] = (byte)(valueParam >> 8);
                                valueBuffer[0] = (byte)(valueParam);
                                valueBuffer.CopyTo(allParams, paramStart);
                                paramStart += valueBuffer.Length;
                                break;
                            // Four bytes, low byte first: 70000 (0x00011170) gives 70 11 01 00.
                            case 4:
                                int valueParamint = Convert.ToInt32(param.XmlInnerText);
                                byte[] valueBufferint = new byte[4];
                                valueBufferint[3] = (byte)(valueParamint >> 24);
                                valueBufferint[2] = (byte)(valueParamint >> 16);
                                valueBufferint[1] = (byte)(valueParamint >> 8);
                                valueBufferint[0] = (byte)(valueParamint);
                                valueBufferint.CopyTo(allParams, paramStart);
                                paramStart += valueBufferint.Length;
                                break;
                            case 6:
                                byte[] allParamsip = new byte[4];
                                string[] ip = param.XmlInnerText.Split('.');
                                allParamsip[0] = Convert.ToByte(ip[0].ToString());
                                allParamsip[1] = Convert.ToByte(ip[1].ToString());
                                allParamsip[2] = Convert.ToByte(ip[2].ToString());
                                allParamsip[3] = Convert.ToByte(ip[3].ToString());
                                allParamsip.CopyTo(allParams, paramStart);
                                paramStart += allParamsip.Length;
                                break;
                            // Text of the form a:b as two bytes, each part 0 to 255 or
                            // Convert.ToByte throws: 5:20 gives 05 14.
                            case 7:
                                byte[] allParamsport = new byte[2];
                                string[] hostport = param.XmlInnerText.Split(':');
                                allParamsport[0] = Convert.ToByte(hostport[0].ToString());
                                allParamsport[1] = Convert.ToByte(hostport[1].ToString());
                                allParamsport.CopyTo(allParams, paramStart);
                                paramStart += allParamsport.Length;
                                break;
                        }
                    }
                }
                // The tag advances even when no parameter was found for it.
                start += 1;
            }
            // Only the bytes actually written are returned.
            byte[] dataBuff = new byte[paramStart];
            Array.Copy(allParams, dataBuff, paramStart);
            return dataBuff;
        }

        /// <summary>
        /// To get parameter info.
        /// </summary>
        /// <param name="decHex"></param>
        /// <param name="genObj"></param>
        /// <returns></returns>
        Parameter getParam(int decHex, GenericObject genObj)
        {
            // Returns the first parameter, in hashtable enumeration order, whose tag text after
            // its two-character prefix parses as hex to decHex, so "0x7A" matches 122. Parameters
            // with no tag text are skipped, and null is returned when none matches.
            Parameter retParam = null;

            foreach (Parameter param in genObj.Parameters.Values)
            {
                if (!string.IsNullOrEmpty(param.hexVal))
                {
                    if (Convert.ToInt16(param.hexVal.Substring(2), 16) == decHex)
                    {
                        return param;
                    }
                }
            }

            return retParam;
        }

        #region Function for Download thru CoAP

        /// <summary>
        /// To download the configuration thru CoAP.
        /// </summary>
        private void downloadThroughCoAP(object obj)
        {
            try
            {
                #region TRY

                // Runs on a worker thread started by btnDownload_Click with a CommonValues
                // argument, and updates controls through BeginInvoke. It leaves its outcome in
                // message, which the UI thread reads after Join.
                CommonValues cmnvalues = (CommonValues)obj;

                bool status = false;
                message = string.Empty;
                // With the Hostname radio the name is resolved here. An empty result skips the
                // download and leaves message empty, so no result dialog follows.
                string ipAddrs = getDeviceIPAddress(cmnvalues.ipAddress, cmnvalues.hostname);
                if (ipAddrs != string.Empty)
                {
                    this.BeginInvoke(statusFunc, 10, "Connecting to CoAP Device .");
                    coapWrap = new _1811coapWrapper(this, ipAddrs, false);

                    try
                    {
                        // 5683 is the standard CoAP port. A socket error ends the download with a
                        // host-unreachable message and releases the wrapper at once.
                        coapWrap.SetupClient(ipAddrs, 5683, false);
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        message = "Host Unreachable. Please enter a valid device IP Address.";
                        this.BeginInvoke(statusFunc, 0, "Press Download to start downloading.");
                        if (coapWrap != null)
                        {
                            coapWrap.terminateProcess();
                            if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                            coapWrap = null;
                        }
                        return;
                    }

                    string url = string.Empty;
                    this.BeginInvoke(statusFunc, 20, "Sending configuration download request.");
                    //Send Init command
                    _1811CoAPCommnSettingsParams prms = new _1811CoAPCommnSettingsParams();
                    prms.fucnType = Func_Type.PUT;
                    prms.operationType = Operation_Type.DOWNLOAD;

                    int urlcount = 0;

                    // Each entry is one PUT to its URL path, sent and awaited one at a time in
                    // dictionary order.
                    foreach (KeyValuePair<string, byte[]> entry in urlBufferList)
                    {
                        // Reset before each request so that the wait loop cannot see the previous
                        // entry's result.
                        coapWrap.reslt = Result_Type.NULL;
                        urlcount++;

                        url = url + "URL : " + entry.Key.ToString() + "\nData Buffer is : ";
                        for (int i = 0; i < entry.Value.Length; i++)
                        {
                            url = url + entry.Value[i].ToString() + " ";
                        }
                        url += "\n";

                        dialogRes = 0;

                        prms.URL = entry.Key;
                        prms.buffer = entry.Value;

                        //start with an PUT request
                        coapWrap.processCoAPRequest(prms);
                        this.BeginInvoke(statusFunc, 30, "Downloading..." + entry.Key);
                        //It waits for a response from server.
                        while (coapWrap != null && coapWrap.reslt == Result_Type.NULL)
                        {
                            Thread.Sleep(10);
                        }
                        // The null check covers coapWrap being cleared by another thread during
                        // the wait, which also ends the wait loop; that case is reported as a
                        // failure.
                        if(coapWrap != null && coapWrap.reslt == Result_Type.SUCCESS)
                        {
                            // status is never reset, so one successful entry is enough for the
                            // final success message. The last entry reports 100 on success and
                            // every other outcome reports 50, so three successful entries show 50,
                            // 50 and then 100.
                            status = true;
                            int count = 50;
                            if (urlBufferList.Count == urlcount) count = 100;
                            this.BeginInvoke(statusFunc, count, "Downloading completed for : " + entry.Key);
                        }
                        else
                        {
                            this.BeginInvoke(statusFunc, 50, "Failed to download  : " + entry.Key);
                        }
                        // dialogRes becomes 1 after every entry, whether or not it succeeded, so
                        // btnDownload_Click then sets DialogResult OK.
                        dialogRes = 1;
                    }

                    if (status) message = "Successfully completed the download operation..";
                    else
                    {
                        message = "Failed to download the configuration. Try Again.";
                    }
                }
                #endregion
            }
            catch (ThreadAbortException thabEx)
            {

                // Reached when terminateProcess aborts this thread; the exception is appended to a
                // log file, and a failure to write the log is ignored.
                try { File.AppendAllText(@"C:\coapwrap.txt", "Download Thread Abort Exception :" + thabEx.Message + " " + thabEx.StackTrace); }
                catch (Exception) { }
            
            }
            catch (Exception ex)
            {
                try { File.AppendAllText(@"C:\coapwrap.txt", "Download Main catch exception :" + ex.Message + " " + ex.StackTrace); }
                catch (Exception) { }
                message = "Failed to download the configuration. Try Again.";
            }
            finally
            {
                // However the method ends, the wrapper and its client are shut down and cleared,
                // so no client stays open after the thread finishes.
                if (coapWrap != null)
                {
                    coapWrap.terminateProcess();
                    if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                    coapWrap = null;
                }
            }
        }
        #endregion

        #region Function for Download thru Serial COM

        /// <summary>
        /// Function to download configuration thru serial port.
        /// </summary>
        /// <param name="obj"></param>
        private void downloadthruSerialCOM(object obj)
        {
            try
            {
                // Runs on a worker thread. Port settings come from the Serial tab through
                // CommonValues, and the opened port is kept in the field so that Close can shut
                // it.
                CommonValues commVal = (CommonValues)obj;
                port = Serial.initSerialPort(commVal.comport, Convert.ToInt32(commVal.baudrate), commVal.parityVal, Convert.ToInt32(commVal.DB), commVal.SB, this);

                if (port != null)
                {
                    bool status = false;
                    foreach (KeyValuePair<string, byte[]> entry in urlBufferList)
                    {
                        MethodInvoker statusInvoker = new MethodInvoker(() => { updateStatusValues(50, "Downloading.... " + entry.Key); });
                        this.BeginInvoke(statusInvoker);
                        // Each entry goes out as one request: the tag from getURLTagId followed by
                        // the encoded buffer. A 12-byte tunnel buffer becomes 13 bytes starting
                        // with 0x06.
                        byte tagID = getURLTagId(entry.Key);
                        byte[] dataBuffer = new byte[entry.Value.Length + 1];
                        dataBuffer[0] = tagID;
                        Array.Copy(entry.Value, 0, dataBuffer, 1, entry.Value.Length);
                        status = Serial.processReqstData(new SerialDefs.serialState { chWriteBuff = dataBuffer, chReq = 2, nCheckSum = 65535 }, port);
                        // status is overwritten on each pass, so after the loop it reflects only
                        // the last entry.
                        if (status)
                        {
                            MethodInvoker statusInvoker1 = new MethodInvoker(() => { updateStatusValues(50, "Downloading completed for " + entry.Key); });
                            this.BeginInvoke(statusInvoker1);
                        }
                        else
                        {
                            MethodInvoker statusInvoker1 = new MethodInvoker(() => { updateStatusValues(50, "Failed to download " + entry.Key); });
                            this.BeginInvoke(statusInvoker1);
                        }
                    }
                    if (status)
                    {
                        // After the last entry succeeds, polls every 10 ms until
                        // Serial.responseQueue holds a SET_RESP reply; a reply of 0 completes the
                        // download.
                        while (!Serial.responseQueue.ContainsKey(SerialDefs.reqstState.SET_RESP)) { Thread.Sleep(10); }
                        // Any other reply leaves message empty and dialogRes at 0, so no result
                        // dialog is shown and the form stays open.
                        if (Convert.ToByte(Serial.responseQueue[SerialDefs.reqstState.SET_RESP]) == 0)
                        {
                            MethodInvoker statusInvoker = new MethodInvoker(() => { updateStatusValues(100, "Download Completed"); });
                            this.BeginInvoke(statusInvoker);
                            if (!Serial.terminateReqst( port))
                            {
                                MethodInvoker statusInvoker1 = new MethodInvoker(() => { updateStatusValues(100, "Failed to terminate the device."); });
                                this.BeginInvoke(statusInvoker1);
                            }
                            Serial.closePort(port);
                            Serial.disposeTimer();
                            // dialogRes 1 lets btnDownload_Click set DialogResult OK.
                            this.dialogRes = 1;
                            message = "Successfully completed the download operation..";
                        }
                    }
                    else
                    {
                        // A failed last entry closes the port at once and reports failure.
                        Serial.closePort(port);
                        Serial.disposeTimer();
                        message = "Failed to download the configuration. Try Again.";
                    }
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Function to get URL tag id.
        /// </summary>
        /// <param name="urlpath"></param>
        /// <returns></returns>
        byte getURLTagId(string urlpath)
        {
            // Maps each URL path to the one-byte tag used on the serial link; an unknown path
            // gives 0.
            switch (urlpath)
            {
                case full_config:
                    return 0x01;
                case dialup_config:
                    return 0x02;
                case device_config:
                    return 0x03;
                case registration_config:
                    return 0x04;
                case serial_config:
                    return 0x05;
                case tunnel_config:
                    return 0x06;
            }
            return 0x00;
        }

        /// <summary>
        /// To close download thread.
        /// </summary>
        public bool terminateProcess()
        {
            // Acts only when threadTable holds a thread; otherwise nothing is done and false is
            // returned.
            if (threadTable.Count > 0)
            {
                lblStatus.Text = string.Empty;
                prgBar.Visible = true;
                lblStatus.Visible = true;
                prgBar.Value = 75;

                lblStatus.Text = "Terminating process.Please wait .....";
                if (coapWrap != null)
                {
                    coapWrap.terminateProcess();
                    if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                    coapWrap = null;
                }

                // Aborting a live worker raises ThreadAbortException inside it. The port returned
                // by Serial.getSerialPort is closed as well, whichever transport was in use.
                if (startDownload.IsAlive)
                {
                    startDownload.Abort();
                    Serial.closePort(Serial.getSerialPort());
                    Serial.disposeTimer();
                }

                prgBar.Value = 100;
                // Clearing the table makes a later call return false.
                threadTable.Clear();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Function to get Device IP Address.
        /// </summary>
        /// <param name="ipAddrs"></param>
        /// <param name="hostname"></param>
        /// <returns></returns>
        string getDeviceIPAddress(string ipAddrs, string hostname)
        {
            // With the Hostname radio checked, the name is resolved and the first returned address
            // is used; otherwise the typed IP address passes through unchanged. A failed lookup
            // shows a message, resets the status text and returns an empty string.
            try
            {
                if (rBtnHost.Checked)
                {
                    IPAddress[] ipList = System.Net.Dns.GetHostAddresses(hostname);
                    ipAddrs = ipList[0].ToString();
                }
            }
            catch (Exception)
            {
                ipAddrs = string.Empty;
                MessageBox.Show("Invalid Host Name . Please enter a valid Host Name ."
                           , "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.BeginInvoke(statusFunc, 0, "Press Download to start downloading.");
            }

            return ipAddrs;
        }

        /// <summary>
        /// To update UI.
        /// </summary>
        /// <param name="isClose"></param>
        public override void updateUI(bool isClose)
        {
            // Releases any CoAP wrapper and re-enables the inputs.
            if (coapWrap != null)
            {
                coapWrap.terminateProcess();
                if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                coapWrap = null;
            }
            changeControlStatus(true);
        }

        /// <summary>
        /// To change the control status.
        /// </summary>
        void changeControlStatus(bool status)
        {
            // Locks or unlocks the inputs around a download, including the device name and model
            // boxes of the owning form when there is one. downFormType picks the owner's type: 0
            // for fclsDownloadFiles, any other value for fclsGenericDownload.
            btnDownload.Enabled = status;
            tabCtrlSettings.Enabled = status;
            rBtnIP.Enabled = rBtnHost.Enabled = cmbIPAddress.Enabled = cmbDownloadType.Enabled = status;
            if (formMainDownload == null) return;
            if (downFormType == 0)
            {
                ((fclsDownloadFiles)formMainDownload).cmbDeviceName.Enabled = ((fclsDownloadFiles)formMainDownload).cmbDeviceModel.Enabled = status;
            }
            else
            {
                ((fclsGenericDownload)formMainDownload).cmbDeviceName.Enabled = ((fclsGenericDownload)formMainDownload).cmbDeviceModel.Enabled = status;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles close button event.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled first so that a second click cannot run this cleanup again. The serial
                // port and CoAP wrapper are released before terminateProcess aborts any running
                // worker.
                btnClose.Enabled = false;
                if (port != null)
                {
                    Serial.closePort(port);
                    Serial.disposeTimer();
                }

                if (coapWrap != null)
                {
                    coapWrap.terminateProcess();
                    if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                    coapWrap = null;
                }

                terminateProcess();

                this.DialogResult = DialogResult.Cancel;
                // Closing this form closes the owner form as well (disposed while shown, Mono left
                // the main window disabled).
                formMainDownload.Close();
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
        }

        /// <summary>
        /// Handles Download btn event.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation and buffer building run on the UI thread before any thread starts; if
                // either fails, the handler returns with the controls still enabled.
                if (!validateForm()) return;
                message = string.Empty;
                dialogRes = 0;
                if (fillURLBufferList())
                {
                    // Disabling the Download button and other inputs keeps the DoEvents loop below
                    // from starting a second download or changing settings mid-run.
                    changeControlStatus(false);

                    CommonValues cmnVals = null;
                    // downType is set by cmbIPAddress_SelectedIndexChanged. WAN passes the typed
                    // address and host name; SERIAL passes port, baud, parity, data bits and stop
                    // bits from the Serial tab.
                    switch (downType)
                    {
                        case DOWN_Type.WAN:
                            cmnVals = new CommonValues(ipAddrConnect.Text, txtHostName.Text, string.Empty, string.Empty);
                            startDownload = new Thread(downloadThroughCoAP);
                            break;
                        case DOWN_Type.SERIAL:
                            cmnVals = new CommonValues(this.cmbPorts.Text, this.cmbBaud.Text, this.cmbParity.Text, this.cmbDB.Text, this.cmbSB.Text, string.Empty, string.Empty);
                            startDownload = new Thread(downloadthruSerialCOM);
                            break;
                        // RALBETO creates no thread. The RALBETO tab is never offered, so this mode is
                        // never selected.
                        case DOWN_Type.RALBETO:
                            break;
                    }

                    startDownload.IsBackground = true;
                    // Recording the thread in threadTable is what lets terminateProcess find and
                    // abort it.
                    threadTable.Add(startDownload);
                    startDownload.Start(cmnVals);

                    // Application.DoEvents keeps the form painting and lets the workers'
                    // BeginInvoke status updates run; this handler does not return until the
                    // worker finishes.
                    while (startDownload.IsAlive)
                    {
                        Application.DoEvents();
                    }
                    // The thread has already ended, so Join returns at once; message and dialogRes
                    // are final from here on.
                    startDownload.Join();

                    // An empty message means the worker set no result, for example after an abort,
                    // a failed address lookup or a nonzero serial reply.
                    if (message != string.Empty)
                    {
                        MessageBox.Show(message, Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    changeControlStatus(true);

                    if (this.InvokeRequired)
                    {
                        MethodInvoker statusProg = new MethodInvoker(() => { updateStatusValues(0, Resource.pressdownloadtostartdownloading); });
                        this.BeginInvoke(statusProg);
                    }
                    else updateStatusValues(0, Resource.pressdownloadtostartdownloading);

                    threadTable.Clear();
                    // A positive dialogRes sets DialogResult OK, which closes the form when it was
                    // shown with ShowDialog.
                    if (dialogRes > 0) DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
                // Any exception on the UI side shows a generic failure message; the inputs stay as
                // they were when it was thrown.
                MessageBox.Show(Resource.failedtodownload
                    , Resource.download, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cmbDownloadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Full Configuration disables and unchecks every section box. Selected Files always
            // enables the device and serial sections, and enables the dial-up, registration and
            // tunnel sections only for devType "2", the same sections getGenericObjects includes.
            if (cmbDownloadType.SelectedIndex == 0)
            {
                chkBxDialupSett.Enabled = chkRegSettings.Enabled = chkSerialSettings.Enabled = chkTunnelSettings.Enabled = chkBoxDevSettings.Enabled = false;
                chkBxDialupSett.Checked = chkRegSettings.Checked = chkSerialSettings.Checked = chkTunnelSettings.Checked = chkBoxDevSettings.Checked = false;
            }
            else
            {
                chkBxDialupSett.Enabled = chkRegSettings.Enabled = chkSerialSettings.Enabled = chkTunnelSettings.Enabled = chkBoxDevSettings.Enabled = true;
                chkBxDialupSett.Enabled = chkRegSettings.Enabled = chkTunnelSettings.Enabled = (devType == "2") ? true : false;
            }
        }

        

       
        private void cmbIPAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows only the WAN tab, sets downType to WAN and resets the address inputs.
            // Index 1 shows only the Serial tab when the system has a serial port; otherwise it
            // warns and selects index 0 again, which re-enters this handler.
            if (cmbIPAddress.SelectedIndex == 0)
            {
                if (!tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Add(tabWAN);
                if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);
                if (tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Remove(tabSerial);
                tabCtrlSettings.SelectedIndex = 0;
                this.downType = DOWN_Type.WAN;
                rBtnIP.Checked = true;
                txtHostName.Text = string.Empty;
                txtHostName.Enabled = false;
                ipAddrConnect.Text = "0.0.0.0";
                ipAddrConnect.Enabled = true;
            }
            else if (cmbIPAddress.SelectedIndex == 1)
            {
                if (SerialPort.GetPortNames().Length == 0)
                {
                    MessageBox.Show("Serial port is not available in your system.!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbIPAddress.SelectedIndex = 0;
                }
                else
                {
                    if (tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Remove(tabWAN);
                    if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);
                    if (!tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Add(tabSerial);
                    tabCtrlSettings.SelectedIndex = 0;
                    this.downType = DOWN_Type.SERIAL;
                }
            }
            else
            {
                if (tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Remove(tabWAN);
                if (!tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Add(tabRALBETO);
                if (tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Remove(tabSerial);
                tabCtrlSettings.SelectedIndex = 0;
                this.downType = DOWN_Type.RALBETO;
            }
        }

       

        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, which branches on the sender's text rather
            // than its Checked state, and it also runs for the button being unchecked. "IP
            // Address" contains "IP" and "Hostname" does not. Each branch blanks both inputs and
            // enables only the one that matches the sender.
            if (((RadioButton)sender).Text.Contains("IP"))
            {
                txtHostName.Text = string.Empty;
                txtHostName.Enabled = false;
                ipAddrConnect.Text = "0.0.0.0";
                ipAddrConnect.Enabled = true;
            }
            else
            {
                txtHostName.Text = string.Empty;
                txtHostName.Enabled = true;
                ipAddrConnect.Text = "0.0.0.0";
                ipAddrConnect.Enabled = false;
            }
        }
               
        private void fclsSYNC1800Download_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the CoAP wrapper and aborts any running worker whenever the form closes,
            // however it was closed.
            if (coapWrap != null)
            {
                coapWrap.terminateProcess();
                if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                coapWrap = null;
            }

            terminateProcess();

        }

        #endregion
    }
}
