/*
 * Lets the user group physical LAN interfaces into bond, HSR and PRP redundancy groups and edit
 * each group's IP, subnet and gateway. The constructor takes a copy of every existing group's
 * parameters and fills two grids. The left grid lists the LAN interfaces, and the right grid lists
 * the groups. Right-click menus create or delete group objects through the DeviceController. Those
 * handlers share the selRowIndexList selection order, the redundantInterfaces membership list and
 * the per-type name counters. Cell edits are validated and written straight into the group
 * objects. On close the form validates the groups and, unless OK was pressed, offers to roll the
 * groups back to the copy taken at open.
 */
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    public partial class fclsTeaming : Form
    {
        /// <summary>
        /// Name prefix for teaming groups (new names are "bond" plus a counter); handlers also
        /// detect a group's type by testing whether its name contains this text, and this test runs
        /// before the PRP and HSR tests.
        /// </summary>
        private const string BOND = "bond";
        /// <summary>
        /// Watches the editing control of dgvRedundantInterfaces; its IsDirty and Applied calls
        /// gate and acknowledge writes in the CellValueChanged and RowLeave handlers.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        /// <summary>
        /// Name prefix for HSR groups; it is also matched by substring to tell an HSR row from the
        /// others.
        /// </summary>
        private const string HSR = "hsr";
        /// <summary>
        /// Name prefix for PRP groups; it is tested before HSR when a row's type is worked out from
        /// its name.
        /// </summary>
        private const string PRP = "prp";
        /// <summary>
        /// Parent settings object whose ChildList holds both the LanInterface children and the
        /// Teaming, HSR and PRP group children that this form reads, adds and removes.
        /// </summary>
        private GenericObject lanSettObj;
        /// <summary>
        /// LAN interfaces already used as members of some group; adding a group refuses any
        /// selected interface found here, and removing a group takes its members out again.
        /// </summary>
        List<LanInterface> redundantInterfaces;
        /// <summary>
        /// Copy of each teaming group as it stood at open, keyed by group name, each value a
        /// Hashtable of copied Parameter objects keyed by Parameter.Key; FormClosing compares
        /// against it and restores from it.
        /// </summary>
        Dictionary<string, Hashtable> bondingInformation = new Dictionary<string, Hashtable>();
        /// <summary>
        /// Open-time copy of each HSR group, in the same name to parameter-table form as
        /// bondingInformation.
        /// </summary>
        Dictionary<string, Hashtable> hsrInformation = new Dictionary<string, Hashtable>();
        /// <summary>
        /// Open-time copy of each PRP group, in the same name to parameter-table form as
        /// bondingInformation.
        /// </summary>
        Dictionary<string, Hashtable> prpInformation = new Dictionary<string, Hashtable>();

        /// <summary>
        /// Row indexes of dgvInterfaces in the order they were selected, kept by
        /// dgvInterfaces_RowStateChanged with any row whose name contains "eth0" moved to the
        /// front; the Add menu handlers read member order from this list, not from SelectedRows.
        /// </summary>
        List<int> selRowIndexList = null;
        /// <summary>
        /// Numeric suffixes for the next new group name of each type; displayInterfaces sets each
        /// to the number of groups found, Add handlers increment after creating, and menuRemove can
        /// lower them.
        /// </summary>
        int bondCount, hsrCount, prpCount;
        /// <summary>
        /// Controller used to create and delete the group elements on the device model.
        /// </summary>
        DeviceController devCntrlr;
        /// <summary>
        /// Set by the selection handler when an "eth0" row is picked and cleared at the start of
        /// every selection event and by the PRP path.
        /// </summary>
        private bool isEth0Selected = false;

        /// <summary>
        /// Builds the form for one LAN-settings object; displayInterfaces runs here, so the
        /// open-time snapshots exist before the user can make any change.
        /// </summary>
        public fclsTeaming(GenericObject lanSetObj, DeviceController devcntlr)
        {
            // Must run first: every later line touches designer-created controls.
            InitializeComponent();
            // Each time a cell editor opens in the groups grid, its control is handed to cellEdit,
            // which the edit handlers then ask whether the value is dirty.
            dgvRedundantInterfaces.EditingControlShowing += (s, e) => cellEdit.Watch(e.Control);
            lanSettObj = lanSetObj;
            devCntrlr = devcntlr;
            redundantInterfaces = new List<LanInterface>();
            selRowIndexList = new List<int>();
            // Fills both grids and takes the snapshots; selRowIndexList and redundantInterfaces
            // are created before this call because the loading code and the selection handler use
            // them.
            displayInterfaces();
            // For the SYNC261 converter type only teaming can be created, so the HSR and PRP
            // entries are hidden.
            if (devcntlr.ConverterObj.converterType == ConverterList.SYNC261)
            {
                menuAddHSR.Visible = false;
                menuAddPRP.Visible = false;
            }
            // When the configuration is not editable, every add and remove menu entry is hidden,
            // leaving the grids view-only through the menus.
            if (!ApplicationData.isConfEditable)
            {
                menuAddHSR.Visible = false; 
                menuAddPRP.Visible = false;
                menuAddTeaming.Visible = false;
                menuRemove.Visible = false;
            }
        }

        /// <summary>
        /// Loads the form's view in two passes: it first sorts lanSettObj's children into LAN
        /// interfaces and the three group types while copying each group's parameters, then it adds
        /// grid rows. Each group's member interfaces are greyed and recorded in
        /// redundantInterfaces.
        /// </summary>
        private void displayInterfaces()
        {
            List<LanInterface> lanInterfaceList = new List<LanInterface>();
            List<TeamingInterface> TeamingInterfaceList = new List<TeamingInterface>();
            List<HSRInterface> hsrInterfaceList = new List<HSRInterface>();
            List<PRPInterface> prpInterfaceList = new List<PRPInterface>();
            // Counters restart here so that each becomes the number of groups of its type found
            // below; for example, with bond0 and bond1 present bondCount ends at 2 and the next
            // teaming group is named "bond2".
            bondCount = 0; hsrCount = 0; prpCount = 0;
            string ifc_Name = string.Empty, ipaddress = string.Empty, netmask = string.Empty, gateway = string.Empty, slaveIfcs = string.Empty;
            string status = string.Empty, defLan = string.Empty;
            int rowIndex = 0;

            // An element type matched by none of the branches below is skipped; no row and no
            // snapshot entry is made for it.
            foreach (GenericObject go in lanSettObj.ChildList)
            {
                if (go.ElementType == ElementType.LanIterface)
                {
                    // An interface named "eth5" is never listed, so it can't be selected into a
                    // group from this form.
                    if (go.Name != "eth5")
                        lanInterfaceList.Add((LanInterface)go);
                }
                // This if/else chain is separate from the LAN test above, so each child lands in
                // at most one group list.
                if (go.ElementType == ElementType.Teaming)
                {
                    TeamingInterfaceList.Add((TeamingInterface)go);
                    Hashtable temp = new Hashtable();
                    foreach (Parameter param in ((TeamingInterface)go).Parameters.Values)
                    {
                        // Each parameter is copied with the Parameter copy constructor, so later
                        // edits to the live object are not meant to show up in the snapshot.
                        Parameter newParam = new Parameter(param);
                        temp.Add(newParam.Key, newParam);
                    }
                    // Dictionary.Add throws on a second group with the same name, and
                    // Hashtable.Add throws on a repeated parameter key; neither is caught here, so
                    // the exception leaves the constructor.
                    bondingInformation.Add(((TeamingInterface)go).Name, temp);
                    bondCount++;
                }
                else
                    if (go.ElementType == ElementType.HSRInterface)
                {
                    hsrInterfaceList.Add((HSRInterface)go);
                    Hashtable temp = new Hashtable();
                    foreach (Parameter param in ((HSRInterface)go).Parameters.Values)
                    {
                        Parameter newParam = new Parameter(param);
                        temp.Add(newParam.Key, newParam);
                    }
                    hsrInformation.Add(((HSRInterface)go).Name, temp);
                    hsrCount++;
                }
                else
                    if (go.ElementType == ElementType.PRPInterface)
                {
                    prpInterfaceList.Add((PRPInterface)go);
                    Hashtable temp = new Hashtable();
                    foreach (Parameter param in ((PRPInterface)go).Parameters.Values)
                    {
                        Parameter newParam = new Parameter(param);
                        temp.Add(newParam.Key, newParam);
                    }
                    prpInformation.Add(((PRPInterface)go).Name, temp);
                    prpCount++;
                }
            }


            // LAN rows are added before any group is processed, because the group loops below
            // search these rows to grey their members.
            foreach (LanInterface lanIfc in lanInterfaceList)
            {
                ifc_Name = ((Parameter)lanIfc.Parameters["Name"]).CellValue;
                ipaddress = ((Parameter)lanIfc.Parameters["Ip"]).CellValue;
                netmask = ((Parameter)lanIfc.Parameters["Subnet"]).CellValue;
                gateway = ((Parameter)lanIfc.Parameters["Gateway"]).CellValue;
                status = ((Parameter)lanIfc.Parameters["Status"]).CellValue;
                // Default is shown from its XmlInnerText, while the other columns use CellValue.
                defLan = ((Parameter)lanIfc.Parameters["Default"]).XmlInnerText;

                // Each row's Tag keeps the LanInterface object; the menu handlers and the
                // membership checks read the object back from the Tag rather than from the cell
                // text.
                rowIndex = dgvInterfaces.Rows.Add();
                dgvInterfaces.Rows[rowIndex].Tag = lanIfc;
                dgvInterfaces.Rows[rowIndex].Cells[colInterface.Name].Value = ifc_Name;
                dgvInterfaces.Rows[rowIndex].Cells[colIP.Name].Value = ipaddress;
                dgvInterfaces.Rows[rowIndex].Cells[colSubnet.Name].Value = netmask;
                dgvInterfaces.Rows[rowIndex].Cells[colGateway.Name].Value = gateway;
                dgvInterfaces.Rows[rowIndex].Cells[colStatus.Name].Value = status;
                dgvInterfaces.Rows[rowIndex].Cells[colDefault.Name].Value = defLan;
            }

            foreach (TeamingInterface bondIfc in TeamingInterfaceList)
            {
                ifc_Name = ((Parameter)bondIfc.Parameters["Name"]).CellValue;
                ipaddress = ((Parameter)bondIfc.Parameters["Ip"]).CellValue;
                netmask = ((Parameter)bondIfc.Parameters["Subnet"]).CellValue;
                gateway = ((Parameter)bondIfc.Parameters["Gateway"]).CellValue;
                slaveIfcs = ((Parameter)bondIfc.Parameters["SlaveInterfaces"]).CellValue;

                // Cells[0] is the interface-name column; a row is treated as a member when its
                // name occurs as a substring of the comma-separated SlaveInterfaces text, e.g.
                // "eth1,eth2" matches rows eth1 and eth2.
                for (int j = 0; j < dgvInterfaces.Rows.Count; j++)
                {
                    if (slaveIfcs.Contains(dgvInterfaces.Rows[j].Cells[0].Value.ToString()))
                    {
                        dgvInterfaces.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
                        redundantInterfaces.Add((LanInterface)dgvInterfaces.Rows[j].Tag);
                    }
                }

                // Group rows also carry their object in Tag, which the edit, click and remove
                // handlers cast back by type; columns are 0 name, 1 IP, 2 subnet, 3 gateway, 4
                // members.
                rowIndex = dgvRedundantInterfaces.Rows.Add();
                dgvRedundantInterfaces.Rows[rowIndex].Tag = bondIfc;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = ifc_Name;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = ipaddress;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = netmask;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = gateway;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveIfcs;
            }
            foreach (HSRInterface hsrIfc in hsrInterfaceList)
            {
                ifc_Name = ((Parameter)hsrIfc.Parameters["Name"]).CellValue;
                ipaddress = ((Parameter)hsrIfc.Parameters["Ip"]).CellValue;
                netmask = ((Parameter)hsrIfc.Parameters["Subnet"]).CellValue;
                gateway = ((Parameter)hsrIfc.Parameters["Gateway"]).CellValue;
                slaveIfcs = ((Parameter)hsrIfc.Parameters["SlaveInterfaces"]).CellValue;

                for (int j = 0; j < dgvInterfaces.Rows.Count; j++)
                {
                    if (slaveIfcs.Contains(dgvInterfaces.Rows[j].Cells[0].Value.ToString()))
                    {
                        dgvInterfaces.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
                        redundantInterfaces.Add((LanInterface)dgvInterfaces.Rows[j].Tag);
                    }
                }

                rowIndex = dgvRedundantInterfaces.Rows.Add();
                dgvRedundantInterfaces.Rows[rowIndex].Tag = hsrIfc;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = ifc_Name;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = ipaddress;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = netmask;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = gateway;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveIfcs;
            }
            foreach (PRPInterface prpIfc in prpInterfaceList)
            {
                ifc_Name = ((Parameter)prpIfc.Parameters["Name"]).CellValue;
                ipaddress = ((Parameter)prpIfc.Parameters["Ip"]).CellValue;
                netmask = ((Parameter)prpIfc.Parameters["Subnet"]).CellValue;
                gateway = ((Parameter)prpIfc.Parameters["Gateway"]).CellValue;
                slaveIfcs = ((Parameter)prpIfc.Parameters["SlaveInterfaces"]).CellValue;

                for (int j = 0; j < dgvInterfaces.Rows.Count; j++)
                {
                    if (slaveIfcs.Contains(dgvInterfaces.Rows[j].Cells[0].Value.ToString()))
                    {
                        dgvInterfaces.Rows[j].DefaultCellStyle.BackColor = Color.LightGray;
                        redundantInterfaces.Add((LanInterface)dgvInterfaces.Rows[j].Tag);
                    }
                }

                rowIndex = dgvRedundantInterfaces.Rows.Add();
                dgvRedundantInterfaces.Rows[rowIndex].Tag = prpIfc;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = ifc_Name;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = ipaddress;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = netmask;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = gateway;
                dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveIfcs;
            }
        }

        /// <summary>
        /// Closes the form with OK only when every group validates. Setting DialogResult on a modal
        /// form closes it, and FormClosing then sees OK and skips the roll-back.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception inside validateFrm, such as IPAddress.Parse rejecting a cell, is
                // swallowed below, so the form simply stays open with no message.
                if (validateFrm())
                    DialogResult = DialogResult.OK;
                else
                    return;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Checks every group row in grid order and stops at the first failure, after showing a
        /// message for it. The checks run in order: IP not zero, subnet not zero, gateway not zero,
        /// subnet bits contiguous, then gateway inside the IP's network. An empty grid passes.
        /// </summary>
        private bool validateFrm()
        {
            if (dgvRedundantInterfaces.Rows.Count > 0)
            {
                for (int i = 0; i < dgvRedundantInterfaces.Rows.Count; i++)
                {
                    // EditedFormattedValue picks up text still being typed in an open cell editor,
                    // not only committed values.
                    string interfaceName = dgvRedundantInterfaces.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    // IPAddress.Parse throws FormatException on text that isn't an address;
                    // callers either swallow that (OK button) or treat it as invalid
                    // (FormClosing).
                    System.Net.IPAddress IP = System.Net.IPAddress.Parse(dgvRedundantInterfaces.Rows[i].Cells[1].EditedFormattedValue.ToString());
                    System.Net.IPAddress Subnet = System.Net.IPAddress.Parse(dgvRedundantInterfaces.Rows[i].Cells[2].EditedFormattedValue.ToString());
                    System.Net.IPAddress Gateway = System.Net.IPAddress.Parse(dgvRedundantInterfaces.Rows[i].Cells[3].EditedFormattedValue.ToString());

                    if (GeneralValidation.isIPAddressZero(dgvRedundantInterfaces.Rows[i].Cells[1].EditedFormattedValue.ToString()))
                    {
                        MessageBox.Show(Resource.enteravalidipaddressfor + " " + interfaceName, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (GeneralValidation.isIPAddressZero(dgvRedundantInterfaces.Rows[i].Cells[2].Value.ToString()))
                    {
                        MessageBox.Show(Resource.enteravalidsubnetaddressfor + " " + interfaceName, Resource.subnetmask, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (GeneralValidation.isIPAddressZero(dgvRedundantInterfaces.Rows[i].Cells[3].Value.ToString()))
                    {
                        MessageBox.Show(Resource.enteravalidgatewayaddressfor + " " + interfaceName, Resource.gatewayip, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else
                        if (!validateSubnet(dgvRedundantInterfaces.Rows[i].Cells[2].Value.ToString()))
                    {
                        // Reached when validateSubnet finds a 0 bit above a 1 bit, e.g.
                        // 255.0.255.0.
                        MessageBox.Show(Resource.errorin + " " + interfaceName + ". " + Resource.invalidsubnetmask, interfaceName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else
                        if (!validateDefGateway(interfaceName, IP, Subnet, Gateway))
                    {
                        // validateDefGateway shows its own message, so none is shown here.
                        return false;
                    }
                }
            }
            // Also reached when there are no group rows at all.
            return true;
        }

        /// <summary>
        /// Writes a committed cell edit in the groups grid into the matching group object. The
        /// object comes from the Tag of the current row, cast by the type found in the row's name.
        /// The parameter comes from the column index. The new value is converted with GetXmlValue
        /// and checked by dgvParamFns.ValidateParam; only if it passes is it applied with
        /// ModifyParameter.
        /// </summary>
        private void dgvRedundantInterfaces_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Nothing is written unless cellEdit reports the grid's edit as dirty, so value
                // changes made by code, such as the rows filled in displayInterfaces, are not
                // pushed back into the objects.
                if (cellEdit.IsDirty(dgvRedundantInterfaces))
                {
                    Parameter tempParameter = null;
                    GenericObject hsrIfc = null;

                    // The type test uses the edited row's name, but the object itself comes from
                    // CurrentCell's row below.
                    string value = dgvRedundantInterfaces.Rows[e.RowIndex].Cells[0].Value.ToString();
                    if (value.Contains(BOND))
                    {
                        // The cast must match the Tag's real type, so the name prefix and the
                        // object type have to agree.
                        hsrIfc = (TeamingInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;

                    }
                    else if (value.Contains(PRP))
                    {
                        hsrIfc = (PRPInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;
                    }
                    else if (value.Contains(HSR))
                    {
                        hsrIfc = (HSRInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;
                    }

                    // Column 0 (name) is read-only in the designer, so edits land in columns 1 to
                    // 3; column 4 is read-only too.
                    if (e.ColumnIndex == 1)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Ip"];
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Subnet"];
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Gateway"];
                    }
                    else if (e.ColumnIndex == 4)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["SlaveInterfaces"];
                    }


                    string oldValue = tempParameter.CellValue;
                    // The edited text is converted to the parameter's stored form before
                    // validation and writing.
                    string newValue = tempParameter.GetXmlValue(Convert.ToString(dgvRedundantInterfaces.CurrentCell.EditedFormattedValue));

                    // On rejection, CancelEdit puts the cell back to its previous value and the
                    // object is left unchanged.
                    if (!dgvParamFns.ValidateParam(hsrIfc.Elementkey, tempParameter, newValue))
                    {
                        dgvRedundantInterfaces.CancelEdit();
                        return;
                    }
                    // Tells cellEdit the pending value has been consumed, so the other handler
                    // doesn't apply it a second time.
                    cellEdit.Applied();
                    List<Parameter> paraList = new List<Parameter>();
                    // The list of affected parameters returned through paraList is not used here.
                    hsrIfc.ModifyParameter(tempParameter, newValue, out paraList, UpdateType.MODIFY);

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same write path as dgvRedundantInterfaces_CellValueChanged, run when the user leaves a
        /// row while an edit is still dirty. Edits not yet committed when the row changes reach the
        /// object here. If both handlers fire, cellEdit.Applied in the first leaves the edit no
        /// longer dirty for the second.
        /// </summary>
        private void dgvRedundantInterfaces_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only acts on an edit that CellValueChanged has not already applied.
                if (cellEdit.IsDirty(dgvRedundantInterfaces))
                {
                    Parameter tempParameter = null;
                    GenericObject hsrIfc = null;

                    // e.RowIndex is the row being left; the object is taken from CurrentCell's
                    // row.
                    string value = dgvRedundantInterfaces.Rows[e.RowIndex].Cells[0].Value.ToString();
                    if (value.Contains(BOND))
                    {
                        hsrIfc = (TeamingInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;

                    }
                    else if (value.Contains(PRP))
                    {
                        hsrIfc = (PRPInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;
                    }
                    else if (value.Contains(HSR))
                    {
                        hsrIfc = (HSRInterface)dgvRedundantInterfaces.Rows[dgvRedundantInterfaces.CurrentCell.RowIndex].Tag;
                    }

                    // The column comes from the event, so the parameter chosen is that of the cell
                    // being left.
                    if (e.ColumnIndex == 1)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Ip"];
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Subnet"];
                    }
                    else if (e.ColumnIndex == 3)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["Gateway"];
                    }
                    else if (e.ColumnIndex == 4)
                    {
                        tempParameter = (Parameter)hsrIfc.Parameters["SlaveInterfaces"];
                    }


                    string oldValue = tempParameter.CellValue;
                    string newValue = tempParameter.GetXmlValue(Convert.ToString(dgvRedundantInterfaces.CurrentCell.EditedFormattedValue));

                    // An invalid value is discarded with CancelEdit rather than kept in the grid.
                    if (!dgvParamFns.ValidateParam(hsrIfc.Elementkey, tempParameter, newValue))
                    {
                        dgvRedundantInterfaces.CancelEdit();
                        return;
                    }
                    cellEdit.Applied();
                    List<Parameter> paraList = new List<Parameter>();
                    // Writes the validated value into the live object; FormClosing may later roll
                    // it back to the snapshot.
                    hsrIfc.ModifyParameter(tempParameter, newValue, out paraList, UpdateType.MODIFY);

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Clicking a group row highlights its member interfaces in the left grid. Changing those
        /// selections raises dgvInterfaces_RowStateChanged, so selRowIndexList is rebuilt to the
        /// members, and a following Add menu would use them.
        /// </summary>
        private void dgvRedundantInterfaces_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvRedundantInterfaces.CurrentCell != null)
            {
                // Whole-row selection keeps the clicked group as the row menuRemove acts on.
                dgvRedundantInterfaces.CurrentRow.Selected = true;
                // Column 4 holds the comma-separated member names.
                string SlaveInterfaces = dgvRedundantInterfaces.CurrentRow.Cells[4].Value.ToString();

                // All interface rows are cleared first so that only this group's members stay
                // selected.
                for (int i = 0; i < dgvInterfaces.Rows.Count; i++)
                {
                    dgvInterfaces.Rows[i].Selected = false;
                }
                for (int i = 0; i < dgvInterfaces.Rows.Count; i++)
                {
                    // Same substring membership test as in displayInterfaces.
                    if (SlaveInterfaces.Contains(dgvInterfaces.Rows[i].Cells[0].Value.ToString()))
                    {
                        dgvInterfaces.Rows[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Guards every way of closing the form. If validation fails or throws, the close is
        /// cancelled, so the dialog can't be dismissed while any group row is invalid. When the
        /// form closes without OK after a valid check, changes are detected against the snapshots,
        /// and the user may choose to undo them.
        /// </summary>
        private void fclsTeaming_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool isValid;
            try
            {
                // A parse failure in validateFrm counts as invalid and blocks the close without a
                // message.
                isValid = validateFrm();
            }
            catch (Exception) { isValid = false; }
            if (isValid)
            {
                // Closing without OK compares the live objects with the snapshots taken at open.
                // If they differ, the user is asked, and on No the objects are put back to the
                // snapshot.
                if (DialogResult != DialogResult.OK)
                {
                    // Live group objects are counted first; a different total from the snapshots,
                    // e.g. 3 groups at open and 4 now, marks the set as changed without comparing
                    // values.
                    bool changed = false;
                    int interfaceCount = 0;
                    foreach (GenericObject go in lanSettObj.ChildList)
                    {
                        if (go.ElementType == ElementType.Teaming
                            || go.ElementType == ElementType.HSRInterface
                            || go.ElementType == ElementType.PRPInterface)
                        {
                            interfaceCount++;
                        }
                    }
                    // Only the totals are compared, not per-type counts.
                    if (interfaceCount != bondingInformation.Count + hsrInformation.Count + prpInformation.Count) changed = true;
                    if (!changed)
                    {
                        foreach (KeyValuePair<string, Hashtable> item in bondingInformation)
                        {
                            KeyValuePair<string, Hashtable> keyValPair = item;
                            if (!changed)
                            {
                                // Each snapshot group is matched to a live child by name; a
                                // snapshot name with no live child adds no difference in this
                                // loop.
                                for (int i = 0; i < lanSettObj.ChildList.Count; i++)
                                {
                                    GenericObject obj = lanSettObj.ChildList[i];
                                    if (obj.Name == keyValPair.Key.ToString())
                                    {
                                        if (!changed)
                                        {
                                            // Each copied parameter is compared with the live
                                            // parameter of the same Key by XmlInnerText; the first
                                            // difference sets changed.
                                            foreach (Parameter bondParam in keyValPair.Value.Values)
                                            {
                                                if (!changed)
                                                {
                                                    Parameter tempParam = bondParam;
                                                    foreach (Parameter param in ((GenericObject)obj).Parameters.Values)
                                                    {
                                                        Parameter existingParam = param;
                                                        if (existingParam.Key == tempParam.Key)
                                                        {
                                                            if (tempParam.XmlInnerText != existingParam.XmlInnerText)
                                                            {
                                                                changed = true;
                                                                // This break leaves only the innermost loop; the
                                                                // enclosing loops then stop through their !changed
                                                                // checks and else-breaks.
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                    break;
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }
                            else
                                break;
                        }


                        // The HSR snapshots are compared in the same way as the teaming ones.
                        foreach (KeyValuePair<string, Hashtable> item in hsrInformation)
                        {
                            KeyValuePair<string, Hashtable> keyValPair = item;
                            if (!changed)
                            {
                                for (int i = 0; i < lanSettObj.ChildList.Count; i++)
                                {
                                    GenericObject obj = lanSettObj.ChildList[i];
                                    if (obj.Name == keyValPair.Key.ToString())
                                    {
                                        if (!changed)
                                        {
                                            foreach (Parameter hsrParam in keyValPair.Value.Values)
                                            {
                                                if (!changed)
                                                {
                                                    Parameter tempParam = hsrParam;
                                                    foreach (Parameter param in ((GenericObject)obj).Parameters.Values)
                                                    {
                                                        Parameter existingParam = param;
                                                        if (existingParam.Key == tempParam.Key)
                                                        {
                                                            if (tempParam.XmlInnerText != existingParam.XmlInnerText)
                                                            {
                                                                changed = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                    break;
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }
                            else
                                break;
                        }

                        // The PRP snapshots are compared in the same way as the teaming ones.
                        foreach (KeyValuePair<string, Hashtable> item in prpInformation)
                        {
                            KeyValuePair<string, Hashtable> keyValPair = item;
                            if (!changed)
                            {
                                for (int i = 0; i < lanSettObj.ChildList.Count; i++)
                                {
                                    GenericObject obj = lanSettObj.ChildList[i];
                                    if (obj.Name == keyValPair.Key.ToString())
                                    {
                                        if (!changed)
                                        {
                                            foreach (Parameter prpParam in keyValPair.Value.Values)
                                            {
                                                if (!changed)
                                                {
                                                    Parameter tempParam = prpParam;
                                                    foreach (Parameter param in ((GenericObject)obj).Parameters.Values)
                                                    {
                                                        Parameter existingParam = param;
                                                        if (existingParam.Key == tempParam.Key)
                                                        {
                                                            if (tempParam.XmlInnerText != existingParam.XmlInnerText)
                                                            {
                                                                changed = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                    break;
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }
                            else
                                break;
                        }

                    }                    



                    // Yes, or no detected change, leaves the objects as edited; only No rolls
                    // back.
                    if (changed)
                    {
                        // Answering No undoes the session in three steps: drop groups that didn't
                        // exist at open, recreate snapshot groups that were removed, then write
                        // back every copied value.
                        if (MessageBox.Show(Resource.doyouwanttosavechanges, Resource.save, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            // Walks backwards so removing a child doesn't shift the indexes still
                            // to be visited; e.g. with [eth0, bond0, bond1] and bond1 new, bond1
                            // is removed at index 2 and index 1 is still bond0.
                            for (int i = lanSettObj.ChildList.Count - 1; i >= 0; i--)
                            {
                                GenericObject obj = lanSettObj.ChildList[i];
                                if (obj.ElementType == ElementType.Teaming)
                                {
                                    if (!bondingInformation.ContainsKey(obj.Name))
                                    {
                                        // Removed from the parent list and from the controller,
                                        // the same pair of steps menuRemove uses.
                                        lanSettObj.ChildList.Remove(obj);
                                        devCntrlr.DeleteElement(obj.Elementkey);
                                    }
                                }
                                else
                                    if (obj.ElementType == ElementType.HSRInterface)
                                {
                                    if (!hsrInformation.ContainsKey(obj.Name))
                                    {
                                        lanSettObj.ChildList.Remove(obj);
                                        devCntrlr.DeleteElement(obj.Elementkey);
                                    }

                                }
                                else
                                    if (obj.ElementType == ElementType.PRPInterface)
                                {
                                    if (!prpInformation.ContainsKey(obj.Name))
                                    {
                                        lanSettObj.ChildList.Remove(obj);
                                        devCntrlr.DeleteElement(obj.Elementkey);
                                    }

                                }
                            }
                            // Groups in the snapshot that were removed in this session are
                            // created again under their names.
                            foreach (string name in bondingInformation.Keys)
                                if (!lanSettObj.ChildList.Exists(c => c.ElementType == ElementType.Teaming && c.Name == name))
                                    devCntrlr.CreatebondInterface(lanSettObj, name);
                            // HSR groups that were removed are recreated in the same way as
                            // teaming groups.
                            foreach (string name in hsrInformation.Keys)
                                if (!lanSettObj.ChildList.Exists(c => c.ElementType == ElementType.HSRInterface && c.Name == name))
                                    devCntrlr.createHSRInterface(lanSettObj, name);
                            // PRP groups that were removed are recreated in the same way as
                            // teaming groups.
                            foreach (string name in prpInformation.Keys)
                                if (!lanSettObj.ChildList.Exists(c => c.ElementType == ElementType.PRPInterface && c.Name == name))
                                    devCntrlr.createPRPInterface(lanSettObj, name);
                            // Receives ModifyParameter's out list; the content isn't used.
                            List<Parameter> paramList = new List<Parameter>();
                            // Every group that existed at open gets each snapshot value written
                            // back through ModifyParameter.
                            for (int i = lanSettObj.ChildList.Count - 1; i >= 0; i--)
                            {
                                GenericObject obj = lanSettObj.ChildList[i];
                                if (obj.ElementType == ElementType.Teaming && bondingInformation.ContainsKey(obj.Name))
                                {
                                    foreach (Parameter bondParam in bondingInformation[obj.Name].Values)
                                    {
                                        // Looks up the live parameter by the snapshot's Key and
                                        // writes back the snapshot's XmlInnerText with
                                        // UpdateType.MODIFY.
                                        obj.ModifyParameter((Parameter)obj.Parameters[bondParam.Key], bondParam.XmlInnerText, out paramList, UpdateType.MODIFY);
                                    }
                                }
                                else
                                    if (obj.ElementType == ElementType.HSRInterface && hsrInformation.ContainsKey(obj.Name))
                                {
                                    foreach (Parameter hsrParam in hsrInformation[obj.Name].Values)
                                    {
                                        obj.ModifyParameter((Parameter)obj.Parameters[hsrParam.Key], hsrParam.XmlInnerText, out paramList, UpdateType.MODIFY);
                                    }
                                }
                                else
                                    if (obj.ElementType == ElementType.PRPInterface && prpInformation.ContainsKey(obj.Name))
                                {
                                    foreach (Parameter prpParam in prpInformation[obj.Name].Values)
                                    {
                                        obj.ModifyParameter((Parameter)obj.Parameters[prpParam.Key], prpParam.XmlInnerText, out paramList, UpdateType.MODIFY);
                                    }
                                }
                                     

                                
                            }
                        }
                    }
                }
            }
            else
            {
                // Invalid data keeps the form open; the user must correct or remove the failing
                // group before closing.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A right-click anywhere on the interface grid opens the Add menu at the pointer, relative
        /// to the grid; the menu items then use the rows already selected.
        /// </summary>
        private void dgvInterfaces_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Location is in grid coordinates, matching the control passed to Show.
                    contextMenuAdd.Show(dgvInterfaces, e.Location);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A right-click on the groups grid opens the Remove menu; menuRemove acts on that grid's
        /// selected rows.
        /// </summary>
        private void dgvRedundantInterfaces_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Location is in grid coordinates, matching the control passed to Show.
                    contextMenuRemove.Show(dgvRedundantInterfaces, e.Location);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates an HSR group from exactly two selected interfaces. The other counts show a
        /// warning and create nothing. It refuses if either interface already belongs to a group.
        /// It then adds a grid row, creates the object through the controller with the member list,
        /// and marks the members as used.
        /// </summary>
        private void menuAddHSR_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSelectedAlready = false;
                // These count checks are independent ifs; with 0 or 1 rows, one warning shows and
                // the later tests simply don't match.
                if (dgvInterfaces.SelectedRows == null || dgvInterfaces.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.pleaseselecttheinterfacestocreatehsr, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvInterfaces.SelectedRows.Count == 1)
                {
                    MessageBox.Show(Resource.pleaseselectmultipleinterfacestocreatehsr, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvInterfaces.SelectedRows.Count > 2)
                {
                    MessageBox.Show(Resource.pleaseselectanytwointerfaces, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Only exactly two rows reach the creation path.
                if (dgvInterfaces.SelectedRows.Count == 2)
                {
                    string hsrIntename = string.Empty;
                    // Members are taken in selRowIndexList order, so the eth0 row, when selected,
                    // comes first, e.g. "eth0,eth2".
                    foreach (int rowIndex in selRowIndexList)
                    {

                        DataGridViewRow row = dgvInterfaces.Rows[rowIndex];
                        LanInterface hsr = (LanInterface)row.Tag;
                        // Membership is checked by object reference against the Tag objects stored
                        // in redundantInterfaces.
                        if (!redundantInterfaces.Contains(hsr))
                        {
                            hsrIntename = hsrIntename + hsr.Name + ",";
                        }
                        else
                        {
                            isSelectedAlready = true;
                            break;
                        }
                    }

                    // The warning is shown once, at the first member already in use, and no group
                    // is created.
                    if (isSelectedAlready)
                        MessageBox.Show(Resource.theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        // The grid cells show these defaults; the object's own Ip, Subnet and
                        // Gateway come from createHSRInterface and change only through the
                        // cell-edit handlers.
                        int rowIndex = dgvRedundantInterfaces.Rows.Add();
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = HSR + hsrCount;
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = "0.0.0.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = "255.255.255.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = "0.0.0.0";
                        // Removes the trailing comma left by the loop: "eth1,eth2," becomes
                        // "eth1,eth2".
                        hsrIntename = hsrIntename.TrimEnd(',');
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = hsrIntename;
                        // The name uses the current counter, e.g. hsrCount 1 gives "hsr1", and the
                        // counter is advanced only after creation.
                        GenericObject obj = devCntrlr.createHSRInterface(lanSettObj, HSR + hsrCount);
                        Parameter param = (Parameter)obj.Parameters["SlaveInterfaces"];
                        List<Parameter> paraList = new List<Parameter>();
                        // Only SlaveInterfaces is set on the new object; paraList is not used.
                        obj.ModifyParameter(param, hsrIntename, out paraList, UpdateType.MODIFY);
                        // The Tag must hold the created object, because the edit, click and remove
                        // handlers cast it back.
                        dgvRedundantInterfaces.Rows[rowIndex].Tag = obj;
                        hsrCount++;
                        // Members are found by substring match of each row's name in the member
                        // text, greyed and added to redundantInterfaces so that later Add calls
                        // refuse them.
                        for (int rowIndex1 = 0; rowIndex1 < dgvInterfaces.RowCount; rowIndex1++)
                        {
                            DataGridViewRow row = dgvInterfaces.Rows[rowIndex1];
                            LanInterface hsrInterface = (LanInterface)row.Tag;

                            if (hsrIntename.Contains(hsrInterface.Name))
                            {
                                dgvInterfaces.Rows[rowIndex1].DefaultCellStyle.BackColor = Color.LightGray;
                                redundantInterfaces.Add(hsrInterface);
                            }

                        }

                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same flow as menuAddHSR for a PRP group, with one difference in member order: when the
        /// first selected index is 0, the two indexes are swapped, so row 0 becomes the second
        /// member.
        /// </summary>
        private void menuAddPRP_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSelectedAlready = false;
                if (dgvInterfaces.SelectedRows == null || dgvInterfaces.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.pleaseselecttheinterfacestocreateprp, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvInterfaces.SelectedRows.Count == 1)
                {
                    MessageBox.Show(Resource.pleaseselectmultipleinterfacestocreateprp, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvInterfaces.SelectedRows.Count > 2)
                {
                    MessageBox.Show(Resource.pleaseselectanytwointerfaces, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (dgvInterfaces.SelectedRows.Count == 2)
                {
                    string prpIntename = string.Empty;

                    // Row index 0 is the first interface row in the grid.
                    if (selRowIndexList.Contains(0))
                    {
                        if (selRowIndexList[0] == 0)
                        {
                            // Reverse changes the shared selRowIndexList itself; with [0,3] it
                            // becomes [3,0], giving members in the order row 3, row 0.
                            selRowIndexList.Reverse();
                            isEth0Selected = false;
                        }
                    }

                    // After the possible swap, members are collected and checked for prior use as
                    // in menuAddHSR.
                    foreach (int rowIndex in selRowIndexList)
                    {
                        DataGridViewRow row = dgvInterfaces.Rows[rowIndex];
                        LanInterface prp = (LanInterface)row.Tag;
                        if (!redundantInterfaces.Contains(prp))
                        {
                            prpIntename = prpIntename + prp.Name + ",";
                        }
                        else
                        {
                            isSelectedAlready = true;
                            break;
                        }
                    }

                    if (isSelectedAlready)
                        MessageBox.Show(Resource.theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        int rowIndex = dgvRedundantInterfaces.Rows.Add();
                        // The group is named "prp" plus prpCount; the counter is advanced only
                        // after the object is created.
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = PRP + prpCount;
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = "0.0.0.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = "255.255.255.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = "0.0.0.0";
                        prpIntename = prpIntename.TrimEnd(',');
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = prpIntename;

                        // The group's name is built the same way as the grid text, so the grid row
                        // and the object share it.
                        GenericObject obj = devCntrlr.createPRPInterface(lanSettObj, PRP + prpCount);
                        Parameter param = (Parameter)obj.Parameters["SlaveInterfaces"];
                        List<Parameter> paraList = new List<Parameter>();
                        obj.ModifyParameter(param, prpIntename, out paraList, UpdateType.MODIFY);
                        dgvRedundantInterfaces.Rows[rowIndex].Tag = obj;
                        prpCount++;
                        for (int rowIndex1 = 0; rowIndex1 < dgvInterfaces.RowCount; rowIndex1++)
                        {
                            DataGridViewRow row = dgvInterfaces.Rows[rowIndex1];
                            LanInterface hsrInterface = (LanInterface)row.Tag;

                            if (prpIntename.Contains(hsrInterface.Name))
                            {
                                dgvInterfaces.Rows[rowIndex1].DefaultCellStyle.BackColor = Color.LightGray;
                                redundantInterfaces.Add(hsrInterface);
                            }

                        }
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates a teaming group from two or more selected interfaces. Members are ordered by
        /// grid row. Any interface whose name contains "eth4" is refused, as is any interface
        /// already in a group. The grid row, object creation and member marking then follow the
        /// same steps as menuAddHSR, using BOND and bondCount.
        /// </summary>
        private void menuAddTeaming_Click(object sender, EventArgs e)
        {
            try
            {
                bool isSelectedAlready = false;
                if (dgvInterfaces.SelectedRows == null || dgvInterfaces.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.pleaseselecttheinterfacestocreateteaming, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvInterfaces.SelectedRows.Count == 1)
                {
                    MessageBox.Show(Resource.pleaseselectmultipleinterfacestocreateteaming, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Unlike HSR and PRP there is no upper limit on the number of members.
                if (dgvInterfaces.SelectedRows.Count > 1)
                {
                    string bondintename = string.Empty;
                    bool isEth4Selected = false;

                    // Sorting the shared selRowIndexList puts the members in grid order, e.g.
                    // selections made as rows 3 then 1 give "eth1,eth3"-style order by row, and it
                    // undoes the eth0-first order.
                    selRowIndexList.Sort();
                    foreach (int rowIndex in selRowIndexList)
                    {
                        DataGridViewRow row = dgvInterfaces.Rows[rowIndex];
                        LanInterface bond = (LanInterface)row.Tag;
                        // The eth4 test runs before the already-used test, and either one stops
                        // the loop at that row.
                        if (bond.Name.Contains("eth4"))
                        {
                            isEth4Selected = true;
                            break;
                        }
                        else if (!redundantInterfaces.Contains(bond))
                        {
                            bondintename = bondintename + bond.Name + ",";
                        }
                        else
                        {
                            isSelectedAlready = true;
                            break;
                        }

                    }

                    // Only one of the two flags can be set, because each sets and breaks.
                    if (isSelectedAlready)
                        MessageBox.Show(Resource.theselectedinterfaceisalreadyconfiguredinaredundantpairpleaseselectanotherinterface, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    else
                        if (isEth4Selected)
                    {
                        MessageBox.Show(Resource.theselectedinterfacepairconatinseth4teamingdoesnotsupporteth4interfacepleaseselectanyotherinterfacefromthelist, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        int rowIndex = dgvRedundantInterfaces.Rows.Add();
                        // The group is named "bond" plus bondCount, e.g. "bond0" when no teaming
                        // group exists yet.
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondInterface.Name].Value = BOND + bondCount;
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondIP.Name].Value = "0.0.0.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondSubnet.Name].Value = "255.255.255.0";
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colBondGateway.Name].Value = "0.0.0.0";
                        bondintename = bondintename.TrimEnd(',');
                        dgvRedundantInterfaces.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = bondintename;
                        // The object is created under the same name as the grid row, then given
                        // the member list.
                        GenericObject obj = devCntrlr.CreatebondInterface(lanSettObj, BOND + bondCount);
                        Parameter param = (Parameter)obj.Parameters["SlaveInterfaces"];
                        List<Parameter> paraList = new List<Parameter>();
                        obj.ModifyParameter(param, bondintename, out paraList, UpdateType.MODIFY);
                        dgvRedundantInterfaces.Rows[rowIndex].Tag = obj;
                        // The counter is advanced only after the object exists, so a failure
                        // before this line leaves it unchanged.
                        bondCount++;
                        for (int rowIndex1 = 0; rowIndex1 < dgvInterfaces.RowCount; rowIndex1++)
                        {
                            DataGridViewRow row = dgvInterfaces.Rows[rowIndex1];
                            LanInterface bond = (LanInterface)row.Tag;

                            if (bondintename.Contains(bond.Name))
                            {
                                dgvInterfaces.Rows[rowIndex1].DefaultCellStyle.BackColor = Color.LightGray;
                                redundantInterfaces.Add(bond);
                            }

                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Deletes every selected group: it removes the object from its parent and the controller,
        /// un-greys its members and frees them for reuse. It removes the grid row and lowers the
        /// type's name counter so that the removed suffix is used again. It then clears the
        /// interface selection.
        /// </summary>
        private void menuRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, only the warning shows, because the block below needs at
                // least one row.
                if (dgvRedundantInterfaces.SelectedRows == null || dgvRedundantInterfaces.SelectedRows.Count == 0)
                {
                    MessageBox.Show(Resource.pleaseselectredundantinterfacestodelete, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dgvRedundantInterfaces.SelectedRows.Count > 0)
                {
                    GenericObject redundantObj = null;
                    int interfaceCount = 0;
                    // Rows are removed from the end of SelectedRows backwards, so the index of the
                    // next row to handle stays valid after each removal.
                    for (int i = dgvRedundantInterfaces.SelectedRows.Count - 1; i >= 0; i--)
                    {
                        string name = dgvRedundantInterfaces.SelectedRows[i].Cells[0].Value.ToString();
                        // The type comes from the name prefix, bond first, then prp, then hsr.
                        if (name.Contains(BOND))
                        {
                            redundantObj = (TeamingInterface)dgvRedundantInterfaces.SelectedRows[i].Tag;
                            // The suffix after the 4-letter "bond" is parsed, e.g. "bond2" gives
                            // 2; int.Parse throws on a non-numeric suffix and the catch below ends
                            // the whole removal at that row.
                            interfaceCount = int.Parse(name.Substring(4));
                            if (interfaceCount <= bondCount)
                                bondCount = interfaceCount;
                        }
                        else
                            if (name.Contains(PRP))
                        {
                            redundantObj = (PRPInterface)dgvRedundantInterfaces.SelectedRows[i].Tag;
                            // "prp" is 3 letters, so "prp1" parses to 1.
                            interfaceCount = int.Parse(name.Substring(3));
                            if (interfaceCount <= prpCount)
                                prpCount = interfaceCount;

                        }
                        else
                                if (name.Contains(HSR))
                        {
                            redundantObj = (HSRInterface)dgvRedundantInterfaces.SelectedRows[i].Tag;
                            // "hsr" is 3 letters, so "hsr0" parses to 0.
                            interfaceCount = int.Parse(name.Substring(3));
                            if (interfaceCount <= hsrCount)
                                hsrCount = interfaceCount;
                        }
                        // Removal goes through the object's own Parent, then the controller
                        // deletes the element by key.
                        redundantObj.Parent.ChildList.Remove(redundantObj);
                        devCntrlr.DeleteElement(redundantObj.Elementkey);

                        // The member list is read from the removed object, which is still held
                        // here after it has left the tree.
                        Parameter param = (Parameter)redundantObj.Parameters["SlaveInterfaces"];
                        for (int k = 0; k < dgvInterfaces.Rows.Count; k++)
                        {
                            // Rows are matched by substring of the member text, as when they were
                            // greyed.
                            if (param.CellValue.Contains(dgvInterfaces.Rows[k].Cells[0].Value.ToString()))
                            {
                                // Members are set to White rather than restored to any earlier
                                // colour.
                                dgvInterfaces.Rows[k].DefaultCellStyle.BackColor = Color.White;
                            }
                        }

                        // Freeing uses exact name equality on the comma-split list, unlike the
                        // substring test used for colouring.
                        string[] slaveInterfaces = param.CellValue.Split(new char[] { ',' });
                        foreach (GenericObject redundantInterface in lanSettObj.ChildList)
                        {
                            if (redundantInterface.ElementType == ElementType.LanIterface)
                            {
                                foreach (string slave in slaveInterfaces)
                                {
                                    if (slave.Equals(redundantInterface.Name))
                                    {
                                        // Freed interfaces can be picked for a new group straight
                                        // away.
                                        redundantInterfaces.Remove((LanInterface)redundantInterface);
                                        break;
                                    }
                                }
                            }
                        }
                        // The grid row goes last, after its Tag object has been fully handled.
                        dgvRedundantInterfaces.Rows.Remove(dgvRedundantInterfaces.SelectedRows[i]);
                    }
                    // Deselecting raises dgvInterfaces_RowStateChanged for each row, which removes
                    // them from selRowIndexList.
                    foreach (DataGridViewRow row in dgvInterfaces.SelectedRows)
                    {
                        row.Selected = false;
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keeps selRowIndexList in step with the interface grid's selection. A deselected row's
        /// index is dropped. A newly selected row is appended, unless its interface name contains
        /// "eth0", in which case it is put at the front. Example: selecting row 2, then the eth0
        /// row at index 0, gives [0,2].
        /// </summary>
        private void dgvInterfaces_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // The flag is cleared on every row-state event, so it stays set only until the next
            // event.
            isEth0Selected = false;
            // Deselecting an index that was never listed changes nothing.
            if (!e.Row.Selected)
            {
                if (selRowIndexList.Contains(e.Row.Index))
                    selRowIndexList.Remove(e.Row.Index);
            }
            // A row already listed stays listed once (Mono reports a selected row's other state
            // changes too).
            else if (!selRowIndexList.Contains(e.Row.Index))
            {
                DataGridViewRow row = dgvInterfaces.Rows[e.Row.Index];
                LanInterface temp;

                temp = (LanInterface)row.Tag;
                
                // The name comes from the LanInterface in the row's Tag, so every row must have
                // its Tag set.
                if (temp.Name.Contains("eth0"))
                {
                    isEth0Selected = true;
                    // A new list with the eth0 index first and the earlier selections after it in
                    // their old order.
                    List<int> tempList = new List<int>();
                    tempList.Add(e.Row.Index);
                    for (int i = 0; i < selRowIndexList.Count; i ++ )
                    {
                        tempList.Add(selRowIndexList[i]); 
                    }
                    selRowIndexList.Clear();
                    // The field now refers to the new list; the old list was cleared first.
                    selRowIndexList = tempList;
                }
                else
                    selRowIndexList.Add(e.Row.Index);
            }
        }


        private bool validateSubnet(string value)
        {
            bool sawZero = false;
            string subnet = value;
            // Each item is expected to be a decimal octet; Convert.ToInt16 throws on anything
            // else, and callers treat that as a failed validation.
            string[] items = subnet.Split(new char[] { '.' });
            // Octets are read from last to first, and inside each octet bits are read from least
            // to most significant, so the whole mask is scanned from its low end.
            for (int i = items.Length - 1; i >= 0; i--)
            {
                // The binary text has no leading zeros: 0 gives "0", 254 gives "11111110".
                string binary = Convert.ToString(Convert.ToInt16(items[i]), 2);
                for (int j = binary.Length - 1; j >= 0; j--)
                {
                    // Once a 1 has been seen, any later 0 breaks the mask, e.g. the "0" of the
                    // second octet in 255.0.255.0.
                    if (sawZero)
                    {
                        if (binary[j].CompareTo('0') == 0)
                        {
                            return false; /* Out of order. */
                        }
                    }
                    else
                    {
                        // Zeros before the first 1 are the host part and are allowed.
                        if (binary[j].CompareTo('1') == 0)
                        {
                            sawZero = true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that the gateway lies in the interface's network by comparing the network part of
        /// the IP with that of the gateway, byte by byte. It shows its own message and returns
        /// false on the first mismatch.
        /// </summary>
        private bool validateDefGateway(string interfaceName,System.Net.IPAddress ip, System.Net.IPAddress subnet, System.Net.IPAddress defGwy)
        {
            if (defGwy.Equals("0.0.0.0"))
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " \n" + Resource.enteravaliddefaultgateway, interfaceName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The loop below reads four bytes from each array, so all three addresses are handled
            // as IPv4.
            byte[] ipAdd = ip.GetAddressBytes();
            byte[] subAdd = subnet.GetAddressBytes();
            byte[] gateAdd = defGwy.GetAddressBytes();
            
            for (int i = 0; i < 4; i++)
            {
                //AND operation between Lan IP address and subnetMask
                //AND operation between subnetMask and Gateway
                //both the output of the above operation should be same              
                if ((ipAdd[i] & subAdd[i]) != (subAdd[i] & gateAdd[i]))
                {
                    // The message names the group whose gateway is outside its network.
                    MessageBox.Show(Resource.errorin + " " + interfaceName + " \n" + Resource.enteravaliddefaultgateway, interfaceName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

            }
            // All four masked bytes matched, so the gateway is in the same network as the IP.
            return true;
        }

    }
}
