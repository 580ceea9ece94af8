/*
 * Builds a Windows Forms DataGridView of parameters and checks values the user types into it. Each
 * Display method clears the grid and adds a read-only name column and a value column. It then
 * walks the parameters in RowColIndex order, stores each Parameter in its row's Tag, and puts in a
 * value cell of the kind its DisplayControl names. Heading rows get their own styling, and
 * read-only or editable state is painted from IsCellEnabled. After a dependent change,
 * ModifyDependencyParameters rewrites the cells of changed parameters in place, finding their rows
 * by RowColIndex, so that index must still match the grid row. ValidateParam stands apart: it runs
 * a chain of checks on a new value, shows a message box at the first failure and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EasyConnect.GlobalData;
using EasyConnect.SupportControls;
using EasyConnect.EasyConnectObjects;
using System.Collections;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// Class library contains functions for
    /// loading parameters in data grid view and
    /// validating data grid view behaviour
    /// </summary>
    public class dgvParamFns
    {
        #region Variable(s)

        /// <summary>
        /// Each constant is passed to Columns.Add as both the column name and its header text.
        /// Cells are then looked up by these names, so changing a constant also changes the visible
        /// header.
        /// </summary>
        public const string colParamName = "colParamName";
        public const string colParamValue = "colParamValue";
        /// <summary>
        /// Only DisplayParametersForMultipleRows adds this column. In every other layout the grid
        /// has just the name and value columns.
        /// </summary>
        public const string colParamCheck = "colParamCheck";

        #endregion

        #region Display

        /// <summary>
        /// Shows every parameter of the hashtable as one row. A parameter's RowColIndex is both its
        /// display position and the grid row it ends up in. Unlike the overloads that take flags,
        /// this one paints the enabled state of every non-heading row, so editable cells are also
        /// reset to the window colour.
        /// </summary>
        public static void DisplayParameters(DataGridView dgvParam, Hashtable parameters)
        {
            // The grid's binding context is made now: made the first time a combo cell starts an
            // edit, Mono re-binds the grid then and ends that edit with no editing control.
            if (dgvParam.BindingContext == null)
                dgvParam.BindingContext = new BindingContext();
            // Rows are cleared before columns, and both are rebuilt on each call. A second call on
            // the same grid therefore replaces the old layout rather than adding to it.
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            // Columns.Add with a name and header makes text-box columns, so each value cell starts
            // as an empty DataGridViewTextBoxCell. The branches below swap in a specialised cell.
            // A DisplayControl that no branch handles keeps that empty text cell.
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);

            // The outer index counts from 0 to Count-1, and for each value the inner loop scans
            // every parameter for a matching RowColIndex, so rows come out sorted by it. The row
            // helpers look rows up by RowColIndex, not by the row just added, so the indices must
            // run 0, 1, 2… with no gaps. A parameter whose index is Count or more is never shown.
            // Two parameters with the same index each get a row.
            for (int index = 0; index < parameters.Count; index++)
            {
                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex != index)
                        continue;

                    int rowIndex = dgvParam.Rows.Add();
                    // The row keeps a reference to its Parameter object, not a copy of its values.
                    // Changes made later through the Tag act on the same object held in the
                    // hashtable.
                    dgvParam.Rows[rowIndex].Tag = param;
                    dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                    // Heading rows keep the default text cell in the value column. The continue
                    // also skips the enable painting, so a heading's look comes only from
                    // displayHeadingRow.
                    if (param.IsHeading)
                    {
                        displayHeadingRow(dgvParam, param);
                        continue;
                    }

                    // The combo's items are the displayText of each ComboBoxRange, in DisplayList
                    // order. The cell value is then CellValue, which is expected to match one of
                    // those texts.
                    if (param.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            comboCell.Items.Add(range.displayText);
                        comboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                    {
                        CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            checkedComboCell.Items.Add(range.displayText);
                        checkedComboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                    {
                        IPAddressCell ipCell = new IPAddressCell();
                        ipCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        MACAddressCell macAddressCell = new MACAddressCell();
                        macAddressCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDR)
                    {
                        MACAddrCell macAddrCell = new MACAddrCell();
                        macAddrCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                    {
                        dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                    }
                    else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        // Long values are cut for display only. A 2500-character value shows its
                        // first 1000 characters plus "...", which is 1003 in all. A 1999-character
                        // value is shown whole. CellValue must not be null here, because Length is
                        // read on it.
                        if (param.CellValue.Length >= 2000)
                            linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                        else
                            linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                    {
                        DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                        fileCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                    {
                        // The time cell is given the parameter's Format when it is built, before
                        // its value is set from CellValue.
                        DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                        timeCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                    {
                        IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                        ipV6Cell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATALIST)
                    {
                        // DATALIST values are shown in a link cell with the same styling as
                        // passwords, but they are never shortened, whatever their length.
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }

                    // The row for this parameter already exists, because EnableOrDisableCell finds
                    // it by RowColIndex and the row was added just above.
                    EnableOrDisableCell(dgvParam, param);
                }
            }
        }

        /// <summary>
        /// Same row building as the first overload, with a different rule for enablement. When
        /// isDiag is false, the enabled flags of the parameters keyed "IC", "ID", "GPC" and "SPO"
        /// are set from SPO's XML text before any row is drawn. Unlike the first overload, it does
        /// not create a binding context and has no DATALIST branch.
        /// </summary>
        public static void DisplayParameters(DataGridView dgvParam, Hashtable parameters, bool containsMap, bool isDiag)
        {
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);

            if (!isDiag)
            {
                // The flags are written onto the shared Parameter objects, so they persist after
                // the grid is drawn. When isDiag is false, all four keys must be in the hashtable,
                // because each lookup is cast and dereferenced directly. In the else branch SPO's
                // own flag is left as it was.
                if (((Parameter)parameters["SPO"]).XmlInnerText != "0.0.0.0.0.0")
                {
                    ((Parameter)parameters["IC"]).IsCellEnabled = false;
                    ((Parameter)parameters["ID"]).IsCellEnabled = false;
                    ((Parameter)parameters["GPC"]).IsCellEnabled = false;
                    ((Parameter)parameters["SPO"]).IsCellEnabled = true;
                }
                else
                {
                    ((Parameter)parameters["IC"]).IsCellEnabled = true;
                    ((Parameter)parameters["ID"]).IsCellEnabled = true;
                    ((Parameter)parameters["GPC"]).IsCellEnabled = true;
                }
            }

            for (int index = 0; index < parameters.Count; index++)
            {
                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex != index)
                        continue;

                    int rowIndex = dgvParam.Rows.Add();
                    dgvParam.Rows[rowIndex].Tag = param;
                    dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                    if (param.IsHeading)
                    {
                        displayHeadingRow(dgvParam, param);
                        continue;
                    }

                    if (param.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            comboCell.Items.Add(range.displayText);
                        comboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                    {
                        CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            checkedComboCell.Items.Add(range.displayText);
                        checkedComboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                    {
                        IPAddressCell ipCell = new IPAddressCell();
                        ipCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        MACAddressCell macAddressCell = new MACAddressCell();
                        macAddressCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDR)
                    {
                        MACAddrCell macAddrCell = new MACAddrCell();
                        macAddrCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                    {
                        dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                    }
                    else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        if (param.CellValue.Length >= 2000)
                            linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                        else
                            linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                    {
                        DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                        fileCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                    {
                        DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                        timeCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                    {
                        IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                        ipV6Cell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                    }

                    // Only disabled cells are repainted. Enabled cells keep the grid's default
                    // style, so a cell that was grey in an earlier layout is not whitened here.
                    if (!param.IsCellEnabled)
                        EnableOrDisableCell(dgvParam, param);
                }
            }
        }

        /// <summary>
        /// A layout in which every parameter is made read-only except those keyed "OBIS" and
        /// "NAME". It adds TIME_HH_MM cells, but has no DATALIST branch.
        /// </summary>
        public static void DisplayParameters(DataGridView dgvParam, Hashtable parameters, int isSpoRow)
        {
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);

            // Every parameter's IsCellEnabled is cleared first, then the two keys are turned back
            // on. The hashtable must contain "OBIS" and "NAME". The changed flags stay on the
            // Parameter objects for later callers.
            foreach (Parameter param in parameters.Values)
                param.IsCellEnabled = false;
            ((Parameter)parameters["OBIS"]).IsCellEnabled = true;
            ((Parameter)parameters["NAME"]).IsCellEnabled = true;

            for (int index = 0; index < parameters.Count; index++)
            {
                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex != index)
                        continue;

                    int rowIndex = dgvParam.Rows.Add();
                    dgvParam.Rows[rowIndex].Tag = param;
                    dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                    if (param.IsHeading)
                    {
                        displayHeadingRow(dgvParam, param);
                        continue;
                    }

                    if (param.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            comboCell.Items.Add(range.displayText);
                        comboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                    {
                        CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            checkedComboCell.Items.Add(range.displayText);
                        checkedComboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                    {
                        IPAddressCell ipCell = new IPAddressCell();
                        ipCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        MACAddressCell macAddressCell = new MACAddressCell();
                        macAddressCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDR)
                    {
                        MACAddrCell macAddrCell = new MACAddrCell();
                        macAddrCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                    {
                        dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                    }
                    else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        if (param.CellValue.Length >= 2000)
                            linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                        else
                            linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                    {
                        DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                        fileCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                    {
                        DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                        timeCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                    {
                        IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                        ipV6Cell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        // TIME_HH_MM values get a TimeStampHHMM cell. Only this overload,
                        // DisplayParametersforLogic and DisplayParams handle this control type.
                        TimeStampHHMM timeStampCell = new TimeStampHHMM();
                        timeStampCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeStampCell;
                    }

                    if (!param.IsCellEnabled)
                        EnableOrDisableCell(dgvParam, param);
                }
            }
        }

        /// <summary>
        /// Shows a window of the parameters whose RowColIndex starts at num, or at num-1 when
        /// isModify is false. After display, each shown parameter's RowColIndex is rewritten to its
        /// row in this grid, so later row lookups by RowColIndex land on the right row.
        /// </summary>
        public static void DisplayParametersforLogic(DataGridView dgvParam, Hashtable parameters, int num, bool isModify)
        {
            // The grid's binding context is made now: made the first time a combo cell starts an
            // edit, Mono re-binds the grid then and ends that edit with no editing control.
            if (dgvParam.BindingContext == null)
                dgvParam.BindingContext = new BindingContext();
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);

            // Lowering num moves the window back one index when not modifying. For example, num 5
            // with isModify false looks for indices 4, 5, 6 and so on.
            if (!isModify)
                num--;

            for (int index = 0; index < parameters.Count; index++)
            {
                foreach (Parameter param in parameters.Values)
                {
                    // With num at 4 and five parameters, indices 4 to 8 are tried in turn. Each
                    // hit goes to the next free row, so RowColIndex 4 lands in row 0.
                    if (param.RowColIndex != index + num)
                        continue;

                    int rowIndex = dgvParam.Rows.Add();
                    dgvParam.Rows[rowIndex].Tag = param;
                    // This rewrite is why displayHeadingRow can use the plain RowColIndex here. It
                    // is also why ChangeCellValue, called through ModifyDependencyParameters with
                    // this grid, later finds the same row.
                    param.RowColIndex = rowIndex;
                    dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                    if (param.IsHeading)
                    {
                        displayHeadingRow(dgvParam, param);
                        continue;
                    }

                    if (param.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            comboCell.Items.Add(range.displayText);
                        comboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                    {
                        CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            checkedComboCell.Items.Add(range.displayText);
                        checkedComboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                    {
                        IPAddressCell ipCell = new IPAddressCell();
                        ipCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        MACAddressCell macAddressCell = new MACAddressCell();
                        macAddressCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDR)
                    {
                        MACAddrCell macAddrCell = new MACAddrCell();
                        macAddrCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                    {
                        dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                    }
                    else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        if (param.CellValue.Length >= 2000)
                            linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                        else
                            linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                    {
                        DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                        fileCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                    {
                        DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                        timeCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                    {
                        IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                        ipV6Cell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        TimeStampHHMM timeStampCell = new TimeStampHHMM();
                        timeStampCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeStampCell;
                    }

                    // The row index is passed in directly rather than read from RowColIndex,
                    // although the two are equal after the rewrite above.
                    if (!param.IsCellEnabled)
                        EnableOrDisableCellTabParam(dgvParam, param, rowIndex);
                }
            }
        }

        /// <summary>
        /// Styles the row at param.RowColIndex as a section heading. The name is bold white on the
        /// grid's line colour, and the value cell is read-only and filled with the same colour.
        /// Selection colours are set the same as normal colours, so a selected heading looks
        /// unchanged.
        /// </summary>
        public static void displayHeadingRow(DataGridView dgvParam, Parameter param)
        {
            DataGridViewRow row = dgvParam.Rows[param.RowColIndex];
            row.Cells[colParamValue].ReadOnly = true;
            row.Cells[colParamName].Style.Font = new Font(dgvParam.Font, FontStyle.Bold);
            row.Cells[colParamName].Style.ForeColor = Color.White;
            row.Cells[colParamName].Style.SelectionForeColor = Color.White;
            row.Cells[colParamName].Style.BackColor = dgvParam.GridColor;
            row.Cells[colParamName].Style.SelectionBackColor = dgvParam.GridColor;
            row.Cells[colParamValue].Style.BackColor = dgvParam.GridColor;
            row.Cells[colParamValue].Style.SelectionBackColor = dgvParam.GridColor;
        }

        /// <summary>
        /// Builds a three-column layout: a check box, then name, then value. One row is added per
        /// parameter, ordered by RowColIndex. Every non-heading value cell is left editable and
        /// white, whatever IsCellEnabled says.
        /// </summary>
        public static void DisplayParametersForMultipleRows(DataGridView dgvParam, Hashtable parameters)
        {
            // The SortedDictionary gives ascending RowColIndex order without the nested scan used
            // elsewhere. Its Add throws ArgumentException if two parameters share a RowColIndex.
            SortedDictionary<int, Parameter> sortedParams = new SortedDictionary<int, Parameter>();
            foreach (Parameter param in parameters.Values)
                sortedParams.Add(param.RowColIndex, param);

            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamCheck, colParamCheck);
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);
            dgvParam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Column 0 is the check column because it was added first. It gets a width of 60 and
            // centred content.
            dgvParam.Columns[0].Width = 60;
            dgvParam.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            foreach (KeyValuePair<int, Parameter> entry in sortedParams)
            {
                Parameter param = entry.Value;
                int rowIndex = dgvParam.Rows.Add();
                dgvParam.Rows[rowIndex].Tag = param;

                DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
                // Every row starts checked, and its check cell is marked selected.
                checkCell.Value = true;
                dgvParam.Rows[rowIndex].Cells[colParamCheck] = checkCell;
                dgvParam.Rows[rowIndex].Cells[colParamCheck].Selected = true;
                dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                if (param.IsHeading)
                {
                    // displayHeadingRow finds the row by RowColIndex, while rows here are numbered
                    // by sort order. The two agree only when the indices run 0, 1, 2… with no
                    // gaps.
                    displayHeadingRow(dgvParam, param);
                    continue;
                }

                if (param.DisplayControl == GridViewControlType.COMBOBOX)
                {
                    DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                    foreach (ComboBoxRange range in param.DisplayList)
                        comboCell.Items.Add(range.displayText);
                    comboCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                }
                else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                {
                    CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                    foreach (ComboBoxRange range in param.DisplayList)
                        checkedComboCell.Items.Add(range.displayText);
                    checkedComboCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                }
                else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                {
                    IPAddressCell ipCell = new IPAddressCell();
                    ipCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                }
                else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                {
                    MACAddressCell macAddressCell = new MACAddressCell();
                    macAddressCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                }
                else if (param.DisplayControl == GridViewControlType.MACADDR)
                {
                    MACAddrCell macAddrCell = new MACAddrCell();
                    macAddrCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                }
                else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                {
                    dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                }
                else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                {
                    DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                    linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                    linkCell.ActiveLinkColor = Color.Black;
                    if (param.CellValue.Length >= 2000)
                        linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                    else
                        linkCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                }
                else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                {
                    DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                    fileCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                }
                else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                {
                    DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                    timeCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                }
                else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                {
                    IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                    ipV6Cell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                }
                else if (param.DisplayControl == GridViewControlType.DATALIST)
                {
                    DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                    linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                    linkCell.ActiveLinkColor = Color.Black;
                    linkCell.Value = param.CellValue;
                    dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                }

                // This makes the value cell editable with a white background whether or not the
                // parameter is enabled. Heading rows skip this through the continue above.
                dgvParam.Rows[rowIndex].Cells[colParamValue].ReadOnly = false;
                dgvParam.Rows[rowIndex].Cells[colParamValue].Style.BackColor = Color.White;
                dgvParam.Rows[rowIndex].Cells[colParamValue].Style.SelectionBackColor = Color.White;
            }
        }

        /// <summary>
        /// Like the first overload, but for parameters whose RowColIndex starts at startIndex
        /// instead of 0. Row positions are recovered by subtracting startIndex.
        /// </summary>
        public static void DisplayParams(DataGridView dgvParam, Hashtable parameters, int startIndex)
        {
            dgvParam.Rows.Clear();
            dgvParam.Columns.Clear();
            dgvParam.Columns.Add(colParamName, colParamName);
            dgvParam.Columns[colParamName].ReadOnly = true;
            dgvParam.Columns.Add(colParamValue, colParamValue);

            // With startIndex 10 and three parameters, indices 10, 11 and 12 are tried. They land
            // in rows 0, 1 and 2, and the helpers compute each row as RowColIndex - 10.
            for (int index = startIndex; index < parameters.Count + startIndex; index++)
            {
                foreach (Parameter param in parameters.Values)
                {
                    if (param.RowColIndex != index)
                        continue;

                    int rowIndex = dgvParam.Rows.Add();
                    dgvParam.Rows[rowIndex].Tag = param;
                    dgvParam.Rows[rowIndex].Cells[colParamName].Value = param.HeaderText;

                    if (param.IsHeading)
                    {
                        // This overload of displayHeadingRow subtracts startIndex. The
                        // one-argument version would look at row RowColIndex and miss the row just
                        // added.
                        displayHeadingRow(dgvParam, param, startIndex);
                        continue;
                    }

                    if (param.DisplayControl == GridViewControlType.COMBOBOX)
                    {
                        DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            comboCell.Items.Add(range.displayText);
                        comboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = comboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
                    {
                        CheckedComboBoxCell checkedComboCell = new CheckedComboBoxCell();
                        foreach (ComboBoxRange range in param.DisplayList)
                            checkedComboCell.Items.Add(range.displayText);
                        checkedComboCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = checkedComboCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESS)
                    {
                        IPAddressCell ipCell = new IPAddressCell();
                        ipCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDRESS)
                    {
                        MACAddressCell macAddressCell = new MACAddressCell();
                        macAddressCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddressCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.MACADDR)
                    {
                        MACAddrCell macAddrCell = new MACAddrCell();
                        macAddrCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = macAddrCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
                    {
                        dgvParam.Rows[rowIndex].Cells[colParamValue].Value = param.CellValue;
                    }
                    else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        if (param.CellValue.Length >= 2000)
                            linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                        else
                            linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.FILEOPEN)
                    {
                        DGVOpenFileDialogCell fileCell = new DGVOpenFileDialogCell();
                        fileCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = fileCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
                    {
                        DataGridViewTimeCell timeCell = new DataGridViewTimeCell(param.Format);
                        timeCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
                    {
                        IPAddressCellV6 ipV6Cell = new IPAddressCellV6();
                        ipV6Cell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = ipV6Cell;
                    }
                    else if (param.DisplayControl == GridViewControlType.TIME_HH_MM)
                    {
                        TimeStampHHMM timeStampCell = new TimeStampHHMM();
                        timeStampCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = timeStampCell;
                    }
                    else if (param.DisplayControl == GridViewControlType.DATALIST)
                    {
                        DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                        linkCell.LinkBehavior = LinkBehavior.NeverUnderline;
                        linkCell.ActiveLinkColor = Color.Black;
                        linkCell.Value = param.CellValue;
                        dgvParam.Rows[rowIndex].Cells[colParamValue] = linkCell;
                    }

                    if (!param.IsCellEnabled)
                        EnableOrDisableCell(dgvParam, param, startIndex);
                }
            }
        }

        /// <summary>
        /// Paints the value cell at row RowColIndex - index. Enabled cells become editable on the
        /// window colour, and disabled ones read-only on light grey. Selection uses the same
        /// colour, so the grey stays visible when the cell is selected.
        /// </summary>
        private static void EnableOrDisableCell(DataGridView dgvParam, Parameter param, int index)
        {
            DataGridViewCell valueCell = dgvParam.Rows[param.RowColIndex - index].Cells[colParamValue];
            if (param.IsCellEnabled)
            {
                valueCell.ReadOnly = false;
                valueCell.Style.BackColor = SystemColors.Window;
                valueCell.Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                valueCell.ReadOnly = true;
                valueCell.Style.BackColor = Color.LightGray;
                valueCell.Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Same heading styling as the two-argument version, but on row RowColIndex - index, to
        /// match grids filled by DisplayParams.
        /// </summary>
        public static void displayHeadingRow(DataGridView dgvParam, Parameter param, int index)
        {
            DataGridViewRow row = dgvParam.Rows[param.RowColIndex - index];
            row.Cells[colParamValue].ReadOnly = true;
            row.Cells[colParamName].Style.Font = new Font(dgvParam.Font, FontStyle.Bold);
            row.Cells[colParamName].Style.ForeColor = Color.White;
            row.Cells[colParamName].Style.SelectionForeColor = Color.White;
            row.Cells[colParamName].Style.BackColor = dgvParam.GridColor;
            row.Cells[colParamName].Style.SelectionBackColor = dgvParam.GridColor;
            row.Cells[colParamValue].Style.BackColor = dgvParam.GridColor;
            row.Cells[colParamValue].Style.SelectionBackColor = dgvParam.GridColor;
        }

        /// <summary>
        /// Paints the enabled state on an explicit row rather than one derived from RowColIndex.
        /// Used where the caller already knows the row.
        /// </summary>
        private static void EnableOrDisableCellTabParam(DataGridView dgvParam, Parameter param, int rowindex)
        {
            DataGridViewCell valueCell = dgvParam.Rows[rowindex].Cells[colParamValue];
            if (param.IsCellEnabled)
            {
                valueCell.ReadOnly = false;
                valueCell.Style.BackColor = SystemColors.Window;
                valueCell.Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                valueCell.ReadOnly = true;
                valueCell.Style.BackColor = Color.LightGray;
                valueCell.Style.SelectionBackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Paints the value cell at row param.RowColIndex. That index must equal the grid row, as
        /// it does for grids built by the Display methods above from indices starting at 0.
        /// </summary>
        public static void EnableOrDisableCell(DataGridView dgvParam, Parameter param)
        {
            DataGridViewCell valueCell = dgvParam.Rows[param.RowColIndex].Cells[colParamValue];
            if (param.IsCellEnabled)
            {
                valueCell.ReadOnly = false;
                valueCell.Style.BackColor = SystemColors.Window;
                valueCell.Style.SelectionBackColor = SystemColors.Window;
            }
            else
            {
                valueCell.ReadOnly = true;
                valueCell.Style.BackColor = Color.LightGray;
                valueCell.Style.SelectionBackColor = Color.LightGray;
            }
        }

        #endregion

        #region Dependency

        /// <summary>
        /// Rewrites the value cell of one already-displayed parameter after its value or options
        /// changed. For most control types the existing cell is cast and updated in place, so the
        /// cell must already be of the type the branch expects. CHECKEDCOMBOBOX, MACADDRESS,
        /// IPADDRESSV6 and TIME_HH_MM parameters are left unchanged.
        /// </summary>
        private static void ChangeCellValue(DataGridView dgvParam, Parameter param)
        {
            DataGridViewRow row = dgvParam.Rows[param.RowColIndex];

            if (param.DisplayControl == GridViewControlType.COMBOBOX)
            {
                // Items are cleared and refilled before Value is set. This way a new value taken
                // from a changed DisplayList is already among the items when the cell is drawn.
                DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)row.Cells[colParamValue];
                comboCell.Items.Clear();
                foreach (ComboBoxRange range in param.DisplayList)
                    comboCell.Items.Add(range.displayText);
                comboCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX || param.DisplayControl == GridViewControlType.PHONENUMBER)
            {
                // For NTPSERVER a fresh text cell replaces whatever cell is in the row, so no cast
                // is needed. Any other text-type parameter casts the existing cell to a text cell.
                if (param.Key == "NTPSERVER")
                {
                    DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
                    textCell.Value = param.CellValue;
                    row.Cells[colParamValue] = textCell;
                }
                else
                {
                    // The cast throws InvalidCastException if the row's value cell is not a
                    // DataGridViewTextBoxCell.
                    DataGridViewTextBoxCell textCell = (DataGridViewTextBoxCell)row.Cells[colParamValue];
                    textCell.Value = param.CellValue;
                }
            }
            else if (param.DisplayControl == GridViewControlType.FILEOPEN)
            {
                DGVOpenFileDialogCell fileCell = (DGVOpenFileDialogCell)row.Cells[colParamValue];
                fileCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.PASSWORD || param.DisplayControl == GridViewControlType.LOGICNAME)
            {
                DataGridViewLinkCell linkCell = (DataGridViewLinkCell)row.Cells[colParamValue];
                // The same display limit as in the Display methods applies: 2000 or more
                // characters are cut to the first 1000 plus "...".
                if (param.CellValue.Length >= 2000)
                    linkCell.Value = param.CellValue.Substring(0, 1000) + "...";
                else
                    linkCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.DATETIMEPICKER)
            {
                DataGridViewTimeCell timeCell = (DataGridViewTimeCell)row.Cells[colParamValue];
                timeCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.MACADDR)
            {
                MACAddrCell macAddrCell = (MACAddrCell)row.Cells[colParamValue];
                macAddrCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.DATALIST)
            {
                DataGridViewLinkCell linkCell = (DataGridViewLinkCell)row.Cells[colParamValue];
                linkCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
            {
                // BINARYCHKDCMB cells are refilled like plain combos: the item list is cleared and
                // rebuilt from DisplayList, then the value is set.
                DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)row.Cells[colParamValue];
                comboCell.Items.Clear();
                foreach (ComboBoxRange range in param.DisplayList)
                    comboCell.Items.Add(range.displayText);
                comboCell.Value = param.CellValue;
            }
            else if (param.DisplayControl == GridViewControlType.IPADDRESS)
            {
                // IP address cells are replaced with a new IPAddressCell rather than updated in
                // place.
                IPAddressCell ipCell = new IPAddressCell();
                ipCell.Value = param.CellValue;
                row.Cells[colParamValue] = ipCell;
            }
        }

        /// <summary>
        /// Applies a list of changed parameters to one grid by refreshing each cell's value and
        /// then its enabled state. A RowColIndex of -1 or lower marks a parameter with no row in
        /// this grid, and it is skipped.
        /// </summary>
        public static void ModifyDependencyParameters(DataGridView dgvParam, List<Parameter> changedParamList)
        {
            foreach (Parameter param in changedParamList)
            {
                if (param.RowColIndex > -1)
                {
                    ChangeCellValue(dgvParam, param);
                    EnableOrDisableCell(dgvParam, param);
                }
            }
        }

        /// <summary>
        /// Splits changed parameters between the main grid and a second grid. The listed keys go to
        /// dgvLogicParam, whose rows match RowColIndex after DisplayParametersforLogic. Changes for
        /// those keys are dropped when that grid is null.
        /// </summary>
        public static void ModifyDependencyParameters(DataGridView dgvParam, DataGridView dgvLogicParam, List<Parameter> changedParamList)
        {
            foreach (Parameter param in changedParamList)
            {
                if (param.RowColIndex <= -1)
                    continue;

                // Only these eight keys are routed to the second grid. Any other key is written to
                // dgvParam, even if it also appears there.
                if (param.Key == "TDT" || param.Key == "ATTRIBUTE" || param.Key == "DIRECTION" || param.Key == "QUALITYEN" || param.Key == "TIMEEN" || param.Key == "LOGICPRIORITY" || param.Key == "UPDMETH" || param.Key == "UPDRATE")
                {
                    if (dgvLogicParam != null)
                    {
                        ChangeCellValue(dgvLogicParam, param);
                        EnableOrDisableCell(dgvLogicParam, param);
                    }
                }
                else
                {
                    ChangeCellValue(dgvParam, param);
                    EnableOrDisableCell(dgvParam, param);
                }
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Shows a modal information box captioned with the parameter's header text. Every
        /// validation failure reported through it blocks until the user closes the box.
        /// </summary>
        private static void ShowInfo(string message, Parameter param)
        {
            MessageBox.Show(message, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Picks the wording for an out-of-range value. With min and max both 5, the message says
        /// the value can only be 5. With 1 and 10, it asks for a value between 1 and 10.
        /// </summary>
        private static void ShowRangeMessage(Parameter param, double minRange, double maxRange)
        {
            if (minRange == maxRange)
                ShowInfo(Resource.the + " " + param.HeaderText + " " + Resource.valuecanonlybe + " " + minRange, param);
            else
                ShowInfo(Resource.enter + " " + param.HeaderText + " " + Resource.valuebetween + " " + minRange + " " + Resource.@and + " " + maxRange, param);
        }

        /// <summary>
        /// True when every character is a digit, or a comma when allowComma is set. An empty string
        /// returns true because the loop never runs. char.IsDigit also counts Unicode decimal
        /// digits from other scripts.
        /// </summary>
        private static bool IsDigitsOnly(string value, bool allowComma)
        {
            foreach (char character in value)
            {
                if (!char.IsDigit(character) && !(allowComma && character == ','))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a new value for a parameter of the element named by elementKey, in a fixed order.
        /// It returns false at the first failing rule, after showing why, and true only if every
        /// rule that applies passes. Rules apply by DisplayControl, by Key, or both, so one value
        /// can be checked by several blocks. No value or state is changed here.
        /// </summary>
        public static bool ValidateParam(string elementKey, Parameter param, string newXmlValue)
        {
            // This starting value is replaced before each protocol comparison below, so it is
            // never what those comparisons read.
            string protocol = ProtocolList.getProtocol("NULL");
            ConfigurationController controller;
            GenericObject element;

            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0)
            {
                for (int index = 0; index < param.DisplayList.Count; index++)
                {
                    if (!(param.DisplayList[index] is TextBoxLength))
                        continue;

                    double minLength = ((TextBoxLength)param.DisplayList[index]).minLen;
                    double maxLength = ((TextBoxLength)param.DisplayList[index]).maxLen;
                    // A TextBoxLength entry with minLen 0 turns the whole check off, maximum
                    // included. Otherwise the length must lie strictly between the two bounds.
                    // With minLen 3 and maxLen 10, lengths 4 to 9 pass, while 3 and 10 fail.
                    if (minLength != 0d && (!(newXmlValue.Length > minLength) || !(newXmlValue.Length < maxLength)))
                    {
                        ShowInfo("Minimum and maximum number of characters for " + param.HeaderText + " is " + minLength + " and " + maxLength + " respectively.", param);
                        return false;
                    }
                }
            }

            // Only the first DisplayList entry is read as a range, and only when it is a
            // TextBoxRange. The value must first pass IsNumber before any integer test.
            if (param.DisplayControl == GridViewControlType.TEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                double minRange = ((TextBoxRange)param.DisplayList[0]).minRange;
                double maxRange = ((TextBoxRange)param.DisplayList[0]).maxRange;

                if (!GeneralValidation.IsNumber(newXmlValue))
                {
                    ShowInfo(Resource.enteranintegervaluefor + " " + param.HeaderText, param);
                    return false;
                }

                if (param.Key == "DNPCHKTIME" && param.DisplayControl == GridViewControlType.TEXTBOX)
                {
                    // The && binds tighter than ||. A value fails if it is not an Int64, or if it
                    // is nonzero and outside 10 to 300. So "0" and "300" pass and "5" fails. Zero
                    // must still pass the general range check that follows.
                    if (!GeneralValidation.IsInt64(newXmlValue) || Convert.ToInt64(newXmlValue) != 0L && (Convert.ToInt64(newXmlValue) > 300L || Convert.ToInt64(newXmlValue) < 10L))
                    {
                        ShowInfo(Resource.enter + " " + param.HeaderText + Resource.valueas0oranumberbetween10and300, param);
                        return false;
                    }
                }

                if (!GeneralValidation.IsInt64(newXmlValue) || Convert.ToInt64(newXmlValue) < minRange || Convert.ToInt64(newXmlValue) > maxRange)
                {
                    // EXEDELAY exempts zero from the range. With range 5 to 60, "0" is accepted
                    // and "70" is rejected. A non-integer EXEDELAY falls to the else branch and
                    // gets the range message.
                    if (param.Key == "EXEDELAY" && GeneralValidation.IsInt64(newXmlValue))
                    {
                        long delay = Convert.ToInt64(newXmlValue);
                        if (delay != 0L && (delay < minRange || delay > maxRange))
                        {
                            ShowInfo(Resource.enter + " " + param.HeaderText + " " + Resource.valuebetween + " " + minRange + " " + Resource.@and + " " + maxRange, param);
                            return false;
                        }
                    }
                    else
                    {
                        ShowRangeMessage(param, minRange, maxRange);
                        return false;
                    }
                }
            }

            if (param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // Analog limit keys may be empty in this block, but a non-empty value must parse
                // as a double. A later block adds stricter rules when the cell is enabled.
                if (param.Key == "anlgHHVal" || param.Key == "anlgHVal" || param.Key == "anlgLLVal" || param.Key == "anlgLVal")
                {
                    double analogValue = 0d;
                    if (!string.IsNullOrEmpty(newXmlValue) && !double.TryParse(newXmlValue, out analogValue))
                    {
                        ShowInfo(Resource.enterafloatingvaluefor + " " + param.HeaderText + ".", param);
                        return false;
                    }
                }

                if (param.Key == "APTITLE")
                {
                    // An AP title needs 1 to 64 characters, no trailing comma, exactly four
                    // comma-separated parts, and only digits and commas. "1,2,3,4" passes, and
                    // "1,2,3" fails because it splits into three parts.
                    if (string.IsNullOrEmpty(newXmlValue) || newXmlValue.Length > 64 || newXmlValue.EndsWith(","))
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                    if (newXmlValue.Split(',').Length != 4)
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                    if (!IsDigitsOnly(newXmlValue, true))
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                }

                if (param.Key == "AEQUALIFIER")
                {
                    // An AE qualifier must be 1 to 5 characters, all digits, with no commas.
                    if (string.IsNullOrEmpty(newXmlValue) || newXmlValue.Length > 5)
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                    if (!IsDigitsOnly(newXmlValue, false))
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                }
            }

            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                float floatValue = 0f;
                // float.TryParse uses the current culture, so the decimal separator accepted
                // depends on the machine's settings.
                if (!float.TryParse(newXmlValue, out floatValue))
                {
                    ShowInfo(Resource.enterafloatingvaluefor + " " + param.HeaderText + ".", param);
                    return false;
                }
            }

            if (param.DisplayControl == GridViewControlType.CHECKEDCOMBOBOX || param.DisplayControl == GridViewControlType.BINARYCHKDCMB)
            {
                protocol = KeyGenerator.GetProtocol(elementKey);
                // Empty selections are allowed for some keys only under certain protocols. The
                // last four keys are allowed empty under any protocol, because their || terms
                // stand outside the protocol tests.
                bool emptyAllowed =
                    (protocol == ProtocolList.getProtocol("RALBETO_Slave") && param.Key == "ENRSTRTCON")
                    || (protocol == ProtocolList.getProtocol("SEL_Master") && param.Key == "HISUPDATE")
                    || ((protocol == ProtocolList.getProtocol("IEC_104_Slave") || protocol == ProtocolList.getProtocol("DNP_TCP_Slave") || protocol == ProtocolList.getProtocol("DNP_Serial_Slave")) && param.Key == "FLASWRITE")
                    || (protocol == ProtocolList.getProtocol("DLMSMaster") && param.Key == "FWMASK")
                    || param.Key == "dataLoging" || param.Key == "digAlm" || param.Key == "CHMASKBCAST" || param.Key == "CHMASKUCAST";

                if (string.IsNullOrEmpty(newXmlValue) && !emptyAllowed)
                {
                    ShowInfo(Resource.select + " " + param.HeaderText + " " + Resource.fromthelist, param);
                    return false;
                }
            }

            if (param.DisplayControl == GridViewControlType.COMBOBOX)
            {
                // ActiveFilter returns at once as valid. Every later check, including the PORT
                // one, is skipped for it.
                if (param.Key == "ActiveFilter")
                    return true;

                if (string.IsNullOrEmpty(newXmlValue))
                {
                    // The empty-value message for TDT points the user to the logic settings tab.
                    // Every other key gets the generic "select from the list" message.
                    if (param.Key == "TDT")
                        ShowInfo(Resource.select + " " + param.HeaderText + " " + Resource.fromthelistinlogicsettingstab, param);
                    else
                        ShowInfo(Resource.select + " " + param.HeaderText + " " + Resource.fromthelist, param);
                    return false;
                }

                protocol = KeyGenerator.GetProtocol(elementKey);
                // For these master protocols, the channel type cannot change once the count of
                // R-channels under the element has reached the supported child count. With a
                // supported count of 4 and 4 present, CHTYPE is rejected.
                if (protocol == ProtocolList.getProtocol("Courier_Master") || protocol == ProtocolList.getProtocol("SPA_Master") || protocol == ProtocolList.getProtocol("SEL_Master") || protocol == ProtocolList.getProtocol("IEC_103_Master") || protocol == ProtocolList.getProtocol("Event_Logger_Master") || protocol == ProtocolList.getProtocol("PROCOME_Master"))
                {
                    controller = ConfigurationController.Instance();
                    int supportedCount = controller.GetNoOfSupportedChildCount(protocol, ElementType.RChannel);
                    if (param.Key == "CHTYPE" && !(controller.GetRchannelCount(elementKey, ElementType.RChannel) < supportedCount))
                    {
                        ShowInfo(Resource.channeltypeserialoveripcannotbechangedsincerchannelnodehasalreadybeenaddedasasubchannel, param);
                        return false;
                    }
                }

                ElementType elementType = KeyGenerator.GetElementType(elementKey);
                // For channel-like elements, the element is looked up and its parent of type
                // Converter is read. The port restrictions below apply only on the seven listed
                // converter models.
                if (elementType == ElementType.Channel || elementType == ElementType.TChannel || elementType == ElementType.RChannel)
                {
                    controller = ConfigurationController.Instance();
                    element = controller.GetObject(elementKey);
                    ConverterList converterType = ((Converter)element.GetParent(ElementType.Converter)).converterType;

                    bool isSyncConverter = converterType == ConverterList.SYNC3000S12R6
                        || converterType == ConverterList.SYNC3000S12R6PDC
                        || converterType == ConverterList.SYNC3000S12R6M2MGateway
                        || converterType == ConverterList.SYNC3000S12R2
                        || converterType == ConverterList.SYNC3000S12R2F2
                        || converterType == ConverterList.SYNC3000S12R4
                        || converterType == ConverterList.SYNC3000S12R4F1;

                    // Only enabled CHTYPE or CM parameters are checked against the element's port.
                    if (isSyncConverter && (param.Key == "CHTYPE" || param.Key == "CM") && param.IsCellEnabled)
                    {
                        Parameter portParam = null;
                        // The port parameter is looked up under "Port" first, then under "PORT".
                        // If neither exists, no port rule applies.
                        if (element.Parameters.ContainsKey("Port"))
                            portParam = (Parameter)element.Parameters["Port"];
                        else if (element.Parameters.ContainsKey("PORT"))
                            portParam = (Parameter)element.Parameters["PORT"];

                        if (portParam != null)
                        {
                            // On Com9 to Com12, a value of "RS485" or any casing of "half duplex"
                            // passes for both keys. Otherwise CHTYPE may still be "Channel",
                            // "TCP/IP" or "SERIALOVERIP", and any other CM value is rejected.
                            if (portParam.CellValue == "Com9" || portParam.CellValue == "Com10" || portParam.CellValue == "Com11" || portParam.CellValue == "Com12")
                            {
                                if (newXmlValue != "RS485" && newXmlValue.ToLower() != "half duplex")
                                {
                                    if (param.Key == "CHTYPE" && newXmlValue != "Channel" && newXmlValue != "TCP/IP" && newXmlValue != "SERIALOVERIP")
                                    {
                                        // Port rule failures use a warning box with its own
                                        // caption instead of ShowInfo.
                                        MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom9com12isrs485, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return false;
                                    }
                                    if (param.Key == "CM")
                                    {
                                        MessageBox.Show(Resource.theonlypossiblechannelmodethatcanbeconfiguredforcom9com12ishalfduplex, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        return false;
                                    }
                                }
                            }

                            if (portParam.CellValue == "Com5" || portParam.CellValue == "Com6" || portParam.CellValue == "Com7" || portParam.CellValue == "Com8")
                            {
                                // On Com5 to Com8, only CHTYPE is restricted. It must be "RS232"
                                // or one of the three network or channel values, and CM is not
                                // checked here.
                                if (newXmlValue != "RS232" && param.Key == "CHTYPE" && newXmlValue != "Channel" && newXmlValue != "TCP/IP" && newXmlValue != "SERIALOVERIP")
                                {
                                    MessageBox.Show(Resource.theonlypossiblechanneltypethatcanbeconfiguredforcom5com8isrs232, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // IPv4 and the two MAC formats each have their own validator, and each is chosen by
            // DisplayControl alone.
            if (param.DisplayControl == GridViewControlType.IPADDRESS && !GeneralValidation.isValidIPAddress(newXmlValue))
            {
                ShowInfo(Resource.enteravalidaddressfor + " " + param.HeaderText, param);
                return false;
            }

            if (param.DisplayControl == GridViewControlType.MACADDRESS && !GeneralValidation.IsValidMACAdress(newXmlValue))
            {
                ShowInfo(Resource.enteravalidaddressfor + " " + param.HeaderText, param);
                return false;
            }

            if (param.DisplayControl == GridViewControlType.MACADDR && !GeneralValidation.IsValidMACAddr(newXmlValue))
            {
                ShowInfo(Resource.enteravalidaddressfor + " " + param.HeaderText, param);
                return false;
            }

            if (param.DisplayControl == GridViewControlType.IPADDRESSV6)
            {
                // An empty IPv6 value gets a "please enter" message before the format check runs,
                // so the two cases get different messages.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (!GeneralValidation.IsValidIPV6(newXmlValue))
                {
                    ShowInfo(Resource.enteravalidentryfor + " " + param.HeaderText, param);
                    return false;
                }
            }

            // The key is compared in upper case, so "Port" and "PORT" both trigger the COM port
            // check in the configuration controller. When that check fails, this method shows no
            // message of its own.
            if (param.Key.ToUpper() == "PORT" && param.DisplayControl == GridViewControlType.COMBOBOX)
            {
                controller = ConfigurationController.Instance();
                if (!controller.ValidateComPort(elementKey, newXmlValue))
                    return false;
            }

            protocol = KeyGenerator.GetProtocol(elementKey);
            // The protocol is looked up again here for every parameter. The RPORT COM check
            // applies only under HSB_Master.
            if (param.Key.ToUpper() == "RPORT" && protocol == ProtocolList.getProtocol("HSB_Master") && param.DisplayControl == GridViewControlType.COMBOBOX)
            {
                controller = ConfigurationController.Instance();
                if (!controller.ValidateComPort(elementKey, newXmlValue))
                    return false;
            }

            if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX && param.DisplayList.Count > 0 && param.DisplayList[0] is TextBoxRange)
            {
                double minRange = ((TextBoxRange)param.DisplayList[0]).minRange;
                double maxRange = ((TextBoxRange)param.DisplayList[0]).maxRange;

                if (!GeneralValidation.IsFloat(newXmlValue))
                {
                    ShowInfo(Resource.enteradecimalvaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (Convert.ToDouble(newXmlValue) < minRange || Convert.ToDouble(newXmlValue) > maxRange)
                {
                    ShowRangeMessage(param, minRange, maxRange);
                    return false;
                }
            }

            if (param.DisplayControl == GridViewControlType.PHONENUMBER)
            {
                // A phone number field cannot be empty, and a non-empty value must pass
                // IsValidPhoneNumber.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (!GeneralValidation.IsValidPhoneNumber(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravalidphonenumber, param);
                    return false;
                }
            }

            // Date and time pickers only need a value to be present, while HH:MM stamps must pass
            // IsValidTimestamp.
            if (param.DisplayControl == GridViewControlType.DATETIMEPICKER && string.IsNullOrEmpty(newXmlValue))
            {
                ShowInfo(Resource.enteravaluefor + " " + param.HeaderText, param);
                return false;
            }

            if (param.DisplayControl == GridViewControlType.TIME_HH_MM && !GeneralValidation.IsValidTimestamp(newXmlValue))
            {
                ShowInfo("Enter a valid timestamp for " + param.HeaderText, param);
                return false;
            }

            // PSEL, SSEL and TSEL are checked by key, whatever their control type. The messages
            // give sample formats with and without spaces.
            if (param.Key == "PSEL" && !GeneralValidation.IsValidPSEL(newXmlValue))
            {
                ShowInfo(param.HeaderText + " " + Resource.valuecancontainonlydigits09anduppercasealphabatsaf + "It can be entered in either of the formats, for example 00000001 or 00 00 00 01", param);
                return false;
            }

            if (param.Key == "SSEL" && !GeneralValidation.IsValidSSEL(newXmlValue))
            {
                ShowInfo(param.HeaderText + " " + Resource.valuecancontainonlydigits09anduppercasealphabatsaf + "It can be entered in either of the formats, for example 0001 or 00 01", param);
                return false;
            }

            if (param.Key == "TSEL" && !GeneralValidation.IsValidTSEL(newXmlValue))
            {
                ShowInfo(param.HeaderText + " " + Resource.valuecancontainonlydigits09anduppercasealphabatsaf + "It can be entered in either of the formats, for example 0001 or 00 01", param);
                return false;
            }

            // The 200-character limit applies only to DESC parameters whose "Type" XML attribute
            // is "key3". The Count test keeps the attribute lookup from running on an empty set.
            if (param.Key == "DESC" && param.XmlAttributes.Count > 0 && param.XmlAttributes["Type"] == "key3" && newXmlValue.Length > 200)
            {
                ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is200, param);
                return false;
            }

            if (param.Key == "ServiceNumber" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.enteraservicenumber, param);
                    return false;
                }
                // The pattern matches any character other than 0 to 9, '*' and '#', so "*123#"
                // passes and "12a" fails.
                Regex invalidCharacters = new Regex("[^0-9*#]");
                if (invalidCharacters.IsMatch(newXmlValue))
                {
                    ShowInfo(Resource.enteravalidservicenumber, param);
                    return false;
                }
            }

            if ((param.Key == "MOBNO" || param.Key == "ADMIN1MOBNO" || param.Key == "ADMIN2MOBNO") && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // Mobile number keys must be non-empty and pass IsValidMobileNumber.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (!GeneralValidation.IsValidMobileNumber(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravalidmobilenumber, param);
                    return false;
                }
            }

            if (param.Key == "MTRLOCCODE" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // The location and meter text keys each require a value and a maximum length: 16
                // for MTRLOCCODE and LOCNAME, 32 for MTRLOCDESC and LOCCODE, and 20 for MTRSLNO.
                // The last three must also pass IsValidMeterLocDetails.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (newXmlValue.Length > 16)
                {
                    ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is16, param);
                    return false;
                }
            }

            if (param.Key == "MTRLOCDESC" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (newXmlValue.Length > 32)
                {
                    ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is32, param);
                    return false;
                }
            }

            if (param.Key == "MTRSLNO" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(newXmlValue) || !GeneralValidation.IsValidMeterLocDetails(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (newXmlValue.Length > 20)
                {
                    ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is20, param);
                    return false;
                }
            }

            if (param.Key == "LOCCODE" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(newXmlValue) || !GeneralValidation.IsValidMeterLocDetails(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (newXmlValue.Length > 32)
                {
                    ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is32, param);
                    return false;
                }
            }

            if (param.Key == "LOCNAME" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                if (string.IsNullOrEmpty(newXmlValue) || !GeneralValidation.IsValidMeterLocDetails(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }
                if (newXmlValue.Length > 16)
                {
                    ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is16, param);
                    return false;
                }
            }

            if (param.Key == "AUTHUPDTKEY")
            {
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                    return false;
                }

                // Spaces are removed before the length test. An update key of exactly 32
                // characters is checked pair by pair as hex. Any other length is handed, spaces
                // included, to IsValidUpdateKey.
                string updateKey = newXmlValue.Replace(" ", "");
                if (updateKey.Length != 32)
                {
                    if (!GeneralValidation.IsValidUpdateKey(newXmlValue))
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                        return false;
                    }
                }
                else
                {
                    // Steps through 32 characters two at a time, giving 16 pairs. A pair such as
                    // "G1" fails to parse as hex and rejects the key.
                    for (int index = 0; index < updateKey.Length; index += 2)
                    {
                        long byteValue;
                        if (!long.TryParse(updateKey.Substring(index, 2), NumberStyles.HexNumber, null, out byteValue))
                        {
                            ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText, param);
                            return false;
                        }
                    }
                }
            }

            // OFFSETNUM and FUNC_ID must not be empty, whatever their control type.
            if ((param.Key == "OFFSETNUM" || param.Key == "FUNC_ID") && string.IsNullOrEmpty(newXmlValue))
            {
                ShowInfo(Resource.pleaseselectavaluefor + " " + param.HeaderText + ".", param);
                return false;
            }

            if (param.Key == "MTRSLNO")
            {
                controller = ConfigurationController.Instance();
                element = controller.GetObject(elementKey);
                // The cast runs before the element type test. Any element validated for MTRSLNO
                // therefore needs a Converter three parents up.
                Converter converter = (Converter)element.Parent.Parent.Parent;
                // The duplicate search runs only on master or slave stations, and only when the
                // value differs from the stored XML text. Re-entering the current serial number is
                // therefore not reported as a clash with itself.
                if ((element.ElementType == ElementType.MasterStation || element.ElementType == ElementType.SlaveStation) && param.XmlInnerText != newXmlValue)
                {
                    List<string> usedSerialNumbers = converter.getusedMeterSlNo();
                    if (usedSerialNumbers.Contains(newXmlValue))
                    {
                        MessageBox.Show(Resource.themeterserialnumberhasalreadybeenused, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }

            // Disc values are limited to 255 characters.
            if (param.Key == "Disc" && newXmlValue.Length > 255)
            {
                ShowInfo(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " is 255.", param);
                return false;
            }

            if (param.Key == "anlgHHVal" || param.Key == "anlgHVal" || param.Key == "anlgLLVal" || param.Key == "anlgLVal")
            {
                // When the cell is enabled, analog limit keys must be non-empty and pass IsDouble.
                // A value too large for a double is reported as over the 8-byte limit.
                if (param.IsCellEnabled && string.IsNullOrEmpty(newXmlValue))
                {
                    ShowInfo(Resource.pleaseenteravalueintherangeof8bytefloatingpointfor + " " + param.HeaderText + ".", param);
                    return false;
                }
                if (param.IsCellEnabled && !string.IsNullOrEmpty(newXmlValue) && !GeneralValidation.IsDouble(newXmlValue))
                {
                    ShowInfo(Resource.thevalueexceededthelimitof8bytefloatingpointfor + " " + param.HeaderText + ".", param);
                    return false;
                }
            }

            if (param.Key == "POLLINTERVAL" && param.DisplayControl == GridViewControlType.TEXTBOX)
            {
                // A poll interval must be an integer that is 0 or between 15 and 10080. "0" and
                // "15" pass, and "10" fails.
                if (!GeneralValidation.IsInt64(newXmlValue) || Convert.ToInt64(newXmlValue) != 0L && (Convert.ToInt64(newXmlValue) > 10080L || Convert.ToInt64(newXmlValue) < 15L))
                {
                    ShowInfo(Resource.enter + " " + param.HeaderText + " " + Resource.valueas0oranumberbetween15and10080, param);
                    return false;
                }
            }

            // Text-box passwords are limited to 16 characters. Empty values pass this check.
            if (param.Key == "PASSWD" && param.DisplayControl == GridViewControlType.TEXTBOX && newXmlValue.Length > 16)
            {
                ShowInfo("Maximum number of characters possible for " + param.HeaderText + " is 16.", param);
                return false;
            }

            if (param.Key == "AdminMobileNumber" && param.DisplayControl == GridViewControlType.TEXTBOX && !GeneralValidation.IsValidPhoneNumber(newXmlValue))
            {
                ShowInfo("Please enter a valid " + param.HeaderText, param);
                return false;
            }

            // DESTIP is read as IPv4 when the element's DESTTYPE text is "1", and as IPv6
            // otherwise. A missing element or DESTTYPE skips the check, because the Hashtable
            // indexer returns null for an absent key.
            if (param.Key == "DESTIP")
            {
                controller = ConfigurationController.Instance();
                element = controller.GetObject(elementKey);
                if (element != null)
                {
                    Parameter destinationType = (Parameter)element.Parameters["DESTTYPE"];
                    if (destinationType != null)
                    {
                        if (destinationType.XmlInnerText == "1")
                        {
                            if (!GeneralValidation.isValidIPAddress(newXmlValue))
                            {
                                ShowInfo(Resource.enteravalidaddressfor + " " + param.HeaderText, param);
                                return false;
                            }
                        }
                        else if (!GeneralValidation.isValidIPV6Address(newXmlValue))
                        {
                            ShowInfo(Resource.enteravalidaddressfor + " " + param.HeaderText, param);
                            return false;
                        }
                    }
                }
            }

            if (param.Key == "LINKKEY")
            {
                controller = ConfigurationController.Instance();
                element = controller.GetObject(elementKey);
                // The link key is checked only on RFSettings elements. Spaces are removed before
                // IsValidLinkKey, so grouped hex input is accepted in the same way as unspaced
                // input.
                if (element.ElementType == ElementType.RFSettings)
                {
                    if (string.IsNullOrEmpty(newXmlValue))
                    {
                        ShowInfo(Resource.pleaseenteravaluefor + " " + param.HeaderText, param);
                        return false;
                    }
                    string linkKey = newXmlValue.Replace(" ", "");
                    if (!GeneralValidation.IsValidLinkKey(linkKey))
                    {
                        ShowInfo(Resource.pleaseenteravalid + " " + param.HeaderText + "(16 Byte)", param);
                        return false;
                    }
                }
            }

            // Reached only when no rule above applied or all of them passed.
            return true;
        }

        #endregion
    }
}
