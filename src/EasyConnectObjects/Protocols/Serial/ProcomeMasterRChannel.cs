using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class ProcomeMasterRChannel : RChannel
    {
        /// <summary>
        /// Constructor which takes only its parent as argument and the Process Name and Channel no.
        /// It also sets the parameters with their default value
        /// </summary>
        /// <param name="parent">Parent of this channel</param>
        /// <param name="rChannelNo">Channel number</param>
        public ProcomeMasterRChannel(GenericObject parent, int rChannelNo)
        {
            // As in the channel class, the protocol type must be set before the key is created
            // from it.
            ProtocolType = ProtocolList.getProtocol("PROCOME_Master");
            ProtocolName = ProtocolList.getProtocolName("PROCOME_Master");
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            RChannelNo = rChannelNo;
            Name = "RChannel";
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // This name combines the parent's display name with "RChannel", so it must come after
            // Parent is set.
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;

            // Parameter table for gridview and Xml indexing
            InitRowColIndexTable();

            // Initializing parameter fields with Default values as per Procome protocol document
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            // This variant keeps its grid index table in the lowercase field and holds only the
            // four network-side parameters.
            rowColIndexTable = new Dictionary<string, int>();

            // The insertion order sets the grid row of each parameter, counting up from 0.
            int i = 0;
            //GridView Params
            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("IPADD", i++);
            rowColIndexTable.Add("PORT_NO", i++);
            rowColIndexTable.Add("SELTOUT", i++);
        }
        /// <summary>
        /// Creates the parameter table and intializes the parameters to their default value
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            int i = 0; // XML Index
            int j = 1; // "P" XML Index

            // Channel Type
            param = new Parameter();
            // SERIALOVERIP is the only choice offered, so this variant is always serial over IP.
            param.CellValue = "SERIALOVERIP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "SERIALOVERIP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = rowColIndexTable["CHTYPE"];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            param.Key = "CHTYPE";
            // The key is assigned after the other fields, and the literal "CHTYPE" is used for the
            // lookup and the add.
            Parameters.Add("CHTYPE", param);


            // IP Address of remote
            param = new Parameter();
            param.Key = "IPADD";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address Of Remote";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Port Number
            param = new Parameter();
            param.Key = "PORT_NO";
            // The default remote port is 25001, inside the allowed range of 1 to 65535.
            param.CellValue = "25001";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Select Timeout
            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Modifies the parameter object
        /// </summary>
        /// <param name="param">Parameter to update</param>
        /// <param name="newXmlValue">New xn value to set</param>
        /// <param name="changedParamList">List of parameters changed by updating the given parameter</param>
        /// <param name="mode">Type of update called for.</param>
        /// <returns>Success - true, failure - false</returns>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // This variant has no dependent parameters, so the returned list is always empty and
            // the method always returns true.
            changedParamList = new List<Parameter>(); // changedParamList holds a list of parameters modified by this call. (eg. adjust start address of parameter based on change in size )
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

        
    }
}
