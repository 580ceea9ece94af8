/*
 * Builds the parameter set for the remote channel of an event logger master, whose type is fixed
 * to serial over IP. The constructor derives a key from the parent's device id, attaches to the
 * parent, builds the four-row index table and then the four parameters, each of which looks up its
 * row there by key. ModifyParameter only stores a new value and links no fields together.
 */
using EasyConnect.GlobalData;
using System.Collections.Generic;
using System;
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
     class EventLoggerMasterRChannel : RChannel
    {
         /// <summary>
         /// Parent is assigned before DisplayNameInSerialPortSettings is built from its display
         /// name, so a parent shown as "Logger" gives "Logger RChannel".
         /// </summary>
         public EventLoggerMasterRChannel(GenericObject parent, int rChannelNo)
         : base()
         {
             this.ProtocolType = ProtocolList.getProtocol(Protocol.EVENT_LOGGER_MASTER);
             this.ProtocolName = ProtocolList.getProtocolName(Protocol.EVENT_LOGGER_MASTER);
             string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
             this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
             this.RChannelNo = rChannelNo;
             this.Name = "RChannel";
             this.displayName = Name;
             this.Parent = parent;
             parent.ChildList.Add(this);
             this.DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
             // The table must be built before InitializeParameters, which reads a row index for
             // every key.
             this.InitRowColIndexTable();
             InitializeParameters();
         }
         /// <summary>
         /// Rows 0 to 3 follow the order CHTYPE, IPADD, PORT_NO, SELTOUT; unlike the channel class,
         /// no key gets -1.
         /// </summary>
         private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int rowIndex = 0;
            rowColIndexTable.Add("CHTYPE", rowIndex++);
            rowColIndexTable.Add("IPADD", rowIndex++);
            rowColIndexTable.Add("PORT_NO", rowIndex++);
            rowColIndexTable.Add("SELTOUT", rowIndex++);
            
        }
         public override void InitializeParameters()
         {
             Parameter param;
             int index = 0;
             // A separate counter starting at 1 gives the node names, so XmlIndex 0 pairs with
             // "P1" as in the channel class, and P1 to P4 follow creation order.
             int xmlNodeNum = 1;

             param = new Parameter();
             param.CellValue = "SERIALOVERIP";
             param.DisplayControl = GridViewControlType.COMBOBOX;
             // SERIALOVERIP is the only choice, so the channel type cannot change.
             param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
             param.IsCellEnabled = true;
             param.IsHeading = false;
             param.HeaderText = "Channel Type";
             param.XmlInnerText =  "SERIALOVERIP";
             param.XmlAttributes.Add("Type", "CHTYPE");
             param.RowColIndex = rowColIndexTable[param.XmlAttributes["Type"]];
             param.XmlIndex = index++;
             param.XmlNodeName = "P" + xmlNodeNum++;
             param.Key = "CHTYPE";
             this.Parameters.Add("CHTYPE", param);

             param = new Parameter();
             param.Key = "IPADD";
             param.CellValue = "0.0.0.0";
             // The remote IP uses a plain text box with no range entry.
             param.DisplayControl = GridViewControlType.TEXTBOX;
             param.IsCellEnabled = true;
             param.IsHeading = false;
             param.HeaderText = "IP Address Of Remote";
             param.XmlInnerText = param.CellValue;
             param.XmlAttributes.Add("Type", param.Key);
             param.RowColIndex = rowColIndexTable[param.Key];
             param.XmlIndex = index++;
             param.XmlNodeName = "P" + xmlNodeNum++;
             this.Parameters.Add(param.Key, param);

             param = new Parameter();
             param.Key = "PORT_NO";
             // Port number defaults to 25001 and allows 1 to 65535, so 0 is excluded here, unlike
             // PN in the channel class.
             param.CellValue = "25001";
             param.DisplayControl = GridViewControlType.TEXTBOX;
             param.DisplayList.Add(new TextBoxRange(1,65535));
             param.IsCellEnabled = true;
             param.IsHeading = false;
             param.HeaderText = "Port Number";
             param.XmlInnerText = param.CellValue;
             param.XmlAttributes.Add("Type", param.Key);
             param.RowColIndex = rowColIndexTable[param.Key];
             param.XmlIndex = index++;
             param.XmlNodeName = "P" + xmlNodeNum++;
             this.Parameters.Add(param.Key, param);

             param = new Parameter();
             param.Key = "SELTOUT";
             param.CellValue = "5";
             param.DisplayControl = GridViewControlType.TEXTBOX;
             // Select timeout keeps the 1 to 10000 range and the default 5 used by the channel
             // class.
             param.DisplayList.Add(new TextBoxRange(1, 10000));
             param.IsCellEnabled = true;
             param.IsHeading = false;
             param.HeaderText = "Select Timeout (1 - 10000msec)";
             param.XmlInnerText = param.CellValue;
             param.XmlAttributes.Add("Type", param.Key);
             param.RowColIndex = rowColIndexTable[param.Key];
             param.XmlIndex = index++;
             param.XmlNodeName = "P" + xmlNodeNum++;
             this.Parameters.Add(param.Key, param);

         }
          /// <summary>
          /// Writes the display form via GetDisplayValue and the raw XML value, then returns true
          /// with an empty changedParamList; no other field is enabled, disabled or reset.
          /// </summary>
          public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue( newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            return true;
        }
        

     
     }
}
