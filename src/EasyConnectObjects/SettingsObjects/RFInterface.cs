/*
 * Builds the parameter grid for a device's RF interface node and applies edits to it. The
 * constructor derives a key from the parent's device id, adds the node to the parent's child list,
 * fills the row/column index table and then the parameter collection. Each parameter takes its row
 * index, XML index and hex label from running counters, so the order in which parameters are added
 * fixes all three. ModifyParameter stores a new XML value with its display text. It strips spaces
 * from the link key and folds a comma-separated channel list into one summed integer through
 * GetXmlValue, while GetDisplayValue maps such an integer back to names by bit tests.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// GenericObject child whose Parameters collection is filled once, during construction.
    /// </summary>
    class RFInterface : GenericObject
    {
        /// <summary>
        /// Filled by InitRowColIndexTable; maps each key to a row/column slot, with -1 for keys
        /// that get no slot.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        DeviceController devctlr;
        /// <summary>
        /// Running counter behind each parameter's hex label. It is an instance field that is never
        /// reset, so labels continue from wherever the previous InitializeParameters call stopped.
        /// </summary>
        private int hexVal = 0;
        /// <summary>
        /// Constructor for RFInterface GenericObject
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="devCtrlr"></param>
        public RFInterface(GenericObject parent, DeviceController devCtrlr)
        {
            ElementType = GlobalData.ElementType.RFInterface;
            // The device id is read from the parent's key so that this node's key, built from it
            // and the RF interface element type, belongs to the same device.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceId);
            this.Parent = parent;
            // The node registers itself with the parent, so constructing it is enough to place it
            // in the parent's child list.
            this.Parent.ChildList.Add(this);

            this.Name = "RF Interface";
            devctlr = devCtrlr;

            // The table is built before the parameters, but InitializeParameters here numbers rows
            // with its own counter rather than reading the table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // cnt++ hands out 0, 1, 2 and so on in line order, so IMGVER gets 0, LINKKEY gets 1
            // and PREFIX gets 15.
            int cnt = 0;
            RowColIndexTable.Add("IMGVER", cnt++);
            RowColIndexTable.Add("LINKKEY", cnt++);
            RowColIndexTable.Add("MACID", cnt++);
            RowColIndexTable.Add("UPTIME", cnt++);
            RowColIndexTable.Add("ETX", cnt++);
            RowColIndexTable.Add("NEIGHBOUR", cnt++);
            RowColIndexTable.Add("ROUTES", cnt++);
            RowColIndexTable.Add("PWRDWNCNT", cnt++);
            RowColIndexTable.Add("MCROUTES", cnt++);
            RowColIndexTable.Add("DEVTYPE", cnt++);
            RowColIndexTable.Add("MACRETRIES", cnt++);
            RowColIndexTable.Add("CHNID", cnt++);
            RowColIndexTable.Add("MCGGLOBAL", cnt++);
            RowColIndexTable.Add("MCGNOD", cnt++);
            RowColIndexTable.Add("PANID", cnt++);
            RowColIndexTable.Add("PREFIX", cnt++);
            // No parameters are built below for these two keys; they are marked -1 instead of
            // taking a slot.
            RowColIndexTable.Add("COMCHNMASK", -1);
            RowColIndexTable.Add("AUTHKEY", -1);
        }

        /// <summary>
        /// Creates sixteen parameters in a fixed order. rowColInd, xmlInd and hexVal each step by
        /// one per parameter, so the Nth parameter added gets row N-1, XML index N-1 and the label
        /// "0X" followed by N-1 in uppercase hex. Every parameter starts with empty cell, default
        /// and XML text, and its XML node name equals its key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int rowColInd = 0;
            int xmlInd = 0;

            param = new Parameter();
            param.Key = "IMGVER";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The first nine parameters, IMGVER through DEVTYPE, are read-only cells; from LINKKEY
            // onward every cell is editable.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Firmware Version";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            // Example: the first parameter gets "0X0"; the eleventh, MACRETRIES, gets 10 formatted
            // as "0XA"; the sixteenth, PREFIX, gets "0XF".
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MACID";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "MAC ID";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UPTIME";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Up Time";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ETX";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "ETX";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NEIGHBOUR";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Neighbours";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ROUTES";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Routes";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PWRDWNCNT";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Power Down Count";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MCROUTES";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Multicast Routes";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DEVTYPE";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Device Type";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            // LINKKEY is added tenth, so the counter gives it row index 9, while RowColIndexTable
            // records 1 for it.
            param = new Parameter();
            param.Key = "LINKKEY";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Link Key";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MACRETRIES";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Carries a 0 to 10 range in its DisplayList for the text box.
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "MAC Retries";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHNID";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Channel ID carries a 0 to 8 range.
            param.DisplayList.Add(new TextBoxRange(0, 8));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Channel ID";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MCGGLOBAL";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Multicast Group Global";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "MCGNOD";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Multicast Group Node";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PANID";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // PAN ID carries a 1 to 65534 range here.
            param.DisplayList.Add(new TextBoxRange(1, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "PAN ID";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PREFIX";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowColInd++;
            param.HeaderText = "Prefix";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Sets the display text through the Parameter's own GetDisplayValue, not the private
        /// method below, and stores the raw value as XML text; two keys then overwrite that.
        /// Returns true in every case, the changed list it hands back is always empty, and mode is
        /// not read.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "COMCHNMASK")
            {
                // The incoming text is treated as comma-separated display names and replaced by
                // their summed XML numbers. For example, names whose XML values are 1 and 4 become
                // "5".
                param.XmlInnerText = GetXmlValue(newXmlValue, param);
            }
            if (param.Key == "LINKKEY") {
                // The chained assignment writes the space-free text into both XML and cell text,
                // so "0A 1B 2C" is stored as "0A1B2C" in each. A null value would throw at
                // ToString.
                param.XmlInnerText =
                param.CellValue = newXmlValue.ToString().Replace(" ", string.Empty);

            }

            return true;
        }

        /// <summary>
        /// Looks up each comma-separated, trimmed token among the display texts in DisplayList and
        /// adds the first matching entry's XML text as an integer. For example, with entries
        /// ("0","32768") and ("1","16384"), "0, 1" gives 49152. An unmatched token adds nothing,
        /// and a repeated token is added twice.
        /// </summary>
        string GetXmlValue(string displayText, Parameter parm)
        {
            string xmlValue = displayText;
            string[] displayValues = displayText.Split(',');
            int aggregateHex = 0;
            foreach (string val in displayValues)
            {
                foreach (ComboBoxRange cb in parm.DisplayList)
                {
                    if (cb.displayText == val.Trim())
                    {
                        // Convert.ToInt32 throws FormatException if an entry's XML text is not a
                        // whole number; break keeps only the first match for a token.
                        aggregateHex += System.Convert.ToInt32(cb.xmlText);
                        break;
                    }
                }
            }
            // A zero sum covers both no matches and matches whose values are 0; in either case the
            // original text is returned unchanged.
            if (aggregateHex != 0)
            {
                xmlValue = System.Convert.ToString(aggregateHex);
            }
            return xmlValue;
        }

        /// <summary>
        /// Works in the reverse direction of GetXmlValue. Every DisplayList entry whose XML value
        /// shares a set bit with xmlValue is listed, joined by ", ". For example, 49152 against
        /// entries 32768, 16384 and 8192 yields "0, 1". Text that does not parse as an integer
        /// gives an empty string.
        /// </summary>
        string GetDisplayValue(string xmlValue, Parameter parm)
        {
            string txt = xmlValue;
            // The result starts empty whatever was passed in; the first assignment has no effect
            // on the outcome.
            txt = string.Empty;
            int xmlValueInt;

            if (int.TryParse(xmlValue, out xmlValueInt))
            {
                int complInt;
                foreach (ComboBoxRange cb in parm.DisplayList)
                {
                    complInt = System.Convert.ToInt32(cb.xmlText);
                    // The test is "> 0", so an overlap whose AND is negative, meaning only the
                    // sign bit is shared, is not counted.
                    if ((xmlValueInt & complInt) > 0)
                    {
                        txt += ", " + cb.displayText;
                    }
                }

                // Each match is prefixed with ", ", so the leading separator is cut once at the
                // end.
                if (txt.StartsWith(", "))
                {
                    txt = txt.Substring(2);
                }
            }
            return txt;
        }
    }
}
