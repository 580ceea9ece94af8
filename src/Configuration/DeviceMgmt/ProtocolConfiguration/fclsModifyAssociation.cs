/*
 * Edits one existing association or object of a DLMSSlaveStation in a dialog with two grids. The
 * constructor fills the general grid from the element's parameters and builds the access-rights
 * grid: one bold heading row per association, followed by that association's rows in RowColIndex
 * order. General-grid edits are validated and applied one cell at a time through ModifyParameter.
 * Access-rights edits are only checked for emptiness; their values are read back when OK is
 * pressed. The OK handler then validates, writes the PERM parameters, checks for duplicates and
 * saves through the ProtocolConfigCtrlr.
 */
namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using EasyConnect.GlobalData;
    using System.Collections.Generic;

    using EasyConnect.EasyConnectObjects;
    using System.Resources;
    using System.Collections;
    using EasyConnect.EasyConnectObjects.Protocols;
    using EasyConnect.EasyConnectObjects.Protocols.Serial;


    /// <summary>
    /// Modal dialog; DialogResult becomes OK only after a successful save in btnOK_Click.
    /// </summary>
    public class fclsModifyAssociation : System.Windows.Forms.Form
    {
        /// <summary>
        /// Controller that receives the SaveElement call when OK succeeds.
        /// </summary>
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        /// <summary>
        /// Element being edited, either an association or an object; all parameter lookups and
        /// writes go through its Parameters table.
        /// </summary>
        private EasyConnect.EasyConnectObjects.GenericObject genAssociationOrObject;
        /// <summary>
        /// Owning station; its ChildList supplies the associations for the access-rights blocks and
        /// the siblings used in the duplicate checks.
        /// </summary>
        private EasyConnect.EasyConnectObjects.Protocols.Station station;
        /// <summary>
        /// Passed to checkForSameObject and SaveElement; it is set to true in the constructor and
        /// not changed anywhere in this form.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Loaded in the constructor but not read elsewhere in this form; messages come from the
        /// Resource class instead.
        /// </summary>
        private ResourceManager resource;
        /// <summary>
        /// Separate GridCellEdit trackers for the two grids, so that dirtiness in one grid does not
        /// trigger handlers of the other.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit(), accessRightsEdit = new GridCellEdit();

        #region Constructor

        /// <summary>
        /// Fields must be assigned before DisplayAccessRights runs, because it reads both station
        /// and genAssociationOrObject.
        /// </summary>
        public fclsModifyAssociation(ProtocolConfigCtrlr protocolConfigCtrl, Station station, GenericObject genObj)
        {
            this.InitializeComponent();
            this.resource = new ResourceManager("EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration.fclsModifyAssociation", typeof(fclsModifyAssociation).Assembly);
         
            this.isModify = true;
            protocolConfigCtrlr = protocolConfigCtrl;
            this.station = station;
            genAssociationOrObject = genObj;

            // For an object, the ICLASS and PRFDS parameters are flagged as not enabled before
            // either grid is filled; this form never sets the flag back.
            if (genAssociationOrObject.ElementType == GlobalData.ElementType.Object)
            {
                Parameter paramClass = (Parameter)genAssociationOrObject.Parameters["ICLASS"];
                paramClass.IsCellEnabled = false;
                Parameter paramUseSN = (Parameter)genAssociationOrObject.Parameters["PRFDS"];
                paramUseSN.IsCellEnabled = false;

                this.Text = Resource.object1;
                  
            }
            // The general grid shows the element's own parameters; the access-rights grid is built
            // next and derives its rows from the class parameter and the PERM parameters.
            dgvParamFns.DisplayParameters(this.dgvAssociationGeneral, genObj.Parameters);
            DisplayAccessRights();
        }

        #endregion

        #region Display Access Rights

        /// <summary>
        /// Rebuilds dgvAccessRights from scratch. For each association in the station's ChildList
        /// it adds a heading row, then one row per access-rights parameter. An association element
        /// gets only its first block, because the loop breaks after it; an object gets one block
        /// per association. Each block uses the layout: heading row, then AccessRightsInfo.Count
        /// parameter rows.
        /// </summary>
        private void DisplayAccessRights()
        {
            DataGridView dgvParam = this.dgvAccessRights;
            int noOfAssociations = ((DLMSSlaveStation)station).noOfAssociations;
            // Rows and columns are both cleared, so calling this again does not duplicate columns.
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();

            //Create Columns
            dgvParam.Columns.Add("colParamName", "colParamName");
            dgvParam.Columns["colParamName"].ReadOnly = true;
            dgvParam.Columns.Add("colParamValue", "colParamValue");

            // One-based position of the current block, used to turn a parameter's RowColIndex into
            // a grid row index.
            int associationCount = 1;
            foreach (GenericObject genfirstAss in ((DLMSSlaveStation)station).ChildList)
            {
                if (genfirstAss.ElementType == GlobalData.ElementType.Association)
                {
                    // Each association number selects its own permission parameter on the edited
                    // element; for example, AsociationNo 2 gives "PERM2".
                    string paramName = "PERM" + ((DLMSSlaveAssociation)genfirstAss).AsociationNo;
                    Parameter genParam = (Parameter)genAssociationOrObject.Parameters[paramName];

                    Parameter accessRights = new Parameter();
                    // The class value comes from ASNTYPE for an association and from ICLASS for an
                    // object; with any other element type, the empty Parameter created above is
                    // used.
                    if (genAssociationOrObject.ElementType == GlobalData.ElementType.Association)
                    {
                        accessRights = (Parameter)genAssociationOrObject.Parameters["ASNTYPE"];
                    }
                    else if (genAssociationOrObject.ElementType == GlobalData.ElementType.Object)
                    {
                        accessRights = (Parameter)genAssociationOrObject.Parameters["ICLASS"];
                    }

                    // The returned Hashtable has no defined order, which is why the rows are
                    // placed by RowColIndex below instead of by enumeration order.
                    Hashtable AccessRightsInfo = DLMSSlaveAccessRights.GetParameterList(accessRights.CellValue, genParam.XmlInnerText);

                    ////Add heading in association on dgv
                    AddHeadingRow(dgvParam, ((DLMSSlaveAssociation)genfirstAss).AsociationNo);

                    //Add ParamName and Value on dgv
                    for (int colParam = 0; colParam < AccessRightsInfo.Count; colParam++)
                    {
                        // For each index from 0 to Count-1, every value is scanned and the
                        // matching ones are added. Rows therefore appear in RowColIndex order; an
                        // index that no parameter has adds no row, and a duplicated index adds two
                        // rows.
                        foreach (Parameter parameter in AccessRightsInfo.Values)
                        {
                            if (parameter.RowColIndex == colParam)
                            {
                                int rowIndex = dgvParam.Rows.Add();
                                // Each row's Tag holds its Parameter; the edit handlers and
                                // GetAssociationValues read it back from there.
                                dgvParam.Rows[rowIndex].Tag = parameter;
                                dgvParam.Rows[rowIndex].Cells["colParamName"].Value = parameter.HeaderText;

                                if (parameter.IsHeading)
                                    dgvParamFns.displayHeadingRow(dgvParam, parameter);
                                else
                                {
                                    if (parameter.DisplayControl == GlobalData.GridViewControlType.COMBOBOX)
                                    {
                                        // Combo parameters get a fresh combo cell filled from
                                        // DisplayList, replacing the default text cell of the
                                        // value column.
                                        DataGridViewComboBoxCell dgvCombo = new DataGridViewComboBoxCell();
                                        foreach (ComboBoxRange cmbRange in parameter.DisplayList)
                                        {
                                            if (genAssociationOrObject.ElementType == GlobalData.ElementType.Object)
                                            {
                                                // For an object whose PRFDS text is "1" and whose
                                                // ICLASS text is "7", the "Access By Range" option
                                                // is left out of the list.
                                                if (((Parameter)genAssociationOrObject.Parameters["PRFDS"]).XmlInnerText == "1" &&
                                                    ((Parameter)genAssociationOrObject.Parameters["ICLASS"]).XmlInnerText == "7" &&
                                                    cmbRange.displayText == "Access By Range")
                                                {
                                                    continue;
                                                }
                                            }

                                            dgvCombo.Items.Add(cmbRange.displayText);
                                        }
                                        // If CellValue is not among the added items, the grid
                                        // raises DataError when it formats the cell, and
                                        // dgvAccessRights_DataError blanks the cell.
                                        dgvCombo.Value = parameter.CellValue;

                                        dgvParam.Rows[rowIndex].Cells["colParamValue"] = dgvCombo;
                                    }
                                    if (!parameter.IsCellEnabled)
                                    {
                                        // The offset (k-1)*n + k maps RowColIndex to a grid row
                                        // when every block has n parameter rows after one heading.
                                        // Example: with n = 5 and block k = 2, the offset is 7.
                                        // Block 1 fills rows 0–5 and the second heading is row 6,
                                        // so RowColIndex 0 lands on row 7.
                                        this.EnableOrDisableCell(dgvParam, parameter, (associationCount - 1) * AccessRightsInfo.Count + associationCount);
                                    }
                                }
                            }
                        }
                    }
                    // For an association element only the first association found in ChildList is
                    // shown, and associationCount stays at 1.
                    if (genAssociationOrObject.ElementType == GlobalData.ElementType.Association)
                        break;
                    associationCount++;
                }
            }
        }

        #region Enable OR Disable Row Depend On Code Object
        /// <summary>
        /// number is the block offset computed by the caller; the target row is RowColIndex +
        /// number. Here it is only called for disabled parameters, so only the gray read-only
        /// branch is reached from this form.
        /// </summary>
        private void EnableOrDisableCell(DataGridView dgvParam, Parameter param, int number)
        {
            if (param.IsCellEnabled)
            {
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].ReadOnly = false;
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].Style.BackColor = SystemColors.Window;
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                // Read-only cells are painted light gray, including when selected, so they look
                // locked.
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].ReadOnly = true;
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].Style.BackColor = System.Drawing.Color.LightGray;
                dgvParam.Rows[param.RowColIndex + number].Cells["colParamValue"].Style.SelectionBackColor = System.Drawing.Color.LightGray;
            }
        }

        #endregion
        #region Add Row Conatins Association Number
        /// <summary>
        /// The row is added and tagged through the dgvAccessRights field but styled through
        /// dgvParam; at the one call site, both refer to the same grid.
        /// </summary>
        private void AddHeadingRow(DataGridView dgvParam, int associationNo)
        {
            // The heading Parameter exists only as a row Tag; it is not stored on the edited
            // element.
            Parameter param = new Parameter();
            param.HeaderText = "Association" + associationNo;
            param.IsHeading = true;

            int rowIndex = dgvAccessRights.Rows.Add();

            this.dgvAccessRights.Rows[rowIndex].Tag = param;
            this.dgvAccessRights.Rows[rowIndex].Cells["colParamName"].Value = param.HeaderText;
            // Heading rows cannot be edited and use the grid line color as background, with bold
            // white text, so each association block is set apart.
            dgvParam.Rows[rowIndex].Cells["colParamValue"].ReadOnly = true;
            dgvParam.Rows[rowIndex].Cells["colParamName"].Style.Font = new System.Drawing.Font(dgvParam.Font, System.Drawing.FontStyle.Bold);
            dgvParam.Rows[rowIndex].Cells["colParamName"].Style.ForeColor = System.Drawing.Color.White;
            dgvParam.Rows[rowIndex].Cells["colParamName"].Style.SelectionForeColor = System.Drawing.Color.White;
            dgvParam.Rows[rowIndex].Cells["colParamName"].Style.BackColor = dgvParam.GridColor;
            dgvParam.Rows[rowIndex].Cells["colParamName"].Style.SelectionBackColor = dgvParam.GridColor;
            dgvParam.Rows[rowIndex].Cells["colParamValue"].Style.BackColor = dgvParam.GridColor;
            dgvParam.Rows[rowIndex].Cells["colParamValue"].Style.SelectionBackColor = dgvParam.GridColor;
        }
        #endregion

        #endregion

        #region ModifyParameter

        /// <summary>
        /// Applies the edit in the current cell of the general grid. It converts the edited display
        /// text to the XML form with GetXmlValue and validates it against the element key,
        /// cancelling the edit on failure. Numeric text is normalized, then the result is passed to
        /// the element's ModifyParameter; the cell is reset to param.CellValue whether or not that
        /// call succeeds. Exceptions propagate to the calling event handler, which shows them.
        /// </summary>
        private void ModifyParameter()
        {
            Parameter param = (Parameter)dgvAssociationGeneral.Rows[dgvAssociationGeneral.CurrentCell.RowIndex].Tag;
            string value = param.GetXmlValue(Convert.ToString(dgvAssociationGeneral.CurrentCell.EditedFormattedValue));
            if (!dgvParamFns.ValidateParam(this.genAssociationOrObject.Elementkey, param, value))
            {
                dgvAssociationGeneral.CancelEdit();
                return;
            }
            if (param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
                {
                    // A numeric textbox stores the canonical integer text; for example, "007"
                    // becomes "7". Text that cannot be parsed as Int64, or that overflows it,
                    // throws here, and the calling handler catches it.
                    value = Convert.ToString(Convert.ToInt64(value));
                    // The edit is committed first, so the normalized value written next is not
                    // overwritten by the editing control's text.
                    this.dgvAssociationGeneral.EndEdit();
                    dgvAssociationGeneral.CurrentCell.Value = value;
                }
            }
            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
                {
                    value = Convert.ToString(Convert.ToDouble(value));
                    this.dgvAssociationGeneral.EndEdit();
                    dgvAssociationGeneral.CurrentCell.Value = value;
                }
            }

            // The empty list is replaced by the out argument; on success, the dependent parameters
            // it returns are redrawn in the same grid.
            List<Parameter> dependencyParams = new List<Parameter>();
            if (this.genAssociationOrObject.ModifyParameter(param, value, out dependencyParams, UpdateType.INSERT))
            {
                dgvAssociationGeneral.CurrentCell.Value = param.CellValue;
                dgvParamFns.ModifyDependencyParameters(dgvAssociationGeneral, dependencyParams);
            }
            else
            {
                // On rejection, the cell is reset to the parameter's current value and the edit is
                // cancelled.
                dgvAssociationGeneral.CurrentCell.Value = param.CellValue;
                dgvAssociationGeneral.CancelEdit();
            }
        }
        /// <summary>
        /// Stores nothing: it only rejects an empty selection with a message and cancels the edit.
        /// The chosen access-rights values stay in the grid until btnOK_Click reads them with
        /// GetAssociationValues.
        /// </summary>
        private void ModifyParameterForAccessRights()
        {
            Parameter param = (Parameter)dgvAccessRights.Rows[dgvAccessRights.CurrentCell.RowIndex].Tag;
            string value = param.GetXmlValue(Convert.ToString(dgvAccessRights.CurrentCell.EditedFormattedValue));
            if (string.IsNullOrEmpty(value))
            {
                MessageBox.Show(Resource.select + param.HeaderText + Resource.fromthelist, param.HeaderText,
                 MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dgvAccessRights.CancelEdit();
            }
            return;
        }
        #endregion

        #region CheckForSameObject

        /// <summary>
        /// Compares objct's OBIS and SNAME texts with every association or object in the station. A
        /// match throws an exception carrying the resource message, so the method either throws or
        /// returns true. When modify is true, objct itself is skipped through ==, so an element is
        /// not reported as a duplicate of itself.
        /// </summary>
        private bool checkForSameObject(GenericObject objct, bool modify)
        {
            foreach (GenericObject genObj in station.ChildList)
            {
                if ((modify) && (objct == genObj)) { }
                else if (genObj.ElementType == GlobalData.ElementType.Association || genObj.ElementType == GlobalData.ElementType.Object)
                {
                    // OBIS is tested before SNAME, so a sibling matching both reports the OBIS
                    // message.
                    if (((Parameter)genObj.Parameters["OBIS"]).XmlInnerText ==
                        ((Parameter)objct.Parameters["OBIS"]).XmlInnerText)
                    {
                        throw new Exception(Resource.thisobiscodeisalreadyadded);//This OBIS Code is already added    
                    }
                    else if (((Parameter)genObj.Parameters["SNAME"]).XmlInnerText ==
                        ((Parameter)objct.Parameters["SNAME"]).XmlInnerText)
                    {
                        throw new Exception(Resource.thisshortnameisalreadyadded);//This ShortName is already added    
                    }
                }
            }
            return true;
        }

        #endregion

        #region CheckForCombinationValue

        /// <summary>
        /// Collects the value-column texts of block associationCount. The start row (k-1)*n + (k-1)
        /// is that block's heading row; for example, n = 5 and k = 2 give row 6. From there, rows
        /// whose tagged CellValue is not empty are collected until n values are gathered; fewer are
        /// returned if the grid ends first. The start row matches the layout built by
        /// DisplayAccessRights only when GetAccessRightsCount equals that block's row count.
        /// </summary>
        private List<string> GetAssociationValues(string IC, int associationCount)
        {
            List<string> values = new List<string>();
            int accessRightsCount = DLMSSlaveAccessRights.GetAccessRightsCount(IC);
            int acesessRights = ((associationCount - 1) * accessRightsCount) + (associationCount - 1);
            for (int i = acesessRights; i < this.dgvAccessRights.Rows.Count; i++)
            {
                DataGridViewRow dgvRow = this.dgvAccessRights.Rows[i];
                Parameter param = (Parameter)dgvRow.Tag;
                if (param.CellValue != string.Empty)
                {
                    if (values.Count != accessRightsCount)
                    {
                        // The displayed text is collected, not an XML value; GetTagValue receives
                        // these strings as they are.
                        string strValue = Convert.ToString(dgvRow.Cells["colParamValue"].Value);
                        values.Add(strValue);
                    }
                }
                if (values.Count == accessRightsCount)
                    break;
            }
            return values;
        }

        #endregion

        #region checkClientServerValue

        /// <summary>
        /// Throws when another association (one with a different Elementkey) has the same WPCNT and
        /// WPSVR pair, or else the same ACID and ASID pair, as the edited element; otherwise
        /// returns true. The message names the conflicting association.
        /// </summary>
        private bool checkForClientServerCombination()
        {
            foreach (GenericObject genObj in station.ChildList)
            {
                if (genObj.ElementType == GlobalData.ElementType.Association
                    && genObj.Elementkey != this.genAssociationOrObject.Elementkey)
                {
                    Parameter wPortCount = (Parameter)genObj.Parameters["WPCNT"];
                    Parameter wPortServer = (Parameter)genObj.Parameters["WPSVR"];

                    Parameter acId = (Parameter)genObj.Parameters["ACID"];
                    Parameter assignedServer = (Parameter)genObj.Parameters["ASID"];

                    if (wPortCount.XmlInnerText == ((Parameter)genAssociationOrObject.Parameters["WPCNT"]).XmlInnerText &&
                        wPortServer.XmlInnerText == ((Parameter)genAssociationOrObject.Parameters["WPSVR"]).XmlInnerText)
                    {
                        throw new Exception(Resource.combinationof + " "
                            + wPortServer.HeaderText + " " + Resource.and + " "
                            + wPortCount.HeaderText + " " + Resource.isalreadyconfigured + " "
                            + Resource.for1 + " "
                            + ((DLMSSlaveAssociation)genObj).Name);
                    }
                    else if (acId.XmlInnerText == ((Parameter)genAssociationOrObject.Parameters["ACID"]).XmlInnerText &&
                        assignedServer.XmlInnerText == ((Parameter)genAssociationOrObject.Parameters["ASID"]).XmlInnerText)
                    {
                        throw new Exception(Resource.combinationof + " "
                            + assignedServer.HeaderText + " " + Resource.and + " "
                            + acId.HeaderText + " " + Resource.isalreadyconfigured + " "
                            + Resource.for1 + " "
                            + ((DLMSSlaveAssociation)genObj).Name);
                    }
                }
            }
            return true;
        }

        #endregion

        #region CellEvent

        /// <summary>
        /// Runs in this order: validate editable general rows, run association-only checks, rebuild
        /// the PERM parameters from the access-rights grid, check for duplicates, then save. Any
        /// exception in these steps is caught below and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the committed Value of each cell; read-only rows are skipped, and the first
                // failure returns silently, leaving the dialog open.
                foreach (DataGridViewRow dgvRow in this.dgvAssociationGeneral.Rows)
                {
                    Parameter param = (Parameter)dgvRow.Tag;
                    string value = param.GetXmlValue(Convert.ToString(dgvRow.Cells["colParamValue"].Value));
                    if (!dgvRow.Cells["colParamValue"].ReadOnly)
                    {
                        if (!dgvParamFns.ValidateParam(this.genAssociationOrObject.Elementkey, param, value))
                        {
                            return;
                        }
                    }
                }

                int noOfAssociations = ((DLMSSlaveStation)station).noOfAssociations;
                Parameter objClassParam = new Parameter();
                if (genAssociationOrObject.ElementType == GlobalData.ElementType.Association)
                {
                    // Throws on a conflicting combination, so the password checks run only when
                    // none is found.
                    if (checkForClientServerCombination())
                    {
                        objClassParam = (Parameter)genAssociationOrObject.Parameters["ASNTYPE"];

                        Parameter asPassordpara = (Parameter)genAssociationOrObject.Parameters["PASSWD"];

                        // The password is checked only while its cell is enabled: empty text
                        // throws, a length outside 1–45 throws, and when IsAlphaNumericForCIP
                        // returns true, a format message is shown and the save stops.
                        if (asPassordpara.IsCellEnabled)
                        {
                            if (asPassordpara.XmlInnerText == string.Empty)
                            {
                                throw new Exception(Resource.pleaseenteravaluefor + " " + asPassordpara.HeaderText);
                            }
                            if (asPassordpara.XmlInnerText.Length < 1 || asPassordpara.XmlInnerText.Length > 45)
                            {
                                throw new Exception(Resource.lenghtof + " " + asPassordpara.HeaderText + " " + Resource.shouldbeinbetween145characters);//"Lenght of " + asPassordpara.HeaderText + " should be in between 1 to 45 characters");
                            }
                            else if (GeneralValidation.IsAlphaNumericForCIP(asPassordpara.XmlInnerText))
                            {

                                System.Windows.Forms.MessageBox.Show(Resource.theformatof + " " + asPassordpara.HeaderText + " " + Resource.isnotcorrect
                                    + Resource.valid + " " + "\n" + asPassordpara.HeaderText + " " + Resource.containsalphanumericcharactersonly, asPassordpara.HeaderText,
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }
                }
                else if (genAssociationOrObject.ElementType == GlobalData.ElementType.Object)
                {
                    objClassParam = (Parameter)genAssociationOrObject.Parameters["ICLASS"];
                }

                if (genAssociationOrObject.ElementType == GlobalData.ElementType.Association)
                {
                    // An association always writes PERM1 from block 1, which is the only block
                    // DisplayAccessRights built for it.
                    string paramName = "PERM1";

                    Parameter param = (Parameter)genAssociationOrObject.Parameters[paramName];
                    List<string> values = GetAssociationValues(objClassParam.CellValue, 1);
                    // GetTagValue combines the class value and the collected texts; the result is
                    // written to both CellValue and XmlInnerText.
                    param.CellValue = param.XmlInnerText = DLMSSlaveAccessRights.GetTagValue(objClassParam.CellValue, values);
                }
                else if (genAssociationOrObject.ElementType == GlobalData.ElementType.Object)
                {
                    // Pre-incremented, so the first association in ChildList reads block 1,
                    // mirroring the order used by DisplayAccessRights. This depends on ChildList
                    // keeping the same order since the grid was built.
                    int associationCount = 0;
                    foreach (GenericObject genfirstAss in ((DLMSSlaveStation)station).ChildList)
                    {
                        if (genfirstAss.ElementType == GlobalData.ElementType.Association)
                        {
                            string paramName = "PERM" + ((DLMSSlaveAssociation)genfirstAss).AsociationNo;

                            Parameter param = (Parameter)genAssociationOrObject.Parameters[paramName];
                            List<string> values = GetAssociationValues(objClassParam.CellValue, ++associationCount);
                            param.CellValue = param.XmlInnerText = DLMSSlaveAccessRights.GetTagValue(objClassParam.CellValue, values);
                        }
                    }
                }
                // The PERM parameters are already rewritten at this point, so a duplicate error
                // still leaves them changed on the edited element.
                if (checkForSameObject(genAssociationOrObject, this.isModify))
                {
                    this.protocolConfigCtrlr.SaveElement(this.station, genAssociationOrObject, this.isModify);
                    // Setting DialogResult on a modal form closes it and reports OK to the caller.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exe)
            {
                // Shows the message of any validation, duplicate or save failure; the dialog
                // remains open for correction.
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Closes without calling SaveElement.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Suppresses the grid's error for a bad cell value and blanks the cell instead.
        /// </summary>
        private void dgvAssociationGeneral_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvAssociationGeneral.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }


        /// <summary>
        /// Applies a dirty non-combo edit when focus leaves the cell; combo cells are applied by
        /// SelectionChangeCommitted and RowLeave instead. Applied is called before ModifyParameter,
        /// so a failing modification does not leave the tracker dirty.
        /// </summary>
        private void dgvAssociationGeneral_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEdit.IsDirty(dgvAssociationGeneral))
                {
                    cellEdit.Applied();
                    Parameter param = (Parameter)dgvAssociationGeneral.Rows[dgvAssociationGeneral.CurrentCell.RowIndex].Tag;
                    if (!(param.DisplayControl == GridViewControlType.COMBOBOX))
                        this.ModifyParameter();
                }

            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAssociationGeneral.CancelEdit();
            }
        }

        /// <summary>
        /// The handler is removed before it is added, because the grid reuses its combo editing
        /// control and a plain += would stack one subscription per edit.
        /// </summary>
        private void dgvAssociationGeneral_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                cellEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(this.dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(this.dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Applies a combo choice as soon as the user commits it.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                this.ModifyParameter();
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAssociationGeneral.CancelEdit();
            }
        }

        /// <summary>
        /// Acts only on the grid's last row, and only for non-combo cells whose edit is no longer
        /// dirty.
        /// </summary>
        private void dgvAssociationGeneral_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvAssociationGeneral.CurrentCell.RowIndex == (dgvAssociationGeneral.RowCount - 1))
                {
                    Parameter param = (Parameter)dgvAssociationGeneral.Rows[dgvAssociationGeneral.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl != GridViewControlType.COMBOBOX && !dgvAssociationGeneral.IsCurrentCellDirty)
                    {
                        this.ModifyParameter();

                    }
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAssociationGeneral.CancelEdit();
            }
        }

        /// <summary>
        /// Applies a dirty, enabled combo cell when the row is left. Unlike CellLeave, it does not
        /// call Applied.
        /// </summary>
        private void dgvAssociationGeneral_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (cellEdit.IsDirty(dgvAssociationGeneral))
                {
                    Parameter param = (Parameter)dgvAssociationGeneral.Rows[dgvAssociationGeneral.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        this.ModifyParameter();
                    }
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAssociationGeneral.CancelEdit();
            }
        }

        /// <summary>
        /// Subscribed to CellClick of both grids in InitializeComponent.
        /// </summary>
        private void dgvAssociationGeneral_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        #endregion

        #region CellEvent AccessRights

        /// <summary>
        /// Mirrors dgvAssociationGeneral_CellEndEdit, but only runs the non-empty check.
        /// </summary>
        private void dgvAccessRights_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvAccessRights.CurrentCell.RowIndex == (dgvAccessRights.RowCount - 1))
                {
                    Parameter param = (Parameter)dgvAccessRights.Rows[dgvAccessRights.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl != GridViewControlType.COMBOBOX && !dgvAccessRights.IsCurrentCellDirty)
                    {
                        this.ModifyParameterForAccessRights();

                    }
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAccessRights.CancelEdit();
            }
        }

        /// <summary>
        /// Same dirty-then-Applied pattern as the general grid, using accessRightsEdit.
        /// </summary>
        private void dgvAccessRights_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (accessRightsEdit.IsDirty(dgvAccessRights))
                {
                    accessRightsEdit.Applied();
                    Parameter param = (Parameter)dgvAccessRights.Rows[dgvAccessRights.CurrentCell.RowIndex].Tag;
                    if (!(param.DisplayControl == GridViewControlType.COMBOBOX))
                        this.ModifyParameterForAccessRights();
                }

            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAccessRights.CancelEdit();
            }
        }

        /// <summary>
        /// Blanks a value the grid cannot display, such as a combo value missing from its Items,
        /// instead of raising an error.
        /// </summary>
        private void dgvAccessRights_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvAccessRights.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Same remove-then-add subscription as the general grid, so the reused combo control holds
        /// one handler.
        /// </summary>
        private void dgvAccessRights_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                accessRightsEdit.Watch(e.Control);
                if (e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new System.EventHandler(this.dgvComboBox_AccessRight_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new System.EventHandler(this.dgvComboBox_AccessRight_SelectionChangeCommitted);
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Checks a dirty, enabled combo row when it is left; a blank value is rejected there.
        /// </summary>
        private void dgvAccessRights_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (accessRightsEdit.IsDirty(dgvAccessRights))
                {
                    Parameter param = (Parameter)dgvAccessRights.Rows[dgvAccessRights.CurrentCell.RowIndex].Tag;
                    if ((param.DisplayControl == GridViewControlType.COMBOBOX) && param.IsCellEnabled)
                    {
                        this.ModifyParameterForAccessRights();
                    }
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAccessRights.CancelEdit();
            }
        }

        /// <summary>
        /// Runs the non-empty check as soon as a combo choice is committed.
        /// </summary>
        private void dgvComboBox_AccessRight_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                this.ModifyParameterForAccessRights();
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dgvAccessRights.CancelEdit();
            }
        }

        #endregion

        /// <summary>
        /// Disposes components only when it was created; InitializeComponent here never assigns it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both grids with the same settings: no row or column headers, filled columns, edit
        /// on enter, and no user row adding, deleting or resizing. It wires their events to the
        /// handlers above; position, size and text come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsModifyAssociation));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvAssociationGeneral = new System.Windows.Forms.DataGridView();
            this.panBtns = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvAccessRights = new System.Windows.Forms.DataGridView();
            this.grpBxGeneral = new System.Windows.Forms.GroupBox();
            this.grpBxAccessRights = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssociationGeneral)).BeginInit();
            this.panBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccessRights)).BeginInit();
            this.grpBxGeneral.SuspendLayout();
            this.grpBxAccessRights.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAssociationGeneral
            // 
            this.dgvAssociationGeneral.AccessibleDescription = null;
            this.dgvAssociationGeneral.AccessibleName = null;
            this.dgvAssociationGeneral.AllowUserToAddRows = false;
            this.dgvAssociationGeneral.AllowUserToDeleteRows = false;
            this.dgvAssociationGeneral.AllowUserToOrderColumns = true;
            this.dgvAssociationGeneral.AllowUserToResizeColumns = false;
            this.dgvAssociationGeneral.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAssociationGeneral, "dgvAssociationGeneral");
            this.dgvAssociationGeneral.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAssociationGeneral.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAssociationGeneral.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAssociationGeneral.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAssociationGeneral.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssociationGeneral.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAssociationGeneral.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAssociationGeneral.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAssociationGeneral.EnableHeadersVisualStyles = false;
            this.dgvAssociationGeneral.Font = null;
            this.dgvAssociationGeneral.Name = "dgvAssociationGeneral";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAssociationGeneral.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAssociationGeneral.RowHeadersVisible = false;
            this.dgvAssociationGeneral.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssociationGeneral_CellLeave);
            this.dgvAssociationGeneral.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssociationGeneral_RowLeave);
            this.dgvAssociationGeneral.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssociationGeneral_CellEndEdit);
            this.dgvAssociationGeneral.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssociationGeneral_CellClick);
            this.dgvAssociationGeneral.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAssociationGeneral_EditingControlShowing);
            this.dgvAssociationGeneral.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAssociationGeneral_DataError);
            // 
            // panBtns
            // 
            this.panBtns.AccessibleDescription = null;
            this.panBtns.AccessibleName = null;
            resources.ApplyResources(this.panBtns, "panBtns");
            this.panBtns.BackColor = System.Drawing.SystemColors.Control;
            this.panBtns.BackgroundImage = null;
            this.panBtns.Controls.Add(this.btnCancel);
            this.panBtns.Controls.Add(this.btnOK);
            this.panBtns.Font = null;
            this.panBtns.Name = "panBtns";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panBtm
            // 
            this.panBtm.AccessibleDescription = null;
            this.panBtm.AccessibleName = null;
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.BackgroundImage = null;
            this.panBtm.Font = null;
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            this.panRight.AccessibleDescription = null;
            this.panRight.AccessibleName = null;
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.BackgroundImage = null;
            this.panRight.Font = null;
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            this.panLeft.AccessibleDescription = null;
            this.panLeft.AccessibleName = null;
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.BackgroundImage = null;
            this.panLeft.Font = null;
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            this.panTop.AccessibleDescription = null;
            this.panTop.AccessibleName = null;
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BackgroundImage = null;
            this.panTop.Font = null;
            this.panTop.Name = "panTop";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // dgvAccessRights
            // 
            this.dgvAccessRights.AccessibleDescription = null;
            this.dgvAccessRights.AccessibleName = null;
            this.dgvAccessRights.AllowUserToAddRows = false;
            this.dgvAccessRights.AllowUserToDeleteRows = false;
            this.dgvAccessRights.AllowUserToOrderColumns = true;
            this.dgvAccessRights.AllowUserToResizeColumns = false;
            this.dgvAccessRights.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvAccessRights, "dgvAccessRights");
            this.dgvAccessRights.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAccessRights.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvAccessRights.BackgroundImage = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAccessRights.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAccessRights.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAccessRights.ColumnHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAccessRights.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvAccessRights.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvAccessRights.EnableHeadersVisualStyles = false;
            this.dgvAccessRights.Font = null;
            this.dgvAccessRights.Name = "dgvAccessRights";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAccessRights.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvAccessRights.RowHeadersVisible = false;
            this.dgvAccessRights.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAccessRights_CellLeave);
            this.dgvAccessRights.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAccessRights_RowLeave);
            this.dgvAccessRights.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAccessRights_CellEndEdit);
            this.dgvAccessRights.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAssociationGeneral_CellClick);
            this.dgvAccessRights.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvAccessRights_EditingControlShowing);
            this.dgvAccessRights.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAccessRights_DataError);
            // 
            // grpBxGeneral
            // 
            this.grpBxGeneral.AccessibleDescription = null;
            this.grpBxGeneral.AccessibleName = null;
            resources.ApplyResources(this.grpBxGeneral, "grpBxGeneral");
            this.grpBxGeneral.BackgroundImage = null;
            this.grpBxGeneral.Controls.Add(this.dgvAssociationGeneral);
            this.grpBxGeneral.Font = null;
            this.grpBxGeneral.Name = "grpBxGeneral";
            this.grpBxGeneral.TabStop = false;
            // 
            // grpBxAccessRights
            // 
            this.grpBxAccessRights.AccessibleDescription = null;
            this.grpBxAccessRights.AccessibleName = null;
            resources.ApplyResources(this.grpBxAccessRights, "grpBxAccessRights");
            this.grpBxAccessRights.BackgroundImage = null;
            this.grpBxAccessRights.Controls.Add(this.dgvAccessRights);
            this.grpBxAccessRights.Font = null;
            this.grpBxAccessRights.Name = "grpBxAccessRights";
            this.grpBxAccessRights.TabStop = false;
            // 
            // fclsModifyAssociation
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.grpBxAccessRights);
            this.Controls.Add(this.grpBxGeneral);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsModifyAssociation";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssociationGeneral)).EndInit();
            this.panBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccessRights)).EndInit();
            this.grpBxGeneral.ResumeLayout(false);
            this.grpBxAccessRights.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		/// <summary>
		/// Stays null because nothing here assigns it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Shows the element's own parameters; each row's Tag holds its Parameter.
		/// </summary>
		private DataGridView dgvAssociationGeneral;
        private Panel panBtns;
        private Button btnCancel;
        private Button btnOK;
        private Panel panBtm;
        private Panel panRight;
        private Panel panLeft;
        private Panel panTop;
        /// <summary>
        /// Holds the access-rights blocks built by DisplayAccessRights; btnOK_Click reads the row
        /// positions from the same layout.
        /// </summary>
        private DataGridView dgvAccessRights;
        private Label label1;
        private GroupBox grpBxGeneral;
        private GroupBox grpBxAccessRights;

       
    }
}
