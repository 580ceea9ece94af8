/*
 * Shows one configuration element's parameters in a two-column grid, with one parameter per row,
 * and pushes the user's edits back through the shared configuration controller. Each row's Tag
 * holds its Parameter object. Grid events feed ModifyParameter, which validates the edited text,
 * commits it and redraws any dependent rows the controller returns. Value-changed and combo-commit
 * edits are also written to the change log. The form also handles password and file-import cells,
 * a right-click help menu, and Tab moves that skip read-only rows.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.SupportControls;

namespace EasyConnect.Configuration
{
    public class fclsParameters : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Variables
        /// <summary>
        /// Key of the element whose parameters are shown, passed to every controller call. It is
        /// null when the form is built with the constructors that take no key.
        /// </summary>
        string elementKey;
        Hashtable parameters;
        ConfigurationController configCtrl;
        /// <summary>
        /// Device name as it was before the current edit. ModifyParameter uses it as the name of
        /// the certificate folder to rename.
        /// </summary>
        string oldFileName;
        /// <summary>
        /// Tracks whether the active editing control holds an unapplied change, so CellLeave and
        /// CellValueChanged only act on real user edits.
        /// </summary>
        GridCellEdit cellEdit = new GridCellEdit();

        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvParameters;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Shows all parameters for the keyed element. The grid becomes read-only when
        /// configuration editing is switched off globally.
        /// </summary>
        public fclsParameters(string elementKey, Hashtable parameters)
        {
            InitializeComponent();

            this.elementKey = elementKey;
            this.parameters = parameters;
            this.configCtrl = ConfigurationController.Instance();

            dgvParamFns.DisplayParameters(dgvParameters, this.parameters);

            if (!ApplicationData.isConfEditable)
                dgvParameters.ReadOnly = true;
        }

        /// <summary>
        /// Keyless variant whose grid is always read-only, because without an element key no edit
        /// could be committed.
        /// </summary>
        public fclsParameters(Hashtable parameters)
        {
            InitializeComponent();

            this.parameters = parameters;
            this.configCtrl = ConfigurationController.Instance();

            dgvParamFns.DisplayParameters(dgvParameters, this.parameters);
            dgvParameters.ReadOnly = true;
        }

        /// <summary>
        /// Keyless variant where the caller decides whether the grid is read-only.
        /// </summary>
        public fclsParameters(Hashtable parameters, bool isReadOnly)
        {
            InitializeComponent();

            this.parameters = parameters;
            this.configCtrl = ConfigurationController.Instance();

            dgvParamFns.DisplayParameters(dgvParameters, this.parameters);
            dgvParameters.ReadOnly = isReadOnly;
        }
        /// <summary>
        /// Keyed variant that displays the parameters through DisplayParams with a start index
        /// instead of DisplayParameters. The same global read-only rule applies.
        /// </summary>
        public fclsParameters(string elementKey, Hashtable parameters, int startIndex)
        {
            InitializeComponent();

            this.elementKey = elementKey;
            this.parameters = parameters;
            this.configCtrl = ConfigurationController.Instance();

            dgvParamFns.DisplayParams(dgvParameters, this.parameters, startIndex);

            if (!ApplicationData.isConfEditable)
                dgvParameters.ReadOnly = true;
        }
        #endregion

        #region RefreshParameters
        /// <summary>
        /// Applies dependency updates raised elsewhere only when they belong to the element this
        /// form shows; updates for other elements are ignored.
        /// </summary>
        public void RefreshParameters(string eleKey, List<Parameter> paramList)
        {
            if (elementKey == eleKey)
            {
                dgvParamFns.ModifyDependencyParameters(dgvParameters, paramList);
            }
        }
        #endregion

        #region Modify Parameter
        /// <summary>
        /// Validates the current cell's edited text and, when isCalledModifyParameter is true,
        /// commits it through the controller and refreshes dependent rows. With false it only
        /// validates and normalises, which is what CellLeave uses. Interdependency processing runs
        /// in both cases as long as validation passes.
        /// </summary>
        private void ModifyParameter(bool isCalledModifyParameter)
        {
            // The Parameter is taken from the row Tag. The displayed text is converted to its
            // stored form before validation and commit.
            Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
            string cellValue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

            // A rejected value cancels the edit, so the cell goes back to its previous value and
            // nothing is committed.
            if (!dgvParamFns.ValidateParam(elementKey, param, cellValue))
            {  
                dgvParameters.CancelEdit();
                return;
            }

            // Range-checked numeric text boxes are normalised to a plain integer, so "007" is
            // stored as "7". Text that Convert.ToInt64 can't parse throws; every caller catches
            // this, shows the message and cancels the edit.
            if (param.DisplayControl == GridViewControlType.TEXTBOX
                && param.DisplayList.Count > 0 
                && param.DisplayList[0] is TextBoxRange)
            {
                cellValue = Convert.ToString(Convert.ToInt64(cellValue));

                dgvParameters.EndEdit();
                dgvParameters.CurrentCell.Value = cellValue;
            }

            if (isCalledModifyParameter)
            {
                List<Parameter> dependencyParameters = new List<Parameter>();
                // The controller applies the value and returns, through dependencyParameters, the
                // other parameters whose display must change as a result.
                if (configCtrl.ModifyParameter(elementKey, param, cellValue, out dependencyParameters, UpdateType.MODIFY))
                {
                    // Renaming the device also renames its certificate folder, and the matching
                    // folder under the application's openssl directory when one exists.
                    // oldFileName must already hold the pre-edit name, which CellValueChanged
                    // stores before calling here.
                    if (param.HeaderText == "Device Name")
                    {
                       string deviceID = KeyGenerator.GetDeviceID(elementKey);
                       string sDestFile = Certificate.DIR_TLS_Cert(deviceID);

                       string sSourceFile = Application.StartupPath + @"\openssl\Certificates\";

                        if (Directory.Exists(sDestFile + oldFileName))
                        {
                            // The new name is read from row 0, column 1 of the grid, so this
                            // relies on Device Name being the first row.
                            string deviceName = dgvParameters.Rows[0].Cells[1].EditedFormattedValue.ToString();
                            if (deviceName != oldFileName)
                            {
                                Directory.Move(sDestFile + oldFileName, sDestFile + deviceName);
                                if (Directory.Exists(sSourceFile + oldFileName))
                                    Directory.Move(sSourceFile + oldFileName, sSourceFile + deviceName); /* to support open ssl tool*/
                            }
                        }  
                    }

                    dgvParamFns.ModifyDependencyParameters(dgvParameters, dependencyParameters);
                }
                else
                {
                    // The controller refused the change, so the edit is undone. For a
                    // Transparent_Peer input or output under one of the listed converter types, a
                    // CHTYPE change still applies whatever dependency parameters the controller
                    // returned.
                    dgvParameters.CancelEdit();
                    if (KeyGenerator.GetElementType(elementKey) == ElementType.Output
                        || KeyGenerator.GetElementType(elementKey) == ElementType.Input)
                    {
                        if (KeyGenerator.GetProtocol(elementKey) == ProtocolList.getProtocol("Transparent_Peer"))
                        {
                            GenericObject configObj = configCtrl.GetObject(elementKey);
                            Converter converter = (Converter)configObj.GetParent(ElementType.Converter);
                            if (converter.converterType == ConverterList.SYNC3000S12R6
                                || converter.converterType == ConverterList.SYNC3000S12R6PDC
                                || converter.converterType == ConverterList.SYNC3000S12R6M2MGateway
                                || converter.converterType == ConverterList.SYNC3000S12R2
                                || converter.converterType == ConverterList.SYNC3000S12R2F2
                                || converter.converterType == ConverterList.SYNC3000S12R4
                                || converter.converterType == ConverterList.SYNC3000S12R4F1)
                            {
                                if (param.Key == "CHTYPE")
                                {
                                    dgvParamFns.ModifyDependencyParameters(dgvParameters, dependencyParameters);
                                }
                            }
                        }
                    }
                }
            }

            List<ParamDependency> dependencyChanges = new List<ParamDependency>();
            configCtrl.ModifyInterdependencyParameters(elementKey, param, out dependencyChanges, UpdateType.MODIFY);
        }
        #endregion

        #region Event
        /// <summary>
        /// Swallows grid formatting and parsing errors instead of letting the grid show its default
        /// error dialog, and blanks the offending cell.
        /// </summary>
        private void dgvParameters_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// When focus leaves a text-like cell that holds an unapplied edit, the value is validated
        /// and normalised without being committed. The cell then shows the parameter's stored value
        /// again.
        /// </summary>
        private void dgvParameters_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.TEXTBOX
                        || param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX
                        || param.DisplayControl == GridViewControlType.BINARYCHKDCMB
                        || param.DisplayControl == GridViewControlType.IPADDRESS
                        || param.DisplayControl == GridViewControlType.FLOATTEXTBOX
                        || param.DisplayControl == GridViewControlType.PHONENUMBER
                        || param.DisplayControl == GridViewControlType.MACADDR
                        || param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        ModifyParameter(false);

                        if (param.HeaderText == "Device Name")
                        {
                            // Records the device name after validation so a later commit can find
                            // the old certificate folder.
                            oldFileName= param.CellValue;

                        }

                        dgvParameters.CurrentCell.Value = param.CellValue;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Runs whenever an editing control appears. Under EditOnEnter this is each time a cell is
        /// entered, so the configuration is flagged unsaved as soon as editing starts.
        /// </summary>
        private void dgvParameters_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ApplicationData.IsConfigSaved = false;
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                cellEdit.Watch(e.Control);
                // The grid reuses its combo editing control across cells, so the handler is
                // detached before it is attached again. Without this the handler would be added
                // once per edit and fire several times for a single selection.
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A combo selection is committed at once rather than when the cell is left. The pre-edit
        /// value is captured first because ModifyParameter changes param.CellValue, and the log
        /// entry needs both old and new values.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

                string oldCellValue = param.CellValue;
                string xmlCellValue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

                ModifyParameter(true);

                ((DataGridViewComboBoxEditingControl)sender).EditingControlFormattedValue = param.CellValue;

                FileLogStruct structValues = new FileLogStruct();
                structValues.param = param;
                structValues.type = FileLogData.DATA_MODIFIED;
                structValues.newXmlVal = param.CellValue;
                structValues.oldXmlVal = oldCellValue;
              
                configCtrl.writeToLogFile(structValues);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Asks the controller to rebuild the parameter's choice list before the list opens, so the
        /// choices reflect the current values of other parameters. The cell's items and the open
        /// control's items are both replaced, so the cell can still format whichever entry is
        /// chosen.
        /// </summary>
        private void dgvComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                configCtrl.FillParameterDisplayList(elementKey, param);

                DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)dgvParameters.CurrentCell;
                ComboBox comboBox = (ComboBox)sender;

                comboCell.Items.Clear();
                comboBox.Items.Clear();

                foreach (ComboBoxRange comboBoxRange in param.DisplayList)
                {
                    comboCell.Items.Add(comboBoxRange.displayText);
                    comboBox.Items.Add(comboBoxRange.displayText);
                }
                comboBox.Text = param.CellValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Commits text-like edits once the grid reports a changed value. The IsDirty check skips
        /// value changes made by code, such as the CurrentCell.Value assignments made here and in
        /// ModifyParameter. Applied() clears the flag before the commit, and that commit writes to
        /// CurrentCell.Value, which raises this event again.
        /// </summary>
        private void dgvParameters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    cellEdit.Applied();
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;

                    string oldCellValue = param.CellValue;

                    if (param.DisplayControl == GridViewControlType.TEXTBOX
                        || param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX
                        || param.DisplayControl == GridViewControlType.BINARYCHKDCMB
                        || param.DisplayControl == GridViewControlType.IPADDRESS
                        || param.DisplayControl == GridViewControlType.FLOATTEXTBOX
                        || param.DisplayControl == GridViewControlType.PHONENUMBER
                        || param.DisplayControl == GridViewControlType.MACADDR
                        || param.DisplayControl == GridViewControlType.MACADDRESS
                        || param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        if (param.HeaderText == "Device Name")
                        {
                            // Captured before ModifyParameter so that the certificate-folder
                            // rename in ModifyParameter can find the folder under its old name.
                            oldFileName = param.CellValue;

                        }
                        ModifyParameter(true);
                        dgvParameters.CurrentCell.Value = param.CellValue;
                        // Unlike the combo path, this log entry also records the element's tree
                        // path.
                        FileLogStruct structValues = new FileLogStruct();
                        structValues.param = param;
                        structValues.path = configCtrl.getTreePath(elementKey);
                        structValues.type = FileLogData.DATA_MODIFIED;
                        structValues.newXmlVal = param.CellValue;
                        structValues.oldXmlVal = oldCellValue;

                        configCtrl.writeToLogFile(structValues);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Clicks only matter on the value column (column 1) of a real row, for enabled cells, and
        /// only while configuration editing is allowed.
        /// </summary>
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex == 1)
                {
                    Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                    if (!param.IsCellEnabled)
                        return;

                    if (ApplicationData.isConfEditable)
                    {
                        // Password values are changed through a separate dialog instead of in-cell
                        // editing. DPASSWD is excluded from this path. The new password is sent to
                        // the controller, and the cell then shows the parameter's display value.
                        if (param.DisplayControl == GridViewControlType.PASSWORD
                            && param.Key != "DPASSWD")
                        {
                            fclsPasswordParam frmPwd = new fclsPasswordParam(elementKey, param.XmlInnerText, 1, 10);

                            if (frmPwd.ShowDialog() == DialogResult.OK)
                            {
                                List<Parameter> dependencyParameters = new List<Parameter>();
                                configCtrl.ModifyParameter(elementKey, param, frmPwd.NewPassword, out dependencyParameters, UpdateType.MODIFY);
                                dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                MessageBox.Show(Resource.newpasswordupdatedsuccessfully, Resource.passwordchanged, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }

                        if (param.DisplayControl == GridViewControlType.FILEOPEN)
                        {
                            DGVOpenFileDialogCell pathCell = (DGVOpenFileDialogCell)dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            // Only a click on the cell's button starts an import. The import that
                            // runs depends on the element's protocol and, for ICCP peers, on which
                            // parameter the row holds.
                            if (pathCell.isBtnClicked)
                            {
                                string strProtocol = KeyGenerator.GetProtocol(elementKey);
                                if (strProtocol == ProtocolList.getProtocol("IEC61850_Server")
                                   || strProtocol == ProtocolList.getProtocol("IEC61850_Client"))
                                {
                                    List<FileType> fileTypes = new List<FileType>() { FileType.ICDFile, FileType.CIDFile, FileType.IIDFile };
                                    configCtrl.ImportFiles(elementKey, fileTypes);
                                }
                                if (strProtocol == ProtocolList.getProtocol("ICCP_Peer"))
                                {
                                    if (param.Key == ICCPPeerChannel.P_ICCPCON)
                                    {
                                        configCtrl.ImportFile(elementKey, FileType.ICCPConfigFile);
                                    }
                                    if (param.Key == ICCPPeerChannel.P_OSICON)
                                    {
                                        configCtrl.ImportFile(elementKey, FileType.OSIConfigFile);
                                    }
                                }
                                if (strProtocol == ProtocolList.getProtocol("C_37118_Master"))
                                {
                                    configCtrl.RetrieveProfile(elementKey);
                                }
                                if (strProtocol == ProtocolList.getProtocol("SEL_Master"))
                                {
                                    configCtrl.RetrieveProfile(elementKey);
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
        /// A right-click on a name cell (column 0) opens a one-item Help menu. SYNC1811 converters
        /// use the cellular-modem help lookup, and all other elements look up help by protocol and
        /// element type. No menu appears when no help topic maps.
        /// </summary>
        private void dgvParameters_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitInfo = dgvParameters.HitTest(e.X, e.Y);
                if (e.Button == MouseButtons.Right
                    && hitInfo.RowIndex > -1
                    && hitInfo.ColumnIndex == 0)
                {
                    HelpMapIds help_id = HelpMapIds.NULL;
                    ConverterList converter = KeyGenerator.GetConverter(elementKey);

                    if (converter == ConverterList.SYNC1811)
                    {                    
                         help_id = EasyConnectHelp.GetHelpMapIdforCellularModem(KeyGenerator.GetElementType(elementKey));
                    }
                    else
                     help_id = EasyConnectHelp.GetHelpMapId(KeyGenerator.GetProtocol(elementKey), KeyGenerator.GetElementType(elementKey));
                    if (help_id == HelpMapIds.NULL)
                        return;

                    ContextMenu cm = new ContextMenu();
                    MenuItem mnuHelp = new MenuItem("Help", new EventHandler(helpMenuItem_OnClick));
                    // The help id travels on the menu item's Tag, so one click handler serves
                    // every topic.
                    mnuHelp.Tag = help_id;

                    cm.MenuItems.Add(mnuHelp);
                    cm.Show(dgvParameters, e.Location);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void helpMenuItem_OnClick(object sender, EventArgs e)
        {
            try
            {
                MenuItem parentMenu = (MenuItem)sender;
                if (parentMenu.Tag != null)
                {
                    EasyConnectHelp.ShowHelp((HelpMapIds)parentMenu.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Commits a pending combo-box change when the user moves to another row without a
        /// committed selection. It applies only to enabled COMBOBOX rows that pass the key checks
        /// below.
        /// </summary>
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvParameters.IsCurrentCellDirty)
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if ((param.DisplayControl == GridViewControlType.COMBOBOX) && param.IsCellEnabled)
                    {
                        if (param.Key != "PORT")
                        if (param.Key != "Port")
                        if (param.Key != "CHTYPE")
                        if (param.Key != "CM")
                        if (param.Key != "CHMOD")
                        if (param.Key == "CHMODE")
                        {
                            ModifyParameter(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Overrides Tab so that it lands on the value column of the next editable row, wrapping to
        /// the top. Every other key, and grids where every value cell is read-only, go to the
        /// default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A grid with no rows has no current cell.
            if (dgvParameters.CurrentCell == null)
                return base.ProcessCmdKey(ref msg, keyData);
            // Counts read-only value cells. If all rows are read-only, the skip loops below would
            // never end, so that case goes to the default handling.
            int Count = 0;

            for (int i = 0; i < dgvParameters.Rows.Count; i++)
            {
                if (dgvParameters.Rows[i].Cells[1].ReadOnly)
                    Count++;
            }
            int dgvRowIndexCount = dgvParameters.CurrentCell.RowIndex;

            if (!(Count == dgvParameters.Rows.Count))
            {
                // Tab from the name column selects the value cell of the current row if it is
                // editable, and otherwise the next editable row. Example: with 3 rows, row 0
                // read-only and the current cell at row 0, column 0, the index moves to 1, which
                // is editable, so row 1, column 1 is selected.
                if (keyData == Keys.Tab && dgvParameters.CurrentCell.ColumnIndex == 0)
                {
                    if (dgvRowIndexCount <= dgvParameters.Rows.Count - 1)
                    {
                        while (dgvRowIndexCount <= dgvParameters.Rows.Count - 1 && dgvParameters.Rows[dgvRowIndexCount].Cells[1].ReadOnly)
                        {
                            dgvRowIndexCount = dgvRowIndexCount + 1;
                            if (dgvRowIndexCount == dgvParameters.Rows.Count)
                                dgvRowIndexCount = 0;
                        }
                        dgvParameters.CurrentCell = dgvParameters.Rows[dgvRowIndexCount].Cells[1];
                        return true;
                    }
                    else
                    {
                        dgvParameters.CurrentCell = dgvParameters.Rows[0].Cells[1];
                        return true;
                    }
                }
                else if (keyData == Keys.Tab && dgvParameters.CurrentCell.ColumnIndex == 1 && dgvParameters.CurrentCell.RowIndex <= dgvParameters.Rows.Count - 1)
                {
                    if (dgvRowIndexCount + 1 <= dgvParameters.Rows.Count - 1)
                    {
                        while (dgvRowIndexCount + 1 <= dgvParameters.Rows.Count - 1 && dgvParameters.Rows[dgvRowIndexCount + 1].Cells[1].ReadOnly)
                        {
                            dgvRowIndexCount = dgvRowIndexCount + 1;
                            if (dgvRowIndexCount + 1 == dgvParameters.Rows.Count)
                                dgvRowIndexCount = -1;
                        }
                        dgvParameters.CurrentCell = dgvParameters.Rows[dgvRowIndexCount + 1].Cells[1];
                        return true;
                    }
                    else
                    {
                        dgvParameters.CurrentCell = dgvParameters.Rows[0].Cells[1];
                        return true;
                    }
                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);

            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion



        #region Free
        /// <summary>
        /// Releases designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Builds the grid and the four 10-pixel padding panels. The grid fills the remaining area
        /// and has no row or column headers. EditMode is EditOnEnter, so entering a cell opens its
        /// editor at once and raises EditingControlShowing, which the edit-tracking logic depends
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvParameters = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvParameters
            // 
            this.dgvParameters.AllowUserToAddRows = false;
            this.dgvParameters.AllowUserToDeleteRows = false;
            this.dgvParameters.AllowUserToOrderColumns = true;
            this.dgvParameters.AllowUserToResizeColumns = false;
            this.dgvParameters.AllowUserToResizeRows = false;
            this.dgvParameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParameters.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvParameters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvParameters.ColumnHeadersVisible = false;
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvParameters.DefaultCellStyle = defaultCellStyle;
            this.dgvParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParameters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvParameters.Location = new System.Drawing.Point(10, 10);
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.RowHeadersVisible = false;
            rowsCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvParameters.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvParameters.Size = new System.Drawing.Size(734, 508);
            this.dgvParameters.TabIndex = 2;
            // The grid keeps its own binding context: Mono makes one up the parents the first time
            // a combo cell starts an edit and re-binds the grid then, which moves the current cell
            // and ends that edit with no editing control, blanking the cell.
            this.dgvParameters.BindingContext = new System.Windows.Forms.BindingContext();
            this.dgvParameters.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellClick);
            this.dgvParameters.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellLeave);
            this.dgvParameters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_CellValueChanged);
            this.dgvParameters.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvParameters_DataError);
            this.dgvParameters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameters_EditingControlShowing);
            this.dgvParameters.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParameters_RowLeave);
            this.dgvParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvParameters_MouseDown);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.SystemColors.Control;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(754, 10);
            this.pnlTop.TabIndex = 3;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 518);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(754, 10);
            this.pnlBottom.TabIndex = 4;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 508);
            this.pnlLeft.TabIndex = 5;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(744, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 508);
            this.pnlRight.TabIndex = 6;
            // 
            // fclsParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(754, 528);
            this.ControlBox = false;
            this.Controls.Add(this.dgvParameters);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsParameters";
            this.Text = "GENERAL";
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
