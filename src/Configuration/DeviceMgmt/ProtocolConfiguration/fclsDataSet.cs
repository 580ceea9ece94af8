/*
 * Edits a dataset's name and tag list in one of two modes, chosen by the constructor. In report
 * mode, the dialog starts from a ReportControlBlock and the SCL XML. It lists the logical devices
 * of the station's IED, then the logical nodes of the chosen device, then the ST/MX tags of the
 * chosen node. In GOOSE mode, it starts from a GCB and a tag list, and lists the TAG1–TAG3 values
 * of station rows whose type matches the chosen data type. In both modes, tags are copied from the
 * left list to the right list by the Add button or by drag and drop, and names already present are
 * rejected. btnOK_Click writes the right list back to the rcb or to DatasetTags.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsDataSet : Form
    {
        /// <summary>
        /// Set only by the report-mode constructor and null in GOOSE mode; btnOK_Click tests it to
        /// pick where results go.
        /// </summary>
        private ReportControlBlock rcb;
        private XmlDocument xmlDoc;
        private XmlNamespaceManager xmlNSMgr;
        /// <summary>
        /// Keyed by the exact text shown in cmbLDevice, so the combo's Text can be used directly as
        /// the lookup key.
        /// </summary>
        private Dictionary<string, XmlNode> ldeviceNodes;
        /// <summary>
        /// Keyed by the text shown in cmbLNode and rebuilt each time a logical device is committed.
        /// </summary>
        private Dictionary<string, XmlNode> lnNodes;
        private IEDMMSTags iedMMSTags;
        /// <summary>
        /// Set only by the GOOSE-mode constructor; null in report mode.
        /// </summary>
        private GCB gcb;
        private Station station;
        private string iedName = string.Empty;
        /// <summary>
        /// GOOSE-mode input and output. On OK it is replaced by a new list, so the caller must read
        /// this field rather than the list it passed in.
        /// </summary>
        public List<string> DatasetTags = null;

        /// <summary>
        /// Report mode. The dictionaries and iedMMSTags must exist before InitControls runs,
        /// because cmbLDevice_Fill clears ldeviceNodes. The data-type panel is hidden, and the
        /// visible device/node panel is what ValidateForm and btnOK_Click use to recognise this
        /// mode.
        /// </summary>
        public fclsDataSet(ReportControlBlock rcb, XmlDocument xmlDoc, XmlNamespaceManager xmlNSMgr, Station statn)
        {
            InitializeComponent();
            this.rcb = rcb;
            station = statn;
            this.xmlDoc = xmlDoc;
            this.xmlNSMgr = xmlNSMgr;
            iedMMSTags = new IEDMMSTags(this.xmlDoc, "$", "/");
            ldeviceNodes = new Dictionary<string, XmlNode>();
            lnNodes = new Dictionary<string, XmlNode>();
            InitControls();
            pnlDSWithDataType.Visible = false;            
        }

        /// <summary>
        /// GOOSE mode. xmlDoc, iedMMSTags and both dictionaries stay null; hiding the device/node
        /// panel keeps the handlers that need them unreachable. The incoming tags pre-fill the
        /// right list, with Name set so duplicate checks match. For station types other than the
        /// two tested, cmbDataType stays empty.
        /// </summary>
        public fclsDataSet(Station station, GCB gcb, List<string> datasetTags)
        {
            InitializeComponent();
            this.station = station;
            this.gcb = gcb;
            this.DatasetTags = datasetTags;
            pnlDSWithLDeviceLNode.Visible = false;            
            ListViewItem item;
            foreach (string tag in DatasetTags)
            {
                item = new ListViewItem(tag);
                item.Name = tag;
                lstVwFCDATags.Items.Add(item);
            }
            ComboBoxRange cbr;
            if (station is IEC61850ClientGOOSEPublisherStation)
            {
                foreach (Object obj in IEC61850ClientPublisherRowDataType.GetRowDataTypeList())
                {
                    cbr = (ComboBoxRange)obj;
                    cmbDataType.Items.Add(cbr.displayText);
                }
            }
            else if (station is IEC61850ServerSubscriberStation)
            {
                foreach (Object obj in IEC61850ServerSubscriberRowDataType.GetRowDataTypeList())
                {
                    cbr = (ComboBoxRange)obj;
                    cmbDataType.Items.Add(cbr.displayText);
                }
            }
        }

        /// <summary>
        /// Loads the rcb's current dataset name and tags, then fills the logical-device combo.
        /// </summary>
        private void InitControls()
        {
            txtDSName.Text = rcb.DatasetNeme;
            // Each item gets Name = tag so that the ContainsKey duplicate checks can match it.
            foreach (string item in rcb.FcdaTags)
            {
                lstVwFCDATags.Items.Add(item).Name = item;
            }
            cmbLDevice_Fill();
            
        }

        /// <summary>
        /// Rebuilds the logical-device combo from scratch. Only an IEC61850ClientStation supplies
        /// an IED name; for any other station, or when no matching IED element exists, the combo is
        /// left empty. Each LDevice is named by the "name" attribute of its ancestor three levels
        /// up joined to its "inst". For example, "IED1" and "LD0" give "IED1LD0". A repeated name
        /// makes Dictionary.Add throw, and nothing here catches it.
        /// </summary>
        private void cmbLDevice_Fill()
        {
            ldeviceNodes.Clear();
            cmbLDevice.Items.Clear();
            iedName = string.Empty;
            if (station is IEC61850ClientStation)
            {
                iedName = (station.Parameters["IEDNAME"] as Parameter).XmlInnerText;
            }
            if (!string.IsNullOrEmpty(iedName))
            {
                string query = "//default:IED [@name='" + iedName + "']";
                XmlNode iedNode = xmlDoc.SelectSingleNode(query, xmlNSMgr);
                if (iedNode != null)
                {
                    XmlNodeList ldevNodeList = iedNode.SelectNodes(".//default:LDevice", xmlNSMgr);
                    foreach (XmlNode node in ldevNodeList)
                    {
                        string ldevName;
                        ldevName = node.ParentNode.ParentNode.ParentNode.Attributes["name"].Value + node.Attributes["inst"].Value;
                        ldeviceNodes.Add(ldevName, node);
                        cmbLDevice.Items.Add(ldevName);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the tags of IEC61850ClientPublisherRow children whose DATATYPE cell equals the
        /// chosen data type. TAG1 is always added, even when empty, while TAG2 and TAG3 are added
        /// only when non-empty. No duplicate check is made in this list.
        /// </summary>
        private void DisplayIEC61850ClientDatasetTags()
        {
            lstVwLNodeTags.Items.Clear();
            string tag;
            ListViewItem item;
            foreach (GenericObject row in station.ChildList)
            {
                if (row is IEC61850ClientPublisherRow && (row.Parameters["DATATYPE"] as Parameter).CellValue == cmbDataType.Text)
                {
                    tag = (row.Parameters["TAG1"] as Parameter).XmlInnerText;
                    item = new ListViewItem(tag);
                    item.Name = tag;
                    lstVwLNodeTags.Items.Add(item);
                    tag = (row.Parameters["TAG2"] as Parameter).XmlInnerText;
                    if (!string.IsNullOrEmpty(tag))
                    {
                        item = new ListViewItem(tag);
                        item.Name = tag;
                        lstVwLNodeTags.Items.Add(item);
                    }
                    tag = (row.Parameters["TAG3"] as Parameter).XmlInnerText;
                    if (!string.IsNullOrEmpty(tag))
                    {
                        item = new ListViewItem(tag);
                        item.Name = tag;
                        lstVwLNodeTags.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as DisplayIEC61850ClientDatasetTags, but it matches
        /// IEC61850ServerSubscriberRow children on their TYPE cell instead of DATATYPE.
        /// </summary>
        private void DisplayIEC61850ServerSubscriberDatasetTags()
        {
            lstVwLNodeTags.Items.Clear();
            string tag;
            ListViewItem item;
            foreach (GenericObject row in station.ChildList)
            {
                if (row is IEC61850ServerSubscriberRow && (row.Parameters["TYPE"] as Parameter).CellValue == cmbDataType.Text)
                {
                    tag = (row.Parameters["TAG1"] as Parameter).XmlInnerText;
                    item = new ListViewItem(tag);
                    item.Name = tag;
                    lstVwLNodeTags.Items.Add(item);
                    tag = (row.Parameters["TAG2"] as Parameter).XmlInnerText;
                    if (!string.IsNullOrEmpty(tag))
                    {
                        item = new ListViewItem(tag);
                        item.Name = tag;
                        lstVwLNodeTags.Items.Add(item);
                    }
                    tag = (row.Parameters["TAG3"] as Parameter).XmlInnerText;
                    if (!string.IsNullOrEmpty(tag))
                    {
                        item = new ListViewItem(tag);
                        item.Name = tag;
                        lstVwLNodeTags.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// The dataset name is checked only in report mode, since GOOSE mode hides the name box. In
        /// both modes, at least one tag must be in the right list.
        /// </summary>
        private bool ValidateForm()
        {
            if (pnlDSWithLDeviceLNode.Visible == true)
            {
                if (!GeneralValidation.IsValidName(txtDSName.Text))
                {
                    MessageBox.Show(Resource.enteravaliddatasetname, Resource.invaliddataset, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            if (lstVwFCDATags.Items.Count == 0)
            {
                MessageBox.Show(Resource.enterdatasettagsforthedataset, Resource.entertags, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }           
            return true;
        }

        /// <summary>
        /// Committing a device resets the node combo, the node dictionary and the left tag list.
        /// LN0 is keyed by lnClass alone. LN is keyed by the optional prefix plus lnClass plus
        /// inst, so "Q0", "XCBR" and "1" give "Q0XCBR1". A repeated key throws, which the catch
        /// turns into a message, leaving a partly filled combo.
        /// </summary>
        private void cmbLDevice_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                lnNodes.Clear();
                cmbLNode.Items.Clear();
                lstVwLNodeTags.Items.Clear();
                if (ldeviceNodes.ContainsKey(cmbLDevice.Text))
                {
                    XmlNode ldNode = ldeviceNodes[cmbLDevice.Text];
                    string lnName;
                    foreach (XmlNode node in ldNode.ChildNodes)
                    {
                        if (node.Name == "LN0")
                        {
                            lnName = node.Attributes["lnClass"].Value;
                            lnNodes.Add(lnName, node);
                            cmbLNode.Items.Add(lnName);
                        }
                        if (node.Name == "LN")
                        {
                            string prefix = string.Empty;
                            if (node.Attributes["prefix"] != null)
                            prefix = node.Attributes["prefix"].Value;
                            lnName = prefix + node.Attributes["lnClass"].Value + node.Attributes["inst"].Value;
                            lnNodes.Add(lnName, node);
                            cmbLNode.Items.Add(lnName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Only tags that split on '/' into exactly four parts are used, and the fourth part is
        /// ignored. The third part is split on '$', and a tag is kept only if its second segment is
        /// ST or MX. Every prefix level is then added. For example, parts "IED1", "LD0",
        /// "XCBR1$ST$Pos$stVal" yield "IED1LD0/XCBR1$ST", "IED1LD0/XCBR1$ST$Pos" and
        /// "IED1LD0/XCBR1$ST$Pos$stVal". ContainsKey keeps shared prefixes from being added twice.
        /// </summary>
        private void cmbLNode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                lstVwLNodeTags.Items.Clear();
                if(lnNodes.ContainsKey(cmbLNode.Text))
                {
                    StringCollection tags;
                    tags = iedMMSTags.GetAllMMSTags(lnNodes[cmbLNode.Text]);
                    string[] taginfo;
                    string[] tag;
                    string curtag;
                    foreach (string tg in tags)
                    {
                        taginfo = tg.Split(new Char[] { '/' });

                        if (taginfo.Length == 4)
                        {
                            tag = taginfo[2].Split(new Char[] { '$' });
                            curtag = taginfo[0] + taginfo[1] + "/" + tag[0];

                            if (tag.Length > 1 && (tag[1] == "ST" || tag[1] == "MX"))
                            {
                                for (int i = 1; i < tag.Length; i++)
                                {
                                    curtag = curtag + "$" + tag[i];
                                    if (!lstVwLNodeTags.Items.ContainsKey(curtag))
                                    {
                                        ListViewItem item = new ListViewItem(curtag);
                                        item.Name = curtag;
                                        lstVwLNodeTags.Items.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Packs all selected items, not just the dragged one, into an array under a custom format
        /// string. lstVwFCDATags_DragEnter and lstVwFCDATags_DragDrop look for the same string.
        /// </summary>
        private void lstVwLNodeTags_ItemDrag(object sender, ItemDragEventArgs e)
        {
            int i = 0;
            ListViewItem[] lstArr = new ListViewItem[lstVwLNodeTags.SelectedItems.Count];
            foreach (ListViewItem item in lstVwLNodeTags.SelectedItems)
            {
                lstArr[i] = item;
                i++;
            }
            lstVwLNodeTags.DoDragDrop(new DataObject("System.Windows.Forms.ListViewItem()", lstArr), DragDropEffects.Copy);
        }

        /// <summary>
        /// Shows the copy cursor only for data carrying the item-array format from
        /// lstVwLNodeTags_ItemDrag; anything else is refused.
        /// </summary>
        private void lstVwFCDATags_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()"))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Adds new ListViewItem copies instead of the dragged items, because a ListViewItem can
        /// belong to only one ListView at a time. Names already in the right list are skipped and
        /// gathered into a single warning shown after the loop.
        /// </summary>
        private void lstVwFCDATags_DragDrop(object sender, DragEventArgs e)
        {

            ListViewItem[] lstViewItemArr = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem()");

            ListView lstVw = lstViewItemArr[0].ListView;

            string msg = Resource.thedatatagarealreadyaddedforthedataset + "\n";
            bool isAlreadyAdded = false;
            ListViewItem item;
            ListViewItem itemToAdd;

            foreach (ListViewItem sourcelstViewItem in lstViewItemArr)
            {
                item = sourcelstViewItem as ListViewItem;

                if (!lstVwFCDATags.Items.ContainsKey(item.Name))
                {
                    itemToAdd = new ListViewItem(item.Text);
                    itemToAdd.Name = item.Name;
                    lstVwFCDATags.Items.Add(itemToAdd);
                }
                else
                {
                    msg = msg + "\n-" + item.Text;
                    isAlreadyAdded = true;
                }
            }
            if (isAlreadyAdded)
            {
                MessageBox.Show(msg, Resource.datatagalreadyadded, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same copy-and-reject-duplicates logic as lstVwFCDATags_DragDrop, applied to the left
        /// list's selection. Nothing happens when nothing is selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = lstVwLNodeTags.SelectedItems;
            string msg = Resource.thedatatagarealreadyaddedforthedataset + '\n';
            bool isAlreadyAdded = false;

            if (items.Count > 0)
            {
                ListViewItem itemToAdd;
                foreach (ListViewItem item in items)
                {
                    if (!lstVwFCDATags.Items.ContainsKey(item.Name))
                    {
                        itemToAdd = new ListViewItem(item.Text);
                        itemToAdd.Name = item.Name;
                        lstVwFCDATags.Items.Add(itemToAdd);
                    }
                    else
                    {
                        msg = msg + "\n-" + item.Text;
                        isAlreadyAdded = true;
                    }
                }
                if (isAlreadyAdded)
                {
                    MessageBox.Show(msg, Resource.datatagalreadyadded, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// The menu appears only when the right click lands on an item. Its Remove entry then acts
        /// on the whole current selection, not just the item under the cursor.
        /// </summary>
        private void lstVwFCDATags_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem item = lstVwFCDATags.GetItemAt(e.X, e.Y);

            if (e.Button == MouseButtons.Right)
            {
                if (item != null)
                {
                    ContextMenuStrip menustrip = new ContextMenuStrip()
                    {
                        Items = {
                        {Resource.remove, null, Remove_Clicked}
                        }
                    };
                    menustrip.Show(lstVwFCDATags, e.Location);
                }
            }
        }

        /// <summary>
        /// Walks backwards because each Remove shrinks SelectedItems. Counting upwards would shift
        /// the remaining indices and skip items.
        /// </summary>
        private void Remove_Clicked(object sender, EventArgs e)
        {
            try
            {
                ListView.SelectedListViewItemCollection items = lstVwFCDATags.SelectedItems;
                if (items.Count > 0)
                {
                    for (int i = items.Count - 1; i >= 0; i--)
                    {
                        lstVwFCDATags.Items.Remove(items[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// btnOK carries no DialogResult of its own, so a failed validation leaves the dialog open.
        /// Setting DialogResult here is what closes it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateForm())
                {
                    ListViewItem lstViewItem;
                    // Report mode keeps the same FcdaTags collection and replaces its contents in
                    // list order.
                    if (rcb != null && pnlDSWithLDeviceLNode.Visible == true)
                    {
                        rcb.DatasetNeme = txtDSName.Text;
                        rcb.FcdaTags.Clear();
                        foreach (var item in lstVwFCDATags.Items)
                        {
                            lstViewItem = item as ListViewItem;
                            rcb.FcdaTags.Add(lstViewItem.Text);
                        }
                    }
                    else if (gcb != null && (gcb is IEC61850ClientGOOSEPublisherGCB || gcb is IEC61850ServerSubscriberGCB))
                    {
                        // GOOSE mode stores the tags in a fresh list. If the gcb is some other
                        // type, the dialog still returns OK without storing anything.
                        DatasetTags = new List<string>();
                        foreach (var item in lstVwFCDATags.Items)
                        {
                            lstViewItem = item as ListViewItem;
                            DatasetTags.Add(lstViewItem.Text);
                        }
                    }
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Refills the left list with the rows that match the newly selected data type, picking the
        /// row kind from the station type. Other station types leave the list empty.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lstVwLNodeTags.Items.Clear();
                if (station != null && station is IEC61850ClientGOOSEPublisherStation)
                    DisplayIEC61850ClientDatasetTags();
                else if (station != null && station is IEC61850ServerSubscriberStation)
                {
                    DisplayIEC61850ServerSubscriberDatasetTags();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }    
    }
}
