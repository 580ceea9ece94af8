/*
 * Models one interface entry as a settings element under a parent element, with six grid
 * parameters: name, IP address, subnet mask, gateway, slave interfaces and a default flag. The
 * constructor registers the element with its parent, builds the row table, then creates the
 * parameters, and each parameter reads its row number from that table, so the two init calls must
 * run in that order. Edits go through ModifyParameter, which stores a new XML value and has no
 * effect on other fields. Two static helpers convert a comma-separated list of ethN names to and
 * from a four-byte bitmask.
 */
namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    using EasyConnect;
    using EasyConnect.GlobalData;
    using System;
    using System.Collections.Generic;

    internal class HSRInterface : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row. It is filled before InitializeParameters runs,
        /// and that method looks up every key here, so a key missing from this table throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// These strings equal the literal keys used in the row table and in InitializeParameters;
        /// renaming one without the others breaks lookups by these constants.
        /// </summary>
        public const string P_Gateway = "Gateway";
        public const string P_IsDefault = "Default";
        public const string P_Ip = "Ip";
        public const string P_Name = "Name";
        public const string P_SlaveInterfaces = "SlaveInterfaces";
        public const string P_Subnet = "Subnet";

        public HSRInterface(GenericObject parent, string interfaceName)
        {
            this.ElementType = EasyConnect.GlobalData.ElementType.HSRInterface;
            // The key is built from the element type plus the device ID taken from the parent's
            // key, so interfaceName plays no part in it.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, KeyGenerator.GetDeviceID(parent.Elementkey));
            this.Parent = parent;
            // The element joins the parent's child list before any of its parameters exist.
            this.Parent.ChildList.Add(this);
            this.Name = interfaceName;
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            // Rows follow insertion order: Name 0, Ip 1, Subnet 2, Gateway 3, SlaveInterfaces 4,
            // Default 5.
            int num = 0;
            this.RowColIndexTable.Add("Name", num++);
            this.RowColIndexTable.Add("Ip", num++);
            this.RowColIndexTable.Add("Subnet", num++);
            this.RowColIndexTable.Add("Gateway", num++);
            this.RowColIndexTable.Add("SlaveInterfaces", num++);
            this.RowColIndexTable.Add("Default", num++);
        }

        public override void InitializeParameters()
        {
            Parameter param;
            param = new Parameter();
            param.Key = "Name";
            // The name cell shows the constructor's interfaceName and cannot be edited; its XML
            // text starts out equal to it.
            param.CellValue = this.Name;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "Ip";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "Subnet";
            param.CellValue = "255.255.255.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Subnet Mask";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "Gateway";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Gateway";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "SlaveInterfaces";
            // Starts empty in both cell and XML text, is editable, and has no range entry, so any
            // text is accepted here.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Slave Interfaces";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "Default";
            // The default flag starts as 0 in both forms, and its cell cannot be edited.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Default";
            param.XmlInnerText = "0";
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode = UpdateType.MODIFY)
        {
            // No other parameter depends on these fields, so the changed list is always empty and
            // the result is always true. The display text is derived from the XML value, not the
            // other way round.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Turns "eth1,eth3" into the bitmask 2|8 = 10, returned as the 4 bytes of an int in
        /// machine byte order. An empty string gives 0. A name that is not "eth" plus a number makes
        /// Convert.ToInt32 throw. eth31 or higher overflows the int conversion and throws.
        /// </summary>
        public static byte[] setSlaveInterfaces(string value)
        {
            // Empty entries are dropped, so "eth1,,eth3" or a trailing comma give the same mask as
            // "eth1,eth3". Convert.ToInt32 allows surrounding whitespace, so " eth3" also parses.
            string[] strArray = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int num = 0;
            foreach (string str in strArray)
            {
                int num2 = Convert.ToInt32(str.Replace("eth", string.Empty));
                // Math.Pow returns a double. For eth3 it returns 8.0, which becomes the int 8 and
                // is ORed in, so a name that appears twice sets its bit only once.
                num2 = Convert.ToInt32(Math.Pow(2.0, num2));
                num |= num2;
            }
            return BitConverter.GetBytes(num);
        }

        /// <summary>
        /// Reads the first four bytes as bits 0 to 31, with byte 0 holding bits 0 to 7, and lists
        /// each set bit as ethN in ascending order. For example, {10,0,0,0} gives "eth1,eth3", the
        /// inverse of setSlaveInterfaces on a little-endian machine. Fewer than four bytes throws
        /// IndexOutOfRangeException, and bytes after the fourth are ignored.
        /// </summary>
        public static string getSlaveInterfaces(byte[] value)
        {
            string interfaces = string.Empty;
            int offset = 0;
            for (int byteIndex = 0; byteIndex < 4; byteIndex++)
            {
                // The binary text is padded to 8 digits and reversed so that index 0 is the lowest
                // bit. For example, 10 becomes 00001010 and then 01010000, which yields bits 1 and
                // 3.
                char[] bits = Convert.ToString(value[byteIndex], 2).PadLeft(8, '0').ToCharArray();
                Array.Reverse(bits);
                for (int bit = 0; bit < bits.Length; bit++)
                {
                    if (bits[bit] == '1')
                    {
                        interfaces = interfaces + "eth" + Convert.ToString(bit + offset) + ",";
                    }
                }
                // Each byte covers the next eight interface numbers, so bit 2 of byte 1 becomes
                // eth10.
                offset += 8;
            }
            // Drops the comma after the last name; when no bit is set, no names are produced.
            return interfaces.TrimEnd(new char[] { ',' });
        }
    }
}
