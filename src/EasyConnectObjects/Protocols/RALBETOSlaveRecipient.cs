/*
 * Builds the editable settings of one RALBETO slave recipient: a phone number, a name and a
 * description, each held as a Parameter in the inherited Parameters dictionary. The constructor
 * must fill the row lookup table before it builds the parameters, because each parameter reads its
 * grid row from that table. Save links the recipient to its parent device only on first creation.
 * ModifyParameter checks the length of the phone number and the name before it stores a new value.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Recipient of the RALBETO slave protocol
    /// </summary>
    public class RALBETOSlaveRecipient : Recipient
    {
        /// <summary>
        /// Maps each parameter key to its grid row: PHNO 0, RECNAME 1, PHDESC 2.
        /// InitializeParameters indexes this table with each key, so a key missing here makes that
        /// lookup throw.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recipientNumber"></param>
        public RALBETOSlaveRecipient(int recipientNumber)
        {
            ProtocolType = ProtocolList.getProtocol("RALBETO_Slave");
            ProtocolName = ProtocolList.getProtocolName("RALBETO_Slave");
            ElementType = ElementType.Recipient;
            RecipientNo = recipientNumber;
            Name = "Recipient" + RecipientNo;
            // Must come before InitializeParameters, which reads rowColIndexTable; in the other
            // order the field is still null when it is read.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Method to add the Parameters 
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            // The post-increment gives rows 0, 1, 2 in the order the keys are added, so reordering
            // these lines changes the grid order but not the XML order.
            rowColIndexTable.Add("PHNO", i++);
            rowColIndexTable.Add("RECNAME", i++);
            rowColIndexTable.Add("PHDESC", i++);
        }

        /// <summary>
        /// Method to Initialize the Parameters 
        /// </summary>
        public override void InitializeParameters()
        {
            // XmlIndex 0..2 and node names P1..P3 follow the same order as the grid rows, and the
            // Type attribute repeats each key.
            Parameter param = new Parameter();
            param.Key = "PHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.PHONENUMBER;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Phone Number of the Recipient (Max 25 digits)";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RECNAME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Name of the Recipient";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PHDESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Method to Save
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="isModify"></param>
        public override void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                // Only a new recipient gets a key and a parent. The key is built from the parent's
                // device ID, so recipients under one device share that part of their key. In
                // modify mode the method does nothing, and the recipient is not added to ChildList
                // a second time.
                string parentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Method to modify the Parametersr 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The limits apply to user edits only: in LOAD mode values are taken as they come. The
            // check counts every character of the raw string, so a 26-character number throws even
            // though the header speaks of digits. The exception fires before anything is assigned,
            // so the parameter keeps its old value.
            if (param.Key == "PHNO" && mode != UpdateType.LOAD)
            {
                if (newXmlValue.Length > 25)
                {
                    throw new Exception(Resource.maximumnumberofdigitspossiblefor + " " + param.HeaderText + " " + Resource.is1 + " 25");
                }
            }
            // RECNAME allows up to 50 characters; PHDESC has no limit here.
            if (param.Key == "RECNAME" && mode != UpdateType.LOAD)
            {
                if (newXmlValue.Length > 50)
                {
                    throw new Exception(Resource.maximumnumberofcharacterspossiblefor + " " + param.HeaderText + " " + Resource.is1 + " 50");
                }
            }
            // The display text comes from the new XML value, so the cell and the stored text stay
            // in step. changedParamList is always returned empty, because no edit here affects
            // another parameter.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
