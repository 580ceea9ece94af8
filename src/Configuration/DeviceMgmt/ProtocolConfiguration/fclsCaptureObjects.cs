/*
 * Lets the user pick station objects by OBIS code, choose attributes from their interface class,
 * and turn each chosen pair into a capture-object element under parentObjct. The constructor fills
 * the combo box from the station's children. Picking a code lists that class's attributes.
 * btnAdd_Click queues the selected attributes in two places, `list` and lstVwCaptureObjects, and
 * Remove_Clicked takes rows out of both. On OK, btnOK_Click turns each queued row into an element:
 * it creates it, fills it, checks it for duplicates, saves it and hands it to fclsobjctTab. Row i
 * of lstVwCaptureObjects and entry i of `list` must always describe the same item, because removal
 * and filling both look entries up by that shared index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsCaptureObjects : Form
    {
        /// <summary>
        /// Maps each listed OBIS text to its station object; filled once in InitControls and read
        /// again in fillParameterValues for the data-type lookup. Two station objects with the same
        /// OBIS text make Dictionary.Add throw during construction.
        /// </summary>
        Dictionary<string, DLMSSlaveObjects> OBISCodes;
        /// <summary>
        /// Pending capture objects, kept index-aligned with the rows of lstVwCaptureObjects.
        /// </summary>
        List<lstVWItem> list;
        EasyConnectObjects.Protocols.Station station;
        DLMSSlaveObjects parentObjct;
        ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Holds the element most recently created in btnOK_Click; it is replaced for every row.
        /// </summary>
        GenericObject captureObject;
        fclsObjectsTab fclsobjctTab;
        ResourceManager resource; 
        /// <summary>
        /// Struct equality compares all four string fields by value, which is what list.Contains in
        /// btnAdd_Click relies on to spot a row that is already queued.
        /// </summary>
        struct lstVWItem
        {
            public string OBISCode;
            public string Attribute;
            public string ICLASS;
            public string xmlAttribValue;

            public lstVWItem(string obisCode, string attrib, string iclass, string value)
            {
                OBISCode = obisCode;
                Attribute = attrib;
                ICLASS = iclass;
                xmlAttribValue = value;
            }
        }

        public fclsCaptureObjects(fclsObjectsTab objectTab,
                                                EasyConnectObjects.Protocols.Station station,
                                                ProtocolConfigCtrlr prtclConfigCtrlr,
                                                DLMSSlaveObjects parentObject)
        {
            // InitializeComponent must run first because InitControls fills cmbOBISCode, and
            // OBISCodes must exist before InitControls adds to it.
            InitializeComponent();
            parentObjct = parentObject;
            this.station = station;
            protocolConfigCtrlr = prtclConfigCtrlr;
            fclsobjctTab = objectTab;
            OBISCodes = new Dictionary<string, DLMSSlaveObjects>();
            list = new List<lstVWItem>();
            InitControls();
            resource = new ResourceManager("EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsCaptureObjects", typeof(fclsCaptureObjects).Assembly);
        }

        /// <summary>
        /// Lists only Object-type children whose ICLASS is neither 7 nor 17, the two classes
        /// ValidateForm treats as holders of capture and SAP entries.
        /// </summary>
        private void InitControls()
        {
            foreach (EasyConnect.EasyConnectObjects.GenericObject obj in station.ChildList)
            {
                if (obj.ElementType == GlobalData.ElementType.Object)
                {
                    if (((Parameter)obj.Parameters["ICLASS"]).XmlInnerText != "7"
                         && ((Parameter)obj.Parameters["ICLASS"]).XmlInnerText != "17")
                    {
                        cmbOBISCode.Items.Add(((Parameter)obj.Parameters["OBIS"]).XmlInnerText);
                        OBISCodes.Add(((Parameter)obj.Parameters["OBIS"]).XmlInnerText, (DLMSSlaveObjects)obj);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the object up by the combo text, so text missing from OBISCodes throws
        /// KeyNotFoundException, which the SelectedIndexChanged handler catches and shows. A class
        /// with no table in getAttributes leaves the list empty.
        /// </summary>
        private void DisplayAtributes()
        {
            lstVwAttributes.Items.Clear();
            DLMSSlaveObjects objct = OBISCodes[cmbOBISCode.Text];
            String iclss = ((Parameter)objct.Parameters["ICLASS"]).XmlInnerText;
            txtBxIClass.Text = iclss;
            Dictionary<string, string> hashAttributes = getAttributes(iclss);
            foreach (string strin in hashAttributes.Keys)
            {
                lstVwAttributes.Items.Add(strin);
            }
        }

        /// <summary>
        /// Returns attribute name mapped to attribute number as a string, for classes 1, 3, 4, 5
        /// and 8 only; any other class gives an empty dictionary. For example, "3" yields Logical
        /// Name → 1, Value → 2, Scalar Unit → 3.
        /// </summary>
        private Dictionary<string, string> getAttributes(string interfaceClass)
        {
            Dictionary<string, string> hashAttributes = new Dictionary<string, string>();
            if (interfaceClass == "1")
            {
                hashAttributes.Add("Logical Name", "1");
                hashAttributes.Add("Value", "2");
            }
            else if (interfaceClass == "3")
            {
                hashAttributes.Add("Logical Name", "1");
                hashAttributes.Add("Value", "2");
                hashAttributes.Add("Scalar Unit", "3");
            }
            else if (interfaceClass == "4")
            {
                hashAttributes.Add("Logical Name", "1");
                hashAttributes.Add("Value", "2");
                hashAttributes.Add("Scalar Unit", "3");
                hashAttributes.Add("Status", "4");
                hashAttributes.Add("Capture Time", "5");
            }
            else if (interfaceClass == "5")
            {
                hashAttributes.Add("Logical Name", "1");
                hashAttributes.Add("Current Average Value", "2");
                hashAttributes.Add("Last Average Value", "3");
                hashAttributes.Add("Scalar Unit", "4");
                hashAttributes.Add("Status", "5");
                hashAttributes.Add("Capture Time", "6");
                hashAttributes.Add("Start Time Current", "7");
                hashAttributes.Add("Period", "8");
                hashAttributes.Add("Number Of Periods", "9");
            }

            else if (interfaceClass == "8")
            {
                hashAttributes.Add("Logical Name", "1");
                hashAttributes.Add("Time", "2");
                hashAttributes.Add("Time Zone", "3");
                hashAttributes.Add("Status", "4");
                hashAttributes.Add("Day Light Savings Begin", "5");
                hashAttributes.Add("Day Light Savings End", "6");
                hashAttributes.Add("Day Light Savings Deviation", "7");
                hashAttributes.Add("Day Light Savings Enabled", "8");
                hashAttributes.Add("Clock Base", "9");
            }

            return hashAttributes;
        }

        /// <summary>
        /// Copies entry rowNo of `list` into both XmlInnerText and CellValue of each parameter.
        /// ATTRID receives the attribute name, while CATTRID receives its number.
        /// </summary>
        private void fillParameterValues(GenericObject captureObject, int rowNo)
        {
            lstVWItem itm = list[rowNo];
            String str;
            ((Parameter)captureObject.Parameters["COBIS"]).XmlInnerText = str = itm.OBISCode;
            ((Parameter)captureObject.Parameters["COBIS"]).CellValue = str = itm.OBISCode;
            ((Parameter)captureObject.Parameters["CATTRID"]).XmlInnerText = str = itm.xmlAttribValue;
            ((Parameter)captureObject.Parameters["CATTRID"]).CellValue = str = itm.xmlAttribValue;
            ((Parameter)captureObject.Parameters["ATTRID"]).XmlInnerText = str = itm.Attribute;
            ((Parameter)captureObject.Parameters["ATTRID"]).CellValue = str = itm.Attribute;
            ((Parameter)captureObject.Parameters["ICLASS"]).XmlInnerText = str = itm.ICLASS;
            ((Parameter)captureObject.Parameters["ICLASS"]).CellValue = str = itm.ICLASS;
            ((Parameter)captureObject.Parameters["DTYPE"]).XmlInnerText = str = ((DLMSSlaveCaptureObjects)captureObject).getDataType(((Parameter)captureObject.Parameters["ATTRID"]).CellValue, OBISCodes[((Parameter)captureObject.Parameters["COBIS"]).XmlInnerText]);
            ((Parameter)captureObject.Parameters["DTYPE"]).CellValue = str;
        }

        /// <summary>
        /// Throws on a duplicate instead of returning false, so whenever it returns, the result is
        /// true. Elements that are neither CaptureObject nor Sap pass unchecked.
        /// </summary>
        private bool ValidateForm(GenericObject genObj, GenericObject parent)
        {
            if (genObj.ElementType == GlobalData.ElementType.CaptureObject)
            {
                foreach (GenericObject objCaptureObjectsList in station.ChildList)
                {
                    GenericObject objDatasetList = (GenericObject)objCaptureObjectsList;
                    // Only the given parent is searched, and only when it is a direct ICLASS 7
                    // Object child of the station.
                    if (objDatasetList.ElementType == GlobalData.ElementType.Object && ((Parameter)objDatasetList.Parameters["ICLASS"]).XmlInnerText == "7" && objDatasetList == parent)
                    {
                        foreach (GenericObject captureObj in objDatasetList.ChildList)
                        {
                            GenericObject captureObjchild = (GenericObject)captureObj;
                            Parameter COBIS = (Parameter)genObj.Parameters["COBIS"];
                            Parameter CATTR = (Parameter)genObj.Parameters["CATTRID"];
                            Parameter ICLASS = (Parameter)genObj.Parameters["ICLASS"];
                            Parameter COBISChild = (Parameter)captureObjchild.Parameters["COBIS"];
                            Parameter CATTRChild = (Parameter)captureObjchild.Parameters["CATTRID"];
                            Parameter ICLASSChild = (Parameter)captureObjchild.Parameters["ICLASS"];

                            // A duplicate is the same OBIS code with the same attribute number;
                            // ICLASS is read but not compared. Queuing attribute 2 of an OBIS code
                            // already captured with attribute 2 under this parent throws here.
                            if ((COBIS.XmlInnerText == COBISChild.XmlInnerText) && (CATTR.XmlInnerText == CATTRChild.XmlInnerText))
                            {
                                throw new Exception(Resource.thiscaptureobjectisalreadyadded);
                            }
                        }
                    }
                }
            }
            else if (genObj.ElementType == GlobalData.ElementType.Sap)
            {
                foreach (GenericObject objCaptureObjectsList in station.ChildList)
                {
                    GenericObject objDatasetList = (GenericObject)objCaptureObjectsList;
                    // SAP entries are checked against the children of every ICLASS 17 object in
                    // the station, not just one parent.
                    if (objDatasetList.ElementType == GlobalData.ElementType.Object && ((Parameter)objDatasetList.Parameters["ICLASS"]).XmlInnerText == "17")
                    {
                        foreach (GenericObject captureObj in objDatasetList.ChildList)
                        {
                            GenericObject captureObjchild = (GenericObject)captureObj;
                            Parameter SAP = (Parameter)genObj.Parameters["SAP_N"];
                            Parameter LDNAME = (Parameter)genObj.Parameters["LDNAME"];
                            Parameter ICLASS = (Parameter)genObj.Parameters["ICLASS"];
                            Parameter SAPChild = (Parameter)captureObjchild.Parameters["SAP_N"];
                            Parameter LDNAMEChild = (Parameter)captureObjchild.Parameters["LDNAME"];
                            Parameter ICLASSChild = (Parameter)captureObjchild.Parameters["ICLASS"];

                            // A SAP entry counts as a duplicate when both SAP_N and LDNAME match.
                            if ((SAP.XmlInnerText == SAPChild.XmlInnerText) && (LDNAME.XmlInnerText == LDNAMEChild.XmlInnerText))
                            {
                                throw new Exception(Resource.thissapobjectisalreadyadded);
                            }
                        }
                    }
                }
            }
            return true;
        }

        private void cmbOBISCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means an empty combo text also leaves the attribute list empty.
                lstVwAttributes.Items.Clear();
                if (cmbOBISCode.Text != string.Empty)
                {
                    DisplayAtributes();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Queues one row per selected attribute for the current OBIS code and class, then reports
        /// all rows that were already queued in one message.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selItems = lstVwAttributes.SelectedItems;
            string atttributes = Resource.theattributesarealreadyadded + "\n";
            bool flag = false;
            if (selItems.Count > 0)
            {
                foreach (ListViewItem item in selItems)
                {
                    string atrribValue = string.Empty;
                    // Finds the attribute number by name in the current class's table; if the name
                    // is not found, atrribValue stays empty.
                    foreach (KeyValuePair<string, string> kvp in getAttributes(txtBxIClass.Text))
                    {
                        if (item.Text == kvp.Key)
                        {
                            atrribValue = kvp.Value;
                            break;
                        }
                    }

                    lstVWItem lst = new lstVWItem(cmbOBISCode.Text, item.Text, txtBxIClass.Text, atrribValue);
                    // Because equality covers all four fields, the same attribute under a
                    // different OBIS code is still added.
                    if (!list.Contains(lst))
                    {
                        ListViewItem lstVW = new ListViewItem();
                        lstVW.Text = cmbOBISCode.Text;
                        ListViewItem.ListViewSubItem subLstVW = new ListViewItem.ListViewSubItem();
                        subLstVW.Text = txtBxIClass.Text;
                        lstVW.SubItems.Add(subLstVW);
                        subLstVW = new ListViewItem.ListViewSubItem();
                        subLstVW.Text = lst.Attribute;
                        lstVW.SubItems.Add(subLstVW);
                        subLstVW = new ListViewItem.ListViewSubItem();
                        subLstVW.Text = lst.xmlAttribValue;
                        lstVW.SubItems.Add(subLstVW);
                        // The ListView row and the `list` entry are appended together so their
                        // indexes stay aligned.
                        lstVwCaptureObjects.Items.Add(lstVW);
                        list.Add(lst);
                    }
                    else
                    {
                        atttributes = atttributes + "\n-" + item.Text;
                        flag = true;
                    }
                }
                if (flag)
                {
                    MessageBox.Show(atttributes, Resource.attributealreadyadded, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// The menu appears only for a right-click over an item, but Remove acts on the current
        /// selection, not on the clicked item alone.
        /// </summary>
        private void lstVwFCDATags_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem item = lstVwCaptureObjects.GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                if (item != null)
                {
                    ContextMenuStrip objContextMenuStrip = new ContextMenuStrip();
                    objContextMenuStrip.Items.Add("&Remove", null, Remove_Clicked);
                    objContextMenuStrip.Show(lstVwCaptureObjects, e.Location);
                }
            }
        }

        private void Remove_Clicked(object sender, System.EventArgs e)
        {
            try
            {

                ListViewItem item;
                ListView.SelectedListViewItemCollection selItems = lstVwCaptureObjects.SelectedItems;
                if (selItems.Count > 0)
                {
                    // Walking from the end keeps selItems[i] pointing at the intended row while
                    // later rows are removed. Reading item.Index before removing the row from the
                    // ListView gives the matching position in `list`.
                    for (int i = selItems.Count - 1; i >= 0; i--)
                    {
                        item = selItems[i];
                        int localIndex = item.Index;
                        list.RemoveAt(localIndex);
                        lstVwCaptureObjects.Items.Remove(selItems[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Creates, fills, validates and saves one element per queued row, in row order. If
        /// ValidateForm throws on a row, rows before it have already been saved and passed to the
        /// tab. DialogResult is then left unset, so the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstVwCaptureObjects.Items.Count; i++)
                {
                    captureObject = protocolConfigCtrlr.CreateElement(parentObjct, GlobalData.ElementType.CaptureObject);
                    fillParameterValues(captureObject, i);
                    if (ValidateForm(captureObject, parentObjct))
                    {
                        protocolConfigCtrlr.SaveElement(parentObjct, captureObject, false);
                        fclsobjctTab.AddCaptureSAPObject(captureObject);
                    }
                }
                // Setting DialogResult on a modal form closes it with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
