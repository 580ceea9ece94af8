/*
 * Represents one phasor channel as Parameter entries (NAME, SCALE, PHUNIT, DATATYPE, DATAFORMAT,
 * STATUS, PSEQ, ANGADJ) that carry grid display settings as well as XML text. The named
 * constructor builds these entries at once. With the parent-only constructor, InitializeParameters
 * must run before anything that indexes Parameters. The Set methods decode ConFactor and
 * GeneralDataFormat after the configuration is loaded, and the Modify methods write given strings.
 * ModifyParameter applies a validated grid edit and mirrors some keys into typed properties, and
 * getParamKey maps a grid column back to the key for such edits.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    //C_37118 Master Implementation : start
    public class C37118MasterPhasor : PhasorClass
    {
        #region "Members"

        /// <summary>
        /// Maps each parameter key to its grid row/column index, read once per key in
        /// InitializeParameters.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        #endregion

        #region "Constructor"

        public C37118MasterPhasor(GenericObject parent)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Phasor;
            Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
        }

        /// <summary>
        /// Name is assigned before InitializeParameters so the NAME entry holds it.
        /// </summary>
        public C37118MasterPhasor(GenericObject parent,string name)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Phasor;
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = name;
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion

        #region "Class Methods"

        /// <summary>
        /// Every key maps to -1. Each key read in InitializeParameters must be present here, or the
        /// lookup throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            rowColIndexTable.Add("SCALE", -1);
            rowColIndexTable.Add("PHUNIT", -1);
            rowColIndexTable.Add("NAME", -1);
            rowColIndexTable.Add("STATUS", -1);
            rowColIndexTable.Add("DATATYPE", -1);
            rowColIndexTable.Add("DATAFORMAT", -1);
            rowColIndexTable.Add("PSEQ", -1);
            rowColIndexTable.Add("ANGADJ", -1);
        }

        /// <summary>
        /// Intializes the phasor
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter paramElement;
            // XML positions: SCALE 0, PHUNIT 1, PSEQ 2, ANGADJ 3. NAME is -1, and the remaining
            // entries get no position here.
            int i = 0;
            #region "NAME"
            paramElement = new Parameter();
            paramElement.Key = "NAME";
            paramElement.HeaderText = "Name";
            paramElement.CellValue = Name;
            paramElement.XmlInnerText = Name;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlIndex = -1;
            paramElement.XmlNodeName = paramElement.Key;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "SCALE"
            paramElement = new Parameter();
            paramElement.Key = "SCALE";
            paramElement.HeaderText = "Scaling";
            paramElement.CellValue = "0";
            paramElement.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 16777215 is 2^24 - 1, the largest value SetScale can take from the
            // low 24 bits of ConFactor.
            paramElement.DisplayList.Add(new TextBoxRange(0, 16777215));
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlIndex = i++;
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "PHUNIT"
            paramElement = new Parameter();
            paramElement.Key = "PHUNIT";
            paramElement.CellValue = "V";
            paramElement.HeaderText = "Type";
            paramElement.DisplayControl = GridViewControlType.COMBOBOX;
            // Each option pairs a shown letter with its XML value, so the default cell "V" goes
            // with XML text "0". SetUnit writes the same pairs.
            paramElement.DisplayList.Add(new ComboBoxRange("V", "0"));
            paramElement.DisplayList.Add(new ComboBoxRange("I", "1"));
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlIndex = i++;
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlInnerText = "0";
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "DATATYPE"
            paramElement = new Parameter();
            paramElement.Key = "DATATYPE";
            paramElement.HeaderText = "Data Type";
            paramElement.CellValue = string.Empty;
            paramElement.DisplayControl = GridViewControlType.TEXTBOX;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "DATAFORMAT"
            paramElement = new Parameter();
            paramElement.Key = "DATAFORMAT";
            paramElement.HeaderText = "Data Format";
            paramElement.CellValue = string.Empty;
            paramElement.DisplayControl = GridViewControlType.TEXTBOX;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "STATUS"
            paramElement = new Parameter();
            paramElement.Key = "STATUS";
            paramElement.HeaderText = "Status";
            paramElement.CellValue = Status;
            paramElement.DisplayControl = GridViewControlType.TEXTBOX;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "PSEQ"
            paramElement = new Parameter();
            paramElement.Key = "PSEQ";
            paramElement.HeaderText = "Phase";
            paramElement.CellValue = "+";
            paramElement.DisplayControl = GridViewControlType.COMBOBOX;
            paramElement.DisplayList.Add(new ComboBoxRange("+", "+"));
            paramElement.DisplayList.Add(new ComboBoxRange("-", "-"));
            paramElement.DisplayList.Add(new ComboBoxRange("0", "0"));
            paramElement.DisplayList.Add(new ComboBoxRange("A", "A"));
            paramElement.DisplayList.Add(new ComboBoxRange("B", "B"));
            paramElement.DisplayList.Add(new ComboBoxRange("C", "C"));
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlIndex = i++;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "ANGADJ"
            paramElement = new Parameter();
            paramElement.Key = "ANGADJ";
            paramElement.CellValue = "0";
            paramElement.DisplayControl = GridViewControlType.TEXTBOX;
            paramElement.DisplayList.Add(new TextBoxRange(0, 360));
            paramElement.HeaderText = "Angle Adjustment";
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlIndex = i++;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion
        }

        /// <summary>
        /// Only the Status property changes. The STATUS parameter is not updated.
        /// </summary>
        public void modifyStatus(string status)
        {
            this.Status = status;
        }

        internal void ModifyScale(string scaleVal)
        {
            // Keeps ScalingFactor in step with the SCALE parameter, whereas SetScale writes only
            // the parameter.
            this.ScalingFactor = scaleVal;
            ((Parameter)Parameters["SCALE"]).CellValue = scaleVal;
            ((Parameter)Parameters["SCALE"]).XmlInnerText = scaleVal;
        }

        internal void ModifyDataType(string dataTypeVal)
        {
            ((Parameter)Parameters["DATATYPE"]).CellValue = dataTypeVal;
            ((Parameter)Parameters["DATATYPE"]).XmlInnerText = dataTypeVal;
        }

        internal void ModifyDataFormat(string dataFormat)
        {
            ((Parameter)Parameters["DATAFORMAT"]).CellValue = dataFormat;
            ((Parameter)Parameters["DATAFORMAT"]).XmlInnerText = dataFormat;
        }

        internal void ModifyPHunit(string phUnit)
        {
            // Unlike SetUnit, this does no letter/digit translation: the same string goes to
            // PhUnit, the cell and the XML text.
            this.PhUnit = phUnit;
            ((Parameter)Parameters["PHUNIT"]).CellValue = phUnit;
            ((Parameter)Parameters["PHUNIT"]).XmlInnerText = phUnit;
        }

        public void ModifyAngle(string angle)
        { 
            this.AngleAdjust = angle;
            ((Parameter)Parameters["ANGADJ"]).CellValue = angle;
            ((Parameter)Parameters["ANGADJ"]).XmlInnerText = angle;
        }

        public void ModifyPhSequence(string sequence)
        {
            this.PhasorSequence = sequence;
            ((Parameter)Parameters["PSEQ"]).CellValue = sequence;
            ((Parameter)Parameters["PSEQ"]).XmlInnerText = sequence;
        }

        /// <summary>
        /// Returns false and changes nothing when dgvParamFns.ValidateParam rejects the value. On
        /// success, the cell gets whatever GetDisplayValue returns for the XML value. PHUNIT, PSEQ,
        /// SCALE and ANGADJ are also copied into their typed properties, while NAME, DATATYPE and
        /// DATAFORMAT change only the parameter. changedParamList always comes back empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (dgvParamFns.ValidateParam(Elementkey, param, newXmlValue))
            {
                changedParamList = new List<Parameter>();
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;

                switch (param.Key)
                {
                    case "PHUNIT":
                        this.PhUnit = newXmlValue;
                        break;
                    case "PSEQ":
                        this.PhasorSequence = newXmlValue;
                        break;
                    case "NAME":
                        break;
                    case "SCALE":
                        this.ScalingFactor = newXmlValue;
                        break;
                    case "DATATYPE":
                        break;
                    case "DATAFORMAT":
                        break;
                    case "ANGADJ":
                        this.AngleAdjust = newXmlValue;
                        break;
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps grid columns 2 to 8 to parameter keys. Any other column, including 0 and 1, yields
        /// null, so callers must check before using the result as a key.
        /// </summary>
        public string getParamKey(int colIndex)
        {
            string key = null;
            switch (colIndex)
            {
                case 2 :
                    return "PHUNIT" ;
                case 3 :
                    return "PSEQ";
                case 4 :
                    return "NAME";
                case 5 :
                    return "SCALE";
                case 6 :
                    return "DATATYPE";
                case 7 :
                    return "DATAFORMAT" ;
                case 8 :
                    return "ANGADJ" ;
                default :
                    return key;
                   
            }
            
        }

        #endregion

        #region Set Methods
        public void SetUnit()
        {
            // The top byte of ConFactor is the unit code. For example, "16777316" (0x01000064)
            // gives 1, shown as "I", and SetScale takes the low 24 bits, 100. Non-numeric or
            // out-of-range text makes Convert.ToUInt32 throw.
            if (this.ConFactor != string.Empty)
            {
                UInt32 MaskUint = 0xFF000000;
                UInt32 ConFacUint = Convert.ToUInt32(this.ConFactor);

                UInt32 result = MaskUint & ConFacUint;

                UInt32 Unitresult = result >> 24;

                // Zero is treated as voltage, "V" / "0". Any nonzero unit byte is treated
                // as current, "I" / "1".
                if (Unitresult.ToString() == "0")
                {
                    ((Parameter)Parameters["PHUNIT"]).CellValue = "V";
                    ((Parameter)Parameters["PHUNIT"]).XmlInnerText = Unitresult.ToString();
                }
                else
                {
                    ((Parameter)Parameters["PHUNIT"]).CellValue = "I";
                    ((Parameter)Parameters["PHUNIT"]).XmlInnerText = "1";
                }

                // PhUnit receives the XML form, "0" or "1", not the letter.
                this.PhUnit = ((Parameter)Parameters["PHUNIT"]).XmlInnerText;
            }
        }

        public void SetScale()
        {
            if (this.ConFactor != string.Empty)
            {
                int Mask = 0x00FFFFFF;
                uint ConFacUint = Convert.ToUInt32(this.ConFactor);

                // Both operands are widened to long before the AND, so the result lies in 0 to
                // 16777215, the range the SCALE text box accepts.
                long result = Mask & ConFacUint;

                ((Parameter)Parameters["SCALE"]).CellValue = result.ToString();
                ((Parameter)Parameters["SCALE"]).XmlInnerText = result.ToString();
            }
        }

        public void SetDataType()
        {
            if (this.GeneralDataFormat != string.Empty)
            {

                // Keeps bit value 2 of the PMU's data format, so DATATYPE becomes "0" or "2". For
                // example, format "3" gives "2".
                int Mask = 0x00000002;
                ushort DataFormat = Convert.ToUInt16(this.GeneralDataFormat);

                int result = Mask & DataFormat;

                ((Parameter)Parameters["DATATYPE"]).CellValue = result.ToString();
                ((Parameter)Parameters["DATATYPE"]).XmlInnerText = result.ToString();
            }
        }

        public void SetDataformat()
        {
            if (this.GeneralDataFormat != string.Empty)
            {

                // Keeps the lowest bit, so DATAFORMAT becomes "0" or "1", and format "3" gives
                // "1". Convert.ToUInt16 throws for text that is not a number from 0 to 65535.
                int Mask = 0x00000001;
                ushort DataFormat = Convert.ToUInt16(this.GeneralDataFormat);

                int result = Mask & DataFormat;

                ((Parameter)Parameters["DATAFORMAT"]).CellValue = result.ToString();
                ((Parameter)Parameters["DATAFORMAT"]).XmlInnerText = result.ToString();
            }
        }

        #endregion
    }
    // C_37118 Master Implementation : end
}
