/*
 * Runs a dialog that builds one profile row for a station: the first tab edits message, tag and
 * scaling settings and the second edits logic-engine settings, both backed by the Parameters table
 * of Parameter objects. A choice in either grid goes through ModifyParameter, which stores the
 * value and then clears, refills, enables or disables the fields that depend on it, reading tag
 * names, data formats and sample counts from the station's data file; the grids are then redrawn
 * from the returned list of changed parameters. CreateNewRow must run before any edit, since it
 * creates the parent row, the column-index table and the parameter set in that order. On save the
 * entries are copied into one row, or into a second new row for the angle part when two samples
 * are chosen, and each row that passes the controller's checks is saved. In add mode the form then
 * starts a fresh row seeded with the values just saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using System.Collections;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    public partial class fclsSELMasterRow : Form
    {
        private const string COLON = ":";
        /// <summary>
        /// A data-file line equal to this text ends the section being read; each file reader stops
        /// scanning there.
        /// </summary>
        private const string END_STRING = "End";
        /// <summary>
        /// Each grid has its own GridCellEdit, so dirty checks and Applied calls on the common grid
        /// do not touch the logic grid's state; both trackers are attached to editing controls in
        /// the EditingControlShowing handlers.
        /// </summary>
        private GridCellEdit cellEdit = new GridCellEdit(), logicEdit = new GridCellEdit();
        /// <summary>
        /// Eight spaces separate the columns of an entry line in the station's data file: the
        /// readers below take the tag name from the first field, the data format code from the
        /// second and the sample count or pulse flag from the third.
        /// </summary>
        private const string Delimiter = "        ";
        /// <summary>
        /// Used both as the Parameters key and as the header text of the non-editable row that
        /// opens the magnitude fields; the angle heading below works the same way.
        /// </summary>
        private const string HeadingMagnitude = "Parameters For Magnitude";
        private const string HeadingAngle = "Parameters For Angle";

        /// <summary>
        /// Station whose data file, element key and ancestors drive every lookup; the constructor
        /// casts the passed Station to this type, so any other station type fails there with
        /// InvalidCastException.
        /// </summary>
        private SELMasterStation stationObj;
        /// <summary>
        /// Controller that creates new profile rows, checks them for overlap and saves them under
        /// the station's element key.
        /// </summary>
        ProtocolConfigCtrlr protocolConfigCtrl = null;
        /// <summary>
        /// Set false by the constructor; it selects add behaviour in DisplayTabParams and in save,
        /// where a new blank row follows each save instead of the form closing with OK.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Working set of Parameter objects keyed by Parameter.Key; every CreateNewRow builds a new
        /// Hashtable, so a reference to an older set, such as oldParntPArams, keeps the old
        /// objects.
        /// </summary>
        Hashtable Parameters;
        /// <summary>
        /// Maps each common-tab key to its grid position; keys given -1 get no position.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row made by CreateNewRow; on save it receives the first or only point, and the
        /// logic-name dialog takes its row number from it.
        /// </summary>
        Row parentrow = null;
        /// <summary>
        /// Parameter set from the last save; when not null, CreateNewRow replays its values into
        /// the new set so the next row starts from the previous entries.
        /// </summary>
        Hashtable oldParntPArams = null;

        /// <summary>
        /// Controls created and laid out by InitializeComponent; the grid names matter, because
        /// dgvComboBox_SelectionChangeCommitted picks a grid by its Name.
        /// </summary>
        DataGridView dgvParameters;
        Panel pnlTop;
        Panel pnlRight;
        Panel pnlLeft;
        Panel pnlBtm;
        Button btnCancel;
        Button btnSave;
        TabControl tabControl1;
        TabPage tabPage1;
        TabPage tabPage2;
        DataGridView dgvLogicParams;     

        /// <summary>
        /// Order matters: InitializeComponent creates the grids that CreateNewRow fills, and
        /// setFormSize measures the common grid only after CreateNewRow has displayed its rows. An
        /// exception from checkForFileName inside CreateNewRow leaves the constructor to the
        /// caller.
        /// </summary>
        public fclsSELMasterRow(ProtocolConfigCtrlr protocolConfigCtrl,Station stationObj)
        {
            InitializeComponent();
            isModify = false;
            this.protocolConfigCtrl = protocolConfigCtrl;
            this.stationObj = (SELMasterStation)stationObj;
            CreateNewRow();
            
            setFormSize();
        }

        /// <summary>
        /// Throws when the station has no data file name, putting the station's Name into the
        /// message; a null station is let through without a check.
        /// </summary>
        private void checkForFileName()
        {
            if (stationObj != null)
            {
                // Path.GetFileName yields an empty string for a path ending in a directory
                // separator and null for a null path, so each of these counts as no file chosen.
                if (string.IsNullOrEmpty(Path.GetFileName(stationObj.File)))
                    throw new Exception(Resource.pleaseselectadatafilefor + " " + stationObj.Name);
            }
        }

        /// <summary>
        /// Fits the dialog height to the common grid: for example a 40-pixel top panel, 20 rows of
        /// 22 pixels and a 45-pixel bottom panel give 40 + 440 + 45 + 50 = 575 pixels, with 50
        /// pixels added on top of the panels and rows.
        /// </summary>
        private void setFormSize()
        {
            this.Height = pnlTop.Height + dgvParameters.Rows.Count * dgvParameters.RowTemplate.Height + pnlBtm.Height + 50;
        }        

        /// <summary>
        /// Positions run 0 to 16 in the order added, so MSGTYPE is the first row and COMMENTS the
        /// seventeenth; addLogicParameters later places the logic fields after the highest of
        /// these. Every key looked up in InitializeParameters must be present here, or the
        /// dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {            
            rowColIndexTable = new Dictionary<string, int>();
            int col = 0;
            rowColIndexTable.Add("MSGTYPE", col++);
            rowColIndexTable.Add("OT", col++);
            rowColIndexTable.Add("ADDRESS", col++);
            rowColIndexTable.Add("DATAFORMAT", col++);
            rowColIndexTable.Add("NOOFSAMPLE", col++);
            rowColIndexTable.Add(HeadingMagnitude, col++);
            rowColIndexTable.Add("MAG_EVENT", col++);
            rowColIndexTable.Add("MAG_DDBD", col++);
            rowColIndexTable.Add("MAG_SCALE", col++);
            rowColIndexTable.Add(HeadingAngle, col++);
            rowColIndexTable.Add("ANG_EVENT", col++);
            rowColIndexTable.Add("ANG_DDBD", col++);
            rowColIndexTable.Add("ANG_SCALE", col++);
            rowColIndexTable.Add("SELREQ", col++);            
            rowColIndexTable.Add("PULSE", col++);
            rowColIndexTable.Add("PORTNO", col++);
            rowColIndexTable.Add("COMMENTS", col++);
            // NPOINTS and GPC get -1 instead of a position; of the two, only NPOINTS is turned
            // into a Parameter below.
            rowColIndexTable.Add("NPOINTS", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Builds the common-tab parameters from scratch; it must run after InitRowColIndexTable,
        /// whose positions it reads, and before addLogicParameters, which appends after the largest
        /// positions found here. OT, ADDRESS, DATAFORMAT and NOOFSAMPLE start with empty choice
        /// lists; the cascade in ModifyParameter fills each once the field it depends on is chosen.
        /// </summary>
        public void InitializeParameters()
        {
            Parameters = new Hashtable();
            Parameter param = new Parameter();


            // Each Parameter keeps two values: CellValue is what the grid shows and XmlInnerText
            // is what is stored, with GetXmlValue and GetDisplayValue converting between them
            // through the DisplayList.
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type","key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MSGTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Unlike the other lists, MSGTYPE's choices are fetched at once; this reads the
            // station's FILETRANSFER parameter, so stationObj must already be set.
            FillParameterDisplayList(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Message Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // NPOINTS is fixed at '1' and disabled, so the user cannot change the point count of a
            // row in this form.
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORTNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Whole numbers from 1 to 65535 (UInt16.MaxValue); ModifyParameter later normalises
            // the text through Int64, so '080' is stored as '80'.
            param.DisplayList.Add(new TextBoxRange(1, (UInt16.MaxValue)));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DATAFORMAT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;            
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NOOFSAMPLE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No Of Samples";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAG_EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display 'Disable' or 'Enable' maps to stored '0' or '1'; ANG_EVENT, SELREQ and PULSE
            // use the same pair.
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "MAG_DDBD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // Dead band accepts numbers from 0 up to 2147483648; as a FLOATTEXTBOX it is
            // normalised through Double in ModifyParameter, so '2.50' is stored as '2.5'.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAG_SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Scale choices run by powers of ten from .0001 to 1000; each entry carries one text,
            // with no separate stored value given, unlike the Disable/Enable pairs.
            param.DisplayList.Add(new ComboBoxRange(".0001"));
            param.DisplayList.Add(new ComboBoxRange(".001"));
            param.DisplayList.Add(new ComboBoxRange(".01"));
            param.DisplayList.Add(new ComboBoxRange(".1"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("10"));
            param.DisplayList.Add(new ComboBoxRange("100"));
            param.DisplayList.Add(new ComboBoxRange("1000"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // The angle fields mirror the magnitude ones; on save they replace the magnitude
            // values in the second row when more than one sample is chosen.
            param.Key = "ANG_EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ANG_DDBD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ANG_SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange(".0001"));
            param.DisplayList.Add(new ComboBoxRange(".001"));
            param.DisplayList.Add(new ComboBoxRange(".01"));
            param.DisplayList.Add(new ComboBoxRange(".1"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("10"));
            param.DisplayList.Add(new ComboBoxRange("100"));
            param.DisplayList.Add(new ComboBoxRange("1000"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // The MSGTYPE cascade keeps SELREQ, PULSE and PORTNO enabled for Fast Operate and for
            // any type it does not list, and locks them for Regular, Demand, Peak and SelFile;
            // choosing SELREQ then lets the data file decide PULSE and PORTNO.
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PULSE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pulse";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // Free text with no DisplayList entry, so the numeric normalisation in ModifyParameter
            // passes it over.
            param.Key = "COMMENTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comment";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Heading rows carry no stored value: they are disabled, marked IsHeading, and have
            // XmlIndex -1 and an empty XmlNodeName; the heading text itself is the key used for
            // the Add.
            param = new Parameter();            
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingMagnitude;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingMagnitude];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingMagnitude;
            Parameters.Add(HeadingMagnitude, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingAngle;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingAngle];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingAngle;
            Parameters.Add(HeadingAngle, param);
        }

        /// <summary>
        /// Commits the current common-grid cell: it reads the row's Parameter from the row Tag,
        /// turns the edited display text into its stored form, validates it, normalises numbers,
        /// runs the cascade and finally pushes the changed parameters into both grids. Its callers
        /// are the cell-leave, row-leave and combo-commit handlers, which catch and show any
        /// exception.
        /// </summary>
        private void ModifyParameter()
        {
            Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
            // EditedFormattedValue is read rather than Value, so the pending edit is taken even
            // before it is committed to the cell.
            string newXmlValue = param.GetXmlValue(Convert.ToString(dgvParameters.CurrentCell.EditedFormattedValue));

            // A failed check discards the edit, leaving the Parameter and every dependent field as
            // they were.
            if (!dgvParamFns.ValidateParam(string.Empty,param, (newXmlValue)))
            {
                dgvParameters.CancelEdit();
                return;
            }

            // Only text boxes whose first DisplayList entry is a TextBoxRange are normalised;
            // parsing the validated text back through Int64 or Double drops forms such as leading
            // zeros, so '0012' becomes '12' and '3.10' becomes '3.1'. A parse failure throws
            // FormatException to the calling handler.
            if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (param.DisplayList.Count > 0)
                {
                    if (param.DisplayList[0] is TextBoxRange)
                    {
                        if (param.DisplayControl == GridViewControlType.TEXTBOX)
                        {
                            newXmlValue = Convert.ToString(Convert.ToInt64(newXmlValue));
                            // The edit is ended before Value is assigned, so the normalised text
                            // replaces the typed text in the cell.
                            dgvParameters.EndEdit();
                            dgvParameters.CurrentCell.Value = newXmlValue;
                        }
                        if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
                        {
                            newXmlValue = Convert.ToString(Convert.ToDouble(newXmlValue));
                            dgvParameters.EndEdit();
                            dgvParameters.CurrentCell.Value = newXmlValue;
                        }
                        
                    }
                }
            }

            List<Parameter> changedParamList = new List<Parameter>();
            // The cascade updates Parameter objects only; the current cell and every parameter in
            // changedParamList are then redrawn from them.
            if (ModifyParameter(param, newXmlValue, out changedParamList))
            {
                dgvParameters.CurrentCell.Value = param.CellValue;               
                // Both grids are passed because a common-tab change such as MSGTYPE, OT or ADDRESS
                // can alter logic-tab fields like LOGICEN, TDT, ATTRIBUTE and NAME.
                dgvParamFns.ModifyDependencyParameters(dgvParameters,dgvLogicParams,changedParamList);               
            }
            else
            {
                dgvParameters.CancelEdit();
            }            
        }

        /// <summary>
        /// Stores newXmlValue in param and applies every rule tied to its key, collecting each
        /// Parameter it touched in changedParamList so callers can redraw them. Dependent fields
        /// are cleared, refilled from the data file, or enabled and disabled; the chain runs
        /// MSGTYPE to OT to ADDRESS to DATAFORMAT to NOOFSAMPLE, with SELREQ deciding PULSE and
        /// PORTNO. It returns true on every path that completes; failures surface as exceptions.
        /// </summary>
        private bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList)
        {
            changedParamList = new List<Parameter>();

            #region Logic Profile parameter

            // Turning logic use on ('1') enables the target type and sets the rate lock from the
            // update method; turning it off ('0') resets every logic field to its default: quality
            // and timestamp '0', direction 'Var', periodic update at rate '60', and an empty name
            // and target type. These rules run before param itself is stored below.
            if (param.Key == "LOGICEN")
            {
                Parameter desc = (Parameter)Parameters["NAME"];
                Parameter dpTarType = (Parameter)Parameters["TDT"];
                Parameter dpDir = (Parameter)Parameters["DIRECTION"];
                Parameter dpQualityEn = (Parameter)Parameters["QUALITYEN"];
                Parameter dpTimeStampEn = (Parameter)Parameters["TIMEEN"];
                Parameter dpUpdMeth = (Parameter)Parameters["UPDMETH"];
                Parameter dpUpdRate = (Parameter)Parameters["UPDRATE"];
                Parameter dpAttrib = (Parameter)Parameters["ATTRIBUTE"];

                if (newXmlValue == "1")
                {
                    dpTarType.IsCellEnabled = true;
                    if (dpUpdMeth.XmlInnerText == "1")
                    {
                        dpUpdRate.IsCellEnabled = true;
                    }
                    else if (dpUpdMeth.XmlInnerText == "0")
                    {
                        dpUpdRate.IsCellEnabled = false;
                        dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                    }
                    // A 'Write' attribute forces quality and timestamp off and a periodic update
                    // at '60', and locks all four cells, whatever the update method was before.
                    if (dpAttrib.XmlInnerText == "Write")
                    {
                        dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = dpUpdRate.IsCellEnabled = false;
                        dpQualityEn.CellValue = dpTimeStampEn.CellValue = "Disable";
                        dpQualityEn.XmlInnerText = dpTimeStampEn.XmlInnerText = "0";

                        dpUpdMeth.CellValue = "Periodic";
                        dpUpdMeth.XmlInnerText = "1";
                        dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                    }
                    else
                    {
                        dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = true;
                    }
                }
                else if (newXmlValue == "0")
                {
                    dpTarType.IsCellEnabled = dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = dpUpdRate.IsCellEnabled = false;
                    dpQualityEn.CellValue = dpTimeStampEn.CellValue = "Disable";
                    dpQualityEn.XmlInnerText = dpTimeStampEn.XmlInnerText = "0";
                    dpDir.XmlInnerText = dpDir.CellValue = "Var";

                    dpUpdMeth.CellValue = "Periodic";
                    dpUpdMeth.XmlInnerText = "1";
                    dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";

                    desc.XmlInnerText = desc.CellValue = string.Empty;
                    dpTarType.XmlInnerText = dpTarType.CellValue = string.Empty;
                }

                changedParamList.Add(desc);
                changedParamList.Add(dpTarType);
                changedParamList.Add(dpDir);
                changedParamList.Add(dpQualityEn);
                changedParamList.Add(dpTimeStampEn);
                changedParamList.Add(dpUpdMeth);
                changedParamList.Add(dpUpdRate);
            }

            // Periodic ('1') lets the user set the rate; Event ('0') locks the rate at '60'. Any
            // other value leaves the rate as it is and only reports it as changed.
            if (param.Key == "UPDMETH")
            {
                Parameter dpUpdRate = (Parameter)Parameters["UPDRATE"];

                if (newXmlValue == "1")
                {
                    dpUpdRate.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    dpUpdRate.IsCellEnabled = false;
                    dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                }

                changedParamList.Add(dpUpdRate);
            }

            #endregion

            // The value is stored before the dependent blocks below, because the file readers they
            // call take the CellValue of MSGTYPE, OT, ADDRESS and DATAFORMAT from Parameters and
            // must see the new choice.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // A new message type invalidates everything chosen under the old one: the data-type
            // list is rebuilt for the new type, the tag list is emptied and, for Fast Operate,
            // read again from the file, and every dependent field is enabled and blanked before
            // the per-type rules below lock some of them.
            if (param.Key == "MSGTYPE")
            {
                Parameter paramOT = (Parameter)Parameters["OT"];                
                Parameter paramTagName = (Parameter)Parameters["ADDRESS"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramNoOfSamples= (Parameter)Parameters["NOOFSAMPLE"];
                Parameter paramEvent = (Parameter)Parameters["MAG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["MAG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["MAG_SCALE"];
                Parameter paramEvent1 = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD1 = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale1 = (Parameter)Parameters["ANG_SCALE"];
                Parameter paramSelReq = (Parameter)Parameters["SELREQ"];
                Parameter paramPulse = (Parameter)Parameters["PULSE"];
                Parameter paramPortNo = (Parameter)Parameters["PORTNO"];

                FillParameterDisplayList(paramOT);

                paramTagName.DisplayList.Clear();

                // fillTagNames does not consult the data type for Fast Operate, so its tags can be
                // read at once; for Regular, Demand and Peak the tag list waits for OT to be
                // chosen.
                if (param.CellValue == "Fast Operate")
                {
                    FillParameterDisplayList(paramTagName);
                }

                paramDataFormat.DisplayList.Clear();
                paramNoOfSamples.DisplayList.Clear();

                paramOT.IsCellEnabled = paramTagName.IsCellEnabled = paramDataFormat.IsCellEnabled = true;
                paramNoOfSamples.IsCellEnabled  = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = true;
                paramScale.IsCellEnabled = paramScale1.IsCellEnabled = true;
                paramSelReq.IsCellEnabled = paramPortNo.IsCellEnabled = paramPulse.IsCellEnabled = true;

                paramOT.CellValue = paramTagName.CellValue = paramDataFormat.CellValue = string.Empty;
                paramNoOfSamples.CellValue = paramEvent.CellValue = paramDDBD.CellValue = paramEvent1.CellValue = paramDDBD1.CellValue = string.Empty;
                paramScale.CellValue = paramScale1.CellValue  = string.Empty;
                paramSelReq.CellValue = paramPortNo.CellValue = paramPulse.CellValue = string.Empty;

                paramOT.XmlInnerText = paramTagName.XmlInnerText = paramDataFormat.XmlInnerText = string.Empty;
                paramNoOfSamples.XmlInnerText = paramEvent.XmlInnerText = paramDDBD.XmlInnerText = paramEvent1.XmlInnerText = paramDDBD1.XmlInnerText = string.Empty;
                paramScale.XmlInnerText = paramScale1.XmlInnerText = string.Empty;
                paramSelReq.XmlInnerText = paramPortNo.XmlInnerText = paramPulse.XmlInnerText = string.Empty;

                // Per-type locks: Regular, Demand and Peak lock select, pulse and port; Fast
                // Operate locks everything from data type to angle scale, leaving tag, select,
                // pulse and port; SelFile leaves only data type, tag, data format and magnitude
                // event open. Any other value leaves all fields enabled.
                if (param.CellValue == "Regular" || param.CellValue == "Demand" || param.CellValue == "Peak")
                {
                    paramSelReq.IsCellEnabled = paramPulse.IsCellEnabled = paramPortNo.IsCellEnabled = false;
                }
                else if (param.CellValue == "Fast Operate")
                {                    
                    paramOT.IsCellEnabled = paramDataFormat.IsCellEnabled = paramNoOfSamples.IsCellEnabled = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                }
                else if (param.CellValue == "SelFile") 
                {
                    paramDataFormat.IsCellEnabled = true;
                    paramNoOfSamples.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                    paramSelReq.IsCellEnabled = paramPulse.IsCellEnabled = paramPortNo.IsCellEnabled = false;
                }

                // OT and ADDRESS were just blanked, so the basic type here comes from the message
                // type with an empty data type and tag; BasicTypes.NULL leaves the logic fields
                // untouched.
                BasicTypes basicType = SELMasterRowDataType.GetBasicType(param.CellValue, paramOT.XmlInnerText, paramTagName.XmlInnerText);

                if (basicType != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    // The four input and output kinds enable logic use, give TDT a fresh choice
                    // list for that kind with no value chosen, and set ATTRIBUTE to the matching
                    // value; any other kind disables logic use and resets it through the LOGICEN
                    // rules.
                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter dpTarType = (Parameter)Parameters["TDT"];
                            Parameter dpAttrib = (Parameter)Parameters["ATTRIBUTE"];

                            dpTarType.DisplayList.Clear();
                            dpTarType.XmlInnerText = dpTarType.CellValue = string.Empty;

                            dpTarType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basicType);
                            dpAttrib.CellValue = dpAttrib.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basicType);

                            changedParamList.Add(dpTarType);
                            changedParamList.Add(dpAttrib);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            // changedParamList is an out argument, so this call starts it afresh:
                            // afterwards it holds the logic fields reset by the LOGICEN rules, and
                            // the Adds that follow append to that list.
                            ModifyParameter(paramLogicEn, "0", out changedParamList);                            
                           break;
                    }
                    changedParamList.Add(paramLogicEn);

                    Parameter logicDesc = (Parameter)Parameters["NAME"];

                    // NAME exists only once addLogicParameters has run, and a Hashtable returns
                    // null for a missing key, which this check covers. An empty name gets a
                    // default from the converter; updateLogicName is then called with equal counts
                    // 1 and 1, so the name comes back unchanged.
                    if (logicDesc != null)
                    {
                        logicDesc.IsCellEnabled = true;

                        if (string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = generateDefLogicName(stationObj);
                        }
                        if (!string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = updateLogicName(logicDesc.XmlInnerText, 1, 1, stationObj);
                        }

                        changedParamList.Add(logicDesc);
                    }
                }

                changedParamList.Add(paramOT);
                changedParamList.Add(paramTagName);
                changedParamList.Add(paramDataFormat);
                changedParamList.Add(paramNoOfSamples);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
                changedParamList.Add(paramEvent1);
                changedParamList.Add(paramDDBD1);
                changedParamList.Add(paramScale1);
                changedParamList.Add(paramSelReq);
                changedParamList.Add(paramPulse);
                changedParamList.Add(paramPortNo);
            }

            // A new data type reloads the tag list and blanks every field below it. For 'String'
            // the list is not cleared here and 'FileTransfer' is added to it; other values go
            // through fillTagNames, which clears the list itself before reading the file.
            if (param.Key == "OT")
            {               
                Parameter paramTagName = (Parameter)Parameters["ADDRESS"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramNoOfSamples = (Parameter)Parameters["NOOFSAMPLE"];
                Parameter paramEvent = (Parameter)Parameters["MAG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["MAG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["MAG_SCALE"];
                Parameter paramEvent1 = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD1 = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale1 = (Parameter)Parameters["ANG_SCALE"];
                
                Parameter paramMsgtype = (Parameter)Parameters["MSGTYPE"];

                if (newXmlValue != "String")
                {
                    // fillTagNames reads OT's CellValue, which already holds the new choice from
                    // the store at the top of this method.
                    FillParameterDisplayList(paramTagName);
                }
                else
                {
                    paramTagName.DisplayList.Add(new ComboBoxRange("FileTransfer"));
                }                

                paramDataFormat.DisplayList.Clear();
                paramNoOfSamples.DisplayList.Clear();

                paramTagName.IsCellEnabled = paramDataFormat.IsCellEnabled = true;
                paramNoOfSamples.IsCellEnabled = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = true;
                paramScale.IsCellEnabled = paramScale1.IsCellEnabled = true;

                paramTagName.CellValue = string.Empty;
                paramDataFormat.CellValue = paramNoOfSamples.CellValue = paramEvent.CellValue = paramDDBD.CellValue = paramEvent1.CellValue = paramDDBD1.CellValue =  string.Empty;
                paramScale.CellValue = paramScale1.CellValue = string.Empty;

                paramTagName.XmlInnerText = paramDataFormat.XmlInnerText = string.Empty;
                paramNoOfSamples.XmlInnerText = paramEvent.XmlInnerText = paramDDBD.XmlInnerText = paramEvent1.XmlInnerText = paramDDBD1.XmlInnerText = string.Empty;
                paramScale.XmlInnerText = paramScale1.XmlInnerText = string.Empty;

                // Digital and String points get no format, sample count, dead band, scale or angle
                // fields, so those stay locked; MAG_EVENT stays editable.
                if (newXmlValue == "Digital" || newXmlValue == "String")
                {
                    paramDataFormat.IsCellEnabled = paramNoOfSamples.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                }

                // Unlike the MSGTYPE block, the new data type goes in directly; the tag was just
                // blanked, so it is passed empty.
                BasicTypes basictype = SELMasterRowDataType.GetBasicType( paramMsgtype.CellValue, newXmlValue, paramTagName.XmlInnerText);

                if (basictype != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    switch (basictype)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter dpTarType = (Parameter)Parameters["TDT"];
                            Parameter dpAttrib = (Parameter)Parameters["ATTRIBUTE"];

                            dpTarType.DisplayList.Clear();
                            dpTarType.XmlInnerText = dpTarType.CellValue = string.Empty;

                            dpTarType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                            dpAttrib.CellValue = dpAttrib.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);

                            changedParamList.Add(dpTarType);
                            changedParamList.Add(dpAttrib);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            ModifyParameter(paramLogicEn, "0", out changedParamList);                           
                            break;
                    }
                    changedParamList.Add(paramLogicEn);                    

                    Parameter logicDesc = (Parameter)Parameters["NAME"];

                    if (logicDesc != null)
                    {
                        logicDesc.IsCellEnabled = true;

                        if (string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = generateDefLogicName(stationObj);
                        }
                        if (!string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = updateLogicName(logicDesc.XmlInnerText, 1, 1, stationObj);
                        }

                        changedParamList.Add(logicDesc);                        
                    }
                }

                changedParamList.Add(paramTagName);
                changedParamList.Add(paramDataFormat);
                changedParamList.Add(paramNoOfSamples);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
                changedParamList.Add(paramEvent1);
                changedParamList.Add(paramDDBD1);
                changedParamList.Add(paramScale1);
            }

            // A new tag name narrows the data formats to those the file lists for that tag and
            // blanks the chosen format; for Fast Operate the select setting is also blanked so it
            // must be chosen again for the new tag.
            if (param.Key == "ADDRESS")
            {
                Parameter paramMsgtype = (Parameter)Parameters["MSGTYPE"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramOT = (Parameter)Parameters["OT"];

                paramDataFormat.CellValue = paramDataFormat.XmlInnerText = string.Empty;

                FillParameterDisplayList(paramDataFormat);

                if (paramMsgtype.CellValue == "Fast Operate")
                {
                    Parameter paramSelReqd = (Parameter)Parameters["SELREQ"];
                    paramSelReqd.CellValue = paramSelReqd.XmlInnerText = string.Empty;

                    changedParamList.Add(paramSelReqd);
                }

                // All three inputs are current here, making this the first point in the chain
                // where the chosen tag takes part in the basic type.
                BasicTypes basictype = SELMasterRowDataType.GetBasicType(paramMsgtype.CellValue, paramOT.XmlInnerText, newXmlValue);

                if (basictype != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    switch (basictype)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter dpTarType = (Parameter)Parameters["TDT"];
                            Parameter dpAttrib = (Parameter)Parameters["ATTRIBUTE"];

                            dpTarType.DisplayList.Clear();
                            dpTarType.XmlInnerText = dpTarType.CellValue = string.Empty;

                            dpTarType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                            dpAttrib.CellValue = dpAttrib.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);

                            changedParamList.Add(dpTarType);
                            changedParamList.Add(dpAttrib);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            ModifyParameter(paramLogicEn, "0", out changedParamList);                            
                            break;
                    }
                    changedParamList.Add(paramLogicEn);                 
                }

                changedParamList.Add(paramDataFormat);
            }

            // A new data format blanks NOOFSAMPLE and reloads its list with the counts the file
            // gives for this tag and format.
            if (param.Key == "DATAFORMAT")
            {
                Parameter paramNoOfSamples = (Parameter)Parameters["NOOFSAMPLE"];

                paramNoOfSamples.CellValue = paramNoOfSamples.XmlInnerText = string.Empty;

                FillParameterDisplayList(paramNoOfSamples);

                changedParamList.Add(paramNoOfSamples);
            }

            // A count of '1' means the save writes a single row, so the angle fields are blanked
            // and locked; other counts leave them as they are and do not re-enable them.
            if (param.Key == "NOOFSAMPLE")
            {
                Parameter paramEvent = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["ANG_SCALE"];
                

                if (newXmlValue == "1")
                {
                    paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = false;

                    paramEvent.CellValue = paramDDBD.CellValue = string.Empty;
                    paramScale.CellValue = string.Empty;

                    paramEvent.XmlInnerText = paramDDBD.XmlInnerText = string.Empty;
                    paramScale.XmlInnerText = string.Empty;
                }               

                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
            }

            // Choosing SELREQ does not change its own list: FillParameterDisplayList routes the
            // SELREQ key to changePulseAndPortFields, which enables or blanks PULSE and PORTNO
            // from the data file.
            if (param.Key == "SELREQ")
            {
                Parameter paramPulse = (Parameter)Parameters["PULSE"];
                Parameter paramPortNo = (Parameter)Parameters["PORTNO"];
                Parameter paramSelReqd = (Parameter)Parameters["SELREQ"];

                FillParameterDisplayList(paramSelReqd);

                changedParamList.Add(paramSelReqd);
                changedParamList.Add(paramPulse);                
                changedParamList.Add(paramPortNo);
            }

            return true;
        }

        /// <summary>
        /// Same rules as the three-argument overload, but mode LOAD keeps existing values, enabled
        /// states and lists where a user change would reset them. CreateNewRow replays saved values
        /// with LOAD, so whatever order the replay visits the keys in, a later key does not blank a
        /// dependent field restored earlier.
        /// </summary>
        private bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            #region Logic Profile parameter

            if (param.Key == "LOGICEN")
            {
                Parameter desc = (Parameter)Parameters["NAME"];
                Parameter dpTarType = (Parameter)Parameters["TDT"];
                Parameter dpDir = (Parameter)Parameters["DIRECTION"];
                Parameter dpQualityEn = (Parameter)Parameters["QUALITYEN"];
                Parameter dpTimeStampEn = (Parameter)Parameters["TIMEEN"];
                Parameter dpUpdMeth = (Parameter)Parameters["UPDMETH"];
                Parameter dpUpdRate = (Parameter)Parameters["UPDRATE"];
                Parameter dpAttrib = (Parameter)Parameters["ATTRIBUTE"];

                if (newXmlValue == "1")
                {
                    // This overload also enables NAME when logic use is turned on and locks it
                    // when logic use is turned off.
                    desc.IsCellEnabled = dpTarType.IsCellEnabled = true;
                    if (dpUpdMeth.XmlInnerText == "1")
                    {
                        dpUpdRate.IsCellEnabled = true;
                    }
                    else if (dpUpdMeth.XmlInnerText == "0")
                    {
                        dpUpdRate.IsCellEnabled = false;
                        dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                    }
                    if (dpAttrib.XmlInnerText == "Write")
                    {
                        dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = dpUpdRate.IsCellEnabled = false;
                        dpQualityEn.CellValue = dpTimeStampEn.CellValue = "Disable";
                        dpQualityEn.XmlInnerText = dpTimeStampEn.XmlInnerText = "0";

                        dpUpdMeth.CellValue = "Periodic";
                        dpUpdMeth.XmlInnerText = "1";
                        dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                    }
                    else
                    {
                        dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = true;
                    }
                }
                else if (newXmlValue == "0")
                {
                    desc.IsCellEnabled = dpTarType.IsCellEnabled = dpQualityEn.IsCellEnabled = dpTimeStampEn.IsCellEnabled = dpUpdMeth.IsCellEnabled = dpUpdRate.IsCellEnabled = false;
                    dpQualityEn.CellValue = dpTimeStampEn.CellValue = "Disable";
                    dpQualityEn.XmlInnerText = dpTimeStampEn.XmlInnerText = "0";
                    dpDir.XmlInnerText = dpDir.CellValue = "Var";

                    dpUpdMeth.CellValue = "Periodic";
                    dpUpdMeth.XmlInnerText = "1";
                    dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";

                    desc.XmlInnerText = desc.CellValue = string.Empty;
                    dpTarType.XmlInnerText = dpTarType.CellValue = string.Empty;
                }

                changedParamList.Add(desc);
                changedParamList.Add(dpTarType);
                changedParamList.Add(dpDir);
                changedParamList.Add(dpQualityEn);
                changedParamList.Add(dpTimeStampEn);
                changedParamList.Add(dpUpdMeth);
                changedParamList.Add(dpUpdRate);
            }

            if (param.Key == "UPDMETH")
            {
                Parameter dpUpdRate = (Parameter)Parameters["UPDRATE"];

                if (newXmlValue == "1")
                {
                    dpUpdRate.IsCellEnabled = true;
                }
                else if (newXmlValue == "0")
                {
                    dpUpdRate.IsCellEnabled = false;
                    dpUpdRate.XmlInnerText = dpUpdRate.CellValue = "60";
                }

                changedParamList.Add(dpUpdRate);
            }

            #endregion

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "MSGTYPE")
            {
                Parameter paramOT = (Parameter)Parameters["OT"];                
                Parameter paramTagName = (Parameter)Parameters["ADDRESS"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramNoOfSamples = (Parameter)Parameters["NOOFSAMPLE"];
                Parameter paramEvent = (Parameter)Parameters["MAG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["MAG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["MAG_SCALE"];
                Parameter paramEvent1 = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD1 = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale1 = (Parameter)Parameters["ANG_SCALE"];
                Parameter paramSelReq = (Parameter)Parameters["SELREQ"];
                Parameter paramPulse = (Parameter)Parameters["PULSE"];
                Parameter paramPortNo = (Parameter)Parameters["PORTNO"];

                // The data-type list is rebuilt for the message type in every mode, because it
                // depends only on the message type just stored.
                FillParameterDisplayList(paramOT);

                if (param.CellValue == "Fast Operate")
                {
                    FillParameterDisplayList(paramTagName);
                }

                // Outside LOAD the tag, format and sample lists are emptied here, after the Fast
                // Operate read above, and every dependent field is then enabled and blanked as in
                // the three-argument overload.
                if (mode != UpdateType.LOAD)
                {
                    paramTagName.DisplayList.Clear();
                    paramDataFormat.DisplayList.Clear();
                    paramNoOfSamples.DisplayList.Clear();
                }

                if (mode != UpdateType.LOAD)
                {                    
                    paramOT.IsCellEnabled = paramTagName.IsCellEnabled = paramDataFormat.IsCellEnabled = true;
                    paramNoOfSamples.IsCellEnabled = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = true;
                    paramScale.IsCellEnabled = paramScale1.IsCellEnabled = true;
                    paramSelReq.IsCellEnabled = paramPortNo.IsCellEnabled = paramPulse.IsCellEnabled = true;

                    paramOT.CellValue = paramTagName.CellValue = paramDataFormat.CellValue = string.Empty;
                    paramNoOfSamples.CellValue = paramEvent.CellValue = paramDDBD.CellValue = paramEvent1.CellValue = paramDDBD1.CellValue = string.Empty;
                    paramScale.CellValue = paramScale1.CellValue = string.Empty;
                    paramSelReq.CellValue = paramPortNo.CellValue = paramPulse.CellValue = string.Empty;

                    paramOT.XmlInnerText = paramTagName.XmlInnerText = paramDataFormat.XmlInnerText = string.Empty;
                    paramNoOfSamples.XmlInnerText = paramEvent.XmlInnerText = paramDDBD.XmlInnerText = paramEvent1.XmlInnerText = paramDDBD1.XmlInnerText = string.Empty;
                    paramScale.XmlInnerText = paramScale1.XmlInnerText = string.Empty;
                    paramSelReq.XmlInnerText = paramPortNo.XmlInnerText = paramPulse.XmlInnerText = string.Empty;
                }

                if (param.CellValue == "Regular" || param.CellValue == "Demand" || param.CellValue == "Peak")
                {
                    paramSelReq.IsCellEnabled = paramPulse.IsCellEnabled = paramPortNo.IsCellEnabled = false;
                }
                else if (param.CellValue == "Fast Operate")
                {                   
                    // These locks apply in LOAD too, so a replayed message type still locks the
                    // fields its type does not use, even though their values were kept.
                    paramOT.IsCellEnabled = paramDataFormat.IsCellEnabled = paramNoOfSamples.IsCellEnabled = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                }
                else if (param.CellValue == "SelFile")
                {
                    paramDataFormat.IsCellEnabled = true;
                    paramNoOfSamples.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                    paramSelReq.IsCellEnabled = paramPulse.IsCellEnabled = paramPortNo.IsCellEnabled = false;
                }

                BasicTypes basicType = SELMasterRowDataType.GetBasicType(param.CellValue, paramOT.XmlInnerText, paramTagName.XmlInnerText);

                if (basicType != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter paramDataTType = (Parameter)Parameters["TDT"];
                            Parameter paramAttribute = (Parameter)Parameters["ATTRIBUTE"];

                            paramDataTType.DisplayList.Clear();
                            paramDataTType.XmlInnerText = paramDataTType.CellValue = string.Empty;
 
                            paramDataTType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basicType);
                            paramAttribute.CellValue = paramAttribute.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basicType);

                            changedParamList.Add(paramDataTType);
                            changedParamList.Add(paramAttribute);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            // The reset goes through the three-argument overload, so it applies
                            // the non-LOAD rules to the logic fields even during a LOAD replay.
                            ModifyParameter(paramLogicEn, "0", out changedParamList);
                            break;
                    }
                    changedParamList.Add(paramLogicEn);

                    Parameter logicDesc = (Parameter)Parameters["NAME"];

                    if (logicDesc != null)
                    {
                        logicDesc.IsCellEnabled = true;

                        if (string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = generateDefLogicName(stationObj);
                        }
                        if (!string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = updateLogicName(logicDesc.XmlInnerText, 1, 1, stationObj);
                        }

                        changedParamList.Add(logicDesc);
                    }
                }
                // The data-format list is reloaded whenever its cell ends up enabled, using
                // whatever tag ADDRESS holds, which outside LOAD was just blanked.
                if (paramDataFormat.IsCellEnabled) 
                {
                    FillParameterDisplayList(paramDataFormat);
                }

                changedParamList.Add(paramOT);
                changedParamList.Add(paramTagName);
                changedParamList.Add(paramDataFormat);
                changedParamList.Add(paramNoOfSamples);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
                changedParamList.Add(paramEvent1);
                changedParamList.Add(paramDDBD1);
                changedParamList.Add(paramScale1);
                changedParamList.Add(paramSelReq);
                changedParamList.Add(paramPulse);
                changedParamList.Add(paramPortNo);
            }

            if (param.Key == "OT")
            {                
                Parameter paramTagName = (Parameter)Parameters["ADDRESS"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramNoOfSamples = (Parameter)Parameters["NOOFSAMPLE"];
                Parameter paramEvent = (Parameter)Parameters["MAG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["MAG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["MAG_SCALE"];
                Parameter paramEvent1 = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD1 = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale1 = (Parameter)Parameters["ANG_SCALE"];
 
                Parameter paramMsgtype = (Parameter)Parameters["MSGTYPE"];

                // As in the three-argument overload, 'String' adds 'FileTransfer' to the current
                // list without clearing it, while any other value rereads the tags from the file.
                if (newXmlValue != "String")
                {
                    FillParameterDisplayList(paramTagName);
                }
                else
                {
                    paramTagName.DisplayList.Add(new ComboBoxRange("FileTransfer"));
                }                

                // In LOAD the dependent values and lists are kept, so replaying OT does not wipe
                // the tag, format or samples already restored.
                if (mode != UpdateType.LOAD)
                {
                    paramDataFormat.DisplayList.Clear();
                    paramNoOfSamples.DisplayList.Clear();
                }

                if (mode != UpdateType.LOAD)
                {
                    paramTagName.IsCellEnabled = paramDataFormat.IsCellEnabled = true;
                    paramNoOfSamples.IsCellEnabled = paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = true;
                    paramScale.IsCellEnabled = paramScale1.IsCellEnabled = true;

                    paramTagName.CellValue = string.Empty;
                    paramDataFormat.CellValue = paramNoOfSamples.CellValue = paramEvent.CellValue = paramDDBD.CellValue = paramEvent1.CellValue = paramDDBD1.CellValue = string.Empty;
                    paramScale.CellValue = paramScale1.CellValue = string.Empty;

                    paramTagName.XmlInnerText = paramDataFormat.XmlInnerText = string.Empty;
                    paramNoOfSamples.XmlInnerText = paramEvent.XmlInnerText = paramDDBD.XmlInnerText = paramEvent1.XmlInnerText = paramDDBD1.XmlInnerText = string.Empty;
                    paramScale.XmlInnerText = paramScale1.XmlInnerText = string.Empty;
                }

                // The Digital and String locks apply in every mode, so a replayed data type still
                // locks the fields it does not use.
                if (newXmlValue == "Digital" || newXmlValue == "String")
                {
                    paramDataFormat.IsCellEnabled = paramNoOfSamples.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = paramEvent1.IsCellEnabled = paramDDBD1.IsCellEnabled = false;
                    paramScale1.IsCellEnabled = false;
                }

                BasicTypes basictype = SELMasterRowDataType.GetBasicType(paramMsgtype.CellValue, newXmlValue, paramTagName.XmlInnerText);

                if (basictype != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    switch (basictype)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter paramDataTType = (Parameter)Parameters["TDT"];
                            Parameter paramAttribute = (Parameter)Parameters["ATTRIBUTE"];

                            paramDataTType.DisplayList.Clear();
                            paramDataTType.XmlInnerText = paramDataTType.CellValue = string.Empty;

                            paramDataTType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                            paramAttribute.CellValue = paramAttribute.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);

                            changedParamList.Add(paramDataTType);
                            changedParamList.Add(paramAttribute);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            ModifyParameter(paramLogicEn, "0", out changedParamList);
                            break;
                    }
                    changedParamList.Add(paramLogicEn);

                    Parameter logicDesc = (Parameter)Parameters["NAME"];

                    if (logicDesc != null)
                    {
                        logicDesc.IsCellEnabled = true;

                        if (string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = generateDefLogicName(stationObj);
                        }
                        if (!string.IsNullOrEmpty(logicDesc.XmlInnerText))
                        {
                            logicDesc.XmlInnerText = logicDesc.CellValue = updateLogicName(logicDesc.XmlInnerText, 1, 1, stationObj);
                        }

                        changedParamList.Add(logicDesc);
                    }
                }

                changedParamList.Add(paramTagName);
                changedParamList.Add(paramDataFormat);
                changedParamList.Add(paramNoOfSamples);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
                changedParamList.Add(paramEvent1);
                changedParamList.Add(paramDDBD1);
                changedParamList.Add(paramScale1);
            }

            if (param.Key == "ADDRESS")
            {
                Parameter paramMsgtype = (Parameter)Parameters["MSGTYPE"];
                Parameter paramDataFormat = (Parameter)Parameters["DATAFORMAT"];
                Parameter paramOT = (Parameter)Parameters["OT"];

                // In LOAD the format already restored is kept, while its choice list is still
                // rebuilt from the file for the current tag.
                if (mode != UpdateType.LOAD)
                {
                    paramDataFormat.CellValue = paramDataFormat.XmlInnerText = string.Empty;
                }
               
                FillParameterDisplayList(paramDataFormat);

                if (paramMsgtype.CellValue == "Fast Operate")
                {
                    Parameter paramSelReqd = (Parameter)Parameters["SELREQ"];
                    paramSelReqd.CellValue = paramSelReqd.XmlInnerText = string.Empty;

                    changedParamList.Add(paramSelReqd);
                }

                BasicTypes basictype = EasyConnect.EasyConnectObjects.Protocols.Serial.SELMasterRowDataType.GetBasicType(paramMsgtype.CellValue, paramOT.XmlInnerText, newXmlValue);

                if (basictype != BasicTypes.NULL)
                {
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    switch (basictype)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:

                            paramLogicEn.IsCellEnabled = true;

                            Parameter paramDataTType = (Parameter)Parameters["TDT"];
                            Parameter paramAttribute = (Parameter)Parameters["ATTRIBUTE"];

                            paramDataTType.DisplayList.Clear();
                            paramDataTType.XmlInnerText = paramDataTType.CellValue = string.Empty;

                            paramDataTType.DisplayList = SELMasterRowDataType.GetLogicTargetDataTypeList(basictype);
                            paramAttribute.CellValue = paramAttribute.XmlInnerText = SELMasterRowDataType.GetLogicAttributeValue(basictype);

                            changedParamList.Add(paramDataTType);
                            changedParamList.Add(paramAttribute);
                            break;
                        default:
                            paramLogicEn.IsCellEnabled = false;
                            paramLogicEn.CellValue = "Disable";
                            paramLogicEn.XmlInnerText = "0";
                            ModifyParameter(paramLogicEn, "0", out changedParamList);
                            break;
                    }
                    changedParamList.Add(paramLogicEn);
                }

                changedParamList.Add(paramDataFormat);
            }

            if (param.Key == "DATAFORMAT")
            {
                Parameter paramNoOfSamples = (Parameter)Parameters["NOOFSAMPLE"];

                // Outside LOAD the sample count is blanked and reported as changed; in LOAD only
                // its choice list is rebuilt and NOOFSAMPLE is not added to changedParamList.
                if (mode != UpdateType.LOAD)
                {
                    paramNoOfSamples.CellValue = paramNoOfSamples.XmlInnerText = string.Empty;
                    changedParamList.Add(paramNoOfSamples);
                }

                FillParameterDisplayList(paramNoOfSamples);
            }

            if (param.Key == "NOOFSAMPLE")
            {
                Parameter paramEvent = (Parameter)Parameters["ANG_EVENT"];
                Parameter paramDDBD = (Parameter)Parameters["ANG_DDBD"];
                Parameter paramScale = (Parameter)Parameters["ANG_SCALE"];

                // A count of '1' blanks and locks the angle fields in every mode, LOAD included.
                if (newXmlValue == "1")
                {
                    paramEvent.IsCellEnabled = paramDDBD.IsCellEnabled = false;
                    paramScale.IsCellEnabled = false;

                    paramEvent.CellValue = paramDDBD.CellValue = string.Empty;
                    paramScale.CellValue = string.Empty;

                    paramEvent.XmlInnerText = paramDDBD.XmlInnerText = string.Empty;
                    paramScale.XmlInnerText = string.Empty;
                }

                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDDBD);
                changedParamList.Add(paramScale);
            }

            if (param.Key == "SELREQ")
            {
                Parameter paramPulse = (Parameter)Parameters["PULSE"];
                Parameter paramPortNo = (Parameter)Parameters["PORTNO"];
                Parameter paramSelReqd = (Parameter)Parameters["SELREQ"];

                // As in the three-argument overload, this updates PULSE and PORTNO from the file
                // rather than SELREQ's own list.
                FillParameterDisplayList(paramSelReqd);

                changedParamList.Add(paramSelReqd);
                changedParamList.Add(paramPulse);
                changedParamList.Add(paramPortNo);
            }

            return true;
        }

        /// <summary>
        /// Fills display List for parameters which require data from other parameters. 
        /// </summary>
        /// <param name="param"></param>
        public void FillParameterDisplayList(Parameter param)
        {
            // Keys not listed here keep whatever list they have. Each case reads earlier fields
            // from Parameters or from the station, so those must already be set.
            switch (param.Key)
            {
                case "MSGTYPE":
                    Parameter paramFLTRANSFER = (Parameter)stationObj.Parameters["FILETRANSFER"];
                    // GetMSGTYPEList is told whether the station's FILETRANSFER stored value is
                    // '1'; any other value, including empty, counts as false.
                    bool flTransferWithSelFile = (paramFLTRANSFER.XmlInnerText == "1") ? true : false;

                    param.DisplayList = SELMasterRowDataType.GetMSGTYPEList(flTransferWithSelFile);
                    break;
                case "OT":
                    Parameter paramType = (Parameter)Parameters["MSGTYPE"];
                    // Data types are chosen by the message type's shown value, not its stored
                    // value.
                    param.DisplayList = SELMasterRowDataType.GetDataTypeList(paramType.CellValue);
                    break;
                case "ADDRESS":
                    fillTagNames(param);
                    break;
                case "DATAFORMAT":
                    fillDataFormat(param);
                    break;
                case "NOOFSAMPLE":
                    fillNoOfSamples(param);
                    break;
                case "SELREQ":
                    // The passed parameter itself is not changed; PULSE and PORTNO are updated
                    // instead.
                    changePulseAndPortFields((Parameter)Parameters["PULSE"], (Parameter)Parameters["PORTNO"]);
                    break;
            }
        }
       
        /// <summary>
        /// Fills the tag choices from the station's data file, read as sections: a header line with
        /// the message code and data-type word, then entry lines, then a line 'End'. A missing file
        /// shows an error and leaves the list as it was; message types other than Regular, Demand,
        /// Peak and Fast Operate leave it empty.
        /// </summary>
        private void fillTagNames(Parameter tagNameParam)
        {
            string line = string.Empty;
            string elPresplitter = string.Empty;
            bool isAInput = false;
            bool isDInput = false;

            string selFile = stationObj.File;

            if (!File.Exists(selFile))
            {
                MessageBox.Show(Resource.seldatafileisnotpresent, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            tagNameParam.DisplayList.Clear();

            string msgtype = ((Parameter)Parameters["MSGTYPE"]).CellValue;
            string type = ((Parameter)Parameters["OT"]).CellValue;
            string replayCode = getReplayCode(msgtype);

            // A section starts at the first line holding both the data-type word and the message's
            // code, e.g. OT 'Analog' with Regular needs a line containing 'Analog' and 'A5D1'.
            // Once started, it runs until an 'End' line, and lines containing ':' inside it are
            // skipped.
            if (msgtype.Equals("Regular") || msgtype.Equals("Demand") || msgtype.Equals("Peak"))
            {
                using (StreamReader sr = new StreamReader(selFile))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (type.Equals("Analog"))
                        {
                            if (line.Contains("Analog") && line.Contains(replayCode))
                            {
                                isAInput = true;
                                isDInput = false;
                            }
                        }
                        else if (type.Equals("Digital"))
                        {
                            if (line.Contains("Digital") && line.Contains(replayCode))
                            {
                                isDInput = true;
                                isAInput = false;
                            }
                        }

                        // OT values other than 'Analog' and 'Digital' never start a section, so
                        // for them the list stays empty.
                        if ((type.Equals("Digital") && isDInput) || (type.Equals("Analog") && isAInput))
                        {
                            if (!line.Contains(":"))
                            {
                                if (line.Equals(END_STRING))
                                    break;
                                else
                                    fillTagNameList(line, tagNameParam);
                            }
                        }
                    }
                }
            }
            else if (msgtype.Equals("Fast Operate"))
            {
                bool addToList = false;

                // split up the two parts of the 'Fast Operate' string and search for whichever one is found
                string[] splitFastOp = replayCode.Split(',');

                // Split yields exactly two parts only for the Fast Operate code, and each part
                // keeps the space beside the comma ('A5CE ' and ' A5CF'); other codes give one
                // part and no tags. Once either part is seen, every later line without ':' is a
                // tag until 'End'.
                if (splitFastOp.Length == 2)
                {

                    using (StreamReader sr = new StreamReader(selFile))
                    {
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (line.Contains(splitFastOp[0]) || line.Contains(splitFastOp[1]))
                            {
                                addToList = true;
                            }
                            if (addToList)
                            {
                                if (!line.Contains(":"))
                                {
                                    if (line.Equals(END_STRING))
                                        break;
                                    else
                                        fillTagNameList(line, tagNameParam);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the text before the first eight-space delimiter as a tag name, e.g. 'BKR1        0
        /// 1' gives 'BKR1'. A line without the delimiter, or starting with it (index 0), adds
        /// nothing.
        /// </summary>
        private void fillTagNameList(string line, Parameter tagNameParam)
        {
            int separator = line.IndexOf(Delimiter);

            if (separator > 0)
            {
                string tagName = line.Substring(0, line.IndexOf(Delimiter));
                
                if (tagName.Length > 0)
                {
                    tagNameParam.DisplayList.Add(new ComboBoxRange(tagName));
                }
            }
        }

        /// <summary>
        /// Maps a shown message type to the code searched for in the data file; getMessageTypes
        /// does the reverse.
        /// </summary>
        private string getReplayCode(string type)
        {
            string replayCode = string.Empty;

            if (type.CompareTo("Regular") == 0)
                replayCode = "A5D1";
            else if (type.CompareTo("Demand") == 0)
                replayCode = "A5D2";
            else if (type.CompareTo("Peak") == 0)
                replayCode = "A5D3";
            else if (type.CompareTo("Fast Operate") == 0)
                replayCode = "A5CE , A5CF";
            // Any other type, such as SelFile, returns the empty string; since every string
            // contains the empty string, the header checks in the readers then match on the
            // data-type word alone.
            return replayCode;
        }

        /// <summary>
        /// Fills the data-format choices for the chosen tag. Only OT 'Analog' opens a section, so
        /// for other data types the list stays empty after the clear. Each entry whose first field
        /// equals the tag adds the name of its second field, e.g. 'BKR1        1        2' adds '4
        /// byte IEEEFPS'; a tag listed twice adds two entries.
        /// </summary>
        private void fillDataFormat(Parameter dataFormatParam)
        {
            string line = string.Empty;
            bool isPresent = false;

            string selFile = stationObj.File;

            if (!File.Exists(selFile))
            {
                MessageBox.Show(Resource.seldatafileisnotpresent, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            dataFormatParam.DisplayList.Clear();

            string msgtype = ((Parameter)Parameters["MSGTYPE"]).CellValue;
            string type = ((Parameter)Parameters["OT"]).CellValue;
            string tagName = ((Parameter)Parameters["ADDRESS"]).CellValue;
            string replayCode = getReplayCode(msgtype);

            using (StreamReader sr = new StreamReader(selFile))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    if (!isPresent)
                    {
                        if (type.Equals("Analog"))
                        {
                            if (line.Contains("Analog") && line.Contains(replayCode))
                            {
                                isPresent = true;
                            }
                        }
                    }

                    if (isPresent)
                    {
                        if (!line.Contains(":"))
                        {
                            if (line.Equals(END_STRING))
                                break;
                            else
                            {
                                // For a line whose tag matches, a missing second field throws
                                // IndexOutOfRangeException and a non-numeric one makes
                                // Convert.ToInt16 throw FormatException; either reaches the
                                // calling grid handler.
                                string[] splitByDelimiter = line.Split(new string[] { Delimiter }, StringSplitOptions.None);
                                // the first part is the name, the second part is the data format we want
                                if (tagName.Equals(splitByDelimiter[0]))
                                {
                                    dataFormatParam.DisplayList.Add(new ComboBoxRange(getDataFormat(Convert.ToInt16(splitByDelimiter[1]))));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the numeric format code from the file into its shown name; codes outside 0 to 3
        /// give 'No Match', which fillNoOfSamples also compares against.
        /// </summary>
        private string getDataFormat(int value)
        {
            string format = string.Empty;

            switch (value)
            {
                case 0:
                    format = "Integer";
                    break;
                case 1:
                    format = "4 byte IEEEFPS";
                    break;
                case 2:
                    format = "8 byte IEEEFPS";
                    break;
                case 3:
                    format = "8 byte with Time Stamp";
                    break;
                default:
                    format = "No Match";
                    break;
            }

            return format;
        }

        /// <summary>
        /// Fills the sample-count choices: within the Analog section of the current message type,
        /// each entry whose tag matches ADDRESS and whose format name matches DATAFORMAT's shown
        /// value adds its third field. With 'BKR1        1        2' and format '4 byte IEEEFPS'
        /// chosen, the entry added is '2'.
        /// </summary>
        private void fillNoOfSamples(Parameter noOfSampleParam)
        {
            string line = string.Empty;
            bool isPresent = false;

            string selFile = stationObj.File;

            if (!File.Exists(selFile))
            {
                MessageBox.Show(Resource.seldatafileisnotpresent, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            noOfSampleParam.DisplayList.Clear();

            String msgtype = ((Parameter)Parameters["MSGTYPE"]).CellValue;
            String type = ((Parameter)Parameters["OT"]).CellValue;
            String tagName = ((Parameter)Parameters["ADDRESS"]).CellValue;
            String dataFormat = ((Parameter)Parameters["DATAFORMAT"]).CellValue;
            String replayCode = getReplayCode(msgtype);

            using (StreamReader sr = new StreamReader(selFile))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    if (!isPresent)
                    {
                        if (type.Equals("Analog"))
                        {
                            if (line.Contains("Analog") && line.Contains(replayCode))
                            {
                                isPresent = true;
                            }
                        }
                    }

                    if (isPresent)
                    {
                        if (!line.Contains(":"))
                        {
                            if (line.Equals(END_STRING))
                                break;
                            else
                            {
                                string[] splitByDelimiter = line.Split(new string[] { Delimiter }, StringSplitOptions.None);
                                // For a line whose tag matches, the second field is converted
                                // before the format is compared, so a bad format code throws here;
                                // a matching line with only two fields throws on the third.
                                if (tagName.Equals(splitByDelimiter[0]) && dataFormat.Equals(getDataFormat(Convert.ToInt16(splitByDelimiter[1]))))
                                {
                                    noOfSampleParam.DisplayList.Add(new ComboBoxRange(splitByDelimiter[2]));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets PULSE and PORTNO from the data file for the chosen message type and tag. The first
        /// header whose code maps to that message type starts the search; PORTNO is enabled only
        /// under an 'A5CF' header and otherwise blanked and locked. The first later line whose
        /// first field equals the tag decides PULSE, enabled when its third field is '1', otherwise
        /// blanked and locked, and ends the scan. Nothing changes when no header or tag matches.
        /// </summary>
        private void changePulseAndPortFields(Parameter pulse, Parameter portNo)
        {
            string line = string.Empty;
            bool isPresent = false;
            string type = string.Empty;

            string selFile = stationObj.File;

            if (!File.Exists(selFile))
            {
                MessageBox.Show(Resource.seldatafileisnotpresent, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string msgtype = ((Parameter)Parameters["MSGTYPE"]).CellValue;
            string tagName = ((Parameter)Parameters["ADDRESS"]).CellValue;

            using (StreamReader sr = new StreamReader(selFile))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    if (!isPresent)
                    {
                        if (line.Contains(":"))
                        {
                            // the four characters after ': ' hold the replay code of the message
                            int index = line.IndexOf(":");
                            // Skips the colon and the one character after it: for 'Fast Operate:
                            // A5CF' the colon is at 12, so reading starts at 14 and gives 'A5CF'.
                            // Fewer than four characters there make Substring throw.
                            index = index + 2;
                            string typefromfile = line.Substring(index, 4);

                            type = getMessageTypes(typefromfile);

                            // if present set isPresent true
                            if (msgtype.Equals(type))
                            {
                                isPresent = true;
                                if (typefromfile.Equals("A5CF"))
                                {
                                    portNo.IsCellEnabled = true;
                                }
                                else
                                {
                                    portNo.XmlInnerText = portNo.CellValue = string.Empty;
                                    portNo.IsCellEnabled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // After the header every line is split, 'End' and later headers included,
                        // so the scan can run past its own section until some line's first field
                        // equals the tag.
                        string[] splitByDelimiter = line.Split(new string[] { Delimiter }, StringSplitOptions.None);

                        if (tagName.Equals(splitByDelimiter[0]))
                        {
                            if (splitByDelimiter[2].Equals("1"))
                            {
                                pulse.IsCellEnabled = true;
                            }
                            else
                            {
                                pulse.XmlInnerText = pulse.CellValue = string.Empty;
                                pulse.IsCellEnabled = false;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both 'A5CE' and 'A5CF' map to Fast Operate; changePulseAndPortFields still reads the
        /// code itself to decide PORTNO.
        /// </summary>
        private string getMessageTypes(string messageTag)
        {
            string messageType = string.Empty;

            switch (messageTag)
            {
                case "A5D1":
                    messageType = "Regular";
                    break;
                case "A5D2":
                    messageType = "Demand";
                    break;
                case "A5D3":
                    messageType = "Peak";
                    break;
                case "A5CE":
                case "A5CF":
                    messageType = "Fast Operate";
                    break;
                default:
                    messageType = "No Match";
                    break;
            }

            return messageType;
        }

        /// <summary>
        /// Splits Parameters into common and logic tables by the keys in
        /// Constants.getLogicProfileColumnNames and shows each table in its grid; NAME is made
        /// editable only when modifying. In add mode the logic grid is given the common grid's row
        /// count as its start; with no logic parameters the logic tab is removed from the tab
        /// control.
        /// </summary>
        private void DisplayTabParams(bool isModify)
        {
            Hashtable tableCommon = new Hashtable();
            Hashtable tableLogic = new Hashtable();

            foreach (Parameter param in Parameters.Values)
            {
                if (GlobalData.Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                {
                    tableLogic.Add(param.Key, param);
                }
                else
                {
                    tableCommon.Add(param.Key, param);
                }

                if (param.Key == "NAME")
                {
                    if (isModify)
                    {
                        param.IsCellEnabled = true;
                    }
                }
            }

            dgvParamFns.DisplayParameters(dgvParameters, tableCommon);
            Int32 count = 0;

            if (!isModify)
                count = (dgvParameters.RowCount);

            if (tableLogic.Count != 0)
                dgvParamFns.DisplayParametersforLogic(dgvLogicParams, tableLogic, count, isModify);
            else
                tabControl1.TabPages.Remove(tabPage2);
        }

        /// <summary>
        /// Renumbers the given row's logic parameters so their RowColIndex counts from 0. It first
        /// counts common parameters whose RowColIndex is below the number of common parameters, and
        /// in add mode takes logic indexes to start at that count. For example, 15 common entries
        /// at 0 to 14 and 9 logic entries at 15 to 23 leave the logic entries at 0 to 8 in the same
        /// order; a logic entry at -1 keeps -1.
        /// </summary>
        private void changeRowIndex(bool isModify, Row row)
        {            
            Hashtable tableCommon = new Hashtable();
            Hashtable tableLogic = new Hashtable();

            foreach (Parameter param in row.Parameters.Values)
            {
                if (GlobalData.Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                {
                    tableLogic.Add(param.Key, param);
                }
                else
                {
                    tableCommon.Add(param.Key, param);
                }

                if (param.Key == "NAME")
                {
                    if (isModify)
                    {
                        param.IsCellEnabled = true;
                    }
                }
            }

            Int32 count = 0;
            // The outer loop over i and inner loop over all values together count each common
            // parameter once if its RowColIndex lies in 0 to Count-1; -1 entries are left out of
            // the count.
            for (int i = 0; i < tableCommon.Count; i++)
            {
                foreach (Parameter param in tableCommon.Values)
                {
                    if (param.RowColIndex == i)
                    {
                        count += 1;
                    }
                }
            }

            Int32 col = 0;

            if (!isModify)
                col = count;

            Int32 cellCount = 0;

            if (tableLogic.Count != 0)
            {
                for (int i = 0; i < tableLogic.Count; i++)
                {
                    foreach (Parameter param in tableLogic.Values)
                    {
                        if (param.RowColIndex == (i + col))
                        {
                            param.RowColIndex = cellCount;
                            cellCount += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commits the current logic-grid cell in the same steps as ModifyParameter, with two
        /// differences: FLOATTEXTBOX text is stored as typed rather than parsed through Double, and
        /// only the logic grid is redrawn afterwards.
        /// </summary>
        private void ModifyLogicParameter()
        {
            Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
            string newXmlValue = param.GetXmlValue(Convert.ToString(dgvLogicParams.CurrentCell.EditedFormattedValue));

            if (!dgvParamFns.ValidateParam(string.Empty, param, (newXmlValue)))
            {
                dgvLogicParams.CancelEdit();
                return;
            }

            if (param.DisplayControl == GridViewControlType.TEXTBOX || param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
            {
                if (param.DisplayList.Count > 0)
                {
                    if (param.DisplayList[0] is TextBoxRange)
                    {
                        if (param.DisplayControl == GridViewControlType.TEXTBOX)
                        {
                            newXmlValue = Convert.ToString(Convert.ToInt64(newXmlValue));
                            dgvLogicParams.EndEdit();
                            dgvLogicParams.CurrentCell.Value = newXmlValue;
                        }
                        if (param.DisplayControl == GridViewControlType.FLOATTEXTBOX)
                        {
                            newXmlValue = Convert.ToString(newXmlValue);
                            dgvLogicParams.EndEdit();
                            dgvLogicParams.CurrentCell.Value = newXmlValue;
                        }
                    }
                }
            }

            List<Parameter> changedParamList = new List<Parameter>();

            // The three-argument overload applies here too, so logic-tab rules such as LOGICEN and
            // UPDMETH run through the same cascade as common-tab keys.
            if (ModifyParameter(param, (newXmlValue), out changedParamList))
            {
                dgvLogicParams.CurrentCell.Value = param.CellValue;                
                dgvParamFns.ModifyDependencyParameters(dgvLogicParams,changedParamList);
            }
            else
            {
                dgvLogicParams.CurrentCell.Value = param.CellValue;
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Returns the stored logic name or, when it is still empty, asks the station's converter
        /// for one and stores it into NAME through ModifyParameter. The converter is four parents
        /// up for the GlobalMaster and LogicEngineMaster protocols and three parents up otherwise;
        /// the cast through object fails at run time if that ancestor is not a Converter. Without a
        /// NAME parameter it returns the empty string.
        /// </summary>
        public string generateDefLogicName(GenericObject station)
        {
            string logicName = string.Empty;
            List<Parameter> changedParamList = new List<Parameter>();

            if (Parameters.ContainsKey("NAME"))
            {                
                if (((Parameter)Parameters["NAME"]).XmlInnerText == string.Empty)
                {
                    // Initially we need to set the logic Name .
                    if ((station.ProtocolType == ProtocolList.getProtocol("GlobalMaster")) || station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                    {
                        logicName = ((Converter)(object)station.Parent.Parent.Parent.Parent).getLogicName(station, parentrow);
                    }
                    else
                    {
                        logicName = ((Converter)(object)station.Parent.Parent.Parent).getLogicName(station, parentrow);
                    }

                    ModifyParameter((Parameter)Parameters["NAME"], logicName, out changedParamList);
                }
                else
                {
                    logicName = ((Parameter)Parameters["NAME"]).XmlInnerText;
                }
            }
            return logicName;
        }

        /// <summary>
        /// Adjusts a colon-separated list of logic names to a new point count. Growing from 1 to 3
        /// keeps 'A' and appends parts 1 and 2 of a fresh converter name, so 'X:Y:Z' makes 'A:Y:Z';
        /// shrinking 'A:B:C' from 3 to 2 gives 'A:B'. Equal counts return Name as given, which is
        /// what every call in this form passes.
        /// </summary>
        public string updateLogicName(string Name, int oldNofPoints, int newNofPoints, GenericObject station)
        {
            String name = string.Empty;

            if (oldNofPoints != newNofPoints)
            {
                String[] logVariables;
                if (newNofPoints > oldNofPoints)
                {
                    // Growing needs the converter's name to have at least newNofPoints parts, or
                    // logVariables[i] throws IndexOutOfRangeException; the converter here is
                    // always taken three parents up.
                    name = ((Converter)(object)station.Parent.Parent.Parent).getLogicName(station, parentrow);

                    logVariables = name.Split(new char[] { ':' });

                    for (int i = oldNofPoints; i < newNofPoints; i++)
                    {
                        Name = Name + ":" + logVariables[i];
                    }
                }
                else if (newNofPoints < oldNofPoints)
                {
                    logVariables = Name.Split(new char[] { ':' });

                    for (int i = 0; i < newNofPoints; i++)
                    {
                        name = name + logVariables[i] + ":";
                    }

                    // Removes the trailing ':' the loop leaves; with newNofPoints 0 nothing was
                    // built and Name is returned unchanged.
                    if (name != string.Empty)
                        Name = name.Remove(name.Length - 1);
                }
            }
            return Name;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Validates every editable cell on both tabs and stops at the first failure; it then
        /// writes the form's values into one or two profile rows and saves each row that passes the
        /// controller's checks. Any exception, including a missing data file name when the next row
        /// is created, is shown as a warning.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgvParameters.Rows)
                {
                    Parameter param = (Parameter)row.Tag;
                    string xmlValue = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));
                
                    // NAME is checked even when its cell is read-only, so a logic name already
                    // used in the device blocks the save.
                    if (param.Key == "NAME")
                    {
                        if (!validateLogicName(xmlValue))
                        {
                            return;
                        }
                    }

                    // Read-only cells are not validated; only cells the user can edit are checked
                    // against their ranges and lists.
                    if (!row.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(string.Empty, param, xmlValue))
                    {
                        return;
                    }
                }

                if (dgvLogicParams != null)
                {
                    foreach (DataGridViewRow row in dgvLogicParams.Rows)
                    {
                        Parameter param = (Parameter)row.Tag;
                        string xmlValue = param.GetXmlValue(Convert.ToString(row.Cells["colParamValue"].Value));

                        if (param.Key == "NAME")
                        {
                            if (!validateLogicName(xmlValue))
                            {
                                return;
                            }
                        }

                        if (!row.Cells["colParamValue"].ReadOnly && !dgvParamFns.ValidateParam(string.Empty, param, xmlValue))
                        {
                            return;
                        }
                    }
                }

                // A point can be a magnitude point and angle point according to number of samples
                int noOfPoints = 1;

                foreach (DataGridViewRow row in dgvParameters.Rows)
                {
                    Parameter param = (Parameter)row.Tag;
                    if (param.Key == "NOOFSAMPLE" && !string.IsNullOrEmpty(param.XmlInnerText))
                    {
                        // '1' gives one row; any other non-empty count, e.g. '2', gives two rows,
                        // magnitude then angle. An empty NOOFSAMPLE leaves one row.
                        noOfPoints = param.XmlInnerText.Equals("1") ? 1 : 2;
                        break;
                    }
                }

                // Keeping the current set lets CreateNewRow seed the next row with these values;
                // CreateNewRow builds a new Hashtable, so this one is left as it is.
                oldParntPArams = Parameters;

                for (int i = 0; i < noOfPoints; i++)
                {
                    // The first point goes into parentrow; the second gets a new row from the
                    // controller.
                    Row row = null;
                    if (i == 0)
                    {
                        row = parentrow;
                    }
                    else 
                    {
                        row = protocolConfigCtrl.CreateNewProfileRow(stationObj.Elementkey, false);
                    }

                    // All values are read again on each pass, so the ' : Magnitude' or ' : Angle'
                    // suffix added to dataFormat below is never doubled.
                    string msgtype = ((Parameter)Parameters["MSGTYPE"]).XmlInnerText;
                    string type = ((Parameter)Parameters["OT"]).XmlInnerText;
                    string tageName = ((Parameter)Parameters["ADDRESS"]).XmlInnerText;
                    string dataFormat = ((Parameter)Parameters["DATAFORMAT"]).XmlInnerText;
                    string noOfSamples = ((Parameter)Parameters["NOOFSAMPLE"]).XmlInnerText;
                    string mxMagEventEnable = string.Empty;
                    string mxMagDeadBandPercent = string.Empty;
                    string mxMagScale = string.Empty;
                    string selectRequired = ((Parameter)Parameters["SELREQ"]).XmlInnerText;
                    string pulse = ((Parameter)Parameters["PULSE"]).XmlInnerText;
                    string portNo = ((Parameter)Parameters["PORTNO"]).XmlInnerText;
                    string comments = ((Parameter)Parameters["COMMENTS"]).XmlInnerText;

                    string logicEn = ((Parameter)Parameters["LOGICEN"]).XmlInnerText;
                    string mxLogicName = string.Empty;
                    string mxLogicTags = ((Parameter)Parameters["TDT"]).XmlInnerText;
                    string mxLogicAttrib = ((Parameter)Parameters["ATTRIBUTE"]).XmlInnerText;
                    string mxLogicDir = ((Parameter)Parameters["DIRECTION"]).XmlInnerText;
                    string mxLogicQualEn = ((Parameter)Parameters["QUALITYEN"]).XmlInnerText;
                    string mxLogicTimestampEn = ((Parameter)Parameters["TIMEEN"]).XmlInnerText;
                    string mxLogicPriority = ((Parameter)Parameters["LOGICPRIORITY"]).XmlInnerText;
                    string mxLogicUpdMeth = ((Parameter)Parameters["UPDMETH"]).XmlInnerText;
                    string mxLogicUpdRate = ((Parameter)Parameters["UPDRATE"]).XmlInnerText;

                    List<Parameter> lst = new List<Parameter>();

                    if (i == 0) // this parameters are updated only first time in the loop
                    {
                        mxMagEventEnable = ((Parameter)Parameters["MAG_EVENT"]).XmlInnerText;
                        mxMagDeadBandPercent = ((Parameter)Parameters["MAG_DDBD"]).XmlInnerText;
                        mxMagScale = ((Parameter)Parameters["MAG_SCALE"]).XmlInnerText;
                        mxLogicName = ((Parameter)Parameters["NAME"]).XmlInnerText;

                        // With two points the format text is tagged: '4 byte IEEEFPS' becomes '4
                        // byte IEEEFPS : Magnitude' in the first row and '4 byte IEEEFPS : Angle'
                        // in the second.
                        if (noOfPoints == 2)
                        {
                            dataFormat += " : Magnitude";
                        }
                    }
                    else
                    {
                        mxMagEventEnable = ((Parameter)Parameters["ANG_EVENT"]).XmlInnerText;
                        mxMagDeadBandPercent = ((Parameter)Parameters["ANG_DDBD"]).XmlInnerText;
                        mxMagScale = ((Parameter)Parameters["ANG_SCALE"]).XmlInnerText;
                        // The angle row is written an empty logic name; the name entered in the
                        // form goes only into the first row.
                        mxLogicName = string.Empty;

                        dataFormat += " : Angle";
                    }

                    // Logic field positions in the target row are renumbered from 0 before values
                    // are written into it.
                    changeRowIndex(false, row);

                    lst.Clear();
                    // Values are written parent first, in the same order as the form's own
                    // cascade: message type, data type, tag, format and samples; the row's EVENT,
                    // DBAND and SCALE keys then take the magnitude or angle values picked above.
                    // lst is cleared before each call.
                    row.ModifyParameter((Parameter)row.Parameters["MSGTYPE"], msgtype, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["OT"], type, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["ADDRESS"], tageName, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["DATAFORMAT"], dataFormat, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["NOOFSAMPLE"], noOfSamples, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["EVENT"], mxMagEventEnable, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["DBAND"], mxMagDeadBandPercent, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["SCALE"], mxMagScale, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    ((SELMasterRow)row).SetParent(stationObj);
                    // The row is attached to this station through SetParent before the select,
                    // pulse and port values are written; the cast requires the row to be a
                    // SELMasterRow.
                    row.ModifyParameter((Parameter)row.Parameters["SELREQ"], selectRequired, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["PULSE"], pulse, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["PORTNO"], portNo, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["COMMENTS"], comments, out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["LOGICEN"], (logicEn), out lst, UpdateType.MODIFY);                    
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["NAME"], (mxLogicName), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["TDT"], (mxLogicTags), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["ATTRIBUTE"], (mxLogicAttrib), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["DIRECTION"], (mxLogicDir), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["QUALITYEN"], (mxLogicQualEn), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["TIMEEN"], (mxLogicTimestampEn), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["LOGICPRIORITY"], (mxLogicPriority), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["UPDMETH"], (mxLogicUpdMeth), out lst, UpdateType.MODIFY);
                    lst.Clear();
                    row.ModifyParameter((Parameter)row.Parameters["UPDRATE"], (mxLogicUpdRate), out lst, UpdateType.MODIFY);
                    Row overlaprow = null;
                    // A row is saved only if it overlaps no existing row, its points fit the
                    // mapping and its point values are valid; otherwise SaveProfileRow is not
                    // called for it and the loop goes on to the next point.
                    if (!protocolConfigCtrl.IsRowOverlapped(stationObj.Elementkey, row, out overlaprow))
                    {
                        if (!row.IsNoOfPointsExceedsInMapping(isModify))
                        {
                            if (row.IsValidNpoints(row.offsetValTable, isModify))
                            {
                                protocolConfigCtrl.SaveProfileRow(stationObj.Elementkey, row, isModify);
                            }
                        }
                    }
                }
                // In add mode the form resets to a new row seeded from oldParntPArams; when
                // modifying, DialogResult is set to OK, which closes the form when it was shown
                // with ShowDialog.
                if (!isModify)
                {
                    CreateNewRow();
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Starts a new row; the order is needed, since InitializeParameters reads rowColIndexTable
        /// and addLogicParameters numbers its fields after those just built. checkForFileName
        /// throws before anything is displayed if the station has no data file.
        /// </summary>
        private void CreateNewRow()
        {
            parentrow = protocolConfigCtrl.CreateNewProfileRow(stationObj.Elementkey, false);
            InitRowColIndexTable();
            InitializeParameters();
            addLogicParameters(stationObj, false);
            checkForFileName();
            // After a save, every stored value except NAME that differs from the fresh default is
            // replayed in LOAD mode; a Hashtable gives no fixed order, and LOAD keeps
            // already-restored dependents from being blanked by a later key.
            if (oldParntPArams != null)
            {
                List<Parameter> lst = new List<Parameter>();
                foreach (Parameter param in Parameters.Values)
                {
                    if (param.Key != "NAME")
                    {
                        Parameter oldParam = (Parameter)oldParntPArams[param.Key];
                        if (param != null)
                        {
                            if (param.XmlInnerText != oldParam.XmlInnerText)
                            {
                                ModifyParameter(param, oldParam.XmlInnerText, out lst, EasyConnect.GlobalData.UpdateType.LOAD);
                            }
                        }
                    }
                }
                // ADDRESS and DATAFORMAT are replayed once more after the loop, now that MSGTYPE
                // and OT hold their final values, so their choice lists match the restored data
                // type and tag.
                Parameter param1 = (Parameter)Parameters["ADDRESS"];
                ModifyParameter(param1, param1.XmlInnerText, out lst, EasyConnect.GlobalData.UpdateType.LOAD);
                FillParameterDisplayList(param1);

                Parameter param2 = (Parameter)Parameters["DATAFORMAT"];
                ModifyParameter(param2, param2.XmlInnerText, out lst, EasyConnect.GlobalData.UpdateType.LOAD);
                FillParameterDisplayList(param2);
            }
            // false selects add mode: NAME keeps its locked state, and the logic grid is numbered
            // after the common grid's rows.
            DisplayTabParams(false);
        }

        /// <summary>
        /// Cancels the grid's data-error exception and blanks the cell, e.g. when a combo cell's
        /// value is not among its current choices after a list was rebuilt.
        /// </summary>
        private void dgvCommonParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        private void dgvCommonParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only a changed cell is committed; Applied is called before committing, so the
                // tracker is reset even if ModifyParameter throws.
                if (cellEdit.IsDirty(dgvParameters))
                {
                    cellEdit.Applied();
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    // Combo cells are committed by dgvComboBox_SelectionChangeCommitted as soon as
                    // a choice is made, so they are skipped here.
                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, since the grid
        /// reuses its combo-box editing control for each cell it edits.
        /// </summary>
        private void dgvCommonParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                cellEdit.Watch(e.Control);
                if (e.Control != null && e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shared by both grids: the editing control's grid Name decides which commit runs and, on
        /// failure, which grid cancels its edit.
        /// </summary>
        private void dgvComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.Name == "dgvLogicParams")
                    ModifyLogicParameter();
                else
                    ModifyParameter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                if (((DataGridViewComboBoxEditingControl)sender).EditingControlDataGridView.Name == "dgvLogicParams")
                    dgvLogicParams.CancelEdit();
                else
                    dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Commits an enabled combo cell still marked dirty when the current row changes; disabled
        /// combo cells and text cells are left to other handlers.
        /// </summary>
        private void dgvParameters_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
             try
            {
                if (cellEdit.IsDirty(dgvParameters))
                {
                    Parameter param = (Parameter)dgvParameters.Rows[dgvParameters.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyParameter();
                    }
                }
            }                       
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvParameters.CancelEdit();
            }
        }

        /// <summary>
        /// Runs only for the last logic row, and only for a non-combo cell whose edit is no longer
        /// pending, e.g. after the user finishes typing a rate in that row.
        /// </summary>
        private void dgvLogicParams_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvLogicParams.CurrentCell.RowIndex == dgvLogicParams.RowCount - 1)
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl != GridViewControlType.COMBOBOX && !dgvLogicParams.IsCurrentCellDirty)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Same steps as the common grid's CellLeave, using logicEdit and ModifyLogicParameter.
        /// </summary>
        private void dgvLogicParams_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    logicEdit.Applied();
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl != GridViewControlType.COMBOBOX)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        private void dgvLogicParams_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                logicEdit.Watch(e.Control);
                if (e.Control != null && e.Control.GetType().Equals(typeof(DataGridViewComboBoxEditingControl)))
                {
                    ((ComboBox)e.Control).SelectionChangeCommitted -= new EventHandler(dgvComboBox_SelectionChangeCommitted);
                    ((ComboBox)e.Control).SelectionChangeCommitted += new EventHandler(dgvComboBox_SelectionChangeCommitted);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same rule as dgvParameters_RowLeave, applied to the logic grid with logicEdit.
        /// </summary>
        private void dgvLogicParams_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (logicEdit.IsDirty(dgvLogicParams))
                {
                    Parameter param = (Parameter)dgvLogicParams.Rows[dgvLogicParams.CurrentCell.RowIndex].Tag;
                    if (param.DisplayControl == GridViewControlType.COMBOBOX && param.IsCellEnabled)
                    {
                        ModifyLogicParameter();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dgvLogicParams.CancelEdit();
            }
        }

        /// <summary>
        /// Same handling as the common grid: the error is cancelled and the cell blanked.
        /// </summary>
        private void dgvLogicParams_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            dgvLogicParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
        }

        /// <summary>
        /// Only clicks in column 1 of a data row (RowIndex above -1) act; locked cells and
        /// non-editable configurations are ignored. Clicking a LOGICNAME cell opens the logic-name
        /// dialog for the parent row.
        /// </summary>
        private void dgvParameters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex == 1)
                    {
                        Parameter param = (Parameter)dgvParameters.Rows[e.RowIndex].Tag;
                        if (!param.IsCellEnabled)
                            return;

                        if (ApplicationData.isConfEditable)
                        {
                            if (param.DisplayControl == GridViewControlType.LOGICNAME)
                            {
                                int rowindex = 0;
                                GenericObject gstation = protocolConfigCtrl.getObject(stationObj.Elementkey);
                                Converter converter = null;

                                // Same ancestor rule as generateDefLogicName: four parents up for
                                // LogicEngineMaster and GlobalMaster, three otherwise; when no
                                // station is found the converter stays null.
                                if (gstation != null)
                                {
                                    if ((gstation.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster")) || gstation.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                                    {
                                        converter = (Converter)(object)gstation.Parent.Parent.Parent.Parent;
                                    }
                                    else
                                    {
                                        converter = (Converter)(object)gstation.Parent.Parent.Parent;
                                    }
                                }

                                // A row not yet numbered (RowNumber 0) asks the converter for its
                                // next profile row number, passing NPOINTS, or 1 when NPOINTS is
                                // missing or empty; a numbered row uses its own number.
                                if (parentrow.RowNumber == 0)
                                {
                                    if (gstation != null)
                                    {
                                        long noOfpoints = 1;
                                        if (parentrow.Parameters.ContainsKey("NPOINTS"))
                                        {
                                            if (!string.IsNullOrEmpty(((Parameter)parentrow.Parameters["NPOINTS"]).XmlInnerText))
                                            {
                                                noOfpoints = Convert.ToInt64(((Parameter)parentrow.Parameters["NPOINTS"]).XmlInnerText);
                                            }
                                        }
                                        rowindex = converter.GetNextProfileRowNo(noOfpoints, false, parentrow);
                                    }
                                }
                                else
                                {
                                    rowindex = parentrow.RowNumber;
                                }

                                fclsConfigLogicNames frmConfigLogicNames = new fclsConfigLogicNames(parentrow, converter, param.XmlInnerText, rowindex);

                                if (frmConfigLogicNames.ShowDialog() == DialogResult.OK)
                                {
                                    List<Parameter> changedParamList = new List<Parameter>();
                                    // A row with an element key is changed through the shared
                                    // ConfigurationController; a row without one is changed
                                    // directly. The cell then shows param's CellValue.
                                    if (parentrow.Elementkey != null)
                                    {
                                        ConfigurationController.Instance().ModifyParameter(parentrow.Elementkey,param, frmConfigLogicNames.name, out changedParamList, UpdateType.MODIFY);
                                    }
                                    else
                                    {
                                        parentrow.ModifyParameter(param, frmConfigLogicNames.name, out changedParamList, UpdateType.MODIFY);
                                    }

                                    dgvParameters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = param.CellValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Appends the logic-engine parameters after the common ones: LOGICEN takes the next
        /// RowColIndex and XmlIndex after the largest found, so positions up to 16 and xml indexes
        /// up to 12 make LOGICEN 17 and 13, NAME 18 and 14, and so on. With isLoad true the grid
        /// positions restart at 0 from NAME onward. Every logic field but LOGICEN starts locked.
        /// </summary>
        public void addLogicParameters(Station pStation, bool isLoad)
        {
            Parameter param = null;

            int XmlIndex = 0, RowColIndex = 0;

            foreach (Parameter param1 in Parameters.Values)
            {
                if (param1.RowColIndex > RowColIndex)
                    RowColIndex = param1.RowColIndex;
            }

            foreach (Parameter param1 in Parameters.Values)
            {
                if (param1.XmlIndex > XmlIndex)
                    XmlIndex = param1.XmlIndex;
            }

            RowColIndex++;
            XmlIndex++;

            param = new Parameter();
            param.Key = "LOGICEN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Use in Logic Engine";
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (isLoad)
            {
                RowColIndex = 0;
            }

            param = new Parameter();
            param.Key = "NAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.LOGICNAME;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TDT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Target Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ATTRIBUTE";
            param.CellValue = "Read";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Read"));
            param.DisplayList.Add(new ComboBoxRange("Write"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Attribute";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIRECTION";
            param.CellValue = "Var";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Var"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Direction";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "QUALITYEN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Quality";
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIMEEN";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Timestamp";
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LOGICPRIORITY";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Priority";
            param.XmlInnerText = param.CellValue;
            // Priority gets -1 instead of a grid position and does not advance RowColIndex, but
            // still takes the next XmlIndex, so UPDMETH takes the position right after TIMEEN.
            param.RowColIndex = -1;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UPDMETH";
            param.CellValue = "Periodic";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Event", "0"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Update Mode";
            param.XmlInnerText = "1";
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UPDRATE";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Update rate accepts 0 to 65535; its default '60' is the same value the LOGICEN and
            // UPDMETH rules restore.
            param.DisplayList.Add(new TextBoxRange(0, Convert.ToInt32(UInt16.MaxValue)));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Update Rate (0-65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndex++;
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Returns false, after a warning naming the clash, when any colon-separated part of
        /// xmlValue equals a logic variable name the converter already lists, e.g. 'P1:P2' is
        /// rejected if 'P2' exists. An empty value passes, as does any value when the station is
        /// null and the list stays empty.
        /// </summary>
        private bool validateLogicName(string xmlValue)
        {
            if (!string.IsNullOrEmpty(xmlValue))
            {
                List<string> lstLogicVariableNames = new List<string>();
                if (stationObj != null)
                {
                    GenericObject station = stationObj;
                    Converter converter = (Converter)(object)station.Parent.Parent.Parent;
                    // The converter is taken three parents up here whatever the station's
                    // protocol, unlike the four-level rule used for naming.
                    converter.getLogicVariableNameList((GenericObject)null, ref lstLogicVariableNames);
                }

                string[] lstLogNames = xmlValue.Split(new char[] { ':' });
                foreach (string tLogName in lstLogNames)
                {
                    foreach (string name in lstLogicVariableNames)
                    {
                        if (tLogName == name)
                        {
                            MessageBox.Show(Resource.thename + " '" + tLogName + "' " + Resource.hasalreadybeenconfiguredinthedevicepleasereconfigurethename, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
