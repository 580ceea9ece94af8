/*
 * Fills and edits DataGridView grids from a Hashtable of Parameter objects in two layouts: a
 * horizontal one where each parameter owns a column, named by its Key, in one given row, and a
 * vertical one rebuilt with one row per parameter holding a name cell and a value cell. Each
 * parameter's DisplayControl picks the cell kind, and disabled parameters are greyed and made
 * read-only. The horizontal display methods save their row in the static rowIndex, which
 * EnableOrDisableCell reads, so they must run first. ValidateParam checks edited text against
 * control type and range, showing a message box on each failure.
 */
namespace EasyConnect.Configuration
{
    using System.Windows.Forms;

    using EasyConnect.GlobalData;
    using EasyConnect.EasyConnectObjects;
    using EasyConnect.SupportControls;
    
    using System.Collections;
    using System;
    using System.Drawing;
    using System.Linq;


    internal class dgvCardFns
    {
        #region Script-declare
        /// <summary>
        /// Row last passed to DisplayParameters or DisplayCPUParameters. Because it is static, it
        /// is shared by every grid and every call. EnableOrDisableCell's read-only branch writes to
        /// this row rather than to the parameter's own RowColIndex.
        /// </summary>
        private static int rowIndex = 0;
        #endregion
		/// <summary>
		/// Column names for the two-column vertical layout; DisplayVerticalParam uses each one as
		/// both the column name and the header text.
		/// </summary>
		public const string colParamName = "colParamName";
        public const string colParamValue = "colParamValue";
        #region User-declared Functions

        /// <summary>
        /// Display data for Non CPU Cards
        /// </summary>
        /// <param name="dgvParam">dgvParam</param>
        /// <param name="parameters">A Hashtable containg Parameters </param>
        public static void DisplayParameters(DataGridView dgvParam, Hashtable parameters, int dgvRowIndex, string rtuconst)
        {
            // The first cell of the target row is locked before any parameter value is written.
            dgvParam.Rows[dgvRowIndex].Cells[0].ReadOnly = true;
            // Saved for EnableOrDisableCell, which takes no row argument and greys cells in this
            // row.
            rowIndex = dgvRowIndex;

            // Hashtable enumeration order is unspecified, so the code relies on each parameter
            // writing only its own column, found by Key.
            foreach (Parameter param in parameters.Values)
            {
                // These section keys are skipped entirely: neither a heading row nor a cell value
                // is produced for them.
                if (param.Key == "General Settings" ||
                    param.Key == "Feedback Settings" ||
                    param.Key == "Command Settings" ||
                    param.Key == "Logic Settings" ||
                    param.Key == "Counter Settings")
                {
                }
                else
                {
                    // Headings are handed to dgvParamFns and get no cell value here.
                    if (param.IsHeading)
                    {
                        dgvParamFns.displayHeadingRow(dgvParam, param);
                    }
                    else
                    {
                        {
                            // A RowColIndex of -1 marks a parameter with no place in the grid, so
                            // it is left out.
                            if (param.RowColIndex != -1)
                            {
                                #region Comboboxtype
                                // Plain combo and text-type parameters keep the column's existing
                                // cell and only set its Value. The checked-combo and IP kinds
                                // replace the cell object itself with a new custom cell.
                                if (param.DisplayControl == GlobalData.GridViewControlType.COMBOBOX)
                                {
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;

                                }

                                else if (param.DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB)
                                {
                                    // A fresh cell is built on each call, with its items taken
                                    // from the DisplayList display texts in list order, and is
                                    // then assigned over the grid cell.
                                    CheckedComboBoxCell ChkCbo = new CheckedComboBoxCell();

                                    foreach (GlobalData.ComboBoxRange range in param.DisplayList)
                                    {
                                        ChkCbo.Items.Add(range.displayText);

                                    }
                                    ChkCbo.Value = param.CellValue;
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key] = ChkCbo;

                                }
                                else if (param.DisplayControl == GlobalData.GridViewControlType.IPADDRESS)
                                {
                                    IPAddressCell IPCell = new IPAddressCell();
                                    IPCell.Value = param.CellValue;
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key] = IPCell;
                                }
                                #endregion
                                else if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.FLOATTEXTBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.PHONENUMBER)
                                {
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;
                                }

                                #region enabledisabled indup

                                // Only disabled parameters are passed on, so this method never
                                // makes an earlier greyed cell editable again.
                                if (!param.IsCellEnabled)
                                {
                                    EnableOrDisableCell(dgvParam, param);
                                }
                                #endregion
                                // This runs for every kind, including those handled above, so the
                                // value ends up as CellValue whenever the Key names an existing
                                // column. For replaced cells this writes the value to the new cell
                                // a second time.
                                if (dgvParam.Columns.Contains(param.Key))
                                {

                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Display data for CPU Cards
        /// </summary>
        /// <param name="dgvParam">dgvParam</param>
        /// <param name="parameters">A Hashtable containg Parameters </param>
        public static void DisplayCPUParameters(DataGridView dgvParam, Hashtable parameters, int dgvRowIndex, string rtuconst)
        {
            // Same flow as DisplayParameters, except that only the keys PNO, TAGNAME, DESC and
            // NAME are shown and PNO gets a composite value.
            dgvParam.Rows[dgvRowIndex].Cells[0].ReadOnly = true;
            rowIndex = dgvRowIndex;

            string pno = string.Empty;
            foreach (Parameter param in parameters.Values)
            {
                if (param.Key == "PNO" ||
                param.Key == "TAGNAME" ||
                    param.Key == "DESC" || param.Key == "NAME")//cpu card
                   
                {
                    if (param.IsHeading)
                    {
                        dgvParamFns.displayHeadingRow(dgvParam, param);
                    }
                    else
                    {
                            // pno is cleared for each non-heading parameter, so only the PNO pass
                            // carries a composed number into the final write below.
                            pno = string.Empty;

                            if (param.RowColIndex != -1)
                            {
                                #region Comboboxtype
                                if (param.DisplayControl == GlobalData.GridViewControlType.COMBOBOX)
                                {
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;

                                }

                                else if (param.DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB)
                                {
                                    CheckedComboBoxCell ChkCbo = new CheckedComboBoxCell();

                                    foreach (GlobalData.ComboBoxRange range in param.DisplayList)
                                    {
                                        ChkCbo.Items.Add(range.displayText);

                                    }
                                    ChkCbo.Value = param.CellValue;
                                 
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key] = ChkCbo;

                                }
                                else if (param.DisplayControl == GlobalData.GridViewControlType.IPADDRESS)
                                {
                                    IPAddressCell IPCell = new IPAddressCell();
                                    IPCell.Value = param.CellValue;
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key] = IPCell;
                                }
                                #endregion
                                else if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.FLOATTEXTBOX
                                    || param.DisplayControl == GlobalData.GridViewControlType.PHONENUMBER)
                                {
                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;
                                    if (param.Key == "PNO")
                                    {


                                        // The Hashtable indexer yields null for a missing key, so
                                        // without a CNO entry the plain PNO value is used. With
                                        // CNO "2" and PNO "5", the cell shows "2.5".
                                        if ((Parameter)parameters["CNO"] != null)

                                            pno = ((Parameter)parameters["CNO"]).CellValue + "." + param.CellValue;
                                        else
                                            pno = param.CellValue;
                                        dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = pno;
                                    }

                                }
                                // NAME is forced to enabled on the Parameter object itself, so it
                                // is never greyed here and stays enabled for later users of that
                                // object.
                                if (param.Key == "NAME")
                                {
                                    param.IsCellEnabled = true;
                                }
                                #region enabledisabled indup

                                if (!param.IsCellEnabled)
                                {
                                    EnableOrDisableCell(dgvParam, param);
                                }
                                #endregion
                                if (dgvParam.Columns.Contains(param.Key))
                                {

                                    dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = param.CellValue;
                                    // For PNO this overwrites the plain CellValue just written
                                    // with pno, so the composed number is what remains in the
                                    // cell.
                                    if (param.Key == "PNO")
                                    {

                                        dgvParam.Rows[dgvRowIndex].Cells[param.Key].Value = pno;
                                    }
                                }

                            }


                    }
                }
            }
        }
        

        public static void DisplayVerticalParam(DataGridView dgvParam, Hashtable parameters)
        {
            // This local hides the static field of the same name, so the vertical layout leaves
            // the shared row position untouched.
            int rowIndex;
          
            // The grid is rebuilt from scratch: all rows and columns are cleared, then a read-only
            // name column and a value column are added.
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            if (!dgvParam.Columns.Contains(colParamValue))
            {
                dgvParam.Columns.Add(colParamValue, colParamValue);
            }
            // For each position i, the whole table is scanned for parameters whose RowColIndex
            // equals i, so rows come out sorted by RowColIndex. Indexes below 0 or at least Count
            // are never shown, and equal indexes each get their own row. Example: with 3
            // parameters at indexes 0, 2 and 5, only the first two appear.
            for (int i = 0; i < parameters.Count; i++)
            {

                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex == i)
                    {
                        rowIndex = dgvParam.Rows.Add();
                        // The row Tag holds the Parameter itself, linking the row back to its
                        // source object.
                        dgvParam.Rows[rowIndex].Tag = param;
                        dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;
                        // Only TEXTBOX, COMBOBOX and the checked-combo kinds fill the value cell;
                        // any other control kind gets a row with just the name.
                        if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX)
                        {
                            dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                        }
                        else if (param.DisplayControl == GlobalData.GridViewControlType.COMBOBOX)
                        {
                            DataGridViewComboBoxCell ComboCell = new DataGridViewComboBoxCell();
                            foreach (object obj in param.DisplayList)
                            {
                                GlobalData.ComboBoxRange range = (GlobalData.ComboBoxRange)obj;
                                ComboCell.Items.Add(range.displayText);
                            }
                            ComboCell.Value = param.CellValue;
                            dgvParam.Rows[rowIndex].Cells[colParamValue] = ComboCell;
                        }
                        else if (param.DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX
                            || param.DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB)
                        {
                            CheckedComboBoxCell ChkCbo = new CheckedComboBoxCell();
                            
                            foreach (object obj in param.DisplayList)
                            {
                                GlobalData.ComboBoxRange range = (GlobalData.ComboBoxRange)obj;
                                ChkCbo.Items.Add(range.displayText);
                            }
                                ChkCbo.Value = param.CellValue;
                            dgvParam.Rows[rowIndex].Cells[colParamValue] = ChkCbo;
                        }

                        #region Highlight readonly cells
                        if (!param.IsCellEnabled)
                        {
                            // The row just added is passed, since the loop index i can differ from
                            // it when an index below i was skipped.
                            EnableOrDisableVerticalCell(dgvParam, param, rowIndex);
                        }
                        #endregion

                    }
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the whole row from the parameter's IsCellEnabled flag, using light grey
        /// for locked rows and the system window colour for editable ones.
        /// </summary>
        public static void EnableOrDisableVerticalCell(DataGridView dgvParam, Parameter param, int rowIndex)
        {

            if (param.IsCellEnabled == true)
            {
                dgvParam.Rows[rowIndex].ReadOnly = false;
                dgvParam.Rows[rowIndex].DefaultCellStyle.BackColor = SystemColors.Window;
            }
            else
            {
                dgvParam.Rows[rowIndex].ReadOnly = true;
                dgvParam.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Sets one cell's ReadOnly flag and colours from IsCellEnabled. The enabled branch finds
        /// the row by param.RowColIndex and the disabled branch by the static rowIndex, so the
        /// disabled branch needs a prior DisplayParameters or DisplayCPUParameters call on the
        /// intended row.
        /// </summary>
        private static void EnableOrDisableCell(DataGridView dgvParam, Parameter param)
        {
            if (param.IsCellEnabled == true)
            {
                dgvParam.Rows[param.RowColIndex].Cells[param.Key].ReadOnly = false;
                dgvParam.Rows[param.RowColIndex].Cells[param.Key].Style.BackColor = SystemColors.Window;
                dgvParam.Rows[param.RowColIndex].Cells[param.Key].Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                dgvParam.Rows[rowIndex].Cells[param.Key].ReadOnly = true;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.BackColor = Color.LightGray;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Same as EnableOrDisableCell but with an explicit row; an enabled cell also gets a lime
        /// selection colour instead of the window colour.
        /// </summary>
        public static void EnableDisableCell(DataGridView dgvParam, Parameter param, int rowIndex)
        {
            if (param.IsCellEnabled == true)
            {
                dgvParam.Rows[rowIndex].Cells[param.Key].ReadOnly = false;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.BackColor = SystemColors.Window;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.SelectionBackColor = Color.Lime;
            }
            else
            {
                dgvParam.Rows[rowIndex].Cells[param.Key].ReadOnly = true;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.BackColor = Color.LightGray;
                dgvParam.Rows[rowIndex].Cells[param.Key].Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// With enable false, the row is made editable with default colours. With enable true, it
        /// is locked in dark grey unless its TYPE cell reads "Double Indication"; in that case it
        /// stays editable, a message is shown and false is returned. The true case needs a TYPE
        /// column whose value is non-null.
        /// </summary>
        public static bool EnableDisableRow(DataGridView dgvParam, int rowIndex, bool enable)
        {
            if (enable == false)
            {
                dgvParam.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Empty;
                dgvParam.Rows[rowIndex].ReadOnly = false;
            }
            else
            {
                if (dgvParam.Rows[rowIndex].Cells["TYPE"].Value.ToString() != "Double Indication")
                {
                    dgvParam.Rows[rowIndex].DefaultCellStyle.BackColor = Color.DarkGray;
                    dgvParam.Rows[rowIndex].ReadOnly = true;
                }
                else
                {
                    dgvParam.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Empty;
                    dgvParam.Rows[rowIndex].ReadOnly = false;

                    MessageBox.Show(EasyConnect.Resource.thetypeforcurrentrowcantbeset);
                    return false;
                }
            }

            // Every path except the refused "Double Indication" case ends here with true.
            return true;
        }

        public static bool ValidateParam(Parameter param, string newXmlValue)
        {

            string protocol = ProtocolList.getProtocol("NULL");
            // Range rules apply only to TEXTBOX parameters whose first DisplayList entry is a
            // TextBoxRange; its minRange and maxRange bound the value inclusively.
            if (param.DisplayControl == GlobalData.GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                double minRange = ((TextBoxRange)param.DisplayList[0]).minRange;
                double maxRange = ((TextBoxRange)param.DisplayList[0]).maxRange;
                // MAXEU and MINEU accept decimals, while every other ranged textbox must hold a
                // whole number.
                if (param.Key == "MAXEU" || param.Key == "MINEU")
                {
                    if (!EasyConnect.GlobalData.GeneralValidation.IsFloat(newXmlValue))
                    {
                        System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.enterafloatvaluefor + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // Bounds are inclusive: with minRange -10 and maxRange 10, "10" passes and
                    // "10.5" fails, and the message names both bounds.
                    if (!EasyConnect.GlobalData.GeneralValidation.IsFloat(newXmlValue) || Convert.ToDouble(newXmlValue) < minRange || Convert.ToDouble(newXmlValue) > maxRange)
                    {
                        System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.enter + " " + param.HeaderText + " " + EasyConnect.Resource.valuebetween
                            + " " + minRange + " " + EasyConnect.Resource.and + " " + maxRange, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                { 
                if(!EasyConnect.GlobalData.GeneralValidation.IsNumber(newXmlValue))
                {
                  System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.enteranintegervaluefor + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  return false;
                }
                // IsInt64 is tested before Convert.ToInt64, which would throw on text outside the
                // long range; the long is then compared with the double bounds. With range 0 to
                // 100, "150" fails here.
                if(!EasyConnect.GlobalData.GeneralValidation.IsInt64(newXmlValue) || Convert.ToInt64(newXmlValue) <
                minRange ||
                Convert.ToInt64(newXmlValue) > maxRange) {
                  System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.enter + " " + param.HeaderText + " " +
                  EasyConnect.Resource.valuebetween +
                  " " +
                  minRange +
                  " " +
                  EasyConnect.Resource.and +
                  " " +
                  maxRange, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  return false;
                }
              }
            }
           
            // Checked combos must have something selected: a null or empty value is refused.
            if (param.DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX
                || param.DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB)
            {
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.select + " " + param.HeaderText + " " + EasyConnect.Resource.fromthelist, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Float text boxes only need to parse as a float in the current culture; no range is
            // applied.
            if (param.DisplayControl == GlobalData.GridViewControlType.FLOATTEXTBOX)
            {
                float val = 0;
                if (!float.TryParse(newXmlValue, out val))
                {
                    System.Windows.Forms.MessageBox.Show(EasyConnect.Resource.enterafloatvaluefor + " " + param.HeaderText + ".", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Reached when no rule failed, including every control kind that has no rule above.
            return true;
        }

        /// <summary>
        /// Writes the parameter's value into its named column of the given row; a missing column or
        /// a row at or past RowCount is ignored without notice.
        /// </summary>
        public static void changeCellValue(DataGridView dgvParam, int rowIndex, Parameter param)
        {
            if(dgvParam.Columns.Contains(param.Key))
            {
                if(rowIndex<dgvParam.RowCount)
                dgvParam.Rows[rowIndex].Cells[param.Key].Value = param.CellValue;
            }
        }

        /// <summary>
        /// Column 1 is the value column in the layout built by DisplayVerticalParam; unlike
        /// changeCellValue, this method makes no bounds check.
        /// </summary>
        public static void changeVerticalCellValue(DataGridView dgvParam, int rowIndex, Parameter param)
        {
            dgvParam.Rows[rowIndex].Cells[1].Value = param.CellValue;
        }
        #endregion
    }
}
