/*
 * Builds the advanced-configuration child of a DNP TCP slave device: six flash-write and
 * event-buffer settings, each a grid Parameter with its own XML node. The constructor attaches the
 * object to its parent. It must fill the row table before InitializeParameters runs, because every
 * parameter looks up its row there. Every setting starts disabled. ModifyParameter switches the
 * three flash-timing cells on or off from the bits of the Flash Write Type value and returns those
 * three in changedParamList.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP.DNPTCPSlave
{
    class DNPTCPSlaveAdvancedConfiguration : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row, 0 to 5 in the order added. InitRowColIndexTable
        /// fills it once, and it is read only while InitializeParameters builds the parameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        public DNPTCPSlaveAdvancedConfiguration(GenericObject parent)
        {
            ElementType = ElementType.EVENTCONFIGRTN;
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Slave");

            // The element key is derived from the device ID in the parent's key, combined with
            // this element type and protocol.
            string referenceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, referenceKey);
            Name ="Advanced_Configuration";
            Parent = parent; 
            // Each construction adds another child to the parent's list; no later save step is
            // needed to attach it.
            parent.ChildList.Add(this);
            // Order matters: InitializeParameters indexes rowColIndexTable, which stays null until
            // InitRowColIndexTable has run.
            InitRowColIndexTable();
            InitializeParameters();
            

        }

        private void InitRowColIndexTable()
        {
            // Dictionary.Add throws on a repeated key, so each key may appear only once. cnt gives
            // FLASWRITE row 0 through OBPRD row 5.
            rowColIndexTable = new Dictionary<string, int>();
            int cnt = 0;
            rowColIndexTable.Add("FLASWRITE", cnt++);
            rowColIndexTable.Add("FLASHINT", cnt++);
            rowColIndexTable.Add("FLASHPERIOD", cnt++);
            rowColIndexTable.Add("MAXEVENTS", cnt++);
            rowColIndexTable.Add("REMVCONFIRM", cnt++);
            rowColIndexTable.Add("OBPRD", cnt++);
           
        }

        public override void InitializeParameters()
        {
            Parameter parameter;
            // XmlIndex counts up from 53 and node names from P54, one step per parameter, so the
            // six settings get XmlIndex 53–58 and nodes P54–P59. Inserting or moving a block
            // shifts every later index and node name.
            int rowColIndex = 53;
            int xmlIndex = 54;
            parameter = new Parameter();
            parameter.CellValue ="Periodic";
            // Two options with XML values 1 and 2, which ModifyParameter reads as separate bits.
            parameter.DisplayControl = GridViewControlType.BINARYCHKDCMB ;
            parameter.DisplayList.Add(new ComboBoxRange("On Battery", "2"));
            parameter.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Flash Write Type";
            // The XML text comes from GetXmlValue applied to the starting display text rather than
            // from a literal, so it follows whatever value the Periodic entry carries.
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue); ;
            parameter.XmlAttributes.Add("Type", "FLASWRITE");
            parameter.RowColIndex = rowColIndexTable["FLASWRITE"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "FLASWRITE";
            Parameters.Add("FLASWRITE", parameter);

            parameter = new Parameter();
            parameter.CellValue = "Days";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Minutes", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("Hours", "2"));
            parameter.DisplayList.Add(new ComboBoxRange("Days", "3"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Flash write Periodicity";
            // The literal 3 is the XML value of the Days entry, which matches the CellValue above.
            parameter.XmlInnerText = "3";
            parameter.XmlAttributes.Add("Type", "FLASHINT");
            parameter.RowColIndex = rowColIndexTable["FLASHINT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "FLASHINT";
            Parameters.Add("FLASHINT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Flash write Period";
            parameter.XmlInnerText =parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "FLASHPERIOD");
            parameter.RowColIndex =rowColIndexTable["FLASHPERIOD"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "FLASHPERIOD";
            Parameters.Add("FLASHPERIOD", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0,20000));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText =
             "Maximum number of events to be kept";
            parameter.XmlInnerText = "1000";
            parameter.XmlAttributes.Add("Type", "MAXEVENTS");
            parameter.RowColIndex = rowColIndexTable["MAXEVENTS"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "MAXEVENTS";
            Parameters.Add("MAXEVENTS", parameter);

            parameter = new Parameter();
            parameter.CellValue = "No";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("No", "0"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Remove confirmed events";
            // 0 is the XML value of the No entry, in line with the CellValue.
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "REMVCONFIRM");
            parameter.RowColIndex = rowColIndexTable["REMVCONFIRM"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "REMVCONFIRM";
            Parameters.Add("REMVCONFIRM", parameter);

            parameter = new Parameter();
            // Key is set first in this block because the attribute, row lookup and dictionary
            // entry below all read parameter.Key.
            parameter.Key = "OBPRD";
            parameter.CellValue = "30";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = rowColIndexTable[parameter.Key];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            Parameters.Add(parameter.Key, parameter);
           
            

        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Returned empty for every key except FLASWRITE.
            changedParamList = new List<Parameter>();
            if (param.Key == "FLASWRITE")
            {
                Parameter flashWriteIntParam = (Parameter)Parameters["FLASHINT"];
                Parameter flashWriteIntPeriodParam = (Parameter)Parameters["FLASHPERIOD"];
                Parameter obattflashwriteprd = (Parameter)Parameters["OBPRD"];
                // All three dependents are disabled first, so a value that lacks a bit leaves
                // those cells off instead of keeping an earlier enable.
                obattflashwriteprd.IsCellEnabled = flashWriteIntPeriodParam.IsCellEnabled = flashWriteIntParam.IsCellEnabled = false;
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    // Null or empty input is treated as 0, which leaves all three dependents
                    // disabled.
                    newXmlValue = "0";
                }

                // Bit 0 enables the periodic pair and bit 1 enables the on-battery period. For
                // example, 1 enables FLASHINT and FLASHPERIOD, 2 enables only OBPRD, and 3 enables
                // all three. Non-numeric text makes Convert throw before the edited parameter's
                // own values are written.
                if ((Convert.ToInt16(newXmlValue) & 1) == 1)
                {
                    flashWriteIntParam.IsCellEnabled = flashWriteIntPeriodParam.IsCellEnabled = true;
                }
                if ((Convert.ToInt32(newXmlValue) & 2) == 2)
                {
                    obattflashwriteprd.IsCellEnabled = true;
                }
                // All three are reported whatever their resulting state, so for this key the list
                // always holds three entries.
                changedParamList.Add(flashWriteIntPeriodParam);
                changedParamList.Add(flashWriteIntParam);
                changedParamList.Add(obattflashwriteprd);
            }
            // Applied for every key after any dependent updates; the method has no path that
            // returns false.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
