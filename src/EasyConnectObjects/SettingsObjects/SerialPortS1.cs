/*
 * Holds the settings of a serial port S1 element as four grid parameters: baud, data bits, stop
 * bits and parity. Their configuration values are numeric codes typed UNSIGNED32, such as 10 for
 * 115200 baud. The constructor registers the object in the parent's ChildList, builds the grid
 * index table, and then builds the parameters. Each parameter also gets a hex identifier counted
 * up from the hexVal field.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class SerialPortS1 : GenericObject
    {
        /// <summary>
        /// Grid positions are BAUD 0, DB 1, SB 2 and PARITY 3, so every parameter has a column.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// This is the next identifier to hand out. It starts at 120, so the four parameters get
        /// "0X78", "0X79", "0X7A" and "0X7B" in order of definition.
        /// </summary>
        private int hexVal = 120;

        public SerialPortS1(GenericObject parent, string deviceID)
        {
            ElementType = ElementType.SerialPortS1;
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            this.Name = "Serial Port S1";
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            // Resetting after InitializeParameters puts the counter back to 120 for any later
            // InitializeParameters call, which would otherwise continue from 124 ("0X7C").
            hexVal = 120;
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
        }

        public override void InitializeParameters()
        {
            Parameter parameter;
            // xmlIndex runs 0 to 3 in the same order as the grid positions.
            int xmlIndex = 0;
            parameter = new Parameter();
            parameter.Key = "BAUD";
            parameter.CellValue = "115200";
            parameter.dataType = (int)GlobalData.ConfigurationsType.UNSIGNED32;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("200", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("300", "2"));
            parameter.DisplayList.Add(new ComboBoxRange("1200", "3"));
            parameter.DisplayList.Add(new ComboBoxRange("2400", "4"));
            parameter.DisplayList.Add(new ComboBoxRange("4800", "5"));
            parameter.DisplayList.Add(new ComboBoxRange("9600", "6"));
            parameter.DisplayList.Add(new ComboBoxRange("19200", "7"));
            parameter.DisplayList.Add(new ComboBoxRange("38400", "8"));
            parameter.DisplayList.Add(new ComboBoxRange("57600", "9"));
            parameter.DisplayList.Add(new ComboBoxRange("115200", "10"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Baud Rate (in bits per second)";
            // XmlInnerText is derived from the default CellValue through GetXmlValue rather than
            // written literally, so changing the default display value also changes the stored
            // code.
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            // ToString("X") gives upper-case hex with no padding, and the post-increment uses the
            // current value before advancing it. For example, 120 gives "0X78" and leaves hexVal
            // at 121.
            parameter.hexVal = "0X" + hexVal++.ToString("X");
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "DB";
            parameter.CellValue = "8";
            parameter.dataType = (int)GlobalData.ConfigurationsType.UNSIGNED32;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Data bits and stop bits each have one choice whose code equals the shown text, and
            // their XmlInnerText is set literally.
            parameter.DisplayList.Add(new ComboBoxRange("8", "8"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Data Bits";
            parameter.XmlInnerText = "8";
            parameter.hexVal = "0X" + hexVal++.ToString("X");
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SB";
            parameter.CellValue = "1";
            parameter.dataType = (int)GlobalData.ConfigurationsType.UNSIGNED32;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("1", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Stop Bits";
            parameter.XmlInnerText = "1";
            parameter.hexVal = "0X" + hexVal++.ToString("X");
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "PARITY";
            parameter.CellValue = "None";
            parameter.dataType = (int)GlobalData.ConfigurationsType.UNSIGNED32;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Parity codes are None 1, Even 2 and Odd 3, and the default None is turned into its
            // code through GetXmlValue.
            parameter.DisplayList.Add(new ComboBoxRange("None", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("Even", "2"));
            parameter.DisplayList.Add(new ComboBoxRange("Odd", "3"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Parity";
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.hexVal = "0X" + hexVal++.ToString("X");
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Method to modify Parameters
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Stores the display text obtained from GetDisplayValue and the raw code together. It
            // never reports dependent parameters, ignores mode, and always returns true.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
