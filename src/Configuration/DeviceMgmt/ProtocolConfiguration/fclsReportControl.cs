/*
 * Lets the user add or edit one report control block for an IEC61850ClientStation. It loads the
 * station's SCL file, collects each parseable ReportControl of the station's IED into listOfRCB,
 * and drives a chain of combo boxes (logical device, logical node, RCB name, dataset type) from
 * that list, with each selection refilling the boxes after it. Trigger options and optional fields
 * are bit masks built from the check boxes' Tag values and decoded the same way. On save,
 * btnSave_Click looks up the SCL rptID and runs ValidateRCB, then writes every parameter to the
 * ReportControlBlock, saves it through ProtocolConfigCtrlr and updates the report-ID bookkeeping
 * held by the parent fclsRCBTab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.GlobalData;
using System.Xml;
using System.IO;
using EasyConnect.EasyConnectObjects.Protocols;
using System.Data.SQLite;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsReportControl : Form
    {
        /// <summary>
        /// Public list of report IDs on this form; the duplicate-ID check in btnSave_Click uses
        /// frmRCBTab.rptIDList, not this one.
        /// </summary>
        public ArrayList rptIDList = new ArrayList();
        private const char TABCHAR = '/';
        /// <summary>
        /// Owning tab; btnSave_Click adds the saved RCB to it and records its report ID there.
        /// </summary>
        fclsRCBTab frmRCBTab;
        ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Station whose SCL file and IEDNAME parameter feed the whole dialog; ValidateRCB scans
        /// its ChildList for conflicting RCBs.
        /// </summary>
        IEC61850ClientStation station;
        /// <summary>
        /// The block being edited: a fresh element from CreateNewRCB, or the block passed to the
        /// modify constructor. Save writes its parameters in place.
        /// </summary>
        ReportControlBlock rcb;
        /// <summary>
        /// Chooses between the create and edit paths in InitControls, DisplayRCBValues and
        /// btnSave_Click.
        /// </summary>
        bool isModify;
        private string prevrptid = string.Empty;
        private string prevRcbName = string.Empty;
        /// <summary>
        /// SCL document loaded once in InitControls; GetAllRCBs, getRptID and the dataset dialog
        /// all query it through xmlNSMngr.
        /// </summary>
        XmlDocument xmlDoc;
        XmlNamespaceManager xmlNSMngr;
        /// <summary>
        /// One entry per ReportControl found in the SCL for this IED. Every combo fill, lookup and
        /// validation here searches this list.
        /// </summary>
        public List<RCBDetails> listOfRCB;
        string iedName;

        /// <summary>
        /// Create path: no RCB exists yet, so InitControls ends by asking the controller for a new
        /// one.
        /// </summary>
        public fclsReportControl(fclsRCBTab frmRCBTab, ProtocolConfigCtrlr protocolConfigCtrlr, IEC61850ClientStation station)
        {
            InitializeComponent();
            this.isModify = false;
            this.frmRCBTab = frmRCBTab;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = station;

            InitControls();
        }

        /// <summary>
        /// Edit path: the station is taken from the block's Parent, so the block must already
        /// belong to an IEC61850ClientStation or the cast throws.
        /// </summary>
        public fclsReportControl(fclsRCBTab frmRCBTab, ProtocolConfigCtrlr protocolConfigCtrlr, ReportControlBlock rcb)
        {
            InitializeComponent();

            this.isModify = true;
            this.frmRCBTab = frmRCBTab;
            this.protocolConfigCtrlr = protocolConfigCtrlr;
            this.station = (IEC61850ClientStation)rcb.Parent;
            this.rcb = rcb;
            // InitControls must come after InitializeComponent, because it sets combo text, which
            // fires the SelectedIndexChanged handlers wired there.
            InitControls();
        }

        /// <summary>
        /// Order matters here. The SCL must be loaded and iedName set before GetAllRCBs can search
        /// it. listOfRCB must exist before cmbLogicalDevice_Fill. The logical device list must be
        /// filled before DisplayRCBValues selects saved values in it.
        /// </summary>
        private void InitControls()
        {
            // Read scl file
            this.xmlDoc = new System.Xml.XmlDocument();
            string sclfile = station.SclFile;
            iedName = string.Empty;
            // The IED name comes from the station's IEDNAME parameter. If it is empty, GetAllRCBs
            // and getRptID find nothing, and every combo except the logical device one stays
            // empty.
            iedName = ((EasyConnectObjects.Parameter)this.station.Parameters["IEDNAME"]).XmlInnerText;

            // The SCL is read as UTF-8 and the reader is closed as soon as the document is loaded.
            // A missing file throws out of the constructor.
            StreamReader reader = new StreamReader(sclfile, Encoding.UTF8);
            xmlDoc.Load(reader);
            reader.Close();
            // Supplies the "default" prefix that every XPath query in this class uses for the SCL
            // namespace.
            xmlNSMngr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);

            GetAllRCBs();

            cmbLogicalDevice_Fill();

            if (isModify)
            {
                DisplayRCBValues();
                // Contains is a substring test, so a numbered combo name such as "R02" matches the
                // base name "R". If several entries match, the last one wins.
                foreach (RCBDetails item in this.listOfRCB)
                {
                    if ((cmbRCBName.Text.Contains(item.rcbName)) && (cmbLogicalDevice.Text.Contains(item.iedName + item.lDevice)) && (cmbLNode.Text.Contains(item.lNode)))
                    {
                        prevRcbName = cmbRCBName.Text;
                        // Remembers the name and rptID the block had before editing, so
                        // btnSave_Click can replace its old report-ID entry.
                        prevrptid = getRptID(item);
                    }
                }
            }
            else
            {
                CreateNewRCB();
            }
        }

        

        /// <summary>
        /// CreateElement builds the RCB object with its default parameters. DisplayRCBValues then
        /// shows only its name, since isModify is false.
        /// </summary>
        private void CreateNewRCB()
        {
            this.rcb = (ReportControlBlock)protocolConfigCtrlr.CreateElement(station, ElementType.RCB);    //Creates new RCB object
            DisplayRCBValues();
        }

        /// <summary>
        /// In edit mode, setting Text on each DropDownList combo selects the matching item and
        /// fires its SelectedIndexChanged handler, which refills the next combo. That is why the
        /// assignments run in the order logical device, logical node, RCB name, dataset type. A
        /// value missing from a list leaves that combo and the ones after it empty.
        /// </summary>
        private void DisplayRCBValues()
        {
            this.txtRCBName.Text = this.rcb.Name;

            if (this.isModify)
            {
                this.cmbLogicalDevice.Text = ((EasyConnectObjects.Parameter)this.rcb.Parameters["Domain"]).XmlInnerText;

                string strRptTag = ((EasyConnectObjects.Parameter)this.rcb.Parameters["RptTag"]).XmlInnerText;
                if (!string.IsNullOrEmpty(strRptTag))
                {
                    // RptTag has the form that GetRptTag writes, logical node + "$BR$" or "$RP$" +
                    // RCB name. For "C1$BR$R01", Split gives ["C1","BR","R01"], so index 0 is the
                    // node and index 2 is the name.
                    this.cmbLNode.Text = strRptTag.Split('$')[0];
                    this.cmbRCBName.Text = strRptTag.Split('$')[2];
                }

                // The block counts as Dynamic when it already holds its own FCDA tags, and as
                // Static otherwise. Setting this text also fills the dataset box and tag list
                // through cmbDSType_SelectedIndexChanged.
                if (this.rcb.FcdaTags.Count > 0)
                {
                    cmbDSType.Text = "Dynamic";
                }
                else
                {
                    cmbDSType.Text = "Static";
                }

                // Report enable always shows as ticked. Save always writes RpEnble as "1",
                // whatever this box says.
                chkReportEnable.Checked = true;        //Default rpEnble is 1

                string strTrgOpt = ((EasyConnectObjects.Parameter)this.rcb.Parameters["TrgOpt"]).XmlInnerText;
                // FillTriggerOptions also sets checkTrigOpt and enables or disables txtIntPeriod,
                // so it runs before the integrity period text is shown.
                FillTriggerOptions(strTrgOpt);

                this.txtIntPeriod.Text = ((EasyConnectObjects.Parameter)this.rcb.Parameters["Inteprd"]).XmlInnerText;

                string strOptFlds = ((EasyConnectObjects.Parameter)this.rcb.Parameters["OptFlds"]).XmlInnerText;
                FillOptionalFields(strOptFlds);
            }
            
        }

        /// <summary>
        /// Lists each distinct logical device key, made of the IED name followed by the LDevice
        /// inst. This is the same key the later combos, GetRptTag and ValidateRCB compare against.
        /// </summary>
        private void cmbLogicalDevice_Fill()
        {
            this.cmbLogicalDevice.Items.Clear();

            foreach(RCBDetails item in this.listOfRCB)
            {
                string lDevice = item.iedName + item.lDevice;

                if (!this.cmbLogicalDevice.Items.Contains(lDevice))
                {
                    this.cmbLogicalDevice.Items.Add(lDevice);
                }
            }
        }

        /// <summary>
        /// Clears every control after the logical device, then adds the distinct logical nodes of
        /// the chosen device, so a stale node, name or dataset cannot survive a device change.
        /// </summary>
        private void cmbLNode_Fill()
        {
            this.cmbLNode.Items.Clear();
            this.cmbRCBName.Items.Clear();
            this.cmbDSType.Items.Clear();
            this.txtBxDataSet.Text = string.Empty;
            this.btnDataSet.Enabled = false;
            this.lstVwFCDATags.Items.Clear();

            foreach (RCBDetails item in this.listOfRCB)
            {
                string lDevice = item.iedName + item.lDevice;
                string lNode = item.lNode;

                if (this.cmbLogicalDevice.Text == lDevice && !this.cmbLNode.Items.Contains(lNode))
                {
                    this.cmbLNode.Items.Add(lNode);
                }
            }


        }

        /// <summary>
        /// For every matching SCL entry, adds the numbered instances 1 to rptEnabledMax, then the
        /// base name. For base "R" with max 3 this gives "R01", "R02", "R03", "R". From 10 up no
        /// zero is added, so "R10". If max is 0 or below, only the base name is added.
        /// </summary>
        private void cmbRCBName_Fill()
        {
            this.cmbRCBName.Items.Clear();
            this.cmbDSType.Items.Clear();
            this.txtBxDataSet.Text = string.Empty;
            this.btnDataSet.Enabled = false;
            this.lstVwFCDATags.Items.Clear();

            foreach (RCBDetails item in this.listOfRCB)
            {
                string lDevice = item.iedName + item.lDevice;
                string lNode = item.lNode;
                string rcbName = item.rcbName;

                if (this.cmbLogicalDevice.Text == lDevice && this.cmbLNode.Text == lNode)
                {
                    for (int i = 1; i <= item.rptEnabledMax; i++)
                    {
                        rcbName = (i < 10) ? item.rcbName + "0" + i : item.rcbName + i;
                        this.cmbRCBName.Items.Add(rcbName);
                    }

                    this.cmbRCBName.Items.Add(item.rcbName);
                }
            }

        }

        /// <summary>
        /// Dataset types are offered only once an RCB name is chosen. Clearing them also empties
        /// the dataset box and tag list, which ValidateRCB later inspects.
        /// </summary>
        private void cmbDSType_Fill()
        {
            this.cmbDSType.Items.Clear();
            this.txtBxDataSet.Text = string.Empty;
            this.btnDataSet.Enabled = false;
            this.lstVwFCDATags.Items.Clear();

            if (!string.IsNullOrEmpty(this.cmbRCBName.Text))
            {
                cmbDSType.Items.Add("Static");
                cmbDSType.Items.Add("Dynamic");
            }
        }

        /// <summary>
        /// Builds listOfRCB from every ReportControl under the named IED. Any entry that throws
        /// while being read, such as one with a missing attribute or a non-numeric max, is skipped
        /// on its own without stopping the scan.
        /// </summary>
        private void GetAllRCBs()
        {
            this.listOfRCB = new List<RCBDetails>();

            if(!string.IsNullOrEmpty(this.iedName))
            {
                string strSelectNode = "//default:IED [@name='" + this.iedName + "']";
                XmlNode nodeIEDName = this.xmlDoc.SelectSingleNode(strSelectNode, this.xmlNSMngr);

                if(nodeIEDName != null)
                {
                    XmlNodeList nodeListRCB = nodeIEDName.SelectNodes(".//default:ReportControl", this.xmlNSMngr);
                    foreach (XmlNode nodeRCB in nodeListRCB)
                    {
                        try
                        {
                            RCBDetails rcb = new RCBDetails();
                            // The IED name is read from the ancestor five levels above the
                            // ReportControl, and the device inst from the element two levels up.
                            // This relies on the SCL nesting being exactly that deep.
                            rcb.iedName = nodeRCB.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.Attributes["name"].Value;
                            rcb.lDevice = nodeRCB.ParentNode.ParentNode.Attributes["inst"].Value;

                            XmlNode nodeLogicalNode = nodeRCB.ParentNode;
                            // An LN0 parent is named by lnClass alone. Other logical nodes use
                            // prefix + lnClass + inst, for example prefix "P", class "C", inst "1"
                            // gives "PC1". getRptID builds the same key so both sides match.
                            if (nodeLogicalNode.Name == "LN0")
                                rcb.lNode = nodeLogicalNode.Attributes["lnClass"].Value;
                            else
                            {
                                string prefix = (nodeLogicalNode.Attributes["prefix"] != null) ? nodeLogicalNode.Attributes["prefix"].Value : string.Empty;
                                rcb.lNode = prefix + nodeLogicalNode.Attributes["lnClass"].Value + nodeLogicalNode.Attributes["inst"].Value;
                            }
                            
                            rcb.rcbName = nodeRCB.Attributes["name"].Value;
                            
                            //To get Dataset and list of Fcdat tags.

                            rcb.dataset = string.Empty;
                            rcb.datasetTags = new List<string>();
                            // The dataset is looked up by name under the ReportControl's own
                            // logical node. It is recorded only if it exists and has children, so
                            // an empty dataset leaves dataset blank and the tag list empty.
                            if (nodeRCB.Attributes["datSet"] != null)
                            {
                                string datasetName = nodeRCB.Attributes["datSet"].Value;
                                XmlNode nodeDataset = nodeLogicalNode.SelectSingleNode(".//default:DataSet[@name='" + datasetName + "']", this.xmlNSMngr);
                                if (nodeDataset != null && nodeDataset.ChildNodes.Count > 0)
                                {
                                    rcb.dataset = datasetName;
                                    foreach (XmlNode nodeFcda in nodeDataset.ChildNodes)
                                    {
                                        string strLDevice = (nodeFcda.Attributes["ldInst"] != null) ? nodeFcda.Attributes["ldInst"].Value : string.Empty;
                                        string strLNode = ((nodeFcda.Attributes["prefix"] != null) ? nodeFcda.Attributes["prefix"].Value : string.Empty) +
                                                                ((nodeFcda.Attributes["lnClass"] != null) ? nodeFcda.Attributes["lnClass"].Value : string.Empty) +
                                                                ((nodeFcda.Attributes["lnInst"] != null) ? nodeFcda.Attributes["lnInst"].Value : string.Empty);
                                        string strFC = (nodeFcda.Attributes["fc"] != null) ? nodeFcda.Attributes["fc"].Value : string.Empty;
                                        string strDONAME = (nodeFcda.Attributes["doName"] != null) ? nodeFcda.Attributes["doName"].Value : string.Empty;
                                        string strDANAME = (nodeFcda.Attributes["daName"] != null) ? nodeFcda.Attributes["daName"].Value : string.Empty;

                                        // Dotted object and attribute names are turned into
                                        // $-separated paths to fit the tag format built below.
                                        strDONAME = strDONAME.Replace(".", "$");
                                        strDANAME = strDANAME.Replace(".", "$");

                                        // An FCDA needs ldInst, a logical node and fc to become a
                                        // tag; any other child of the dataset is left out of
                                        // datasetTags.
                                        if (!string.IsNullOrEmpty(strLDevice) && !string.IsNullOrEmpty(strLNode)
                                                && !string.IsNullOrEmpty(strFC))
                                        {
                                            // Example: IED "I", ldInst "LD", node "C1", fc "ST",
                                            // doName "A.B", no daName gives "ILD/C1$ST$A$B".
                                            string fcdaTag = rcb.iedName + strLDevice + "/" + strLNode + "$" + strFC;

                                            if (!string.IsNullOrEmpty(strDONAME))
                                                fcdaTag = fcdaTag + "$" + strDONAME;
                                            if (!string.IsNullOrEmpty(strDANAME))
                                                fcdaTag = fcdaTag + "$" + strDANAME;

                                            rcb.datasetTags.Add(fcdaTag);
                                        }
                                    }
                                }
                            }

                            // Buffered only when the attribute is present and exactly "true". A
                            // missing attribute or any other spelling, such as "True", counts as
                            // unbuffered.
                            rcb.isBuffered = !((nodeRCB.Attributes["buffered"] == null) || (nodeRCB.Attributes["buffered"].Value != "true"));

                            // One instance is assumed unless a RptEnabled child gives a max
                            // attribute.
                            rcb.rptEnabledMax = 1;
                            XmlNode nodeRptEnabled = nodeRCB.SelectSingleNode(".//default:RptEnabled", this.xmlNSMngr);
                            if (nodeRptEnabled != null)
                            {
                                if (nodeRptEnabled.Attributes["max"] != null)
                                {
                                    rcb.rptEnabledMax = Convert.ToInt32(nodeRptEnabled.Attributes["max"].Value);
                                }
                            }

                            this.listOfRCB.Add(rcb);
                        }
                        catch (Exception)
                        {

                        }
                    }

                }

            }
        }

        /// <summary>
        /// Walks the IED's LDevices with a matching inst, then their logical nodes with a matching
        /// key, then their ReportControls with a matching name. It returns the rptID of the last
        /// match. The result is null when a matching ReportControl has no rptID attribute, and an
        /// empty string when nothing matches or the IED name is empty. btnSave_Click rejects only
        /// the null case.
        /// </summary>
        public string getRptID(RCBDetails rcb)
        {
            string strRptId = "";
            string strRCBName = "";
            string strLnode = "";

            if (!string.IsNullOrEmpty(this.iedName))
            {
                string strSelectNode = "//default:IED [@name='" + this.iedName + "']";
                XmlNode nodeIEDName = this.xmlDoc.SelectSingleNode(strSelectNode, this.xmlNSMngr);

                if (nodeIEDName != null)
                {
                    XmlNodeList lstLDevice = nodeIEDName.SelectNodes(".//default:LDevice", this.xmlNSMngr);

                    foreach (XmlNode nodeLdevice in lstLDevice)
                    {
                        if (nodeLdevice.NodeType != XmlNodeType.Element)
                            continue;

                        // Only element children are compared, and only on inst, since the search
                        // is already limited to this IED.
                        if (nodeLdevice.Attributes["inst"].Value == rcb.lDevice)
                        {
                            foreach (XmlNode nodeLogicalNode in nodeLdevice.ChildNodes)
                            {
                                if (nodeLogicalNode.NodeType != XmlNodeType.Element)
                                    continue;

                                //    LN0 Rcbs

                                if (nodeLogicalNode.Name == "LN0")
                                    strLnode = nodeLogicalNode.Attributes["lnClass"].Value;
                                else
                                {
                                    string prefix = (nodeLogicalNode.Attributes["prefix"] != null) ? nodeLogicalNode.Attributes["prefix"].Value : string.Empty;
                                    // A non-LN0 node without lnClass or inst cannot form a key and
                                    // is skipped rather than matched.
                                    if (nodeLogicalNode.Attributes["lnClass"] != null && nodeLogicalNode.Attributes["inst"] != null)
                                        strLnode = prefix + nodeLogicalNode.Attributes["lnClass"].Value + nodeLogicalNode.Attributes["inst"].Value;
                                    else
                                        continue;
                                }
                                if (rcb.lNode == strLnode)
                                {
                                    foreach (XmlNode node in nodeLogicalNode.SelectNodes(".//default:ReportControl", this.xmlNSMngr))
                                    {
                                        if (node.NodeType != XmlNodeType.Element)
                                            continue;

                                        strRCBName = node.Attributes["name"].Value;

                                        if (rcb.rcbName == strRCBName)
                                        {
                                            // A match without rptID sets null on purpose;
                                            // btnSave_Click reads null as "this RCB has no report
                                            // ID".
                                            if (node.Attributes["rptID"] != null)
                                                strRptId = node.Attributes["rptID"].Value;
                                            else
                                                strRptId = null;
                                        }
                                    }
                                }
                            }
                        }

                    }

                }

            }
            return strRptId;
        }

        /// <summary>
        /// Sums the Tag bits of the ticked trigger boxes: DC 64, DU 16, QC 32, period 8. DC and
        /// period give 64 + 8 = 72. An empty string is returned when the master trigger box is off
        /// or nothing is ticked, so save stores no value rather than "0".
        /// </summary>
        private string GetTriggerOptions() 
        {
            int TrgOpt = 0;

            if (!this.checkTrigOpt.Checked)
                return string.Empty;
            if (this.checkDC.Checked)
                TrgOpt = TrgOpt + Convert.ToInt32(this.checkDC.Tag);
            if (this.checkDU.Checked)
                TrgOpt = TrgOpt + Convert.ToInt32(this.checkDU.Tag);
            if(this.checkQC.Checked)
                TrgOpt = TrgOpt + Convert.ToInt32(this.checkQC.Tag);
            if(this.checkPeriod.Checked)
                TrgOpt = TrgOpt + Convert.ToInt32(this.checkPeriod.Tag);

            if (TrgOpt != 0)
                return Convert.ToString(TrgOpt);
            else
                return string.Empty;
        }

        /// <summary>
        /// Decodes the mask by ANDing it with each Tag. For "72", 72 &amp; 64 = 64 ticks DC, 72
        /// &amp; 16 = 0 clears DU, 72 &amp; 32 = 0 clears QC, and 72 &amp; 8 = 8 ticks period. An
        /// empty string clears all four.
        /// </summary>
        private void FillTriggerOptions(string strTrgOpt)
        {
            int intTrgOpt = 0;

            if (!string.IsNullOrEmpty(strTrgOpt))
                intTrgOpt = Convert.ToInt32(strTrgOpt);

            this.checkDC.Checked = ((intTrgOpt & Convert.ToInt32(this.checkDC.Tag)) == Convert.ToInt32(this.checkDC.Tag));
            this.checkDU.Checked = ((intTrgOpt & Convert.ToInt32(this.checkDU.Tag)) == Convert.ToInt32(this.checkDU.Tag));
            this.checkQC.Checked = ((intTrgOpt & Convert.ToInt32(this.checkQC.Tag)) == Convert.ToInt32(this.checkQC.Tag));
            this.checkPeriod.Checked = ((intTrgOpt & Convert.ToInt32(this.checkPeriod.Tag)) == Convert.ToInt32(this.checkPeriod.Tag));

            // The master box is derived from the four options rather than stored. Its change
            // handler then enables or disables the option boxes to match.
            this.checkTrigOpt.Checked = this.checkDC.Checked || this.checkDU.Checked || this.checkQC.Checked || this.checkPeriod.Checked;
            // Set last, because the master box's handler can change txtIntPeriod too; here it
            // follows the period bit only.
            this.txtIntPeriod.Enabled = this.checkPeriod.Checked;
        }

        /// <summary>
        /// Same scheme as the trigger options over eight boxes: SQ 16384, TS 8192, RC 4096, dataset
        /// 2048, DAR 1024, buffer overflow 512, EID 256, config revision 128. Ticking SQ and TS
        /// gives 24576. No box is ticked gives an empty string.
        /// </summary>
        private string GetOptionalFields() 
        {
            int OptFlds = 0;

            if (this.checkSQ.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkSQ.Tag);

            if (this.checkTS.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkTS.Tag);

            if (this.checkRC.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkRC.Tag);

            if (this.checkDataSet.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkDataSet.Tag);

            if (this.checkDAR.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkDAR.Tag);

            if (this.checkBufferOverFlow.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkBufferOverFlow.Tag);

            if (this.checkEID.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkEID.Tag);

            if (this.checkConfigRev.Checked)
                OptFlds = OptFlds + Convert.ToInt32(this.checkConfigRev.Tag);

            if (OptFlds != 0)
                return Convert.ToString(OptFlds);
            else
                return string.Empty;
        }

        /// <summary>
        /// Decodes an OptFlds mask with the Tag bits that GetOptionalFields adds up, so the two
        /// round-trip. A non-numeric string makes Convert.ToInt32 throw.
        /// </summary>
        private void FillOptionalFields(string strOptFlds)
        {
            int intOptFld = 0;

            if(!string.IsNullOrEmpty(strOptFlds))
                intOptFld = Convert.ToInt32(strOptFlds);

            this.checkSQ.Checked = ((intOptFld & Convert.ToInt32(this.checkSQ.Tag)) == Convert.ToInt32(this.checkSQ.Tag));
            this.checkTS.Checked = ((intOptFld & Convert.ToInt32(this.checkTS.Tag)) == Convert.ToInt32(this.checkTS.Tag));
            this.checkRC.Checked = ((intOptFld & Convert.ToInt32(this.checkRC.Tag)) == Convert.ToInt32(this.checkRC.Tag));
            this.checkDataSet.Checked = ((intOptFld & Convert.ToInt32(this.checkDataSet.Tag)) == Convert.ToInt32(this.checkDataSet.Tag));
            this.checkDAR.Checked = ((intOptFld & Convert.ToInt32(this.checkDAR.Tag)) == Convert.ToInt32(this.checkDAR.Tag));
            this.checkBufferOverFlow.Checked = ((intOptFld & Convert.ToInt32(this.checkBufferOverFlow.Tag)) == Convert.ToInt32(this.checkBufferOverFlow.Tag));
            this.checkEID.Checked = ((intOptFld & Convert.ToInt32(this.checkEID.Tag)) == Convert.ToInt32(this.checkEID.Tag));
            this.checkConfigRev.Checked = ((intOptFld & Convert.ToInt32(this.checkConfigRev.Tag)) == Convert.ToInt32(this.checkConfigRev.Tag));
        
        }

        /// <summary>
        /// Finds the listOfRCB entry whose device and node match and whose base or numbered name
        /// equals the selected name. Its buffered flag picks the middle part: "C1" with "R01" gives
        /// "C1$BR$R01" if buffered, or "C1$RP$R01" if not. If no entry matches, the fresh
        /// RCBDetails created here decides the flag.
        /// </summary>
        private string GetRptTag()
        {
            RCBDetails rcbDetails = new RCBDetails(); ;
            foreach (RCBDetails rcb in listOfRCB)
            {
                if (rcb.iedName + rcb.lDevice == cmbLogicalDevice.Text && rcb.lNode == cmbLNode.Text)
                {
                    bool isFound = false;
                    if (rcb.rcbName == cmbRCBName.Text)
                        isFound = true;
                    else
                    {
                        for (int i = 1; i <= rcb.rptEnabledMax; i++)
                        {
                            string rcbName = (i < 10) ? rcb.rcbName + "0" + i : rcb.rcbName + i;
                            if (rcbName == cmbRCBName.Text)
                            {
                                isFound = true;
                                break;
                            }
                        }
                    }

                    if (isFound)
                    {
                        rcbDetails = rcb;
                        break;
                    }
                }
            }

            if (rcbDetails.isBuffered)
                return this.cmbLNode.Text + "$BR$" + this.cmbRCBName.Text;
            else
                return this.cmbLNode.Text + "$RP$" + this.cmbRCBName.Text;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, each showing its own
        /// message: device, node, name, dataset type, then a non-empty tag list for either type.
        /// The integrity period range comes next, and conflicts with the station's other RCBs come
        /// last.
        /// </summary>
        private bool ValidateRCB()
        {
            if (string.IsNullOrEmpty(cmbLogicalDevice.Text))
            {
                MessageBox.Show(EasyConnect.Resource.selectldevice, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbLNode.Text))
            {
                MessageBox.Show(EasyConnect.Resource.selectlnode, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbRCBName.Text))
            {
                MessageBox.Show(EasyConnect.Resource.selectrcb, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (string.IsNullOrEmpty(cmbDSType.Text))
            {
                MessageBox.Show(EasyConnect.Resource.selectdatasettype, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (cmbDSType.Text == "Static" && lstVwFCDATags.Items.Count < 1)
            {
                MessageBox.Show(EasyConnect.Resource.thereisnodatasetforthercb + "\n" + EasyConnect.Resource.youhavetocreateadynamicdataset,
                    EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (cmbDSType.Text == "Dynamic" && lstVwFCDATags.Items.Count < 1)
            { 
                MessageBox.Show(EasyConnect.Resource.createdynamicdataset, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else
            {
                // The period is checked only when its box is both enabled (trigger options on) and
                // ticked. The allowed range is read from the first TextBoxRange in the Inteprd
                // parameter's DisplayList.
                if(this.checkPeriod.Enabled && this.checkPeriod.Checked)
                {
                    EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)this.rcb.Parameters["Inteprd"];
                    double minvalue = ((TextBoxRange)param.DisplayList[0]).minRange;
                    double maxvalue = ((TextBoxRange)param.DisplayList[0]).maxRange;

                    if (!GeneralValidation.IsInt64(txtIntPeriod.Text) || Convert.ToInt64(txtIntPeriod.Text) < minvalue || Convert.ToInt64(txtIntPeriod.Text) > maxvalue)
                    {
                        MessageBox.Show(Resource.entertheintegrityperiodvaluebetween + minvalue + " " + Resource.and + " " + maxvalue,
                            Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }

                // The block being edited is excluded by reference, so re-saving the same block
                // does not clash with itself.
                foreach (EasyConnectObjects.GenericObject item in this.station.ChildList)
                {
                    if (item is ReportControlBlock && item != this.rcb)
                    {
                        ReportControlBlock rcb = (ReportControlBlock)item;
                        string ldName = ((EasyConnectObjects.Parameter)rcb.Parameters["Domain"]).XmlInnerText;

                        string rpTag = ((EasyConnectObjects.Parameter)rcb.Parameters["RptTag"]).XmlInnerText;
                        string avlLnode = string.Empty;
                        string rptName = string.Empty;

                        string[] strRptTag = rpTag.Split('$');
                        // A RptTag with fewer than three $-parts leaves the node and name empty.
                        // Such a block matches the selection only if the selected node is empty
                        // too, which earlier checks rule out.
                        if (strRptTag.Length > 2)
                        {
                            avlLnode = strRptTag[0];
                            rptName = strRptTag[2];
                        }

                        if (ldName == this.cmbLogicalDevice.Text && avlLnode == this.cmbLNode.Text)
                        {
                            // The exact same RCB name on the same device and node is always
                            // rejected.
                            if (rptName == this.cmbRCBName.Text)
                            {
                                MessageBox.Show(EasyConnect.Resource.thercb + " " + rptName + " " + EasyConnect.Resource.inldevice + " " 
                                    + ldName + " " + EasyConnect.Resource.isalreadyadded,
                                    Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }

                            // Names that differ can still be instances of one SCL entry. With base
                            // "R", an existing "R01" and a selected "R02" both resolve to that
                            // entry, and the save is refused. The loop stops at the first entry
                            // that owns either name, because names resolve to one entry.
                            foreach (RCBDetails rcbDetails in this.listOfRCB)
                            {
                                if (rcbDetails.iedName + rcbDetails.lDevice == ldName && rcbDetails.lNode == avlLnode)
                                {
                                    bool isFoundRptName = false;
                                    bool isFndRptTagName = false;
                                    if (rcbDetails.rcbName == rptName)
                                        isFoundRptName = true;
                                    if (rcbDetails.rcbName == this.cmbRCBName.Text)
                                        isFndRptTagName = true;
                                    if (!isFoundRptName || !isFndRptTagName)
                                    {
                                        for (int i = 1; i <= rcbDetails.rptEnabledMax; i++)
                                        {
                                            string rcbName = (i < 10) ? rcbDetails.rcbName + "0" + i : rcbDetails.rcbName + i;
                                            if (rcbName == rptName)
                                                isFoundRptName = true;

                                            if (rcbName == this.cmbRCBName.Text)
                                                isFndRptTagName = true;

                                            if (isFoundRptName && isFndRptTagName)
                                                break;
                                        }
                                    }
                                    
                                    if(isFoundRptName  && isFndRptTagName)
                                    {
                                        MessageBox.Show(EasyConnect.Resource.onlyoneinstanceofrcb + " " + rcbDetails.rcbName
                                            + " " + EasyConnect.Resource.inldevice + " " + ldName + " " + EasyConnect.Resource.canbeconfigured + " "
                                            + EasyConnect.Resource.youhavealreadyconfigured
                                            + " '" + rptName + "'",
                                            Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return false;
                                    }

                                    if (isFoundRptName || isFndRptTagName)
                                        break;
                                }
                            }


                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Turning trigger options off disables the four option boxes but keeps their ticks;
        /// GetTriggerOptions then ignores them and returns an empty string.
        /// </summary>
        private void checkTrigOpt_CheckedChanged(object sender, EventArgs e)
        {
            this.checkDC.Enabled = this.checkTrigOpt.Checked;
            this.checkDU.Enabled = this.checkTrigOpt.Checked;
            this.checkQC.Enabled = this.checkTrigOpt.Checked;
            this.checkPeriod.Enabled = this.checkTrigOpt.Checked;
            this.txtIntPeriod.Enabled = this.checkPeriod.Enabled && this.checkPeriod.Checked;

        }

        private void checkRptEnabled_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows only the period tick. When trigger options are off, checkTrigOpt_CheckedChanged
        /// and FillTriggerOptions decide whether the period text is enabled.
        /// </summary>
        private void checkPeriod_CheckedChanged(object sender, EventArgs e)
        {
            this.txtIntPeriod.Enabled = this.checkPeriod.Checked;
        }

        /// <summary>
        /// Dynamic shows the block's own dataset name and tags and lets the user edit them. Static
        /// shows the SCL dataset of the entry whose base or numbered name matches the selection,
        /// read-only. The tag list filled here is what ValidateRCB counts.
        /// </summary>
        private void cmbDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbDSType.Text == "Dynamic")
                {
                    this.btnDataSet.Enabled = true;
                    this.txtBxDataSet.Text = this.rcb.DatasetNeme;
                    this.lstVwFCDATags.Items.Clear();
                    foreach (string fcdaTag in this.rcb.FcdaTags)
                    {
                        string item = fcdaTag;
                        this.lstVwFCDATags.Items.Add(item);
                    }
                }
                else
                {
                    this.btnDataSet.Enabled = false;
                    this.txtBxDataSet.Text = string.Empty;
                    this.lstVwFCDATags.Items.Clear();
                    foreach (RCBDetails listrcb in this.listOfRCB)
                    {
                        if (listrcb.iedName + listrcb.lDevice == this.cmbLogicalDevice.Text && listrcb.lNode == this.cmbLNode.Text)
                        {
                            bool isFound = false;
                            if (listrcb.rcbName == this.cmbRCBName.Text)
                            {
                                isFound = true;
                            }
                            else
                            {
                                for (int i = 1; i <= listrcb.rptEnabledMax; i++)
                                {
                                    string rcbName = (i < 10) ? listrcb.rcbName + "0" + i : listrcb.rcbName + i;
                                    if (rcbName == this.cmbRCBName.Text)
                                    {
                                        isFound = true;
                                        break;
                                    }
                                }
                            }

                            if (isFound)
                            {
                                this.txtBxDataSet.Text = listrcb.dataset;
                                // A Static selection whose SCL entry has no usable dataset leaves
                                // the list empty, and ValidateRCB then asks for a dynamic dataset
                                // instead.
                                if (!string.IsNullOrEmpty(listrcb.dataset) && listrcb.datasetTags.Count > 0)
                                {
                                    foreach (string DsItem in listrcb.datasetTags)
                                    {
                                        string item = DsItem;
                                        this.lstVwFCDATags.Items.Add(item);
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }
            catch (System.Exception exe)
            {
                MessageBox.Show(exe.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// The dataset dialog edits this.rcb directly, so after OK the name and tags are re-read
        /// from the block. After Cancel the list is left as it was.
        /// </summary>
        private void btnDataSet_Click(object sender, EventArgs e)
        {
            try
            {
                fclsDataSet fclsDataSet = new fclsDataSet(this.rcb, this.xmlDoc, this.xmlNSMngr, (Station)this.station);
                fclsDataSet.ShowDialog();
                if (fclsDataSet.DialogResult == DialogResult.OK)
                {
                    this.txtBxDataSet.Text = this.rcb.DatasetNeme;

                    this.lstVwFCDATags.Items.Clear();
                    foreach (string fcdaTag in this.rcb.FcdaTags)
                    {
                        this.lstVwFCDATags.Items.Add(fcdaTag);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Each combo handler refills only the next level, and that fill clears every level after
        /// it, so changing a choice resets the later ones.
        /// </summary>
        private void cmbLogicalDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmbLNode_Fill();
            }
            catch (System.Exception exe)
            {
                MessageBox.Show(exe.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbLNode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmbRCBName_Fill();
            }
            catch (System.Exception exe)
            {
                MessageBox.Show(exe.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void cmbRCBName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmbDSType_Fill();
            }
            catch (System.Exception exe)
            {
                MessageBox.Show(exe.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The rptID is looked up before validation. Only a null result, from a matched SCL entry
        /// without rptID, stops here. If no entry matches, rptId stays empty and the save goes on.
        /// Any exception in the steps below, including the duplicate report-ID one thrown on
        /// purpose, is shown in a message box and leaves the dialog open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string rptId = string.Empty;
                string prevRcbnm = "";
                prevRcbnm = cmbRCBName.Text;
                foreach (RCBDetails rcb in this.listOfRCB)
                {
                    // The same substring match as in InitControls, so numbered names such as "R01"
                    // resolve to base "R". The last matching entry decides rptId.
                    if ((cmbRCBName.Text.Contains(rcb.rcbName)) && (cmbLogicalDevice.Text.Contains(rcb.iedName + rcb.lDevice)) && (cmbLNode.Text.Contains(rcb.lNode)))
                    {
                            rptId =  getRptID(rcb);
                    }
                }

                if (rptId == null)
                {
                    MessageBox.Show(EasyConnect.Resource.thereisnoreportidfortheselectedrcb, EasyConnect.Resource.rcb, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (this.ValidateRCB())
                {
                    // A Static block must not keep a dynamic dataset, so its name and tags are
                    // cleared before NumTags is worked out below.
                    if (this.cmbDSType.Text == "Static")
                    {
                        this.rcb.DatasetNeme = string.Empty;
                        this.rcb.FcdaTags.Clear();
                    }

                    List<EasyConnectObjects.Parameter> availableParameters = new List<EasyConnectObjects.Parameter>();
                    availableParameters.Clear();
                    // Each ModifyParameter call gets a cleared list for its out parameter. The
                    // values written are the derived RptTag, the device key, the Dynamic flag
                    // mapped through GetXmlValue, the two bit masks, the raw period text, the
                    // fixed enable value and the tag count.
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["RptTag"], this.GetRptTag(), out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["Domain"], this.cmbLogicalDevice.Text, out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["Dynamic"], ((EasyConnectObjects.Parameter)this.rcb.Parameters["Dynamic"]).GetXmlValue(this.cmbDSType.Text), out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["TrgOpt"], this.GetTriggerOptions(), out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["OptFlds"], this.GetOptionalFields(), out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["Inteprd"], this.txtIntPeriod.Text, out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    string rptenabled = "1";
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["RpEnble"], rptenabled, out availableParameters, UpdateType.MODIFY);

                    availableParameters.Clear();
                    // Zero tags is written as an empty string, not "0".
                    string datasetTagsCount = (this.rcb.FcdaTags.Count < 1) ? string.Empty : Convert.ToString(this.rcb.FcdaTags.Count); 
                    this.rcb.ModifyParameter((EasyConnectObjects.Parameter)this.rcb.Parameters["NumTags"], datasetTagsCount, out availableParameters, UpdateType.MODIFY);

                    if (!isModify)
                    {
                        // Only a new block is checked against the tab's report IDs. An edited
                        // block keeps its own ID, which is already in that list.
                        if (frmRCBTab.rptIDList.Contains(rptId))
                        {
                            throw new Exception(Resource.onlyoneinstanceofrcbwiththisreportid + " " + rptId + Resource.canbeconfigured + "\n" + Resource.youhavealreadyconfiguredthisreportid);

                        }
                    }


                        // Saved only after validation and the duplicate check pass, so a refused
                        // save leaves the stored configuration unchanged.
                        this.protocolConfigCtrlr.SaveElement(this.station, this.rcb, this.isModify);


                    //Add Reported Id with this Station
                    frmRCBTab.insertRptId(rptId);

                    // When editing, the entry recorded under the name the block had on opening is
                    // removed, so a rename does not leave the old name in the tab's records.
                    if (isModify)   //If Modify, change to new value
                    {
                        frmRCBTab.removeReportId(prevRcbName);  
                    }

                    
                    // Registers the current name against its rptId once for each SCL entry whose
                    // base name is in the RCB name combo.
                    foreach (RCBDetails rcb in this.listOfRCB)
                    {
                        if (cmbRCBName.Items.Contains(rcb.rcbName))
                        {
                            frmRCBTab.insertReportId(prevRcbnm, rptId);    
                        }
                    }

                    if (!isModify)
                    {
                        // Only a new block is added to the tab's list; an edited one is already
                        // there.
                        this.frmRCBTab.AddRCB(this.rcb);
                    }

                    // Setting DialogResult closes the form when it was opened with ShowDialog, and
                    // signals success to the caller.
                    this.DialogResult = DialogResult.OK;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EasyConnect.Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

    }
}
