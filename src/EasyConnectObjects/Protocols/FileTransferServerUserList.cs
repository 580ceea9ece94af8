/*
 * Models one user entry under a FileTransfer_Slave node: a username, a password and a read-only
 * list number. The constructor builds the key-to-column table first, because each parameter looks
 * up its grid position in it. Save attaches a new entry to its parent and gives it a key.
 * ModifyParameter checks a username value, then copies any accepted value into both the cell and
 * the XML text.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class FileTransferServerUserList:GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid column: UNAME is 0 and PWORD is 1. ULNO is -1, which
        /// places it outside that numbering.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Set once in the constructor and used twice: list number 3 gives the Name "User3" and the
        /// ULNO XML text "3".
        /// </summary>
        public int UserListNo;
        
        public FileTransferServerUserList(int userListNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("FileTransfer_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("FileTransfer_Slave");
            this.ElementType = GlobalData.ElementType.UserList;
            this.UserListNo = userListNo;
            this.Name = "User" + this.UserListNo;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            int i = 0;
            this.rowColIndexTable.Add("UNAME", i++);
            this.rowColIndexTable.Add("PWORD", i++);
            this.rowColIndexTable.Add("ULNO", -1);
        }

        /// <summary>
        /// Each XmlNodeName is "P" plus XmlIndex + 1, so the XML order is ULNO (P1), UNAME (P2),
        /// PWORD (P3). That order differs from the column order in the index table.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter = new Parameter();
            parameter.Key = "ULNO";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            // The list number goes only into the XML text; the ULNO cell stays empty and cannot be
            // edited.
            parameter.XmlInnerText = this.UserListNo.ToString();
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "UNAME";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Username";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "PWORD";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.PASSWORD;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Password";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            this.Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Only a new entry (isModify false) gets a key and is linked to its parent; a modify call
        /// changes nothing here. The key is built from the device ID taken out of the parent's key,
        /// so the parent must already hold a key.
        /// </summary>
        public void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Only UNAME is checked. On rejection a message box names the field, nothing is stored and
        /// false is returned. For any other key, or an accepted username, the display value is
        /// derived from the XML value and both are stored. changedParamList is always returned
        /// empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "UNAME")
            {
                if (GeneralValidation.IsAlphaNumeric(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + "\n" + Resource.valid + " " + param.HeaderText + " " + Resource.contains + " '.' , '_' " + Resource.and + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
