/*
 * Models a network teaming interface as six grid parameters: its name, IP address, subnet mask,
 * gateway, slave interface list and default flag. The constructor keys it from the parent's device
 * ID and adds it to the parent's child list. It then builds the parameters once the column table
 * and name are set. ModifyParameter stores any value without checks. Two static helpers convert a
 * comma-separated list such as eth1,eth3 to a four-byte bit mask and back.
 */
namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    using EasyConnect.GlobalData;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Class <code>TeamingInterface</code> holds the parameters of a teaming interface.
    /// </summary>
    class TeamingInterface : GenericObject
    {

        // name strings
        public const string P_Name = "Name";
        /// <summary>
        /// These keys also serve as XML node names, since each parameter's XmlNodeName is set to
        /// its key.
        /// </summary>
        public const string P_Ip = "Ip";
        public const string P_Subnet = "Subnet";
        public const string P_Gateway = "Gateway";
        public const string P_SlaveInterfaces = "SlaveInterfaces";
        public const string P_IsDefault = "Default";

        /// <summary>
        /// Maps keys to grid columns 0 to 5 in the order added; InitializeParameters reads every
        /// entry.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;

        /// <summary>
        /// Initializes a new instance of the <see cref="TeamingInterface" /> class.
        /// </summary>
        public TeamingInterface(GenericObject parent, string interfaceName)
        {
            this.ElementType = GlobalData.ElementType.Teaming;


            string parentDeviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, parentDeviceId);

            this.Parent = parent;
            // Construction registers the new object with its parent, so creating an instance
            // changes the parent's child list.
            parent.ChildList.Add(this);
            // Name must be set before InitializeParameters, whose Name parameter copies it.
            this.Name = interfaceName;
            this.InitRowColIndexTable();

            this.InitializeParameters();
        }


        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            this.RowColIndexTable.Add(P_Name, i++);
            this.RowColIndexTable.Add(P_Ip, i++);
            this.RowColIndexTable.Add(P_Subnet, i++);
            this.RowColIndexTable.Add(P_Gateway, i++);
            this.RowColIndexTable.Add(P_SlaveInterfaces, i++);
            this.RowColIndexTable.Add(P_IsDefault, i++);

        }

        // - Initialization of general parameters are doing here
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            //INFO: always inialize the param with key , {tag=Name,Label="Interface Name"}
            param.Key = P_Name;
            param.CellValue = this.Name;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The interface name is fixed at construction and shown read-only.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            //INFO: always inialize the param with key , {tag=Ip,Label="IP Address"}
            param = new Parameter();
            param.Key = P_Ip;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);



            //INFO: always inialize the param with key , {tag=Subnet,Label="Subnet Mask"}
            param = new Parameter();
            param.Key = P_Subnet;
            param.CellValue = "255.255.255.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Subnet Mask";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);


            //INFO: always inialize the param with key , {tag=Gateway,Label="Gateway"}
            param = new Parameter();
            param.Key = P_Gateway;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = P_Gateway;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);



            //INFO: always inialize the param with key , {tag=SlaveInterfaces,Label="Slave Interfaces"}
            param = new Parameter();
            param.Key = P_SlaveInterfaces;
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Slave Interfaces";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            // XmlIndex skips 4 here, so for this and the Default parameter XmlIndex is one more
            // than RowColIndex.
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //INFO: always inialize the param with key , {tag=Default,Label="Default"}
            param = new Parameter();
            param.Key = P_IsDefault;
            // Default starts at 0 in both forms and is not editable in the grid.
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = P_IsDefault;
            param.XmlInnerText = "0";
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

        }


        // - Modification of general parameters are doing here

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // There is no validation or dependent update: every value is stored in display and XML
            // form, and true is returned.
            changedParamList = new List<Parameter>();// to say no other parameters are changed



            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;




            return true;
        }


        /// <summary>
        /// Splits on commas, dropping empty entries, strips eth from each and sets bit n for ethn;
        /// a duplicate just sets the same bit again, and an empty string gives four zero bytes.
        /// </summary>
        public static byte[] setSlaveInterfaces(string value)
        {
            string[] eArray = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int bitCount = 0;
            bool isSquential = false;
            int prevCount = -1;
            foreach(string str in eArray)
            {
                int temp = Convert.ToInt32(str.Replace("eth", string.Empty));
                if (prevCount == -1)
                {
                    prevCount = temp;
                    isSquential = true;
                }
                else
                {
                    // Each later entry is compared with the first, because prevCount is only set
                    // once, and the last comparison decides; with two entries this means the
                    // second index is higher than the first.
                    if (temp > prevCount)
                        isSquential = true;
                    else
                        isSquential = false;
                }
                temp = Convert.ToInt32(Math.Pow(2,Convert.ToDouble(temp)));
                bitCount = bitCount | temp;
            }
            // Exactly two entries in ascending order add bit 30 (1073741824); for example
            // eth1,eth3 gives 2 + 8 = 10, then 1073741834.
            if((eArray.Length == 2) && isSquential)
            {
                bitCount = bitCount | 1073741824;
            }
            // BitConverter uses the machine's byte order; on a little-endian machine the example
            // above yields the bytes 0A 00 00 40.
            return BitConverter.GetBytes(bitCount);
        }

        /// <summary>
        /// Needs at least four bytes, because byte 3 selects how the mask is read.
        /// </summary>
        public static string getSlaveInterfaces(byte[] value)
        {
            string rtnValue = string.Empty;
            int eCount = 0;

            // With byte 3 zero only byte 0 is read, so only eth0 to eth7 can appear, listed from
            // the highest down: byte 05 gives eth2,eth0.
            if(value[3] == 0)
            {
                string bin = Convert.ToString(value[0], 2).PadLeft(8, '0');
                char[] cArray = bin.ToCharArray();
                // Reversing the padded binary string makes cArray[i] hold bit i.
                Array.Reverse(cArray);
                for(int i = cArray.Length-1;i>=0;i--)
                {
                    if (cArray[i] == '1')
                        rtnValue += "eth" + Convert.ToString(i + eCount) + ",";
                }
                eCount += 8;
            }
            else
            {
                // Otherwise, for example when bit 30 sets byte 3, bytes 0 to 2 are read in
                // ascending order, with bit i of byte j naming eth(i + 8j): the bytes 0A 00 00 40
                // give eth1,eth3.
                for (int j = 0; j < 3;j++)
                {
                    string bin = Convert.ToString(value[j], 2).PadLeft(8, '0');
                    char[] cArray = bin.ToCharArray();
                    Array.Reverse(cArray);
                    for (int i = 0; i < cArray.Length;i++ )
                    {
                        if (cArray[i] == '1')
                            rtnValue += "eth" + Convert.ToString(i + eCount) + ",";
                    }
                    eCount += 8;
                }
            }

            // Drops the trailing comma; a mask with no set bits gives an empty string.
            return rtnValue.TrimEnd(',');
        }
    }
}
