/*
 * Models a Modbus TCP slave node under a parent device. It builds the node's ten configuration
 * parameters, keeps the event fields in step with the Event setting, and checks the address ranges
 * of the rows held in its ChildList. The constructor derives the node key from the parent's device
 * ID and registers the node with the parent. It then fills the row/column index table before
 * creating the parameters, which read that table and the parent's ACCTMULCONNS parameter.
 * IsRowOverlapped and getUsedAddress size a row the same way: its start address plus NPOINTS times
 * a width factor set by object type and data format. Both compare coil spaces and register spaces
 * separately. CanMap and GetDestinationProtocolTypes tell the mapping layer which source rows fit
 * this node and which addresses are already used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class ModbusTCPSlaveStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its RowColIndex. InitializeParameters looks up every key here
        /// with the indexer, so a key missing from this table throws KeyNotFoundException there.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// The parent must already carry an ACCTMULCONNS parameter, because InitializeParameters
        /// reads it to decide whether Event is editable.
        /// </summary>
        public ModbusTCPSlaveStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("Modbus_TCP_Slave");
            ProtocolName = ProtocolList.getProtocolName("Modbus_TCP_Slave");

            String machineKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The node key combines this element and protocol type with the device ID taken from
            // the parent's key, so nodes on the same device share that device part.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, machineKey);
            StationNo = stationNo;
            Name = "Node_" + StationNo;
            displayName = Name;
            Parent = parent;
            // The node joins the parent's ChildList before its parameters exist, so code walking
            // that list during construction would see a node with no parameters yet.
            Parent.ChildList.Add(this);

            // The order matters: InitializeParameters reads rowColIndexTable, which is null until
            // this call creates it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Editable fields get consecutive indexes in insertion order, from NADDRESS = 0
            // through EQS = 6. Dictionary.Add throws on a repeated key.
            rowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;
            rowColIndexTable.Add("NADDRESS", rowColIndex++);
            rowColIndexTable.Add("CTMOUT", rowColIndex++);
            rowColIndexTable.Add("TSYNC", rowColIndex++);
            rowColIndexTable.Add("EVENT", rowColIndex++);
            rowColIndexTable.Add("EBA", rowColIndex++);
            rowColIndexTable.Add("EMBA", rowColIndex++);
            rowColIndexTable.Add("EQS", rowColIndex++);
            // Node number, node state and idle timeout are all given -1 instead of a position in
            // the 0–6 sequence.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("IDLEOUT", -1);
        }

        /// <summary>
        /// Creates ten parameters with XmlIndex 0–9 and node names P1–P10 in the same order.
        /// CellValue holds the shown text and XmlInnerText the stored value. For example, TSYNC
        /// shows "False" but stores "0".
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is stored from StationNo and is never shown for editing, since the
            // cell is disabled and left empty.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The node address is limited to 1–254 through the TextBoxRange kept in DisplayList.
            param.DisplayList.Add(new TextBoxRange(1, 254));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Node Address (1 - 254)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NADDRESS");
            param.RowColIndex = rowColIndexTable["NADDRESS"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "NADDRESS";
            Parameters.Add("NADDRESS", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The command timeout allows 0 up to 4294967 seconds. It starts at 1.
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Command Timeout (0 - 4294967 sec)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CTMOUT");
            param.RowColIndex = rowColIndexTable["CTMOUT"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CTMOUT";
            Parameters.Add("CTMOUT", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs shown text with a stored value, so "False" is saved as "0"
            // and "True" as "1".
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Time Synchronization";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TSYNC");
            param.RowColIndex = rowColIndexTable["TSYNC"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "TSYNC";
            Parameters.Add("TSYNC", param);


            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            // Event can be edited only while the parent's ACCTMULCONNS stored value is exactly
            // "0". Any other value, including an empty one, leaves the cell disabled.
            param.IsCellEnabled = ((Parameter)(Parent.Parameters["ACCTMULCONNS"])).XmlInnerText == "0";
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVENT");
            param.RowColIndex = rowColIndexTable["EVENT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "EVENT";
            Parameters.Add("EVENT", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            // EBA, EMBA and EQS start disabled, matching Event's initial stored "0".
            // ModifyParameter turns them on only when Event becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Buffer Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EBA");
            param.RowColIndex = rowColIndexTable["EBA"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "EBA";
            Parameters.Add("EBA", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Monitoring Bit Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EMBA");
            param.RowColIndex = rowColIndexTable["EMBA"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "EMBA";
            Parameters.Add("EMBA", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Queue Size (1 - 65535)";
            // EQS starts with both shown and stored values empty. ModifyParameter fills it with
            // "1" when Event is switched on outside a load.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "EQS");
            param.RowColIndex = rowColIndexTable["EQS"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "EQS";
            Parameters.Add("EQS", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "IDLEOUT");
            // IDLEOUT has no header text and a disabled cell, yet it is still written as P10 with
            // stored value "0".
            param.RowColIndex = rowColIndexTable["IDLEOUT"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "IDLEOUT";
            Parameters.Add("IDLEOUT", param);
        }

        /// <summary>
        /// Every key gets its new stored value and the matching display text. Only EVENT has side
        /// effects, which are reported through changedParamList. The method returns true on every
        /// path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            
            // The shown text is derived from the stored value through the parameter's own display
            // list. For example, a TSYNC value of "1" yields "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            switch (param.Key)
            {
                // Event
                case "EVENT":
                    {
                        Parameter param_EBA = (Parameter)Parameters["EBA"];
                        Parameter param_EMBA = (Parameter)Parameters["EMBA"];
                        Parameter param_EQS = (Parameter)Parameters["EQS"];
                        // One chained assignment enables or disables all three event fields
                        // together. It tests only for "1", so any other value disables them.
                        param_EQS.IsCellEnabled = param_EMBA.IsCellEnabled = param_EBA.IsCellEnabled = newXmlValue == "1";
                        // During LOAD the EQS value read from storage is kept. On a user change,
                        // EQS is reset to "1" when enabled or cleared when disabled. EBA and EMBA
                        // keep their values in both cases.
                        if (mode != UpdateType.LOAD)
                        {
                            if (param_EQS.IsCellEnabled)
                                param_EQS.CellValue = param_EQS.XmlInnerText = "1";
                            else
                                param_EQS.CellValue = param_EQS.XmlInnerText = string.Empty;
                        }
                        
                        // All three dependent fields are reported even when their enabled state
                        // did not change, so the caller can refresh their cells.
                        changedParamList.Add(param_EBA);
                        changedParamList.Add(param_EMBA);
                        changedParamList.Add(param_EQS);
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Compares the candidate row's address span with every other Row in ChildList. A conflict
        /// is reported only by throwing an exception, and the method returns false whenever it
        /// returns normally.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // FACTOR turns a register address into 16 bit slots, so register rows are compared bit
            // by bit.
            int FACTOR = 16;
            Parameter param_Start = (Parameter)row.Parameters["Start"];
            // The allowed address range comes from the first DisplayList entry of the row's Start
            // parameter. The cast assumes that entry is a TextBoxRange.
            TextBoxRange range = (TextBoxRange)param_Start.DisplayList[0];
            long start = Convert.ToInt64(param_Start.XmlInnerText);
            long end = start + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)) - 1;
            long st = -1;
            long en = -1;


            int factor = GetMultiplyFactor(((Parameter)row.Parameters["OT"]).XmlInnerText, ((Parameter)row.Parameters["FORMAT"]).XmlInnerText);
            // The span is start + NPOINTS × width − 1, with the width from GetMultiplyFactor. For
            // example, Start 100, NPOINTS 3 and format Float give end = 100 + 3×2 − 1 = 105.
            end = start + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;

            // The bounds check uses the unscaled span. For example, with a maximum of 65535, Start
            // 65530 with four Float points ends at 65537 and throws.
            if (end > range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + start + " - " + end + " " + Resource.exceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
            }
            // Only sibling Rows are compared. Other child types and the row itself are skipped.
            foreach (GenericObject s in ChildList)
            {
                if (!(s is Row) || s == row)
                    continue;

                // Single and Double Indications share one bit space, so either kind can collide
                // with the other.
                if ((((Parameter)s.Parameters["OT"]).XmlInnerText == "Single Indications" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")) ||
                    (((Parameter)s.Parameters["OT"]).XmlInnerText == "Double Indications" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")))
                {
                    // The row's width is recomputed from its object type alone: 1 for single and 2
                    // for double.
                    if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications")
                    {
                        factor = 1;
                    }
                    else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")
                    {
                        factor = 2;
                    }
                    start = Convert.ToInt64(param_Start.XmlInnerText);
                    end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * factor - 1;

                    // Indication rows are compared only when both use the same read function. Coil
                    // status and discrete inputs are separate address spaces.
                    if ((((Parameter)s.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status") ||
                        (((Parameter)s.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs"))
                    {
                        if (((Parameter)s.Parameters["OT"]).XmlInnerText == "Single Indications")
                        {
                            factor = 1;
                        }
                        else if (((Parameter)s.Parameters["OT"]).XmlInnerText == "Double Indications")
                        {
                            factor = 2;
                        }
                        st = Convert.ToInt64(((Parameter)s.Parameters["Start"]).XmlInnerText);
                        en = st + (Convert.ToInt64(((Parameter)s.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                    }
                }

                // Single and Double Commands share one space in the same way indications do.
                if ((((Parameter)s.Parameters["OT"]).XmlInnerText == "Single Commands" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands")) ||
                    (((Parameter)s.Parameters["OT"]).XmlInnerText == "Double Commands" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands")))
                {
                    if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands")
                    {
                        factor = 1;
                    }
                    else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands")
                    {
                        factor = 2;
                    }
                    start = Convert.ToInt64(param_Start.XmlInnerText);
                    end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * factor - 1;

                    // Force Single Coil and Force Multiple Coils count as the same coil space, so
                    // a row using either function can collide with a row using the other.
                    if ((((Parameter)s.Parameters["FT"]).XmlInnerText == "Force Single Coil" && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")) ||
                        (((Parameter)s.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))
                    {
                        if (((Parameter)s.Parameters["OT"]).XmlInnerText == "Single Commands")
                        {
                            factor = 1;
                        }
                        else if (((Parameter)s.Parameters["OT"]).XmlInnerText == "Double Commands")
                        {
                            factor = 2;
                        }
                        st = Convert.ToInt64(((Parameter)s.Parameters["Start"]).XmlInnerText);
                        en = st + (Convert.ToInt64(((Parameter)s.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                    }
                }




                // Register rows are compared only when both use exactly the same register
                // function. Here the row and the sibling are each resized in 16 bit slots by their
                // own format.
                if ((((Parameter)s.Parameters["FT"]).XmlInnerText == "Read Holding Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)s.Parameters["FT"]).XmlInnerText == "Read Input Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                    (((Parameter)s.Parameters["FT"]).XmlInnerText == "Force Single Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                    (((Parameter)s.Parameters["FT"]).XmlInnerText == "Force Multiple Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Register"))
                {

                    // Double takes four registers per point, the 32 bit formats take two, and
                    // every other format takes one.
                    if (((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Double")
                    {
                        factor = 4;

                        start = Convert.ToInt64(param_Start.XmlInnerText);
                        // Start addresses count from 1, so register N starts at bit (N − 1) × 16.
                        // For example, Start 1 with two Float points gives bits 0 to 0 + 2×2×16 −
                        // 1 = 63.
                        start = (start - 1) * FACTOR;
                        end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;
                    }
                    else if (((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Float" ||
                        ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Float 2-Registers(lsw-msw)" ||
                        ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(msw-lsw)" ||
                        ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(lsw-msw)" ||
                        ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(msw-lsw)" ||
                        ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(lsw-msw)")
                    {
                        factor = 2;
                        start = Convert.ToInt64(param_Start.XmlInnerText);
                        start = (start - 1) * FACTOR;
                        end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;
                    }
                    else
                    {
                        factor = 1;
                        start = Convert.ToInt64(param_Start.XmlInnerText);
                        start = (start - 1) * FACTOR;
                        end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;

                    }

                    // The sibling span uses the same rule. For example, Start 3 with one 16 bit
                    // point covers bits 32–47, which lies inside 0–63 from the example above, so
                    // the two rows collide.
                    if (((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "Double")
                    {
                        factor = 4;

                        st = Convert.ToInt64(((Parameter)s.Parameters["Start"]).XmlInnerText);
                        st = (st - 1) * FACTOR;
                        en = st + Convert.ToInt64(((Parameter)s.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;
                    }
                    else if (((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "Float" ||
                        ((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "Float 2-Registers(lsw-msw)" ||
                        ((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(msw-lsw)" ||
                         ((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(lsw-msw)" ||
                        ((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(msw-lsw)" ||
                        ((Parameter)s.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(lsw-msw)")
                    {
                        factor = 2;

                        st = Convert.ToInt64(((Parameter)s.Parameters["Start"]).XmlInnerText);
                        st = (st - 1) * FACTOR;
                        en = st + Convert.ToInt64(((Parameter)s.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;
                    }
                    else
                    {
                        factor = 1;
                        st = Convert.ToInt64(((Parameter)s.Parameters["Start"]).XmlInnerText);
                        st = (st - 1) * FACTOR;
                        en = st + Convert.ToInt64(((Parameter)s.Parameters["NPOINTS"]).XmlInnerText) * factor * FACTOR - 1;

                    }

                }


                // Inclusive interval intersection: the spans overlap when either end of one span
                // falls inside the other. Touching ends, such as 10–15 and 15–20, count as
                // overlapping.
                if ((start >= st && start <= en)
                    || (end >= st && end <= en)
                    || (st >= start && st <= end)
                    || (en >= start && en <= end))
                {
                    overlapWith = (Row)s;

                    // The message depends on which side is a profile row. It names the mapping or
                    // the conflicting profile so the user can find the clash.
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + displayName + " " + "Mapping.");
                    else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + s.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                    else
                        throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                }
            }

            return false;
        }

        /// <summary>
        /// Widths are tested in order: single object types give 1 before format is checked. So
        /// Single Indications with format Double still gives 1. Double types or any 32 bit format
        /// give 2, Double alone gives 4, and anything else gives 1.
        /// </summary>
        private int GetMultiplyFactor(string oTType, string format)
        {
            int multiplyFactor = 1;
            if (oTType == "Single Indications" || oTType == "Single Commands")
            {
                multiplyFactor = 1;
            }
            else if (oTType == "Double Indications" || oTType == "Double Commands" || format == "Float" ||
                    format == "Float 2-Registers(lsw-msw)" || format == "Signed 32 bit(lsw-msw)" || format == "Signed 32 bit(msw-lsw)" ||
                    format == "UnSigned 32 bit(lsw-msw)" || format == "UnSigned 32 bit(msw-lsw)")
            {
                multiplyFactor = 2;
            }
            else if (format == "Double")
            {
                multiplyFactor = 4;
            }
            return multiplyFactor;
        }

        /// <summary>
        /// Returns true only when the matching row data type list for the source row is non empty.
        /// Source rows under any parent other than a master station, a slave station or an "SNTP
        /// Peer" client are refused.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int size = 0;
            EasyConnect.GlobalData.BasicTypes basicType = mapFromRowObj.BasicType;
            // A row from a master station is matched by its own basic type in this slave's list.
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
                size = ModbusTCPSlaveRowDataType.GetRowDataTypeList(basicType).Count;
            // A row from another slave station is mapped in reverse direction: its outputs are
            // looked up as inputs. Slave input rows leave size at 0, so they are refused.
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (basicType == EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT)
                    size = ModbusTCPSlaveRowDataType.GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT).Count;
                else if (basicType == EasyConnect.GlobalData.BasicTypes.ANALOG_OUTPUT)
                    size = ModbusTCPMasterRowDataType.GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT).Count;
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client && mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                // SNTP Peer client rows are checked against the Modbus TCP master type list, not
                // the slave list.
                size = ModbusTCPMasterRowDataType.GetRowDataTypeList(basicType).Count;
            }
            return size > 0;
        }

        /// <summary>
        /// Auto mapping shows a single destination column for the start address.
        /// </summary>
        public override ArrayList GetDestinationAddressHeader()
        {
            return new ArrayList() { "Start Address" };
        }

        /// <summary>
        /// Builds the auto map choices for a basic type: the allowed row types, a default choice,
        /// an address range of 0–65535 and the addresses already used.
        /// </summary>
        public override EasyConnect.GlobalData.AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            AutoMapDestItem destTypes = new AutoMapDestItem();
            destTypes.DestnTypes = ModbusTCPSlaveRowDataType.GetAutoMapRowDataTypeList(basicType);

            // For ANALOG_INPUT the default index is 5, so the auto map list for that type needs at
            // least six entries for the lookup below to succeed.
            destTypes.DefTypeIndex = getDefaultTypeIndex(basicType);
            destTypes.Range = new TextBoxRange(0, 65535);
            // When no destination types exist, UsedAddress is left unset.
            if (destTypes.DestnTypes.Count > 0)
            {
                // An empty protocolType means the caller picked no type, so used addresses are
                // collected for the default type's shown text instead.
                if (protocolType.Equals(string.Empty))
                    destTypes.UsedAddress = getUsedAddress(((ComboBoxRange)destTypes.DestnTypes[destTypes.DefTypeIndex]).displayText);
                else
                    destTypes.UsedAddress = getUsedAddress(protocolType);
            }

            return destTypes;
        }

        /// <summary>
        /// Every basic type defaults to the first entry except ANALOG_INPUT, which defaults to
        /// index 5. Types not listed in the switch also get 0.
        /// </summary>
        private int getDefaultTypeIndex(EasyConnect.GlobalData.BasicTypes type)
        {
            int defaultRetIndex = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                    defaultRetIndex = 0;
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    defaultRetIndex = 0;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    defaultRetIndex = 5;
                    break;
                case EasyConnect.GlobalData.BasicTypes.ANALOG_OUTPUT:
                    defaultRetIndex = 0;
                    break;
            }

            return defaultRetIndex;
        }

        /// <summary>
        /// Collects the spans of mapped and profile rows that share an address space with the given
        /// auto map type. Each span goes into a SortedList as start → end, ordered by start.
        /// </summary>
        private SortedList getUsedAddress(string type)
        {
            SortedList addressList = new SortedList();

            long start = -1, end = -1;
            int factor = 1;

            // Element 0 of the returned list is compared with object type names and element 1 with
            // function names.
            ArrayList typesList = ModbusTCPSlaveRowDataType.GetAutoMapTypesList(type);

            string typeOfRow = Convert.ToString(typesList[0]);
            string firstColValue = Convert.ToString(typesList[1]);

            foreach (GenericObject child in ChildList)
            {
                // Only mapped and profile rows take up addresses. Other children are ignored.
                if (child.ElementType == ElementType.MappedRow || child.ElementType == ElementType.ProfileRow)
                {
                    // Single object type rows are one point wide and match a requested single or
                    // double type of the same kind, either indications or commands.
                    if ((((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Indications" && (typeOfRow == "Single Indications" || typeOfRow == "Double Indications")) || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Commands" && (typeOfRow == "Single Commands" || typeOfRow == "Double Commands")))
                    {
                        // A Force Single Coil or Force Multiple Coils request matches rows of
                        // either coil-forcing function, since both write the same coils.
                        if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Coil Status" && firstColValue == "Read Coil Status") ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && firstColValue == "Read Discrete Inputs") ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Coil" && (firstColValue == "Force Single Coil" || firstColValue == "Force Multiple Coils")) ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && (firstColValue == "Force Multiple Coils" || firstColValue == "Force Single Coil")))
                        {
                            factor = 1;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                            // SortedList.Add throws ArgumentException if two matching rows have
                            // the same start address.
                            addressList.Add(start, end);
                        }
                    }

                    // Double object type rows take two addresses per point. For example, Double
                    // Commands at Start 10 with three points add the entry 10 → 15.
                    if ((((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Indications" && (typeOfRow == "Double Indications" || typeOfRow == "Single Indications"))
                       || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Commands" && (typeOfRow == "Double Commands" || typeOfRow == "Single Commands")))
                    {
                        if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Coil Status" && firstColValue == "Read Coil Status") ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && firstColValue == "Read Discrete Inputs") ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Coil" && (firstColValue == "Force Single Coil" || firstColValue == "Force Multiple Coils")) ||
                            (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && (firstColValue == "Force Multiple Coils" || firstColValue == "Force Single Coil")))
                        {
                            factor = 2;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                            addressList.Add(start, end);
                        }
                    }




                    // Register rows match only the exact same function. Their spans here are in
                    // register units, without the 16 bit scaling used by IsRowOverlapped.
                    if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Holding Register" && firstColValue == "Read Holding Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Input Register" && firstColValue == "Read Input Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Register" && firstColValue == "Force Single Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Register" && firstColValue == "Force Multiple Register"))
                    {

                        // Double is tested on the stored value, while the 32 bit formats below are
                        // tested on the shown text in CellValue.
                        if (((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Double")
                        {
                            factor = 4;

                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                        }
                        else if (((Parameter)child.Parameters["FORMAT"]).CellValue == "Float" ||
                            ((Parameter)child.Parameters["FORMAT"]).CellValue == "Float (lsw-msw)" ||
                            ((Parameter)child.Parameters["FORMAT"]).CellValue == "Signed 32 bit(msw-lsw)" ||
                            ((Parameter)child.Parameters["FORMAT"]).CellValue == "Signed 32 bit(lsw-msw)" ||
                            ((Parameter)child.Parameters["FORMAT"]).CellValue == "Unsigned 32 bit(msw-lsw)" ||
                            ((Parameter)child.Parameters["FORMAT"]).CellValue == "Unsigned 32 bit(lsw-msw)")
                        {
                            factor = 2;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;
                        }
                        else
                        {
                            factor = 1;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText)) * factor - 1;

                        }

                        // One entry is added per matching register row, once its width is known.
                        addressList.Add(start, end);
                    }
                }
            }

            // The list is empty when no row shares the requested address space.
            return addressList;
        }
    }

}
