/*
 * Moves device profile rows between the application's object model and Excel workbooks, plus one
 * export of logic variables. ExportToExcel checks that at least one exportable point exists and
 * then calls createExcel. createExcel calls fillHeaders once, for the first profile row, to write
 * the title, the header row and the hidden drop-down lists, then calls insertRowToExcel for each
 * exportable row from row 3 down. It leaves a visible, unsaved workbook open in Excel. ImportExcel
 * reads that layout back: protocol tag in A1, headers in row 2, one dictionary per data row from
 * row 3. The logic-variable export reads the LogicVariableList XML through fillDTRows and
 * fillEachRows into a DataTable and writes it with NPOI to an .xls file the user picks.
 */
#region NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using System.IO;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using Microsoft.Office.Interop.Excel;
using EasyConnect.GeneralForms;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.Configuration.DeviceMgmt;
using NPOI;
using KD = ComponentFactory.Krypton.Toolkit;
using DataTable = System.Data.DataTable;
using Constants = EasyConnect.GlobalData.Constants;
using Parameter = EasyConnect.EasyConnectObjects.Parameter;

#endregion NameSpaces

namespace EasyConnect.DBManagement.ExcelManagement
{
    /// <summary>
    /// The interop paths (ImportExcel, createExcel) need Excel installed and report a resource
    /// message when Excel cannot be started; the NPOI variable-list export writes the file
    /// directly.
    /// </summary>
    class DeviceExcelController
    {
        #region members

        private readonly DeviceController deviceCtrlr;
        /// <summary>
        /// Each ImportExcel or createExcel call replaces this instance. ImportExcel quits it, while
        /// createExcel leaves it running and visible for the user.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application excelApp = null;
        private object oMissing = System.Reflection.Missing.Value;
        Dictionary<Index, string> controlIndexTable;
        /// <summary>
        /// Scratch range shared by fillHeaders and insertRowToExcel; each assigns it before every
        /// use.
        /// </summary>
        Range range;

        /// <summary>
        /// Used as a dictionary key; the default struct equality compares both row and col, so
        /// equal pairs find the same entry.
        /// </summary>
        private struct Index
        {
            private long row;
            private long col;

            public Index(long row, long col)
            {
                this.row = row;
                this.col = col;
            }
        }

        #endregion members

        /// <summary>
        /// name is the workbook-level defined name of one drop-down list on the hidden second
        /// sheet, built as sheet name plus "_" plus column index; reference is that list's absolute
        /// address with a leading "=".
        /// </summary>
        public struct XLData
        {
            public string name;
            public string reference;

            public XLData(string name, string reference)
            {
                this.name = name;
                this.reference = reference;
            }
        }

        public DeviceExcelController(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
            this.controlIndexTable = new Dictionary<Index, string>();

            /* Setting the culture to English-US is required in order to resolve the format
             * issue for the DateTime values and the double values.
             */
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// Opens srcFile read-only and checks that the protocol in A1 matches profileObj's
        /// protocol. It then returns one dictionary per row from row 3 to the last used row,
        /// mapping each row-2 header to that row's cell text.
        /// </summary>
        public List<Dictionary<string, string>> ImportExcel(GenericObject profileObj, string srcFile)
        {
            #region Initializing Application

            List<Dictionary<string, string>> importedDataList = new List<Dictionary<string, string>>(); ;

            System.Windows.Forms.Application.DoEvents();

            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
            }
            catch (Exception e)
            {
                throw new Exception(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem);
            }
            #endregion Initializing Application

            try
            {
                Workbook wb = excelApp.Workbooks.Open
                            (srcFile, 0, true, 5, "", "",
                            true, XlPlatform.xlWindows, "", true, false, 0,
                            true, 1, 0);

                Worksheet ws = ((Worksheet)wb.Sheets[1]);
                // The profile's protocol comes from its element key and is compared with the
                // protocol type looked up from the name written in A1.
                string currentProtocol = KeyGenerator.GetProtocol(profileObj.Elementkey);
                string protocol = Convert.ToString(((Range)ws.Cells[1, 1]).Value2);

                if (string.IsNullOrEmpty(protocol))
                {
                    throw new Exception(Resource.protocolnametagisnotpresentintheimportingfile);
                }
                else
                {
                    // A1 must contain a colon, or temp[1] throws. For example, "Protocol Name :
                    // XYZ" splits into "Protocol Name " and " XYZ", and TrimStart leaves "XYZ".
                    string[] temp = protocol.Split(':');
                    protocol = temp[1].TrimStart();
                    string typeofProtocol = XmlConstants.GetProtocolType(protocol);

                    if (currentProtocol != typeofProtocol)
                    {
                        throw new Exception(Resource.youcanimportonlythedataof + " " + currentProtocol);
                    }
                    else
                    {
                        int rowCount = 1;
                        // Searching "*" backwards by rows gives the last used row, and by columns
                        // the last used column. A1 is already known to be non-empty, so Find
                        // returns a cell.
                        int lastRow = ws.Cells.Find("*", System.Reflection.Missing.Value,
                                   System.Reflection.Missing.Value, System.Reflection.Missing.Value, XlSearchOrder.xlByRows, XlSearchDirection.xlPrevious, false,
                                   System.Reflection.Missing.Value, System.Reflection.Missing.Value).Row;

                        int lastColumn = ws.Cells.Find("*", System.Reflection.Missing.Value,
                                 System.Reflection.Missing.Value, System.Reflection.Missing.Value, XlSearchOrder.xlByColumns, XlSearchDirection.xlPrevious, false,
                                 System.Reflection.Missing.Value, System.Reflection.Missing.Value).Column;

                        /* Preparing a list of headers*/
                        ArrayList headerList = new ArrayList();
                        // Headers come from row 2, matching fillHeaders. A blank header cell
                        // becomes "" because Convert.ToString of a null object gives an empty
                        // string.
                        for (int colCnt = 1;
                            colCnt <= lastColumn; colCnt++)
                        {
                            string txt = Convert.ToString
                                (((Range)ws.Cells[2, colCnt]).Value2);
                            headerList.Add(txt);
                        }

                        string cellVal = string.Empty;
                        float progressVal = 10;
                        // Kept as object because the Cells indexer takes object arguments. Data
                        // starts at row 3, below the title and header rows.
                        object rowVal = 3;

                        try
                        {
                            // Runs while rowVal <= lastRow. A sheet whose last used row is 2 or
                            // less yields an empty list.
                            while (!(lastRow < Convert.ToInt32(rowVal)))
                            {
                                System.Threading.Thread.Sleep(5);
                                // For example, row 3 of a sheet whose last row is 10 reports 30
                                // percent.
                                progressVal = (float)100 * ((float)Convert.ToInt32(rowVal) / (float)lastRow);
                                fclsPrgBar.UpdateProgress(Resource.importingexcelrows, (int)progressVal);
                                /* Preparing individual row data in to a dictionary */
                                Dictionary<string, string> rowData = new Dictionary<string, string>();
                                // Records the source row number under a key equal to its value,
                                // such as "5" to "5". A header with the same text is then skipped
                                // by the ContainsKey check below.
                                rowData.Add(rowVal.ToString(), rowVal.ToString());
                                for (int colCnt = 1; colCnt <= lastColumn; colCnt++)
                                {
                                    cellVal = Convert.ToString
                                   (((Range)ws.Cells[rowVal, colCnt]).Value2);
                                    // When headers repeat, only the first column with that header
                                    // is kept.
                                    if (!rowData.ContainsKey(Convert.ToString(headerList[colCnt - 1])))
                                        rowData.Add(Convert.ToString(headerList[colCnt - 1]), cellVal);
                                }

                                importedDataList.Add(rowData);
                                // rowCount starts at 1, so rowVal steps 3, 4, 5 and so on.
                                rowVal = 3 + rowCount;
                                rowCount++;
                            }
                        }
                        catch (Exception ex)
                        {
                            excelApp.Quit();
                            // Rethrows with only the message, so callers see a plain Exception
                            // whatever the original type was.
                            throw new Exception(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                excelApp.Quit();
                throw new Exception(ex.Message);
            }
            finally
            {
                // Quits Excel on the success path too, so no workbook stays open after an import.
                excelApp.Quit();
            }

            return importedDataList;
        }

        /// <summary>
        /// Exports every profile row of Station except diagnostic points, DR triggers and the
        /// listed counter, indicator and disturbance types. It throws when no such row exists.
        /// Children whose ElementType is ProfileRow must be Row objects, or the casts throw.
        /// </summary>
        public void ExportToExcel(Station Station, Dictionary<int, ArrayList> comboValues)
        {
            bool IsAnyPointPresent = false;
            foreach (GenericObject go in Station.ChildList)
            {
                if (go.ElementType == ElementType.ProfileRow && !(((Row)go).IsDiagPoint) && !(((Row)go).IsDRtrigger)
                        && ((Row)go).rowType != RowType.DBFRPOINT
                            && ((Row)go).rowType != RowType.DISTRBNCEPOINT
                                && ((Row)go).rowType != RowType.FAILEDCOUNTER
                                    && ((Row)go).rowType != RowType.FAILEDRESPONSECNTR
                                        && ((Row)go).rowType != RowType.FILEINDICATOR
                                            && ((Row)go).rowType != RowType.IOCOUNTER
                                                && ((Row)go).rowType != RowType.SENDREQSTCNTR
                                                    && ((Row)go).rowType != RowType.TRANSMITCOUNTER
                                                        && ((Row)go).rowType != RowType.DIAGNOSTIC
                        )
                {
                    IsAnyPointPresent = true;
                    break;
                }
            }

            if (IsAnyPointPresent)
            {
                System.Windows.Forms.Application.DoEvents();
                createExcel(Station, comboValues);
            }
            else
            {
                throw new Exception(Resource.pleaseconfigureatleastoneuserdefinedpoint);
            }
        }

        /// <summary>
        /// Builds a new workbook from the exportable rows of Station. Headers and drop-down lists
        /// come from the first ProfileRow child, even when that row is itself filtered out.
        /// fillHeaders uses sheets 2 and 3, so the new workbook must start with at least three
        /// sheets.
        /// </summary>
        private void createExcel(Station Station, Dictionary<int, ArrayList> comboValues)
        {
            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
            }
            catch (Exception Ex)
            {
                throw new Exception(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem);
            }

            try
            {
                Workbook workbook = excelApp.Workbooks.Add(System.Type.Missing);
                Worksheet worksheet = (Worksheet)workbook.ActiveSheet;
                Sheets sheets = excelApp.Sheets;
                excelApp.CutCopyMode = XlCutCopyMode.xlCopy;
                // Screen updating stays off during the cell writes and is turned back on once all
                // rows are written.
                excelApp.ScreenUpdating = false;
                Dictionary<int, XLData> refList = null;

                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);

                foreach (GenericObject go in Station.ChildList)
                {
                    GenericObject row = go;
                    if (row.ElementType == ElementType.ProfileRow)
                    {
                        refList = fillHeaders(row, sheets, comboValues);
                        break;
                    }
                }

                // Incremented before each insert, so the first data row lands on row 3, below the
                // title in row 1 and the headers in row 2.
                int rowNo = 2;
                float progressVal = 5;
                float totCount = Station.ChildList.Count;
                foreach (GenericObject goInner in Station.ChildList)
                {
                    GenericObject row = goInner;
                    if (row.ElementType == ElementType.ProfileRow && !(((Row)row).IsDiagPoint) && !(((Row)row).IsDRtrigger)
                        && ((Row)row).rowType != RowType.DBFRPOINT
                            && ((Row)row).rowType != RowType.DISTRBNCEPOINT
                                && ((Row)row).rowType != RowType.FAILEDCOUNTER
                                    && ((Row)row).rowType != RowType.FAILEDRESPONSECNTR
                                        && ((Row)row).rowType != RowType.FILEINDICATOR
                                            && ((Row)row).rowType != RowType.IOCOUNTER
                                                && ((Row)row).rowType != RowType.SENDREQSTCNTR
                                                    && ((Row)row).rowType != RowType.TRANSMITCOUNTER
                                                        && ((Row)row).rowType != RowType.DIAGNOSTIC
                        )
                    {
                        rowNo += 1;
                        // totCount counts every child, including skipped ones, so the bar may end
                        // below 100. For example, row number 3 with 10 children gives 30 percent.
                        progressVal = (float)(100 * (rowNo / totCount));
                        fclsPrgBar.UpdateProgress(Resource.exportingprofilerows, (int)progressVal);
                        System.Threading.Thread.Sleep(5);

                        insertRowToExcel(row, rowNo, worksheet, comboValues, refList);
                    }
                }

                excelApp.ScreenUpdating = true;
                // Hands the workbook to the user: visible, maximized and unsaved. The Excel
                // instance is not quit here.
                excelApp.Visible = true;
                excelApp.DisplayAlerts = false;
                excelApp.UserControl = true;
                excelApp.CellDragAndDrop = true;
                excelApp.WindowState = XlWindowState.xlMaximized;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the progress form on both success and failure.
                fclsPrgBar.CloseProgressBarForm();
            }
        }


        /// <summary>
        /// Like the other overload, but only rows contained in rowList are written. Each rowList
        /// element must be a Row, because the foreach casts it.
        /// </summary>
        public void ExportToExcel(Station Station, Dictionary<int, ArrayList> comboValues, ArrayList rowList)
        {
            bool IsAnyPointPresent = false;
            foreach (Row row in rowList)
            {
                if (row.ElementType == ElementType.ProfileRow && !(row.IsDiagPoint) && !(row.IsDRtrigger)
                        && row.rowType != RowType.DBFRPOINT
                            && row.rowType != RowType.DISTRBNCEPOINT
                                && row.rowType != RowType.FAILEDCOUNTER
                                    && row.rowType != RowType.FAILEDRESPONSECNTR
                                        && row.rowType != RowType.FILEINDICATOR
                                            && row.rowType != RowType.IOCOUNTER
                                                && row.rowType != RowType.SENDREQSTCNTR
                                                    && row.rowType != RowType.TRANSMITCOUNTER
                                                        && row.rowType != RowType.DIAGNOSTIC
                        )
                {
                    IsAnyPointPresent = true;
                    break;
                }
            }

            if (IsAnyPointPresent)
            {
                System.Windows.Forms.Application.DoEvents();
                createExcel(Station, comboValues, rowList);
            }
            else
            {
                throw new Exception(Resource.pleaseconfigureatleastoneuserdefinedpoint);
            }
        }

        private void createExcel(Station Station, Dictionary<int, ArrayList> comboValues, ArrayList rowList)
        {
            try
            {
                excelApp = new Microsoft.Office.Interop.Excel.Application();
            }
            catch
            {
                throw new Exception(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem);
            }

            try
            {
                Workbook workbook = excelApp.Workbooks.Add(System.Type.Missing);
                Worksheet worksheet = (Worksheet)workbook.ActiveSheet;
                Sheets sheets = excelApp.Sheets;
                excelApp.CutCopyMode = XlCutCopyMode.xlCopy;
                excelApp.ScreenUpdating = false;
                Dictionary<int, XLData> refList = null;

                fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);

                #region Filling Headers
                foreach (GenericObject go in Station.ChildList)
                {
                    GenericObject gor = go;
                    if (gor.ElementType == ElementType.ProfileRow)
                    {
                        refList = fillHeaders(gor, sheets, comboValues);
                        break;
                    }
                }
                #endregion Filling Headers

                int rowNo = 2;
                float progressVal = 5;
                float totCount = Station.ChildList.Count;
                foreach (GenericObject go in Station.ChildList)
                {
                    GenericObject goRow = go;
                    if (goRow.ElementType == ElementType.ProfileRow && !(((Row)goRow).IsDiagPoint) && !(((Row)goRow).IsDRtrigger)
                        && ((Row)goRow).rowType != RowType.DBFRPOINT
                            && ((Row)goRow).rowType != RowType.DISTRBNCEPOINT
                                && ((Row)goRow).rowType != RowType.FAILEDCOUNTER
                                    && ((Row)goRow).rowType != RowType.FAILEDRESPONSECNTR
                                        && ((Row)goRow).rowType != RowType.FILEINDICATOR
                                            && ((Row)goRow).rowType != RowType.IOCOUNTER
                                                && ((Row)goRow).rowType != RowType.SENDREQSTCNTR
                                                    && ((Row)goRow).rowType != RowType.TRANSMITCOUNTER
                                                        && ((Row)goRow).rowType != RowType.DIAGNOSTIC
                        )
                    {
                        // Rows are written in Station.ChildList order, not rowList order.
                        // ArrayList.Contains matches with Equals.
                        if (rowList.Contains((Row)goRow))
                        {
                            rowNo += 1;
                            // The percentage still divides by the whole station's child count, not
                            // by rowList's count.
                            progressVal = (float)(100 * (rowNo / totCount));
                            fclsPrgBar.UpdateProgress(Resource.exportingprofilerows, (int)progressVal);
                            System.Threading.Thread.Sleep(5);

                            insertRowToExcel(goRow, rowNo, worksheet, comboValues, refList);
                        }
                    }
                }

                excelApp.ScreenUpdating = true;
                excelApp.Visible = true;
                excelApp.DisplayAlerts = false;
                excelApp.UserControl = true;
                excelApp.CellDragAndDrop = true;
                excelApp.WindowState = XlWindowState.xlMaximized;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                fclsPrgBar.CloseProgressBarForm();
            }
        }


        #region Private Data Filling Methods


        /// <summary>
        /// Writes one profile row into sheet row rowNo. Each parameter goes to column RowColIndex +
        /// 1 and gets list, whole-number or decimal validation according to its display control.
        /// </summary>
        private void insertRowToExcel(GenericObject row, int rowNo, Worksheet sheet, Dictionary<int, ArrayList> comboValues, Dictionary<int, XLData> refList)
        {
            object cellName;
            Hashtable parameters = row.Parameters;

            #region Entering values for the cell

            // The outer loop walks column indexes in order and the inner loop finds the parameter
            // holding that index. A parameter whose RowColIndex is outside 0 to Count-1 gets no
            // cell, and parameters sharing an index write the same cell, the last one winning.
            for (int parmCount = 0; parmCount < parameters.Count; parmCount++)
            {
                foreach (Parameter p in parameters.Values)
                {
                    // Logic profile columns and LOGICEN are left out. Their indexes still count,
                    // so their columns stay empty rather than shifting the others.
                    if (!Constants.getLogicProfileColumnNames().ContainsKey(p.Key) && p.Key != "LOGICEN")
                    {
                        if (p.RowColIndex == parmCount)
                        {
                            // getCell turns the 1-based column number into its letters, so
                            // RowColIndex values from 26 up map to AA, AB and so on.
                            cellName = getCell(rowNo, (parmCount + 1));
                            range = sheet.get_Range(cellName, cellName);
                            range.EntireColumn.AutoFit();
                            if (p.DisplayControl == GridViewControlType.COMBOBOX)
                            {
                                range.ColumnWidth = 20;
                                // refList is keyed by RowColIndex and filled by fillHeaders from
                                // the header row. A combobox column that was not a combobox in
                                // that row throws KeyNotFoundException here.
                                XLData obj = refList[p.RowColIndex];
                                string focString = "";
                                // The list source is "=" plus the defined name, so the drop-down
                                // offers the values stored on the hidden second sheet. Warning
                                // style lets the user keep an unlisted value after confirming.
                                range.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertWarning,
                                        XlFormatConditionOperator.xlBetween, "=" + obj.name, focString);
                                range.Validation.IgnoreBlank = true;
                                range.Validation.InCellDropdown = true;
                                range.Value2 = p.CellValue;
                            }
                            else if (p.DisplayControl == GridViewControlType.TEXTBOX && p.DisplayList.Count > 0
                                && p.DisplayList[0] is TextBoxRange)
                            {
                                range.ColumnWidth = 10;
                                TextBoxRange textBoxRange = (TextBoxRange)p.DisplayList[0];
                                // Accepts whole numbers from minRange to maxRange. The input
                                // message below appears when the cell is selected.
                                range.Validation.Add(XlDVType.xlValidateWholeNumber, XlDVAlertStyle.xlValidAlertWarning,
                                        XlFormatConditionOperator.xlBetween, textBoxRange.minRange, textBoxRange.maxRange);
                                range.Validation.IgnoreBlank = true;
                                range.Validation.InCellDropdown = false;
                                range.Validation.InputMessage = "Enter " + p.HeaderText + " value between " + textBoxRange.minRange + " and " + textBoxRange.maxRange;
                                range.Validation.ShowInput = true;
                                range.Value2 = p.CellValue;
                            }
                            else if (p.DisplayControl == GridViewControlType.FLOATTEXTBOX && p.DisplayList.Count > 0
                                && p.DisplayList[0] is TextBoxRange)
                            {
                                range.ColumnWidth = 10;
                                TextBoxRange textBoxRange = (TextBoxRange)p.DisplayList[0];
                                // Same as the TEXTBOX branch, but decimal values are accepted.
                                range.Validation.Add(XlDVType.xlValidateDecimal, XlDVAlertStyle.xlValidAlertWarning,
                                        XlFormatConditionOperator.xlBetween, textBoxRange.minRange, textBoxRange.maxRange);
                                range.Validation.IgnoreBlank = true;
                                range.Validation.InCellDropdown = false;
                                range.Validation.InputMessage = "Enter " + p.HeaderText + " value between " + textBoxRange.minRange + " and " + textBoxRange.maxRange;
                                range.Validation.ShowInput = true;
                                range.Value2 = p.CellValue;
                            }
                            else
                            {
                                // Other controls, and text boxes without a TextBoxRange, get a
                                // plain value with no validation.
                                range.ColumnWidth = 15;
                                range.Value2 = p.CellValue;
                            }
                        }
                    }
                }
            }
            #endregion Entering values for the cell

        }


        /// <summary>
        /// Puts each combobox parameter's display texts into sheet 2, in column parCount + 1 from
        /// row 1, and registers each as a workbook-level name. It then titles and heads sheet 1 and
        /// returns the map from RowColIndex to name that insertRowToExcel uses for validation.
        /// </summary>
        private Dictionary<int, XLData> fillHeaders(GenericObject row, Sheets sheets, Dictionary<int, ArrayList> comboValues)
        {
            Dictionary<int, XLData> refList = new Dictionary<int, XLData>();

            Worksheet sheet1 = (Worksheet)sheets[1];
            Worksheet sheet2 = (Worksheet)sheets[2];
            Hashtable parameters = row.Parameters;

            Range cellDropData = null;
            fclsPrgBar.UpdateProgress(Resource.fillingheaders, 5);
            #region Entering values for the cell
            for (int parCount = 0; parCount < parameters.Count; parCount++)
            {
                foreach (object objP in parameters.Values)
                {
                    Parameter p = (Parameter)objP;

                    if (!Constants.getLogicProfileColumnNames().ContainsKey(p.Key) && p.Key != "LOGICEN")
                    {
                        if (p.RowColIndex == parCount)
                        {
                            if (p.DisplayControl == GridViewControlType.COMBOBOX)
                            {
                                // comboValues must hold an entry for every combobox index, and its
                                // items must be ComboBoxRange objects, or the lookup or cast
                                // throws.
                                ArrayList comboValue = comboValues[p.RowColIndex];
                                object cellName = getCell(1, (parCount + 1));
                                // For example, four values at index 2 fill C1:C4 on sheet 2.
                                object endCell = getCell(comboValue.Count, (parCount + 1));

                                cellDropData = sheet2.get_Range(cellName, endCell);
                                // A column-shaped two-dimensional array lets one Value2 assignment
                                // write the whole list in a single interop call.
                                object[,] cvList = new object[comboValue.Count, 1];

                                for (int cntr = 0; cntr < comboValue.Count; cntr++)
                                {
                                    ComboBoxRange cbRange = (ComboBoxRange)comboValue[cntr];
                                    cvList[cntr, 0] = cbRange.displayText;
                                }

                                cellDropData.Value2 = cvList;

                                string reference;

                                // The address is absolute and external, so the defined name still
                                // points at the hidden sheet when it is used from sheet 1.
                                reference = new StringBuilder("=").Append(
                                     cellDropData.get_Address(true, true, XlReferenceStyle.xlA1, true, true)).ToString();
                                // parCount is distinct for each combobox in one pass, so each
                                // defined name is unique within the workbook.
                                string name = sheet2.Name + "_" + parCount.ToString();
                                XLData xlData = new XLData(name, reference);

                                Microsoft.Office.Interop.Excel.Name name1 =
                                    excelApp.Names.Add(name, reference, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                                refList.Add(parCount, xlData);
                            }
                        }
                    }
                }
            }
            #endregion Entering values for the cell

            // Hides the list sheet, renames the data sheet and deletes the third sheet. This
            // depends on the new workbook having at least three sheets.
            sheet2.Visible = XlSheetVisibility.xlSheetHidden;
            sheet1.Name = "Protocol Configuration";
            Worksheet sheet3 = (Worksheet)sheets[3];
            sheet3.Delete();

            object m = System.Type.Missing;

            // Only the last list range is locked, and sheet 2 is protected without a password,
            // only when at least one list was written.
            if (!(cellDropData == null))
            {
                cellDropData.Locked = true;
                sheet2.Protect(m, m, m,
                            m, m, m,
                            m, m, m,
                            m, m, m,
                            m, m, m, m);
            }

            // A1:D1 is merged into one bold title, "Protocol Name : " plus the protocol name,
            // which ImportExcel later splits at the colon.
            object cellHeader = getCell(1, 1);
            sheet1.get_Range("A1:D1", oMissing).Merge(oMissing);
            range = sheet1.get_Range(cellHeader, cellHeader);
            range.Select();
            range.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            range.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.AliceBlue);
            range.Borders.Weight = 3;
            range.Borders.LineStyle = XlLineStyle.xlContinuous;
            range.Cells.RowHeight = 20;
            range.Font.Bold = true;
            range.Font.Size = 15;
            range.Value2 = "Protocol Name : " + row.ProtocolName;
            range.MergeCells = true;

            // Row 2 headers use the same column mapping as insertRowToExcel, so each header sits
            // above its parameter's values.
            for (int parCount = 0; parCount < parameters.Count; parCount++)
            {
                foreach (object objP in parameters.Values)
                {
                    Parameter p = (Parameter)objP;
                    if (!Constants.getLogicProfileColumnNames().ContainsKey(p.Key) && p.Key != "LOGICEN")
                    {
                        if (p.RowColIndex == parCount)
                        {
                            object cellName = getCell(2, (parCount + 1));
                            range = sheet1.get_Range(cellName, cellName);
                            range.Value2 = p.HeaderText;
                            range.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightSteelBlue);
                        }
                    }
                }
            }

            return refList;
        }

        /// <summary>
        /// Maps columns 1 to 26 to A to Z, and higher columns to AA, AB and so on.
        /// </summary>
        private string getCell(int rowNo, int colNo)
        {
            string cell = string.Empty;
            switch (colNo)
            {
                case 1:
                    {
                        cell = "A" + rowNo;
                        break;
                    }
                case 2:
                    {
                        cell = "B" + rowNo;
                        break;
                    }
                case 3:
                    {
                        cell = "C" + rowNo;
                        break;
                    }
                case 4:
                    {
                        cell = "D" + rowNo;
                        break;
                    }
                case 5:
                    {
                        cell = "E" + rowNo;
                        break;
                    }
                case 6:
                    {
                        cell = "F" + rowNo;
                        break;
                    }
                case 7:
                    {
                        cell = "G" + rowNo;
                        break;
                    }
                case 8:
                    {
                        cell = "H" + rowNo;
                        break;
                    }
                case 9:
                    {
                        cell = "I" + rowNo;
                        break;
                    }
                case 10:
                    {
                        cell = "J" + rowNo;
                        break;
                    }
                case 11:
                    {
                        cell = "K" + rowNo;
                        break;
                    }
                case 12:
                    {
                        cell = "L" + rowNo;
                        break;
                    }
                case 13:
                    {
                        cell = "M" + rowNo;
                        break;
                    }
                case 14:
                    {
                        cell = "N" + rowNo;
                        break;
                    }
                case 15:
                    {
                        cell = "O" + rowNo;
                        break;
                    }
                case 16:
                    {
                        cell = "P" + rowNo;
                        break;
                    }
                case 17:
                    {
                        cell = "Q" + rowNo;
                        break;
                    }
                case 18:
                    {
                        cell = "R" + rowNo;
                        break;
                    }
                case 19:
                    {
                        cell = "S" + rowNo;
                        break;
                    }
                case 20:
                    {
                        cell = "T" + rowNo;
                        break;
                    }
                case 21:
                    {
                        cell = "U" + rowNo;
                        break;
                    }
                case 22:
                    {
                        cell = "V" + rowNo;
                        break;
                    }
                case 23:
                    {
                        cell = "W" + rowNo;
                        break;
                    }
                case 24:
                    {
                        cell = "X" + rowNo;
                        break;
                    }
                case 25:
                    {
                        cell = "Y" + rowNo;
                        break;
                    }
                case 26:
                    {
                        cell = "Z" + rowNo;
                        break;
                    }
                default:
                    {
                        string col = string.Empty;
                        // The default branch builds base-26 letters with no zero digit. For 28:
                        // (27 % 26) gives 'B', then n = 1 gives 'A', so the result is "AB". For 52
                        // the result is "AZ". A colNo of 0 or less returns an empty string.
                        for (int n = colNo; n > 0; n = (n - 1) / 26)
                            col = (char)('A' + (n - 1) % 26) + col;
                        if (col.Length > 0)
                            cell = col + rowNo;
                        break;
                    }
            }
            return cell;
        }

        #endregion Private Data Filling Methods

        #region Logic Parameters Export

        /// <summary>
        /// Uses the first ProtocolConfiguration child of conv. It looks for any Row under a
        /// Station, either through Globals and Channel or directly under another child, and exports
        /// the variable list only if one is found.
        /// </summary>
        public void ExportVariableListToExcel(XmlDocument xmldoc, Converter conv, DeviceXMLController devXmlCtr)
        {
            bool IsAnyPointPresent = false;
            GenericObject protConfig = null;

            foreach (GenericObject go in conv.ChildList)
            {
                if (go.ElementType == ElementType.ProtocolConfiguration)
                {
                    protConfig = go;
                    break;
                }
            }

            if (protConfig != null)
            {
                foreach (GenericObject goInner in protConfig.ChildList)
                {
                    if (goInner.ElementType == ElementType.Globals)
                    {
                        foreach (GenericObject chnl in goInner.ChildList)
                        {
                            if (chnl is Channel)
                            {
                                foreach (GenericObject st in chnl.ChildList)
                                {
                                    GenericObject Station = st;
                                    if (Station is Station)
                                    {
                                        foreach (GenericObject o in Station.ChildList)
                                        {
                                            GenericObject r = o;
                                            if (r is Row)
                                            {
                                                IsAnyPointPresent = true;
                                                // break leaves only the innermost loop. The flag
                                                // stays true, so one Row anywhere is enough.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (GenericObject st in goInner.ChildList)
                        {
                            GenericObject Station = st;
                            if (Station is Station)
                            {
                                foreach (GenericObject o in Station.ChildList)
                                {
                                    GenericObject r = o;
                                    if (r is Row)
                                    {
                                        IsAnyPointPresent = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (IsAnyPointPresent)
            {
                System.Windows.Forms.Application.DoEvents();
                createLogicExcel(xmldoc, protConfig, devXmlCtr);
            }
            else
            {
                throw new Exception(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem);
            }
        }

        /// <summary>
        /// Asks for a target path and writes the variable list as an .xls file. When the dialog is
        /// cancelled, FileName is empty and nothing is written.
        /// </summary>
        public void createLogicExcel(XmlDocument xmlDoc, GenericObject protConfig, DeviceXMLController devXmlCtr)
        {
            Hashtable headers = Constants.logicParameters();
            
            #region NPOI implementation
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Excel Files(*.xls)|*.xls";
                sfd.ShowDialog();

                if (!string.IsNullOrEmpty(sfd.FileName))
                {
                    fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                    fclsPrgBar.UpdateProgress(Resource.creatingxlsfile, 0);

                    DataTable resultDT = fillDTRows(xmlDoc, devXmlCtr);

                    // HSSF writes the binary .xls format named in the dialog filter. Row 0 holds
                    // the DataTable column names, data rows follow from row 1, and every cell is
                    // written as text.
                    NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                    NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("VariableList");
                    NPOI.SS.UserModel.IRow row = null;
                    NPOI.SS.UserModel.ICell cell = null;
                    int rowCounter = 0;

                    row = sheet.CreateRow(0);

                    // Adding Headers
                    for (int colCounter = 0; colCounter < resultDT.Columns.Count; colCounter++)
                    {
                        byte[] UTF8String = System.Text.Encoding.UTF8.GetBytes(resultDT.Columns[colCounter].ColumnName.ToString());
                        cell = row.CreateCell(colCounter);
                        cell.SetCellValue(System.Text.Encoding.UTF8.GetString(UTF8String));
                    }
                    rowCounter++;

                    for (int dtCounter = 0; dtCounter < resultDT.Rows.Count; dtCounter++)
                    {
                        row = sheet.CreateRow(rowCounter);
                        for (int colCounter = 0; colCounter < resultDT.Columns.Count; colCounter++)
                        {
                            DataRow datarow = resultDT.Rows[dtCounter];
                            byte[] UTF8String = System.Text.Encoding.UTF8.GetBytes(datarow[colCounter].ToString());
                            cell = row.CreateCell(colCounter);
                            cell.SetCellValue(System.Text.Encoding.UTF8.GetString(UTF8String));
                        }
                        rowCounter++;
                    }

                    // FileMode.Create overwrites an existing file at the chosen path.
                    FileStream stream = new FileStream(sfd.FileName, FileMode.Create);
                    workbook.Write(stream);
                    stream.Close();
                }
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message);
            }
            finally
            {
                fclsPrgBar.CloseProgressBarForm();
            }
            #endregion NPOI implementation
        }

        /// <summary>
        /// Builds one DataTable row per LV element under LogicVariableList. The name and address
        /// come from the element, and the other logic parameters come from the protocol row named
        /// in its Row attribute.
        /// </summary>
        private DataTable fillDTRows(XmlDocument xmldoc, DeviceXMLController devXmlCtr)
        {
            DataTable dataTable = new DataTable();
            // Maps each later row of a multi-point row to that row's first index, so variables
            // pointing inside such a row read the first row's parameters.
            Dictionary<int, int> indexTable = new Dictionary<int, int>();
            foreach (string headerName in Constants.excelColumnNames())
            {
                dataTable.Columns.Add(headerName);
            }

            Hashtable paramValues = new Hashtable();

            // The document must contain a LogicVariableList node, or ChildNodes is read from null.
            XmlNode logicVariableNode = xmldoc.SelectSingleNode("//LogicVariableList");
            DataRow dtRow;
            int row;
            XmlNode protRow;
            Hashtable protRowHashTable;
            foreach (XmlNode variableNode in logicVariableNode.ChildNodes)
            {
                // Only element children whose names start with LV become rows; text and comment
                // nodes are skipped.
                if (variableNode.NodeType == XmlNodeType.Element && variableNode.Name.StartsWith("LV"))
                {
                    dtRow = dataTable.NewRow();
                    paramValues.Clear();

                    // At most one of V, Q and T may be present, since a second Hashtable.Add of
                    // NAME throws. Trailing NUL characters are stripped from each value.
                    if (variableNode.Attributes["V"] != null)
                        paramValues.Add("NAME", variableNode.Attributes["V"].Value.TrimEnd('\0'));
                    if (variableNode.Attributes["Q"] != null)
                        paramValues.Add("NAME", variableNode.Attributes["Q"].Value.TrimEnd('\0'));
                    if (variableNode.Attributes["T"] != null)
                        paramValues.Add("NAME", variableNode.Attributes["T"].Value.TrimEnd('\0'));

                    paramValues.Add("USRADDR", variableNode.InnerText.TrimEnd('\0'));

                    if (variableNode.Attributes["Row"] != null)
                    {
                        // For example, Row="6" with indexTable holding 6 to 5 reads the parameters
                        // of node Row5.
                        row = Convert.ToInt32(variableNode.Attributes["Row"].Value.TrimEnd('\0'));
                        if (indexTable.ContainsKey(row))
                        {
                            row = indexTable[row];
                        }
                        protRow = xmldoc.SelectSingleNode("//Row" + row);
                        if (protRow != null)
                        {
                            protRowHashTable = devXmlCtr.getParameters(protRow, ElementType.ProfileRow);

                            #region managing indices for complex point

                            if (protRowHashTable.ContainsKey("NPOINTS"))
                            {
                                // For example, NPOINTS 3 on row 5 adds 6 to 5 and 7 to 5. Existing
                                // entries are kept.
                                int noOfRows = Convert.ToInt32(((Parameter)protRowHashTable["NPOINTS"]).XmlInnerText);
                                for (int incr = 1; incr < noOfRows; incr++)
                                {
                                    if (!indexTable.ContainsKey(row + incr))
                                        indexTable.Add(row + incr, row);
                                }
                            }

                            #endregion

                            foreach (DictionaryEntry parameter in Constants.logicParameters())
                            {
                                // NAME and USRADDR are skipped because they were already taken
                                // from the LV element itself.
                                if (protRowHashTable.Contains(parameter.Key) && parameter.Key != "NAME" && parameter.Key != "USRADDR")
                                {
                                    Parameter p = (Parameter)protRowHashTable[parameter.Key];
                                    if (parameter.Key == "TDT")
                                    {
                                        // Each LV element needs a V, Q or T attribute here, or
                                        // paramValues["NAME"] is null and ToString throws.
                                        string name = paramValues["NAME"].ToString();
                                        if (name.Contains("_"))
                                        {
                                            // For example, "MOTOR_Q1" sets the type to ULINT and
                                            // "MOTOR_T1" to TIMESPEC. A name ending in '_' indexes
                                            // past its end and throws.
                                            if (name[name.LastIndexOf('_') + 1] == 'Q')
                                            {
                                                p.XmlInnerText = "ULINT";
                                            }
                                            else if (name[name.LastIndexOf('_') + 1] == 'T')
                                            {
                                                p.XmlInnerText = "TIMESPEC";
                                            }
                                        }
                                    }
                                    paramValues.Add(parameter.Key, p.XmlInnerText);
                                }
                            }

                        }
                    }

                    dataTable.Rows.Add(fillEachRows(paramValues, dataTable)); ;
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Copies paramValues into the twelve columns in fixed order, using an empty string for any
        /// missing key. dt must therefore have at least twelve columns, and NAME must be present.
        /// </summary>
        public DataRow fillEachRows(Hashtable paramValues, DataTable dt)
        {
            var dataRow = dt.NewRow();

            dataRow[0] = paramValues["NAME"].ToString();
            if (paramValues.ContainsKey("TDT"))
            {
                dataRow[1] = paramValues["TDT"].ToString();
            }
            else
            {
                dataRow[1] = string.Empty;
            }
            if (paramValues.ContainsKey("DIMSN"))
            {
                dataRow[2] = paramValues["DIMSN"].ToString();
            }
            else
            {
                dataRow[2] = string.Empty;
            }
            if (paramValues.ContainsKey("ALIAS"))
            {
                dataRow[3] = paramValues["ALIAS"].ToString();
            }
            else
            {
                dataRow[3] = string.Empty;
            }
            if (paramValues.ContainsKey("COMMNT"))
            {
                dataRow[4] = paramValues["COMMNT"].ToString();
            }
            else
            {
                dataRow[4] = string.Empty;
            }
            if (paramValues.ContainsKey("TIV"))
            {
                dataRow[5] = paramValues["TIV"].ToString();
            }
            else
            {
                dataRow[5] = string.Empty;
            }
            if (paramValues.ContainsKey("DIRECTION"))
            {
                dataRow[6] = paramValues["DIRECTION"].ToString();
            }
            else
            {
                dataRow[6] = string.Empty;
            }
            if (paramValues.ContainsKey("WIRING"))
            {
                dataRow[7] = paramValues["WIRING"].ToString();
            }
            else
            {
                dataRow[7] = string.Empty;
            }
            if (paramValues.ContainsKey("ATTRIBUTE"))
            {
                dataRow[8] = paramValues["ATTRIBUTE"].ToString();
            }
            else
            {
                dataRow[8] = string.Empty;
            }
            if (paramValues.ContainsKey("ISRETAINED"))
            {
                dataRow[9] = paramValues["ISRETAINED"].ToString();
            }
            else
            {
                dataRow[9] = string.Empty;
            }
            if (paramValues.ContainsKey("STRSIZE"))
            {
                dataRow[10] = paramValues["STRSIZE"].ToString();
            }
            else
            {
                dataRow[10] = string.Empty;
            }

            if (paramValues.ContainsKey("USRADDR"))
            {
                // The decimal address is rewritten as uppercase hex. For example, "255" gives "FF"
                // and "-1" gives "FFFF". Values outside -32768 to 32767 throw OverflowException,
                // and empty text throws FormatException.
                Int16 val = Convert.ToInt16(paramValues["USRADDR"].ToString());
                dataRow[11] = val.ToString("X");
            }
            else
            {
                dataRow[11] = string.Empty;
            }

            return dataRow;
        }
        #endregion Logic Parameters Export
    }
}
