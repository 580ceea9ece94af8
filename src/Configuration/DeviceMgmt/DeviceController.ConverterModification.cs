/*
 * Swaps a converter in the device model for one of another type, keeping its parent, its children
 * and most of its parameter values, and then adjusts the dependent settings to the new type. The
 * old object is taken out of htObjects and its parent's child list. objCtrlr builds the
 * replacement, matching parameter values are copied over, and the new node is registered and
 * written through devXmlCtrlr. Several passes over the child tree then refresh GOOSE interfaces,
 * firmware, port choices, channel types, storage sizes, LAN and HSB interfaces, SNMP sysName and
 * slave event databases. These passes rely on converterObj and the moved children, so the swap and
 * reparenting must happen first.
 */
using System;
using System.Collections.Generic;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using System.Windows.Forms;
using EasyConnect.Configuration;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// This will modify the converter type
        /// </summary>
        /// <param name="converterKey">Existing Converter Key</param>
        /// <param name="convertTo">Convert to converter</param>
        public GenericObject ModifyConverter(string converterKey, ConverterList convertTo)
        {
            // The cast assumes that converterKey names a Converter. The old object is removed from
            // the key lookup and from its parent's child list before the replacement is built
            // against that same parent, so the parent never lists both at once.
            Converter removeconverter = (Converter)htObjects[converterKey];
            htObjects.Remove(converterKey);
            GenericObject parentNode = removeconverter.Parent;
            parentNode.ChildList.Remove(removeconverter);
            // objCtrlr builds the replacement for the current device (devID) under the old parent.
            // The event logger flag is then passed to it, so its window tag matches whether an
            // event logger exists right now.
            GenericObject newnode = objCtrlr.CreateConverter(devID, parentNode, convertTo);
          ((Converter)newnode).HandleEventLoggerWindowTag(isEventLoggerExists());

          // Values are carried over by key, and only for keys that the new converter type also
          // defines. The four keys named in the condition are never copied, so the new converter
          // keeps its own defaults for them even when the old converter had values set.
          foreach (Parameter p in removeconverter.Parameters.Values)
            {
                if (newnode.Parameters.ContainsKey(p.Key) && p.Key != "INTNLLOGDIR" && p.Key != "ENINTNLOG" &&
                    p.Key != "PROTLOGFILESIZE" && p.Key != "LFDIR" )
                {
                    // ModifyParameter reports dependent parameters through this list. The result
                    // is not read here.
                    List<Parameter> ls = new List<Parameter>();
                    Parameter newparameter = (Parameter)newnode.Parameters[p.Key];
                    // When the target type is SYNC4000CCG, SYNC4000PDC, SYNC4000Cloud or
                    // SYNC4021M2MGateway, nothing is copied. Every shared key then keeps the new
                    // converter's default value rather than the old converter's value.
                    if (((Converter)newnode).converterType != ConverterList.SYNC4000CCG
                    && ((Converter)newnode).converterType != ConverterList.SYNC4000PDC
                      && ((Converter)newnode).converterType != ConverterList.SYNC4000Cloud && ((Converter)newnode).converterType != ConverterList.SYNC4021M2MGateway)
                        newnode.ModifyParameter(newparameter, p.XmlInnerText, out ls, UpdateType.MODIFY);
                }
            }

            // From here on converterObj is the new node. The later LAN, SNMP and HSB steps walk
            // converterObj.ChildList, which only holds the old children once the reparenting loop
            // below has run.
            converterObj =(Converter) newnode;
            // The node is registered under its own Elementkey, which is not necessarily the
            // converterKey that was removed above.
            htObjects.Add(newnode.Elementkey, newnode);
            // The new converter element is written to the XML before any of its children or
            // parameters are adjusted. The later per-parameter XML updates then have an element to
            // act on.
            devXmlCtrlr.ModifyElement(newnode);

            // Children are moved, not cloned. The same objects now hang under newnode.
            // removeconverter stays readable, and its converterType is checked further down to
            // detect conversions away from SYNC1711 or the SYNC3000S12 family.
            foreach (GenericObject child in removeconverter.ChildList)
            {
                child.Parent = newnode;
                newnode.ChildList.Add(child);
            }
            // MAXFSS is range-checked against the first display entry, which must be a
            // TextBoxRange. The lookup result is null-checked, so a converter without MAXFSS skips
            // this step.
            Parameter newMaxFss = (Parameter)newnode.Parameters["MAXFSS"];
            if (newMaxFss != null)
            {
                double minrange = ((TextBoxRange)newMaxFss.DisplayList[0]).minRange ;
                double maxrange = ((TextBoxRange)newMaxFss.DisplayList[0]).maxRange;

                // The reset applies only to SYNC2000S2R1, SYNC2000S6R1 and SYNC2000S6F1. For
                // example, a carried-over value of 500 against a range of 1..64 is replaced with
                // "20", while 32 is kept. Convert.ToInt64 throws if XmlInnerText is not integer
                // text.
                if ((Convert.ToInt64(newMaxFss.XmlInnerText) < minrange || Convert.ToInt64(newMaxFss.XmlInnerText) > maxrange) && (((Converter)newnode).converterType == ConverterList.SYNC2000S2R1 || ((Converter)newnode).converterType == ConverterList.SYNC2000S6R1
                    || ((Converter)newnode).converterType == ConverterList.SYNC2000S6F1))
                {
                    List<Parameter> ls = new List<Parameter>();
                    // The reset goes through this controller's ModifyParameter, addressed by the
                    // node's element key, rather than through the node's own ModifyParameter.
                    ModifyParameter(newnode.Elementkey, newMaxFss, "20", out ls, UpdateType.MODIFY);
                }
            }
            // This is the first pass over the new converter's children. Protocol channels get
            // their GOOSE, firmware, port and channel type settings refreshed, and Dialup settings
            // get their port refreshed, all for convertTo.
            foreach (GenericObject child2 in newnode.ChildList)
            {
                if (child2.ElementType == ElementType.ProtocolConfiguration)
                {
                    foreach (GenericObject protocolchannel in child2.ChildList)
                    {
                        // For IEC61850 client channels, the MFSS value is recomputed by the
                        // channel itself and pushed straight into the XML through devXmlCtrlr, so
                        // the stored value tracks the channel's current maximum after the move to
                        // the new converter.
                        if (protocolchannel is Channel && protocolchannel.ProtocolType.Equals(ProtocolList.getProtocol("IEC61850_Client")))
                        {
                            Parameter oldMfss = (Parameter)protocolchannel.Parameters["MFSS"];                          
                            oldMfss.XmlInnerText = oldMfss.CellValue = ((IEC61850ClientChannel)protocolchannel).getMaximumFileStorageSize();
                            devXmlCtrlr.ModifyParameter(protocolchannel, oldMfss);
                            Parameter goParam = (Parameter)protocolchannel.Parameters["GOOSEINTF"];
                            // GOOSEINTF is kept only for the seven types listed below. For those,
                            // it is either refreshed from getGooseInterface for the new converter
                            // or created by addParameterBasedonDevice when missing. For any other
                            // target type, an existing GOOSEINTF is dropped from the channel.
                            switch (convertTo)
                            {
                                case ConverterList.SYNC3000S12R6:
                                case ConverterList.SYNC3000S12R4F1:
                                case ConverterList.SYNC3000S12R2F2:
                                case ConverterList.SYNC3000S12R6M2MGateway:
                                case ConverterList.SYNC3000S12R6PDC:
                                case ConverterList.SYNC2000S4R2:
                                case ConverterList.SYNC261:
                                    {
                                       // When the parameter exists, its display and stored values
                                       // are both set to the interface reported for the new
                                       // converter, and then the change is applied through the
                                       // controller's ModifyParameter.
                                       if (goParam != null)
                                        {
                                             goParam.XmlInnerText = goParam.CellValue = ((IEC61850ClientChannel)protocolchannel).getGooseInterface((Converter)newnode);
                                                List<Parameter> ls = new List<Parameter>();
                                                ModifyParameter(protocolchannel.Elementkey, goParam, goParam.XmlInnerText, out ls, UpdateType.MODIFY);
                                         }
                                        else
                                        {
                                            ((IEC61850ClientChannel)protocolchannel).addParameterBasedonDevice((Converter)newnode);
                                            // The lookup is repeated because
                                            // addParameterBasedonDevice is expected to have just
                                            // added GOOSEINTF to the channel. The next line reads
                                            // goParam.XmlInnerText directly.
                                            goParam = (Parameter)protocolchannel.Parameters["GOOSEINTF"];    
                                            List<Parameter> ls = new List<Parameter>();
                                            ModifyParameter(protocolchannel.Elementkey, goParam, goParam.XmlInnerText, out ls, UpdateType.MODIFY);
                                        }
                                        break;
                                    }
                                // The target type offers no GOOSE interface choice here. The
                                // parameter is taken out of the channel's collection and then
                                // handed, with the channel, to devXmlCtrlr.ModifyParameter.
                                default:
                                    {
                                        if (goParam != null)
                                        {
                                            protocolchannel.Parameters.Remove("GOOSEINTF");
                                            devXmlCtrlr.ModifyParameter(protocolchannel, goParam);
                                        }
                                           break;
                                    }
                            }
                        }
                        // IEC61850 server channels get the same GOOSEINTF treatment as client
                        // channels, with the same seven target types, but they use the server
                        // channel's getGooseInterface and addParameterBasedonDevice.
                        if (protocolchannel is Channel && protocolchannel.ProtocolType.Equals(ProtocolList.getProtocol("IEC61850_Server")))
                        {
                            Parameter goParam = (Parameter)protocolchannel.Parameters["GOOSEINTF"];
                            switch (convertTo)
                            {
                                case ConverterList.SYNC3000S12R6:
                                case ConverterList.SYNC3000S12R4F1:
                                case ConverterList.SYNC3000S12R2F2:
                                case ConverterList.SYNC3000S12R6M2MGateway:
                                case ConverterList.SYNC3000S12R6PDC:
                              
                                case ConverterList.SYNC2000S4R2:
                                case ConverterList.SYNC261:
                                    {
                                        if (goParam != null)
                                        {
                                            goParam.XmlInnerText = goParam.CellValue = ((IEC61850ServerChannel)protocolchannel).getGooseInterface((Converter)newnode);
                                            List<Parameter> ls = new List<Parameter>();
                                            ModifyParameter(protocolchannel.Elementkey, goParam, goParam.XmlInnerText, out ls, UpdateType.MODIFY);
                                        }
                                        else 
                                        {
                                            ((IEC61850ServerChannel)protocolchannel).addParameterBasedonDevice((Converter)newnode);
                                            goParam = (Parameter)protocolchannel.Parameters["GOOSEINTF"];
                                            List<Parameter> ls = new List<Parameter>();
                                            ModifyParameter(protocolchannel.Elementkey, goParam, goParam.XmlInnerText, out ls, UpdateType.MODIFY);
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        if (goParam != null)
                                        {
                                            protocolchannel.Parameters.Remove("GOOSEINTF");
                                            devXmlCtrlr.ModifyParameter(protocolchannel, goParam);
                                        }
                                        break;
                                    }
                            }
                        }
                        // setCustomfirmware runs only for Channel objects because &&
                        // short-circuits. When it returns true, FIRM is re-applied with its
                        // current value, so any dependent parameters are recomputed for the new
                        // converter.
                        if (protocolchannel is Channel && setCustomfirmware(protocolchannel, newnode))
                        {
                            Parameter firmParam = (Parameter)protocolchannel.Parameters["FIRM"];
                            List<Parameter> ls = new List<Parameter>();
                            ModifyParameter(protocolchannel.Elementkey, firmParam, firmParam.XmlInnerText, out ls, UpdateType.MODIFY);
                        }
                        
                        // Transparent_Peer channels keep their port and channel type on their
                        // Input and Output stations rather than on the channel. Those stations are
                        // updated here, and the channel-level branch below handles every other
                        // protocol.
                        if (protocolchannel.ProtocolType == ProtocolList.getProtocol("Transparent_Peer"))
                        {
                            foreach (GenericObject station in protocolchannel.ChildList)
                            {
                                if (station.ElementType == ElementType.Input || station.ElementType == ElementType.Output)
                                {
                                    // The check accepts "PORT" or "Port", and whichever key the
                                    // station carries is read on the next line.
                                    if ((station.Parameters.ContainsKey("PORT")
                                  || station.Parameters.ContainsKey("Port"))
                                  && station.Parameters.ContainsKey("CHTYPE"))
                                    {
                                        Parameter hwPortParam = (Parameter)(station.Parameters.ContainsKey("PORT") ? station.Parameters["PORT"] : station.Parameters["Port"]);
                                        // The port choices are rebuilt from GetComPortDisplayList
                                        // for the target type. Each pair becomes a display text
                                        // and a stored value, which is the same (CellValue,
                                        // XmlInnerText) order used by the membership check below.
                                        hwPortParam.DisplayList.Clear();
                                        foreach (KeyValuePair<string, string> kpr in GenericFunctions.GetComPortDisplayList(convertTo))
                                            hwPortParam.DisplayList.Add(new ComboBoxRange(kpr.Key, kpr.Value));
                                        // Converting to SYNC1711 relabels only the display text of
                                        // Com2 and Com3 as internal ports. Converting away from
                                        // SYNC1711 strips those labels back to plain Com2 or Com3
                                        // in both the display and stored values.
                                        if (convertTo == ConverterList.SYNC1711)
                                        {
                                            if (hwPortParam.XmlInnerText == "Com2")
                                            {
                                                hwPortParam.CellValue = "Com2(Internal: Modem)";
                                            }
                                            else if (hwPortParam.XmlInnerText == "Com3")
                                            {
                                                hwPortParam.CellValue = "Com3(Internal: RF)";
                                            }
                                        }
                                        else if (removeconverter.converterType == ConverterList.SYNC1711)
                                        {
                                            if (hwPortParam.CellValue == "Com2(Internal: Modem)")
                                            {
                                                hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com2";
                                            }
                                            else if (hwPortParam.CellValue == "Com3(Internal: RF)")
                                            {
                                                hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com3";
                                            }
                                        }
                                        // If the station's current (display, stored) pair is not
                                        // among the new choices, the port falls back to Com1. For
                                        // example, a station on Com4 moved to a type whose list
                                        // ends at Com3 becomes Com1. The result is then written to
                                        // the XML.
                                        ComboBoxRange value = new ComboBoxRange(hwPortParam.CellValue, hwPortParam.XmlInnerText);
                                        if (!hwPortParam.DisplayList.Contains(value))
                                            hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com1";
                                        devXmlCtrlr.ModifyParameter(station, hwPortParam);

                                        // For targets in the SYNC3000S12 family, the station's
                                        // channel type is re-derived twice: first from the port
                                        // value, then from CHTYPE. When leaving that family for
                                        // any other type, only CHTYPE is re-applied through the
                                        // controller.
                                        switch (convertTo)
                                        {
                                            case ConverterList.SYNC3000S12R6:
                                            case ConverterList.SYNC3000S12R4F1:
                                            case ConverterList.SYNC3000S12R2F2:
                                            case ConverterList.SYNC3000S12R4:
                                            case ConverterList.SYNC3000S12R2:
                                            case ConverterList.SYNC3000S12R6M2MGateway:                                                                                              
                                            case ConverterList.SYNC3000S12R6PDC:
                                           {
                                                ((Station)station).modifyChannelType(hwPortParam, hwPortParam.XmlInnerText);
                                                Parameter chTypeparam_814 = (Parameter)station.Parameters["CHTYPE"];
                                                ((Station)station).modifyChannelType(chTypeparam_814, chTypeparam_814.XmlInnerText);
                                                break;
                                            }
                                            default:
                                              // This branch is only reached when the target is
                                              // outside the SYNC3000S12 family. It re-applies
                                              // CHTYPE only when the old converter was inside that
                                              // family, so conversions between two outside types
                                              // leave CHTYPE alone.
                                              if (removeconverter.converterType == ConverterList.SYNC3000S12R6 
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R4F1
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R2F2
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R4
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R2
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R6M2MGateway
                                              || removeconverter.converterType == ConverterList.SYNC3000S12R6PDC)
                                            {
                                                List<Parameter> ls = new List<Parameter>();
                                                Parameter chTypeparam_814 = (Parameter)station.Parameters["CHTYPE"];
                                                ModifyParameter(station.Elementkey, chTypeparam_814, chTypeparam_814.XmlInnerText, out ls, UpdateType.MODIFY);
                                            }
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Any other channel that has a port parameter (either "PORT" or
                            // "Port") and a CHTYPE gets the same port rebuild on the channel
                            // itself.
                            if ((protocolchannel.Parameters.ContainsKey("PORT")
                                 || protocolchannel.Parameters.ContainsKey("Port"))
                                 && protocolchannel.Parameters.ContainsKey("CHTYPE"))
                            {
                                // The placeholder Parameter is always replaced, because the
                                // enclosing condition guarantees that one of the two keys exists.
                                // "PORT" wins when both are present.
                                Parameter hwPortParam = new Parameter();
                                if (protocolchannel.Parameters.ContainsKey("PORT"))
                                {
                                    hwPortParam = (Parameter)protocolchannel.Parameters["PORT"];
                                }
                                else if (protocolchannel.Parameters.ContainsKey("Port"))
                                {
                                    hwPortParam = (Parameter)protocolchannel.Parameters["Port"];
                                }
                                hwPortParam.DisplayList.Clear();
                                foreach (KeyValuePair<string, string> kpr in GenericFunctions.GetComPortDisplayList(convertTo))
                                    hwPortParam.DisplayList.Add(new ComboBoxRange(kpr.Key, kpr.Value));
                                if (convertTo == ConverterList.SYNC1711)
                                {
                                    if (hwPortParam.XmlInnerText == "Com2")
                                    {
                                        hwPortParam.CellValue = "Com2(Internal: Modem)";
                                    }
                                    else if (hwPortParam.XmlInnerText == "Com3")
                                    {
                                        hwPortParam.CellValue = "Com3(Internal: RF)";
                                    }
                                    // For a Zigbee SEP Master channel on SYNC1711, channels whose
                                    // names contain "Zigbee SEP Master" are counted across the
                                    // grandparent converter, which is newnode after reparenting.
                                    // With exactly one such channel, it is pinned to Com3. With
                                    // two, the count is 2 and the port stays as it was. Either
                                    // way, the cell becomes editable.
                                    if (protocolchannel.ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
                                    {
                                        int count = 0;
                                        if (protocolchannel.Parent.Parent.ElementType == ElementType.Converter)
                                        {
                                            foreach (string chName in ((Converter)protocolchannel.Parent.Parent).GetAllChannelNames())
                                            {
                                                if (chName.Contains("Zigbee SEP Master"))
                                                    count++;
                                            }
                                        }
                                        if (count == 1)
                                        {
                                            hwPortParam.CellValue = "Com3(Internal: RF)";
                                            hwPortParam.XmlInnerText = "Com3";
                                        }
                                        hwPortParam.IsCellEnabled = true;
                                    }
                                }
                                else if (removeconverter.converterType == ConverterList.SYNC1711)
                                {
                                    if (hwPortParam.CellValue == "Com2(Internal: Modem)")
                                    {
                                        hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com2";
                                    }
                                    else if (hwPortParam.CellValue == "Com3(Internal: RF)")
                                    {
                                        hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com3";
                                    }
                                    // When moving away from SYNC1711, the Zigbee SEP Master port
                                    // cell is made read-only.
                                    if (protocolchannel.ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
                                    {
                                        hwPortParam.IsCellEnabled = false;
                                    }              
                                }
                                                 // For the three SYNC2000 targets, a lone Zigbee SEP
                                                 // Master channel is moved to Com2 using the same
                                                 // name count as above. convertTo has only one value,
                                                 // so this block and the SYNC1711 block never both
                                                 // change the port.
                                                 switch (convertTo)
                                {
                                    case ConverterList.SYNC2000S6R1:
                                    case ConverterList.SYNC2000S2R1:
                                    case ConverterList.SYNC2000S6F1:
                                        {
                                            if (protocolchannel.ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
                                            {
                                                int count = 0;
                                                if (protocolchannel.Parent.Parent.ElementType == ElementType.Converter)
                                                {
                                                    foreach (string chName in ((Converter)protocolchannel.Parent.Parent).GetAllChannelNames())
                                                    {
                                                        if (chName.Contains("Zigbee SEP Master"))
                                                            count++;
                                                    }
                                                }
                                                if (count == 1)
                                                {                                                  
                                                    hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com2";
                                                }                                               
                                            }
                                            break;
                                        }
                                }                 
                                // The channel port gets the same Com1 fallback as the station port
                                // when the chosen pair is not offered by the new type, and it is
                                // written to the XML before the channel type is recomputed.
                                ComboBoxRange value = new ComboBoxRange(hwPortParam.CellValue, hwPortParam.XmlInnerText);
                                if (!hwPortParam.DisplayList.Contains(value))
                                    hwPortParam.XmlInnerText = hwPortParam.CellValue = "Com1";
                                devXmlCtrlr.ModifyParameter(protocolchannel, hwPortParam);
                                // modifyChannelType fills this list through ref with the dependent
                                // parameters it changed. Those are written only when both
                                // modifyChannelType and the XML write of the triggering parameter
                                // report success.
                                List<Parameter> parameters = new List<Parameter>();
                                switch (convertTo)
                                {
                                    case ConverterList.SYNC3000S12R6:
                                    case ConverterList.SYNC3000S12R4F1:
                                    case ConverterList.SYNC3000S12R2F2:
                                    case ConverterList.SYNC3000S12R4:
                                    case ConverterList.SYNC3000S12R2:
                                    case ConverterList.SYNC3000S12R6M2MGateway:                                                                                          
                                    case ConverterList.SYNC3000S12R6PDC:
                                   {
                                        if (((Channel)protocolchannel).modifyChannelType(hwPortParam, hwPortParam.XmlInnerText, ref parameters, UpdateType.MODIFY))
                                        {
                                            if (devXmlCtrlr.ModifyParameter(protocolchannel, hwPortParam))
                                            {
                                                foreach (Parameter p in parameters)
                                                {
                                                    devXmlCtrlr.ModifyParameter(protocolchannel, p);
                                                }
                                            }
                                        }
                                        // CHTYPE is re-derived after the port, so the channel type
                                        // reflects the port that was just chosen and written.
                                        Parameter chTypeparam_814 = (Parameter)protocolchannel.Parameters["CHTYPE"];
                                        if (((Channel)protocolchannel).modifyChannelType(chTypeparam_814, chTypeparam_814.XmlInnerText, ref parameters, UpdateType.MODIFY))
                                        {
                                            if (devXmlCtrlr.ModifyParameter(protocolchannel, chTypeparam_814))
                                            {
                                                foreach (Parameter p in parameters)
                                                {
                                                    devXmlCtrlr.ModifyParameter(protocolchannel, p);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                    default:
                                        // When leaving the SYNC3000S12 family, CHTYPE is
                                        // re-applied through the controller with its current
                                        // value. The same parameters list is passed as the out
                                        // argument.
                                        if (removeconverter.converterType == ConverterList.SYNC3000S12R6 
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R4F1
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R2F2
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R4
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R2
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R6M2MGateway
                                        || removeconverter.converterType == ConverterList.SYNC3000S12R6PDC)
                                      {
                                        Parameter chTypeparam_814 = (Parameter)protocolchannel.Parameters["CHTYPE"];
                                        ModifyParameter(protocolchannel.Elementkey, chTypeparam_814, chTypeparam_814.XmlInnerText, out parameters, UpdateType.MODIFY);
                                    }
                                    break;
                                }
                           }
                        }
                    }
                }
                else if (child2.ElementType == ElementType.Settings)
                {
                    // For Dialup settings, the port list is rebuilt for convertTo and the cell is
                    // enabled. SYNC1711 and SYNC261 force the stored port to Com2, and SYNC261
                    // also locks the cell. If the setting has no "Port" key, a new Parameter is
                    // used in its place.
                    foreach (GenericObject setting in child2.ChildList)
                    {
                        if (setting.ElementType == ElementType.Dialup)
                        {
                            Parameter hwPortParam = new Parameter();
                            if (setting.Parameters.ContainsKey("Port"))
                            {
                                hwPortParam = (Parameter)setting.Parameters["Port"];
                            }
                            hwPortParam.DisplayList.Clear();
                            foreach (KeyValuePair<string, string> kpr in GenericFunctions.GetComPortDisplayList(convertTo))
                                hwPortParam.DisplayList.Add(new ComboBoxRange(kpr.Key, kpr.Value));
                            hwPortParam.IsCellEnabled = true;
                            if (((Converter)newnode).converterType == ConverterList.SYNC1711)
                            {
                                hwPortParam.XmlInnerText = "Com2";
                            }
                            if (((Converter)newnode).converterType == ConverterList.SYNC261)
                            {
                                hwPortParam.XmlInnerText = "Com2";
                                hwPortParam.IsCellEnabled = false;
                            }
                            // The change is applied through the Dialup object's own
                            // ModifyParameter, so its dependent parameters are handled by that
                            // class.
                            List<Parameter> parameter = new List<Parameter>();
                            ((Dialup)setting).ModifyParameter(hwPortParam, hwPortParam.XmlInnerText, out parameter, UpdateType.MODIFY);
                        }
                    }
                }
            }
            // In this second pass, DLMSMaster channels recompute MFSS and write it directly to the
            // XML. The break after the first ProtocolConfiguration child means only that first
            // group of channels is visited.
            foreach (GenericObject child2 in newnode.ChildList)
            {
                if (child2.ElementType == ElementType.ProtocolConfiguration)
                {
                    foreach (GenericObject protocolchannel in child2.ChildList)
                    {
                        if (protocolchannel is Channel && protocolchannel.ProtocolType.Equals(ProtocolList.getProtocol("DLMSMaster")))
                        {
                            Parameter oldMfss = (Parameter)protocolchannel.Parameters["MFSS"];
                            oldMfss.XmlInnerText = oldMfss.CellValue = ((DLMSMasterChannel)protocolchannel).getMaximumFileStorageSize();
                            devXmlCtrlr.ModifyParameter(protocolchannel, oldMfss);
                        }
                    }
                    break;
                }
            }

            // This step finds the LanSettings node under Settings/Network and renames SNMP to
            // follow the converter. With several LanSettings nodes, the last one seen is kept.
            // Only the first Settings child is searched because of the break below.
            GenericObject ip = null;
            foreach (GenericObject settings in converterObj.ChildList)
            {
                if (settings.ElementType == ElementType.Settings)
                {
                    foreach (GenericObject setting in settings.ChildList)
                    {
                        if (setting.ElementType == ElementType.Network)
                        {
                            foreach (GenericObject child in setting.ChildList)
                            {
                                if (child.ElementType == ElementType.LanSettings)
                                {
                                    ip = child;
                                }
                            }
                        }

                        if (setting.ElementType == ElementType.SNMP)
                        {
                            List<Parameter> parameter = new List<Parameter>();
                            // SNMP sysName is set to the new converter's Name through the
                            // setting's own ModifyParameter.
                            Parameter sysNameParam = (Parameter)setting.Parameters["sysName"];
                            setting.ModifyParameter(sysNameParam, newnode.Name, out parameter, UpdateType.MODIFY);
                        }
                    }
                    break;
                }
            }

            // Every existing LAN interface is detached from ip and dropped from htObjects. The
            // loop runs backwards so that removing an item does not shift the ones still to be
            // visited. ip must have been found above.
            for (int i = ip.ChildList.Count - 1; i > -1; i--)
            {
                GenericObject lanInterface = ip.ChildList[i];
                lanInterface.Parent = null;
                ip.ChildList.Remove(lanInterface);
                htObjects.Remove(lanInterface.Elementkey);
            }
            // New LAN interfaces are created from the gateway names for the new converter type.
            // Creation stops at the first " " entry. For example, {"eth0", "eth1", " "} yields two
            // interfaces, and both are registered in htObjects.
            string[] gateway1s = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null);
            for (int i = 0; i < gateway1s.Length; i++)
            {
                string gateway2 = gateway1s[i];
                if (gateway2 == " ")
                {
                    break;
                }
                GenericObject gatewayobj1 = objCtrlr.CreateLanInterface(ip, gateway2);
                htObjects.Add(gatewayobj1.Elementkey, gatewayobj1);
            }

            // This part finds the first HSB master station under the first HSBMasterChannel and
            // resets its default gateway choices and interfaces for the new type. The message box
            // is shown as soon as such a channel is found, before any station is handled.
            GenericObject hsbMasterStation = null;
            foreach (GenericObject protocols in converterObj.ChildList)
            {
                if (protocols.ElementType == ElementType.ProtocolConfiguration)
                {
                    foreach (GenericObject protocolsChild in protocols.ChildList)
                    {
                        if (protocolsChild is HSBMasterChannel)
                        {
                            MessageBox.Show(Resource.pleaseverifythehsbconfigurationparameters);
                            foreach (GenericObject protocoltype in protocolsChild.ChildList)
                            {
                                if (protocoltype is HSBMasterStation)
                                {
                                    hsbMasterStation = protocoltype;
                                    Parameter defaultGwIfParameter = (Parameter)hsbMasterStation.Parameters["DEFGWIF"];
                                    defaultGwIfParameter.DisplayList.Clear();
                                    // "No Change" is always the first entry, and the fallback
                                    // below depends on that position.
                                    defaultGwIfParameter.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));
                                    // For every target except SYNC3000S12R4F1 and SYNC3000S12R2F2,
                                    // each gateway name becomes a "name:0" choice. Unlike the LAN
                                    // loop, a " " entry does not stop the loop here: it adds
                                    // "lan0:0" and the loop continues.
                                    if (convertTo != ConverterList.SYNC3000S12R4F1 && convertTo != ConverterList.SYNC3000S12R2F2)
                                    {
                                        gateway1s = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null);
                                        for (int i = 0; i < gateway1s.Length; i++)
                                        {
                                            string gateway2 = gateway1s[i];
                                            if (gateway2 == " ")
                                            {
                                                defaultGwIfParameter.DisplayList.Add(new ComboBoxRange("lan0:0"));
                                            }
                                            else
                                            {
                                                // Bonded ports are offered under their bond names.
                                                // On SYNC3000S12R6, SYNC3000S12R4, SYNC3000S12R6PDC
                                                // and SYNC3000S12R6M2MGateway, eth4 maps to bond0:0
                                                // and eth5 to bond1:0. On SYNC3000S12R2 and SYNC261,
                                                // eth2 maps to bond0:0. For example, eth1 always
                                                // becomes eth1:0.
                                                switch (convertTo)
                                                {
                                                    case ConverterList.SYNC3000S12R6:
                                                    case ConverterList.SYNC3000S12R4:                                              
                                                    case ConverterList.SYNC3000S12R6PDC:
                                                    case ConverterList.SYNC3000S12R6M2MGateway:
                                                   {
                                                        if (gateway2.Equals("eth4"))
                                                            defaultGwIfParameter.DisplayList.Add(new ComboBoxRange("bond0:0"));
                                                        else if (gateway2.Equals("eth5"))
                                                            defaultGwIfParameter.DisplayList.Add(new ComboBoxRange("bond1:0"));
                                                        else defaultGwIfParameter.DisplayList.Add(new ComboBoxRange(gateway2 + ":0"));
                                                        break;
                                                    }
                                                    case ConverterList.SYNC3000S12R2:
                                                    case ConverterList.SYNC261:
                                                       {
                                                        if (gateway2.Equals("eth2"))
                                                            defaultGwIfParameter.DisplayList.Add(new ComboBoxRange("bond0:0"));
                                                        else defaultGwIfParameter.DisplayList.Add(new ComboBoxRange(gateway2 + ":0"));
                                                            break;
                                                        }
                                                    default:
                                                       defaultGwIfParameter.DisplayList.Add(new ComboBoxRange(gateway2 + ":0"));
                                                       break;
                                                }

                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For the two F variants, the list depends on the
                                        // converter's Eport parameter. Only names whose last digit
                                        // is below 4 are offered, so eth3 gives eth3:0 while eth5
                                        // is skipped. Convert.ToInt16 throws if the last character
                                        // is not a digit.
                                        Parameter ethPort = (Parameter)newnode.Parameters["Eport"];
                                        gateway1s = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), ethPort);
                                        for (int i = 0; i < gateway1s.Length; i++)
                                        {
                                            string gateway = gateway1s[i];
                                            int nextchar = Convert.ToInt16(gateway.Substring(gateway.Length - 1));
                                            if (nextchar < 4)
                                                defaultGwIfParameter.DisplayList.Add(new ComboBoxRange(gateway + ":0"));
                                        }
                                    }
                                    // The current display text is matched against the rebuilt
                                    // list. If it is not found, the parameter is reset to the
                                    // first entry ("No Change") with stored value NoChange, and
                                    // that reset is written to the XML.
                                    bool found = false;
                                    foreach (ComboBoxRange range in defaultGwIfParameter.DisplayList)
                                    {
                                        if (range.displayText == defaultGwIfParameter.CellValue)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        defaultGwIfParameter.CellValue = ((ComboBoxRange)defaultGwIfParameter.DisplayList[0]).displayText;
                                        defaultGwIfParameter.XmlInnerText = "NoChange";
                                        devXmlCtrlr.ModifyParameter(hsbMasterStation, defaultGwIfParameter);
                                    }
                                    // All existing HSBMasterInterface and HSBRedundantInterface
                                    // children are removed from the lookup, the XML and the child
                                    // list. The loop runs backwards so removals do not skip
                                    // entries. The fresh set is created further down.
                                    for (int j = hsbMasterStation.ChildList.Count - 1; j > -1; j--)
                                    {
                                        GenericObject interfaceobj = (GenericObject)hsbMasterStation.ChildList[j];
                                        if (interfaceobj is HSBMasterInterface)
                                        {
                                            htObjects.Remove(interfaceobj.Elementkey);
                                            devXmlCtrlr.Remove(interfaceobj);
                                            hsbMasterStation.ChildList.Remove(interfaceobj);
                                        }
                                        if (interfaceobj is HSBRedundantInterface)
                                        {
                                            htObjects.Remove(interfaceobj.Elementkey);
                                            devXmlCtrlr.Remove(interfaceobj);
                                            hsbMasterStation.ChildList.Remove(interfaceobj);
                                        }
                                    }
                                    // These three breaks limit the work to the first HSB master
                                    // station, the first HSBMasterChannel and the first
                                    // ProtocolConfiguration child.
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            // Interfaces are recreated only when an HSB master station was found above. The type
            // checks below read ConverterObj, while the gateway lookups read converterObj.
            if (hsbMasterStation != null)
            {
                if (ConverterObj.converterType != ConverterList.SYNC3000S12R4F1 && ConverterObj.converterType != ConverterList.SYNC3000S12R2F2)
                {
                    gateway1s = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), null);
                    for (int i = 0; i < gateway1s.Length; i++)
                    {
                        string gateway = gateway1s[i];
                        bool proceed = true;
                        GenericObject hsbinterface = null;
                        int nextchar = 0;
                        // A " " gateway entry becomes the lan0 interface with index 0, and the
                        // loop keeps going. Other names take their index from the last character,
                        // for example "eth3" gives 3.
                        if (gateway == " ")
                        {
                            nextchar = 0;
                            hsbinterface = objCtrlr.CreateHSBInterface(hsbMasterStation, "lan0", nextchar);
                        }
                        else
                        {
                            nextchar = Convert.ToInt16(gateway.Substring(gateway.Length - 1));
                            // The index limit depends on the family. SYNC3000S12R6, SYNC3000S12R4,
                            // SYNC3000S12R6M2MGateway and SYNC3000S12R6PDC accept indices 0–5, and
                            // SYNC3000S12R2 and SYNC261 accept 0–1. Any other type accepts every
                            // index.
                            if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 
                              || ConverterObj.converterType == ConverterList.SYNC3000S12R4
                              || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway
                              || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC)
                            {
                                if (nextchar < 6)
                                {
                                    hsbinterface = objCtrlr.CreateHSBInterface(hsbMasterStation, gateway, nextchar);
                                }
                                else
                                    proceed = false;

                            }
                            else if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                            {
                                if (nextchar < 2)
                                {
                                    hsbinterface = objCtrlr.CreateHSBInterface(hsbMasterStation, gateway, nextchar);
                                }
                                else
                                    proceed = false;
                            }                          
                            else
                                hsbinterface = objCtrlr.CreateHSBInterface(hsbMasterStation, gateway, nextchar);

                        }
                        // When proceed is false, no interface was created, so nothing is
                        // registered or inserted for that gateway name.
                        if (proceed)
                        {
                            htObjects.Add(hsbinterface.Elementkey, hsbinterface);
                            devXmlCtrlr.InsertToXML(hsbMasterStation, hsbinterface);
                        }
                    }
                }
                else
                {
                    // For the two F variants, the names again come from the Eport-based lookup,
                    // and every index below 6 gets an HSB interface. Each one is registered in
                    // htObjects and inserted into the XML under the station.
                    Parameter ethPort = (Parameter)converterObj.Parameters["Eport"];
                    GenericObject hsbinterface = null;
                    gateway1s = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), ethPort);
                    for (int i = 0; i < gateway1s.Length; i++)
                    {
                        string gateway = gateway1s[i];
                        int nextchar = Convert.ToInt16(gateway.Substring(gateway.Length - 1));
                        if (nextchar < 6)
                        {
                            hsbinterface = objCtrlr.CreateHSBInterface(hsbMasterStation, gateway, nextchar);
                            htObjects.Add(hsbinterface.Elementkey, hsbinterface);
                            devXmlCtrlr.InsertToXML(hsbMasterStation, hsbinterface);
                        }
                    }
                }
                // Redundant bond interfaces are added after the physical ones. The first
                // four-model group gets bond0 and bond1 with indices 4 and 5. SYNC3000S12R2 and
                // SYNC261 get bond0 with index 2. The two F variants get bond0 with index 4.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 
                  || ConverterObj.converterType == ConverterList.SYNC3000S12R4   
                  || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC
                  || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    GenericObject redundanInterface = null;
                    for (int i = 0; i < 2; i++)
                    {
                        // For i = 1, this gives the name "bond1" with index 5. Each redundant
                        // interface is then linked to the converter through addReduntantInterface
                        // before it is registered and inserted.
                        redundanInterface = objCtrlr.CreateHSBRedundantInterface(hsbMasterStation, "bond" + i, i + 4);
                        ((HSBRedundantInterface)redundanInterface).addReduntantInterface((Converter)converterObj);
                        htObjects.Add(redundanInterface.Elementkey, redundanInterface);
                        devXmlCtrlr.InsertToXML(hsbMasterStation, redundanInterface);
                    }
                }
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                {
                    GenericObject redundanInterface = null;
                    for (int i = 0; i < 1; i++)
                    {
                        redundanInterface = objCtrlr.CreateHSBRedundantInterface(hsbMasterStation, "bond" + i, i + 2);
                        ((HSBRedundantInterface)redundanInterface).addReduntantInterface((Converter)converterObj);
                        htObjects.Add(redundanInterface.Elementkey, redundanInterface);
                        devXmlCtrlr.InsertToXML(hsbMasterStation, redundanInterface);
                    }
                }
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R4F1 || ConverterObj.converterType == ConverterList.SYNC3000S12R2F2)
                {
                    GenericObject redundanInterface = null;
                    for (int i = 0; i < 1; i++)
                    {
                        redundanInterface = objCtrlr.CreateHSBRedundantInterface(hsbMasterStation, "bond" + i, i + 4);
                        ((HSBRedundantInterface)redundanInterface).addReduntantInterface((Converter)converterObj);
                        htObjects.Add(redundanInterface.Elementkey, redundanInterface);
                        devXmlCtrlr.InsertToXML(hsbMasterStation, redundanInterface);
                    }
                }
            }
            // In the third pass, Station children of channels whose ProtocolType equals
            // "DNP_TCP_Slave", "DNP_Serial_Slave" or "IEC_104_Slave" have EVTDB re-applied with
            // their current value. This goes through the station's own ModifyParameter so that
            // dependent values are recomputed for the new converter.
            foreach (GenericObject child2 in newnode.ChildList)
            {
                if (child2.ElementType == ElementType.ProtocolConfiguration)
                {
                    foreach (GenericObject protocolchannel in child2.ChildList)
                    {
                        if (protocolchannel is Channel && (protocolchannel.ProtocolType.Equals("DNP_TCP_Slave")
                           || protocolchannel.ProtocolType.Equals("DNP_Serial_Slave") || protocolchannel.ProtocolType.Equals("IEC_104_Slave")))
                        {
                            foreach (GenericObject station in protocolchannel.ChildList)
                            {
                                if (station is Station)
                                {
                                    // The EVTDB lookup result is null-checked, so stations without
                                    // that key are skipped.
                                    Parameter eventDatabaseparam = (Parameter)station.Parameters["EVTDB"];
                                    if (eventDatabaseparam != null)
                                    {
                                        List<Parameter> parameters = new List<Parameter>();
                                        station.ModifyParameter(eventDatabaseparam, eventDatabaseparam.XmlInnerText, out parameters, UpdateType.MODIFY);
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // The returned node is the same object now held in converterObj and registered in
            // htObjects under its Elementkey.
            return newnode;
        }
    }
}
