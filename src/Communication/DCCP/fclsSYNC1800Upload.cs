/*
 * Lets the user pull a device's full configuration over a CoAP network link or a serial port and
 * turn it into a configuration device object. Upload runs the transfer on a background thread
 * (uploadThroughCoAP or uploadConfigthruSerialCom) while the UI thread pumps messages. The worker
 * leaves the raw bytes in dataBuffer, a result text in message and a non-zero dialogRes when data
 * arrived; the UI thread joins the worker before reading these fields. getDevice then picks the
 * target converter, first deleting the chosen existing device in Update mode. readBufferData
 * decodes the tagged byte stream into its parameters through the device controller, and the
 * converter is passed to Add1811Device before the parent upload form closes. The Close button
 * stops a CoAP session and aborts a running worker; FormClosed shuts down a CoAP session only.
 */
using EasyConnect.AppWrapper.Communication.SerialCommnctn;
using EasyConnect.UserInterface;
using EasyConnect.EasyConnectObjects;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;


using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.Communication.COAP;

using FlexFieldControlLib;

using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using Veldario.Libs.CoAP.Channels;




 



namespace EasyConnect.Communication.DCCP
{
    public partial class fclsSYNC1800Upload : Veldario_Form_Template
    {
        /// <summary>
        /// Byte count of dataBuffer; readBufferData stops once its index reaches it.
        /// </summary>
        int bufferLength = 0;
        /// <summary>
        /// Set by the Import/Update radio handler; true makes getDevice delete the selected device
        /// before loading the target converter.
        /// </summary>
        bool isUpdateAction = false;
        public delegate void UpdateUIFunc(bool close);
        public UpdateUIFunc updateUIFunc = null;
        /// <summary>
        /// The current worker; terminateProcess aborts it if it is still alive.
        /// </summary>
        Thread startUpload = null;
        /// <summary>
        /// Holds the worker while an upload runs; terminateProcess does nothing while it is empty.
        /// </summary>
        List<Thread> threadTable = new List<Thread>();
        /// <summary>
        /// Set to 1 by a worker once bytes were received and back to 0 on a failed result;
        /// btnUpload_Click decodes only when it is above 0.
        /// </summary>
        int dialogRes = 0;
        ConfigurationController configCtrlr;
        /// <summary>
        /// Cleared in readBufferData when a section cannot be found, which stops decoding.
        /// </summary>
        bool isBuffReadContinue = true;

        /// <summary>
        /// Result text written by a worker and shown in a message box after it ends; empty means no
        /// box is shown.
        /// </summary>
        string message = string.Empty;
        /// <summary>
        /// Target object filled by the upload; set by getDevice and read by getObject and
        /// readBufferData.
        /// </summary>
        EasyConnect.EasyConnectObjects.Converters.Converter converter;
        byte[] dataBuffer;
        /// <summary>
        /// Scratch state for readBufferData, kept in fields between its steps.
        /// </summary>
        string tag;
        string paramVal;
        Parameter parameter;
        int valLength;
        byte[] dataArray;
        /// <summary>
        /// 0 for WAN and 1 for serial; chooses the checks in validateForm and the worker in
        /// btnUpload_Click.
        /// </summary>
        int tabIndex;
        /// <summary>
        /// Resource path requested by the CoAP GET.
        /// </summary>
        const string full_config = "/DeviceSettings/FULL_CONFIG";

        /// <summary>
        /// Parent upload form that supplies the device list and the upload-type combo; it is closed
        /// when the upload succeeds or Close is pressed.
        /// </summary>
        fclsUploadFiles formMainUpload;
        /// <summary>
        /// Live CoAP wrapper, set to null whenever a session ends or is cancelled.
        /// </summary>
        _1811coapWrapper coapWrap;
        /// <summary>
        /// Controller for the target device, set just before readBufferData uses it.
        /// </summary>
        DeviceController devConrlr;

        /// <summary>
        /// Parameterless form: only enables Close and wires the status and UI-update delegates,
        /// with no tab, device list or parent form set up.
        /// </summary>
        public fclsSYNC1800Upload()
        {
            InitializeComponent();
            btnClose.Enabled = true;
            statusFunc = new StatusFunc(updateStatusValues);
            updateUIFunc = new UpdateUIFunc(updateUI);
        }

        /// <summary>
        /// Builds the form for one transport tab chosen by index and ties it to the parent upload
        /// form, whose deviceID and converterList feed the device list.
        /// </summary>
        public fclsSYNC1800Upload(int index, fclsUploadFiles mainUpload)
        {
            InitializeComponent();
            tabIndex = index;
            formMainUpload = mainUpload;

            configCtrlr = ConfigurationController.Instance();
            // The RALBETO tab is removed here, so SelectedIndex refers to the tabs that remain.
            if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);

            // index must be 0 or 1 here, because only WAN and Serial remain; a larger value makes
            // TabPages[index] below throw.
            tabCtrlSettings.SelectedIndex = index;
            // Every tab is disabled and only the selected one enabled again, so the user cannot
            // switch transport inside this form.
            for (int itr = 0; itr < tabCtrlSettings.TabCount; itr++)
            {
                tabCtrlSettings.TabPages[itr].Enabled = false;
            }
            tabCtrlSettings.TabPages[index].Enabled = true;
            initControls();
            statusFunc = new StatusFunc(updateStatusValues);

            // When the parent shows only the selected device, the Import/Update options are hidden
            // and the parent is shrunk to a fixed height of 306.
            if (mainUpload.ShowOnlyTheSelDev)
            {
                mainUpload.Height = 306;
                pnlFillTop.Visible = false;
            }
        }

        /// <summary>
        /// Refreshes the device combo and the serial defaults. The device list is filled only when
        /// the parent carries a device ID: every SYNC1811 converter in the parent's list adds its
        /// Name cell value, and the entry whose element key yields that same device ID is
        /// preselected by its list key.
        /// </summary>
        void initControls()
        {
            string devID;
            if (formMainUpload.deviceID != string.Empty)
            {
                devID = formMainUpload.deviceID;
                rdBtnImportToConfign.Checked = true;
                cmbDeviceName.Items.Clear();
                foreach (KeyValuePair<string, string> pair in formMainUpload.converterList)
                {
                    Converter conv = (Converter)configCtrlr.GetObject(pair.Value);
                    if (conv.converterType == ConverterList.SYNC1811)
                    {
                        cmbDeviceName.Items.Add(((Parameter)conv.Parameters["Name"]).CellValue);
                        if (KeyGenerator.GetDeviceID(conv.Elementkey) == devID)
                        {
                            cmbDeviceName.Text = pair.Key;
                        }
                    }
                }
            }

            //Get the Comports from the system
            string[] ports = SerialPort.GetPortNames();
            // Both serial tabs get the same port names and start on the first one; with no ports
            // the lists stay empty and validateForm then rejects a serial upload.
            cmbPorts.Items.Clear();
            if (ports.Length != 0)
            {
                foreach (string port in ports)
                {
                    cmbPorts.Items.Add(port);
                    cmbBoxRALBETOPort.Items.Add(port);
                }
                cmbPorts.SelectedIndex = 0;
                cmbBoxRALBETOPort.SelectedIndex = 0;
            }

            // Defaults are set through Text, which in a drop-down list selects the matching entry:
            // stop bits 1, baud 115200, parity None and data bits 8 on both serial tabs.
            cmbBoxSMSSB.Text = "1";
            cmbSB.Text = "1";
            cmbBoxRALBETOBaud.Text = "115200";
            cmbBaud.Text = "115200";
            cmbBoxRALBETOParity.Text = "None";
            cmbParity.Text = "None";
            cmbDB.Text = "8";
            cmbBoxSMSDB.Text = "8";
        }

        /// <summary>
        /// Leaves exactly one transport tab in the control: 0 is WAN, 1 is serial and anything else
        /// is RALBETO. The selection is therefore always index 0.
        /// </summary>
        public void display(int index)
        {
            tabIndex = index;
            if (index == 0)
            {
                if (!tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Add(tabWAN);
                if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);
                if (tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Remove(tabSerial);
                tabCtrlSettings.SelectedIndex = 0;
            }
            else if (index == 1)
            {
                //added for checking the serial port if it is not available..
                if (SerialPort.GetPortNames().Length == 0)
                {
                    // With no serial ports the warning is shown and the method returns before the
                    // tabs change; tabIndex has already become 1, and the next Upload uses that
                    // value.
                    MessageBox.Show("Serial port is not available in your system.!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tabCtrlSettings.SelectedIndex = 0;
                    return;
                }

                if (tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Remove(tabWAN);
                if (tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Remove(tabRALBETO);
                if (!tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Add(tabSerial);
                tabCtrlSettings.SelectedIndex = 0;
            }
            else
            {
                if (tabCtrlSettings.TabPages.Contains(tabWAN)) tabCtrlSettings.TabPages.Remove(tabWAN);
                if (!tabCtrlSettings.TabPages.Contains(tabRALBETO)) tabCtrlSettings.TabPages.Add(tabRALBETO);
                if (tabCtrlSettings.TabPages.Contains(tabSerial)) tabCtrlSettings.TabPages.Remove(tabSerial);
                tabCtrlSettings.SelectedIndex = 0;
            }

            // Only one tab remains after the branches above, so this loop enables just that page;
            // initControls then reloads the device list and the port choices.
            for (int itr = 0; itr < tabCtrlSettings.TabCount; itr++)
            {
                tabCtrlSettings.TabPages[itr].Enabled = false;
            }
            tabCtrlSettings.TabPages[tabCtrlSettings.SelectedIndex].Enabled = true;

            initControls();
        }

        /// <summary>
        /// Worker for the WAN tab. It resolves the address, opens a CoAP client on port 5683,
        /// issues one GET of the full_config resource and waits until the wrapper finishes. Results
        /// go back only through fields (dataBuffer, bufferLength, dialogRes and message), which
        /// btnUpload_Click reads after the thread ends. An empty resolved address ends the method
        /// silently, with message empty and dialogRes 0.
        /// </summary>
        private void uploadThroughCoAP(object obj)
        {
            try
            {
                CommonValues commVal = (CommonValues)obj;
                string ipAdd = getDeviceIPAddress(commVal.ipAddress, commVal.hostname);
                if (ipAdd != string.Empty)
                {
                    // Status updates are queued with BeginInvoke because this runs off the UI
                    // thread; they appear while btnUpload_Click pumps messages.
                    BeginInvoke(statusFunc, new object[] { 10, "Connecting to CoAP device .." });
                    // The wrapper ends a finished GET through updateUI, which lets go of coapWrap:
                    // the reply is read through this reference.
                    _1811coapWrapper wrap = coapWrap = new _1811coapWrapper(this, ipAdd, false);

                    try
                    {
                        wrap.SetupClient(ipAdd, 5683, false);
                    }
                    catch (SocketException)
                    {
                        // A socket error while opening the client ends the upload with a message
                        // and resets the status line; dialogRes stays 0, so nothing is decoded.
                        message = "Host Unreachable. Please enter a valid device IP Address.";
                        BeginInvoke(statusFunc, new object[] { 0, "Press Upload to start uploading" });
                        return;
                    }
                    
                    BeginInvoke(statusFunc, new object[] { 20, "Sending Configuration Upload Request.." });
                    wrap.processCoAPRequest(new _1811CoAPCommnSettingsParams(Func_Type.GET, Operation_Type.UPLOAD, full_config, null, string.Empty));
                    // Holds this worker until the wrapper clears the flag; the UI stays responsive
                    // only through the DoEvents loop in btnUpload_Click.
                    while (wrap.isGetOperationExecuting) { }

                    // Dictionary order is not guaranteed, so the chunk keys are sorted before
                    // joining. Example: key 0 with 4 bytes, key 1 with 2 and key 2 with 3, stored
                    // in any order, are joined as 0, 1, 2 into one 9-byte buffer.
                    Dictionary<int, byte[]> coapDataBuffer = wrap.dataBuffList;

                    if (coapDataBuffer.Count > 0)
                    {
                        BeginInvoke(statusFunc, new object[] { 60, "Setting Up Device Parameters.." });
                        List<byte[]> byteArray = new List<byte[]>();
                        List<int> keys = coapDataBuffer.Keys.ToList();
                        keys.Sort();
                        foreach (int key in keys)
                        {
                            byteArray.Add(coapDataBuffer[key]);
                        }

                        dataBuffer = byteArray.SelectMany(a => a).ToArray();
                        bufferLength = dataBuffer.Length;
                        // A non-zero dialogRes tells the UI thread that there is data to decode.
                        // It is cleared again below when the result is a failure.
                        dialogRes = 1;
                    }

                    // A result other than SUCCESS or FAILURE leaves message empty and keeps
                    // dialogRes as set above, so received data is still decoded without a message
                    // box.
                    if (wrap.reslt == Result_Type.SUCCESS)
                    {
                        BeginInvoke(statusFunc, new object[] { 100, "Successfully uploaded." });
                        message = "Successfully uploaded the configuration.";
                    }
                    else if (wrap.reslt == Result_Type.FAILURE)
                    {
                        BeginInvoke(statusFunc, new object[] { 100, "Failed to upload." });
                        message = "Failed to Upload the configuration.";
                        dialogRes = 0;
                    }     
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception)
            {
                // Any other error sets only the failure message; an abort from terminateProcess is
                // caught above without one.
                message = "Failed to Upload the configuration.";
            }
        }

        /// <summary>
        /// Worker for the Serial tab. It opens the port with the chosen settings, sends one
        /// single-byte request through Serial.processReqstData and collects the reply with
        /// processReadBuff. It reports through the same fields as the CoAP worker. A null port from
        /// initSerialPort ends it with no message and dialogRes 0.
        /// </summary>
        private void uploadConfigthruSerialCom(object obj)
        {
            try
            {
                CommonValues commVal = (CommonValues)obj;
                SerialPort port = Serial.initSerialPort(commVal.comport, Convert.ToInt32(commVal.baudrate), commVal.parityVal, Convert.ToInt32(commVal.DB), commVal.SB, this);
                if (port != null)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        updateStatusValues(10, "Connecting to the Device ..");
                    }));

                    // Request state for processReqstData: a new one-byte buffer, chReq 1,
                    // chDataLen 1 and a fixed nCheckSum.
                    SerialDefs.serialState stateProp = new SerialDefs.serialState();
                    byte[] buff = new byte[1];
                    stateProp.chWriteBuff = buff;
                    stateProp.chReq = 1;
                    stateProp.nCheckSum = (char)0xFFFF;
                    stateProp.chDataLen = 1;

                    bool retVal = Serial.processReqstData(stateProp, port);

                    // The read buffer is taken even when the request failed; dialogRes is cleared
                    // again below in that case, so bytes are decoded only after a successful
                    // request.
                    dataBuffer = Serial.processReadBuff();
                    if (dataBuffer != null)
                    {
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            updateStatusValues(10, "Setting Up Device Parameters");
                        }));

                        bufferLength = dataBuffer.Length;
                        dialogRes = 1;
                    }

                    if (!retVal)
                    {
                        BeginInvoke(new MethodInvoker(() =>
                        {
                            updateStatusValues(100, "Failed to Upload the configuration");
                        }));
                        message = "Failed to Upload the configuration";
                        dialogRes = 0;
                    }
                    else
                    {
                        // After a good transfer the session is ended with terminateReqst; a
                        // failure there changes only the status text and keeps the data.
                        if (!Serial.terminateReqst(port))
                        {
                            BeginInvoke(new MethodInvoker(() =>
                            {
                                updateStatusValues(100, "Failed to terminate the device.");
                            }));
                        }
                    }

                    // Port and timer are released here on the normal path and in the catch on the
                    // error path, which gets the port from Serial because the local variable is
                    // out of scope there.
                    Serial.closePort(port);
                    Serial.disposeTimer();
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception)
            {
                message = "Failed to Upload the configuration.";
                Serial.closePort(Serial.getSerialPort());
                Serial.disposeTimer();
            }
        }

        /// <summary>
        /// Decodes the uploaded byte stream into the configuration objects, starting at index with
        /// genObj as the current section. Each record is a one-byte tag followed by a value whose
        /// layout depends on the matched parameter's dataType. Tags 0, 40, 80, 120 and 160 switch
        /// the current section to the converter or one of its children, and any other tag is looked
        /// up in the section chosen last. Decoding stops at the end of the buffer or once a section
        /// cannot be found.
        /// </summary>
        void readBufferData(int index,GenericObject genObj)
        {
            do
            {
                tag = Convert.ToString(dataBuffer[index]);
                switch (tag)
                {
                    case "0":
                        genObj = converter;
                        break;
                    case "40":
                        genObj = getObject(ElementType.CellularDialUp);
                        break;
                    case "80":
                        genObj = getObject(ElementType.Registration);
                        break;
                    case "120":
                        genObj = getObject(ElementType.SerialPortS1);
                        break;
                    case "160":
                        genObj = getObject(ElementType.Tunnel);
                        break;
                }

                // A section that getObject cannot find ends the loop after this pass;
                // getParamFromTag returns null for it, so no value is read.
                if (genObj == null)
                {
                    isBuffReadContinue = false;
                }

                // The tag is also looked up as a parameter of the section, even when it is a
                // section-switching tag; for example tag byte 41 becomes key 0X29. The index moves
                // past the tag byte either way, and when no parameter matches, the next byte is
                // read as the next tag.
                parameter = getParamFromTag(tag, genObj);
                index++;
                if (parameter != null)
                {
                    paramVal = string.Empty;
                    List<Parameter> changedPropList = new List<Parameter>();
                    // Any dataType not listed here reads no value bytes, leaves paramVal empty and
                    // does not move the index.
                    switch (parameter.dataType)
                    {
                        // A free-text value is a length byte followed by that many ASCII bytes: 03
                        // 41 42 43 gives ABC and moves the index 4 bytes on. A combo-box value is
                        // a single ASCII character, trimmed.
                        case 5:
                            if (parameter.DisplayControl != GridViewControlType.COMBOBOX)
                            {
                                valLength = Convert.ToInt32(dataBuffer.GetValue(index));
                                dataArray = new byte[valLength];
                                Array.Copy(dataBuffer, index + 1, dataArray, 0, valLength);
                                index++;
                                paramVal = System.Text.Encoding.ASCII.GetString(dataArray);
                                index += valLength;
                            }
                            else
                            {
                                paramVal = System.Text.Encoding.ASCII.GetString(dataBuffer, index, 1).Trim();
                                index++;
                            }
                            break;
                        case 1:
                            // One byte read as its decimal value; 0x1E gives 30.
                            paramVal = Convert.ToString(dataBuffer.GetValue(index));
                            index++;
                            break;
                        case 2:
                            // The two- and four-byte numbers use BitConverter, so the machine's
                            // byte order applies; on little-endian hardware 10 27 gives 10000.
                            dataArray = new byte[2];
                            Array.Copy(dataBuffer, index, dataArray, 0, 2);
                            paramVal = Convert.ToString(BitConverter.ToUInt16(dataArray, 0));
                            index += 2;
                            break;
                        case 4:
                            dataArray = new byte[4];
                            Array.Copy(dataBuffer, index, dataArray, 0, 4);
                            paramVal = Convert.ToString(BitConverter.ToInt32(dataArray, 0));
                            index += 4;
                            break;
                        case 6:
                            // Four bytes shown as a dotted address: C0 A8 01 0A gives
                            // 192.168.1.10.
                            dataArray = new byte[4];
                            Array.Copy(dataBuffer, index, dataArray, 0, 4);
                            paramVal = dataArray[0] + "." + dataArray[1] + "." + dataArray[2] + "." + dataArray[3];
                            index += 4;
                            break;
                        case 7:
                            // Two bytes joined with a colon: 0C 1E gives 12:30.
                            dataArray = new byte[2];
                            Array.Copy(dataBuffer, index, dataArray, 0, 2);
                            paramVal = dataArray[0] + ":" + dataArray[1];
                            index += 2;
                            break;
                        case 8:
                            valLength = Convert.ToInt32(dataBuffer.GetValue(index));
                            index++;
                            int isIP = Convert.ToInt32(dataBuffer.GetValue(index));
                            index++;
                            dataArray = new byte[valLength];

                            if (isIP == 1)
                            {
                                parameter.DisplayControl = GridViewControlType.IPADDRESS;
                                Array.Copy(dataBuffer, index, dataArray, 0, 4);
                                paramVal = dataArray[0] + "." + dataArray[1] + "." + dataArray[2] + "." + dataArray[3];
                            }
                            else
                            {
                                parameter.DisplayControl = GridViewControlType.TEXTBOX;
                                Array.Copy(dataBuffer, index, dataArray, 0, valLength);
                                paramVal = System.Text.Encoding.ASCII.GetString(dataArray);
                            }
                            index += valLength;
                            break;
                    }

                    // Only changed values, plus DEVTYPE every time, go through the device
                    // controller with LOAD; the stored text and display value change only when
                    // ModifyParameter accepts the change.
                    if (parameter.Key == "DEVTYPE" || parameter.XmlInnerText != paramVal)
                    {
                        if (devConrlr.ModifyParameter(genObj.Elementkey, parameter, paramVal, out changedPropList, UpdateType.LOAD))
                        {
                            parameter.XmlInnerText = paramVal;
                            parameter.CellValue = parameter.GetDisplayValue(paramVal);
                        }
                    }

                    // When the NTP server value was decoded as text (flag not 1), the section's
                    // CONNTYPE cell is set to Host Name to match.
                    if (parameter.Key == "NTPSERVER")
                    {
                        Parameter param = (Parameter)genObj.Parameters["CONNTYPE"];
                        if (parameter.DisplayControl == GridViewControlType.TEXTBOX)
                        {
                            param.CellValue = "Host Name";
                        }
                    }
                }
            } while (isBuffReadContinue && index < bufferLength);
        }

        /// <summary>
        /// Finds the section parameter whose hexVal equals 0X followed by the tag in upper-case hex
        /// without padding: tag 10 gives 0XA and tag 160 gives 0XA0. The first match wins, and null
        /// is returned for a null section or when nothing matches.
        /// </summary>
        Parameter getParamFromTag(string strTag, GenericObject genObj)
        {
            Parameter param = null;
            if (genObj != null)
            {
                int tagVal = Convert.ToInt32(strTag);
                string hexval = string.Format("{0:X}", tagVal);
                string key = "0X" + hexval;
                foreach (Parameter prop in genObj.Parameters.Values)
                {
                    if (prop.hexVal.Equals(key))
                    {
                        param = prop; break;
                    }
                }
            }
            return param;
        }

        /// <summary>
        /// Sets converter to the object the upload will fill. In Update mode the device named in
        /// cmbdevName is first removed from the tree and from the configuration. Both modes then
        /// take the first stored object key containing Devices and load the converter for it.
        /// </summary>
        private void getDevice(string cmbdevName)
        {
            string readKey = string.Empty;
            if (isUpdateAction)
            {
                converter = (Converter)configCtrlr.GetObject(formMainUpload.converterList[cmbdevName]);
                configCtrlr.GetConfigurator().deleteTreeNode(converter.Elementkey, false, cmbdevName);
                configCtrlr.DeleteElement(converter.Elementkey);

                foreach (KeyValuePair<string, GenericObject> itr in configCtrlr.GetHtObjects())
                {
                    if (itr.Key.Contains("Devices"))
                    {
                        readKey = itr.Key; break;
                    }
                }
                converter = (Converter)configCtrlr.getConverterObjectFromKey(readKey);
            }
            else
            {
                foreach (KeyValuePair<string, GenericObject> itr in configCtrlr.GetHtObjects())
                {
                    if (itr.Key.Contains("Devices"))
                    {
                        readKey = itr.Key; break;
                    }
                }
                converter = (Converter)configCtrlr.getConverterObjectFromKey(readKey);
            }
        }

        /// <summary>
        /// Returns the converter's first direct child of the given element type; for SerialPortS1
        /// it also looks one level into a Settings child. It returns null when nothing matches,
        /// which makes readBufferData stop.
        /// </summary>
        GenericObject getObject(ElementType eleType)
        {
            List<GenericObject> children = converter.ChildList;
            GenericObject retobj = null;

            for (int itr = 0; itr < children.Count; itr++)
            {
                if (children[itr].ElementType == eleType)
                {
                    return children[itr];
                }
                else if (eleType == ElementType.SerialPortS1 && children[itr].ElementType == ElementType.Settings)
                {
                    foreach (GenericObject obj in children[itr].ChildList)
                    {
                        if (obj.ElementType == eleType)
                        {
                            return obj;
                        }
                    }
                }
            }
            return retobj;
        }

        /// <summary>
        /// Copies each parameter whose cell value differs from childObj into the converter's child
        /// of the same element type and applies it with a MODIFY update; children of other types
        /// stay as they are.
        /// </summary>
        void addtoChildList(GenericObject childObj)
        {
            List<GenericObject> children = converter.ChildList;
            GenericObject elementObj = null;

            for (int itr = 0; itr < children.Count; itr++)
            {

                if (children[itr].ElementType == childObj.ElementType)
                {
                    elementObj = children[itr];
                    List<Parameter> Propertys;
                    Parameter prop;
                    foreach (Parameter prop1 in elementObj.Parameters)
                    {
                        prop = (Parameter)childObj.Parameters[prop1.Key];
                        if (prop1.CellValue != prop.CellValue)
                        {
                            prop1.XmlInnerText = prop.XmlInnerText;
                            prop1.CellValue = parameter.GetDisplayValue(prop1.XmlInnerText);
                            elementObj.ModifyParameter(prop1, prop1.XmlInnerText, out Propertys, UpdateType.MODIFY);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks only the active transport. WAN needs a non-zero valid IP in IP mode, or a name
        /// that DNS resolves in Hostname mode; Serial needs a selected port; any other tabIndex
        /// passes. Each failure shows its own message box and returns false.
        /// </summary>
        bool validateForm()
        {
            if (tabIndex == 0)
            {
                if (rBtnIP.Checked && (GeneralValidation.isIPAddressZero(ipAddrConnect.Text) || !GeneralValidation.isValidIPAddress(ipAddrConnect.Text)))
                {
                    MessageBox.Show("Please enter a valid IP Address to connect.", "Invalid IP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (rBtnHost.Checked && txtHostName.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("Please enter a valid Host Name to connect.", "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (rBtnHost.Checked && txtHostName.Text.Trim() != string.Empty)
                {
                    try
                    {
                        // The result is discarded: this only proves that the name resolves, and
                        // the worker resolves it again.
                        IPAddress[] addrLst = Dns.GetHostAddresses(txtHostName.Text.Trim());
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Invalid Host Name. Please enter a valid Host Name .", "Invalid Host Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            else if (tabIndex == 1)
            {
                if (string.IsNullOrEmpty(cmbPorts.Text))
                {
                    MessageBox.Show("Please select a Com port.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on the UI thread, which the workers reach through BeginInvoke; the values passed in
        /// range from 5 to 100, inside the progress bar's default range.
        /// </summary>
        public override void updateStatusValues(int value, string statusMsg)
        {
            lblStatus.Visible = true;
            prgBar.Visible = true;
            prgBar.Value = value;
            lblStatus.Text = statusMsg;
        }

        /// <summary>
        /// Shuts down any CoAP client, drops coapWrap and enables the inputs again with a reset
        /// status line.
        /// </summary>
        public override void updateUI(bool isClose)
        {
            if (coapWrap != null)
            {
                if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                coapWrap = null;
            }
            
            changeControlStatus(true);
        }

        #region SearchIP

        private string getDeviceIPAddress(string ipAddrs, string hostname)
        {
            try
            {
                if (rBtnHost.Checked)
                {
                    IPAddress[] addrLst = Dns.GetHostAddresses(hostname);
                    ipAddrs = addrLst[0].ToString();
                }
            }
            catch (Exception)
            {
                ipAddrs = string.Empty;
            }
            return ipAddrs;
        }
        #endregion

        /// <summary>
        /// Stops a running upload. It returns false when no worker is recorded in threadTable.
        /// Otherwise it stops and shuts down the CoAP wrapper, waits 100 ms, aborts the worker if
        /// it is still alive and releases the serial port and timer, then clears threadTable and
        /// returns true.
        /// </summary>
        public bool terminateProcess()
        {
            try
            {
                if (threadTable.Count > 0)
                {
                    if (coapWrap != null)
                    {
                        coapWrap.terminateProcess();
                        if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                        coapWrap = null;
                    }
                    Thread.Sleep(100);
                    if (startUpload.IsAlive)
                    {
                        startUpload.Abort();
                        Serial.closePort(Serial.getSerialPort());
                        Serial.disposeTimer();
                    }
                    threadTable.Clear();
                    return true;
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Enables or disables the inputs for a transfer, including the parent form's upload-type
        /// combo; enabling also resets the status text and the progress bar.
        /// </summary>
        void changeControlStatus(bool status)
        {
            btnUpload.Enabled = status;
            tabCtrlSettings.Enabled = status;
            rBtnIP.Enabled = rBtnHost.Enabled = status;
            formMainUpload.cmbUploadType.Enabled= status;
            if (status)
            {
                lblStatus.Text = "Press Upload to start uploading";
                prgBar.Value = 0;
            }
        }

        #region UI Events

        private void rBtn_CheckedChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Stops any CoAP session and worker, waits 100 ms, then sets Cancel and closes the parent
        /// upload form; errors are swallowed.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                btnClose.Enabled = false;

                if (coapWrap != null)
                {
                    coapWrap.terminateProcess();
                    if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                    coapWrap = null;
                }

                terminateProcess();
                Thread.Sleep(100);
                this.DialogResult = DialogResult.Cancel;
                formMainUpload.Close();
            }
            catch (ThreadAbortException) { }
            catch (Exception) { }
        }

        /// <summary>
        /// With no listed device the Update option cannot be picked, which leaves Import as the
        /// only choice.
        /// </summary>
        private void fclsSYNC1800Upload_Load(object sender, EventArgs e)
        {
            try
            {
                if (cmbDeviceName.Items.Count == 0) rdBtnAppendToDev.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the device combo usable only while Update is selected.
        /// </summary>
        private void rdBtnAppendToDev_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                cmbDeviceName.Enabled = rdBtnAppendToDev.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs the whole upload. The worker thread is started and the UI thread loops on
        /// Application.DoEvents until it ends, so queued status updates and the Close button still
        /// work. Afterwards the message, if any, is shown, and only a non-zero dialogRes leads to
        /// building the device.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (!validateForm()) return;
            try
            {
                dialogRes = 0;
                message = string.Empty;
                changeControlStatus(false);
                CommonValues commVal = null;
                updateStatusValues(5, "Initializing connection.Please wait.");
                // Only tabs 0 and 1 create a worker; with any other index startUpload is null or
                // an already started thread, the calls below throw and the catch reports a failed
                // upload.
                switch (tabIndex)
                {
                    case 0:       
                        commVal = new CommonValues(ipAddrConnect.Text, txtHostName.Text, String.Empty, cmbDeviceName.Text);
                        startUpload = new Thread(uploadThroughCoAP);
                        break;
                    case 1:
                        commVal = new CommonValues(cmbPorts.Text, cmbBaud.Text, cmbParity.Text, cmbDB.Text, cmbSB.Text, String.Empty, cmbDeviceName.Text);
                        startUpload = new Thread(uploadConfigthruSerialCom);
                        break;
                }
                startUpload.IsBackground = true;
                threadTable.Add(startUpload);
                startUpload.Start(commVal);
                while (startUpload.IsAlive)
                {
                    Application.DoEvents();
                }
                startUpload.Join();
                // IsDisposed covers the case where the form was closed during the DoEvents loop.
                if (message != string.Empty && !this.IsDisposed)
                {
                    MessageBox.Show(message, "Upload", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                changeControlStatus(true);
                threadTable.Clear();

                // The order matters: getDevice sets converter, its device ID gives devConrlr, and
                // readBufferData needs both before Add1811Device registers the result.
                if (dialogRes > 0)
                {
                    getDevice((commVal.deviceName));

                    string devID = KeyGenerator.GetDeviceID(converter.Elementkey);
                    devConrlr = configCtrlr.GetDeviceController(devID);

                    readBufferData(0, converter);
                    configCtrlr.Add1811Device(converter);

                    formMainUpload.Close();
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
                // Any exception, including one from decoding, shows a generic failure and sets
                // Cancel.
                if (!this.IsDisposed) MessageBox.Show("Upload Failed , Please try again later.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                lblStatus.Text = "Press Upload to start uploading";
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Both option radio buttons share this handler: a caption containing Import selects adding
        /// a new device, and anything else selects replacing the chosen device in getDevice.
        /// </summary>
        private void rdBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Text.Contains("Import"))
            {
                isUpdateAction = false;
            }
            else
            {
                isUpdateAction = true;
            }
        }


        /// <summary>
        /// Shuts down a CoAP session still open when the form closes; errors are ignored.
        /// </summary>
        private void fclsSYNC1800Upload_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (coapWrap != null)
                {
                    coapWrap.terminateProcess();
                    if (coapWrap._coapClient != null) coapWrap._coapClient.Shutdown();
                    coapWrap = null;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
