/*
 * Shows protocol links in master, slave and peer sections, and clicking a link adds a channel of
 * that protocol to the configuration. The form is a lazily created singleton. Each Instance call
 * stores the parent configuration key in a static field, and every later click uses that key. At
 * construction the controls are built, the sections are hidden when configuration is not editable,
 * and each link gets a protocol object in its Tag. AddChannel turns that Tag into the protocol id,
 * asks the shared ConfigurationController whether a channel may be added, creates it, then inserts
 * and selects the new item in the configurator tree.
 */
#region Using directives

using System;
using System.Windows.Forms;
using EasyConnect;
using EasyConnect.GlobalData;

#endregion

namespace EasyConnect.Configuration
{
	public class fclsProtocolControllerDefaultForm : Form
	{
		/// <summary>
		/// Shared controller taken once in the constructor. AddChannel uses it both for the
		/// permission check and for creating the channel element.
		/// </summary>
		private ConfigurationController configCtrl;
		
		/// <summary>
		/// The one form that Instance creates on first use and hands back on every later call.
		/// </summary>
		private static fclsProtocolControllerDefaultForm instance;
		/// <summary>
		/// Key of the configuration element that new channels are added under. It starts empty and
		/// is overwritten by each Instance call, so clicks always target the most recent caller's
		/// key, even on a form created earlier.
		/// </summary>
		static string protocolConfigKey = string.Empty;
		
		/// <summary>
		/// One link per protocol. initControls puts the protocol object in each link's Tag, and
		/// AddChannel reads that Tag back, so the field names do not affect what gets added.
		/// </summary>
		private System.Windows.Forms.LinkLabel linkDNP_SERIAL_MASTER;
		private System.Windows.Forms.LinkLabel linkIEC_104_MASTER;
		private System.Windows.Forms.LinkLabel linkIEC_103_MASTER;
		private System.Windows.Forms.LinkLabel linkSPA_MASTER;
		private System.Windows.Forms.LinkLabel linkMODBUS_TCP_MASTER;
		private System.Windows.Forms.LinkLabel linkMODBUS_RTU_MASTER;
		private System.Windows.Forms.LinkLabel linkIOBOARD_MASTER;
		private System.Windows.Forms.LinkLabel linkCOURIER_MASTER;
		private System.Windows.Forms.LinkLabel linkSEL_MASTER;
		private System.Windows.Forms.LinkLabel linkSELBEVIO_MODBUS_MASTER;
		private System.Windows.Forms.LinkLabel linkIEC_101_MASTER;
		private System.Windows.Forms.LinkLabel linkDNP_TCP_MASTER;
		private System.Windows.Forms.LinkLabel linkHSB_MASTER;
		private System.Windows.Forms.LinkLabel linkSEPAM_MODBUS_MASTER;
		/// <summary>
		/// Heading label, hidden together with the three section panels when configuration is not
		/// editable.
		/// </summary>
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds the heading and the three outer section panels. It is the only control placed
		/// directly on the form.
		/// </summary>
		private System.Windows.Forms.Panel pnlOuter;
		private System.Windows.Forms.Panel pnlOuterMaster;
		private System.Windows.Forms.Label lblMasterProtocols;
		private System.Windows.Forms.Panel pnlMaster;
		private System.Windows.Forms.Panel pnlMasterLabel;
		private System.Windows.Forms.Panel pnlOuterSlave;
		private System.Windows.Forms.Panel pnlSlave;
		private System.Windows.Forms.LinkLabel linkDNP_SERIAL_SLAVE;
		private System.Windows.Forms.LinkLabel linkDNP_TCP_SLAVE;
		private System.Windows.Forms.LinkLabel linkIEC_103_SLAVE;
		private System.Windows.Forms.LinkLabel linkIEC_101_SLAVE;
		private System.Windows.Forms.LinkLabel linkNMEA0183_SLAVE;
		private System.Windows.Forms.LinkLabel linkRALBETO_SLAVE;
		private System.Windows.Forms.LinkLabel linkIEC_104_SLAVE;
		private System.Windows.Forms.LinkLabel linkMODBUS_RTU_SLAVE;
		private System.Windows.Forms.LinkLabel linkMODBUS_TCP_SLAVE;
		private System.Windows.Forms.Panel pnlSlaveLabel;
		private System.Windows.Forms.Label lblSlaveProtocols;
		private System.Windows.Forms.Panel pnlOuterPeer;
		private System.Windows.Forms.Panel pnlPeer;
		private System.Windows.Forms.LinkLabel linkTRANSPARENT_PEER;
		private System.Windows.Forms.LinkLabel linkIEC61850_SERVER;
		private System.Windows.Forms.LinkLabel linkIEC61850_CLIENT;
		private System.Windows.Forms.LinkLabel linkSNTP_PEER;
		private System.Windows.Forms.LinkLabel linkICCP_PEER;
		private System.Windows.Forms.Panel pnlPeerLabel;
		private System.Windows.Forms.Label lblPeerProtocols;
		private System.Windows.Forms.LinkLabel linkC37118_SLAVE;
		private System.Windows.Forms.LinkLabel linkC37118_MASTER;
		private System.Windows.Forms.LinkLabel linkFile_Transfer_Master;
		private System.Windows.Forms.LinkLabel linkFile_Transfer_Slave;
		private System.Windows.Forms.LinkLabel linkDLMS_MASTER;
		private System.Windows.Forms.LinkLabel lnkLogicInterfaceMaster;
		private System.Windows.Forms.LinkLabel linkRP570Slave;
		private System.Windows.Forms.LinkLabel linkRP570_MASTER;
		private System.Windows.Forms.LinkLabel linkRTK_MASTER;
		private System.Windows.Forms.LinkLabel linkDLMS_SLAVE;
		private System.Windows.Forms.LinkLabel linkSNMP_SLAVE;
		private System.Windows.Forms.LinkLabel linkSPORT_MASTER;
		private System.Windows.Forms.LinkLabel linkEXCOM_MASTER;
		private System.Windows.Forms.LinkLabel linkIEC_1107_MASTER;
		private System.Windows.Forms.LinkLabel linkZIGBEE_SEP_MASTER;
		private System.Windows.Forms.LinkLabel linkEvent_Logger_Master;
		private System.Windows.Forms.LinkLabel linkSatec_Modbus_Master;
		private System.Windows.Forms.LinkLabel linkPROCOME_Master;
		
		/// <summary>
		/// Disposed in Dispose when set; InitializeComponent never assigns it, so the null check
		/// there skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		#region Public Methods
		
		/// <summary>
		/// Creates the form only when none exists yet. The key is stored on every call, so asking
		/// for the form with a new key points the existing form's clicks at the new parent.
		/// </summary>
		public static fclsProtocolControllerDefaultForm Instance(string protocolConfigKey)
		{
			if (instance == null)
				instance = new fclsProtocolControllerDefaultForm();
			// The parameter has the same name as the static field, so the field is written through
			// the class name.
			fclsProtocolControllerDefaultForm.protocolConfigKey = protocolConfigKey;
			return instance;
		}
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// InitializeComponent must run first, because the visibility changes and initControls both
		/// touch controls it creates.
		/// </summary>
		private fclsProtocolControllerDefaultForm()
		{
			InitializeComponent();			
			configCtrl = ConfigurationController.Instance();
			
			// When editing is off, the heading and all three sections are hidden. The links are
			// still tagged below but cannot be seen or clicked.
			if( ! EasyConnect.GlobalData.ApplicationData.isConfEditable ) {
				label1.Visible = false;
				pnlOuterMaster.Visible = false;
				pnlOuterSlave.Visible = false;
				pnlOuterPeer.Visible = false;
			}
			
			initControls();
		}

		
		/// <summary>
		/// Each link gets its Tag and Text from ProtocolList using the same key string, for example
		/// "IEC_101_Master" for both. A link whose key is mistyped would add a different protocol,
		/// or a Tag that fails in AddChannel. Because this runs after InitializeComponent, the Text
		/// set here replaces any text applied from resources.
		/// </summary>
		private void initControls()
		{
			linkIEC_101_MASTER.Tag = ProtocolList.getProtocol("IEC_101_Master");
			linkIEC_101_MASTER.Text = ProtocolList.getProtocolName("IEC_101_Master");
			
			linkIEC_103_MASTER.Tag = ProtocolList.getProtocol("IEC_103_Master");
			linkIEC_103_MASTER.Text = ProtocolList.getProtocolName("IEC_103_Master");
			
			linkIEC_104_MASTER.Tag = ProtocolList.getProtocol("IEC_104_Master");
			linkIEC_104_MASTER.Text = ProtocolList.getProtocolName("IEC_104_Master");

                        linkIEC_1107_MASTER.Tag = ProtocolList.getProtocol("IEC_1107_Master");
                        linkIEC_1107_MASTER.Text = ProtocolList.getProtocolName("IEC_1107_Master");
			
			linkDNP_SERIAL_MASTER.Tag = ProtocolList.getProtocol("DNP_Serial_Master");
			linkDNP_SERIAL_MASTER.Text = ProtocolList.getProtocolName("DNP_Serial_Master");
			
			linkDNP_TCP_MASTER.Tag = ProtocolList.getProtocol("DNP_TCP_Master");
			linkDNP_TCP_MASTER.Text = ProtocolList.getProtocolName("DNP_TCP_Master");
			
			linkMODBUS_RTU_MASTER.Tag = ProtocolList.getProtocol("Modbus_RTU_Master");
			linkMODBUS_RTU_MASTER.Text = ProtocolList.getProtocolName("Modbus_RTU_Master");
			
			linkMODBUS_TCP_MASTER.Tag = ProtocolList.getProtocol("Modbus_TCP_Master");
			linkMODBUS_TCP_MASTER.Text = ProtocolList.getProtocolName("Modbus_TCP_Master");
			
			linkSPA_MASTER.Tag = ProtocolList.getProtocol("SPA_Master");
			linkSPA_MASTER.Text = ProtocolList.getProtocolName("SPA_Master");
		
                        linkHSB_MASTER.Tag = ProtocolList.getProtocol("HSB_Master");
                        linkHSB_MASTER.Text = ProtocolList.getProtocolName("HSB_Master");
		
			linkSEL_MASTER.Tag = ProtocolList.getProtocol("SEL_Master");
			linkSEL_MASTER.Text = ProtocolList.getProtocolName("SEL_Master");
			
			linkCOURIER_MASTER.Tag = ProtocolList.getProtocol("Courier_Master");
			linkCOURIER_MASTER.Text = ProtocolList.getProtocolName("Courier_Master");
			
			linkIOBOARD_MASTER.Tag = ProtocolList.getProtocol("IOBoard_Master");
			linkIOBOARD_MASTER.Text = ProtocolList.getProtocolName("IOBoard_Master");
			
			linkSEPAM_MODBUS_MASTER.Tag = ProtocolList.getProtocol("SEPAM_Modbus_Master");
			linkSEPAM_MODBUS_MASTER.Text = ProtocolList.getProtocolName("SEPAM_Modbus_Master");
			
                        linkSELBEVIO_MODBUS_MASTER.Tag = ProtocolList.getProtocol("Selbevio_Modbus_Master");
                        linkSELBEVIO_MODBUS_MASTER.Text = ProtocolList.getProtocolName("Selbevio_Modbus_Master");
                        
						linkC37118_MASTER.Tag = ProtocolList.getProtocol("C_37118_Master");
                        linkC37118_MASTER.Text = ProtocolList.getProtocolName("C_37118_Master");
                        
                        // Links placed in the slave section start here.
                        linkDNP_SERIAL_SLAVE.Tag = ProtocolList.getProtocol("DNP_Serial_Slave");
			linkDNP_SERIAL_SLAVE.Text = ProtocolList.getProtocolName("DNP_Serial_Slave");
			
			linkDNP_TCP_SLAVE.Tag = ProtocolList.getProtocol("DNP_TCP_Slave");
			linkDNP_TCP_SLAVE.Text = ProtocolList.getProtocolName("DNP_TCP_Slave");
			
			linkIEC_103_SLAVE.Tag = ProtocolList.getProtocol("IEC_103_Slave");
			linkIEC_103_SLAVE.Text = ProtocolList.getProtocolName("IEC_103_Slave");
			
			linkIEC_101_SLAVE.Tag = ProtocolList.getProtocol("IEC_101_Slave");
			linkIEC_101_SLAVE.Text = ProtocolList.getProtocolName("IEC_101_Slave");
			
			linkIEC_104_SLAVE.Tag = ProtocolList.getProtocol("IEC_104_Slave");
			linkIEC_104_SLAVE.Text = ProtocolList.getProtocolName("IEC_104_Slave");
			
			linkMODBUS_RTU_SLAVE.Tag = ProtocolList.getProtocol("Modbus_RTU_Slave");
			linkMODBUS_RTU_SLAVE.Text = ProtocolList.getProtocolName("Modbus_RTU_Slave");
			
			linkMODBUS_TCP_SLAVE.Tag = ProtocolList.getProtocol("Modbus_TCP_Slave");
			linkMODBUS_TCP_SLAVE.Text = ProtocolList.getProtocolName("Modbus_TCP_Slave");
			
			linkNMEA0183_SLAVE.Tag = ProtocolList.getProtocol("NMEA0183_Slave");
			linkNMEA0183_SLAVE.Text = ProtocolList.getProtocolName("NMEA0183_Slave");
			
			linkRALBETO_SLAVE.Tag = ProtocolList.getProtocol("RALBETO_Slave");
			linkRALBETO_SLAVE.Text = ProtocolList.getProtocolName("RALBETO_Slave");
			
			linkC37118_SLAVE.Tag = ProtocolList.getProtocol("C_37118_Slave");
			linkC37118_SLAVE.Text = ProtocolList.getProtocolName("C_37118_Slave");
			
			
			// Links placed in the peer section. Later entries are not ordered by section.
			linkTRANSPARENT_PEER.Tag = ProtocolList.getProtocol("Transparent_Peer");
			linkTRANSPARENT_PEER.Text = ProtocolList.getProtocolName("Transparent_Peer");
			
			linkIEC61850_SERVER.Tag = ProtocolList.getProtocol("IEC61850_Server");
			linkIEC61850_SERVER.Text = ProtocolList.getProtocolName("IEC61850_Server");
			
			linkIEC61850_CLIENT.Tag = ProtocolList.getProtocol("IEC61850_Client");
			linkIEC61850_CLIENT.Text = ProtocolList.getProtocolName("IEC61850_Client");
			
			linkSNTP_PEER.Tag = ProtocolList.getProtocol("SNTP_Peer");
			linkSNTP_PEER.Text = ProtocolList.getProtocolName("SNTP_Peer");
			
			
			linkICCP_PEER.Tag = ProtocolList.getProtocol("ICCP_Peer");
			linkICCP_PEER.Text = ProtocolList.getProtocolName("ICCP_Peer");
			
			// From here the links are listed in no section order; which panel holds each one is
			// decided in InitializeComponent.
			linkFile_Transfer_Master.Tag = ProtocolList.getProtocol("FileTransfer_Master");
			linkFile_Transfer_Master.Text = ProtocolList.getProtocolName("FileTransfer_Master");
			
			linkFile_Transfer_Slave.Tag = ProtocolList.getProtocol("FileTransfer_Slave");
			linkFile_Transfer_Slave.Text = ProtocolList.getProtocolName("FileTransfer_Slave");
			
			linkDLMS_MASTER.Tag = ProtocolList.getProtocol("DLMSMaster");
			linkDLMS_MASTER.Text = ProtocolList.getProtocolName("DLMSMaster");
			
			lnkLogicInterfaceMaster.Tag = ProtocolList.getProtocol("LogicInterface_Master");
			lnkLogicInterfaceMaster.Text = ProtocolList.getProtocolName("LogicInterface_Master");
			
			
			linkRP570Slave.Tag = ProtocolList.getProtocol("RP570_Slave");
			linkRP570Slave.Text = ProtocolList.getProtocolName("RP570_Slave");
			
			linkRP570_MASTER.Tag = ProtocolList.getProtocol("RP570_Master");
			linkRP570_MASTER.Text = ProtocolList.getProtocolName("RP570_Master");
			
			
			linkRTK_MASTER.Tag = ProtocolList.getProtocol("RTK_Master");
			linkRTK_MASTER.Text = ProtocolList.getProtocolName("RTK_Master");
			
			linkDLMS_SLAVE.Tag = ProtocolList.getProtocol("DLMSSlave");
			linkDLMS_SLAVE.Text = ProtocolList.getProtocolName("DLMSSlave");
			
			linkSNMP_SLAVE.Tag = ProtocolList.getProtocol("SNMPSlave");
			linkSNMP_SLAVE.Text = ProtocolList.getProtocolName("SNMPSlave");
			
			linkSPORT_MASTER.Tag = ProtocolList.getProtocol("SPORT_Master");
			linkSPORT_MASTER.Text = ProtocolList.getProtocolName("SPORT_Master");
		        
			linkEXCOM_MASTER.Tag = ProtocolList.getProtocol("EXCOM_Master");
			linkEXCOM_MASTER.Text = ProtocolList.getProtocolName("EXCOM_Master");

                        linkZIGBEE_SEP_MASTER.Tag = ProtocolList.getProtocol("Zigbee_SEP_Master");
                        linkZIGBEE_SEP_MASTER.Text = ProtocolList.getProtocolName("Zigbee_SEP_Master");
		        
                        linkEvent_Logger_Master.Tag = ProtocolList.getProtocol("Event_Logger_Master");
                        linkEvent_Logger_Master.Text = ProtocolList.getProtocolName("Event_Logger_Master");                        
                        
						linkSatec_Modbus_Master.Tag = ProtocolList.getProtocol("Satec_Modbus_Master");
						linkSatec_Modbus_Master.Text = ProtocolList.getProtocolName("Satec_Modbus_Master");

                        linkPROCOME_Master.Tag = ProtocolList.getProtocol("PROCOME_Master");
                        linkPROCOME_Master.Text = ProtocolList.getProtocolName("PROCOME_Master");
		}



		
		/// <summary>
		/// Shared LinkClicked handler for every link. The protocol id is the clicked link's Tag as
		/// a string. If the controller refuses a Channel child of that protocol under the current
		/// key, nothing happens and no message is shown.
		/// </summary>
		private void AddChannel(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try {
				// A link with a null Tag throws here, and the catch below reports it.
				string protocol = ((LinkLabel)sender).Tag.ToString();
				
				// Checked against the key stored by the latest Instance call, not the key in
				// effect when the form was first shown.
				if (configCtrl.CanAddChildElement(protocolConfigKey, protocol, ElementType.Channel)) {
					// Creates the channel under the parent key and returns the tree item for it.
					TreeItem item = configCtrl.AddConverterChilds(protocolConfigKey, EasyConnect.GlobalData.ElementType.Channel, protocol);
					// The item goes into the configurator tree under the same parent key, and is
					// then selected by its own key.
					fclsConfigurator.Instance().InsertTreeItem(protocolConfigKey, item);
					fclsConfigurator.Instance().SelectTreeItem(item.key, true);
				}
			} catch (Exception ex) {
				// Any failure from the cast, the Tag, the controller or the configurator ends the
				// click with a message box captioned with the resource error text.
				MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		
		#endregion
		
		#region Windows Forms Designer generated code
		
		/// <summary>
		/// Releases the designer container when disposing managed resources, then lets the base
		/// form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds all controls and suspends layout on every panel while they are set up. Positions
		/// and text are applied from the form's resources, and each link's LinkClicked is hooked to
		/// AddChannel. The links are nested into the inner master, slave and peer panels, each
		/// wrapped with a title panel in a coloured outer panel, and layout resumes at the end.
		/// Setting Font to null lets a control inherit its parent's font.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsProtocolControllerDefaultForm));
			this.linkDNP_SERIAL_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkIEC_104_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkIEC_103_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkSPA_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkMODBUS_TCP_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkMODBUS_RTU_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkIOBOARD_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkCOURIER_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkSEL_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkSELBEVIO_MODBUS_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkIEC_101_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkDNP_TCP_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkHSB_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkSEPAM_MODBUS_MASTER = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlOuter = new System.Windows.Forms.Panel();
			this.pnlOuterPeer = new System.Windows.Forms.Panel();
			this.pnlPeer = new System.Windows.Forms.Panel();
			this.linkTRANSPARENT_PEER = new System.Windows.Forms.LinkLabel();
			this.linkIEC61850_SERVER = new System.Windows.Forms.LinkLabel();
			this.linkIEC61850_CLIENT = new System.Windows.Forms.LinkLabel();
			this.linkSNTP_PEER = new System.Windows.Forms.LinkLabel();
			this.linkICCP_PEER = new System.Windows.Forms.LinkLabel();
			this.pnlPeerLabel = new System.Windows.Forms.Panel();
			this.lblPeerProtocols = new System.Windows.Forms.Label();
			this.pnlOuterSlave = new System.Windows.Forms.Panel();
			this.pnlSlave = new System.Windows.Forms.Panel();
			this.linkSNMP_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkDLMS_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkRP570Slave = new System.Windows.Forms.LinkLabel();
			this.linkFile_Transfer_Slave = new System.Windows.Forms.LinkLabel();
			this.linkC37118_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkDNP_SERIAL_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkDNP_TCP_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkIEC_103_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkIEC_101_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkNMEA0183_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkRALBETO_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkIEC_104_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkMODBUS_RTU_SLAVE = new System.Windows.Forms.LinkLabel();
			this.linkMODBUS_TCP_SLAVE = new System.Windows.Forms.LinkLabel();
			this.pnlSlaveLabel = new System.Windows.Forms.Panel();
			this.lblSlaveProtocols = new System.Windows.Forms.Label();
			this.pnlOuterMaster = new System.Windows.Forms.Panel();
			this.pnlMaster = new System.Windows.Forms.Panel();
			this.linkPROCOME_Master = new System.Windows.Forms.LinkLabel();
			this.linkEvent_Logger_Master = new System.Windows.Forms.LinkLabel();
			this.linkZIGBEE_SEP_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkIEC_1107_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkEXCOM_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkSPORT_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkRTK_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkRP570_MASTER = new System.Windows.Forms.LinkLabel();
			this.lnkLogicInterfaceMaster = new System.Windows.Forms.LinkLabel();
			this.linkDLMS_MASTER = new System.Windows.Forms.LinkLabel();
			this.linkFile_Transfer_Master = new System.Windows.Forms.LinkLabel();
			this.linkC37118_MASTER = new System.Windows.Forms.LinkLabel();
			this.pnlMasterLabel = new System.Windows.Forms.Panel();
			this.lblMasterProtocols = new System.Windows.Forms.Label();
			this.linkSatec_Modbus_Master = new System.Windows.Forms.LinkLabel();
			this.pnlOuter.SuspendLayout();
			this.pnlOuterPeer.SuspendLayout();
			this.pnlPeer.SuspendLayout();
			this.pnlPeerLabel.SuspendLayout();
			this.pnlOuterSlave.SuspendLayout();
			this.pnlSlave.SuspendLayout();
			this.pnlSlaveLabel.SuspendLayout();
			this.pnlOuterMaster.SuspendLayout();
			this.pnlMaster.SuspendLayout();
			this.pnlMasterLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkDNP_SERIAL_MASTER
			// 
			this.linkDNP_SERIAL_MASTER.AccessibleDescription = null;
			this.linkDNP_SERIAL_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkDNP_SERIAL_MASTER, "linkDNP_SERIAL_MASTER");
			this.linkDNP_SERIAL_MASTER.Font = null;
			this.linkDNP_SERIAL_MASTER.Name = "linkDNP_SERIAL_MASTER";
			this.linkDNP_SERIAL_MASTER.TabStop = true;
			this.linkDNP_SERIAL_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_104_MASTER
			// 
			this.linkIEC_104_MASTER.AccessibleDescription = null;
			this.linkIEC_104_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_104_MASTER, "linkIEC_104_MASTER");
			this.linkIEC_104_MASTER.Font = null;
			this.linkIEC_104_MASTER.Name = "linkIEC_104_MASTER";
			this.linkIEC_104_MASTER.TabStop = true;
			this.linkIEC_104_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_103_MASTER
			// 
			this.linkIEC_103_MASTER.AccessibleDescription = null;
			this.linkIEC_103_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_103_MASTER, "linkIEC_103_MASTER");
			this.linkIEC_103_MASTER.Font = null;
			this.linkIEC_103_MASTER.Name = "linkIEC_103_MASTER";
			this.linkIEC_103_MASTER.TabStop = true;
			this.linkIEC_103_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSPA_MASTER
			// 
			this.linkSPA_MASTER.AccessibleDescription = null;
			this.linkSPA_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkSPA_MASTER, "linkSPA_MASTER");
			this.linkSPA_MASTER.Font = null;
			this.linkSPA_MASTER.Name = "linkSPA_MASTER";
			this.linkSPA_MASTER.TabStop = true;
			this.linkSPA_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkMODBUS_TCP_MASTER
			// 
			this.linkMODBUS_TCP_MASTER.AccessibleDescription = null;
			this.linkMODBUS_TCP_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkMODBUS_TCP_MASTER, "linkMODBUS_TCP_MASTER");
			this.linkMODBUS_TCP_MASTER.Font = null;
			this.linkMODBUS_TCP_MASTER.Name = "linkMODBUS_TCP_MASTER";
			this.linkMODBUS_TCP_MASTER.TabStop = true;
			this.linkMODBUS_TCP_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkMODBUS_RTU_MASTER
			// 
			this.linkMODBUS_RTU_MASTER.AccessibleDescription = null;
			this.linkMODBUS_RTU_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkMODBUS_RTU_MASTER, "linkMODBUS_RTU_MASTER");
			this.linkMODBUS_RTU_MASTER.Font = null;
			this.linkMODBUS_RTU_MASTER.Name = "linkMODBUS_RTU_MASTER";
			this.linkMODBUS_RTU_MASTER.TabStop = true;
			this.linkMODBUS_RTU_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIOBOARD_MASTER
			// 
			this.linkIOBOARD_MASTER.AccessibleDescription = null;
			this.linkIOBOARD_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkIOBOARD_MASTER, "linkIOBOARD_MASTER");
			this.linkIOBOARD_MASTER.Font = null;
			this.linkIOBOARD_MASTER.Name = "linkIOBOARD_MASTER";
			this.linkIOBOARD_MASTER.TabStop = true;
			this.linkIOBOARD_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkCOURIER_MASTER
			// 
			this.linkCOURIER_MASTER.AccessibleDescription = null;
			this.linkCOURIER_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkCOURIER_MASTER, "linkCOURIER_MASTER");
			this.linkCOURIER_MASTER.Font = null;
			this.linkCOURIER_MASTER.Name = "linkCOURIER_MASTER";
			this.linkCOURIER_MASTER.TabStop = true;
			this.linkCOURIER_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSEL_MASTER
			// 
			this.linkSEL_MASTER.AccessibleDescription = null;
			this.linkSEL_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkSEL_MASTER, "linkSEL_MASTER");
			this.linkSEL_MASTER.Font = null;
			this.linkSEL_MASTER.Name = "linkSEL_MASTER";
			this.linkSEL_MASTER.TabStop = true;
			this.linkSEL_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSELBEVIO_MODBUS_MASTER
			// 
			this.linkSELBEVIO_MODBUS_MASTER.AccessibleDescription = null;
			this.linkSELBEVIO_MODBUS_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkSELBEVIO_MODBUS_MASTER, "linkSELBEVIO_MODBUS_MASTER");
			this.linkSELBEVIO_MODBUS_MASTER.Font = null;
			this.linkSELBEVIO_MODBUS_MASTER.Name = "linkSELBEVIO_MODBUS_MASTER";
			this.linkSELBEVIO_MODBUS_MASTER.TabStop = true;
			this.linkSELBEVIO_MODBUS_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_101_MASTER
			// 
			this.linkIEC_101_MASTER.AccessibleDescription = null;
			this.linkIEC_101_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_101_MASTER, "linkIEC_101_MASTER");
			this.linkIEC_101_MASTER.Font = null;
			this.linkIEC_101_MASTER.Name = "linkIEC_101_MASTER";
			this.linkIEC_101_MASTER.TabStop = true;
			this.linkIEC_101_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkDNP_TCP_MASTER
			// 
			this.linkDNP_TCP_MASTER.AccessibleDescription = null;
			this.linkDNP_TCP_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkDNP_TCP_MASTER, "linkDNP_TCP_MASTER");
			this.linkDNP_TCP_MASTER.Font = null;
			this.linkDNP_TCP_MASTER.Name = "linkDNP_TCP_MASTER";
			this.linkDNP_TCP_MASTER.TabStop = true;
			this.linkDNP_TCP_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkHSB_MASTER
			// 
			this.linkHSB_MASTER.AccessibleDescription = null;
			this.linkHSB_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkHSB_MASTER, "linkHSB_MASTER");
			this.linkHSB_MASTER.Font = null;
			this.linkHSB_MASTER.Name = "linkHSB_MASTER";
			this.linkHSB_MASTER.TabStop = true;
			this.linkHSB_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSEPAM_MODBUS_MASTER
			// 
			this.linkSEPAM_MODBUS_MASTER.AccessibleDescription = null;
			this.linkSEPAM_MODBUS_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkSEPAM_MODBUS_MASTER, "linkSEPAM_MODBUS_MASTER");
			this.linkSEPAM_MODBUS_MASTER.Font = null;
			this.linkSEPAM_MODBUS_MASTER.Name = "linkSEPAM_MODBUS_MASTER";
			this.linkSEPAM_MODBUS_MASTER.TabStop = true;
			this.linkSEPAM_MODBUS_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// pnlOuter
			// 
			this.pnlOuter.AccessibleDescription = null;
			this.pnlOuter.AccessibleName = null;
			resources.ApplyResources(this.pnlOuter, "pnlOuter");
			this.pnlOuter.BackgroundImage = null;
			this.pnlOuter.Controls.Add(this.pnlOuterPeer);
			this.pnlOuter.Controls.Add(this.pnlOuterSlave);
			this.pnlOuter.Controls.Add(this.pnlOuterMaster);
			this.pnlOuter.Controls.Add(this.label1);
			this.pnlOuter.Font = null;
			this.pnlOuter.Name = "pnlOuter";
			// 
			// pnlOuterPeer
			// 
			this.pnlOuterPeer.AccessibleDescription = null;
			this.pnlOuterPeer.AccessibleName = null;
			resources.ApplyResources(this.pnlOuterPeer, "pnlOuterPeer");
			this.pnlOuterPeer.BackColor = System.Drawing.Color.LightSteelBlue;
			this.pnlOuterPeer.BackgroundImage = null;
			this.pnlOuterPeer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlOuterPeer.Controls.Add(this.pnlPeer);
			this.pnlOuterPeer.Controls.Add(this.pnlPeerLabel);
			this.pnlOuterPeer.Font = null;
			this.pnlOuterPeer.Name = "pnlOuterPeer";
			// 
			// pnlPeer
			// 
			this.pnlPeer.AccessibleDescription = null;
			this.pnlPeer.AccessibleName = null;
			resources.ApplyResources(this.pnlPeer, "pnlPeer");
			this.pnlPeer.BackgroundImage = null;
			this.pnlPeer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlPeer.Controls.Add(this.linkTRANSPARENT_PEER);
			this.pnlPeer.Controls.Add(this.linkIEC61850_SERVER);
			this.pnlPeer.Controls.Add(this.linkIEC61850_CLIENT);
			this.pnlPeer.Controls.Add(this.linkSNTP_PEER);
			this.pnlPeer.Controls.Add(this.linkICCP_PEER);
			this.pnlPeer.Font = null;
			this.pnlPeer.Name = "pnlPeer";
			// 
			// linkTRANSPARENT_PEER
			// 
			this.linkTRANSPARENT_PEER.AccessibleDescription = null;
			this.linkTRANSPARENT_PEER.AccessibleName = null;
			resources.ApplyResources(this.linkTRANSPARENT_PEER, "linkTRANSPARENT_PEER");
			this.linkTRANSPARENT_PEER.Font = null;
			this.linkTRANSPARENT_PEER.Name = "linkTRANSPARENT_PEER";
			this.linkTRANSPARENT_PEER.TabStop = true;
			this.linkTRANSPARENT_PEER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC61850_SERVER
			// 
			this.linkIEC61850_SERVER.AccessibleDescription = null;
			this.linkIEC61850_SERVER.AccessibleName = null;
			resources.ApplyResources(this.linkIEC61850_SERVER, "linkIEC61850_SERVER");
			this.linkIEC61850_SERVER.Font = null;
			this.linkIEC61850_SERVER.Name = "linkIEC61850_SERVER";
			this.linkIEC61850_SERVER.TabStop = true;
			this.linkIEC61850_SERVER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC61850_CLIENT
			// 
			this.linkIEC61850_CLIENT.AccessibleDescription = null;
			this.linkIEC61850_CLIENT.AccessibleName = null;
			resources.ApplyResources(this.linkIEC61850_CLIENT, "linkIEC61850_CLIENT");
			this.linkIEC61850_CLIENT.Font = null;
			this.linkIEC61850_CLIENT.Name = "linkIEC61850_CLIENT";
			this.linkIEC61850_CLIENT.TabStop = true;
			this.linkIEC61850_CLIENT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSNTP_PEER
			// 
			this.linkSNTP_PEER.AccessibleDescription = null;
			this.linkSNTP_PEER.AccessibleName = null;
			resources.ApplyResources(this.linkSNTP_PEER, "linkSNTP_PEER");
			this.linkSNTP_PEER.Font = null;
			this.linkSNTP_PEER.Name = "linkSNTP_PEER";
			this.linkSNTP_PEER.TabStop = true;
			this.linkSNTP_PEER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkICCP_PEER
			// 
			this.linkICCP_PEER.AccessibleDescription = null;
			this.linkICCP_PEER.AccessibleName = null;
			resources.ApplyResources(this.linkICCP_PEER, "linkICCP_PEER");
			this.linkICCP_PEER.Font = null;
			this.linkICCP_PEER.Name = "linkICCP_PEER";
			this.linkICCP_PEER.TabStop = true;
			this.linkICCP_PEER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// pnlPeerLabel
			// 
			this.pnlPeerLabel.AccessibleDescription = null;
			this.pnlPeerLabel.AccessibleName = null;
			resources.ApplyResources(this.pnlPeerLabel, "pnlPeerLabel");
			this.pnlPeerLabel.BackgroundImage = null;
			this.pnlPeerLabel.Controls.Add(this.lblPeerProtocols);
			this.pnlPeerLabel.Font = null;
			this.pnlPeerLabel.Name = "pnlPeerLabel";
			// 
			// lblPeerProtocols
			// 
			this.lblPeerProtocols.AccessibleDescription = null;
			this.lblPeerProtocols.AccessibleName = null;
			resources.ApplyResources(this.lblPeerProtocols, "lblPeerProtocols");
			this.lblPeerProtocols.Name = "lblPeerProtocols";
			// 
			// pnlOuterSlave
			// 
			this.pnlOuterSlave.AccessibleDescription = null;
			this.pnlOuterSlave.AccessibleName = null;
			resources.ApplyResources(this.pnlOuterSlave, "pnlOuterSlave");
			this.pnlOuterSlave.BackColor = System.Drawing.Color.LightSteelBlue;
			this.pnlOuterSlave.BackgroundImage = null;
			this.pnlOuterSlave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlOuterSlave.Controls.Add(this.pnlSlave);
			this.pnlOuterSlave.Controls.Add(this.pnlSlaveLabel);
			this.pnlOuterSlave.Font = null;
			this.pnlOuterSlave.Name = "pnlOuterSlave";
			// 
			// pnlSlave
			// 
			this.pnlSlave.AccessibleDescription = null;
			this.pnlSlave.AccessibleName = null;
			resources.ApplyResources(this.pnlSlave, "pnlSlave");
			this.pnlSlave.BackgroundImage = null;
			this.pnlSlave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlSlave.Controls.Add(this.linkSNMP_SLAVE);
			this.pnlSlave.Controls.Add(this.linkDLMS_SLAVE);
			this.pnlSlave.Controls.Add(this.linkRP570Slave);
			this.pnlSlave.Controls.Add(this.linkFile_Transfer_Slave);
			this.pnlSlave.Controls.Add(this.linkC37118_SLAVE);
			this.pnlSlave.Controls.Add(this.linkDNP_SERIAL_SLAVE);
			this.pnlSlave.Controls.Add(this.linkDNP_TCP_SLAVE);
			this.pnlSlave.Controls.Add(this.linkIEC_103_SLAVE);
			this.pnlSlave.Controls.Add(this.linkIEC_101_SLAVE);
			this.pnlSlave.Controls.Add(this.linkNMEA0183_SLAVE);
			this.pnlSlave.Controls.Add(this.linkRALBETO_SLAVE);
			this.pnlSlave.Controls.Add(this.linkIEC_104_SLAVE);
			this.pnlSlave.Controls.Add(this.linkMODBUS_RTU_SLAVE);
			this.pnlSlave.Controls.Add(this.linkMODBUS_TCP_SLAVE);
			this.pnlSlave.Font = null;
			this.pnlSlave.Name = "pnlSlave";
			// 
			// linkSNMP_SLAVE
			// 
			this.linkSNMP_SLAVE.AccessibleDescription = null;
			this.linkSNMP_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkSNMP_SLAVE, "linkSNMP_SLAVE");
			this.linkSNMP_SLAVE.Font = null;
			this.linkSNMP_SLAVE.Name = "linkSNMP_SLAVE";
			this.linkSNMP_SLAVE.TabStop = true;
			this.linkSNMP_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkDLMS_SLAVE
			// 
			this.linkDLMS_SLAVE.AccessibleDescription = null;
			this.linkDLMS_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkDLMS_SLAVE, "linkDLMS_SLAVE");
			this.linkDLMS_SLAVE.Font = null;
			this.linkDLMS_SLAVE.Name = "linkDLMS_SLAVE";
			this.linkDLMS_SLAVE.TabStop = true;
			this.linkDLMS_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkRP570Slave
			// 
			this.linkRP570Slave.AccessibleDescription = null;
			this.linkRP570Slave.AccessibleName = null;
			resources.ApplyResources(this.linkRP570Slave, "linkRP570Slave");
			this.linkRP570Slave.Font = null;
			this.linkRP570Slave.Name = "linkRP570Slave";
			this.linkRP570Slave.TabStop = true;
			this.linkRP570Slave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkFile_Transfer_Slave
			// 
			this.linkFile_Transfer_Slave.AccessibleDescription = null;
			this.linkFile_Transfer_Slave.AccessibleName = null;
			resources.ApplyResources(this.linkFile_Transfer_Slave, "linkFile_Transfer_Slave");
			this.linkFile_Transfer_Slave.Font = null;
			this.linkFile_Transfer_Slave.Name = "linkFile_Transfer_Slave";
			this.linkFile_Transfer_Slave.TabStop = true;
			this.linkFile_Transfer_Slave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkC37118_SLAVE
			// 
			this.linkC37118_SLAVE.AccessibleDescription = null;
			this.linkC37118_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkC37118_SLAVE, "linkC37118_SLAVE");
			this.linkC37118_SLAVE.Font = null;
			this.linkC37118_SLAVE.Name = "linkC37118_SLAVE";
			this.linkC37118_SLAVE.TabStop = true;
			this.linkC37118_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkDNP_SERIAL_SLAVE
			// 
			this.linkDNP_SERIAL_SLAVE.AccessibleDescription = null;
			this.linkDNP_SERIAL_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkDNP_SERIAL_SLAVE, "linkDNP_SERIAL_SLAVE");
			this.linkDNP_SERIAL_SLAVE.Font = null;
			this.linkDNP_SERIAL_SLAVE.Name = "linkDNP_SERIAL_SLAVE";
			this.linkDNP_SERIAL_SLAVE.TabStop = true;
			this.linkDNP_SERIAL_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkDNP_TCP_SLAVE
			// 
			this.linkDNP_TCP_SLAVE.AccessibleDescription = null;
			this.linkDNP_TCP_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkDNP_TCP_SLAVE, "linkDNP_TCP_SLAVE");
			this.linkDNP_TCP_SLAVE.Font = null;
			this.linkDNP_TCP_SLAVE.Name = "linkDNP_TCP_SLAVE";
			this.linkDNP_TCP_SLAVE.TabStop = true;
			this.linkDNP_TCP_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_103_SLAVE
			// 
			this.linkIEC_103_SLAVE.AccessibleDescription = null;
			this.linkIEC_103_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_103_SLAVE, "linkIEC_103_SLAVE");
			this.linkIEC_103_SLAVE.Font = null;
			this.linkIEC_103_SLAVE.Name = "linkIEC_103_SLAVE";
			this.linkIEC_103_SLAVE.TabStop = true;
			this.linkIEC_103_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_101_SLAVE
			// 
			this.linkIEC_101_SLAVE.AccessibleDescription = null;
			this.linkIEC_101_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_101_SLAVE, "linkIEC_101_SLAVE");
			this.linkIEC_101_SLAVE.Font = null;
			this.linkIEC_101_SLAVE.Name = "linkIEC_101_SLAVE";
			this.linkIEC_101_SLAVE.TabStop = true;
			this.linkIEC_101_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkNMEA0183_SLAVE
			// 
			this.linkNMEA0183_SLAVE.AccessibleDescription = null;
			this.linkNMEA0183_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkNMEA0183_SLAVE, "linkNMEA0183_SLAVE");
			this.linkNMEA0183_SLAVE.Font = null;
			this.linkNMEA0183_SLAVE.Name = "linkNMEA0183_SLAVE";
			this.linkNMEA0183_SLAVE.TabStop = true;
			this.linkNMEA0183_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkRALBETO_SLAVE
			// 
			this.linkRALBETO_SLAVE.AccessibleDescription = null;
			this.linkRALBETO_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkRALBETO_SLAVE, "linkRALBETO_SLAVE");
			this.linkRALBETO_SLAVE.Font = null;
			this.linkRALBETO_SLAVE.Name = "linkRALBETO_SLAVE";
			this.linkRALBETO_SLAVE.TabStop = true;
			this.linkRALBETO_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_104_SLAVE
			// 
			this.linkIEC_104_SLAVE.AccessibleDescription = null;
			this.linkIEC_104_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_104_SLAVE, "linkIEC_104_SLAVE");
			this.linkIEC_104_SLAVE.Font = null;
			this.linkIEC_104_SLAVE.Name = "linkIEC_104_SLAVE";
			this.linkIEC_104_SLAVE.TabStop = true;
			this.linkIEC_104_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkMODBUS_RTU_SLAVE
			// 
			this.linkMODBUS_RTU_SLAVE.AccessibleDescription = null;
			this.linkMODBUS_RTU_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkMODBUS_RTU_SLAVE, "linkMODBUS_RTU_SLAVE");
			this.linkMODBUS_RTU_SLAVE.Font = null;
			this.linkMODBUS_RTU_SLAVE.Name = "linkMODBUS_RTU_SLAVE";
			this.linkMODBUS_RTU_SLAVE.TabStop = true;
			this.linkMODBUS_RTU_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkMODBUS_TCP_SLAVE
			// 
			this.linkMODBUS_TCP_SLAVE.AccessibleDescription = null;
			this.linkMODBUS_TCP_SLAVE.AccessibleName = null;
			resources.ApplyResources(this.linkMODBUS_TCP_SLAVE, "linkMODBUS_TCP_SLAVE");
			this.linkMODBUS_TCP_SLAVE.Font = null;
			this.linkMODBUS_TCP_SLAVE.Name = "linkMODBUS_TCP_SLAVE";
			this.linkMODBUS_TCP_SLAVE.TabStop = true;
			this.linkMODBUS_TCP_SLAVE.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// pnlSlaveLabel
			// 
			this.pnlSlaveLabel.AccessibleDescription = null;
			this.pnlSlaveLabel.AccessibleName = null;
			resources.ApplyResources(this.pnlSlaveLabel, "pnlSlaveLabel");
			this.pnlSlaveLabel.BackgroundImage = null;
			this.pnlSlaveLabel.Controls.Add(this.lblSlaveProtocols);
			this.pnlSlaveLabel.Font = null;
			this.pnlSlaveLabel.Name = "pnlSlaveLabel";
			// 
			// lblSlaveProtocols
			// 
			this.lblSlaveProtocols.AccessibleDescription = null;
			this.lblSlaveProtocols.AccessibleName = null;
			resources.ApplyResources(this.lblSlaveProtocols, "lblSlaveProtocols");
			this.lblSlaveProtocols.Name = "lblSlaveProtocols";
			// 
			// pnlOuterMaster
			// 
			this.pnlOuterMaster.AccessibleDescription = null;
			this.pnlOuterMaster.AccessibleName = null;
			resources.ApplyResources(this.pnlOuterMaster, "pnlOuterMaster");
			this.pnlOuterMaster.BackColor = System.Drawing.Color.LightSteelBlue;
			this.pnlOuterMaster.BackgroundImage = null;
			this.pnlOuterMaster.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlOuterMaster.Controls.Add(this.pnlMaster);
			this.pnlOuterMaster.Controls.Add(this.pnlMasterLabel);
			this.pnlOuterMaster.Font = null;
			this.pnlOuterMaster.Name = "pnlOuterMaster";
			// 
			// pnlMaster
			// 
			this.pnlMaster.AccessibleDescription = null;
			this.pnlMaster.AccessibleName = null;
			resources.ApplyResources(this.pnlMaster, "pnlMaster");
			this.pnlMaster.BackgroundImage = null;
			this.pnlMaster.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlMaster.Controls.Add(this.linkPROCOME_Master);
			this.pnlMaster.Controls.Add(this.linkEvent_Logger_Master);
			this.pnlMaster.Controls.Add(this.linkZIGBEE_SEP_MASTER);
			this.pnlMaster.Controls.Add(this.linkIEC_1107_MASTER);
			this.pnlMaster.Controls.Add(this.linkEXCOM_MASTER);
			this.pnlMaster.Controls.Add(this.linkSPORT_MASTER);
			this.pnlMaster.Controls.Add(this.linkRTK_MASTER);
			this.pnlMaster.Controls.Add(this.linkRP570_MASTER);
			this.pnlMaster.Controls.Add(this.lnkLogicInterfaceMaster);
			this.pnlMaster.Controls.Add(this.linkDLMS_MASTER);
			this.pnlMaster.Controls.Add(this.linkFile_Transfer_Master);
			this.pnlMaster.Controls.Add(this.linkC37118_MASTER);
			this.pnlMaster.Controls.Add(this.linkIEC_101_MASTER);
			this.pnlMaster.Controls.Add(this.linkIEC_103_MASTER);
			this.pnlMaster.Controls.Add(this.linkIEC_104_MASTER);
			this.pnlMaster.Controls.Add(this.linkIOBOARD_MASTER);
			this.pnlMaster.Controls.Add(this.linkDNP_SERIAL_MASTER);
			this.pnlMaster.Controls.Add(this.linkSEPAM_MODBUS_MASTER);
			this.pnlMaster.Controls.Add(this.linkSPA_MASTER);
			this.pnlMaster.Controls.Add(this.linkHSB_MASTER);
			this.pnlMaster.Controls.Add(this.linkDNP_TCP_MASTER);
			this.pnlMaster.Controls.Add(this.linkMODBUS_RTU_MASTER);
			this.pnlMaster.Controls.Add(this.linkMODBUS_TCP_MASTER);
			this.pnlMaster.Controls.Add(this.linkCOURIER_MASTER);
			this.pnlMaster.Controls.Add(this.linkSEL_MASTER);
			this.pnlMaster.Controls.Add(this.linkSELBEVIO_MODBUS_MASTER);
			this.pnlMaster.Font = null;
			this.pnlMaster.Name = "pnlMaster";
			// 
			// linkPROCOME_Master
			// 
			this.linkPROCOME_Master.AccessibleDescription = null;
			this.linkPROCOME_Master.AccessibleName = null;
			resources.ApplyResources(this.linkPROCOME_Master, "linkPROCOME_Master");
			this.linkPROCOME_Master.Font = null;
			this.linkPROCOME_Master.Name = "linkPROCOME_Master";
			this.linkPROCOME_Master.TabStop = true;
			this.linkPROCOME_Master.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkEvent_Logger_Master
			// 
			this.linkEvent_Logger_Master.AccessibleDescription = null;
			this.linkEvent_Logger_Master.AccessibleName = null;
			resources.ApplyResources(this.linkEvent_Logger_Master, "linkEvent_Logger_Master");
			this.linkEvent_Logger_Master.Font = null;
			this.linkEvent_Logger_Master.Name = "linkEvent_Logger_Master";
			this.linkEvent_Logger_Master.TabStop = true;
			this.linkEvent_Logger_Master.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkZIGBEE_SEP_MASTER
			// 
			this.linkZIGBEE_SEP_MASTER.AccessibleDescription = null;
			this.linkZIGBEE_SEP_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkZIGBEE_SEP_MASTER, "linkZIGBEE_SEP_MASTER");
			this.linkZIGBEE_SEP_MASTER.Font = null;
			this.linkZIGBEE_SEP_MASTER.Name = "linkZIGBEE_SEP_MASTER";
			this.linkZIGBEE_SEP_MASTER.TabStop = true;
			this.linkZIGBEE_SEP_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkIEC_1107_MASTER
			// 
			this.linkIEC_1107_MASTER.AccessibleDescription = null;
			this.linkIEC_1107_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkIEC_1107_MASTER, "linkIEC_1107_MASTER");
			this.linkIEC_1107_MASTER.Font = null;
			this.linkIEC_1107_MASTER.Name = "linkIEC_1107_MASTER";
			this.linkIEC_1107_MASTER.TabStop = true;
			this.linkIEC_1107_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkEXCOM_MASTER
			// 
			this.linkEXCOM_MASTER.AccessibleDescription = null;
			this.linkEXCOM_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkEXCOM_MASTER, "linkEXCOM_MASTER");
			this.linkEXCOM_MASTER.Font = null;
			this.linkEXCOM_MASTER.Name = "linkEXCOM_MASTER";
			this.linkEXCOM_MASTER.TabStop = true;
			this.linkEXCOM_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkSPORT_MASTER
			// 
			this.linkSPORT_MASTER.AccessibleDescription = null;
			this.linkSPORT_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkSPORT_MASTER, "linkSPORT_MASTER");
			this.linkSPORT_MASTER.Font = null;
			this.linkSPORT_MASTER.Name = "linkSPORT_MASTER";
			this.linkSPORT_MASTER.TabStop = true;
			this.linkSPORT_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkRTK_MASTER
			// 
			this.linkRTK_MASTER.AccessibleDescription = null;
			this.linkRTK_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkRTK_MASTER, "linkRTK_MASTER");
			this.linkRTK_MASTER.Font = null;
			this.linkRTK_MASTER.Name = "linkRTK_MASTER";
			this.linkRTK_MASTER.TabStop = true;
			this.linkRTK_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkRP570_MASTER
			// 
			this.linkRP570_MASTER.AccessibleDescription = null;
			this.linkRP570_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkRP570_MASTER, "linkRP570_MASTER");
			this.linkRP570_MASTER.Font = null;
			this.linkRP570_MASTER.Name = "linkRP570_MASTER";
			this.linkRP570_MASTER.TabStop = true;
			this.linkRP570_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// lnkLogicInterfaceMaster
			// 
			this.lnkLogicInterfaceMaster.AccessibleDescription = null;
			this.lnkLogicInterfaceMaster.AccessibleName = null;
			resources.ApplyResources(this.lnkLogicInterfaceMaster, "lnkLogicInterfaceMaster");
			this.lnkLogicInterfaceMaster.Font = null;
			this.lnkLogicInterfaceMaster.Name = "lnkLogicInterfaceMaster";
			this.lnkLogicInterfaceMaster.TabStop = true;
			this.lnkLogicInterfaceMaster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkDLMS_MASTER
			// 
			this.linkDLMS_MASTER.AccessibleDescription = null;
			this.linkDLMS_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkDLMS_MASTER, "linkDLMS_MASTER");
			this.linkDLMS_MASTER.Font = null;
			this.linkDLMS_MASTER.Name = "linkDLMS_MASTER";
			this.linkDLMS_MASTER.TabStop = true;
			this.linkDLMS_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkFile_Transfer_Master
			// 
			this.linkFile_Transfer_Master.AccessibleDescription = null;
			this.linkFile_Transfer_Master.AccessibleName = null;
			resources.ApplyResources(this.linkFile_Transfer_Master, "linkFile_Transfer_Master");
			this.linkFile_Transfer_Master.Font = null;
			this.linkFile_Transfer_Master.Name = "linkFile_Transfer_Master";
			this.linkFile_Transfer_Master.TabStop = true;
			this.linkFile_Transfer_Master.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// linkC37118_MASTER
			// 
			this.linkC37118_MASTER.AccessibleDescription = null;
			this.linkC37118_MASTER.AccessibleName = null;
			resources.ApplyResources(this.linkC37118_MASTER, "linkC37118_MASTER");
			this.linkC37118_MASTER.Font = null;
			this.linkC37118_MASTER.Name = "linkC37118_MASTER";
			this.linkC37118_MASTER.TabStop = true;
			this.linkC37118_MASTER.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// pnlMasterLabel
			// 
			this.pnlMasterLabel.AccessibleDescription = null;
			this.pnlMasterLabel.AccessibleName = null;
			resources.ApplyResources(this.pnlMasterLabel, "pnlMasterLabel");
			this.pnlMasterLabel.BackgroundImage = null;
			this.pnlMasterLabel.Controls.Add(this.lblMasterProtocols);
			this.pnlMasterLabel.Font = null;
			this.pnlMasterLabel.Name = "pnlMasterLabel";
			// 
			// lblMasterProtocols
			// 
			this.lblMasterProtocols.AccessibleDescription = null;
			this.lblMasterProtocols.AccessibleName = null;
			resources.ApplyResources(this.lblMasterProtocols, "lblMasterProtocols");
			this.lblMasterProtocols.Name = "lblMasterProtocols";
			// 
			// linkSatec_Modbus_Master
			// 
			this.linkSatec_Modbus_Master.AccessibleDescription = null;
			this.linkSatec_Modbus_Master.AccessibleName = null;
			resources.ApplyResources(this.linkSatec_Modbus_Master, "linkSatec_Modbus_Master");
			this.linkSatec_Modbus_Master.Font = null;
			this.linkSatec_Modbus_Master.Name = "linkSatec_Modbus_Master";
			this.linkSatec_Modbus_Master.TabStop = true;
			this.linkSatec_Modbus_Master.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AddChannel);
			// 
			// fclsProtocolControllerDefaultForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = null;
			this.Controls.Add(this.pnlOuter);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.Name = "fclsProtocolControllerDefaultForm";
			this.pnlOuter.ResumeLayout(false);
			this.pnlOuter.PerformLayout();
			this.pnlOuterPeer.ResumeLayout(false);
			this.pnlPeer.ResumeLayout(false);
			this.pnlPeer.PerformLayout();
			this.pnlPeerLabel.ResumeLayout(false);
			this.pnlPeerLabel.PerformLayout();
			this.pnlOuterSlave.ResumeLayout(false);
			this.pnlSlave.ResumeLayout(false);
			this.pnlSlave.PerformLayout();
			this.pnlSlaveLabel.ResumeLayout(false);
			this.pnlSlaveLabel.PerformLayout();
			this.pnlOuterMaster.ResumeLayout(false);
			this.pnlMaster.ResumeLayout(false);
			this.pnlMaster.PerformLayout();
			this.pnlMasterLabel.ResumeLayout(false);
			this.pnlMasterLabel.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
