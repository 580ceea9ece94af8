/*
 * Builds and edits one channel of a user-defined custom protocol, attached beneath a parent object
 * in the configuration tree. The constructor takes the protocol type, name and element key from
 * the protocol name and the parent's device ID, adds itself to the parent's children, caches the
 * ancestor converter and then fills its parameter table. That table is seeded from the protocol's
 * channel parameter list, and converter data then sets the channel number, the COM port choices
 * and the firmware file. ModifyParameter then applies edits, turning the TCP/IP and serial fields
 * on or off as a group when the channel type changes.
 */
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    internal class CustomProtocolChannel : Channel
    {
        /// <summary>
        /// Ancestor converter found through GetParent in the constructor; initParameters reads its
        /// converterType to pick the firmware file, so it must be set first.
        /// </summary>
        private EasyConnect.EasyConnectObjects.Converters.Converter conv = null;
        /// <summary>
        /// Firmware entries the protocol lists for channels; filled only when the parameter table
        /// has a FIRM key.
        /// </summary>
        private List<FirmwareDetails> firmDetails;
        public CustomProtocolChannel(GenericObject parent, int channelNo, string protocolName)
        {
            this.ProtocolType = ProtocolList.getProtocol(protocolName);
            this.ProtocolName = ProtocolList.getProtocolName(protocolName);
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines this element and protocol type with the parent's device ID, so
            // every channel under one device carries the same device part in its key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
            this.ChannelNo = channelNo;
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = Name;
            this.Parent = parent;
            // The channel joins the parent's child list before its parameters exist, so anything
            // that walks the tree during initParameters already finds it.
            parent.ChildList.Add(this);
            // This assignment must stay above initParameters, because the firmware lookup there
            // dereferences conv.
            conv = ((EasyConnect.EasyConnectObjects.Converters.Converter)this.GetParent(ElementType.Converter));
            this.isCustomProtocol = true;
            this.initParameters();
        }
        
        /// <summary>
        /// This function is used to initialize the CustomProtocol channel parameters
        /// </summary>
        private void initParameters()
        {
            // Each Parameter becomes an entry keyed by its Key; Hashtable.Add throws if the
            // protocol list holds two parameters with the same key.
            List<Parameter> paramList = ProtocolConstants.getCustomProtocolParamList(this.ProtocolName, ObjectType.Channel);
            this.Parameters = new Hashtable();
            foreach (Parameter param in paramList)
            {
                this.Parameters.Add(param.Key, param);
            }

            if (this.Parameters.ContainsKey("CHNO"))
            {
                Parameter param1 =(Parameter)Parameters[("CHNO")];
                // Both the shown cell text and the saved XML value get the channel number, so
                // channel 3 shows and saves "3".
                param1.XmlInnerText = param1.CellValue = this.ChannelNo.ToString();
            }
            if (this.Parameters.ContainsKey("PORT"))
            {
                ((Parameter)this.Parameters["PORT"]).CellValue = ((EasyConnect.EasyConnectObjects.Converters.Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
                ((Parameter)this.Parameters["PORT"]).DisplayControl = GridViewControlType.COMBOBOX;
                ((Parameter)this.Parameters["PORT"]).DisplayList.Clear();
                // Port choices are filled only when the grandparent is a converter; under any
                // other grandparent the combo box stays empty but keeps the default port taken
                // from the converter above.
                if (Parent.Parent.ElementType == ElementType.Converter)
                {
                    foreach (KeyValuePair<string, string> keyValuePair in GlobalData.GenericFunctions.GetComPortDisplayList(((EasyConnect.EasyConnectObjects.Converters.Converter)Parent.Parent).converterType))
                    {
                        ((Parameter)this.Parameters["PORT"]).DisplayList.Add(new ComboBoxRange(keyValuePair.Key, keyValuePair.Value));
                    }
                }
                ((Parameter)this.Parameters["PORT"]).XmlInnerText = ((Parameter)this.Parameters["PORT"]).GetXmlValue(((Parameter)this.Parameters["PORT"]).CellValue);
            }
            if (this.Parameters.ContainsKey("FIRM"))
            {
                Parameter firmParam = (Parameter)this.Parameters["FIRM"]; 
                firmDetails = ProtocolConstants.getCustomFirmwareList(this.ProtocolName);
                // With no firmware entries, or none whose device name matches, FIRM keeps the
                // default value from the parameter list.
                if (firmDetails.Count!=0)
                {
                    foreach (FirmwareDetails firm in firmDetails)
                    {
                        // Each entry is compared with the latest model name for this converter
                        // type; the loop does not stop at a match, so the last matching entry sets
                        // the file name.
                        if (firm.devName == GlobalData.modelVariantMap.getLatestConvName(conv.converterType.ToString()))
                        {
                            firmParam.CellValue = firmParam.XmlInnerText = firm.fileName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one edited value and returns, in changedParamList, the other parameters whose
        /// enabled state it changed so the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "CHTYPE")
            {
                // All twelve lookups below expect the keys to exist; the Hashtable indexer gives
                // null for a missing key, and the IsCellEnabled writes that follow would then
                // throw.
                Parameter chMode = (Parameter)this.Parameters[("CHMOD")];
                Parameter FC = (Parameter)this.Parameters[("FC")];
                Parameter Baud = (Parameter)this.Parameters[("BAUD")];
                Parameter DB = (Parameter)this.Parameters[("DB")];
                Parameter SB = (Parameter)this.Parameters[("SB")];
                Parameter PARITY = (Parameter)this.Parameters[("PARITY")];
                Parameter IP = (Parameter)this.Parameters[("IP")];
                Parameter port = (Parameter)this.Parameters[("PN")];
                Parameter selectTime = (Parameter)this.Parameters[("SELTOUT")];
                Parameter PTD = (Parameter)this.Parameters[("PTD")];
                Parameter CTS = (Parameter)this.Parameters[("CTS")];
                Parameter portName = (Parameter)this.Parameters[("PORT")];

                // Only the exact text "TCP/IP" enables the IP, PN and SELTOUT cells; any other
                // channel type, for example "RS232", enables the serial cells and the port name
                // instead.
                if (newXmlValue == "TCP/IP")
                {
                    IP.IsCellEnabled = port.IsCellEnabled = selectTime.IsCellEnabled = true;
                    chMode.IsCellEnabled = FC.IsCellEnabled = Baud.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = PARITY.IsCellEnabled = PTD.IsCellEnabled = CTS.IsCellEnabled = portName.IsCellEnabled = false;
                }
                else
                {
                    IP.IsCellEnabled = port.IsCellEnabled = selectTime.IsCellEnabled = false;
                    chMode.IsCellEnabled = FC.IsCellEnabled = Baud.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = PARITY.IsCellEnabled = PTD.IsCellEnabled = CTS.IsCellEnabled = portName.IsCellEnabled = true;
                }
                // All twelve dependent parameters are reported in either direction, since every
                // one of them changed state.
                changedParamList.Add(IP);
                changedParamList.Add(port);
                changedParamList.Add(selectTime);
                changedParamList.Add(chMode);
                changedParamList.Add(FC);
                changedParamList.Add(Baud);
                changedParamList.Add(portName);
                changedParamList.Add(CTS);
                changedParamList.Add(PARITY);
                changedParamList.Add(SB);
                changedParamList.Add(DB);
                changedParamList.Add(PTD);
            }
            // While loading, an incoming FIRM value is ignored so the firmware file chosen in
            // initParameters stays in place.
            if (param.Key == "FIRM" && mode == UpdateType.LOAD)
            {
                return true;
            }
            // The stored XML value is kept as given, and the cell shows its display form, so both
            // stay in step for every other key, CHTYPE included.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }

    }
}
