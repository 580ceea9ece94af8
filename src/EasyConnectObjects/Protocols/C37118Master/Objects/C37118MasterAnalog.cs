/*
 * Models one analog channel as keyed Parameter entries (NAME, SCALE, ANUNIT, STATUS, DATATYPE),
 * each holding a display cell value and an XML inner text. Both constructors register the object
 * in the parent's ChildList and build the row/column lookup before any parameter is created,
 * because InitializeParameters reads that lookup. Once parameters exist, the Set methods decode
 * the conversion factor and general data format strings into the SCALE, ANUNIT and DATATYPE
 * entries. The Modify methods write given values into those entries.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class C37118MasterAnalog : AnalogClass
    {
        #region "Members"

        /// <summary>
        /// Maps each parameter key to its grid row/column index. InitializeParameters looks every
        /// key up here, so a key added there must also be added in InitRowColIndexTable.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        #endregion "Members"

        #region "Constructor"

        /// <summary>
        /// Leaves Parameters empty. InitializeParameters must run before any Modify or Set method,
        /// since those index Parameters by key.
        /// </summary>
        public C37118MasterAnalog(GenericObject parent)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Analog;
            Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
        }

        /// <summary>
        /// Builds the parameters at once, after Name is set, so the NAME entry carries the given
        /// name.
        /// </summary>
        public C37118MasterAnalog(GenericObject parent, string name)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.Analog;
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = name;
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion "Constructor"

        #region "Class Methods"

        /// <summary>
        /// Every key starts at -1, so every parameter built from this table gets RowColIndex -1.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            rowColIndexTable.Add("SCALE", -1);
            rowColIndexTable.Add("NAME", -1);
            rowColIndexTable.Add("ANUNIT", -1);
            rowColIndexTable.Add("STATUS", -1);
            rowColIndexTable.Add("DATATYPE", -1);
        }

        /// <summary>
        /// Intializes the Analog
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter paramElement;
            // Running XML position: SCALE gets 0 and ANUNIT gets 1. NAME is fixed at -1, and
            // STATUS and DATATYPE get no position here.
            int i = 0;
            #region "NAME"
            paramElement = new Parameter();
            paramElement.Key = "NAME";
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
            paramElement.CellValue = string.Empty;
            paramElement.XmlInnerText = Name;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlIndex = i++;
            paramElement.XmlNodeName = paramElement.Key;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "ANUNIT"
            paramElement = new Parameter();
            paramElement.Key = "ANUNIT";
            paramElement.CellValue = string.Empty;
            paramElement.XmlInnerText = Name;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlIndex = i++;
            paramElement.XmlNodeName = paramElement.Key;
            // Overwrites the Name assigned a few lines earlier, so ANUNIT's XML text starts as the
            // empty cell value.
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "STATUS"
            paramElement = new Parameter();
            paramElement.Key = "STATUS";
            paramElement.CellValue = Status;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion

            #region "DATATYPE"
            paramElement = new Parameter();
            paramElement.Key = "DATATYPE";
            paramElement.CellValue = string.Empty;
            paramElement.RowColIndex = (int)this.rowColIndexTable[paramElement.Key];
            paramElement.XmlNodeName = paramElement.Key;
            paramElement.XmlInnerText = paramElement.CellValue;
            this.Parameters.Add(paramElement.Key, paramElement);
            #endregion
        }

        /// <summary>
        /// Only the Status property changes. The STATUS parameter keeps the value copied when
        /// parameters were built.
        /// </summary>
        internal void modifyStatus(string status)
        {
            this.Status = status;
        }

        /// <summary>
        /// Keeps ScalingFactor and both sides of the SCALE parameter in step, whereas SetScale
        /// writes only the parameter.
        /// </summary>
        internal void ModifyScale(string scaleVal)
        {
            ScalingFactor = scaleVal;
            ((Parameter)Parameters["SCALE"]).CellValue = scaleVal;
            ((Parameter)Parameters["SCALE"]).XmlInnerText = scaleVal;
        }

        internal void ModifyANunit(string anunit)
        {
            AnUnit  = anunit;
            ((Parameter)Parameters["ANUNIT"]).CellValue = anunit;
            ((Parameter)Parameters["ANUNIT"]).XmlInnerText = anunit;
        }

        internal void ModifyDataType(string dataTypeVal)
        {
            ((Parameter)Parameters["DATATYPE"]).CellValue = dataTypeVal;
            ((Parameter)Parameters["DATATYPE"]).XmlInnerText = dataTypeVal;
        }

        #endregion

        #region Set Methods

        //ANUNIT
        public void SetUnit()
        {
            // ConFactor is read as one unsigned 32-bit number. Here the top byte becomes the unit,
            // and SetScale takes the low 24 bits. Example: "16777316" is 0x01000064, which gives
            // unit 1 and scale 100. Text that is not a number from 0 to 4294967295 makes
            // Convert.ToUInt32 throw.
            if (this.ConFactor != string.Empty)
            {
                UInt32 MaskUint = 0xFF000000;
                UInt32 ConFacUint = Convert.ToUInt32(this.ConFactor);

                UInt32 result = MaskUint & ConFacUint;

                UInt32 Unitresult = result >> 24;
                ((Parameter)Parameters["ANUNIT"]).CellValue = Unitresult.ToString();
                ((Parameter)Parameters["ANUNIT"]).XmlInnerText = Unitresult.ToString();
            }
        }

        public void SetScale()
        {
            if (this.ConFactor != string.Empty)
            {
                // The int mask and the uint operand are both widened to long before the AND, so
                // the result is never negative. For "16777316" the result is 100.
                int Mask = 0x00FFFFFF;
                uint ConFacUint = Convert.ToUInt32(this.ConFactor);

                long result = Mask & ConFacUint;

                ((Parameter)Parameters["SCALE"]).CellValue = result.ToString();
                ((Parameter)Parameters["SCALE"]).XmlInnerText = result.ToString();
            }
        }

        public void SetDataType()
        {
            if (this.GeneralDataFormat != string.Empty)
            {

                // Keeps only bit value 4 of the data format, so DATATYPE becomes "0" or "4", not
                // "0"/"1". For example, format "6" gives "4". Convert.ToUInt16 throws for text
                // outside 0 to 65535.
                int Mask = 0x00000004;
                ushort DataFormat = Convert.ToUInt16(this.GeneralDataFormat);

                int result = Mask & DataFormat;

                ((Parameter)Parameters["DATATYPE"]).CellValue = result.ToString();
                ((Parameter)Parameters["DATATYPE"]).XmlInnerText = result.ToString();
            }
        }

        #endregion
    }
}
