/*
 * Represents one port-forward rule as grid parameters under a parent element: listen port,
 * destination type, destination port, a store-to-DCU switch and the transport protocol. The
 * constructor attaches the element to its parent, builds the row table, then creates parameters
 * whose rows are looked up in it. ModifyParameter stores an edited XML value, but first checks a
 * value under the DESTIP key against the current destination type. SaveParameters feeds every
 * parameter of a given table back through ModifyParameter.
 */
namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    using EasyConnect.GlobalData;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class PortForward : GenericObject
    {
        /// <summary>
        /// Rows run from LISTENPORT 0 to TRANTYPE 4, and the XML indexes follow the same order.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;

        public PortForward(GenericObject parent)
        {
            this.ElementType = EasyConnect.GlobalData.ElementType.PORTFORWARD;
            // The key is made from the element type and the device ID read from the parent's key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, KeyGenerator.GetDeviceID(parent.Elementkey));
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            // The name is the element type's enum name.
            this.Name = Convert.ToString(this.ElementType);
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int num = 0;
            this.RowColIndexTable.Add("LISTENPORT", num++);
            this.RowColIndexTable.Add("DESTTYPE", num++);
            this.RowColIndexTable.Add("DESTPORT", num++);
            this.RowColIndexTable.Add("STORETODCU", num++);
            this.RowColIndexTable.Add("TRANTYPE", num++);
        }

        public override void InitializeParameters()
        {
            int num = 0;
            Parameter param = new Parameter();
            param.Key = "LISTENPORT";
            param.CellValue = "4059";
            // 0xffff is 65535, so the range entry bounds the port to 1 through 65535; the default
            // is 4059.
            param.DisplayList.Add(new TextBoxRange(1, 0xffff));
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Listen Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = num++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "DESTTYPE";
            param.CellValue = "IPv4";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // IPv4 maps to XML 1 and IPv6 to 4. The address check in ModifyParameter treats XML 1
            // as IPv4 and every other value as IPv6.
            param.DisplayList.Add(new ComboBoxRange("IPv4", "1"));
            param.DisplayList.Add(new ComboBoxRange("IPv6", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination Type";
            // The XML text is derived from the display text through the combo list rather than set
            // as a literal, so the pair cannot disagree at start.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = num++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "DESTPORT";
            param.CellValue = "4059";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 0xffff));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = num++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "STORETODCU";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Store to DCU";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = num++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "TRANTYPE";
            param.CellValue = "UDP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("UDP", "0"));
            param.DisplayList.Add(new ComboBoxRange("TCP", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Transport Protocol";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = num++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode = UpdateType.MODIFY)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "DESTIP")
            {
                Parameter parameter = (Parameter) this.Parameters["DESTTYPE"];
                // The check reads the DESTTYPE value already stored, so a new type must be applied
                // before an address meant for it. A failing address returns false and leaves param
                // unchanged.
                if (parameter.XmlInnerText == "1")
                {
                    if (!GeneralValidation.isValidIPV4Address(newXmlValue))
                    {
                        return false;
                    }
                }
                else if (!GeneralValidation.isValidIPV6Address(newXmlValue))
                {
                    return false;
                }
            }
            // Any key other than DESTIP is stored without checks. The changed list stays empty in
            // every case.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Re-applies each parameter's own XML text, which refreshes its display text. Every value
        /// in the table must be a Parameter, or the loop throws InvalidCastException. The DESTIP
        /// check inside ModifyParameter reads DESTTYPE from this object's Parameters, not from the
        /// table passed in, whose name shadows it here. ModifyParameter's result is discarded, so
        /// the loop goes on past a rejected value and the method returns true.
        /// </summary>
        public bool SaveParameters(Hashtable Parameters, UpdateType mode)
        {
            foreach (Parameter param in Parameters.Values)
            {
                List<Parameter> list;
                this.ModifyParameter(param, param.XmlInnerText, out list, UpdateType.INSERT);
            }
            return true;
        }
    }
}
