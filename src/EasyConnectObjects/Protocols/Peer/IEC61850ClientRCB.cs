/*
 * Defines the IEC 61850 client report control block as a grid object with eight read-only
 * parameters. The constructor names the block "Rcb_" followed by its number and stores that
 * number, then builds the column index table before creating the parameters that read from it.
 * ModifyParameter only stores the new value, and Save gives the block a key and attaches it to its
 * parent only when it is first created.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientRCB : ReportControlBlock
    {
        // Row column index table
        private Dictionary<string, int> rowColIndexTable;
        
        /// <summary>
        /// The order matters: InitializeParameters looks up each key in rowColIndexTable, so the
        /// table must be built first.
        /// </summary>
        public IEC61850ClientRCB(int rcbNumber)
        {
            // set attributes
            ProtocolType = ProtocolList.getProtocol(ProtocolList.IEC61850_CLIENT);
            ProtocolName = ProtocolList.getProtocolName(ProtocolList.IEC61850_CLIENT);
            ElementType = GlobalData.ElementType.RCB;
            Name = "Rcb_" + rcbNumber;
            RCBNumber = rcbNumber;

            // Initialize the rowcol index table
            InitRowColIndexTable();
            
            // initialize RCB parameters
            InitializeParameters();
        }
        
        /// <summary>
        /// Only RptTag, Domain, Dynamic and RpEnble get grid columns 0 to 3; the other four get -1.
        /// The lookups in InitializeParameters still need all eight keys.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("RptTag", index++);
            rowColIndexTable.Add("Domain", index++);
            rowColIndexTable.Add("Dynamic", index++);
            rowColIndexTable.Add("RpEnble", index++);
            rowColIndexTable.Add("TrgOpt", -1);
            rowColIndexTable.Add("OptFlds", -1);
            rowColIndexTable.Add("Inteprd", -1);
            rowColIndexTable.Add("NumTags", -1);
        }

        /// <summary>
        /// Every parameter here has IsCellEnabled set to false, so none can be edited in the grid.
        /// XmlIndex follows a different order from the columns: RptTag 0, Domain 1, Dynamic 2,
        /// TrgOpt 3, OptFlds 4, Inteprd 5, RpEnble 6, NumTags 7.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "RptTag";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Report Tag";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "RPT_TAG");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Domain";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "LDevice";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "RRT_DOM");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Dynamic";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Stored as "0" for a static dataset and "1" for a dynamic one; GetDisplayValue turns
            // these back into the labels.
            param.DisplayList.Add(new ComboBoxRange("Static", "0"));
            param.DisplayList.Add(new ComboBoxRange("Dynamic", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dataset Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DYNAMIC");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TrgOpt";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Trigger Options";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "TRG_OPT");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OptFlds";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Optional Fields";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "OPT_FLDS");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Inteprd";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The integrity period range runs from 0 to UInt32.MaxValue (4294967295), passed as a
            // double as TextBoxRange takes it here.
            param.DisplayList.Add(new TextBoxRange(0, (double)UInt32.MaxValue));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Integrity Period";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "INT_PRD");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RpEnble";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Report enable uses the same "1"/"0" encoding as the publisher row's quality and time
            // flags.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Report Enable";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "RP_EBLE");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NumTags";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No. of Tags";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "NUM_TAGS");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// No parameter depends on another here, so the changed list is always returned empty and
        /// the call always reports success.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            return true;
        }

        /// <summary>
        /// In modify mode nothing happens; key creation and attaching to the parent occur only
        /// once, when the block is first saved. The name was already set in the constructor.
        /// </summary>
        public override void Save(GenericObject parent, bool isModify)
        {
            // save only if not in modify mode
            if (!isModify)
            {
                // set basic core attributes
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }

        }
    }
}
