/*
 * Describes one GCB of the IEC61850_Server protocol as a set of named Parameter objects that feed
 * grid columns and XML nodes. The constructor sets the identity fields, then fills the column
 * index table, then registers the parameters; that order matters because each registration looks
 * its key up in the table. ModifyParameter keeps two pairs of values in step. The full GCB
 * reference and dataset reference are stored values, while the short display names are the
 * editable ones, and each side is rebuilt from the other. Save assigns a key and parent links only
 * when the block is being added.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ServerSubscriberGCB : GCB
    {
        //Contains Parameter Keys and corresponding Row Col Index(set in the constructor) of a GCB
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// gcbNumber sets both GCBNumber and the name, so 3 gives "Gcb_3". InitRowColIndexTable
        /// must run before InitializeParameters, because Dictionary's indexer throws
        /// KeyNotFoundException for a key that has not yet been added.
        /// </summary>
        public IEC61850ServerSubscriberGCB(int gcbNumber)
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            ElementType = ElementType.GCB;
            Name = "Gcb_" + gcbNumber;
            GCBNumber = gcbNumber;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Columns are numbered in the order the keys are added, so GCB_DOM is column 0 and
        /// NUM_ELEM is column 6. GCB_NAME and DAT_SET get -1 and take no place in that sequence.
        /// Reordering the Add calls reorders the columns, and each key can be added only once,
        /// since Dictionary.Add throws on a duplicate.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int count = 0;

            rowColIndexTable.Add("GCB_DOM", count++);
            rowColIndexTable.Add("DISPLAY_GCB_NAME", count++);
            rowColIndexTable.Add("MAC", count++);
            rowColIndexTable.Add("APP_ID", count++);
            rowColIndexTable.Add("CONF_REV", count++);
            rowColIndexTable.Add("DISPLAY_DAT_SET", count++);
            rowColIndexTable.Add("NUM_ELEM", count++);
            rowColIndexTable.Add("GCB_NAME", -1);
            rowColIndexTable.Add("DAT_SET", -1);
        }

        /// <summary>
        /// The seven stored parameters get XmlIndex 0 to 6, node names T1 to T7 and a Type
        /// attribute equal to their key. Their XML order is not their column order: GCB_NAME is
        /// first in XML but has no column, while GCB_DOM is column 0 and XML index 1. Every stored
        /// parameter has IsCellEnabled false, so only the two display parameters registered last
        /// can be edited.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();

            //Register GCB Name param
            param.Key = "GCB_NAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GCB Name";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "T1";
            Parameters.Add(param.Key, param);

            param = new Parameter();

            //Register LDEVICE param
            param.Key = "GCB_DOM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "LDevice";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "T2";
            Parameters.Add(param.Key, param);

            param = new Parameter();

            //Register MAC Address param
            param.Key = "MAC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "MAC-Address";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "T3";
            Parameters.Add(param.Key, param);

            param = new Parameter();

            //Register APP ID param
            param.Key = "APP_ID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "App ID";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "T4";
            Parameters.Add(param.Key, param);

            param = new Parameter();

            //Register Configuration Revision Number param
            param.Key = "CONF_REV";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Config Rev";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "T5";
            Parameters.Add(param.Key, param);
            param = new Parameter();
            //Register Dataset param
            param.Key = "DAT_SET";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DataSet";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "T6";
            Parameters.Add(param.Key, param);
            param = new Parameter();

            //Register Number Elements param
            param.Key = "NUM_ELEM";
            param.CellValue = string.Empty;
            param.DisplayControl = (GridViewControlType.TEXTBOX);
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No. of Elements";
            param.XmlInnerText = string.Empty;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "T7";
            Parameters.Add(param.Key, param);
            param = new Parameter();

            //Register Display GCB Name param
            param.Key = "DISPLAY_GCB_NAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "GCB Name";
            param.XmlInnerText = string.Empty;

            // The display parameters get no Type attribute, XmlIndex -1 and an empty node name,
            // unlike the stored ones above. ModifyParameter derives their values from GCB_NAME and
            // DAT_SET, and the reverse.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            //Register Display DataSet param
            param.Key = "DISPLAY_DAT_SET";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DataSet";
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// This method will be used to modify a parameter
        /// </summary>
        /// <param name="param">The parameter which will modify</param>
        /// <param name="newXmlValue">The new value of parameter</param>
        /// <param name="changedParamList"></param>
        /// <returns>true if modify successfully, false if the parameter can not modify</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The edited parameter's new value is stored first, so the branches below read its
            // updated XmlInnerText. Each partner parameter is assigned directly rather than
            // through this method, so one edit updates one partner without cascading back. The
            // method returns true whenever it completes, including for keys with no branch.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter paramGcbDom, paramGcbName, paramIecDatSet, paramDataSet;

            //Modify GCB NAME whenever PARENT is changed
            if (param.Key == "GCB_DOM")
            {
                // The full reference joins the domain and the display name around "/LLN0$GO$". A
                // domain of "LD1" and a display name of "gcb1" give "LD1/LLN0$GO$gcb1", which is
                // written to both the cell and the XML text.
                paramGcbName = (Parameter)Parameters["GCB_NAME"];
                Parameter paramDisplayGcbName = (Parameter)Parameters["DISPLAY_GCB_NAME"];
                paramGcbName.XmlInnerText = (paramGcbName.CellValue = (param.XmlInnerText + "/LLN0$GO$" + paramDisplayGcbName.XmlInnerText));
                changedParamList.Add(paramGcbName);
            }
            if (param.Key == "DISPLAY_GCB_NAME")
            {
                // This is the same join as the GCB_DOM branch, with the new display name taken
                // from param and the domain read from the stored GCB_DOM parameter.
                paramGcbDom = (Parameter)Parameters["GCB_DOM"];
                paramGcbName = (Parameter)Parameters["GCB_NAME"];
                paramGcbName.XmlInnerText = (paramGcbName.CellValue = (paramGcbDom.XmlInnerText + "/LLN0$GO$" + param.XmlInnerText));
                changedParamList.Add(paramGcbName);
            }

            if (param.Key == "DISPLAY_DAT_SET")
            {
                // The stored dataset is the display name with "LLN0$" in front, so "DS1" becomes
                // "LLN0$DS1".
                paramIecDatSet = (Parameter)Parameters["DAT_SET"];
                paramIecDatSet.XmlInnerText = (paramIecDatSet.CellValue = ("LLN0$" + param.XmlInnerText));
                changedParamList.Add(paramIecDatSet);
            }
            if (param.Key == "GCB_NAME")
            {
                paramDataSet = (Parameter)Parameters["DISPLAY_GCB_NAME"];
                // This reverses the join: the display name is the text after the last '$', so
                // "LD1/LLN0$GO$gcb1" yields "gcb1". With no '$', LastIndexOf returns -1, the start
                // index becomes 0 and the whole string is kept.
                paramDataSet.XmlInnerText = (paramDataSet.CellValue = (param.XmlInnerText.Substring(param.XmlInnerText.LastIndexOf('$') + 1)));
                changedParamList.Add(paramDataSet);
            }

            if (param.Key == "DAT_SET")
            {
                paramIecDatSet = (Parameter)Parameters["DISPLAY_DAT_SET"];
                // Likewise "LLN0$DS1" yields the display name "DS1", and a value with no '$' is
                // copied whole.
                paramIecDatSet.XmlInnerText = (paramIecDatSet.CellValue = (param.XmlInnerText.Substring(param.XmlInnerText.LastIndexOf('$') + 1)));
                changedParamList.Add(paramIecDatSet);
            }

            return true;
        }

        /// <summary>
        /// This method save the parameters to xml object of a (Parent)GCB.
        /// Only use when adding a gcb.
        /// </summary>
        /// <param name="parent">The GenericObject(wID Elementkey) into which we are saving the parameters</param>
        public override void Save(GenericObject parent, Boolean isModify)
        {
            // Nothing happens when isModify is true. On add, the device ID is read from the
            // parent's key and used to build this block's key, and the block and its parent are
            // linked in both directions.
            if (!isModify)
            {
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }

    }
}
