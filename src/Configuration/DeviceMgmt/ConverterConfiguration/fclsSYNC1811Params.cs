/*
 * Runs a paged wizard for one SYNC1811 converter element. Each page loads the parameters of one
 * element into a single two-column grid: the device itself, then its S1 serial port, cellular
 * dial-up, tunnel and registration children, with a devType of 1 ending after the serial port
 * page. Next and Back move currPageCount up and down and reload the grid. Grid events notice edits
 * through cellEdit; ModifyParameter validates the edited text against currentObject and commits it
 * through the shared ConfigurationController, and every parameter the controller reports as
 * changed is then redrawn in place. Cancel deletes the device element from the controller, and so
 * does a user close that doesn't end with an OK or Retry result.
 */
#region [using]
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.SupportControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration
{
    public partial class fclsSYNC1811Params : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region [Fields]
        
        /// <summary>
        /// The grid that raised the latest event. Each handler assigns it before calling
        /// ModifyParameter, which reads the current cell and row from this field rather than taking
        /// the grid as an argument.
        /// </summary>
        System.Windows.Forms.DataGridView dgvParameters       = null;
        /// <summary>
        /// Tracks whether the editing control now shown has been changed. CellLeave,
        /// CellValueChanged and RowLeave act only when IsDirty reports the grid dirty, so value
        /// writes made by code (for example while DisplayParameters fills the grid) are not sent
        /// back to the controller.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit();
        /// <summary>
        /// The device being configured; its ChildList is searched for the element of each page, and
        /// its Elementkey is the key deleted on Cancel or used for password changes.
        /// </summary>
        SYNC1811 currentDevice                                = null;
        /// <summary>
        /// Wizard page number: 1 device details, 2 serial port S1, 3 dial-up, 4 tunnel, 5
        /// registration. btnOK_Click and btnBack_Click switch on it, and the value is changed
        /// before the page is filled.
        /// </summary>
        int currPageCount                                     = 0;
        fclsSYNC1811Selector parentForm       				  = null;
        /// <summary>
        /// The element whose parameters are in the grid right now; ModifyParameter validates and
        /// commits against its Elementkey, so it must be switched whenever the grid is reloaded.
        /// </summary>
        GenericObject currentObject			                  = null;
        string devID										  = string.Empty;
        /// <summary>
        /// The shared controller instance that owns the configuration elements; every commit,
        /// deletion and dependency update goes through it.
        /// </summary>
        private ConfigurationController configCtrl            = null;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="fclsSYNC1811Params"/> class.
        /// </summary>
        public fclsSYNC1811Params(GenericObject converter, string deviceID, fclsSYNC1811Selector parent)
        {
            // The cast throws InvalidCastException if a GenericObject that isn't a SYNC1811 is
            // passed, so the form can only be built for that device type.
            currentDevice = (SYNC1811)converter;
            configCtrl    = ConfigurationController.Instance();
            devID 		  = deviceID;
            parentForm	  = parent;

            // The designer builds the controls here, so the page setup below must come after this
            // call.
            InitializeComponent();

            // Moves the counter from 0 to 1, so the form opens on the device details page, which
            // btnOK_Click and btnBack_Click treat as case 1.
            currPageCount++;
            // The top panel height sets how much of the grid shows on each page. The bottom panel
            // is docked Fill, so it takes the rest and keeps the buttons at the bottom of the
            // 425-pixel form.
            this.baseTopPanel.Height = 91;
            this.Height = 425;
            grpBoxComParams.Text = "Device Details";       
            fillmainParams();
            btnBack.Visible = true;
            // Page 1 is never the last page, so OK starts as Next. btnOK_Click closes the form
            // only when the text reads exactly "OK".
            btnOK.Text = "Next";
        }

        #region Populate Tree Views
        /// <summary>
        /// Fills the common parameters.
        /// </summary>
        private void fillmainParams()
        {
            // Page 1 edits the device element itself, so later commits go to the device's own key.
            currentObject = currentDevice;

            // Start index 0 means parameter RowColIndex values map straight to grid rows
            // (RowColIndex 0 is row 0).
            DisplayParameters(dgvCommonParams, currentObject.Parameters, 0);
            dgvCommonParams.Columns[0].HeaderText = "Parameter";
            dgvCommonParams.Columns[1].HeaderText = "Values";
        }
        
        /// <summary>
        /// Fills the parameters.
        /// </summary>
        private void fillParameters(ElementType elementType)
        {
            // Takes the first direct child of the wanted element type. For SerialPortS1, the port
            // may also sit one level down under a Settings child, so that child's own list is
            // searched as well.
            foreach (GenericObject obj in currentDevice.ChildList)
            {
                if (obj.ElementType == elementType)
                {
                    currentObject = obj;
                    // This break leaves the outer loop. The inner break below only leaves the
                    // Settings child's list, so the scan of the device's children goes on after a
                    // nested match.
                    break;
                }
                else if (elementType == ElementType.SerialPortS1 && obj.ElementType == ElementType.Settings) 
                {
                    foreach (GenericObject obj2 in obj.ChildList)
                    {
                        if (obj2.ElementType == elementType)
                        {
                            currentObject = obj2;
                            break;
                        }
                    }
                }
            }
            
            // If no child matched, currentObject still holds the previous page's element, and that
            // element's parameters are shown again.
            DisplayParameters(dgvCommonParams, currentObject.Parameters, 0);
            dgvCommonParams.Columns[0].HeaderText = "Parameter";
            dgvCommonParams.Columns[1].HeaderText = "Values";
        }

        /// <summary>
        /// Displays the parameters.
        /// </summary>
        /// <param name="dgvParam">The DGV param.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="startIndex">The start index.</param>
        public void DisplayParameters(DataGridView dgvParam, Hashtable parameters, int startIndex)
        {
            // The columns are rebuilt by name so that every later lookup can use "colParamName"
            // and "colParamValue", whatever columns the designer created.
            // The grid's binding context is made now: made the first time a combo cell starts an
            // edit, Mono re-binds the grid then and ends that edit with no editing control.
            if (dgvParam.BindingContext == null)
                dgvParam.BindingContext = new BindingContext();
            // Clearing rows before columns removes every row Tag and custom cell from the previous
            // page; nothing from the last element stays in the grid.
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();

            dgvParam.Columns.Add("colParamName", "Parameter");
            dgvParam.Columns["colParamName"].ReadOnly = true;
            dgvParam.Columns.Add("colParamValue", "Values");

            int rowcolIndex;
            DataGridViewComboBoxCell combobox;
            ComboBoxRange range;
            CheckedComboBoxCell ccb;
            IPAddressCell IPaddress;
            MACAddressCell macAddr;
            MACAddrCell macAddrCell;
            DataGridViewLinkCell linkpassword;
            DGVOpenFileDialogCell fileAddress;
            DataGridViewTimeCell dtPicker;
            IPAddressCellV6 IPAddressV6;
            TimeStampHHMM timestamp;

            // Rows are laid out in RowColIndex order. For each index i from startIndex to
            // startIndex + Count - 1, every parameter is scanned and the one whose RowColIndex
            // equals i becomes the next row. For example, with three parameters whose indices are
            // 2, 0 and 1 and startIndex 0, rows 0, 1 and 2 get indices 0, 1 and 2. A parameter
            // whose index falls outside that range gets no row, and two parameters with the same
            // index both get rows.
            for (int i = startIndex; i < parameters.Count + startIndex; i++)
            {
                foreach (Parameter parameter in parameters.Values)
                {
                    if (parameter.RowColIndex == i)
                    {
                        // The new row's position equals RowColIndex - startIndex only while the
                        // indices run without gaps from startIndex. displayHeadingRow,
                        // EnableOrDisableCell and ChangeCellValue all find their row by that
                        // difference.
                        rowcolIndex = dgvParam.Rows.Add();

                        // The Parameter kept in Tag is how every event handler maps a grid row
                        // back to its model object.
                        dgvParam.Rows[rowcolIndex].Tag = parameter;

                        // Only the name column has its text set here; a heading row's value cell
                        // keeps the column's default text cell with no value.
                        dgvParam.Rows[rowcolIndex].Cells["colParamName"].Value = parameter.HeaderText;
                        #region Code for Heading Row

                        // Heading rows act as section labels: they get no control-specific cell
                        // and no enable/disable handling.
                        if (parameter.IsHeading)
                            displayHeadingRow(dgvParam, parameter, startIndex);
                        #endregion
                        else
                        {
                            switch (parameter.DisplayControl)
                            {
                                // Combo items are the display texts of the parameter's
                                // ComboBoxRange entries. If CellValue is not one of them, the grid
                                // raises DataError, and dgvCommonParams_DataError blanks the cell.
                                case GridViewControlType.COMBOBOX:
                                    combobox = new DataGridViewComboBoxCell();

                                    foreach (ComboBoxRange opr in parameter.DisplayList)
                                    {
                                        range = (ComboBoxRange)opr;
                                        combobox.Items.Add(range.displayText);
                                    }

                                    combobox.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = combobox;
                                    break;
                                case GridViewControlType.CHECKEDCOMBOBOX:
                                case GridViewControlType.BINARYCHKDCMB:
                                    // Checked and binary checked combos share the same cell type
                                    // and filling; only later handling tells them apart.
                                    ccb = new CheckedComboBoxCell();

                                    foreach (ComboBoxRange opr in parameter.DisplayList)
                                    {
                                        range = (ComboBoxRange)opr;
                                        ccb.Items.Add(range.displayText);
                                    }
                                    
                                    ccb.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = ccb;
                                    break;
                                case GridViewControlType.IPADDRESS:
                                    IPaddress = new IPAddressCell();
                                    // A new cell replaces the column's default text cell so the
                                    // row gets its own editing control; the same pattern is used
                                    // for each typed cell below.
                                    IPaddress.Value = (string)parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = IPaddress;
                                    break;
                                case GridViewControlType.MACADDRESS:
                                    macAddr = new MACAddressCell();
                                    macAddr.Value = (string)parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = macAddr;
                                    break;
                                case GridViewControlType.MACADDR:
                                    macAddrCell = new MACAddrCell();
                                    macAddrCell.Value = (string)parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = macAddrCell;
                                    break;
                                case GridViewControlType.TEXTBOX:
                                case GridViewControlType.FLOATTEXTBOX:
                                case GridViewControlType.PHONENUMBER:
                                    // Plain text, float and phone number values stay in the
                                    // column's default text box cell; only the value is set.
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"].Value = parameter.CellValue;
                                    break;
                                case GridViewControlType.PASSWORD:
                                case GridViewControlType.LOGICNAME:
                                    // Password and logic-name values show as link cells.
                                    // NeverUnderline and a black active colour keep them looking
                                    // like plain text, and CellClick opens the password dialog on
                                    // a click for PASSWORD rows.
                                    linkpassword = new DataGridViewLinkCell();
                                    linkpassword.LinkBehavior = LinkBehavior.NeverUnderline;
                                    linkpassword.ActiveLinkColor = System.Drawing.Color.Black;
                                    linkpassword.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = linkpassword;
                                    break;
                                case GridViewControlType.FILEOPEN:
                                    fileAddress = new DGVOpenFileDialogCell();
                                    fileAddress.Value = (string)parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = fileAddress;
                                    break;
                                case GridViewControlType.DATETIMEPICKER:
                                    // The cell is built with the parameter's Format, which decides
                                    // how the time value is shown.
                                    dtPicker = new DataGridViewTimeCell(parameter.Format);
                                    dtPicker.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = dtPicker;
                                    break;
                                case GridViewControlType.IPADDRESSV6:
                                    IPAddressV6 = new IPAddressCellV6();
                                    IPAddressV6.Value = (string)parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = IPAddressV6;
                                    break;
                                case GridViewControlType.TIME_HH_MM:
                                    timestamp = new TimeStampHHMM();
                                    timestamp.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = timestamp;
                                    break;
                                case GridViewControlType.DATALIST:
                                    linkpassword = new DataGridViewLinkCell();
                                    linkpassword.LinkBehavior = LinkBehavior.NeverUnderline;
                                    linkpassword.ActiveLinkColor = System.Drawing.Color.Black;
                                    linkpassword.Value = parameter.CellValue;
                                    dgvParam.Rows[rowcolIndex].Cells["colParamValue"] = linkpassword;
                                    break;
                                default:
                                    break;
                            }
                            // Only disabled cells need work here, since a newly added cell is
                            // already editable with the default colours.
                            if (!parameter.IsCellEnabled)
                                EnableOrDisableCell(dgvParam, parameter, startIndex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enables or disables the cell.
        /// </summary>
        /// <param name="dgvParam">The DGV param.</param>
        /// <param name="param">The param.</param>
        /// <param name="index">The index.</param>
        private void EnableOrDisableCell(DataGridView dgvParam, Parameter param, int index)
        {
            // The colours mark the state: Window for editable, LightGray for read-only. The
            // selection colour is set to match so a selected cell doesn't look editable. CellClick
            // also checks IsCellEnabled, because a read-only link cell still raises clicks.
            if (param.IsCellEnabled)
            {
                // When cell is enabled
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].ReadOnly = false;
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.BackColor = SystemColors.Window;
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // When cell is not enabled
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].ReadOnly = true;
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.BackColor = System.Drawing.Color.LightGray;
                dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.SelectionBackColor = System.Drawing.Color.LightGray;
            }
        }
        /// <summary>
        /// Displays the heading row.
        /// </summary>
        /// <param name="dgvParam">The DGV param.</param>
        /// <param name="param">The param.</param>
        /// <param name="index">The index.</param>
        public void displayHeadingRow(DataGridView dgvParam, Parameter param, int index)
        {
            // The value cell of a heading is made read-only so it can't be edited; the name cell
            // is drawn bold white on the grid line colour to stand out as a section title.
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].ReadOnly = true;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamName"].Style.Font = new Font(dgvParam.Font, FontStyle.Bold);
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamName"].Style.ForeColor = System.Drawing.Color.White;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamName"].Style.SelectionForeColor = System.Drawing.Color.White;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamName"].Style.BackColor = dgvParam.GridColor;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamName"].Style.SelectionBackColor = dgvParam.GridColor;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.BackColor = dgvParam.GridColor;
            dgvParam.Rows[param.RowColIndex - index].Cells["colParamValue"].Style.SelectionBackColor = dgvParam.GridColor;
        }

        #endregion

        #region btnCancel_Click
        /// <summary>
        /// Handles the btnCancel_Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it once this handler returns; the
            // element deletion below happens before that close.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // The whole device element is removed by its key, not just the page shown, so Cancel
            // at any page drops the unfinished device.
            if (currentDevice != null)
                configCtrl.DeleteElement(currentDevice.Elementkey);
        }
        #endregion

        #region btnOk_Click

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On the last page the button reads OK and only closes the form with an OK result; the
            // values have already been committed as each cell was edited.
            if (btnOK.Text == "OK")
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // The text resets to Next before paging, and only the cases that reach a final
                // page set it back to OK.
                btnOK.Text = "Next";

                switch (currPageCount)
                {
                    // Page 1 to 2. For devType 1 this serial port page is the last one, so the
                    // button turns into OK.
                    case 1:
                        currPageCount++;
                        grpBoxComParams.Text = "Serial Port Settings(S1)";
                        this.baseTopPanel.Height = 113;

                        if (currentDevice.devType == 1)
                            btnOK.Text = "OK";
                        
                        // fillParameters also switches currentObject, so edits on this page are
                        // validated and committed against the serial port element.
                        fillParameters(ElementType.SerialPortS1);
                        break;

                    case 2:
                        currPageCount++;
                        grpBoxComParams.Text = "Dial-up Settings";
                        this.baseTopPanel.Height = 315;
                        fillParameters(ElementType.CellularDialUp);
                        break;

                    case 3:
                        currPageCount++;
                        grpBoxComParams.Text = "Tunnel Settings";
                        this.baseTopPanel.Height = 201;
                        fillParameters(ElementType.Tunnel);
                        break;

                    // Page 4 to 5. Registration is always the last page, so the button turns into
                    // OK after the grid is filled.
                    case 4:
                        currPageCount++;
                        grpBoxComParams.Text = "DDNS Registration Settings";
                        this.baseTopPanel.Height = 311;
                        fillParameters(ElementType.Registration);
                        btnOK.Text = "OK";
                        break;
                    // On page 5 the button already reads OK, so this switch is not reached from
                    // there.
                    default :
                        break;
                }
            }
        }
        #endregion

        #region btnBack_Click
        /// <summary>
        /// Handles the btnBack_Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back resets the form height to the size the constructor set; the page height itself
            // is restored by the case below.
            this.Height = 425;

            switch (currPageCount)
            {
                // From page 1 the counter drops to 0 and the Retry result closes the form;
                // FormClosing keeps the device element when the result is Retry.
                case 1: currPageCount--;
                    this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                    break;
                case 2: currPageCount--;
                    grpBoxComParams.Text = "Device Details";
                    this.baseTopPanel.Height = 91;

				    // For devType 1, page 2 had the OK button, so going back to page 1 restores
				    // Next.
				    if (currentDevice.devType == 1)
                        btnOK.Text = "Next";
                    
                    fillmainParams();
                    break;
                case 3: currPageCount--;

                    grpBoxComParams.Text = "Serial Port Settings(S1)";

                    this.baseTopPanel.Height = 113;
                    btnOK.Text = "Next";
                    fillParameters(ElementType.SerialPortS1);
                    break;
                case 4: currPageCount--;
                    grpBoxComParams.Text = "Dial-up Settings";
                    this.baseTopPanel.Height = 315;
                    btnOK.Text = "Next";
                    fillParameters(ElementType.CellularDialUp);
                    break;
                // For devType 1 the tunnel page is shown with OK as the last button, while other
                // devices get Next and can move on to registration.
                case 5: currPageCount--;
                    grpBoxComParams.Text = "Tunnel Settings";
                    this.baseTopPanel.Height = 201;

                    if (currentDevice.devType == 1)
                        btnOK.Text = "OK";
                    else
                        btnOK.Text = "Next";

                    fillParameters(ElementType.Tunnel);
                    break;
                default :
                    break;
            }
        }
        #endregion

        #region DataGridView1_DataError
        /// <summary>
        /// Handles the DataError event of the DataGridView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            ((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (string)string.Empty;
        }
        #endregion

        #region dgvParameters_CellLeave
        /// <summary>
        /// Handles the CellLeave event of the dgvParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Stored so ModifyParameter, called below, works on this grid.
                dgvParameters = (DataGridView)sender;

                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;


                    // Combo rows are left out here: they commit on SelectionChangeCommitted or
                    // RowLeave instead.
                    if (param.DisplayControl == GridViewControlType.TEXTBOX ||
                        param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        param.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        param.DisplayControl == GridViewControlType.IPADDRESS ||
                        param.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        param.DisplayControl == GridViewControlType.PHONENUMBER ||
                        param.DisplayControl == GridViewControlType.MACADDR ||
                        param.DisplayControl == GridViewControlType.MACADDRESS ||
                        param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        // Passing false runs only validation and numeric normalisation. Nothing is
                        // sent to the controller here; the commit for these types happens in
                        // CellValueChanged.
                        ModifyParameter(false);
                        // The cell is set back to the parameter's stored value, which
                        // ModifyParameter(false) has not changed.
                        dgvParameters.CurrentCell.Value = param.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation or from reading the row is shown to the user, and
                // the edit is cancelled so the cell keeps its last committed value.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
            finally
            {
            }
        }
        #endregion
                
        #region dgvParameters_EditingControlShowing
        /// <summary>
        /// Handles the EditingControlShowing event of the dgvParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewEditingControlShowingEventArgs"/> instance containing the event data.</param>
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The event arrives once per edit start, so this is where each new editing control
                // is handed to cellEdit to watch for changes.
                dgvParameters = (DataGridView)sender;
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                cellEdit.Watch(e.Control);
                // The grid reuses one editing control for all combo cells, so the handler is
                // removed before it is added; this keeps exactly one subscription however many
                // combo cells are edited.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    // Add the event handler.
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region dgvParameters_ComboBoxEditingControl
        /// <summary>
        /// Handles the SelectionChangeCommitted event of the dgvComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The sender is the combo editing control, so the grid is reached through
                // EditingControlDataGridView rather than from the sender itself.
                dgvParameters = ((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView;
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                string oldValue = param.CellValue;
                string newValue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

                // A combo choice is committed as soon as it is made, without waiting for the cell
                // to be left.
                ModifyParameter(true);
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the grid edit is cancelled, so the cell goes
                // back to its last committed value.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }
        #endregion

        #region dgvCombobox_DropDown
        /// <summary>
        /// Refills the combobox with the current display list of the parameter.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dgvComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {

                dgvParameters = (DataGridView)sender;
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

                configCtrl.FillParameterDisplayList(currentDevice.Elementkey, param);

                DataGridViewComboBoxCell dgvCell = (DataGridViewComboBoxCell)dgvParameters.CurrentCell;
                ComboBox combobox = (ComboBox)sender;

                dgvCell.Items.Clear();
                combobox.Items.Clear();


                foreach (ComboBoxRange opr in param.DisplayList)
                {
                    dgvCell.Items.Add(opr.displayText);
                    combobox.Items.Add(opr.displayText);
                }

                combobox.Text = param.CellValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region dgvParameters_CellVallueChanged
        /// <summary>
        /// Handles the CellValueChanged event of the dgvParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dgvParameters = (DataGridView)sender;

                // This event also fires for value writes made by code, such as the write at the
                // end of this block; the IsDirty check limits commits to changes the user made.
                if (cellEdit.IsDirty(dgvParameters))
                {
                    // Applied is called before the commit, so it runs ahead of the value write
                    // below, which raises this event again.
                    cellEdit.Applied();
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    string value = param.CellValue;

                    if (param.DisplayControl == GridViewControlType.TEXTBOX ||
                        param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX ||
                        param.DisplayControl == GridViewControlType.BINARYCHKDCMB ||
                        param.DisplayControl == GridViewControlType.IPADDRESS ||
                        param.DisplayControl == GridViewControlType.FLOATTEXTBOX ||
                        param.DisplayControl == GridViewControlType.PHONENUMBER ||
                        param.DisplayControl == GridViewControlType.MACADDR ||
                        param.DisplayControl == GridViewControlType.MACADDRESS ||
                        param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        // The same control types as in CellLeave, but here the value is sent to
                        // the controller, and dependent rows are refreshed.
                        ModifyParameter(true);
                        // The cell is then shown with the value the controller holds after the
                        // commit.
                        dgvParameters.CurrentCell.Value = param.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains(" is configured in the VPN"))
                {
                }
                // The controller's error message is shown as is, and the edit is cancelled so the
                // cell keeps the old value.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
            finally
            {
            }
        }
        #endregion

        #region dgvParameters_CellClick
        /// <summary>
        /// Handles the CellClick event of the dgvParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dgvParameters = (DataGridView)sender;

                // Only clicks in the value column (index 1) of a data row count; the column header
                // has row index -1.
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;

                    // A disabled row is only greyed and made read-only, so the click is ignored
                    // here to keep the password dialog from opening for it.
                    if (!param.IsCellEnabled)
                        return;

                    switch (param.DisplayControl)
                    {
                        case GridViewControlType.PASSWORD:
                            // The password dialog is given the device element's key and the
                            // current stored text. The change is committed against that key, not
                            // against currentObject.
                            fclsPasswordParam pswd = new fclsPasswordParam(currentDevice.Elementkey, param.XmlInnerText, 1, 10);

                            if (pswd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                List<Parameter> modifiedParams = new List<Parameter>();
                                // The list of dependent parameters is not redrawn here; only this
                                // row's cell is refreshed from the updated parameter.
                                configCtrl.ModifyParameter(currentDevice.Elementkey, param, pswd.NewPassword,out modifiedParams, UpdateType.MODIFY);

                                dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                MessageBox.Show("New Password updated successfully", "Password Changed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #region dgvParameters_RowLeave
        /// <summary>
        /// Handles the RowLeave event of the dgvParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {  

                // Stored so ModifyParameter, called below, works on this grid.
                dgvParameters = (DataGridView)sender;

      
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

                    // Combo changes that were not committed by SelectionChangeCommitted (for
                    // example a choice made from the keyboard) are committed when the row is left;
                    // disabled combos are skipped.
                    if (param.DisplayControl == GridViewControlType.COMBOBOX &&
                        param.IsCellEnabled)
                    {
                        ModifyParameter(true);
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }
        #endregion

        #region ModifyParameter
        /// <summary>
        /// Modifies the parameter.
        /// </summary>
        /// <param name="isCalledModifyParameter">if set to <c>true</c> [is called modify parameter].</param>
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            // The row Tag links the current cell to its Parameter; GetXmlValue turns the displayed
            // text into the form the controller stores.
            Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
            string value = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

            // Validation runs against currentObject's key, the element of the page shown. A failed
            // check cancels the edit, so the cell goes back to its last committed value and
            // nothing is committed.
            if (!(dgvParamFns.ValidateParam(currentObject.Elementkey, param, value)))
            {
                dgvParameters.CancelEdit();
            }
            else
            {
                // A text box with a TextBoxRange as its first display list entry holds a whole
                // number. The value is normalised through Int64, so "007" becomes "7". Text that
                // is not a whole number, or one outside the Int64 range, throws here, and the
                // caller's catch shows the error and cancels the edit.
                if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
                {
                    value = Convert.ToString(Convert.ToInt64(value));
                    // The edit is ended before the normalised text is written, so the cell shows
                    // "7" rather than the typed "007".
                    dgvParameters.EndEdit();
                    dgvParameters.CurrentCell.Value = value;
                }

                // Callers pass false when they want only the validation and normalisation above,
                // with no commit.
                if (isCalledModifyParameter)
                {
                    List<Parameter> modifiedParams = new List<Parameter>();
                    // The controller returns, through modifiedParams, every parameter the change
                    // affected, for example ones it enabled, disabled or recalculated; those rows
                    // are redrawn only when it reports success.
                    if (configCtrl.ModifyParameter(currentObject.Elementkey, param, value, out modifiedParams, UpdateType.MODIFY))
                    {
                        ModifyDependencyParameters(dgvParameters, modifiedParams);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws each changed parameter in the grid now shown, with start index 0. This matches
        /// DisplayParameters, which every page calls with start index 0, so RowColIndex is the row
        /// number.
        /// </summary>
        public void ModifyDependencyParameters(DataGridView dgvParam, List<Parameter> changedParamList)
        {
            foreach (Parameter itrParam in changedParamList)
            {
                // A RowColIndex of -1 marks a parameter with no grid row, so it is skipped.
                if (itrParam.RowColIndex > -1)
                {
                    // The enabled state is applied before the value, so a cell the change disables
                    // is already read-only when its new value appears.
                    EnableOrDisableCell(dgvParam, itrParam, 0);
                    ChangeCellValue(dgvParam, itrParam, 0);
                }
            }
        }

        #endregion
        #region ChangeCellValue
        /// <summary>
        /// Replaces the cell content with the parameter's new value.
        /// </summary>
        /// <param name="dgvParam">The DGV param.</param>
        /// <param name="param">The param.</param>
        /// <param name="startIndex">The start index.</param>
        private void ChangeCellValue(DataGridView dgvParam, Parameter param, int startIndex)
        {
            // Column index 1 used below is colParamValue, because DisplayParameters always adds
            // the name column first and the value column second.
            int rowIndex = param.RowColIndex - startIndex;
            string valueString = "Values";
            DataGridViewComboBoxCell combobox;
            ComboBoxRange range;
            DataGridViewTextBoxCell textbox;
            DataGridViewLinkCell linkpassword;
            DataGridViewTimeCell dtPicker;
            MACAddrCell macAddrCell;

            switch (param.DisplayControl)
            {
                case GridViewControlType.COMBOBOX:
                    // The combo's items are rebuilt from DisplayList before the value is set,
                    // since the dependency update may have changed the allowed choices; a value
                    // that is not among them raises DataError.
                    combobox = (DataGridViewComboBoxCell)dgvParam.Rows[rowIndex].Cells[1];
                    combobox.Items.Clear();

                    foreach (object opr in param.DisplayList)
                    {
                        range = (ComboBoxRange)opr;
                        combobox.Items.Add(range.displayText);
                    }
                    combobox.Value = param.CellValue;
                    break;
                case GridViewControlType.TEXTBOX:
                case GridViewControlType.FLOATTEXTBOX:
                case GridViewControlType.PHONENUMBER:

                    // For NTPSERVER the value cell is replaced by a new plain text cell rather
                    // than updated, and the new cell then needs its enabled state and colours
                    // applied again.
                    if (param.Key == "NTPSERVER")
                    {
                        textbox = new DataGridViewTextBoxCell();
                        textbox.Value = param.CellValue;
                        dgvParam.Rows[param.RowColIndex].Cells["colParamValue"] = textbox;
                        EnableOrDisableCell(dgvParam, param, startIndex);
                    }
                    else
                    {
                        textbox = (DataGridViewTextBoxCell)dgvParam.Rows[rowIndex].Cells[1];
                        textbox.Value = param.CellValue;
                    }
                    break;
                case GridViewControlType.PASSWORD:
                case GridViewControlType.LOGICNAME:
                    linkpassword = (DataGridViewLinkCell)dgvParam.Rows[rowIndex].Cells[1];
                    linkpassword.Value = param.CellValue;
                    break;
                case GridViewControlType.DATETIMEPICKER:
                    dtPicker = (DataGridViewTimeCell)dgvParam.Rows[rowIndex].Cells[1];
                    dtPicker.Value = param.CellValue;
                    break;
                case GridViewControlType.MACADDR:
                    macAddrCell = (MACAddrCell)dgvParam.Rows[rowIndex].Cells[1];
                    macAddrCell.Value = (string)param.CellValue;
                    break;
                case GridViewControlType.DATALIST:
                    linkpassword = (DataGridViewLinkCell)dgvParam.Rows[rowIndex].Cells[1];
                    linkpassword.Value = param.CellValue;
                    break;
                case GridViewControlType.BINARYCHKDCMB:
                    combobox = (DataGridViewComboBoxCell)dgvParam.Rows[rowIndex].Cells[1];
                    combobox.Items.Clear();

                    foreach (object opr in param.DisplayList)
                    {
                        range = (ComboBoxRange)opr;
                        combobox.Items.Add(range.displayText);
                    }
                    combobox.Value = param.CellValue;
                    break;
                case GridViewControlType.IPADDRESS:
                    // A new address cell is built, taking the old cell's style so colours survive,
                    // and it then gets its enabled state applied again.
                    IPAddressCell ipaddress = new EasyConnect.SupportControls.IPAddressCell();
                    ipaddress.Style = dgvParam.Rows[param.RowColIndex].Cells["colParamValue"].Style;
                    ipaddress.Value = (string)param.CellValue;
                    dgvParam.Rows[param.RowColIndex].Cells["colParamValue"] = ipaddress;
                    EnableOrDisableCell(dgvParam, param, startIndex);
                    break;
                // Control types not listed (for example IPADDRESSV6, FILEOPEN, TIME_HH_MM,
                // MACADDRESS and CHECKEDCOMBOBOX) keep whatever the cell already shows.
                default:
                    break;
            }
        }
        #endregion

        #region dgvCommonParams_DataError

        /// <summary>
        /// Handles the DataError event of the dgvCommonParams control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        private void dgvCommonParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Setting Cancel stops the grid from raising its own error dialog or exception. The
            // cell is then blanked, which is what a combo value that isn't among its items ends up
            // showing.
            e.Cancel = true;
            ((DataGridView)(dgvCommonParams)).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = (string)string.Empty;
        }
        #endregion

        /// <summary>
        /// Handles the FormClosing event of the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void fclsSYNC1811Params_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close by the user, such as the title bar close button, removes the device element
            // in the same way Cancel does. Mono reports the close that OK (and Back's Retry) asks
            // for as a user close too: that one keeps the device.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK && DialogResult != DialogResult.Retry && currentDevice != null)
                configCtrl.DeleteElement(currentDevice.Elementkey);
        }
    }
}
