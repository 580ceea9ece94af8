/*
 * A dialog that pastes a copied configuration element (device, channel, station, HMI or HMI page)
 * into the tree node the user selected, either as a chosen number of copies or, through
 * initCopyAll, as every child of a copied channel at once. A caller first runs displayform or
 * initCopyAll, which stores the source and destination and exports the source element to an XML
 * file held in tempXMLDoc. For the count flow, btnOK_Click validates the entered count against
 * per-type limits and then calls paste, which applies protocol-specific rules and imports
 * tempXMLDoc through the ConfigurationController once per copy. HMI pages skip the count and go
 * through validateHMIParams and the webconfig/popupconfig and page-file editors instead. A shared
 * canCopy flag, cleared by Cancel or by closing the form, stops a running copy loop between
 * iterations.
 */
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace EasyConnect.UserInterface.Configuration
{
	public partial class fclsMultipleCopies : Form
	{
		#region Class members

		/// <summary>
		/// Controller through which every device lookup, export and import in this form is done;
		/// set by displayform or initCopyAll, so neither btnOK_Click nor paste can run before one
		/// of them.
		/// </summary>
		private ConfigurationController configCntrl = null;

		/// <summary>
		///  To store the channel names that allow only one instance
		/// </summary>
		private List<string> chnNames = new List<string>();

		/// <summary>
		///  To store the station names that allow only one instance
		/// </summary>
		private List<string> stnNames = new List<string>();

		/// <summary>
		/// To store the type of element that copied
		/// </summary>
		private ElementType typeOfElement;

		/// <summary>
		/// To store the event and alarm folder path
		/// </summary>
		private string eventAlarmFolderPath = string.Empty;

		/// <summary>
		/// To store the clicked node
		/// </summary>
		private TreeNode selectedNode;

		/// <summary>
		/// To store the temp xmldoc of selected node
		/// </summary>
		private XmlDocument tempXMLDoc = new XmlDocument() { XmlResolver = null };

		/// <summary>
		/// To store the source file path
		/// </summary>
		private string srcFile;

		/// <summary>
		/// To store the channel name.
		/// </summary>
		private string channelName;

		/// <summary>
		/// To store the name of the device.
		/// </summary>
		private string copyNodeName;

		/// <summary>
		/// To store the protocol source file path
		/// </summary>
		private string srcProtocolFile;

		/// <summary>
		/// To store the name of the page.
		/// </summary>
		private string pagename = string.Empty;

		/// <summary>
		/// To store the name of the tab.
		/// </summary>
		private string tabname = string.Empty;

		/// <summary>
		/// To store copy status
		/// </summary>
		private bool canCopy = true;

		/// <summary>
		/// Filled by the destination DeviceController through getMappingLogData after a paste and
		/// handed to the warning dialog when not all mapping rows were copied.
		/// </summary>
		List<MappingCopyPasteLog> mappingDetailedReport = new List<MappingCopyPasteLog>();

		/// <summary>
		/// Starts true and is passed by ref to getMappingLogData, which can clear it; when false,
		/// btnOK_Click shows the detailed mapping report before closing.
		/// </summary>
		bool copiedAllMapRows = true;

		#endregion Class members

		#region Constructor

		/// <summary>
		/// Only builds the controls; the form has no source or destination until displayform or
		/// initCopyAll is called.
		/// </summary>
		public fclsMultipleCopies()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Methods

		/// <summary>
		///  Method to load the form
		/// </summary>
		/// <param name="configCtlr">Reference of config controller</param>
		/// <param name="nodeName">Reference of node</param>
		/// <param name="filePath">Reference of file path</param>
		/// <param name="type">Reference of element type</param>
		/// <param name="chanName">Reference of channel anme</param>
		/// <param name="copyNode">Reference of node name</param>
		/// <param name="protocolFile">Reference of protocol file</param>
        public void displayform(ConfigurationController configCtlr, TreeNode nodeName, string filePath, ElementType type, string chanName, string copyNode, string protocolFile, string eventAlarmPath)
		{
			// Every argument is kept in a field because btnOK_Click, paste and the HMI helpers
			// read them later with no parameters; filePath is not stored.
			configCntrl = configCtlr;
			selectedNode = nodeName;
			eventAlarmFolderPath = eventAlarmPath;
			srcProtocolFile = protocolFile;
			typeOfElement = type;
			channelName = chanName;
			copyNodeName = copyNode;
			// Set before Load so the exported XML keeps its original whitespace when it is
			// re-imported for each copy.
			tempXMLDoc.PreserveWhitespace = true;
			// Loadsrcfile exports the source element to disk and returns the path, or an empty
			// string when the source device or object cannot be found or the export throws; in
			// that case File.Exists is false and tempXMLDoc stays empty.
			srcFile = Loadsrcfile(typeOfElement, copyNodeName);
			if (File.Exists(srcFile))
			{
				tempXMLDoc.Load(srcFile);
			}
			// Channel protocols of which a device may hold only one; the list is appended on each
			// call, so duplicates can appear, which Contains tolerates.
			chnNames.Add("HSB_Master");
			chnNames.Add("IEC61850_Client");
			chnNames.Add("IEC61850_Server");
			chnNames.Add("LogicInterface_Master");
			chnNames.Add("FileTransfer_Slave");
			chnNames.Add("SNMPSlave");
			chnNames.Add("IOBoard_Master");
			chnNames.Add("ICCP_Peer");
			chnNames.Add("Zigbee_SEP_Master");

			// Station-level protocols whose channel may hold a single station; used here only to
			// lock the copy count to 1.
			stnNames.Add("HSB_Master");
			stnNames.Add("IOBoard_Master");
			stnNames.Add("FileTransfer_Slave");
			stnNames.Add("LogicInterface_Master");
			stnNames.Add("IEC61850_Server");
			stnNames.Add("SEL_Master");
			stnNames.Add("DLMSSlave");
			stnNames.Add("SNMPSlave");

			// Node names are '$'-separated and the second segment is compared with these protocol
			// names, so copyNodeName needs at least one '$' or indexing [1] throws.
			if (typeOfElement == ElementType.Channel)
			{
				var dummyArr = copyNodeName.Split(new char[] { '$' });
				if (chnNames.Contains(dummyArr[1]))
				{
					// Single-instance protocols are fixed to one copy and the box is disabled so
					// the count cannot be changed.
					txtBoxNumber.Text = "1";
					txtBoxNumber.Enabled = false;
				}
			}
			else if (typeOfElement == ElementType.MasterStation || typeOfElement == ElementType.SlaveStation)
			{
				var dummyArr = copyNodeName.Split(new char[] { '$' });
				if (stnNames.Contains(dummyArr[1]))
				{
					txtBoxNumber.Text = "1";
					txtBoxNumber.Enabled = false;
				}
			}
			else if (typeOfElement == ElementType.HMI  || typeOfElement == ElementType.HMIPage)
			{
				// HMI elements and HMI pages are always pasted once; for HMI pages the count panel
				// is hidden by setFormSize as well.
				txtBoxNumber.Text = "1";
				txtBoxNumber.Enabled = false;
			}

			// Must run after typeOfElement is set, since it decides which panel stays visible.
			setFormSize();
		}

		/// <summary>
		/// Method to set the display height of form.
		/// </summary>
		private void setFormSize()
		{
			// Both panels are laid out in the form; the hidden one's height is subtracted so no
			// blank space is left. Setting "Main" here also fires
			// cmbPageType_SelectedIndexChanged, which enables the tab name and priority inputs,
			// provided the list holds an item equal to "Main".
			if (typeOfElement == ElementType.HMIPage)
			{
				pnlHMI.Visible = true;
				cmbPageType.SelectedItem = "Main";
				pnlInstances.Visible = false;
				this.Height -= pnlInstances.Height;
			}
			else
			{
				pnlHMI.Visible = false;
				pnlInstances.Visible = true;
				this.Height -= pnlHMI.Height;
			}
		}

		/// <summary>
		///  Event to ok button click
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The destination device's controller; it is used afterwards to fetch the mapping
				// log, and for channels its channel count sets the limit.
				DeviceController devController = configCntrl.GetDeviceController(KeyGenerator.GetDeviceID(selectedNode.Name));

				// Remaining capacity per type: up to 1000 devices in a configuration and 254
				// channels per device, and a fixed 255 for stations. For HMI and HMI page it stays
				// 0, which turns off the upper-bound check below. Example: a device with 250
				// channels gives 254 - 250 = 4.
				long leftInstances = 0;
				if (typeOfElement == ElementType.Converter)
					leftInstances = 1000 - configCntrl.GetAllDevices().Count;
				else if (typeOfElement == ElementType.Channel)
                    leftInstances = 254 - devController.GetAllChannels().Count;
				else if (typeOfElement == ElementType.MasterStation || typeOfElement == ElementType.SlaveStation)
					leftInstances = 255;

				try
				{
					// The box only accepts digits and control keys (see txtBoxNumber_KeyPress), so
					// the text is normally numeric; an empty box drops to the "enter an integer"
					// message.
					if (txtBoxNumber.Text.Length > 0 || !string.IsNullOrEmpty(txtBoxNumber.Text))
					{
						// When exactly one slot is left, a dedicated "only 1 more" message is used
						// instead of the range message. Convert.ToInt64 throws OverflowException
						// for a digit string beyond the long range, which the catch below handles.
						if (leftInstances == 1 && Convert.ToInt64(txtBoxNumber.Text) > leftInstances)
						{
							if (typeOfElement == ElementType.Converter)
								MessageBox.Show(Resource.only1moredevicecanbeadded, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							else if (typeOfElement == ElementType.Channel)
								MessageBox.Show(Resource.only1morechannelcanbeadded, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							txtBoxNumber.Text = "";
							txtBoxNumber.Focus();
							return;
						}

						// Example: 4 channels left and 5 entered gives the "only 4 more channels"
						// message, and the box is cleared for a new value. The leftInstances != 0
						// test lets HMI types through, and a converter or channel with no capacity
						// left reaches paste, which shows the maximum-reached message there.
						if (Convert.ToInt64(txtBoxNumber.Text) > leftInstances && leftInstances != 0)
						{
							if (typeOfElement == ElementType.Converter)
								MessageBox.Show(Resource.only + " " + leftInstances + " " + Resource.moredevicescanbeaddedpleaseenteravaluebetween + leftInstances + ".", Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							else if (typeOfElement == ElementType.Channel)
								MessageBox.Show(Resource.only + " " + leftInstances + " " + Resource.morechannelcanbeaddedpleaseenteravaluebetween + leftInstances + ".", Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							else if (typeOfElement == ElementType.MasterStation || typeOfElement == ElementType.SlaveStation)
								MessageBox.Show(Resource.pleaseenteravaluebetween1255, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							txtBoxNumber.Text = "";
							txtBoxNumber.Focus();
							return;
						}

						// HMI page names, tab and priority are checked before anything is written;
						// on failure the dialog stays open so the user can correct them.
						if (typeOfElement == ElementType.HMIPage)
						{
							if (!validateHMIParams())
								return;
						}

						// Zero passes the range checks above and is rejected here with the
						// "greater than 0" message.
						long no_of_instances = long.Parse(this.txtBoxNumber.Text.ToString());
						if (no_of_instances > 0)
						{
							// paste can return early after showing its own message; the mapping
							// log is still read and the dialog still closes with OK afterwards.
							paste(no_of_instances);
							// Collects the result of mapping rows copied during the paste;
							// copiedAllMapRows becomes false if some rows could not be copied.
							if (devController != null) devController.getMappingLogData(ref copiedAllMapRows, ref mappingDetailedReport);
							if (!copiedAllMapRows)
							{
								fclsWarningMsgBox wMsgBox = new fclsWarningMsgBox(mappingDetailedReport);
								wMsgBox.ShowDialog();
							}
							// Setting DialogResult on a modally shown form closes it and reports
							// success to the caller.
							DialogResult = DialogResult.OK;
						}
						else
						{
							MessageBox.Show(Resource.pleaseenteravaluegreaterthan0, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
							txtBoxNumber.Text = "";
							txtBoxNumber.Focus();
						}
					}
					else
					{
						MessageBox.Show(Resource.pleaseenteranintegervalue, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
						txtBoxNumber.Focus();
					}
				}
				catch (System.OverflowException)
				{
					// Converters and channels with one slot left get the "only 1 more" message;
					// stations always get the 1–255 message.
					if (leftInstances == 1)
					{
						if (typeOfElement == ElementType.Converter)
							MessageBox.Show(Resource.only1moredevicecanbeadded, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
						else if (typeOfElement == ElementType.Channel)
							MessageBox.Show(Resource.only1morechannelcanbeadded, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						if (typeOfElement == ElementType.MasterStation || typeOfElement == ElementType.SlaveStation)
							MessageBox.Show(Resource.pleaseenteravaluebetween1255, Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
						else
							MessageBox.Show(Resource.pleaseenteravaluebetween1 + leftInstances + ".", Resource.invalidinput, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					txtBoxNumber.Text = "";
					txtBoxNumber.Focus();
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Close();
			}
		}

		/// <summary>
		///  Method to paste src node in destination with progress bar
		/// </summary>
		/// <param name="numberOfInstances">Reference of number of copies</param>
		private void paste(long numberOfInstances)
		{
			// Source and destination may be different devices, so each has its own controller,
			// found from the device ID in its node name.
			TreeItem treeitem;
			string srcDevID = KeyGenerator.GetDeviceID(copyNodeName);
			string destDevID = KeyGenerator.GetDeviceID(selectedNode.Name);
			DeviceController destDevCtlr = configCntrl.GetDeviceController(destDevID);
			DeviceController srcDevCtrlr = configCntrl.GetDeviceController(srcDevID);
			// A missing source controller or source object means there is nothing to import; both
			// cases end in the "source file does not exist" message at the bottom.
			if (srcDevCtrlr != null)
			{
				int left_instances;
				GenericObject obj = srcDevCtrlr.GetObject(copyNodeName);
				if (obj != null)
				{
					if (typeOfElement == ElementType.Converter)
					{
						// Capacity is recomputed here because devices may have been added since
						// btnOK_Click checked it.
						left_instances = 1000 - configCntrl.GetAllDevices().Count;
						if (!(numberOfInstances > left_instances))
						{
							progressBar.Visible = true;
							// Each iteration imports tempXMLDoc as a new device under the selected
							// node.
							for (int i = 0; i < numberOfInstances; ++i)
							{
								// canCopy is cleared by btnCancel_Click and
								// fclsMultipleCopies_FormClosing. Those handlers can run mid-loop
								// because UpdateProgress calls Application.DoEvents, so the loop
								// stops before the next copy.
								if (canCopy)
								{
									// Progress is reported before the import, so the bar shows the
									// share of copies under way, for example 1 of 4 as 25 percent.
									this.UpdateProgress(Resource.copyingdevices, (int)numberOfInstances, i);
									treeitem = configCntrl.ImportDeviceConfigFile(selectedNode.Name, tempXMLDoc, true, srcProtocolFile);
									//Copy Event and Alarms
									string treeItemDevID = KeyGenerator.GetDeviceID(treeitem.key);
									if (!string.IsNullOrEmpty(eventAlarmFolderPath) && Directory.Exists(eventAlarmFolderPath))
									{
										// The source's event and alarm files are copied into the
										// new device's folder and then imported for that device.
										// File.Copy without an overwrite flag throws if a file of
										// the same name is already there.
										string folderPath = ProjectFileController.Instance().GetEventAndAlarmDBFolder(treeItemDevID);
										Directory.CreateDirectory(folderPath);
										foreach (var filename in Directory.GetFiles(eventAlarmFolderPath))
										{
											File.Copy(filename, folderPath + "\\" + Path.GetFileName(filename));//Copy files from one path to another path
										}
										if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
											configCntrl.ImportEventAndAlarmConfiguration(treeitem.key, folderPath, false, true);
									}
									//Change the hmi setting destination
									pasteHMINode(srcDevID, treeItemDevID);
								}
								else
									return;
							}
						}
						else
						{
							// No capacity left: the user is only told the 1000-device limit and
							// nothing is imported.
							if (left_instances == 0)
							{
								MessageBox.Show(Resource.maximumpermissiblenumberofdevicesinaconfigurationis + " " + "1000" + ".\n" + Resource.nomoreadditionofdevicestopresentconfiguration, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								// On Yes only the remaining number of devices is imported. This
								// loop imports device configurations only, with no event, alarm or
								// HMI copying.
								if (MessageBox.Show(Resource.only + " " + left_instances.ToString() + Resource.moredevicescanbeaddeddoyouwanttoadd + " " + left_instances.ToString() + " " + Resource.moredevices, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
								{
									progressBar.Visible = true;
									for (int i = 0; i < left_instances; ++i)
									{
										if (canCopy)
										{
											// The percentage is computed against the requested
											// count, so the bar may not reach 100 when fewer
											// copies are made.
											this.UpdateProgress(Resource.copyingdevices, (int)numberOfInstances, i);
											treeitem = configCntrl.ImportDeviceConfigFile(selectedNode.Name, tempXMLDoc, true, srcProtocolFile);
										}
										else
											return;
									}
								}
								else
								{
									txtBoxNumber.Text = "";
									txtBoxNumber.Focus();
								}
							}
						}
					}
					else if (typeOfElement == ElementType.Channel)
					{
						// These per-device lists on the destination XML controller hold state from
						// earlier pastes; clearing them first means the mapping report read in
						// btnOK_Click covers only this paste.
						destDevCtlr.getDeviceXMLCtrlr().mappingDetailedReport.Clear();
						//To clear the stored Row addition order when paste new row
						destDevCtlr.getDeviceXMLCtrlr().addedRowlist.Clear();

						destDevCtlr.getDeviceXMLCtrlr().nameList.Clear();
						// setComAvailable is evaluated for the selected node once, and
						// getComAvailable is asked before each copy; when it returns false that
						// iteration imports nothing and the loop moves on.
						configCntrl.setComAvailable(selectedNode.Name);
						// The second '$' segment of the source name is the protocol name matched
						// against chnNames and against the names of existing child channels.
						var dummyArr = copyNodeName.Split(new char[] { '$' });
						// Rejects the paste when the source is a single-instance protocol that
						// already has a channel under the destination; the check is done again
						// inside the loop so a copy made in an earlier iteration also counts.
						if (isValidCopy(selectedNode, copyNodeName))
						{
							// Up to 254 channels per device, counted on the destination device.
							// Example: 252 existing channels and 3 requested gives 2 left, which
							// leads to the Yes/No prompt below.
							left_instances = 254 - destDevCtlr.GetAllChannels().Count;
							if (!(numberOfInstances > left_instances))
							{
								progressBar.Visible = true;
								for (int i = 0; i < numberOfInstances; ++i)
								{
									if (configCntrl.getComAvailable(selectedNode.Name))
									{
										// A single-instance protocol is refused as soon as any
										// existing child name contains its protocol segment;
										// matching is by substring.
										if (chnNames.Contains(dummyArr[1]))
										{
											foreach (var item in selectedNode.Nodes)
											{
												TreeNode node = (TreeNode)item;
												if (node.Name.Contains(dummyArr[1]))
												{
													MessageBox.Show(Resource.youcanconfigureonlyone + " " + dummyArr[1] + ".", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
													return;
												}
											}
										}
										// A logic interface master channel is refused when any
										// grandchild of the copied channel is a profile row.
										if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
										{
											foreach (GenericObject c in obj.ChildList)
											{
												foreach (GenericObject prObj in c.ChildList)
												{
													if (prObj.ElementType == ElementType.ProfileRow)
													{
														MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
															Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														return;
													}
												}
											}
										}
										// Only one DLMS master channel of type PLC is allowed per
										// device, so a PLC source is refused when a child with the
										// same protocol segment already has CHTYPE "PLC". The cast
										// expects every such channel to have a CHTYPE parameter.
										if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("DLMSMaster"))
										{
											if(((Parameter)obj.Parameters["CHTYPE"]).XmlInnerText == "PLC")
											{
												int cnt = 0;
												foreach (var item in selectedNode.Nodes)
												{
													TreeNode node = (TreeNode)item;
													if (node.Name.Contains(dummyArr[1]))
													{
														var chObj = destDevCtlr.GetObject(node.Name);
														if(((Parameter)chObj.Parameters["CHTYPE"]).XmlInnerText == "PLC")
														{
															cnt++;
														}
													}
												}
												if(cnt>= 1)
												{
													MessageBox.Show(Resource.youcanconfigureonly1dlmsmasterwithchanneltypeplc, Resource.dlmsmasterchannel, MessageBoxButtons.OK, MessageBoxIcon.Information);
													return;
												}
											}
										}
                                        // A file transfer master channel is refused when any
                                        // transfer in any schedule of any slave station has TMODE
                                        // "DataPush", because a device may hold only one such
                                        // transfer and the copy would add a second.
                                        if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("FileTransfer_Master"))
                                        {
                                            bool isDataPushPresent = false;
                                            foreach (GenericObject chObj in obj.ChildList)
                                            {
                                                if (chObj.ElementType == ElementType.SlaveStation)
                                                {
                                                    foreach (GenericObject stObj in chObj.ChildList)
                                                    {
                                                        if (stObj.ElementType == ElementType.Schedule)
                                                        {
                                                            foreach (GenericObject transferObj in stObj.ChildList)
                                                            {
                                                                if (transferObj.ElementType == ElementType.Transfer)
                                                                {
                                                                    if (((Parameter)transferObj.Parameters["TMODE"]).XmlInnerText == "DataPush")
                                                                    {
                                                                        isDataPushPresent = true;
                                                                        // break leaves only the innermost loop; the outer
                                                                        // loops keep running but the flag is already set, so
                                                                        // the outcome is the same.
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (isDataPushPresent)
                                            {
                                                MessageBox.Show(Resource.youcanconfigureonlyonetransferwiththemodedatapushinadevice, Resource.filetransferclientchannel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                        }
										if (canCopy)
										{
											this.UpdateProgress(Resource.copyingchannel, (int)numberOfInstances, i);
											// Imports one more channel from the same exported XML;
											// the document is reused unchanged for every copy.
											configCntrl.ImportChannelFile(selectedNode.Name, tempXMLDoc, srcProtocolFile);
										}
										else
											return;
									}
								}
							}
							else
							{
								// With no free channel slot only the 254-channel limit is shown
								// and nothing is pasted.
								if (left_instances == 0)
								{
									MessageBox.Show(Resource.maximumpermissiblenumberofchannelsinadeviceis + " " + 254 + ".\n" + Resource.nomoreadditionofchannelstothecurrentdevicepossible, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								else
								{
									// Same checks as the loop above, but the loop runs only for
									// the remaining capacity after the user confirms.
									if (MessageBox.Show(Resource.only + " " + left_instances + " " + Resource.morechannelscanbeaddeddoyouwanttoadd + " " + left_instances + " " + Resource.morechannels, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
									{
										progressBar.Visible = true;
										for (int i = 0; i < left_instances; ++i)
										{
											if (configCntrl.getComAvailable(selectedNode.Name))
											{
												if (chnNames.Contains(dummyArr[1]))
												{
													foreach (var item in selectedNode.Nodes)
													{
														TreeNode node = (TreeNode)item;
														if (node.Name.Contains(dummyArr[1]))
														{
															MessageBox.Show(Resource.youcanconfigureonlyone + " " + dummyArr[1] + ".", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
															return;
														}
													}
												}
												if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
												{
													foreach (GenericObject c in obj.ChildList)
													{
														foreach (GenericObject prObj in c.ChildList)
														{
															if (prObj.ElementType == ElementType.ProfileRow)
															{
																MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
																	Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
																return;
															}
														}
													}
												}
												if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("DLMSMaster"))
												{
													if (((Parameter)obj.Parameters["CHTYPE"]).XmlInnerText == "PLC")
													{
														int cnt = 0;
														foreach (var item in selectedNode.Nodes)
														{
															TreeNode node = (TreeNode)item;
															if (node.Name.Contains(dummyArr[1]))
															{
																var chObj = destDevCtlr.GetObject(node.Name);
																if (((Parameter)chObj.Parameters["CHTYPE"]).XmlInnerText == "PLC")
																{
																	cnt++;
																}
															}
														}
														if (cnt >= 1)
														{
															// Same PLC rule as in the full-count loop, reported
															// with a different message resource.
															MessageBox.Show(Resource.youcanconfigureonlyonedlmsslavechannel, Resource.dlmsmasterchannel, MessageBoxButtons.OK, MessageBoxIcon.Information);
															return;
														}
													}
												}
                                                if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("FileTransfer_Master"))
                                                {
                                                    bool isDataPushPresent = false;
                                                    foreach (GenericObject chObj in obj.ChildList)
                                                    {
                                                        if (chObj.ElementType == ElementType.SlaveStation)
                                                        {
                                                            foreach (GenericObject stObj in chObj.ChildList)
                                                            {
                                                                if (stObj.ElementType == ElementType.Schedule)
                                                                {
                                                                    foreach (GenericObject transferObj in stObj.ChildList)
                                                                    {
                                                                        if (transferObj.ElementType == ElementType.Transfer)
                                                                        {
                                                                            if (((Parameter)transferObj.Parameters["TMODE"]).XmlInnerText == "DataPush")
                                                                            {
                                                                                isDataPushPresent = true;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (isDataPushPresent)
                                                    {
                                                        MessageBox.Show(Resource.youcanconfigureonlyonetransferwiththemodedatapushinadevice, Resource.filetransferclientchannel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        return;
                                                    }
                                                }
												if (canCopy)
												{
													this.UpdateProgress(Resource.copyingchannel, (int)numberOfInstances, i);
													configCntrl.ImportChannelFile(selectedNode.Name, tempXMLDoc, srcProtocolFile);
												}
												else
													return;
											}
										}
									}
									else
									{
										txtBoxNumber.Text = "";
										txtBoxNumber.Focus();
									}
								}
							}
						}
						else
						{
							// Reached when isValidCopy finds the single-instance protocol already
							// configured on the destination.
							MessageBox.Show(Resource.youcanconfigureonlyone + dummyArr[1] + ".", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
					else if (typeOfElement == ElementType.MasterStation || typeOfElement == ElementType.SlaveStation)
					{
						// The same per-device lists are cleared for stations as for channels
						// before importing.
						destDevCtlr.getDeviceXMLCtrlr().mappingDetailedReport.Clear();
						var srcArr = copyNodeName.Split(new char[] { '$' });
						var desArr = selectedNode.Name.Split(new char[] { '$' });

						//To clear the stored Row addition order when paste new row
						destDevCtlr.getDeviceXMLCtrlr().addedRowlist.Clear();
						destDevCtlr.getDeviceXMLCtrlr().nameList.Clear();
						// A station can only be pasted into a channel whose name has the same
						// second '$' segment as the source, so a station is not moved across
						// protocols.
						if (srcArr[1] == desArr[1]) //protocol checking
						{
							// The station cap is 16777215 per device, so in practice the
							// partial-copy branch is seldom reached.
							left_instances = 16777215 - destDevCtlr.GetAllStations().Count;
							if (!(numberOfInstances > left_instances))
							{
								progressBar.Visible = true;
								for (int i = 0; i < numberOfInstances; ++i)
								{
									// Channels of these protocols may hold only one station; "SEL"
									// is a plain substring test on the node name, while the others
									// use the name of each protocol from ProtocolList.
									if (selectedNode.Name.Contains("SEL")
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("LogicInterface_Master").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("HSB_Master").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("FileTransfer_Slave").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IOBoard_Master").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("SNMPSlave").ToString())
										|| selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("DLMSSlave").ToString()))
									{
										// An IEC61850 server channel may hold one node of each
										// first-segment kind (master or slave station); the
										// refusal happens only when a child of the same kind as
										// the source exists. Every other listed protocol refuses
										// any second child.
										if (selectedNode.FirstNode != null)
										{
											if (selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString()))
											{
												foreach (TreeNode node in selectedNode.Nodes)
												{
													if (node.Name.Contains(srcArr[0]))
													{
														if (srcArr[0] == "MasterStation")
														{
															MessageBox.Show(Resource.thischannelcancontainonlyonesubscribernode, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
															return;
														}
														else
														{
															MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
															return;
														}
													}
												}
											}
											else
											{
												MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
												return;
											}
										}
										else
										{
											// An empty single-station channel still refuses a
											// logic interface master station that has profile rows
											// directly under it.
											if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
											{
												foreach (GenericObject prObj in obj.ChildList)
												{
													if (prObj.ElementType == ElementType.ProfileRow)
													{
														MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
															Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														return;
													}
												}
											}
										}
									}
									if (canCopy)
									{
										this.UpdateProgress(Resource.copyingstation, (int)numberOfInstances, i);
										// Imports the exported station XML into the selected
										// channel once per iteration.
										configCntrl.ImportNodeData(selectedNode.Name, tempXMLDoc, srcProtocolFile);
									}
									else
										return;
								}
							}
							else
							{
								if (left_instances == 0)
								{
									MessageBox.Show(Resource.maximumpermissiblenumberofnodeswithinadeviceis + " " + "16777215" + ".\n" + Resource.nomoreadditionofnodestothecurrentdevicepossible, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								else
								{
									if (MessageBox.Show(Resource.only + " " + left_instances.ToString() + Resource.morenodescanbeaddeddoyouwanttoadd + " " + left_instances.ToString() + " " + Resource.morenodes, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
									{
										progressBar.Visible = true;
										for (int i = 0; i < left_instances; ++i)
										{
											if (selectedNode.Name.Contains("SEL") || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("LogicInterface_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("HSB_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("FileTransfer_Slave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IOBoard_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("SNMPSlave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("DLMSSlave").ToString()))
											{
												// In the partial loop any existing child blocks the
												// paste, with no separate IEC61850 server case.
												if (selectedNode.FirstNode != null)
												{
													MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
													return;
												}
												if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
												{
													foreach (GenericObject prObj in obj.ChildList)
													{
														if (prObj.ElementType == ElementType.ProfileRow)
														{
															MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
																Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
															return;
														}
													}
												}
											}
											if (canCopy)
											{
												this.UpdateProgress(Resource.copyingstation, (int)numberOfInstances, i);
												configCntrl.ImportNodeData(selectedNode.Name, tempXMLDoc, srcProtocolFile);
											}
											else
												return;
										}
									}
									else
									{
										txtBoxNumber.Text = "";
										txtBoxNumber.Focus();
									}
								}
							}
						}
						else
						{
							// The source station's protocol segment differs from the destination
							// channel's.
							MessageBox.Show(Resource.theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype, Resource.copynotpossible, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
					else if (typeOfElement == ElementType.HMI)
					{
						// For an HMI element only HMI and web settings files are copied; nothing
						// is imported from tempXMLDoc.
						this.pasteHMINode(srcDevID, destDevID);
					}
					else if (typeOfElement == ElementType.HMIPage)
					{
						// The destination node's object becomes the parent of the new HMI page
						// entry.
						GenericObject rackObj = destDevCtlr.GetObject(selectedNode.Name);
						string srcHMIPath = ProjectFileController.Instance().GetHMIFolder(srcDevID);
						string destHMIPath = ProjectFileController.Instance().GetHMIFolder(destDevID);
						if (!(Directory.Exists(destHMIPath)))
						{
							Directory.CreateDirectory(destHMIPath);
						}
						// Only files whose base name equals the source page object's name are
						// copied, and that name is swapped for the new page name. Example: page
						// "PAGE1" with pagename "MAIN2" copies PAGE1.kbd to MAIN2.kbd.
						foreach (var filename in Directory.GetFiles(srcHMIPath))
						{
							string filePath = Path.GetFileName(filename);
							filePath = filePath.Replace(srcDevCtrlr.GetObject(copyNodeName).Name, pagename);
							if (Path.GetFileNameWithoutExtension(filename) == srcDevCtrlr.GetObject(copyNodeName).Name)
							{
								File.Copy(filename, destHMIPath + "\\" + Path.GetFileName(filePath));
							}
						}
						// Main pages are registered in webconfig.xml with tab and priority; any
						// other type is registered in popupconfig.xml.
						if ((cmbPageType.SelectedItem).ToString() == "Main")
							this.modifyWebconfigFile(destDevID);
						else
							this.modifyPopUpconfigFile(destDevID);
						// Must run after the copy so the renamed .kbd and .mimic files already
						// exist in the destination folder.
						this.modifyHMIRelatedFiles(destDevID);
						destDevCtlr.LoadHMIPage(rackObj, ElementType.HMIPage, pagename);
					}
					// Set on every branch that reaches this point without returning early,
					// including those where the user declined the partial copy.
					EventAlarmConstants.refreshDGVRows = true;
					DialogResult = DialogResult.OK;
				}
				else
				{
					// Reached when the source node no longer resolves to an object on its device.
					MessageBox.Show(Resource.cannotcopyfilesourcefiledoesnotexists, Resource.copynotpossible, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
			{
				MessageBox.Show(Resource.cannotcopyfilesourcefiledoesnotexists, Resource.copynotpossible, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// To increment progressbar
		/// </summary>
		/// <param name="status">Status text</param>
		/// <param name="instances">Number of instances</param>
		/// <param name="copied">Copied instances</param>
		public void UpdateProgress(string status, int instances, int copied)
		{
			try
			{
				if (progressBar != null && statusLabel != null)
				{
					// Percentage of copies reached so far in integer arithmetic, counting the
					// current one. Example: instances 3 gives 33, 66 and 100 for copied 0, 1 and
					// 2.
					int percentage = (copied + 1) * 100 / instances;
					// A value above the bar's maximum would make the Value setter throw, so such
					// updates are skipped.
					if (!(progressBar.Maximum < percentage))
					{
						progressBar.Value = percentage;
						statusLabel.Text = status + "( " + percentage + " % )";
						// Lets the bar repaint and lets the Cancel click or a form close be
						// handled during the copy loop, which is how canCopy can change mid-paste.
						Application.DoEvents();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Copies the source device's web settings folder and HMI folder into the destination
		/// device's folders, creating them when missing, then loads the result into the destination
		/// controller. File.Copy without overwrite throws when the destination already holds a file
		/// of the same name.
		/// </summary>
		public void pasteHMINode(string devID, string destDevID)
		{
			DeviceController destDevCtlr = configCntrl.GetDeviceController(destDevID);
			DeviceController srcDevCtrlr = configCntrl.GetDeviceController(devID);
			string srcHMIPath = ProjectFileController.Instance().GetHMIFolder(devID);
			string destHMIPath = ProjectFileController.Instance().GetHMIFolder(destDevID);
			string srcHMISetPath = ProjectFileController.Instance().GetWebSettingsFolder(devID);
			string destHMISetPath = ProjectFileController.Instance().GetWebSettingsFolder(destDevID);
			if (Directory.Exists(srcHMISetPath))
			{
				if (!(Directory.Exists(destHMISetPath)))
				{
					Directory.CreateDirectory(destHMISetPath);
				}
				if (Directory.GetFiles(srcHMISetPath).Length > 0)
				{
					string[] filepaths = Directory.GetFiles(srcHMISetPath);
					foreach (var filename in filepaths)
					{
						File.Copy(filename, destHMISetPath + "\\" + Path.GetFileName(filename));
					}
				}
			}

			if (Directory.Exists(srcHMIPath))
			{
				if (!(Directory.Exists(destHMIPath)))
				{
					Directory.CreateDirectory(destHMIPath);
				}
				if (Directory.GetFiles(srcHMIPath).Length > 0)
				{
					string[] filepaths = Directory.GetFiles(srcHMIPath);
					foreach (var filename in filepaths)
					{
						File.Copy(filename, destHMIPath + "\\" + Path.GetFileName(filename));
					}
				}
			}

			// Copied settings files are loaded as a whole; with none, an HMI element is built
			// under the selected node's object and every .kbd file in the destination HMI folder
			// is loaded as a page.
			if (Directory.Exists(destHMISetPath))
			{
				if (Directory.GetFiles(destHMISetPath).Length > 0)
				{
					destDevCtlr.LoadWebServerSettingsFile();
				}
				else
				{
					// The page loop below assumes destHMIPath exists; Directory.GetFiles throws if
					// it does not.
					GenericObject rackObj = destDevCtlr.LoadElement(destDevCtlr.GetObject(selectedNode.Name), ElementType.HMI, null, new Hashtable(), 0);
					//Load HMI Pages
					string[] pagenames = Directory.GetFiles(destHMIPath, "*.kbd");
					foreach (var filename in pagenames)
					{
						destDevCtlr.LoadHMIPage(rackObj, ElementType.HMIPage, Path.GetFileNameWithoutExtension(filename));
					}
				}
			}
		}

		/// <summary>
		///  Method to verify whether destination contains only one channel.
		/// </summary>
		/// <param name="selectdNode">Reference of selected node</param>
		/// <param name="copyNode">Reference of source node</param>
		/// <returns>true/false</returns>
		private bool isValidCopy(TreeNode selectdNode, string copyNode)
		{
			// Returns false as soon as the copied name contains a single-instance protocol name
			// and some child of the destination has the second '$' segment of the copied name in
			// its own name; otherwise true. Matching is by substring on both tests.
			foreach (string value in chnNames)
			{
				if (copyNode.Contains(value))
				{
					string[] arr1 = copyNode.Split(new char[] { '$' });
					foreach (TreeNode node in selectdNode.Nodes)
					{
						if (node.Name.Contains(arr1[1]))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Event to cancel click
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Clearing the flag first makes a copy loop in paste, still running through
			// Application.DoEvents, stop at its next iteration.
			canCopy = false;
			this.Close();
		}

		/// <summary>
		/// To validate textbox number input
		/// </summary>
		private void txtBoxNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Non-digit keys are swallowed, but control keys such as Backspace are let through
			// again by the second test. char.IsNumber also accepts non-ASCII digits.
			if (!char.IsNumber(e.KeyChar))
				e.Handled = true;
			if (char.IsControl(e.KeyChar))
				e.Handled = false;
		}

		/// <summary>
		/// Event of form closing
		/// </summary>
		private void fclsMultipleCopies_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Covers closing by the title bar or by DialogResult, so any running copy loop stops
			// too.
			canCopy = false;
		}

		/// <summary>
		/// Method to load the src device file.
		/// </summary>
		/// <param name="elementType">Reference of source element type</param>
		/// <param name="copyNodeName">Reference of source node</param>
		/// <returns>Returns the loaded xml file path</returns>
		private string Loadsrcfile(ElementType elementType, string copyNodeName)
		{
			string outPath = string.Empty;
			try
			{
				// The export target path comes from the controller for the copied node; all
				// exports for this element are written to that same path.
				outPath = configCntrl.getXmlFilePath(copyNodeName.ToString());
				string sourceDevID = KeyGenerator.GetDeviceID(this.copyNodeName);
				DeviceController devCtlr = configCntrl.GetDeviceController(sourceDevID);
				if (devCtlr != null)
				{
					// Without a source object nothing is exported and an empty path is returned,
					// which the caller treats as "no source file".
					GenericObject obj = devCtlr.GetObject(this.copyNodeName);
					if (obj != null)
					{
						string protocolPath = string.Empty;
						string outFolder;
						if (elementType == ElementType.Converter)
						{
							outFolder = outPath.Remove(outPath.LastIndexOf("\\"));
							if (Directory.Exists(outFolder + "\\Protocols"))
							{
							    protocolPath = outFolder + "\\Protocols";
							}
							// A device copy exports only the device configuration.
							configCntrl.ExportDeviceConfigFile(copyNodeName, outPath);
						}
						else
						{
							if (elementType == ElementType.Channel)
							{
								outFolder = outPath.Remove(outPath.LastIndexOf("\\"));
								if (Directory.Exists(outFolder + "\\Protocols"))
								{
									string[] protocolFolderPath = Directory.GetDirectories(outFolder + "\\Protocols");
									foreach (var item in protocolFolderPath)
									{
										var arry = copyNodeName.Split(new char[] { '$' });
										if (item.Contains(arry[1]))
										{
											protocolPath = item;
										}
									}
								}
								// Channels and stations export the device configuration first and
								// then their own part to the same path, so the file holds what
								// ImportChannelFile or ImportNodeData later reads.
								configCntrl.ExportDeviceConfigFile(copyNodeName, outPath);
								configCntrl.ExportChannelFile(copyNodeName, outPath);
							}
							else if (elementType == ElementType.MasterStation || elementType == ElementType.SlaveStation)
							{
								outFolder = outPath.Remove(outPath.LastIndexOf("\\"));
								if (Directory.Exists(outFolder + "\\Protocols"))
								{
									string[] protocolFolderPath = Directory.GetDirectories(outFolder + "\\Protocols");
									foreach (var item in protocolFolderPath)
									{
										var arry = copyNodeName.Split(new char[] { '$' });
										if (item.Contains(arry[1]))
										{
											protocolPath = item;
										}
									}
								}
								configCntrl.ExportDeviceConfigFile(copyNodeName, outPath);
								configCntrl.ExportNodeData(copyNodeName, outPath);
							}
						}
						return outPath;
					}
				}
				return string.Empty;
			}
			catch (Exception ex)
			{
				// Export errors are shown here and swallowed, so the form still opens with an
				// empty tempXMLDoc.
				MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return string.Empty;
			}
		}

		/// <summary>
		/// Validates the HMI page inputs and stores the page and tab names in upper case in the
		/// pagename and tabname fields, which the later file edits use. Shows a message and returns
		/// false on the first failed rule.
		/// </summary>
		private bool validateHMIParams()
		{
			this.pagename = txtPagename.Text.Trim().ToUpper();
			if (cmbPageType.SelectedItem == null)
			{
				MessageBox.Show(Resource.pleaseselectapagetype, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else if (string.IsNullOrEmpty(pagename))
			{
				MessageBox.Show(Resource.enterapagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else
			{
				// Allows only letters, digits and underscore. Together with the first-letter rule
				// this makes pagename usable as an XML element name in modifyWebconfigFile and
				// modifyPopUpconfigFile.
				Regex rgx = new Regex("^[a-zA-Z0-9_]*$");
				bool match = rgx.IsMatch(pagename);
				if (!match)
				{
					MessageBox.Show(Resource.thefilenameisinvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else if (!char.IsLetter(pagename[0]))
				{
					MessageBox.Show(Resource.thefirstcharacteroffilenamemustbeanalphabet, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else if (GenericFunctions.isHMIKeyword(pagename))
				{
					MessageBox.Show(Resource.thegivenpagenameisnotvalidpleaseenteravalidpagename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else
				{
					// The destination HMI folder must not already hold any file with the same base
					// name, and must contain webconfig.xml, which is written once web HMI settings
					// are configured.
					string destDevID = KeyGenerator.GetDeviceID(selectedNode.Name);
					bool isSettings = false;
					if (Directory.Exists(ProjectFileController.Instance().GetHMIFolder(destDevID)))
					{
						string[] filepaths = Directory.GetFiles(ProjectFileController.Instance().GetHMIFolder(destDevID));
						foreach (var file in filepaths)
						{
							if (Path.GetFileNameWithoutExtension(file) == pagename)
							{
								MessageBox.Show(Resource.apagewithgivenpagenamealreadyexists, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
								return false;
							}
							if (Path.GetFileName(file) == "webconfig.xml")
								isSettings = true;
						}
					}
					// Without webconfig.xml there is nowhere to register the page, so the paste is
					// refused.
					if (!isSettings)
					{
						MessageBox.Show(Resource.configurewebhmisettingpreferencedevicesettingshmisetpreferencebeforeaddingdiagram, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}


					// Tab name and priority are enabled only for Main pages by
					// cmbPageType_SelectedIndexChanged, so popup pages skip these checks.
					if (txtTabname.Enabled)
					{
						this.tabname = txtTabname.Text.Trim().ToUpper();

						if (string.IsNullOrEmpty(tabname))
						{
							MessageBox.Show(Resource.enteratabname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						match = rgx.IsMatch(tabname);
						if (!match)
						{
							MessageBox.Show(Resource.thetabnameisinvalidpleaseenteravalidtabname, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
							return false;
						}
					}

					if (cmbPriority.Enabled)
					{
						if (cmbPriority.SelectedItem == null)
						{
							MessageBox.Show(Resource.pleaseselectapriority, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
						// Each Main page needs its own priority among the pages already listed in
						// webconfig.xml.
						if (checkPriorityExists(cmbPriority.SelectedItem.ToString()))
						{
							MessageBox.Show(Resource.priorityshouldbeuniquepleaseselectanotherpriority, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}


					}
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the pageconfig element of the destination webconfig.xml and returns true when any
		/// child element's text has the given priority after the first ':'. Example:
		/// "&lt;MAIN1&gt;OVERVIEW:3&lt;/MAIN1&gt;" matches priority "3". A child text with no ':'
		/// would make value[1] throw. A missing file or element returns false.
		/// </summary>
		private bool checkPriorityExists(string priority)
		{
			string devID = KeyGenerator.GetDeviceID(selectedNode.Name);
			string destHMIPath = ProjectFileController.Instance().GetHMIFolder(devID);
			string webconfPath = destHMIPath + "\\webconfig.xml";
			if (File.Exists(webconfPath))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.PreserveWhitespace = true;
				doc.Load(webconfPath);
				XmlNode pageConfigNode = doc.SelectSingleNode(".//pageconfig");
				if (pageConfigNode != null)
				{
					string[] value;
					foreach (XmlNode tabNode in pageConfigNode.ChildNodes)
					{
						if (tabNode.NodeType == XmlNodeType.Element)
						{
							value = tabNode.InnerText.Split(':');
							if (priority == value[1])
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Appends an element named after the page whose text is tab:priority, for example
		/// &lt;MAIN2&gt;OVERVIEW:3&lt;/MAIN2&gt;, inside pageconfig. If the file has no pageconfig
		/// element it is saved unchanged.
		/// </summary>
		private void modifyWebconfigFile(string destDevID)
		{
			string destHMIPath = ProjectFileController.Instance().GetHMIFolder(destDevID);
			string webconfPath = destHMIPath + "\\webconfig.xml";
			if (File.Exists(webconfPath))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.PreserveWhitespace = true;
				doc.Load(webconfPath);
				XmlNode pageConfigNode = doc.SelectSingleNode(".//pageconfig");
				if (pageConfigNode != null)
				{
					XmlElement pagenameElement = doc.CreateElement(pagename);
					pagenameElement.InnerText = tabname + ":" + cmbPriority.SelectedItem.ToString();
					pageConfigNode.AppendChild(pagenameElement);
				}
				doc.Save(webconfPath);
			}
		}

		/// <summary>
		/// Creates popupconfig.xml with an empty POPUPCONFIG root when missing, then appends an
		/// element named after the page with the page name as its text and saves the file.
		/// </summary>
		private void modifyPopUpconfigFile(string destDevID)
		{
			string destHMIPath = ProjectFileController.Instance().GetHMIFolder(destDevID);
			string popupConfPath = destHMIPath + "\\popupconfig.xml";
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;

			if (!File.Exists(popupConfPath))
			{
				// Create <POPUPCONFIG> node
				XmlNode popupNode = doc.CreateElement("POPUPCONFIG");
				doc.AppendChild(popupNode);
				doc.Save(popupConfPath);
			}
			else
			{
				doc.Load(popupConfPath);
			}
			XmlNode configNode = doc.SelectSingleNode(".//POPUPCONFIG");
			if (configNode != null)
			{
				XmlElement pagenameElement = doc.CreateElement(pagename);
				pagenameElement.InnerText = pagename;
				configNode.AppendChild(pagenameElement);
			}
			doc.Save(popupConfPath);
		}

		/// <summary>
		/// Sets the page type in the copied .kbd and .mimic files to "Main" or "Popup" to match the
		/// chosen page type. A file that is missing is skipped, and every exception is ignored.
		/// </summary>
		private void modifyHMIRelatedFiles(string destDevID)
		{
			try
			{
				string destHMIPath = ProjectFileController.Instance().GetHMIFolder(destDevID);
				string filePath = destHMIPath + "\\" + pagename + ".kbd";

				if (File.Exists(filePath))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.PreserveWhitespace = true;
					doc.Load(filePath);
					XmlNodeList resourceNodes = doc.SelectNodes(".//Resource");
					foreach (XmlNode resNode in resourceNodes)
					{
						// Only the first Resource whose first child is a CLASS element with text
						// HMIContainer is changed; the loop stops after it.
						XmlNode classNode = resNode.FirstChild;
						if (classNode.Name == "CLASS" && classNode.InnerText == "HMIContainer")
						{
							XmlNode typeNode = resNode.SelectSingleNode(".//type");
							if (typeNode != null)
							{
								typeNode.InnerText = string.Empty;
								if ((cmbPageType.SelectedItem).ToString() == "Main")
								{
									typeNode.InnerText = "Main";
								}
								else
								{
									typeNode.InnerText = "Popup";
								}
							}
							break;
						}
					}
					doc.Save(filePath);
				}
				filePath = destHMIPath + "\\" + pagename + ".mimic";
				if (File.Exists(filePath))
				{
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.PreserveWhitespace = true;
					doc.Load(filePath);
					// In the .mimic file only the first type element under the first container is
					// changed.
					XmlNode containerNode = doc.SelectSingleNode(".//container");
					if (containerNode != null)
					{
						XmlNode typeNode = containerNode.SelectSingleNode(".//type");
						if (typeNode != null)
						{
							typeNode.InnerText = string.Empty;
							if ((cmbPageType.SelectedItem).ToString() == "Main")
							{
								typeNode.InnerText = "Main";
							}
							else
							{
								typeNode.InnerText = "Popup";
							}
						}
					}
					doc.Save(filePath);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Enables the tab name and priority inputs only for Main pages; validateHMIParams reads
		/// these Enabled flags to decide which inputs to check. Exceptions, such as no selection,
		/// are ignored.
		/// </summary>
		private void cmbPageType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if ((cmbPageType.SelectedItem).ToString() == "Main")
				{
					txtTabname.Enabled = true;
					cmbPriority.Enabled = true;
				}
				else
				{
					txtTabname.Enabled = false;
					cmbPriority.Enabled = false;
				}
			}
			catch (Exception)
			{
			}
		}

		#region copy all events.

		/// <summary>
		/// Method to paste all child nodes of the copied channel
		/// </summary>
		/// <param name="configCtlr"></param>
		/// <param name="nodeName"></param>
		/// <param name="filePath"></param>
		/// <param name="type"></param>
		/// <param name="chanName"></param>
		/// <param name="copyNode"></param>
		public void initCopyAll(ConfigurationController configCtlr, TreeNode nodeName, string filePath, ElementType type, string chanName, string copyNode, string protocolFile, string eventAlarmPath)
		{
			// Same state setup and source export as displayform, but no dialog flow follows. This
			// method checks and imports straight away, and for channels it pastes all children of
			// the copied channel in one ImportAllChild call.
			configCntrl = configCtlr;
			selectedNode = nodeName;
			eventAlarmFolderPath = eventAlarmPath;
			srcProtocolFile = protocolFile;
			typeOfElement = type;
			channelName = chanName;
			copyNodeName = copyNode;
			tempXMLDoc.PreserveWhitespace = true;
			int masterStnCnt = 0;
			srcFile = Loadsrcfile(typeOfElement, copyNodeName);
			if (File.Exists(srcFile))
			{
				tempXMLDoc.Load(srcFile);
			}
			// Counts stations already under the destination node; each child's Tag must parse as
			// an ElementType name or Enum.Parse throws.
			foreach (TreeNode node in selectedNode.Nodes)
			{
				ElementType elementType = (ElementType)Enum.Parse(typeof(ElementType), Convert.ToString(node.Tag));
				if (elementType == ElementType.MasterStation || elementType == ElementType.SlaveStation)
				{
					masterStnCnt++;
				}
			}

			int left_instances;
			// Only a channel source is handled; other element types leave after the export with
			// nothing imported.
			if (typeOfElement == ElementType.Channel)
			{

				var srcDevId = KeyGenerator.GetDeviceID(copyNodeName);
				var destDevId = KeyGenerator.GetDeviceID(selectedNode.Name);
				DeviceController destDevCtlr = configCntrl.GetDeviceController(destDevId);
				DeviceController srcDevCtrlr = configCntrl.GetDeviceController(srcDevId);
				if (srcDevCtrlr != null)
				{
					GenericObject obj = srcDevCtrlr.GetObject(copyNodeName);
					if (obj != null)
					{
						destDevCtlr.getDeviceXMLCtrlr().mappingDetailedReport.Clear();
						var srcArr = copyNodeName.Split(new char[] { '$' });
						var desArr = selectedNode.Name.Split(new char[] { '$' });
						destDevCtlr.getDeviceXMLCtrlr().addedRowlist.Clear();
						destDevCtlr.getDeviceXMLCtrlr().nameList.Clear();
						// Source and destination must share the second '$' segment, as for station
						// pastes in paste.
						if (srcArr[1] == desArr[1]) //protocol checking
						{
							// Capacity is checked against the destination's station count with the
							// same 16777215 cap; the comparison uses the number of stations
							// already under the destination node.
							left_instances = 16777215 - destDevCtlr.GetAllStations().Count;
							if (!(masterStnCnt > left_instances))
							{
								progressBar.Visible = true;
								if (selectedNode.Name.Contains("SEL") || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("LogicInterface_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("HSB_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("FileTransfer_Slave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IOBoard_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("SNMPSlave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("DLMSSlave").ToString()))
								{
									// Same single-station rules as paste: IEC61850 server allows
									// one child of each kind, and the other listed protocols allow
									// no second child.
									if (selectedNode.FirstNode != null)
									{
										if (selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString()))
										{
											foreach (TreeNode node in selectedNode.Nodes)
											{
												if (node.Name.Contains(srcArr[0]))
												{
													if (srcArr[0] == "MasterStation")
													{
														MessageBox.Show(Resource.thischannelcancontainonlyonesubscribernode, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														return;
													}
													else
													{
														MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														return;
													}
												}
											}
										}
										else
										{
											MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
											return;
										}
									}
									else
									{
										if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
										{
											foreach (GenericObject prObj in obj.ChildList)
											{
												if (prObj.ElementType == ElementType.ProfileRow)
												{
													MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
														Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
													return;
												}
											}
										}
									}
								}
								// One call imports every child of the exported channel into the
								// selected node; canCopy is true here unless the form was already
								// closed or cancelled.
								if (canCopy)
									this.configCntrl.ImportAllChild(selectedNode.Name, tempXMLDoc, srcProtocolFile);
							}
							else
							{
								if (left_instances == 0)
								{
									MessageBox.Show(Resource.maximumpermissiblenumberofnodeswithinadeviceis + " " + "16777215" + ".\n" + Resource.nomoreadditionofnodestothecurrentdevicepossible, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
								else
								{
									if (MessageBox.Show(Resource.only + " " + left_instances.ToString() + Resource.morenodescanbeaddeddoyouwanttoadd + " " + left_instances.ToString() + " " + Resource.morenodes, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
									{
										progressBar.Visible = true;
										// The partial branch refuses any existing child, as in
										// paste, and still imports all children once the user
										// confirms.
										if (selectedNode.Name.Contains("SEL") || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("LogicInterface_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("HSB_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("FileTransfer_Slave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IOBoard_Master").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("IEC61850_Server").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("SNMPSlave").ToString()) || selectedNode.Name.Contains(GlobalData.ProtocolList.getProtocol("DLMSSlave").ToString()))
										{
											if (selectedNode.FirstNode != null)
											{
												MessageBox.Show(Resource.thischannelcancontainonlyonestation, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
												return;
											}
											if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
											{
												foreach (GenericObject prObj in obj.ChildList)
												{
													if (prObj.ElementType == ElementType.ProfileRow)
													{
														MessageBox.Show(Resource.youcannotpastealogicmasterchannelwithprofilerows,
															Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
														return;
													}
												}
											}
										}
										if (canCopy)
										{
											this.configCntrl.ImportAllChild(selectedNode.Name, tempXMLDoc, srcProtocolFile);
										}
									}
									else
									{
										txtBoxNumber.Text = "";
										txtBoxNumber.Focus();
									}
								}
							}
						}
						else
						{
							// The copied channel and the destination have different protocol
							// segments, so nothing is imported.
							MessageBox.Show(Resource.theselectednodecannotbeaddedinthischannelchannelmustbeofthesametype, Resource.copynotpossible, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
			}
		}
		#endregion
	}

	#endregion Methods
}
