namespace EasyConnect.EasyConnectObjects.Protocols
{
    using System.Collections.Generic;
    using GlobalData;
    /// <summary>
    /// This class defines generic structure and helper functions for Special function objects.
    /// </summary>
    public class SpecialFunction : GenericObject
    {
        /// <summary>
        /// constants for storing the Argument type in the Argument Type column in the views 
        /// </summary>
        public const string P_FUNCTION = "FUNC_ID";
        public const string P_OFFSETNUM = "OFFSETNUM";
        public const string P_TRIGGER = "TRIGON";
        public const string BATTERYCHARGESTATUS = "Battery charging off/on status";
        /// <summary>
        /// this is the dictionary for storing the row index of each parameter
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// This variable holds the Function key
        /// </summary>
        public int FunctionNumber = 0;
        
        /// <summary>
        /// Constructor for Special Function.
        /// </summary>
        public SpecialFunction(string devID)
        {
            ElementType = ElementType.SFunctions;
            string deviceID = devID;
            FunctionNumber = 0;
            // ProtocolType is read here before any assignment in this class, so the key uses the
            // value the base class starts with.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            // initialize the coloum indexes
            InitRowColIndexTable();
            // and initialize the columns
            InitializeParameters();
        }

        /// <summary>
        /// Initialize the Row Index table
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int idx = 0;
            rowColIndexTable.Add(SpecialFunction.P_FUNCTION, idx++);
            rowColIndexTable.Add(SpecialFunction.P_OFFSETNUM, idx++);
            rowColIndexTable.Add(SpecialFunction.P_TRIGGER, idx++);
        }


        /// <summary>
        /// Initialize the parameters for the SpecialFunction class. 
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int orderNum = 0;

            #region Function Parameter
            param = new Parameter();
            param.Key = SpecialFunction.P_FUNCTION;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Only one function is offered, and it is stored as "1". The cell starts empty, so
            // nothing is selected until the user picks it.
            param.DisplayList.Add(new ComboBoxRange(BATTERYCHARGESTATUS, "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = orderNum++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
           
            #region Offset Number Parameter
            param = new Parameter();
            param.Key = SpecialFunction.P_OFFSETNUM;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Attach To Point";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = orderNum++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
            
            #region Trigger On Parameter
            param = new Parameter();
            param.Key = SpecialFunction.P_TRIGGER;
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("Value Change", "2"));
            param.DisplayList.Add(new ComboBoxRange("Value Change When Online", "1"));
            param.XmlInnerText = "2";
            // The display text is derived from the XML default, so the cell shows "Value Change"
            // for the stored "2".
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Trigger On";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = orderNum++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
        }

        /// <summary>
        /// This method saves the Special Function object.
        /// </summary>
        /// <param name="parentRow"></param>
        /// <param name="fnNo"></param>
        /// <param name="isModify"></param>
        internal void Save(GenericObject parentRow, int fnNo, bool isModify)
        {
            // The parent is set early so that the overlap checks below can reach it.
            if (this.Parent == null)
            {
                
                this.Parent = parentRow;
            }

            // check if this Function is already overlapped in Row[DNP Binary Output, DNP Analog Output, Single Comand, Double Command]]
            // to prevent duplicate information address in database
            if (!((Row)parentRow).IsFunctionOverlappedinRow(this))
                // check if this Function is already mapped in Converter[IEC104 Binary Input, IEC104 Double Input, IEC104 Bit32String Input, IEC104 Single Output, IEC104 Double Output, IEC104 Long Output, IEC104 Execute]]
                // to prevent duplicate information address in database
                if (!((Converters.Converter)parentRow.Parent.Parent.Parent.Parent).IsFunctionOverlappedinConverter(this))
                {
                    if (isModify == false)
                    {
                        // reset the Element key if the Parent has been changed....
                        string devID = KeyGenerator.GetDeviceID(parentRow.Elementkey);
                        Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
                        
                        this.Parent = parentRow;
                        this.Parent.ChildList.Add(this); //Add the Function to Parent list
                    }
                    else
                    {
                        // reset the Element key if the Parent has been changed....
                        this.Parent.ChildList.Remove(this);
                        // The key is rebuilt only when the parent changes, because the key carries
                        // the parent's device ID.
                        if (this.Parent != parentRow)
                        {
                            string devID = KeyGenerator.GetDeviceID(parentRow.Elementkey);
                            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
                            
                            this.Parent = parentRow;
                        }
                        this.Parent.ChildList.Add(this); //Add the Function to Parent list
                    }
                }

            this.FunctionNumber = fnNo;
            Name = "FUNCT_" + fnNo;
        }

        /// <summary>
        /// This method modifies the parameter value .
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == SpecialFunction.P_OFFSETNUM)
            {
                //O12 (4, 0, 16) (Maps to Input Address 4)
                int ipos = newXmlValue.IndexOf('O');
                param.XmlInnerText = newXmlValue.Substring(ipos+1);

            }
            return true;
        }
    }
}
