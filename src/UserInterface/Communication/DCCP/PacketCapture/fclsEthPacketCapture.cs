/*
 * Runs an Ethernet packet-capture dialog that talks to a device over a DCCP connection. The user
 * picks a device name, a model, an IP address and an Ethernet interface. The Start, Stop and
 * Retrieve buttons each call initDCCPConnect, which validates the inputs, stores new
 * ConnectionSettings in conSett and a new controller in dccpCtrlr, connects and, when required,
 * authenticates. Each handler then builds a fixed-layout command buffer, sends it and disconnects.
 * Retrieve also asks where to save the capture and downloads it through getDumpFile. Changing the
 * device or model combo boxes refills the model, IP and interface fields that validateEntries
 * later checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using EasyConnect.AppWrapper;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;

namespace EasyConnect.UserInterface.Communication.DCCP.PacketCapture
{
	/// <summary>
	/// The combo boxes drive each other through their SelectedIndexChanged handlers, so the order
	/// in which their values are set changes which handlers run and what they refill.
	/// </summary>
	public class fclsEthPacketCapture : KryptonForm
	{
        #region Private Variables

        /// <summary>
        /// A new instance is assigned on every initDCCPConnect call, and the handlers and
        /// getDumpFile use whichever instance was created last.
        /// </summary>
        private DCCPCommnController dccpCtrlr;
        /// <summary>
        /// Maps each configured device's Name parameter value to its Converter. When two devices
        /// share a name, only the first one is kept.
        /// </summary>
        private Dictionary<string, Converter> convList;
        /// <summary>
        /// Singleton wrapper, used here only to fetch the latest device model list.
        /// </summary>
        private ECWrapper appWrapperObj;

        #endregion

        #region Constructors

		/// <summary>
		/// devID may be empty when the form is not opened for a device that is already connected.
		/// </summary>
		public fclsEthPacketCapture(string devID)
		{
			// Set before initControls runs, because initControls uses deviceID to preselect the
			// matching configured device.
			deviceID = devID;
			this.InitializeComponent();
			// The SelectedIndexChanged handler is wired inside InitializeComponent, so choosing
			// index 1 ("Manual") here also runs comboCaptureMode_SelectedIndexChanged, which keeps
			// the period box enabled.
			comboCaptureMode.SelectedIndex = 1;
			appWrapperObj = ECWrapper.Instance();
            // Needs both the controls created by InitializeComponent and appWrapperObj, so it has
            // to run last.
            initControls();
		}

       
        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize Controls
        /// </summary>
        private void initControls()
        {
            EasyConnect.Configuration.ConfigurationController controllerObj =
            EasyConnect.Configuration.ConfigurationController.Instance();

            cmbBxDevices.Items.Clear();

            // Rebuilt from the configuration each time initControls runs, so it reflects the
            // device list as it is when the form opens.
            convList = new Dictionary<string, Converter>();

            foreach (Converter conv in controllerObj.GetAllDevices())
            {
                Parameter prmName = (Parameter)conv.Parameters["Name"];

                // Skips duplicate names instead of letting Dictionary.Add throw.
                if (!convList.ContainsKey(prmName.CellValue))
                {
                    convList.Add(prmName.CellValue, conv);
                }
            }

            // Only this entry is added unconditionally. A configured device name is added below
            // only when it matches deviceID, so the list holds at most two entries.
            cmbBxDevices.Items.Add(Resource.otherdevice);

            #region"//// To bind devices to the combo box -- START ////"

            cmbBxDevModels.Items.Clear();
            System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();
            bs.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            // The model list comes through a BindingSource, which is why cmbBxDevModels.Items is
            // not filled directly.
            cmbBxDevModels.DataSource = bs;

            #endregion

            #region"//// To bind LAN and VPN IP to the combo box  -- START ////"

            cmbBxIp.Items.Clear();
            cmbBxIp.Items.Add(Resource.uselanip);
            cmbBxIp.Items.Add(Resource.usevpnip);

            #endregion

            #region "/// Updating and selecting combobox  in case of device connected from home screen -- START ///"

            // Finds the first configured device whose key yields deviceID. Setting Text on this
            // DropDownList combo selects the item just added, and that raises
            // cmbBxDevices_SelectedIndexChanged, which locks the model and fills the IP.
            if (!string.IsNullOrEmpty(deviceID))
            {
                foreach (KeyValuePair<string, Converter> itrConv in convList)
                {

                    if (GlobalData.KeyGenerator.GetDeviceID(itrConv.Value.Elementkey) == deviceID)
                    {
                        cmbBxDevices.Items.Add(itrConv.Key);
                        cmbBxDevices.Text = itrConv.Key;
                        break;
                    }
                }
            }

            // With no matching device, this falls back to "other device", which leaves the model
            // combo editable.
            if (string.IsNullOrEmpty(cmbBxDevices.Text))
                cmbBxDevices.Text = Resource.otherdevice;


            // When no model is selected yet, the last connected model from the user settings is
            // mapped to its latest converter name. If that name is not in the list, the first item
            // is used instead, which requires the bound list to be non-empty.
            if (string.IsNullOrEmpty(cmbBxDevModels.Text))
            {
                int device = EasyConnect.Properties.Settings.Default.LastConnectedModel;


                string configName = GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(
                                                        EasyConnect.GlobalData.GatewayNames.GetDevModel(device)));

                if (cmbBxDevModels.Items.Contains(configName))
                    cmbBxDevModels.Text = configName;
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);

            }

            // Defaults to the first entry, the LAN IP option.
            if (string.IsNullOrEmpty(cmbBxIp.Text))
                cmbBxIp.Text = Convert.ToString(cmbBxIp.Items[0]);

            #endregion
        }

        /// <summary>
        /// DCCP Connection. 
        /// </summary>
        /// <returns></returns>
        private bool initDCCPConnect()
        {
            // Becomes true only when validation passes, Connect succeeds, any required
            // authentication returns OK and GetDeviceData does not throw.
            bool isConnected = false;
            

            if (validateEntries())
            {
                // Looks up the selected model's display name in updatedConvList and parses that
                // value's text into a ConverterList member. A missing key or an unparsable name
                // throws here, before the try block, so the exception reaches the calling button
                // handler.
                ConverterList ConvType = (ConverterList)Enum.Parse(typeof(ConverterList),
                            (GlobalData.ApplicationData.updatedConvList[cmbBxDevModels.Text]).ToString());

                // Stored in the field so the button handlers can send commands and disconnect with
                // the same settings afterwards.
                conSett = new ConnectionSettings(ipConnect.Text, true, true, true, ConvType);

                dccpCtrlr = new DCCPCommnController();

                try
                {
                    dccpCtrlr.Connect(conSett);
                    isConnected = true;
                    // The authentication dialog appears only when the settings report both secure
                    // communication and authentication checking. Any result other than OK
                    // disconnects and reports failure.
                    if (conSett.IsSecureCommn && conSett.ChkAuthentication)
                    {
                        EasyConnect.GeneralForms.fclsAuthenticate authfrm = new EasyConnect.GeneralForms.fclsAuthenticate(conSett);

                        DialogResult result = authfrm.ShowDialog();

                        if (result != DialogResult.OK)
                        {
                            isConnected = false;
                            dccpCtrlr.DisConnect(conSett);
                        }

                    }
                    if (isConnected)
                    {

                        dccpCtrlr.GetDeviceData(conSett);

                    }

                }
                catch (Exception ex)
                {
                    // Every connect, authenticate or data failure is turned into a message box and
                    // a false return, so the callers just skip sending.
                    dccpCtrlr.DisConnect(conSett);
                    isConnected = false;
                    MessageBox.Show(ex.Message, Resource.error,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return isConnected;


        }

        /// <summary>
        /// Validates Entries
        /// </summary>
        /// <returns></returns>
        private bool validateEntries()
        {

            if (GeneralValidation.isIPAddressZero(ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress,
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

            if (cmbBxDevModels.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselectadevicemodeltowhichyouwanttoupdate, Resource.versioninfo,
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return false;
            }

			// This field is empty only when the selected model produced no interfaces in
			// cmbBxDevModels_SelectedIndexChanged.
			if (comboEthPorts.Text.Equals(string.Empty))
			{
				MessageBox.Show("Please select an ethernet port . ","Empty Port Value",
			                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				return false;
			}
			
			if (this.textCaptureSize.Text == string.Empty)
			{
			    MessageBox.Show("Capture Size value can not be empty","Empty Capture Size Value",
			                                                        MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			    
			    return false;
			}

            // Once this check passes, Convert.ToInt64 below can parse the text. The box's
            // MaxLength of 4 limits the value to at most 9999.
            if(!GeneralValidation.IsNumber(textCaptureSize.Text))
		    {
		        MessageBox.Show("Enter an Integer value for Capture Size","Invalid Capture Size value",
		                                                        MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
		        
		        return false;
		    }

            // Various Sync converters will have different size limits for capturing, so distinguish them

            if (cmbBxDevModels.Text.Equals("SYNC3000-M3") || cmbBxDevModels.Text.Equals("SYNC3000-M2")||
                cmbBxDevModels.Text.Equals("SYNC3000-M1")|| cmbBxDevModels.Text.Equals("SYNC3000-S12R6-M2MGateway")||
                cmbBxDevModels.Text.Equals("SYNC4021-M2MGateway")|| cmbBxDevModels.Text.Equals("SYNC4000-PDCX")||
                cmbBxDevModels.Text.Equals("SYNC4000-Cloud")||cmbBxDevModels.Text.Equals("SYNC4000-M1"))
            {
                // The listed models accept sizes from 1 to 5000 KB and skip every capture-period
                // check. For example, a size of 4000 passes for "SYNC4000-M1" but fails for any
                // other model.
                if (Convert.ToInt64(textCaptureSize.Text) < 1 || Convert.ToInt64(textCaptureSize.Text) > 5000)
                {
                    MessageBox.Show("Please enter the Capture Size value between 1 and 5000"
                                    , "Invalid Capture Size range",
                                                                            MessageBoxButtons.OK,
                                                                            MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else
            {
                // All other models accept sizes from 1 to 1000 KB.
                if (Convert.ToInt64(textCaptureSize.Text) < 1 || Convert.ToInt64(textCaptureSize.Text) > 1000)
                {
                    MessageBox.Show("Please enter the Capture Size value between 1 and 1000"
                                                                            , "Invalid Capture Size range",
                                                                            MessageBoxButtons.OK,
                                                                            MessageBoxIcon.Asterisk);
                    return false;
                }
                
                // The period checks apply only to models outside the list above, although
                // buttonStart parses the period for every model.
                if (textCapturePeriod.Text == string.Empty)
                {
                    MessageBox.Show("Capture Period value can not be empty","Empty Capture Period Value",
                                       MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }
                
                if(!GeneralValidation.IsNumber(textCapturePeriod.Text))
                {
                    MessageBox.Show("Enter an Integer value for Capture Period","Invalid Capture Period value",
                                       MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return false;
                }


				// Only Manual mode (index 1) enforces a period of 60 to 86400 seconds, where 86400
				// is one day. In Automatic mode the period is forced to "0", which passes because
				// this range check is skipped.
				if (comboCaptureMode.SelectedIndex == 1)
				{
				    if (Convert.ToInt64(textCapturePeriod.Text) < 60 || Convert.ToInt64(textCapturePeriod.Text) > 86400 )
				    {
				        MessageBox.Show("Please enter the Capture Period value between 60 and 86400 "
                                                                            , "Invalid Capture Period range",
                                                                            MessageBoxButtons.OK,
                                                                            MessageBoxIcon.Asterisk);
                        return false;
				    }
				}
          
            }
			       
			return true;
		}

        #endregion

        #region Events

        /// <summary>
        /// Sends the start-capture command carrying the port name, mode, period and size, then
        /// disconnects and confirms.
        /// </summary>
        void buttonStart_Click(object sender, EventArgs e)
		{
			string ErrorMsg ="";
			
			try 
			{
				if (this.initDCCPConnect())
				{
					// The frame is 21 bytes: byte 0 is the command type, byte 1 the action, bytes
					// 2–3 the payload length, bytes 4–11 the port name, byte 12 the mode, bytes
					// 13–16 the period and bytes 17–20 the size.
					byte[] Buffer = new byte[21];

					byte[] strName = new byte[8];
					byte[] bytCapPeriod = new byte[4];
					byte[] bytCapSize = new byte[4];

					// The port name is ASCII-encoded into a zero-filled 8-byte field. A name
					// longer than 8 bytes makes Array.Copy throw, and the catch below reports
					// that.
					byte[] tempByte = Encoding.ASCII.GetBytes(comboEthPorts.Text);
					Array.Copy(tempByte, 0, strName, 0, tempByte.Length);

					// BitConverter writes in the machine's byte order, which is little-endian on
					// x86. For example, a period of 60 becomes 3C 00 00 00, and a size of 500
					// becomes F4 01 00 00.
					tempByte = BitConverter.GetBytes(Int32.Parse(textCapturePeriod.Text));
					Array.Copy(tempByte, 0, bytCapPeriod, 0, tempByte.Length);

					tempByte = BitConverter.GetBytes(Int32.Parse(textCaptureSize.Text));
					Array.Copy(tempByte, 0, bytCapSize, 0, tempByte.Length);

					// GetBytes on an int yields 4 bytes, and only the first one is copied. On a
					// little-endian machine that is the low byte, 0x00.
					Array.Copy(BitConverter.GetBytes(0x00), 0, Buffer, 0, 1);	// Set Command
					Array.Copy(BitConverter.GetBytes(0x01), 0, Buffer, 1, 1);	// Start Capture

					// 0x11 = 17, the payload after the 4-byte header: 8 name + 1 mode + 4 period +
					// 4 size. On little-endian machines it is written as 11 00.
					Array.Copy(BitConverter.GetBytes(0x11), 0, Buffer, 2, 2);	// Packet Length

					Array.Copy(strName, 0, Buffer, 4, strName.Length);
					// Only the low byte of the mode index is sent: 0 for Automatic, 1 for Manual.
					Array.Copy(BitConverter.GetBytes(comboCaptureMode.SelectedIndex), 0, Buffer, 12, 1);
					Array.Copy(bytCapPeriod, 0, Buffer, 13, bytCapPeriod.Length);
					Array.Copy(bytCapSize, 0, Buffer, 17, bytCapSize.Length);
	
					// The command is sent and the link is closed before the success message, so
					// the connection is not held open while the dialog waits.
					dccpCtrlr.SendEthPacketCaptureCommands(conSett, Buffer);
					dccpCtrlr.DisConnect(conSett);					
					
					ErrorMsg = "Ethernet Packet Capture Started Successfully.";
					MessageBox.Show(ErrorMsg, Resource.information,
													MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			
			catch (Exception ex) 
			{
                // The null checks cover a click whose very first connect attempt never created the
                // controller or the settings.
                if (dccpCtrlr != null && conSett != null)
                    dccpCtrlr.DisConnect(conSett);

                // The device's codes are matched as substrings in the order listed, so a message
                // that contains several codes takes the first match. Any other message is shown
                // unchanged.
                if (ex.Message.Contains("142"))
                    ErrorMsg = "Unable to start Packet Capture : Capture already running.";
                else if (ex.Message.Contains("143"))
                    ErrorMsg = "Unable to start Packet Capture : Capture already stopped.";
                else if (ex.Message.Contains("144"))
                    ErrorMsg = "Unable to start Packet Capture : Can not start capture.";   
                else if (ex.Message.Contains("141"))
                    ErrorMsg = "Unable to start Packet Capture : Unknown request.";           
                else if (ex.Message.Contains("140"))
                    ErrorMsg = "Unable to start Packet Capture : Unknown configuration function.";
                else
                    ErrorMsg = ex.Message;
				
				MessageBox.Show(ErrorMsg, Resource.error,
												MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
			}
			
		}


        /// <summary>
        /// Sends the stop-capture command for the selected port.
        /// </summary>
        void btnStop_Click(object sender, EventArgs e)
		{

			string ErrorMsg ="";
			
			try 
			{
				if (this.initDCCPConnect())
				{
					// The frame is 12 bytes: the 4-byte header followed by the 8-byte port name,
					// with action 0x02 and a length of 0x08.
					byte[] Buffer = new byte[12];
					
					byte[] strName = new byte[8];
					byte[] tempByte = Encoding.ASCII.GetBytes(comboEthPorts.Text);
					Array.Copy(tempByte, 0, strName, 0, tempByte.Length);

					Array.Copy(BitConverter.GetBytes(0x00), 0, Buffer, 0, 1);	// Set Command
					Array.Copy(BitConverter.GetBytes(0x02), 0, Buffer, 1, 1);	// Stop Capture
					Array.Copy(BitConverter.GetBytes(0x08), 0, Buffer, 2, 2);	// Packet Length
				
					Array.Copy(strName, 0, Buffer, 4, strName.Length);
				
					dccpCtrlr.SendEthPacketCaptureCommands(conSett, Buffer);

					ErrorMsg = "Ethernet Packet Capture Stopped Successfully.";
					// Unlike Start, the success message is shown before disconnecting, so the
					// connection stays open until the user closes the message.
					MessageBox.Show(ErrorMsg, Resource.information,
													MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					dccpCtrlr.DisConnect(conSett);
				}
				
			}
			
			catch (Exception ex) 
			{
                if (dccpCtrlr != null && conSett != null)
                    dccpCtrlr.DisConnect(conSett);

                // The codes map the same way as in buttonStart, only with a "stop" prefix.
                if (ex.Message.Contains("142"))
                    ErrorMsg = "Unable to stop Packet Capture : Capture already running.";
                else if (ex.Message.Contains("143"))
                    ErrorMsg = "Unable to stop Packet Capture : Capture already stopped.";
                else if (ex.Message.Contains("144"))
                    ErrorMsg = "Unable to stop Packet Capture : Can not start capture.";
                else if (ex.Message.Contains("141"))
                    ErrorMsg = "Unable to stop Packet Capture : Unknown request.";
                else if (ex.Message.Contains("140"))
                    ErrorMsg = "Unable to stop Packet Capture : Unknown configuration function.";
                else
                    ErrorMsg = ex.Message;
				
				MessageBox.Show(ErrorMsg, Resource.error,
												MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

			}
			
		}


        /// <summary>
        /// Asks the device for the capture file's path and, if one is returned, lets the user save
        /// the file locally.
        /// </summary>
        void btnRetrieve_Click(object sender, EventArgs e)
		{
			string ErrorMsg ="";
			
			try 
			{
				if (this.initDCCPConnect())
				{
					// Same 12-byte layout as Stop, but with action 0x04.
					byte[] Buffer = new byte[12];
					
					byte[] strName = new byte[8];
					byte[] tempByte = Encoding.ASCII.GetBytes(comboEthPorts.Text);
					Array.Copy(tempByte, 0, strName, 0, tempByte.Length);

					Array.Copy(BitConverter.GetBytes(0x00), 0, Buffer, 0, 1);	// Set Command
					Array.Copy(BitConverter.GetBytes(0x04), 0, Buffer, 1, 1);	// Retrieve File
					Array.Copy(BitConverter.GetBytes(0x08), 0, Buffer, 2, 2);	// Packet Length
				
					Array.Copy(strName, 0, Buffer, 4, strName.Length);
				
					// The returned path names the dump file on the device. An empty result ends
					// the click with no message.
					string hasStringEthVersion = dccpCtrlr.GetPacketDumpFileName(conSett, Buffer);
					
					//Must close the communication here
					dccpCtrlr.DisConnect(conSett);

				    if (!string.IsNullOrEmpty(hasStringEthVersion))
					{
						// The suggested local name is the last path segment plus ".pcap". For
						// example, ".../cap01" becomes "cap01.pcap".
						String hexValue = Path.GetFileName(hasStringEthVersion); ;
						SaveFileDialog aSaveFileDialog = new SaveFileDialog();
                        aSaveFileDialog.Title = Resource.saveversioninfo;
                        aSaveFileDialog.CheckPathExists = true;
                        aSaveFileDialog.Filter = "All files (*.*)|*.*";
                        aSaveFileDialog.FilterIndex = 1;
                        aSaveFileDialog.AddExtension = true;
						aSaveFileDialog.FileName = hexValue +".pcap";
                        aSaveFileDialog.RestoreDirectory = true;

						// Cancelling the save dialog ends quietly: nothing is downloaded and no
						// message is shown.
						if (aSaveFileDialog.ShowDialog() == DialogResult.OK)
						{
							// getDumpFile opens a separate connection, and its exceptions come
							// back to the catch below.
							getDumpFile(hasStringEthVersion,aSaveFileDialog.FileName);
							ErrorMsg ="Packet Dump file Successfully Retrieved.";
					        MessageBox.Show(ErrorMsg, Resource.information,
							                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
				    }
				}
			}
			
			catch (Exception ex) 
			{
                if (dccpCtrlr != null && conSett != null)
                    dccpCtrlr.DisConnect(conSett);

                // Code 107 appears only in this handler. Matching again follows the listed order.
                if (ex.Message.Contains("142"))
                    ErrorMsg = "Unable to Retrieve Packet Dump : Capture already running.";
                else if (ex.Message.Contains("107"))
                    ErrorMsg = "Unable to Retrieve Packet Dump : File Not Found.";
                else if (ex.Message.Contains("143"))
                    ErrorMsg = "Unable to Retrieve Packet Dump : Capture already stopped.";
                else if (ex.Message.Contains("141"))
                    ErrorMsg = "Unable to Retrieve Packet Dump : Unknown request.";
                else if (ex.Message.Contains("140"))
                    ErrorMsg = "Unable to Retrieve Packet Dump : Unknown configuration function.";
                else
                    ErrorMsg = ex.Message;
				
				MessageBox.Show(ErrorMsg, Resource.error,
												MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			
		}

		/// <summary>
		/// Opens its own connection with fresh settings and a local controller, authenticates if
		/// required, reads the device data, then copies sourceFilePath on the device to
		/// destFilePath. The copy goes through the dccpCtrlr field, passing the new settings.
		/// </summary>
		void getDumpFile(string sourceFilePath,string destFilePath)
		{
			// This local variable hides the conSett field. Its converter type is NULL, and it
			// differs from initDCCPConnect's settings in the second flag.
			ConnectionSettings conSett = 
		   new ConnectionSettings(this.ipConnect.Text, true, false, true, ConverterList.NULL);
		
		    string devVal = string.Empty;
		
		    // Comm controller
		    DCCPCommnController commnController = new DCCPCommnController();
			
			// Becomes false only when authentication is declined, which skips the copy without
			// raising an error.
			bool isConnected = true;

			try
			{
				commnController.Connect(conSett);
				if (conSett.IsSecureCommn && conSett.ChkAuthentication)
				{


					EasyConnect.GeneralForms.fclsAuthenticate authfrm = new EasyConnect.GeneralForms.fclsAuthenticate(conSett);

					DialogResult result = authfrm.ShowDialog();

					if (result != DialogResult.OK)
						isConnected = false;

				}
				if(isConnected)
				{

            		commnController.GetDeviceData(conSett);
		
            		try
					{
                		dccpCtrlr.UploadFilethruThread(conSett, sourceFilePath,destFilePath);
				
					}
            		catch (Exception ex)
					{
                		throw ex;
            		}
		
            		commnController.DisConnect(conSett);
					
				}
			}
			catch (Exception ex)
			{
				// Disconnects and rethrows so that btnRetrieve_Click can map the message to a
				// user-facing error.
				commnController.DisConnect(conSett);
				throw ex;
			}
		    commnController.DisConnect(conSett);
		}
		
		
		/// <summary>
		/// Automatic mode disables the period box and forces it to "0", which buttonStart then
		/// sends as the period. Switching back to Manual leaves "0", which fails the 60-second
		/// minimum until it is edited.
		/// </summary>
		void comboCaptureMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboCaptureMode.SelectedIndex == 0)
			{
				textCapturePeriod.Enabled = false;
				textCapturePeriod.Text ="0";
			}
			else
			{
				textCapturePeriod.Enabled = true;
			}

		}

		/// <summary>
		/// Rebuilds the interface list whenever the model changes, whether the user or
		/// cmbBxDevices_SelectedIndexChanged changed it.
		/// </summary>
		void cmbBxDevModels_SelectedIndexChanged(object sender, EventArgs e)
		{

			this.comboEthPorts.Items.Clear();

    	    if (!string.IsNullOrEmpty(cmbBxDevModels.SelectedItem.ToString()))
			{

				// Converts the display name into a model name through the converter list. That
				// name drives both the interface lookup and the branches below.
				string val =GenericFunctions.GetModelfromDisplayName(modelVariantMap.getConverterList(cmbBxDevModels.SelectedItem.ToString()).ToString());
			    // Get the gateway interfaces
        	    string[] strArrInterface = GatewayNames.GetGatewayInterfaces(val,null);

				// Add it to a list,so that we can map sec interfaces for SYNC3000 types
        	    List<string> itemList = new List<string>(strArrInterface);

			    // For SYNC3000S12R6, only when exactly six interfaces come back, the sixth (index
			    // 5) is dropped.
			    if (val.Equals("SYNC3000S12R6") && strArrInterface.Length == 6)
			    {
					itemList = new List<string>(strArrInterface);
			        itemList.RemoveAt(5);
			        strArrInterface = itemList.ToArray();
			    }

				// Adds the virtual bond, HSR and PRP interfaces for each model family. For
				// example, SYNC3000S12R6 with six base interfaces ends up with 5 + 6 = 11 entries.
				itemList = new List<string>(strArrInterface);
        	    if (val.ToString().Equals("SYNC3000S12R2") || val.ToString().Equals("SYNC3000S12R2F2") || 
						val.ToString().Equals("SYNC3000S12R4F1"))
        	    {
        	        itemList.Add("bond0");
                    itemList.Add("hsr0");
                    itemList.Add("prp0");
        	    }
        	    else if (val.ToString().Equals("SYNC3000S12R6") || val.ToString().Equals("SYNC3000S12R4") || 
						val.ToString().Equals("SYNC3000S12R6PDC") || val.ToString().Equals("SYNC3000S12R6M2MGateway"))
        	    {
        	        itemList.Add("bond0");
        	        itemList.Add("bond1");
                    itemList.Add("hsr0");
                    itemList.Add("hsr1");
                    itemList.Add("prp0");
                    itemList.Add("prp1");
        	    }
				else if (val.ToString().Equals("SYNC261"))
				{
					itemList.Add("bond0");
				}

				strArrInterface = itemList.ToArray();

        	    foreach (string itemVal in strArrInterface)
                  this.comboEthPorts.Items.Add(itemVal);

                // The first entry is preselected so the port check in validateEntries passes. An
                // empty list leaves no selection, and that check fails.
                if (strArrInterface.Length > 0)
                    this.comboEthPorts.SelectedIndex = 0;
			}
		}
		
        /// <summary>
        /// Method to handle Custom Change in the combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A configured device locks the model combo to its latest converter name, and setting
            // that text also rebuilds the interface list. "Other device" unlocks the combo, and
            // any other name is reported as not found.
            try
            {
                string val = cmbBxDevices.Text;

                if (convList.ContainsKey(val))
                {
                    Converter conv = convList[val];

                    this.cmbBxDevModels.Enabled = false;
                    this.cmbBxDevModels.Text = GlobalData.modelVariantMap.getLatestConvName(conv.converterType.ToString());

                    // SYNC1811 devices never get an IP filled in automatically.
                    if (conv.converterType != ConverterList.SYNC1811)
                    {

                        // This handler compares against literal texts, whereas
                        // cmbBxIp_SelectedIndexChanged compares with the resource strings. Here
                        // the IP is filled only when the combo text equals one of these literals.
                        if (cmbBxIp.Text == "Use LAN IP")
                            ipConnect.Text = conv.GetLANIP();

                        if (cmbBxIp.Text == "Use VPN IP")
                            ipConnect.Text = conv.GetVPNIP();
                    }
                   
                }
                else if (val == Resource.otherdevice)
                {
                    cmbBxDevModels.Enabled = true;
                }
                else
                {
                    // Thrown only to reach the catch below, which shows it as a message box.
                    throw new System.Exception(Resource.devicename + " " + val + " " + Resource.notfound);
                }


            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message, Resource.error,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }



        /// <summary>
        /// Method to handle Custom Change in the combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Refills the IP when LAN or VPN is chosen, but only for configured devices. For
            // "other device" the typed IP stays, and no SYNC1811 check is made here.
            string val = cmbBxDevices.Text;

            if (convList.ContainsKey(val))
            {
                Converter conv = convList[val];

                if (cmbBxIp.Text == Resource.uselanip)
                    ipConnect.Text = conv.GetLANIP();

                if (cmbBxIp.Text == Resource.usevpnip)
                    ipConnect.Text = conv.GetVPNIP();


            }
        }

        /// <summary>
        /// Cancel Button events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnCancel_Click(object sender, EventArgs e)
        {
            // With btnCancel set as the form's CancelButton, pressing Escape also reaches this
            // handler.
            this.Close();
        }


        #endregion

        #region " Windows Form Designer generated code "

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds non-control components, hence the
            // check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// Builds the layout and wires every handler. Defaults include a period of "60" (MaxLength
		/// 5), a size of "500" KB (MaxLength 4) and an IP of 0.0.0.0. btnStart is the AcceptButton,
		/// so pressing Enter starts a capture.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsEthPacketCapture));
			this.groupContainer = new System.Windows.Forms.GroupBox();
			this.grpBoxControls = new System.Windows.Forms.GroupBox();
			this.lblPktCaptureMode = new System.Windows.Forms.Label();
			this.lblEthernetPorts = new System.Windows.Forms.Label();
			this.textCapturePeriod = new System.Windows.Forms.TextBox();
			this.lblCaptureSize = new System.Windows.Forms.Label();
			this.textCaptureSize = new System.Windows.Forms.TextBox();
			this.lblCapturePeriod = new System.Windows.Forms.Label();
			this.comboEthPorts = new System.Windows.Forms.ComboBox();
			this.comboCaptureMode = new System.Windows.Forms.ComboBox();
			this.grpBoxIP = new System.Windows.Forms.GroupBox();
			this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
			this.ipConnect = new IPAddressControlLib.IPAddressControl();
			this.cmbBxIp = new System.Windows.Forms.ComboBox();
			this.cmbBxDevices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panelRottom = new System.Windows.Forms.Panel();
			this.grpBxButton = new System.Windows.Forms.GroupBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnRetrieve = new System.Windows.Forms.Button();
			this.panelTop = new System.Windows.Forms.Panel();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.groupContainer.SuspendLayout();
			this.grpBoxControls.SuspendLayout();
			this.grpBoxIP.SuspendLayout();
			this.panelRottom.SuspendLayout();
			this.grpBxButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupContainer
			// 
			this.groupContainer.BackColor = System.Drawing.SystemColors.Control;
			this.groupContainer.Controls.Add(this.grpBoxControls);
			this.groupContainer.Controls.Add(this.grpBoxIP);
			this.groupContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupContainer.Location = new System.Drawing.Point(11, 10);
			this.groupContainer.Name = "groupContainer";
			this.groupContainer.Size = new System.Drawing.Size(443, 266);
			this.groupContainer.TabIndex = 24;
			this.groupContainer.TabStop = false;
			this.groupContainer.Tag = "";
			this.groupContainer.Text = "Packet Capturing ";
			// 
			// grpBoxControls
			// 
			this.grpBoxControls.Controls.Add(this.lblPktCaptureMode);
			this.grpBoxControls.Controls.Add(this.lblEthernetPorts);
			this.grpBoxControls.Controls.Add(this.textCapturePeriod);
			this.grpBoxControls.Controls.Add(this.lblCaptureSize);
			this.grpBoxControls.Controls.Add(this.textCaptureSize);
			this.grpBoxControls.Controls.Add(this.lblCapturePeriod);
			this.grpBoxControls.Controls.Add(this.comboEthPorts);
			this.grpBoxControls.Controls.Add(this.comboCaptureMode);
			this.grpBoxControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpBoxControls.Location = new System.Drawing.Point(3, 111);
			this.grpBoxControls.Name = "grpBoxControls";
			this.grpBoxControls.Size = new System.Drawing.Size(437, 152);
			this.grpBoxControls.TabIndex = 31;
			this.grpBoxControls.TabStop = false;
			// 
			// lblPktCaptureMode
			// 
			this.lblPktCaptureMode.AutoSize = true;
			this.lblPktCaptureMode.Location = new System.Drawing.Point(49, 21);
			this.lblPktCaptureMode.Name = "lblPktCaptureMode";
			this.lblPktCaptureMode.Size = new System.Drawing.Size(111, 13);
			this.lblPktCaptureMode.TabIndex = 0;
			this.lblPktCaptureMode.Text = "Packet Capture Mode";
			// 
			// lblEthernetPorts
			// 
			this.lblEthernetPorts.AutoSize = true;
			this.lblEthernetPorts.Location = new System.Drawing.Point(49, 53);
			this.lblEthernetPorts.Name = "lblEthernetPorts";
			this.lblEthernetPorts.Size = new System.Drawing.Size(74, 13);
			this.lblEthernetPorts.TabIndex = 0;
			this.lblEthernetPorts.Text = "Ethernet Ports";
			// 
			// textCapturePeriod
			// 
			this.textCapturePeriod.Location = new System.Drawing.Point(216, 116);
			this.textCapturePeriod.MaxLength = 5;
			this.textCapturePeriod.Name = "textCapturePeriod";
			this.textCapturePeriod.Size = new System.Drawing.Size(155, 20);
			this.textCapturePeriod.TabIndex = 2;
			this.textCapturePeriod.Text = "60";
			// 
			// lblCaptureSize
			// 
			this.lblCaptureSize.AutoSize = true;
			this.lblCaptureSize.Location = new System.Drawing.Point(49, 86);
			this.lblCaptureSize.Name = "lblCaptureSize";
			this.lblCaptureSize.Size = new System.Drawing.Size(102, 13);
			this.lblCaptureSize.TabIndex = 0;
			this.lblCaptureSize.Text = "Capture Size (In KB)";
			// 
			// textCaptureSize
			// 
			this.textCaptureSize.Location = new System.Drawing.Point(216, 83);
			this.textCaptureSize.MaxLength = 4;
			this.textCaptureSize.Name = "textCaptureSize";
			this.textCaptureSize.Size = new System.Drawing.Size(155, 20);
			this.textCaptureSize.TabIndex = 2;
			this.textCaptureSize.Text = "500";
			// 
			// lblCapturePeriod
			// 
			this.lblCapturePeriod.AutoSize = true;
			this.lblCapturePeriod.Location = new System.Drawing.Point(49, 119);
			this.lblCapturePeriod.Name = "lblCapturePeriod";
			this.lblCapturePeriod.Size = new System.Drawing.Size(117, 13);
			this.lblCapturePeriod.TabIndex = 0;
			this.lblCapturePeriod.Text = "Capture Period (In Sec)";
			// 
			// comboEthPorts
			// 
			this.comboEthPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboEthPorts.FormattingEnabled = true;
			this.comboEthPorts.Location = new System.Drawing.Point(216, 50);
			this.comboEthPorts.Name = "comboEthPorts";
			this.comboEthPorts.Size = new System.Drawing.Size(155, 21);
			this.comboEthPorts.TabIndex = 1;
			// 
			// comboCaptureMode
			// 
			this.comboCaptureMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboCaptureMode.FormattingEnabled = true;
			this.comboCaptureMode.Items.AddRange(new object[] {
									"Automatic ",
									"Manual"});
			this.comboCaptureMode.Location = new System.Drawing.Point(216, 18);
			this.comboCaptureMode.Name = "comboCaptureMode";
			this.comboCaptureMode.Size = new System.Drawing.Size(155, 21);
			this.comboCaptureMode.TabIndex = 1;
			this.comboCaptureMode.SelectedIndexChanged += new System.EventHandler(this.comboCaptureMode_SelectedIndexChanged);
			// 
			// grpBoxIP
			// 
			this.grpBoxIP.Controls.Add(this.cmbBxDevModels);
			this.grpBoxIP.Controls.Add(this.ipConnect);
			this.grpBoxIP.Controls.Add(this.cmbBxIp);
			this.grpBoxIP.Controls.Add(this.cmbBxDevices);
			this.grpBoxIP.Controls.Add(this.label1);
			this.grpBoxIP.Controls.Add(this.label2);
			this.grpBoxIP.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpBoxIP.Location = new System.Drawing.Point(3, 16);
			this.grpBoxIP.Name = "grpBoxIP";
			this.grpBoxIP.Size = new System.Drawing.Size(437, 90);
			this.grpBoxIP.TabIndex = 30;
			this.grpBoxIP.TabStop = false;
			// 
			// cmbBxDevModels
			// 
			this.cmbBxDevModels.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxDevModels.FormattingEnabled = true;
			this.cmbBxDevModels.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmbBxDevModels.Location = new System.Drawing.Point(216, 19);
			this.cmbBxDevModels.Name = "cmbBxDevModels";
			this.cmbBxDevModels.Size = new System.Drawing.Size(206, 21);
			this.cmbBxDevModels.TabIndex = 1;
			this.cmbBxDevModels.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevModels_SelectedIndexChanged);
			// 
			// ipConnect
			// 
			this.ipConnect.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ipConnect.AutoHeight = true;
			this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
			this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipConnect.Location = new System.Drawing.Point(216, 56);
			this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipConnect.Name = "ipConnect";
			this.ipConnect.ReadOnly = false;
			this.ipConnect.Size = new System.Drawing.Size(206, 20);
			this.ipConnect.TabIndex = 3;
			this.ipConnect.Text = "0.0.0.0";
			// 
			// cmbBxIp
			// 
			this.cmbBxIp.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxIp.FormattingEnabled = true;
			this.cmbBxIp.Location = new System.Drawing.Point(91, 55);
			this.cmbBxIp.Name = "cmbBxIp";
			this.cmbBxIp.Size = new System.Drawing.Size(116, 21);
			this.cmbBxIp.TabIndex = 2;
			this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
			// 
			// cmbBxDevices
			// 
			this.cmbBxDevices.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBxDevices.FormattingEnabled = true;
			this.cmbBxDevices.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmbBxDevices.Location = new System.Drawing.Point(91, 18);
			this.cmbBxDevices.Name = "cmbBxDevices";
			this.cmbBxDevices.Size = new System.Drawing.Size(116, 21);
			this.cmbBxDevices.TabIndex = 0;
			this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevices_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(13, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(58, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "IP Address";
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(13, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Device Name";
			// 
			// panelRottom
			// 
			this.panelRottom.BackColor = System.Drawing.SystemColors.Control;
			this.panelRottom.Controls.Add(this.grpBxButton);
			this.panelRottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelRottom.Location = new System.Drawing.Point(11, 276);
			this.panelRottom.Name = "panelRottom";
			this.panelRottom.Size = new System.Drawing.Size(443, 49);
			this.panelRottom.TabIndex = 23;
			// 
			// grpBxButton
			// 
			this.grpBxButton.Controls.Add(this.btnStart);
			this.grpBxButton.Controls.Add(this.btnCancel);
			this.grpBxButton.Controls.Add(this.btnStop);
			this.grpBxButton.Controls.Add(this.btnRetrieve);
			this.grpBxButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpBxButton.Location = new System.Drawing.Point(0, 0);
			this.grpBxButton.Name = "grpBxButton";
			this.grpBxButton.Size = new System.Drawing.Size(443, 49);
			this.grpBxButton.TabIndex = 9;
			this.grpBxButton.TabStop = false;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(27, 16);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(88, 23);
			this.btnStart.TabIndex = 6;
			this.btnStart.Text = "Start Capture";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel ";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(131, 16);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(88, 23);
			this.btnStop.TabIndex = 6;
			this.btnStop.Text = "Stop Capture";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnRetrieve
			// 
			this.btnRetrieve.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnRetrieve.Location = new System.Drawing.Point(234, 16);
			this.btnRetrieve.Name = "btnRetrieve";
			this.btnRetrieve.Size = new System.Drawing.Size(88, 23);
			this.btnRetrieve.TabIndex = 7;
			this.btnRetrieve.Text = "Retrieve File";
			this.btnRetrieve.UseVisualStyleBackColor = true;
			this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.SystemColors.Control;
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(11, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(443, 10);
			this.panelTop.TabIndex = 22;
			// 
			// panelLeft
			// 
			this.panelLeft.BackColor = System.Drawing.SystemColors.Control;
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(11, 325);
			this.panelLeft.TabIndex = 21;
			// 
			// panelRight
			// 
			this.panelRight.BackColor = System.Drawing.SystemColors.Control;
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(454, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(11, 325);
			this.panelRight.TabIndex = 20;
			// 
			// fclsEthPacketCapture
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(465, 325);
			this.Controls.Add(this.groupContainer);
			this.Controls.Add(this.panelRottom);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.panelRight);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "fclsEthPacketCapture";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ethernet Packet Capture";
			this.groupContainer.ResumeLayout(false);
			this.grpBoxControls.ResumeLayout(false);
			this.grpBoxControls.PerformLayout();
			this.grpBoxIP.ResumeLayout(false);
			this.grpBoxIP.PerformLayout();
			this.panelRottom.ResumeLayout(false);
			this.grpBxButton.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Label lblPktCaptureMode;
		private System.Windows.Forms.Label lblEthernetPorts;
		private System.Windows.Forms.Label lblCapturePeriod;
		private System.Windows.Forms.Label lblCaptureSize;
		/// <summary>
		/// Parsed with Int32.Parse in buttonStart even when the selected model skips the period
		/// validation.
		/// </summary>
		private System.Windows.Forms.TextBox textCapturePeriod;
		private System.Windows.Forms.TextBox textCaptureSize;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnRetrieve;
		private System.Windows.Forms.Button btnCancel;
		
		private System.Windows.Forms.ComboBox comboEthPorts;
		private System.Windows.Forms.ComboBox comboCaptureMode;
		private System.Windows.Forms.ComboBox cmbBxIp;
		private System.Windows.Forms.ComboBox cmbBxDevices;
		
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Its text is the address every connection uses, filled from a configured device or typed
		/// by hand.
		/// </summary>
		private IPAddressControlLib.IPAddressControl ipConnect;
		private System.Windows.Forms.ComboBox cmbBxDevModels;
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.GroupBox groupContainer;
		private System.Windows.Forms.GroupBox grpBoxIP;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelRottom;
		private System.Windows.Forms.GroupBox grpBxButton;
		private System.Windows.Forms.GroupBox grpBoxControls;
		#endregion
		
        /// <summary>
        /// Empty unless the constructor was given a device ID.
        /// </summary>
        private string deviceID=string.Empty;
        /// <summary>
        /// Stays null until initDCCPConnect gets past validation, which is why the catch blocks
        /// check it before disconnecting.
        /// </summary>
        private ConnectionSettings conSett = null;
	}
}
