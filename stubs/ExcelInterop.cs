// Stand-in for the Office Excel interop (Microsoft.Office.Interop.Excel), which no registry
// serves and which needs Excel itself: the members DeviceExcelController calls, working on a real
// .xlsx workbook through NPOI. Excel's window is not rebuilt: making the application visible
// saves each new workbook as <workbook name>.xlsx in the temp folder, where the user finds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows = 2 }
    public enum XlSearchOrder { xlByRows = 1, xlByColumns = 2 }
    public enum XlSearchDirection { xlNext = 1, xlPrevious = 2 }
    public enum XlCutCopyMode { xlCopy = 1 }
    public enum XlWindowState { xlMaximized = -4137 }
    public enum XlDVType { xlValidateWholeNumber = 1, xlValidateDecimal = 2, xlValidateList = 3 }
    public enum XlDVAlertStyle { xlValidAlertWarning = 2, xlValidAlertInformation = 3 }
    public enum XlFormatConditionOperator { xlBetween = 1 }
    public enum XlReferenceStyle { xlA1 = 1 }
    public enum XlSheetVisibility { xlSheetHidden = 0 }
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlLineStyle { xlContinuous = 1 }

    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }
        public Sheets Sheets { get { return Workbooks.Active.Sheets; } }
        public Names Names { get { return Workbooks.Active.Names; } }
        /// <summary>
        /// CutCopyMode, ScreenUpdating, DisplayAlerts, UserControl, CellDragAndDrop and WindowState
        /// are only stored here and nothing reads them. In Excel they control the clipboard mode,
        /// redraws, alert prompts, user control, drag-and-drop editing and the window.
        /// </summary>
        public XlCutCopyMode CutCopyMode { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool DisplayAlerts { get; set; }
        public bool UserControl { get; set; }
        public bool CellDragAndDrop { get; set; }
        public XlWindowState WindowState { get; set; }

        /// <summary>
        /// Showing the application hands the new workbooks to the user: each is saved as its name
        /// plus .xlsx in the temp folder.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value)
                {
                    foreach (Workbook book in Workbooks.All)
                    {
                        if (book.FullName == null)
                            book.SaveAs(Path.Combine(Path.GetTempPath(), book.Name + ".xlsx"));
                    }
                }
            }
        }

        public void Quit()
        {
            Workbooks.All.Clear();
        }
    }

    public class Workbooks
    {
        /// <summary>
        /// The counter is static, so Book numbers keep rising across every Application made in the
        /// process, unlike Excel, where each new instance starts again at Book1.
        /// </summary>
        private static int bookCount = 0;
        internal readonly List<Workbook> All = new List<Workbook>();

        internal Workbook Active { get { return All[All.Count - 1]; } }

        /// <summary>
        /// A new workbook with three empty sheets, named Book1, Book2 and so on.
        /// </summary>
        public Workbook Add(object template)
        {
            // The template argument is ignored and three sheets are always made. Excel bases the
            // new workbook on the given template and otherwise uses its SheetsInNewWorkbook
            // setting.
            XSSFWorkbook book = new XSSFWorkbook();
            for (int i = 1; i <= 3; i++)
                book.CreateSheet("Sheet" + i);
            Workbook wb = new Workbook(book, "Book" + (++bookCount), null);
            All.Add(wb);
            return wb;
        }

        /// <summary>
        /// Reads the file (.xls or .xlsx); the file itself is never written back.
        /// </summary>
        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            // Only the file name is used: password, read-only, format and the other arguments are
            // ignored. Excel applies them, for example opening a password-protected file with the
            // password given.
            IWorkbook book;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                book = WorkbookFactory.Create(fs);
            Workbook wb = new Workbook(book, Path.GetFileName(filename), filename);
            All.Add(wb);
            return wb;
        }
    }

    public class Workbook
    {
        internal readonly IWorkbook Book;

        internal Workbook(IWorkbook book, string name, string fullName)
        {
            Book = book;
            Name = name;
            FullName = fullName;
            Sheets = new Sheets(this);
            Names = new Names(book);
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
        public Sheets Sheets { get; private set; }
        public Names Names { get; private set; }
        public object ActiveSheet { get { return Sheets[Book.ActiveSheetIndex + 1]; } }

        public void SaveAs(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Book.Write(fs);
            FullName = fileName;
        }
    }

    public class Sheets
    {
        private readonly Workbook owner;

        internal Sheets(Workbook owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// By position, counted from 1, or by name.
        /// </summary>
        public object this[object index]
        {
            get
            {
                // An unknown sheet name gives a Worksheet around null here, unlike Excel, which
                // raises an error at once.
                ISheet sheet = index is string ? owner.Book.GetSheet((string)index) : owner.Book.GetSheetAt(Convert.ToInt32(index) - 1);
                return new Worksheet(sheet);
            }
        }
    }

    public class Worksheet
    {
        internal readonly ISheet Sheet;

        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Sheet.Workbook.SetSheetName(Sheet.Workbook.GetSheetIndex(Sheet), value); }
        }

        public XlSheetVisibility Visible
        {
            // Only xlSheetHidden hides the sheet; any other value shows it. In Excel, the
            // very-hidden value hides the sheet even from the Unhide list.
            set { Sheet.Workbook.SetSheetHidden(Sheet.Workbook.GetSheetIndex(Sheet), value == XlSheetVisibility.xlSheetHidden ? SheetState.Hidden : SheetState.Visible); }
        }

        /// <summary>
        /// Every cell of the sheet.
        /// </summary>
        public Range Cells { get { return new Range(Sheet, 1, 1, NPOI.SS.SpreadsheetVersion.EXCEL2007.MaxRows, NPOI.SS.SpreadsheetVersion.EXCEL2007.MaxColumns); } }

        /// <summary>
        /// cell1 is an A1 address or range ("A1", "A1:D1"); cell2, when given, is the far corner.
        /// </summary>
        public Range get_Range(object cell1, object cell2)
        {
            CellRangeAddress first = CellRangeAddress.ValueOf(cell1.ToString());
            CellRangeAddress last = cell2 is string ? CellRangeAddress.ValueOf((string)cell2) : first;
            return new Range(Sheet, first.FirstRow + 1, first.FirstColumn + 1, last.LastRow + 1, last.LastColumn + 1);
        }

        public void Delete()
        {
            Sheet.Workbook.RemoveSheetAt(Sheet.Workbook.GetSheetIndex(Sheet));
        }

        public void Protect(object password, object drawingObjects, object contents, object scenarios, object userInterfaceOnly,
            object allowFormattingCells, object allowFormattingColumns, object allowFormattingRows, object allowInsertingColumns,
            object allowInsertingRows, object allowInsertingHyperlinks, object allowDeletingColumns, object allowDeletingRows,
            object allowSorting, object allowFiltering, object allowUsingPivotTables)
        {
            // Only the password is used. drawingObjects, contents, scenarios, userInterfaceOnly
            // and all the allow arguments are ignored, where Excel applies each of them to the
            // protection.
            if (password is string)
                Sheet.ProtectSheet((string)password);
            else if (Sheet is XSSFSheet)
                ((XSSFSheet)Sheet).EnableLocking();
            else
                Sheet.ProtectSheet(string.Empty);
        }
    }

    public class Names
    {
        private readonly IWorkbook book;

        internal Names(IWorkbook book)
        {
            this.book = book;
        }

        public Name Add(object name, object refersTo, object visible, object macroType, object shortcutKey, object category,
            object nameLocal, object refersToLocal, object categoryLocal, object refersToR1C1, object refersToR1C1Local)
        {
            // Only name and refersTo are used. visible and the other arguments are ignored, so a
            // name Excel would hide stays visible here.
            IName n = book.CreateName();
            n.NameName = name.ToString();
            n.RefersToFormula = refersTo.ToString().TrimStart('=');
            return new Name(n);
        }
    }

    public class Name
    {
        internal readonly IName Defined;

        internal Name(IName defined)
        {
            Defined = defined;
        }
    }

    /// <summary>
    /// A block of cells, rows and columns counted from 1.
    /// </summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int row1, col1, row2, col2;

        internal Range(ISheet sheet, int row1, int col1, int row2, int col2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
        }

        public int Row { get { return row1; } }
        public int Column { get { return col1; } }

        /// <summary>
        /// The cell at the given row and column, counted from the range's first cell.
        /// </summary>
        public object this[object row, object column]
        {
            get
            {
                int r = row1 + Convert.ToInt32(row) - 1;
                int c = col1 + Convert.ToInt32(column) - 1;
                return new Range(sheet, r, c, r, c);
            }
        }

        public Range Cells { get { return this; } }
        public Range EntireColumn { get { return new Range(sheet, 1, col1, NPOI.SS.SpreadsheetVersion.EXCEL2007.MaxRows, col2); } }
        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }
        public Validation Validation { get { return new Validation(this); } }

        /// <summary>
        /// Reads the first cell: a number as double, anything else as its text, an empty cell as
        /// null. Writes a value to every cell, or an object[,] cell by cell.
        /// </summary>
        public object Value2
        {
            get
            {
                ICell cell = getCell(row1, col1, false);
                if (cell == null || cell.CellType == CellType.Blank)
                    return null;
                if (cell.CellType == CellType.Numeric)
                    return cell.NumericCellValue;
                return new DataFormatter().FormatCellValue(cell);
            }
            set
            {
                object[,] values = value as object[,];
                for (int r = row1; r <= row2; r++)
                {
                    for (int c = col1; c <= col2; c++)
                    {
                        object v = values == null ? value : values[r - row1, c - col1];
                        ICell cell = getCell(r, c, true);
                        if (v == null)
                            cell.SetBlank();
                        else if (v is double || v is int || v is float || v is long || v is decimal)
                            cell.SetCellValue(Convert.ToDouble(v));
                        else
                            cell.SetCellValue(v.ToString());
                    }
                }
            }
        }

        public double ColumnWidth
        {
            set
            {
                for (int c = col1; c <= col2; c++)
                    sheet.SetColumnWidth(c - 1, (int)(value * 256));
            }
        }

        public double RowHeight
        {
            set
            {
                for (int r = row1; r <= row2; r++)
                    (sheet.GetRow(r - 1) ?? sheet.CreateRow(r - 1)).HeightInPoints = (float)value;
            }
        }

        /// <summary>
        /// Widens each column to its longest text (one character width per character).
        /// </summary>
        public void AutoFit()
        {
            for (int c = col1; c <= col2; c++)
            {
                int longest = 0;
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    ICell cell = sheet.GetRow(r) == null ? null : sheet.GetRow(r).GetCell(c - 1);
                    if (cell != null)
                        longest = Math.Max(longest, new DataFormatter().FormatCellValue(cell).Length);
                }
                if (longest > 0)
                    sheet.SetColumnWidth(c - 1, Math.Min(255, longest + 2) * 256);
            }
        }

        public bool Locked
        {
            set { changeStyle((style, font) => style.IsLocked = value); }
        }

        public XlHAlign HorizontalAlignment
        {
            // The value given is ignored and every cell is centred, whereas Excel applies the
            // alignment it is given.
            set { changeStyle((style, font) => style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center); }
        }

        public bool MergeCells
        {
            set
            {
                // Setting false does nothing here; in Excel it unmerges the cells.
                if (value)
                    Merge(null);
            }
        }

        /// <summary>
        /// Joins the range into one cell; a single cell or a block already joined stays as it is.
        /// </summary>
        public void Merge(object across)
        {
            // across is ignored, so the whole block becomes one region, whereas Excel with across
            // true merges each row separately.
            if (row1 == row2 && col1 == col2)
                return;
            foreach (CellRangeAddress merged in sheet.MergedRegions)
            {
                if (merged.FirstRow == row1 - 1 && merged.FirstColumn == col1 - 1 && merged.LastRow == row2 - 1 && merged.LastColumn == col2 - 1)
                    return;
            }
            sheet.AddMergedRegion(new CellRangeAddress(row1 - 1, row2 - 1, col1 - 1, col2 - 1));
        }

        /// <summary>
        /// Makes the range's first cell the active cell of its sheet.
        /// </summary>
        public void Select()
        {
            // Only the active cell moves here. Excel selects the whole range.
            sheet.ActiveCell = new CellAddress(row1 - 1, col1 - 1);
        }

        /// <summary>
        /// With external set, the address carries the sheet name, e.g. 'Sheet2'!$C$1:$C$4.
        /// </summary>
        public string get_Address(object rowAbsolute, object columnAbsolute, XlReferenceStyle referenceStyle, object external, object relativeTo)
        {
            bool absRow = !(rowAbsolute is bool) || (bool)rowAbsolute;
            bool absCol = !(columnAbsolute is bool) || (bool)columnAbsolute;
            string address = new CellReference(row1 - 1, col1 - 1, absRow, absCol).FormatAsString();
            if (row2 != row1 || col2 != col1)
                address += ":" + new CellReference(row2 - 1, col2 - 1, absRow, absCol).FormatAsString();
            // In Excel an external address also names the workbook in brackets before the sheet.
            // Here only the sheet name is added, and referenceStyle and relativeTo are ignored.
            if (external is bool && (bool)external)
                address = "'" + sheet.SheetName.Replace("'", "''") + "'!" + address;
            return address;
        }

        /// <summary>
        /// The last (xlPrevious) or first (xlNext) non-empty cell, searched by rows or by columns;
        /// "*" matches any text, other text matches itself (case-insensitive unless matchCase).
        /// Null when nothing matches.
        /// </summary>
        public Range Find(object what, object after, object lookIn, object lookAt, XlSearchOrder searchOrder,
            XlSearchDirection searchDirection, object matchCase, object matchByte, object searchFormat)
        {
            // after, lookIn, lookAt, matchByte and searchFormat are ignored. Matching is always
            // against the whole cell text and never starts after a given cell. Excel honours part
            // matches through lookAt and searches onward from the after cell, wrapping around.
            string pattern = "^" + Regex.Escape(what.ToString()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            RegexOptions options = matchCase is bool && (bool)matchCase ? RegexOptions.None : RegexOptions.IgnoreCase;
            Range found = null;
            for (int r = Math.Max(row1 - 1, sheet.FirstRowNum); r <= Math.Min(row2 - 1, sheet.LastRowNum); r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                foreach (ICell cell in row)
                {
                    if (cell.ColumnIndex < col1 - 1 || cell.ColumnIndex > col2 - 1)
                        continue;
                    string text = new DataFormatter().FormatCellValue(cell);
                    if (text.Length == 0 || !Regex.IsMatch(text, pattern, options))
                        continue;
                    Range candidate = new Range(sheet, r + 1, cell.ColumnIndex + 1, r + 1, cell.ColumnIndex + 1);
                    if (found == null || isBefore(candidate, found, searchOrder) == (searchDirection == XlSearchDirection.xlNext))
                        found = candidate;
                }
            }
            return found;
        }

        private static bool isBefore(Range a, Range b, XlSearchOrder order)
        {
            if (order == XlSearchOrder.xlByRows)
                return a.row1 < b.row1 || (a.row1 == b.row1 && a.col1 < b.col1);
            return a.col1 < b.col1 || (a.col1 == b.col1 && a.row1 < b.row1);
        }

        internal ICell getCell(int row, int col, bool create)
        {
            IRow r = sheet.GetRow(row - 1);
            if (r == null)
            {
                if (!create)
                    return null;
                r = sheet.CreateRow(row - 1);
            }
            ICell cell = r.GetCell(col - 1);
            if (cell == null && create)
                cell = r.CreateCell(col - 1);
            return cell;
        }

        /// <summary>
        /// Gives each cell of the range a copy of its style (and font) changed by the action.
        /// </summary>
        internal void changeStyle(Action<ICellStyle, IFont> change)
        {
            IWorkbook book = sheet.Workbook;
            for (int r = row1; r <= row2; r++)
            {
                for (int c = col1; c <= col2; c++)
                {
                    ICell cell = getCell(r, c, true);
                    ICellStyle style = book.CreateCellStyle();
                    style.CloneStyleFrom(cell.CellStyle);
                    IFont old = cell.CellStyle.GetFont(book);
                    IFont font = book.CreateFont();
                    font.FontName = old.FontName;
                    font.FontHeightInPoints = old.FontHeightInPoints;
                    font.IsBold = old.IsBold;
                    change(style, font);
                    style.SetFont(font);
                    cell.CellStyle = style;
                }
            }
        }

        internal void addValidation(IDataValidation validation)
        {
            sheet.AddValidationData(validation);
        }

        internal IDataValidation findValidation()
        {
            foreach (IDataValidation dv in sheet.GetDataValidations())
            {
                foreach (CellRangeAddress region in dv.Regions.CellRangeAddresses)
                {
                    if (region.FirstRow == row1 - 1 && region.FirstColumn == col1 - 1)
                        return dv;
                }
            }
            return null;
        }

        internal ISheet Sheet { get { return sheet; } }
        internal CellRangeAddressList Address { get { return new CellRangeAddressList(row1 - 1, row2 - 1, col1 - 1, col2 - 1); } }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public bool Bold { set { range.changeStyle((style, font) => font.IsBold = value); } }
        public double Size { set { range.changeStyle((style, font) => font.FontHeightInPoints = value); } }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// An OLE colour (0x00BBGGRR) as a solid fill.
        /// </summary>
        public object Color
        {
            set
            {
                int ole = Convert.ToInt32(value);
                byte[] rgb = { (byte)(ole & 0xFF), (byte)((ole >> 8) & 0xFF), (byte)((ole >> 16) & 0xFF) };
                range.changeStyle((style, font) =>
                {
                    ((XSSFCellStyle)style).SetFillForegroundColor(new XSSFColor(rgb));
                    style.FillPattern = FillPattern.SolidForeground;
                });
            }
        }
    }

    public class Borders
    {
        private readonly Range range;
        private BorderStyle weight = BorderStyle.Thin;

        internal Borders(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// 1 hairline, 2 thin, 3 medium, 4 thick.
        /// </summary>
        public object Weight
        {
            set
            {
                switch (Convert.ToInt32(value))
                {
                    case 1: weight = BorderStyle.Hair; break;
                    case 3: weight = BorderStyle.Medium; break;
                    case 4: weight = BorderStyle.Thick; break;
                    default: weight = BorderStyle.Thin; break;
                }
                apply();
            }
        }

        public XlLineStyle LineStyle
        {
            set { apply(); }
        }

        private void apply()
        {
            BorderStyle b = weight;
            range.changeStyle((style, font) =>
            {
                style.BorderTop = b;
                style.BorderBottom = b;
                style.BorderLeft = b;
                style.BorderRight = b;
            });
        }
    }

    /// <summary>
    /// The data validation of a range: Add creates it, the properties change it.
    /// </summary>
    public class Validation
    {
        private readonly Range range;

        internal Validation(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// A list (formula1 "=name" or "=A1:A4"), whole-number or decimal rule between formula1
        /// and formula2.
        /// </summary>
        public void Add(XlDVType type, object alertStyle, object op, object formula1, object formula2)
        {
            IDataValidationHelper helper = range.Sheet.GetDataValidationHelper();
            IDataValidationConstraint constraint;
            // op is ignored: number rules are always between formula1 and formula2. Any type other
            // than list or whole number becomes a decimal rule, whereas Excel uses the given
            // operator and also has types such as date and text length.
            if (type == XlDVType.xlValidateList)
                constraint = helper.CreateFormulaListConstraint(formula1.ToString().TrimStart('='));
            else if (type == XlDVType.xlValidateWholeNumber)
                constraint = helper.CreateintConstraint(OperatorType.BETWEEN, Convert.ToString(formula1), Convert.ToString(formula2));
            else
                constraint = helper.CreateDecimalConstraint(OperatorType.BETWEEN, Convert.ToString(formula1), Convert.ToString(formula2));
            IDataValidation dv = helper.CreateValidation(constraint, range.Address);
            dv.ErrorStyle = alertStyle is XlDVAlertStyle && (XlDVAlertStyle)alertStyle == XlDVAlertStyle.xlValidAlertWarning ? ERRORSTYLE.WARNING
                : alertStyle is XlDVAlertStyle && (XlDVAlertStyle)alertStyle == XlDVAlertStyle.xlValidAlertInformation ? ERRORSTYLE.INFO : ERRORSTYLE.STOP;
            dv.ShowErrorBox = true;
            range.addValidation(dv);
        }

        public bool IgnoreBlank { set { current().EmptyCellAllowed = value; } }

        /// <summary>
        /// NPOI's flag reads the other way round for .xlsx sheets, where true shows the arrow.
        /// </summary>
        public bool InCellDropdown { set { current().SuppressDropDownArrow = range.Sheet is XSSFSheet ? value : !value; } }
        public string InputMessage { set { current().CreatePromptBox(string.Empty, value); } }
        public bool ShowInput { set { current().ShowPromptBox = value; } }

        private IDataValidation current()
        {
            IDataValidation dv = range.findValidation();
            if (dv == null)
                throw new InvalidOperationException("The range has no validation.");
            return dv;
        }
    }
}
