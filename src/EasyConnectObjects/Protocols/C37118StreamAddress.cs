/*
 * Models one address of a C37.118 stream slave in the configuration tree as six editable
 * parameters: remote and local UDP ports, TCP port, IP address, a multicast switch and a multicast
 * IP. Each parameter carries a display value, an XML value, a grid row from rowColIndexTable and a
 * fixed XML slot. The constructor fills the row table, then the parameters, then sets which cells
 * are enabled from the CHTYPE of the channel two levels up, since channels hold stations and
 * stations hold addresses. Later channel type changes reach the address through
 * ModifyDependencyParameter, and multicast edits go through ModifyParameter, which also reads the
 * channel type.
 */
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class C37118StreamAddress : Address
    {

        /// <summary>
        /// Maps each parameter key to its grid row; InitializeParameters looks every key up here,
        /// so a key missing from this table throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Built once in the constructor from the device ID held in the parent's element key.
        /// </summary>
        public DeviceController devCtlr = null;
        public C37118StreamAddress(GenericObject parent)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Slave");
            ProtocolName = ProtocolList.getProtocolName("C_37118_Slave");
            ElementType = EasyConnect.GlobalData.ElementType.Address;
            var devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            devCtlr = new DeviceController(devID);
            // Parent is set here, but the address joins the parent's ChildList only in Save.
            Parent = parent;


            // The order matters: the row table must exist before InitializeParameters reads it,
            // and the parameters must exist before ModifyDependencyParameter looks them up by key.
            InitRowColIndexTable();
            InitializeParameters();

            // parent is the station, so its Parent is the channel whose CHTYPE sets the initial
            // enable states; if that object is not a C37118StreamChannel, nothing changes.
            ModifyDependencyParameter(parent.Parent);
        }

        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Rows follow insertion order, PORTNUMBER 0 through MULTICASTIP 5; Dictionary.Add
            // throws on a repeated key.
            int idx = 0;

            rowColIndexTable.Add("PORTNUMBER", idx++);
            rowColIndexTable.Add("LPORTNUMBER", idx++);
            rowColIndexTable.Add("CMDPORTNUMBER", idx++);
            rowColIndexTable.Add("IPADDRESS", idx++);
            rowColIndexTable.Add("ENABLEMCAST", idx++);
            rowColIndexTable.Add("MULTICASTIP", idx++);
        }

        public override void InitializeParameters()
        {
            var prop = new Parameter();
            prop.Key = "PORTNUMBER";
            // Remote and local UDP ports both default to 4713 and CMDPORTNUMBER to 4712; each port
            // accepts 1 to 65535.
            prop.CellValue = "4713";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "UDP Remote Port";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 0;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

            prop = new Parameter();
            prop.Key = "LPORTNUMBER";
            prop.CellValue = "4713";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "UDP Local Port";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 1;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);


            prop = new Parameter();
            prop.Key = "CMDPORTNUMBER";
            prop.CellValue = "4712";
            prop.DisplayControl = GridViewControlType.TEXTBOX;
            prop.DisplayList.Add(new TextBoxRange(1, 65535));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "TCP Port Number";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 2;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

              prop = new Parameter();
            prop.Key = "IPADDRESS";
            prop.CellValue = "0.0.0.0";
            prop.DisplayControl = GridViewControlType.IPADDRESS;
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "IP Address";
            prop.XmlInnerText = prop.CellValue;
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 3;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

            prop = new Parameter();
            prop.Key = "ENABLEMCAST";
            // Display text and stored XML differ: the combo maps True to 1 and False to 0, so the
            // default shows False and stores 0.
            prop.CellValue = "False";
            prop.DisplayControl = GridViewControlType.COMBOBOX;
            prop.DisplayList.Add(new ComboBoxRange("True", "1"));
            prop.DisplayList.Add(new ComboBoxRange("False", "0"));
            prop.IsCellEnabled = true;
            prop.IsHeading = false;
            prop.HeaderText = "Enable Multicast";
            prop.XmlInnerText = "0";
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 4;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

              prop = new Parameter();
            prop.Key = "MULTICASTIP";
            prop.CellValue = "224.0.0.1";
            prop.DisplayControl = GridViewControlType.IPADDRESS;
            // Starts disabled and is opened only when the multicast switch is set to 1, either by
            // an edit here or on a UDP channel in ModifyDependencyParameter.
            prop.IsCellEnabled = false;
            prop.IsHeading = false;
            prop.HeaderText = "Multicast IP Address";
            prop.XmlInnerText = "224.0.0.1";
            prop.RowColIndex = rowColIndexTable[prop.Key];
            prop.XmlIndex = 5;
            prop.XmlNodeName = prop.Key;
            Parameters.Add(prop.Key, prop);

        }

        /// <summary>
        /// With isModify false it takes addrNo, builds the element key from the parent's device ID,
        /// names the address (addrNo 3 gives ADDR3) and adds it to parent.ChildList; with isModify
        /// true nothing changes.
        /// </summary>
        public override void Save(GenericObject parent, int addrNo, bool isModify)
        {
            if (!isModify)
            {
                this.AddrNumber = addrNo;
                var devId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devId);
                Name = "ADDR" + this.AddrNumber;
                Parent = parent;
                Parent.ChildList.Add(this);
            }
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
            UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Multicast toggle: MULTICASTIP is enabled for 1 and disabled otherwise, and is
            // reported in changedParamList either way.
            if (param.Key == "ENABLEMCAST")
            {
                var mcast = (Parameter) Parameters["MULTICASTIP"];
                if (newXmlValue == "1")
                    mcast.IsCellEnabled = true;
                else
                {
                    mcast.IsCellEnabled = false;
                    param.XmlInnerText = "0";
                }
                changedParamList.Add(mcast);
            }
            if (param.Key != "ENABLEMCAST")
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
            }
            else
            {
                // Address to station to channel: on a TCP channel the switch is forced back to
                // False and 0 and MULTICASTIP disabled, whatever was chosen; choosing 1 there
                // first enables MULTICASTIP above, then this branch disables it again.
                var chtype = (Parameter) Parent.Parent.Parameters["CHTYPE"];
                if (chtype.XmlInnerText == "TCP")
                {
                    param.CellValue = "False";
                    param.XmlInnerText = "0";
                    var mcast = (Parameter) Parameters["MULTICASTIP"];
                    mcast.IsCellEnabled = false;

                }
                else
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets cell enable states from the channel type; TCP, UDP and UDP_T each have their own
        /// check, and any other value leaves every cell as it was.
        /// </summary>
        public override void ModifyDependencyParameter(GenericObject dependencyObj)
        {
            if (dependencyObj is C37118StreamChannel)
            {
                var chtype = (Parameter) dependencyObj.Parameters["CHTYPE"];
                var portNumber = (Parameter) Parameters["PORTNUMBER"];
                var cmdportNumber = (Parameter) Parameters["CMDPORTNUMBER"];
                var enablemcast = (Parameter) Parameters["ENABLEMCAST"];
                var mcastip = (Parameter) Parameters["MULTICASTIP"];
                var lportNumber=(Parameter)Parameters["LPORTNUMBER"];

                // TCP: only the TCP port stays editable, and the multicast switch displays False.
                if (chtype.XmlInnerText == "TCP")
                {
                    portNumber.IsCellEnabled = false;
                    enablemcast.IsCellEnabled = false;
                    mcastip.IsCellEnabled = false;
                    enablemcast.CellValue = "False";
                    cmdportNumber.IsCellEnabled = true;
                    lportNumber .IsCellEnabled = false;
                   
                }
                if (chtype.XmlInnerText == "UDP")
                {
                   
                    portNumber.IsCellEnabled = true;
                    lportNumber.IsCellEnabled = true;
                    cmdportNumber.IsCellEnabled = false;
                    enablemcast.IsCellEnabled = true;
                    // Under UDP the multicast IP is reopened only if the stored switch value is 1;
                    // otherwise its enable state is left unchanged.
                    if (enablemcast.XmlInnerText == "1")
                    {
                        enablemcast.CellValue = "True";
                        mcastip.IsCellEnabled = true;
                    }
                }

                // UDP_T: remote and TCP ports plus the multicast switch are editable, the local
                // port is not, and MULTICASTIP keeps its current enable state.
                if (chtype.XmlInnerText == "UDP_T")
                {
                    portNumber.IsCellEnabled = true;
                    cmdportNumber.IsCellEnabled = true;
                    enablemcast.IsCellEnabled = true;
                    lportNumber.IsCellEnabled = false;
                  
                }
            }

        }
    }


}
