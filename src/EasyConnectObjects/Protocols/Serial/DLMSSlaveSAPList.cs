/*
 * Models one SAP entry of a DLMS slave configuration as three parameters: the SAP number, a
 * logical device name, and an interface class fixed at 17. As in the capture object class, the
 * constructor builds the key-to-column table before the parameters, which read their positions
 * from it. Save attaches a new entry to its parent under a device-scoped key. ModifyParameter
 * checks edits to the logical device name; when it rejects a value, it shows a message box and
 * keeps the old value.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GlobalData;
    public class DLMSSlaveSAPList : GenericObject
    {
        /// <summary>
        /// SAP_N is column 0 and LDNAME is column 1. ICLASS gets -1 instead of a column index.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// SAP number, used in the Name ("SAP_" plus the number), as the SAP cell value and in the
        /// default device name.
        /// </summary>
        public int SAPNo;


        public DLMSSlaveSAPList(int sapNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            this.ProtocolName = ProtocolList.getProtocolName("DLMSSlave");
            this.ElementType = EasyConnect.GlobalData.ElementType.Sap;
            this.SAPNo = sapNo;
            this.Name = "SAP_" + this.SAPNo;
            InitRowColIndexTable();
            InitializeParameters();

        }
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            rowColIndexTable.Add("SAP_N", index++);
            rowColIndexTable.Add("LDNAME", index++);
            rowColIndexTable.Add("ICLASS", -1);

        }
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;
            int nodeNameCounter = 1;//Since we dont want the node name to reflect XML index  we need to have a seperate variable to track the index


            //SAP_No..................................................
            param = new Parameter();
            param.Key = "SAP_N";
            param.CellValue = this.SAPNo.ToString();
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // This range limits the SAP number to 0 through Int32.MaxValue.
            param.DisplayList.Add(new EasyConnect.GlobalData.TextBoxRange(0, Int32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SAP";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;
            this.Parameters.Add(param.Key, param);
            //.............................................................

            //LDNAME..................................................
            param = new Parameter();
            param.Key = "LDNAME";
            // The default name comes from the SAP number; for example, SAP 3 gives "DEVICENAME3",
            // which at 11 characters is within the 17-character limit that ModifyParameter checks.
            param.CellValue = "DEVICENAME" + this.SAPNo;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "SAP Logical Device Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;
            this.Parameters.Add(param.Key, param);
            //.............................................................

            //ICLASS..................................................
            param = new Parameter();
            param.Key = "ICLASS";
            // Interface class is fixed at "17" and its cell is disabled, though it still gets
            // XmlIndex 2 and node name P3.
            param.CellValue = "17";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface Class";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;
            this.Parameters.Add(param.Key, param);

        }
        /// <summary>
        /// As with capture objects, only a call with isModify false creates the key and adds the
        /// entry to the parent's ChildList.
        /// </summary>
        public void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey));
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, EasyConnect.GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Checks apply only to the device name, and they are skipped in LOAD mode, so a loaded
            // value is stored as given.
            if (param.Key == "LDNAME" && mode != GlobalData.UpdateType.LOAD)
            {
                // The three checks run in order. The first one that fails shows its message and
                // returns false before the parameter is touched, so the old value stays.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    MessageBox.Show(Resource.pleaseenteravaluefor + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                else if (newXmlValue.Length > 17)
                {
                    // The limit is 17 characters: an 18-character name ends up here, while a
                    // 17-character name passes.
                    MessageBox.Show(Resource.thelenghtof + " " + param.HeaderText+" "+ Resource.exceedsitslimit+"\n"+ Resource.valid +" "+ param.HeaderText + " "+ Resource.cancontainmaximum17charactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else if (GeneralValidation.IsAlphaNumericForCIP(newXmlValue))
                {
                    // Reached when GeneralValidation.IsAlphaNumericForCIP returns true for the
                    // value, which then rejects the value with a format message.
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " "+ Resource.isnotcorrect + " "+ Resource.valid +" "+ param.HeaderText+ " " + Resource.containsalphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

            }
            // SAP numbers, interface class values and device names that pass the checks are stored
            // without further checks. The changed list stays empty.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;

        }
    }
}
