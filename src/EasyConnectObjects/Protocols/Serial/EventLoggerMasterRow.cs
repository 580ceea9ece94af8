/*
 * Defines the grid row type for the Event Logger Master protocol. Each row carries five parameters
 * (PNO, NPOINTS, DIAG, DESC, GPC), and each parameter holds a display value and an XML value side
 * by side. Both constructors fix the protocol identity and build the column-index table before
 * InitializeParameters, which reads that table for every parameter except GPC. Save later gives
 * the row its element key, parent link and row number. ModifyParameter writes edited values back
 * and, for NPOINTS, keeps a NAME parameter's logic name in step with the point count through
 * parentStation.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class EventLoggerMasterRow : Row
    {
        /// <summary>
        /// Maps parameter keys to grid column positions; DIAG and GPC get -1 and do not advance the
        /// counter, so DESC lands at 2.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        private Row mapFromRow;
        private int maxOffsetValue;
        private int stationNo;
        /// <summary>
        /// Row number passed to the mapping constructor; stays 0 for profile rows.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Only the mapping constructor sets this, so it is null on rows built by the profile
        /// constructor; ModifyParameter passes it to the logic-name helpers.
        /// </summary>
        private Station parentStation;
        
        /// <summary>
        /// Builds a profile row; IsDiagPoint must be set before InitializeParameters runs, because
        /// that method branches on it.
        /// </summary>
        public EventLoggerMasterRow(bool isDiagPoint)
        {
            ProtocolType = ProtocolList.getProtocol("Event_Logger_Master");
            ProtocolName = ProtocolList.getProtocolName("Event_Logger_Master");
            BasicType = BasicTypes.NULL;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Builds a row mapped from another row, keeping the owning station and the source row;
        /// such a row is never a profile or diagnostic row.
        /// </summary>
        public EventLoggerMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("Event_Logger_Master");
            ProtocolName = ProtocolList.getProtocolName("Event_Logger_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            // The index table has to exist first, because InitializeParameters reads it through
            // rowColIndexTable[param.Key] and a null table would throw.
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("PNO", i++);
            rowColIndexTable.Add("NPOINTS", i++);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("DESC", i++);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates the parameters in XML order, so count gives XmlIndex 0 through 4, and each
        /// XmlNodeName equals its key. PNO and NPOINTS also carry key1/key2 Type attributes and
        /// text-box limits of 0–65535 and 1–65535.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int count = 0;
            //starting point index field
            param = new Parameter();
            
            param.Key = "PNO";
            param.CellValue = "65535";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Starting Point Index";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            param = new Parameter();

            param.Key = "NPOINTS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number Of Points";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            //DIAG field
            param = new Parameter();
          
            param.Key = "DIAG";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            //  DESC  //
            param = new Parameter();
            
            param.Key = "DESC";
            param.CellValue = "Communication Diag Point";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            //  GPC  //
            param = new Parameter();
           
            // GPC takes no RowColIndex from the table; the station later reads its CellValue as
            // the grouping key for auto-map groups.
            param.Key = "GPC";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            param.XmlInnerText = param.CellValue;
            param.XmlIndex = count++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            /*** Initializing Diag Point Parameters   ****/
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["PNO"]).CellValue = "65535";
                ((Parameter)Parameters["PNO"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["DESC"]).CellValue = "Communication Diag Point";
                ((Parameter)Parameters["DESC"]).XmlInnerText = "Communication Diag Point";
                ((Parameter)Parameters["GPC"]).CellValue = "1";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "1";
            }
        }


        /// <summary>
        /// Always marks the row as digital input. On first save (isModify false) the row takes a
        /// fresh element key built from the parent's device ID and joins the parent's ChildList; on
        /// modify only the number and the name change, e.g. rowNo 3 gives Name "Row3".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter gpcParam = (Parameter)Parameters["GPC"];
            BasicType = BasicTypes.DIGITAL_INPUT;

            Parameter numberOfPointsParam = (Parameter)Parameters["NPOINTS"];

            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }


        /// <summary>
        /// Every call ends by storing newXmlValue as the XML text, with its display form as
        /// CellValue, and returns true; this method rejects no value.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string oldPnoValue = String.Empty;

            if (param.Key == "NPOINTS")
            {
                // The NAME lookup is null-checked, so an NPOINTS edit on a row without a NAME
                // parameter falls straight through to the final assignment.
                Parameter paramName = (Parameter)Parameters["NAME"];
                if(paramName != null)
                {
                    paramName.IsCellEnabled = true;

                    // On INSERT an empty name is first filled with a default logic name for
                    // parentStation.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(paramName.XmlInnerText))
                        {
                            paramName.CellValue = paramName.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }
                    // Outside LOAD and MODIFY, and with a non-empty name, the name is rebuilt from
                    // the old and new point counts. Empty values default to "1": inserting with
                    // empty old text and new value "4" calls updateLogicName(name, 1, 4,
                    // parentStation). Convert.ToInt32 throws on non-numeric text.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY
                        && !string.IsNullOrEmpty(paramName.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        oldPnoValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        paramName.CellValue = paramName.XmlInnerText = 
                                updateLogicName(paramName.XmlInnerText, Convert.ToInt32(oldPnoValue), 
                                Convert.ToInt32(newXmlValue), parentStation);
                    }

                    // The name parameter is reported as changed whenever it exists, even when LOAD
                    // or MODIFY left it untouched.
                    changedParamList.Add(paramName);
                }
            }

            // Uses newXmlValue after any defaulting above, so an empty NPOINTS value in the rename
            // path is stored as "1".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
