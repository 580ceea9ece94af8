/*
 * Holds six SNMP agent parameters for a device and checks edits to them before storing. The
 * constructor registers the node with its parent, fills the row index table and creates the
 * parameters, each with a fixed XML index from 0 to 5 that matches its row order. ModifyParameter
 * runs per-key checks. A rejected edit either shows a message and returns false or throws for a
 * bad length, and only an edit that passes every check updates the stored display and XML values.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using System.Data.SQLite;
using EasyConnect.EasyConnectObjects.Converters;
namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class SNMPObject : GenericObject
    {
        /// <summary>
        /// Maps each key to its grid row. Keys looked up in InitializeParameters must be present
        /// here, or the Dictionary indexer throws.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        public int snmpNumber;
        public SNMPObject(GenericObject parent, int snmpNo)
        {
            ElementType = GlobalData.ElementType.SNMP;
            snmpNumber = snmpNo;
            string parent_deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The element key is built from the element type and the parent's device ID.
            Elementkey = KeyGenerator.CreateKey(ElementType, parent_deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = Convert.ToString(ElementType);
            InitRowColIndexTable();
            // The row table must be filled before InitializeParameters, because each parameter
            // reads its row from it.
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            // Rows follow the order of these Add calls, from sysName at 0 to rocommunity at 5.
            RowColIndexTable.Add("sysName", index++);
            RowColIndexTable.Add("sysDescr", index++);
            RowColIndexTable.Add("syslocation", index++);
            RowColIndexTable.Add("syscontact", index++);
            RowColIndexTable.Add("rwcommunity", index++);
            RowColIndexTable.Add("rocommunity", index++);
           
        }

        public override void InitializeParameters()
        {

            Parameter sysName = new Parameter();
            sysName.Key = "sysName";
            // The system name copies the grandparent's Name when the node is created, and the row
            // is read-only.
            sysName.CellValue = Parent.Parent.Name;
            sysName.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            sysName.IsCellEnabled = false;
            sysName.IsHeading = false;
            sysName.HeaderText = "System Name";
            sysName.XmlInnerText = sysName.CellValue;
            sysName.RowColIndex = RowColIndexTable[sysName.Key];
            // XML indices here are literals rather than a counter, so adding or reordering rows
            // means keeping them in step with RowColIndexTable by hand.
            sysName.XmlIndex = 0;
            sysName.XmlNodeName = sysName.Key;
            Parameters.Add(sysName.Key, sysName);

            Parameter sysDesc = new Parameter();
            sysDesc.Key = "sysDescr";
            // The description is a fixed, read-only text.
            sysDesc.CellValue = "Protocol Gateway";
            sysDesc.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            sysDesc.IsCellEnabled = false;
            sysDesc.IsHeading = false;
            sysDesc.HeaderText = "System Description";
            sysDesc.XmlInnerText = sysDesc.CellValue;
            sysDesc.RowColIndex = RowColIndexTable[sysDesc.Key];
            sysDesc.XmlIndex = 1;
            sysDesc.XmlNodeName = sysDesc.Key;
            Parameters.Add(sysDesc.Key, sysDesc);

            Parameter syslocation = new Parameter();
            syslocation.Key = "syslocation";
            syslocation.CellValue = "obmelin";
            syslocation.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            syslocation.IsCellEnabled = true;
            syslocation.IsHeading = false;
            syslocation.HeaderText = "System Location";
            syslocation.XmlInnerText = syslocation.CellValue;
            syslocation.RowColIndex = RowColIndexTable[syslocation.Key];
            syslocation.XmlIndex = 2;
            syslocation.XmlNodeName = syslocation.Key;            
            Parameters.Add(syslocation.Key, syslocation);

            Parameter syscontact = new Parameter();
            syscontact.Key = "syscontact";
            syscontact.CellValue = "support@obmelin.example";
            syscontact.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            syscontact.IsCellEnabled = true;
            syscontact.IsHeading = false;
            syscontact.HeaderText = "System Contact";
            syscontact.XmlInnerText = syscontact.CellValue;
            syscontact.RowColIndex = RowColIndexTable[syscontact.Key];
            syscontact.XmlIndex = 3;
            syscontact.XmlNodeName = syscontact.Key;
            Parameters.Add(syscontact.Key, syscontact);

            Parameter rwCommunity = new Parameter();
            rwCommunity.Key = "rwcommunity";
            // The community strings default to the customary SNMP values "private" for read-write
            // and "public" for read-only.
            rwCommunity.CellValue = "private";
            rwCommunity.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            rwCommunity.IsCellEnabled = true;
            rwCommunity.IsHeading = false;
            rwCommunity.HeaderText = "Read-Write Access Community String";
            rwCommunity.XmlInnerText = rwCommunity.CellValue;
            rwCommunity.RowColIndex = RowColIndexTable[rwCommunity.Key];
            rwCommunity.XmlIndex = 4;
            rwCommunity.XmlNodeName = rwCommunity.Key;
            Parameters.Add(rwCommunity.Key, rwCommunity);

            Parameter roCommunity = new Parameter();
            roCommunity.Key = "rocommunity";
            roCommunity.CellValue = "public";
            roCommunity.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            roCommunity.IsCellEnabled = true;
            roCommunity.IsHeading = false;
            roCommunity.HeaderText = "Read-Only Access Community String";
            roCommunity.XmlInnerText = roCommunity.CellValue;
            roCommunity.RowColIndex = RowColIndexTable[roCommunity.Key];
            roCommunity.XmlIndex = 5;
            roCommunity.XmlNodeName = roCommunity.Key;
            Parameters.Add(roCommunity.Key, roCommunity);
            
        }

        /// <summary>
        /// Used to modify the Parameter.
        /// In this function, the displayValue is changed to the new XmlInnerText, when we are changing anything in DisplayBox.
        /// When changing something in the Element Tree, then we need to set the DisplayValue and also the XmlValue
        /// This function returns a bool - for invalid changes in the XmlValue it returns False, else True.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // No check adds to this list, so it is always returned empty.
            changedParamList = new List<Parameter>();

            // The four editable keys must be non-blank. A value of only spaces trims to empty and
            // is rejected with a message. A null value throws from Trim.
            if (param.Key == "syslocation" || param.Key == "syscontact" || param.Key == "rwcommunity" || param.Key == "rocommunity")
            {
                if (string.IsNullOrEmpty(newXmlValue.Trim()))
                {
                    MessageBox.Show(Resource.enteravaluefor + "  " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if (param.Key == "syslocation")
            {
                // Length is measured on the untrimmed value: "a" throws, "ab" passes and 26
                // characters throws. This failure throws instead of returning false, so callers
                // must catch the exception.
                if (newXmlValue.Length < 2 || newXmlValue.Length > 25)
                {
                    throw new Exception(Resource.lenghtof + " " + param.HeaderText + " " + Resource.shouldbeinbetween225characters);
                }             
                // A true result from IsAlphaNumericForCIP rejects the value with a message and a
                // false return, and nothing is stored.
                if (GlobalData.GeneralValidation.IsAlphaNumericForCIP(newXmlValue) == true)
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + " \n" + Resource.valid + " " + param.HeaderText + " " + Resource.contains + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if (param.Key == "syscontact")
            {
                // The contact must pass IsEmail and has no length limit of its own.
                if (GlobalData.GeneralValidation.IsEmail(newXmlValue) == false)
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + " \n" + Resource.valid + " " + param.HeaderText + " should be an email id.", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            // Community strings follow the same length and character checks as the location.
            if (param.Key == "rocommunity" || param.Key == "rwcommunity")
            {
                if (newXmlValue.Length < 2 || newXmlValue.Length > 25)
                {
                    throw new Exception(Resource.lenghtof + " " + param.HeaderText + " " + Resource.shouldbeinbetween225characters);
                }
                if (GlobalData.GeneralValidation.IsAlphaNumericForCIP(newXmlValue) == true)
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + " \n" + Resource.valid + param.HeaderText + " " + Resource.contains + " " + Resource.alphanumericcharactersonly, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            // Reached only after every check passes; sysName and sysDescr have no checks and
            // always reach it. A rejected edit leaves CellValue and XmlInnerText unchanged.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Returns false as soon as any character code exceeds 255, and true otherwise, including
        /// for an empty string. Convert.ToInt16 throws OverflowException for a character above
        /// 32767 instead of returning false.
        /// </summary>
        private bool validatesyslocation(string value)
        {
            // iterate through each char finding if it lies between 0-255
            foreach (char an_char in value)
            {
                if ((Convert.ToInt16(an_char) < 0 || Convert.ToInt16(an_char) > 255))
                {
                    return false;
                }
            }
            return true;
        }
    }    
}
