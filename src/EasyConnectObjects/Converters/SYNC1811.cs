/*
 * Models a cellular modem converter that builds its own parameter table instead of taking the base
 * set, and whose tree children depend on a device-type choice. The constructor registers the
 * object with its parent, then builds the row/column lookup and the five parameters. It derives
 * Name from the device-name parameter last, so the parameters must exist before GetDisplayName
 * runs. ModifyParameter validates the device name and rebuilds the child tree through the shared
 * ConfigurationController when the device type is set. It then stores the new value as both XML
 * text and cell text.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC1811 : Converter
    {
        /// <summary>
        /// Maps parameter keys to grid positions: name 0, serial number 1, and -1 for device type,
        /// model and version.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;

        /// <summary>
        /// Shared ConfigurationController singleton, used to delete and recreate this converter's
        /// child elements.
        /// </summary>
        private ConfigurationController configCtlr;
        /// <summary>
        /// Tracks the DEVTYPE choice: 1 at start and after any value but "2", and 2 after "2".
        /// </summary>
        public int devType = 1;

        /// <summary>
        /// Running counter behind each parameter's hexVal string; only the constructor resets it to
        /// 0.
        /// </summary>
        private int hexVal = 0;

        private string devID = string.Empty;

        /// <summary>
        /// Tree items of the current children, keyed by element type; emptied and refilled on every
        /// DEVTYPE update.
        /// </summary>
        public Dictionary<ElementType, TreeItem> treeItemList = new Dictionary<ElementType, TreeItem>();

        public SYNC1811(GenericObject parent, string deviceID)
        {
            converterType = ConverterList.SYNC1811;
            treeItemList.Clear();
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            configCtlr = ConfigurationController.Instance();
            Parent = parent; Parent.ChildList.Add(this);
            this.displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            devID = deviceID;
            // Counters are zeroed so the first parameter built gets row 0, XML index 0 and hexVal
            // "0X0".
            rowcolIndex = 0; xmlIndex = 0; hexVal = 0;
            InitRowColIndexTable();
            InitializeParameters();
            // Runs last because GetDisplayName reads the device-name parameter created by
            // InitializeParameters.
            this.Name = GetDisplayName();
        }

        /// <summary>
        /// Returns the device name's XML text, " : ", then displayName, or the converter type's
        /// text when displayName is null or empty; e.g. name "Modem1" with displayName "Cell" gives
        /// "Modem1 : Cell".
        /// </summary>
        public String GetDisplayName()
        {
            Parameter parameter = ((Parameter)(this.Parameters[CONVERTER_NAME]));
            return parameter.XmlInnerText + " : " + (string.IsNullOrEmpty(displayName) ? converterType.ToString() : displayName);
        }

        private void  InitRowColIndexTable()
        {
 	        RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add(CONVERTER_NAME, index++);
            RowColIndexTable.Add(CONVERTOR_SERIALNUM, index++);
            RowColIndexTable.Add("DEVTYPE", -1);
            RowColIndexTable.Add(CONVERTER_MODEL, -1);
            RowColIndexTable.Add(CONVERTER_VERSION, -1);
        }        

        /// <summary>
        /// Builds all five parameters itself without calling the base version. Traced in order:
        /// DEVTYPE row 0, XML 0, "0X0"; name row 1, XML 1, "0X1"; model hidden (row -1), XML 2,
        /// "0X2"; version hidden, XML 3, "0X3"; serial number row 2, XML 4, "0X4".
        /// </summary>
        public override void InitializeParameters()
        {
            rowcolIndex = 0; xmlIndex = 0;
            Parameter param = new Parameter();

            // Device type is a disabled combo box whose XML value "1" (External Dial-up) matches
            // devType's initial 1.
            param.Key = "DEVTYPE"; param.CellValue = "External Dial-up";
            param.dataType = 1;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("External Dial-up", "1"));
            param.DisplayList.Add(new ComboBoxRange("Self Dial-up", "2"));
            param.IsCellEnabled = false; param.IsHeading = false;
            param.HeaderText = "Device Type"; param.XmlInnerText = "1";
            param.RowColIndex = rowcolIndex++; param.XmlIndex = xmlIndex++; param.XmlNodeName = param.Key; param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_NAME; param.CellValue = GetDefaultDeviceName();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true; param.IsHeading = false;
            param.RowColIndex = rowcolIndex++; param.HeaderText = "Device Name"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue; param.XmlNodeName = CONVERTER_NAME; param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SYNC1811-Cellular Modem"; param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; param.IsHeading = false; param.RowColIndex = -1;
            // Model is kept out of the grid (RowColIndex -1) but still carries the XML value "46".
            param.HeaderText = CONVERTER_MODEL; param.XmlIndex = xmlIndex++; param.XmlInnerText = "46"; param.XmlNodeName = CONVERTER_MODEL; param.hexVal = "0X" + (hexVal++).ToString("X");
            param.Key = CONVERTER_MODEL;
            Parameters.Add(CONVERTER_MODEL, param);

            param = new Parameter();
            param.CellValue = "EasyConnect_V5.1.0"; param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; param.IsHeading = false; param.RowColIndex = -1;
            param.HeaderText = CONVERTER_VERSION; param.XmlIndex = xmlIndex++; param.XmlInnerText = "EasyConnect_V5.1.0"; param.XmlNodeName = CONVERTER_VERSION; param.hexVal = "0X" + (hexVal++).ToString("X");
            param.Key = CONVERTER_VERSION;
            Parameters.Add(CONVERTER_VERSION, param);

            param = new Parameter();
            param.Key = CONVERTOR_SERIALNUM; param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false; param.IsHeading = false;
            param.RowColIndex = rowcolIndex++; param.HeaderText = "Serial Number"; param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue; param.XmlNodeName = param.Key; param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// Returns false only when the device-name check fails, leaving the parameter untouched;
        /// changedParamList is always returned empty. The second validation argument is true for
        /// every mode except LOAD.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == CONVERTER_NAME)
            {
                if (ValidateDevName(newXmlValue, mode != UpdateType.LOAD) == false)
                    return false;
            }
            if (param.Key == "DEVTYPE")
            {
                // "2" (Self Dial-up) rebuilds Settings with SerialPortS1 under it, plus Tunnel,
                // Registration and CellularDialUp under this converter. The rebuild runs on every
                // DEVTYPE update, even on load or an unchanged value.
                if (newXmlValue == "2")
                {
                    // Walks from the last index down, so indices stay valid if DeleteElement also
                    // removes the child from ChildList; Clear afterwards empties it either way.
                    for (int i = ChildList.Count - 1; i >= 0; i--)
                        configCtlr.DeleteElement(ChildList[i].Elementkey);
                    ChildList.Clear();
                    treeItemList.Clear();
                    treeItemList.Add(ElementType.Settings, configCtlr.AddConverterChilds(Elementkey, ElementType.Settings));
                    // SerialPortS1 hangs under the Settings object's key, so it is added only
                    // after Settings.
                    treeItemList.Add(ElementType.SerialPortS1, configCtlr.AddConverterChilds(GetSettingsObj().Elementkey, ElementType.SerialPortS1));

                    treeItemList.Add(ElementType.Tunnel, configCtlr.AddConverterChilds(Elementkey, ElementType.Tunnel));
                    treeItemList.Add(ElementType.Registration, configCtlr.AddConverterChilds(Elementkey, ElementType.Registration));
                    treeItemList.Add(ElementType.CellularDialUp, configCtlr.AddConverterChilds(Elementkey, ElementType.CellularDialUp));
                    devType = 2;
                }
                else
                {
                    // Any other value, including "1", rebuilds only Settings and its SerialPortS1.
                    for (int i = ChildList.Count - 1; i >= 0; i--)
                        configCtlr.DeleteElement(ChildList[i].Elementkey);
                    ChildList.Clear();
                    treeItemList.Clear();
                    treeItemList.Add(ElementType.Settings, configCtlr.AddConverterChilds(Elementkey, ElementType.Settings));
                    treeItemList.Add(ElementType.SerialPortS1, configCtlr.AddConverterChilds(GetSettingsObj().Elementkey, ElementType.SerialPortS1));
                    devType = 1;
                }
            }
            // The value is stored only after validation and any tree rebuild have finished.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is refreshed after the store because GetDisplayName reads the newly written XML
            // text.
            if (param.Key == CONVERTER_NAME)
                Name = GetDisplayName();
            return true;
        }
    }
}
