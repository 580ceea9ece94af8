/*
 * Models a DLMS API channel under a parent device: it builds eight grid parameters describing the
 * meter (type, wiring, mode, maker, model, template, description and PID) and reacts to meter or
 * wire type changes. It holds the association list and the htObjects dictionary that a child
 * DataProfile reads by casting its parent back to this type. Construction order matters: the
 * row/column table is filled before InitializeParameters, which looks up every key in it. When a
 * user confirms a meter or wire type change, the device controller, if set, is asked to rebuild
 * the meter APIs for this channel.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects.MeterAPIObjects
{
     class DLMSApi : Channel
    {
        /// <summary>
        /// Lookup of full meter objects; DataProfile scans the values by OBIS code and casts each
        /// one to MeterObject, so a value of any other type makes those scans throw
        /// InvalidCastException.
        /// </summary>
        public  Dictionary<String, GenericObject> htObjects;
        
        /// <summary>
        /// May stay null; ModifyParameter then changes the parameters without asking the controller
        /// to rebuild the meter APIs.
        /// </summary>
        public DeviceController devCtlr;
        /// <summary>
        /// DataProfile takes this same list instance, so associations added through either object
        /// are seen by both.
        /// </summary>
        public List<MC_Association> associationList;
        public List<Dictionary<String, String>> listDict = new List<Dictionary<String, String>>();
        public DLMSApi(GenericObject parent, int channelNo)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("DLMS_API");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DLMS_API");
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // ElementType is already Channel here because the Channel base constructor runs before
            // this body; the key combines it with the protocol type and the parent's device ID.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo;
            Name = ProtocolName;
            displayName = Name;

            Parent = parent;
            parent.ChildList.Add(this);
            associationList = new List<MC_Association>();
            htObjects = new Dictionary<string, GenericObject>();
            // Must run before InitializeParameters, whose RowColIndexTable lookups would throw
            // KeyNotFoundException on a missing key.
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            // Grid positions 0 to 6 follow insertion order through the post-incremented index; PID
            // alone gets -1, the same value testserver assigns to parameters outside its four
            // listed keys.
            RowColIndexTable = new Dictionary<String, int>();
            int index = 0;
            RowColIndexTable.Add("MTRTYPE", index++);
            RowColIndexTable.Add("WIRETYPE", index++);
            RowColIndexTable.Add("PROTTYPE", index++);
            RowColIndexTable.Add("MTRMFR", index++);
            RowColIndexTable.Add("MTRMODEL", index++);
            RowColIndexTable.Add("TEMPLATE", index++);
            RowColIndexTable.Add("DESC", index++);
            RowColIndexTable.Add("PID", -1);
        }
        public override void InitializeParameters()
        {
            Parameter param;
            // Each parameter takes the next XmlIndex, so the XML order is the order of the blocks
            // below: MTRTYPE is 0 and PID is 7.
            int paramIndex = 0;
            param = new Parameter();
            param.Key = "MTRTYPE";
            param.CellValue = "Single Phase";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each combo entry pairs the shown text with the stored XML value, so Single Phase is
            // stored as 1 and 3 Phase as 3.
            param.DisplayList.Add(new ComboBoxRange("Single Phase", "1"));
            param.DisplayList.Add(new ComboBoxRange("3 Phase", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "WIRETYPE";
            param.CellValue = "3 Wire";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("3 Wire", "3"));
            param.DisplayList.Add(new ComboBoxRange("4 Wire", "4"));
            // Starts disabled because the default meter type is single phase, which
            // ModifyParameter pins to 3 wire.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Wire Type";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PROTTYPE";
            param.CellValue = "TCP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP", "TCP"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MTRMFR";
            param.CellValue = "Elster";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Manufacturer";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MTRMODEL";
            param.CellValue = "1200";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Model";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TEMPLATE";
            // The current local time is appended, so each new channel starts with a different
            // template name.
            param.CellValue = "SyncAuto" + DateTime.Now.ToLocalTime().ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Template";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = "Demo";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID shows an empty cell but stores DLMSTCP in the XML.
            param.XmlInnerText = "DLMSTCP";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = paramIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
                // Only meter and wire type have side effects; every other key goes straight to the
                // common update at the end.
                if ((param.Key == "MTRTYPE") || (param.Key == "WIRETYPE"))
                {
                    if (mode != UpdateType.LOAD)
                    {
                        // Outside LOAD the user must confirm; answering No returns false before
                        // the cell or XML of the edited parameter is touched.
                        if (MessageBox.Show("Changing Meter/Wire Type will reset the current configuration.Do you want to continue?",
                            "Caution", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (param.Key == "MTRTYPE")
                            {
                                Parameter param1 = (Parameter)Parameters["WIRETYPE"];
                                // Single phase forces the wire type to 3 and locks it; any other
                                // meter type unlocks the wire cell but keeps its current value.
                                // The wire parameter is reported through changedParamList in both
                                // cases so the caller can refresh it.
                                if (newXmlValue == "1")
                                {
                                    param1.XmlInnerText = "3";
                                    param1.CellValue = param1.GetDisplayValue(param1.XmlInnerText);
                                    param1.IsCellEnabled = false;
                                }
                                else
                                {
                                    param1.IsCellEnabled = true;
                                }
                                changedParamList.Add(param1);
                                if (devCtlr != null)
                                {
                                    // The third argument is 0 for single phase and 1 otherwise;
                                    // for example choosing 3 Phase calls initiateMeterAPIs with 1.
                                    if (newXmlValue == "1")
                                        devCtlr.initiateMeterAPIs(this, false, 0);
                                    else
                                        devCtlr.initiateMeterAPIs(this, false, 1);
                                }
                            }
                            else
                            {
                              if (devCtlr != null)
                                {
                                    // Wire type 3 maps to 1 and any other wire value to 2, so
                                    // picking 4 Wire calls initiateMeterAPIs with 2.
                                    if (newXmlValue == "3")
                                        devCtlr.initiateMeterAPIs(this, false, 1);
                                    else
                                        devCtlr.initiateMeterAPIs(this, false, 2);
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (param.Key == "MTRTYPE")
                    {
                        // During LOAD there is no dialog and no API rebuild; only the wire cell's
                        // enabled state is restored, enabled exactly when the loaded meter type is
                        // 3.
                        Parameter param1 = (Parameter)Parameters["WIRETYPE"];
                        param1.IsCellEnabled = (newXmlValue == "3");
                        changedParamList.Add(param1);
                    }
                }
            // Reached for every accepted change, including meter and wire type after confirmation
            // or during LOAD.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // Update Xml as user enters values
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
