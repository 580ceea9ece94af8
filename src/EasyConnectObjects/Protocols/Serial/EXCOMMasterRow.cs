/*
 * Models one row of an EXCOM master table, either a profile row under a station or a mapped row
 * copied from another row, as a keyed set of Parameter objects that carry both a grid cell value
 * and an XML value. Both constructors build the key-to-column table first and then create the
 * parameters, which read that table. ModifyParameter applies one edited value and then cascades
 * it: a file type, function type or data type change rebuilds dependent pick lists, enables or
 * disables dependent cells, clears disabled ones outside LOAD mode, and for profile rows updates
 * the logic-enable parameters. It returns every parameter it touched so the caller can redraw
 * them. Save derives the basic type and point count from the FT/FUNCTYPE/DT XML values and, on
 * insert, keys the row and links it to its parent and, for mapped rows, to its source row.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.ComponentModel;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class EXCOMMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column position; DIAG and GPC get -1 instead of a
        /// position. InitializeParameters looks up every key it creates, so a key missing here
        /// throws KeyNotFoundException there.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Set only by the data-library constructor. ModifyParameter passes it to
        /// generateDefLogicName and updateLogicName when NPOINTS changes.
        /// </summary>
        private Station parentStation;

        //Used by datalibrary
        public EXCOMMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            // Type and name both come from the "EXCOM_Master" protocol entry; Save later passes
            // ProtocolType into KeyGenerator.CreateKey.
            this.ProtocolType = ProtocolList.getProtocol("EXCOM_Master");
            this.ProtocolName = ProtocolList.getProtocolName("EXCOM_Master");            
            this.IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;
            this.ElementType = GlobalData.ElementType.ProfileRow;

            parentStation = pStation;

            // Order matters: the column table must exist before InitializeParameters reads it, and
            // IsDiagPoint must already be set because InitializeParameters presets the diagnostic
            // values from it.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        //used by mapping
        public EXCOMMasterRow(BasicTypes basicType)
        {
            this.ProtocolType = ProtocolList.getProtocol("EXCOM_Master");
            this.ProtocolName = ProtocolList.getProtocolName("EXCOM_Master");
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            // BasicType is assigned before InitializeParameters because, for non-profile rows, the
            // FT pick list is chosen from it.
            this.BasicType = basicType;

            this.ElementType = GlobalData.ElementType.MappedRow;

            this.InitRowColIndexTable();
            this.InitializeParameters();

        }

        private void InitRowColIndexTable()
        {
            // A new dictionary is created on each call, so calling this again rebuilds the table
            // rather than adding keys twice; within one call a repeated key would throw
            // ArgumentException.
            this.rowColIndexTable = new Dictionary<string, int>();

            // The post-increment numbers columns in insertion order: FT 0, FUNCTYPE 1, DT 2, STBIT
            // 3, and so on up to Description 9. This grid order differs from the XmlIndex order
            // set in InitializeParameters; for example STBIT is column 3 but XmlIndex 5, and DBAND
            // is column 8 but XmlIndex 11.
            int rowCount = 0;
            this.rowColIndexTable.Add("FT", rowCount++);
            this.rowColIndexTable.Add("FUNCTYPE", rowCount++);
            this.rowColIndexTable.Add("DT", rowCount++);
            this.rowColIndexTable.Add("STBIT", rowCount++);
            this.rowColIndexTable.Add("RECNO", rowCount++); 
            this.rowColIndexTable.Add("NPOINTS", rowCount++);
            this.rowColIndexTable.Add("PCYCLE", rowCount++);
            this.rowColIndexTable.Add("EVENT", rowCount++);
            this.rowColIndexTable.Add("DBAND", rowCount++);
            this.rowColIndexTable.Add("Description", rowCount++);
            // DIAG and GPC get -1 rather than a column number; both are created as non-editable
            // cells.
            this.rowColIndexTable.Add("DIAG", -1);
            this.rowColIndexTable.Add("GPC", -1);           
        
        }
        /// <summary>
        /// Each block creates a fresh Parameter, so no setting carries over from one key to the
        /// next. Each parameter's grid column comes from rowColIndexTable, and its XmlIndex fixes
        /// its XML position from 0 to 11, with DIAG's XmlIndex later set to -1 for non-diagnostic
        /// rows.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();            
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows get the full file-type list; mapped rows get the list that
            // GetRowFileTypeList returns for the row's BasicType.
            param.DisplayList = this.IsProfileRow ? EXCOMMasterRowDataType.GetRowFileTypeList() : EXCOMMasterRowDataType.GetRowFileTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "File Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);        

            param = new Parameter();
            param.Key = "FUNCTYPE";
            param.CellValue = string.Empty;
            // No entries are added to the FUNCTYPE or DT lists here; ModifyParameter assigns them
            // when FT or FUNCTYPE is edited.
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "RECNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The TextBoxRange gives the 1-32767 bounds that the header text also shows.
            param.DisplayList.Add(new TextBoxRange((double)1, (double)32767));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Record Address (1-32767)";
            param.XmlInnerText = string.Empty;
            // RECNO, NPOINTS and STBIT carry Type attributes key1, key2 and key3, which are
            // written as attributes on their XML nodes.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange((double)1, (double)32767));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STBIT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The start bit range 1-32 matches its header; the cell is enabled only for the DAT to
            // SI or DAT to SC data types in ModifyParameter.
            param.DisplayList.Add(new TextBoxRange((double)1, (double)32));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Bit (1-32)";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PCYCLE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The poll cycle accepts 0 as well as values up to 20000 milliseconds.
            param.DisplayList.Add(new TextBoxRange((double)0, (double)20000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Poll Cycle (0-20000 msec)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The grid shows Disable or Enable, while the XML value stored is "0" or "1".
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;            
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // DIAG is not editable and has column -1. Its default XML text is "1", which only
            // diagnostic rows keep; the else branch below clears it for all others.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "1";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Description";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //Genius Point Count
            param = new Parameter();
            // GPC stays empty and non-editable until Save fills it from GetGpcNumber using FT,
            // FUNCTYPE and DT.
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // DBAND is created last but is bounded 0-100 and sits at XmlIndex 11; ModifyParameter
            // enables it only for analog types or DAT Read with numeric data types.
            param.DisplayList.Add(new TextBoxRange((double)0, (double)100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band (0-100)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

           
            // A diagnostic row is preset as a one-point DI Read row, setting both CellValue and
            // XmlInnerText so the grid and the XML hold the same value. Its record address 65535
            // is assigned here directly and lies above the 1-32767 range offered in the RECNO
            // cell.
            if (this.IsDiagPoint)
            {
                ((Parameter)this.Parameters["FT"]).CellValue = "DI";
                ((Parameter)this.Parameters["FT"]).XmlInnerText = "DI";

                ((Parameter)this.Parameters["FUNCTYPE"]).CellValue = "Read";
                ((Parameter)this.Parameters["FUNCTYPE"]).XmlInnerText = "Read";

                ((Parameter)this.Parameters["RECNO"]).CellValue = "65535";
                ((Parameter)this.Parameters["RECNO"]).XmlInnerText = "65535";

                ((Parameter)this.Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)this.Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["Description"]).CellValue = "Communication Diag Point";
                ((Parameter)this.Parameters["Description"]).XmlInnerText = "Communication Diag Point";

                ((Parameter)this.Parameters["DIAG"]).CellValue = "1";
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["GPC"]).CellValue = "1";
                ((Parameter)this.Parameters["GPC"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["DBAND"]).CellValue = "1";
                ((Parameter)this.Parameters["DBAND"]).XmlInnerText = "1";
                
            }
            else
            {
                ((Parameter)this.Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = string.Empty;
            }     

        }

        /// <summary>
        /// Saves a profile row. In modify mode the basic type that FT, FUNCTYPE and DT now give
        /// must match the stored BasicType whenever the row has mapped rows or child rows;
        /// otherwise an exception is thrown. Insert mode also links the row into its parent.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter parameterFT = (Parameter)this.Parameters["FT"];
            Parameter parameterFuncType = (Parameter)this.Parameters["FUNCTYPE"];            
            Parameter parameterDT = (Parameter)this.Parameters["DT"];

            // The guard runs before GPC and BasicType are updated, so a rejected change leaves
            // both as they were. A row with no mapped or child rows may change basic type freely.
            if (isModify == true &&
                (MappedRows.Count > 0 || ChildList.Count > 0) &&
                this.BasicType != EXCOMMasterRowDataType.GetBasicType(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText))
            {
                //Throw system exception
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);                              
            }
            // GPC is recomputed on every save, insert or modify, from the current XML values.
            Parameter parameterGPC = (Parameter)this.Parameters["GPC"];
            parameterGPC.XmlInnerText = EXCOMMasterRowDataType.GetGpcNumber(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText);

            // BasicType is recomputed here so later saves and ModifyParameter compare against the
            // latest file type, function type and data type.
            this.BasicType = EXCOMMasterRowDataType.GetBasicType(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText);

            // Only a new row is numbered, keyed and attached; on modify the row is already in the
            // parent's ChildList and adding it again would list it twice.
            if (isModify == false)
            {
                this.RowNumber = rowNo;              
          
                // The device ID is taken from the parent's key and combined with the element type
                // and protocol type to build the new row key.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

                // The name follows the row number, for example rowNo 5 gives "Row5".
                this.Name = "Row" + rowNo.ToString();
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Saves a mapped row. It works like the profile-row overload, but the modify guard checks
        /// only MappedRows and not ChildList, and insert mode also records the row it was mapped
        /// from.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter parameterFT = (Parameter)this.Parameters["FT"];
            Parameter parameterFuncType = (Parameter)this.Parameters["FUNCTYPE"];
            Parameter parameterDT = (Parameter)this.Parameters["DT"];

            // A mapped row blocks a basic-type change only when other rows are mapped from it.
            if (isModify == true &&
                MappedRows.Count > 0 &&
                this.BasicType != EXCOMMasterRowDataType.GetBasicType(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText))
            {
                //Throw system exception
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            Parameter parameterGPC = (Parameter)this.Parameters["GPC"];
            parameterGPC.XmlInnerText = EXCOMMasterRowDataType.GetGpcNumber(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText);            

            this.BasicType = EXCOMMasterRowDataType.GetBasicType(parameterFT.XmlInnerText, parameterFuncType.XmlInnerText, parameterDT.XmlInnerText);

            if (isModify == false)
            {
                this.RowNumber = rowNo;

                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);

                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

                this.Name = "Row" + rowNo.ToString();
                this.Parent = parent;
                parent.ChildList.Add(this);

                // The link is kept in both directions: this row points to its source through
                // MapFrom, and the source lists this row in MappedRows, which the source's own
                // Save guards check.
                this.MapFrom = mapFromRow;
                mapFromRow.MappedRows.Add(this);
            }
        }

        /// <summary>
        /// Applies newXmlValue to param and then adjusts dependent parameters according to the key
        /// edited. Edits to FT, FUNCTYPE and DT rebuild pick lists and enablement. Outside LOAD
        /// mode, dependent values are cleared when their cell becomes disabled. Every parameter
        /// changed as a side effect is returned through changedParamList.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // A new list is built on each call, so it holds only the side effects of this edit,
            // plus the NAME or LOGICEN parameters that the branches below add.
            changedParamList = new List<Parameter>();
            string prevValue = string.Empty;

            //get the cell value
            prevValue = param.CellValue;

            //Modify the Logic Name parameters
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                // Logic parameters are handled by modifyLogicParameters, but execution still falls
                // through to the general assignment below, which stores the new value on param
                // itself.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            Parameter paramNpoints;
            string prevNpointValue;

            // When the point count changes, the logic name is created or renumbered to match it.
            if (param.Key == "NPOINTS")
            {
                // Despite its name, paramNpoints holds the NAME parameter; the null check lets
                // rows without a NAME entry skip all naming.
                paramNpoints = (Parameter)Parameters["NAME"];
                if (paramNpoints != null)
                {
                    // The NAME cell is enabled on every NPOINTS edit, whatever the mode.
                    paramNpoints.IsCellEnabled = true;//Update the control status

                    //Naming
                    if (mode == UpdateType.INSERT)
                    {
                        //For new insertion
                        if (string.IsNullOrEmpty(paramNpoints.XmlInnerText))
                        {
                            //Create a logic Name
                            paramNpoints.CellValue = paramNpoints.XmlInnerText = generateDefLogicName(this.parentStation);                           
                        }
                    }

                    //When Load or Modify the name is kept
                    if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY))
                    {
                        //Except the default
                        if (!string.IsNullOrEmpty(paramNpoints.XmlInnerText))
                        {
                            // Empty old and new counts default to "1" so Convert.ToInt32 below
                            // receives numbers; any other non-numeric text would throw
                            // FormatException out of this method.
                            if (string.IsNullOrEmpty(param.XmlInnerText))
                                param.XmlInnerText = "1";

                            if (string.IsNullOrEmpty(newXmlValue))
                                newXmlValue = "1";

                            // The old count is captured before param is overwritten, because
                            // updateLogicName needs both counts; for example, changing 2 to 5
                            // passes 2 and 5.
                            prevNpointValue = param.XmlInnerText;

                            //Update the previous value in parameter
                            param.CellValue = param.GetDisplayValue(newXmlValue);
                            // NPOINTS is written here so the renamed logic name and the stored
                            // count agree; the general assignment below writes the same value
                            // again.
                            param.XmlInnerText = newXmlValue;

                            //Update name 
                            paramNpoints.CellValue = paramNpoints.XmlInnerText = updateLogicName(paramNpoints.XmlInnerText, Convert.ToInt32(prevNpointValue), Convert.ToInt32(newXmlValue), this.parentStation);
                        }
                    }
                    // NAME is reported as changed in every mode once it exists, even when LOAD or
                    // MODIFY left its text untouched.
                    changedParamList.Add(paramNpoints);
                }
            }

            // Every key, including logic and NPOINTS keys, is stored here before the cascades
            // below, so those cascades read the new value from paramFT.CellValue or XmlInnerText.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter paramFT;
            Parameter paramFuncType;            
            Parameter paramDataType;
            Parameter paramStartBit;
            Parameter paramPollCycle;
            Parameter paramEvent;
            Parameter paramDBand;

            // A file type change resets function type, data type and start bit, and sets which
            // poll, event and deadband cells may be edited.
            if (param.Key == "FT")
            {
                paramFT = (Parameter)this.Parameters["FT"];
                paramFuncType = (Parameter)this.Parameters["FUNCTYPE"];
                paramDataType = (Parameter)this.Parameters["DT"];
                paramStartBit = (Parameter)this.Parameters["STBIT"];
                paramPollCycle = (Parameter)this.Parameters["PCYCLE"];
                paramEvent = (Parameter)this.Parameters["EVENT"];
                paramDBand = (Parameter)this.Parameters["DBAND"];

                // DT and STBIT start disabled; only the DAT branch below enables DT and, for two
                // data types, STBIT.
                paramDataType.IsCellEnabled = paramStartBit.IsCellEnabled = false;

                // An empty file type has no data types, so the DT list is emptied.
                if (paramFT.CellValue == string.Empty)
                {
                    paramDataType.DisplayList.Clear();                  
                }
                // The function type list is rebuilt for the new file type.
                paramFuncType.DisplayList = EXCOMMasterRowDataType.GetFunctionTypeList(newXmlValue);

                // This runs before FUNCTYPE is cleared, so the DT list is built from the function
                // type still held; on LOAD that is the loaded value.
                paramDataType.DisplayList = EXCOMMasterRowDataType.GetDataTypeList(paramFuncType.CellValue);

                // Outside LOAD the old function type is emptied and must be chosen again from the
                // new list.
                if (!(mode == UpdateType.LOAD))
                {
                    paramFuncType.XmlInnerText = paramFuncType.CellValue = string.Empty;
                }

                // DT was just disabled above, so outside LOAD this always clears both DT and
                // STBIT.
                if (mode != UpdateType.LOAD && !paramDataType.IsCellEnabled)
                {
                    paramDataType.XmlInnerText = paramStartBit.XmlInnerText = string.Empty;
                    paramDataType.CellValue = paramStartBit.CellValue = string.Empty;
                }

                // File types other than AI, AO, DI, DO and DAT, such as an empty one, leave poll
                // cycle, event and deadband enablement as it was before this edit.
                if (paramFT.CellValue == "AI" || paramFT.CellValue == "AO")
                {
                    paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = paramDBand.IsCellEnabled = true;
                } 
                else if (paramFT.CellValue == "DI" || paramFT.CellValue == "DO")
                {
                    paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = true;
                    paramDBand.IsCellEnabled = false;
                }              
                else if (paramFT.CellValue == "DAT")
                {
                    // DAT is the only file type whose data type can be edited; STBIT is enabled
                    // only for the two DAT-to conversion types.
                    paramDataType.IsCellEnabled = true;
                    if (paramDataType.CellValue == "DAT to SI" || paramDataType.CellValue == "DAT to SC")
                    {
                        paramStartBit.IsCellEnabled = true;
                    }
                    else
                    {
                        paramStartBit.IsCellEnabled = false;
                    }

                    // Outside LOAD, FUNCTYPE and DT were emptied above, so neither Read nor Write
                    // matches and the start bit stays disabled; these checks take effect mainly
                    // while loading.
                    if (paramFuncType.CellValue == "Read")
                    {
                        // DAT Read enables poll cycle and event, and enables deadband only for the
                        // 16-bit integer, 32-bit integer and 32-bit real data types.
                        paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = true;
                        paramDBand.IsCellEnabled = false;

                        //Enable Deadband only if Type any of these
                        if (paramDataType.CellValue == "16 Bit Integer" || paramDataType.CellValue == "32 Bit Integer" ||
                            paramDataType.CellValue == "32 Bit Real")
                        {
                            paramDBand.IsCellEnabled = true;
                        }
                        else
                        {
                            paramDBand.IsCellEnabled = false;
                        }
                    }
                    else if (paramFuncType.CellValue == "Write")
                    {
                        // DAT Write disables poll cycle, event and deadband.
                        paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = false;
                        paramDBand.IsCellEnabled = false;
                    }
                }

                // For profile rows the basic type is derived from the new FT and the current
                // FUNCTYPE and DT XML values to decide whether logic can be enabled.
                if (this.IsProfileRow == true)
                {
                    BasicTypes basicType = EXCOMMasterRowDataType.GetBasicType(newXmlValue, paramFuncType.XmlInnerText, paramDataType.XmlInnerText);
                    Parameter paramLogicEN = (Parameter)this.Parameters["LOGICEN"];
                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            // Digital and analog input or output types allow logic;
                            // getLogicParameterValues returns the logic parameters it filled, and
                            // they are passed on to the caller.
                            paramLogicEN.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                            break;
                        default:
                            // Any other basic type forces LOGICEN to Disable ("0") and sends "0"
                            // through modifyLogicParameters so the dependent logic parameters are
                            // updated too.
                            paramLogicEN.IsCellEnabled = false;
                            paramLogicEN.CellValue = "Disable";
                            paramLogicEN.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(paramLogicEN, "0", this, mode));
                            break;
                    }
                    // LOGICEN is reported in both cases because its enabled state may have
                    // changed.
                    changedParamList.Add(paramLogicEN);
                }

                // Every parameter that the FT cascade may have touched is returned, so the grid
                // redraws their lists, values and enabled state.
                changedParamList.Add(paramFuncType);
                changedParamList.Add(paramDataType);
                changedParamList.Add(paramStartBit);
                changedParamList.Add(paramPollCycle);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDBand);
                
            }

            // A function type change rebuilds the DAT data type list and sets poll, event and
            // deadband enablement from the file type already stored.
            if (param.Key == "FUNCTYPE")
            {
                paramFT = (Parameter)this.Parameters["FT"];               
                paramDataType = (Parameter)this.Parameters["DT"];
                paramStartBit = (Parameter)this.Parameters["STBIT"];
                paramPollCycle = (Parameter)this.Parameters["PCYCLE"];
                paramEvent = (Parameter)this.Parameters["EVENT"];
                paramDBand = (Parameter)this.Parameters["DBAND"];

                // All four cells start disabled, and the branches below enable only those allowed
                // for the current file type.
                paramDataType.IsCellEnabled = paramDBand.IsCellEnabled = paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = false;//setting it default to false in case of it is not DAT type                  

                // This branch tests the FT XML value rather than the cell text.
                if (paramFT.XmlInnerText == "DAT")
                {
                    // DT is cleared unconditionally, even during LOAD, so when loading, a DT value
                    // must be applied after FUNCTYPE or it is lost.
                    paramDataType.DisplayList = EXCOMMasterRowDataType.GetDataTypeList(newXmlValue);

                    paramDataType.XmlInnerText = paramDataType.CellValue = string.Empty;                    
                    paramDataType.IsCellEnabled = true;

                    // DAT Read enables poll cycle and event; deadband stays disabled here and is
                    // enabled only by a later DT edit.
                    if (newXmlValue == "Read")
                    {
                        //Only DAT file type with Read function type has Polling cycle and event properties
                        paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = true;                        
                    }
                }
                else if (paramFT.XmlInnerText == "AI" || paramFT.XmlInnerText == "AO")
                {
                    // Analog file types enable all three cells whatever the function type.
                    paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = paramDBand.IsCellEnabled = true;                   
                }
                else if (paramFT.XmlInnerText == "DI" || paramFT.XmlInnerText == "DO")
                {
                    // Digital file types enable poll cycle and event but leave deadband disabled.
                    paramPollCycle.IsCellEnabled = paramEvent.IsCellEnabled = true;
                }                

                // Outside LOAD, every dependent value whose cell is now disabled is emptied, so
                // hidden values are not kept.
                if (mode != UpdateType.LOAD && !paramDataType.IsCellEnabled)
                {
                    paramDataType.XmlInnerText = paramDataType.CellValue = string.Empty;
                }
                if (mode != UpdateType.LOAD && !paramDBand.IsCellEnabled)
                {
                    paramDBand.XmlInnerText = paramDBand.CellValue = string.Empty;
                }
                // Event is cleared with the poll cycle because the branches above always enable or
                // disable the two together.
                if (mode != UpdateType.LOAD && !paramPollCycle.IsCellEnabled)
                {
                    paramPollCycle.XmlInnerText = paramPollCycle.CellValue = string.Empty;
                    paramEvent.XmlInnerText = paramEvent.CellValue = string.Empty;
                }

                // Logic enablement is re-evaluated only for profile rows that already have a file
                // type.
                if (this. IsProfileRow == true)
                {
                    // Not an error [Not paramFT.CellValue]
                    if (!string.IsNullOrEmpty(paramFT.XmlInnerText))
                    {
                        // For a DAT row the DT value was just emptied above, so the basic type
                        // here is computed with an empty data type.
                        BasicTypes basicType = EXCOMMasterRowDataType.GetBasicType(paramFT.XmlInnerText, newXmlValue, paramDataType.XmlInnerText);
                        Parameter paramLogicEN = (Parameter)this.Parameters["LOGICEN"];
                        switch (basicType)
                        {
                            case BasicTypes.DIGITAL_OUTPUT:
                            case BasicTypes.DIGITAL_INPUT:
                            case BasicTypes.ANALOG_OUTPUT:
                            case BasicTypes.ANALOG_INPUT:
                                paramLogicEN.IsCellEnabled = true;                                
                                changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                                break;
                            default:
                                paramLogicEN.IsCellEnabled = false;
                                paramLogicEN.CellValue = "Disable";
                                paramLogicEN.XmlInnerText = "0";
                                changedParamList.AddRange(modifyLogicParameters(paramLogicEN, "0", this, mode));
                                break;
                        }
                        changedParamList.Add(paramLogicEN);
                    }
                }

                // FT is not returned because this branch does not change it.
                changedParamList.Add(paramDataType);
                changedParamList.Add(paramStartBit);
                changedParamList.Add(paramPollCycle);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramDBand);
            }

            // A data type change enables the start bit for the DAT-to conversions and deadband for
            // numeric Read types, then re-evaluates logic enablement.
            if (param.Key == "DT")
            {

                paramFuncType = (Parameter)this.Parameters["FUNCTYPE"];
                paramStartBit = (Parameter)this.Parameters["STBIT"];
                paramDBand = (Parameter)this.Parameters["DBAND"];                
                paramFT = (Parameter)this.Parameters["FT"];

                // Both cells start disabled, so changing to a type that needs neither leaves both
                // off.
                paramStartBit.IsCellEnabled = paramDBand.IsCellEnabled = false;

                // Only "DAT to SC" and "DAT to SI" enable the start bit.
                if ((newXmlValue == "DAT to SC") || (newXmlValue == "DAT to SI"))
                {
                    paramStartBit.IsCellEnabled = true;
                }
                // Deadband needs both a numeric type and Read; for example "32 Bit Real" with
                // Write leaves it disabled, and outside LOAD its value is cleared below.
                if ((newXmlValue == "16 Bit Integer" || newXmlValue == "32 Bit Integer" || newXmlValue == "32 Bit Real" ) && paramFuncType.XmlInnerText == "Read")
                {
                    paramDBand.IsCellEnabled = true;
                }

                // Outside LOAD, deadband and start bit values whose cells are now disabled are
                // emptied.
                if (mode != UpdateType.LOAD && !paramDBand.IsCellEnabled)
                {
                    paramDBand.XmlInnerText = paramDBand.CellValue = string.Empty;                    
                }
                if (mode != UpdateType.LOAD && !paramStartBit.IsCellEnabled)
                {
                    paramStartBit.XmlInnerText = paramStartBit.CellValue = string.Empty;
                }

                // Unlike the FUNCTYPE branch, this runs even when FT is empty, using FT and
                // FUNCTYPE XML values with the new data type.
                if (this.IsProfileRow == true)
                {
                    BasicTypes basicType = EXCOMMasterRowDataType.GetBasicType(paramFT.XmlInnerText, paramFuncType.XmlInnerText, newXmlValue);
                    Parameter paramLogicEN = (Parameter)this.Parameters["LOGICEN"];
                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            paramLogicEN.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                            break;
                        default:
                            paramLogicEN.IsCellEnabled = false;
                            paramLogicEN.CellValue = "Disable";
                            paramLogicEN.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(paramLogicEN, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(paramLogicEN);
                }

                // Only the start bit, deadband and any LOGICEN results are returned, because this
                // branch changes nothing else.
                changedParamList.Add(paramStartBit);
                changedParamList.Add(paramDBand);
            }

            // Every path that completes returns true; a FormatException from the NPOINTS
            // conversion propagates to the caller instead.
            return true;
        }
    }
}
