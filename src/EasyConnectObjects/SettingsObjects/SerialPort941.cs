/*
 * Holds one serial port's settings as grid parameters. Each choice pairs a display text with the
 * text written to configuration, for example 9600 with BAUD_9600. One constructor creates it as a
 * child of a parent element: it registers itself in the parent's ChildList and gets a key from
 * KeyGenerator. The other builds it from a dictionary whose pairs are applied one by one through
 * ModifyParameter after the defaults are set. InitRowColIndexTable must run before
 * InitializeParameters, because every parameter reads its grid position from that table.
 */
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class SerialPort941 : GenericObject
    {
        /// <summary>
        /// InitRowColIndexTable fills this table and InitializeParameters reads it. A key missing
        /// here makes the Dictionary indexer throw KeyNotFoundException during initialization.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;

        /// <summary>
        /// Adds itself to parent.ChildList, so a null parent throws. The element key is built from
        /// ElementType.SerialPort and deviceID.
        /// </summary>
        public SerialPort941(GenericObject parent, string deviceID)
        {
            ElementType = ElementType.SerialPort;
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            this.Name = "Serial Ports";
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Defaults are created first, and then each dictionary entry overwrites its parameter.
        /// Each entry's key must be one of the parameter keys, and its value is treated as
        /// configuration text. This constructor sets no Parent, ElementType or Elementkey.
        /// </summary>
        public SerialPort941(Dictionary<string, string> commDic)
        {
            InitRowColIndexTable();
            InitializeParameters();
            List<Parameter> tempChangedParamList = new List<Parameter>();
            foreach (KeyValuePair<string, string> entry in commDic)
            {
                // The changed-parameter list from each call is discarded; ModifyParameter in this
                // class never adds to it.
                tempChangedParamList = new List<Parameter>();
                ModifyParameter((Parameter)this.Parameters[entry.Key], entry.Value, out tempChangedParamList, UpdateType.MODIFY);
            }
        }
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // Grid positions are BAUD 0, DATABIT 1, STOPBIT 2, PARITY 3, USARTFLOW 4 and TIMEOUT
            // 5. USART gets -1, so it has no grid column.
            int index = 0;
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DATABIT", index++);
            RowColIndexTable.Add("STOPBIT", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("USARTFLOW", index++);
            RowColIndexTable.Add("TIMEOUT", index++);
            RowColIndexTable.Add("USART", -1);
        }

        /// <summary>
        /// Method to Initialise parameters from config file
        /// </summary>
        public override void InitializeParameters()
        {
            // xmlIndex follows the order of definition below: BAUD 0, DATABIT 1, STOPBIT 2, PARITY
            // 3, USART 4, USARTFLOW 5, TIMEOUT 6. This differs from the grid order, where
            // USARTFLOW is 4 and USART has no column.
            int xmlIndex = 0;

            Parameter parameter = new Parameter();
            parameter.Key = "BAUD";
            parameter.CellValue = "9600";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Each ComboBoxRange pairs the shown text with its configuration text. The default
            // XmlInnerText BAUD_9600 is written literally and matches the default CellValue 9600.
            parameter.DisplayList.Add(new ComboBoxRange("110", "BAUD_110"));
            parameter.DisplayList.Add(new ComboBoxRange("300", "BAUD_300"));
            parameter.DisplayList.Add(new ComboBoxRange("1200", "BAUD_1200"));
            parameter.DisplayList.Add(new ComboBoxRange("2400", "BAUD_2400"));
            parameter.DisplayList.Add(new ComboBoxRange("4800", "BAUD_4800"));
            parameter.DisplayList.Add(new ComboBoxRange("9600", "BAUD_9600"));
            parameter.DisplayList.Add(new ComboBoxRange("19200", "BAUD_19200"));
            parameter.DisplayList.Add(new ComboBoxRange("38400", "BAUD_38400"));
            parameter.DisplayList.Add(new ComboBoxRange("57600", "BAUD_57600"));
            parameter.DisplayList.Add(new ComboBoxRange("115200", "BAUD_115200"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "BAUD RATE";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "BAUD_9600";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "DATABIT";
            parameter.CellValue = "8";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // DATABIT offers a single choice, so the combo can only hold 8 / DATA_BITS8.
            parameter.DisplayList.Add(new ComboBoxRange("8", "DATA_BITS8"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "DATA BIT";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "DATA_BITS8";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "STOPBIT";
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("1", "STOP_BITS1"));
            parameter.DisplayList.Add(new ComboBoxRange("2", "STOP_BITS2"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "STOP BIT";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "STOP_BITS1";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "PARITY";
            parameter.CellValue = "None";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("None", "PARITY_NO"));
            parameter.DisplayList.Add(new ComboBoxRange("Even", "PARITY_EVEN"));
            parameter.DisplayList.Add(new ComboBoxRange("Odd", "PARITY_ODD"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "PARITY BIT";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "PARITY_NO";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "USART";
            parameter.CellValue = "RxTx";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // USART configuration texts are parenthesised flag expressions. RxTx pairs with
            // (MODE_RX | MODE_TX), which is also the default XmlInnerText.
            parameter.DisplayList.Add(new ComboBoxRange("Rx", "(MODE_RX)"));
            parameter.DisplayList.Add(new ComboBoxRange("Tx", "(MODE_TX)"));
            parameter.DisplayList.Add(new ComboBoxRange("RxTx", "(MODE_RX | MODE_TX)"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Usart MODE";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "(MODE_RX | MODE_TX)";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "USARTFLOW";
            parameter.CellValue = "None";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // USARTFLOW, like DATABIT, has one choice, None / FLOWCTRL_NONE.
            parameter.DisplayList.Add(new ComboBoxRange("None", "FLOWCTRL_NONE"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Usart FLow Control";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "FLOWCTRL_NONE";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "TIMEOUT";
            parameter.CellValue = "10";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // TIMEOUT is a text box with range 1 to 3600 and default 10. Its XmlInnerText is the
            // number itself, with no separate configuration text.
            parameter.DisplayList.Add(new TextBoxRange(1, 3600));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Response Time Out";
            parameter.RowColIndex = RowColIndexTable[parameter.Key];
            parameter.XmlNodeName = parameter.Key;
            parameter.XmlInnerText = "10";
            parameter.XmlIndex = xmlIndex++;
            Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Method to modify Parameters
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList
            , UpdateType mode)
        {
            // A fresh, empty list is returned every time, because no other parameter depends on
            // these.
            changedParamList = new List<Parameter>();
            // CellValue is converted from newXmlValue through GetDisplayValue, while XmlInnerText
            // keeps newXmlValue unchanged. mode is not read, and the result is always true.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
