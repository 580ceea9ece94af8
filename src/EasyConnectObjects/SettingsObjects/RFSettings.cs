/*
 * Defines the RF settings node of a device: a twelve-parameter grid whose editable fields switch
 * between two groups according to the FHSS/CSMA choice. The constructor links the node to its
 * parent, builds the row/column index table and then the parameters. Each parameter looks up its
 * row index in that table, so the table must be filled first. ModifyParameter reacts to a change
 * of mode by enabling one group, resetting the other group's cells to defaults and returning all
 * nine affected parameters. It also adds 127 to channel mask values that are edited outside a
 * load.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class RFSettings : GenericObject
    {
        /// <summary>
        /// DEVCERT maps to -1 and the other keys take 0 to 10 in the listed order.
        /// InitializeParameters indexes into this table for every parameter, so a key missing here
        /// throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        DeviceController devctlr;

        /// <summary>
        /// Constructor for RFSettings GenericObject
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="devCtrlr"></param>
        public RFSettings(GenericObject parent, DeviceController devCtrlr)
        {
            ElementType = GlobalData.ElementType.RFSettings;
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The node key combines the parent's device id with the RF settings element type.
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceId);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            this.Name = "RF Settings";
            devctlr = devCtrlr;

            // The order matters: InitializeParameters reads RowColIndexTable, which would still be
            // null if these two calls were swapped.
            InitRowColIndexTable();
            InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            int cnt = 0;
            // DEVCERT takes -1 without advancing cnt, so LINKKEY gets slot 0.
            RowColIndexTable.Add("DEVCERT", -1);
            RowColIndexTable.Add("LINKKEY", cnt++);
            RowColIndexTable.Add("FHSSCSMA", cnt++);
            RowColIndexTable.Add("NETNAME", cnt++);
            RowColIndexTable.Add("CHMASKBCAST", cnt++);
            RowColIndexTable.Add("CHMASKUCAST", cnt++);
            RowColIndexTable.Add("BCASTINTRVL", cnt++);
            RowColIndexTable.Add("BCASTDINTRVL", cnt++);
            RowColIndexTable.Add("UCASTDINTRVL", cnt++);
            RowColIndexTable.Add("PANSIZE", cnt++);
            RowColIndexTable.Add("PANID", cnt++);
            RowColIndexTable.Add("CHNNO", cnt++);
        }

        /// <summary>
        /// Adds twelve parameters. XmlIndex counts up from 0 in the order shown, DEVCERT 0 through
        /// CHNNO 11, while RowColIndex comes from RowColIndexTable. rowColInd is not used here.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int rowColInd = 0;
            int xmlInd = 0;

            param = new Parameter();
            param.Key = "DEVCERT";
            param.CellValue = string.Empty;
            param.defaultValue = string.Empty;
            // The certificate is picked through a file-open cell and starts empty.
            param.DisplayControl = GridViewControlType.FILEOPEN;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Device Certificate";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LINKKEY";
            // The default link key is written as space-separated two-digit hex groups, the spaced
            // form that RFInterface.ModifyParameter collapses.
            param.CellValue = "00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 01";
            param.defaultValue = "00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 01";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Link Key";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FHSSCSMA";
            param.CellValue = "FHSS";
            param.defaultValue = "FHSS";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display text maps to an XML value: FHSS is "0" and CSMA is "1", the two values
            // ModifyParameter tests for.
            param.DisplayList.Add(new ComboBoxRange("FHSS", "0"));
            param.DisplayList.Add(new ComboBoxRange("CSMA", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "FHSS/CSMA";
            // XML text is derived from the display text through the parameter's own lookup, so the
            // initial cell and XML values agree.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            // A Type attribute carrying the key is added here and to every later parameter except
            // CHNNO; DEVCERT, LINKKEY and NETNAME also get none.
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NETNAME";
            param.CellValue = "syncnet";
            param.defaultValue = "syncnet";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Net Name";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHMASKBCAST";
            // A checked combo of channels 0 to 8. Each channel's XML value is one bit, from 32768
            // (bit 15) for channel 0 down to 128 (bit 7) for channel 8, so a mask is the sum of
            // the chosen channels' bits.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("0", "32768"));
            param.DisplayList.Add(new ComboBoxRange("1", "16384"));
            param.DisplayList.Add(new ComboBoxRange("2", "8192"));
            param.DisplayList.Add(new ComboBoxRange("3", "4096"));
            param.DisplayList.Add(new ComboBoxRange("4", "2048"));
            param.DisplayList.Add(new ComboBoxRange("5", "1024"));
            param.DisplayList.Add(new ComboBoxRange("6", "512"));
            param.DisplayList.Add(new ComboBoxRange("7", "256"));
            param.DisplayList.Add(new ComboBoxRange("8", "128"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mask Broadcast";
            // The XML value is set first, and the default and cell text are derived from it
            // through the parameter's display mapping, so all three describe the same mask.
            param.XmlInnerText = "511";
            param.defaultValue = param.GetDisplayValue(param.XmlInnerText);
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHMASKUCAST";
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("0", "32768"));
            param.DisplayList.Add(new ComboBoxRange("1", "16384"));
            param.DisplayList.Add(new ComboBoxRange("2", "8192"));
            param.DisplayList.Add(new ComboBoxRange("3", "4096"));
            param.DisplayList.Add(new ComboBoxRange("4", "2048"));
            param.DisplayList.Add(new ComboBoxRange("5", "1024"));
            param.DisplayList.Add(new ComboBoxRange("6", "512"));
            param.DisplayList.Add(new ComboBoxRange("7", "256"));
            param.DisplayList.Add(new ComboBoxRange("8", "128"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mask Unicast";
            param.XmlInnerText = "511";
            param.defaultValue = param.GetDisplayValue(param.XmlInnerText);
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BCASTINTRVL";
            param.CellValue = "500";
            param.defaultValue = "500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Starts at 500 ms with a 200 to 2000 range; the two dwell intervals below use 15 to
            // 255.
            param.DisplayList.Add(new TextBoxRange(200, 2000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Broadcast Interval(in ms)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BCASTDINTRVL";
            param.CellValue = "125";
            param.defaultValue = "125";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(15, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Broadcast Dwell Interval(in ms)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "UCASTDINTRVL";
            param.CellValue = "125";
            param.defaultValue = "125";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(15, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Unicast Dwell Interval(in ms)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PANSIZE";
            param.CellValue = "65535";
            param.defaultValue = "65535";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Pan Size";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PANID";
            param.CellValue = "43981";
            param.defaultValue = "43981";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            // PANID and CHNNO start disabled, matching the FHSS default of FHSSCSMA;
            // ModifyParameter enables them only for "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PANID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlInd++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHNNO";
            param.CellValue = "5";
            param.defaultValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 9));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.HeaderText = "Channel No.";
            param.XmlIndex = xmlInd++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Returns true in every case. changedParamList stays empty unless FHSSCSMA changed. After
        /// any special handling, the edited parameter's own cell and XML text are always set from
        /// newXmlValue at the end.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "FHSSCSMA")
            {
                // The variable named fhssParam holds the NETNAME parameter.
                Parameter fhssParam = (Parameter)this.Parameters["NETNAME"];
                Parameter chnmaskbc = (Parameter)this.Parameters["CHMASKBCAST"];
                Parameter chnmaskuc = (Parameter)this.Parameters["CHMASKUCAST"];
                Parameter bcintrvl = (Parameter)this.Parameters["BCASTINTRVL"];
                Parameter bdintrvl = (Parameter)this.Parameters["BCASTDINTRVL"];
                Parameter panSize = (Parameter)this.Parameters["PANSIZE"];
                Parameter panId = (Parameter)this.Parameters["PANID"];
                Parameter chnNo = (Parameter)this.Parameters["CHNNO"];
                Parameter ucdintrvl = (Parameter)this.Parameters["UCASTDINTRVL"];

                // The chained assignment enables NETNAME, both masks, the three intervals and
                // PANSIZE only for "0", and PANID and CHNNO only for "1"; any other value disables
                // all nine.
                fhssParam.IsCellEnabled = chnmaskbc.IsCellEnabled = chnmaskuc.IsCellEnabled =
                    ucdintrvl.IsCellEnabled = bdintrvl.IsCellEnabled = bcintrvl.IsCellEnabled =
                    panSize.IsCellEnabled = (newXmlValue == "0");

                panId.IsCellEnabled = chnNo.IsCellEnabled = (newXmlValue == "1");

                // Fields of the group being disabled get their cells reset to defaults. Only
                // CellValue is reset; their XmlInnerText keeps its earlier value.
                if (newXmlValue == "1")
                {
                    fhssParam.CellValue = fhssParam.defaultValue;
                    chnmaskbc.CellValue = chnmaskbc.defaultValue;
                    chnmaskuc.CellValue = chnmaskuc.defaultValue;
                    bdintrvl.CellValue = bdintrvl.defaultValue;
                    bcintrvl.CellValue = bcintrvl.defaultValue;
                    panSize.CellValue = panSize.defaultValue;
                    ucdintrvl.CellValue = ucdintrvl.defaultValue;
                }
                else
                {
                    // The else branch runs for "0" and for any other value, so PANID and CHNNO are
                    // reset whenever the new value is not "1".
                    panId.CellValue = panId.defaultValue;
                    chnNo.CellValue = chnNo.defaultValue;
                }

                // All nine parameters are returned whichever branch ran, including those whose
                // values did not change.
                changedParamList.Add(fhssParam);
                changedParamList.Add(chnmaskbc);
                changedParamList.Add(chnmaskuc);
                changedParamList.Add(bcintrvl);
                changedParamList.Add(bdintrvl);
                changedParamList.Add(ucdintrvl);
                changedParamList.Add(panSize);
                changedParamList.Add(panId);
                changedParamList.Add(chnNo);

            }

            if (param.Key == "CHMASKBCAST" || param.Key == "CHMASKUCAST")
            {
                // Values arriving in LOAD mode are kept exactly as given.
                if (mode == UpdateType.LOAD)
                {
                }
                else
                {
                    // For edits, 127 (bits 0 to 6) is added arithmetically to the mask. For
                    // example, channels 7 and 8 give 256 + 128 = 384, which is stored as 511, the
                    // initial mask. An empty value becomes "127", and non-numeric text makes
                    // Convert.ToInt32 throw FormatException.
                    if (!string.IsNullOrEmpty(newXmlValue))
                        newXmlValue = (System.Convert.ToInt32(newXmlValue) + 127).ToString();
                    else
                        newXmlValue = "127";
                }
            }
            // Runs for every key, including FHSSCSMA after its group handling, so the edited
            // parameter's own values are updated last.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
