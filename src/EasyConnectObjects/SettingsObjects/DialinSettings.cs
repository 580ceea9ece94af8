/*
 * Builds and maintains the editable dial-in parameter set for one device. The constructor attaches
 * the object under its parent, fills a key-to-row table, then creates sixteen Parameter entries
 * that read their row positions from that table, so the table must exist before
 * InitializeParameters runs. Each parameter carries a display value (CellValue) and an XML value
 * (XmlInnerText). ModifyParameter updates both values, enables or disables dependent cells for the
 * authentication and LCP echo settings, and then rewrites the dial-in files through DialInDBMgmnt
 * using the DeviceController passed in at construction.
 */
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class DialinSettings : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid position; it is filled in InitRowColIndexTable and
        /// read once per parameter while InitializeParameters builds the set.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Device controller handed to DialInDBMgmnt on every parameter change, so the dial-in
        /// files are written for this device.
        /// </summary>
        Configuration.DeviceMgmt.DeviceController devctlr;

        public int DialinNumber;

        public DialinSettings(GenericObject parent, int dialupNo, Configuration.DeviceMgmt.DeviceController devCtrlr)
        {
            this.ElementType = ElementType.DialinOption;
            // The new key reuses the device ID taken from the parent's key, so this key and its
            // parent's key carry the same device ID and differ by element type.
            string devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType,devId);

            this.DialinNumber = dialupNo;
            
            this.Parent = parent;
            // Adding itself to the parent's ChildList links this object into the tree, and
            // InitializeParameters later walks the parent chain to reach the Converter.
            this.Parent.ChildList.Add(this);

            // Name becomes the enum member's text, DialinOption.
            this.Name = Convert.ToString(this.ElementType);

            this.devctlr = devCtrlr;
            // The row table must be filled first, because InitializeParameters indexes it by key
            // and a missing key throws KeyNotFoundException.
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            // Positions follow insertion order: Port gets 0, BAUD gets 1, and so on up to
            // LCPEchoInterval at 15. Reordering these lines changes each parameter's RowColIndex,
            // and adding a key twice makes Dictionary.Add throw.
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add("Port", index++);
            RowColIndexTable.Add("BAUD", index++);            
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("Direct", index++);            
            RowColIndexTable.Add("ServerIP", index++);
            RowColIndexTable.Add("ClientIP", index++);
            RowColIndexTable.Add("AuthType", index++);
            RowColIndexTable.Add("ClientName", index++);
            RowColIndexTable.Add("Password", index++);
            RowColIndexTable.Add("LCPEchoFailure", index++);
            RowColIndexTable.Add("LCPEchoInterval", index++);
        }

        public override void InitializeParameters()
        {
            Parameter param;

            // Running counter that gives each parameter its XML position in creation order, from 0
            // for Port to 15 for LCPEchoInterval. The creation order below matches the row table's
            // order, so RowColIndex and XmlIndex are equal for every parameter here.
            int XmlIndex = 0;


            //Parameter 1 
            param = new Parameter();
            param.Key = "Port";
            // The default port comes from the nearest Converter ancestor found by GetParent. The
            // choice list below is filled only when the grandparent itself is a Converter;
            // otherwise nothing is added to the list here.
            param.CellValue = ((Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;           
            if(Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each pair returned for the converter's type becomes one combo entry, with the
                // key and the value passed to ComboBoxRange in that order.
                foreach (KeyValuePair<string,string> kvPair in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(kvPair.Key, kvPair.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            //Parameter 2 
            param = new Parameter();
            param.Key = "BAUD";
            // The default of 115200 is the last of the ten rates listed.
            param.CellValue = "115200";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200"));
            param.DisplayList.Add(new ComboBoxRange("600"));
            param.DisplayList.Add(new ComboBoxRange("1200"));
            param.DisplayList.Add(new ComboBoxRange("2400"));
            param.DisplayList.Add(new ComboBoxRange("4800"));
            param.DisplayList.Add(new ComboBoxRange("9600"));
            param.DisplayList.Add(new ComboBoxRange("19200"));
            param.DisplayList.Add(new ComboBoxRange("38400"));
            param.DisplayList.Add(new ComboBoxRange("57600"));
            param.DisplayList.Add(new ComboBoxRange("115200"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            //Parameter 3 
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            // CHTYPE and the five serial settings after it are disabled text boxes, so their
            // defaults are the stored values, and ModifyParameter never re-enables them.
            param.DisplayControl = GridViewControlType.TEXTBOX;            
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            //Parameter 4
            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            
            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "Hardware";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel mode";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);
            

            param = new Parameter();
            param.Key = "Direct";
            // Direct keeps display text and XML code apart: the cell shows No while the XML holds
            // 2, the code the list pairs with No.
            param.CellValue = "No" ;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            param.DisplayList.Add(new ComboBoxRange("No", "2"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Direct Line";
            param.XmlInnerText = "2";
            param.RowColIndex =RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ServerIP";
            // The default server and client addresses are plain IP strings, edited through the IP
            // address control.
            param.CellValue = "10.4.2.1";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Server IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ClientIP";
            param.CellValue = "10.4.2.2";
            param.DisplayControl = GridViewControlType.IPADDRESS;            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client IP";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AuthType";
            // AuthType stores codes 1 to 3 in XML, and ModifyParameter treats code 3 (None) as the
            // signal to disable ClientName and Password.
            param.CellValue = "PAP" ;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("PAP", "1"));
            param.DisplayList.Add(new ComboBoxRange("CHAP", "2"));
            param.DisplayList.Add(new ComboBoxRange("None", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication Type";
            param.XmlInnerText = "1";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ClientName";
            param.CellValue = "user";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Password";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;                                
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LCPEchoFailure";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LCP Echo Failure";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LCPEchoInterval";
            // The default interval of 20 seconds lies within the 0 to 3600 range, and 0 is the
            // value ModifyParameter uses to disable LCPEchoFailure.
            param.CellValue = "20";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 3600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LCP Echo Interval (secs)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;           


            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Stores one new XML value on a parameter, reports the parameters whose enabled state it
        /// set, and rewrites the dial-in files; it returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the incoming XML value before that value is
            // stored, which keeps the two in step; for example, AuthType given 2 shows the entry
            // paired with 2, CHAP.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if(param.Key == "AuthType")
            {
                Parameter Pass = (Parameter)this.Parameters["Password"];
                Parameter user = (Parameter)this.Parameters["ClientName"];
                // Code 3 is the None entry: with no authentication, the user name and password
                // cells are disabled, and any other code enables them.
                if (param.XmlInnerText == "3")
                {
                    Pass.IsCellEnabled = false;
                    user.IsCellEnabled = false;
                }
                else
                {                    
                    Pass.IsCellEnabled = true;
                    user.IsCellEnabled = true;
                }
                // Both dependent parameters are reported whether or not their state actually
                // changed.
                changedParamList.Add(Pass);
                changedParamList.Add(user);
            }

            if(param.Key == "LCPEchoInterval")
            {
                Parameter echoFail = (Parameter)this.Parameters["LCPEchoFailure"];                
                // An interval of 0 disables LCPEchoFailure, while a value such as 20 leaves it
                // enabled.
                if (param.XmlInnerText == "0")
                {
                    echoFail.IsCellEnabled = false;
                }
                else
                {
                    echoFail.IsCellEnabled = true;
                }
                changedParamList.Add(echoFail);
            }

            // Every call, whatever the key or mode, passes this object with the value just stored
            // to CreateDialInFiles.
            DialInDBMgmnt dbMgr = new DialInDBMgmnt(this.devctlr);
            dbMgr.CreateDialInFiles(this);

            return true;
        }

    }


}
