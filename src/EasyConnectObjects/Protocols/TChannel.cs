/*
 * Holds a channel element's parameters and keeps its CHTYPE and duplex-mode parameters consistent
 * when the channel type or COM port changes. modifyChannelType is called with the parameter being
 * edited and its new XML value. It rewrites the affected sibling parameters in place and appends
 * them to the caller's changedParamList. The duplex parameter is looked up under whichever of the
 * keys CM, CHMODE or CHMOD the channel has, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class TChannel : GenericObject
    {
        public int TChannelNo = 0;
        protected Dictionary<string, int> rowColIndexTable;

        public string DisplayNameInSerialPortSettings;
        /// <summary>
        /// Only sets ElementType; parameters are added by derived channel types.
        /// </summary>
        public TChannel()
        {
            this.ElementType = ElementType.TChannel;
        }

        // Override InitializeParameters
        public override void InitializeParameters()
        {
        }

        //UpdateTchannelTypeParam
        /// <summary>
        /// Update the half duplex & type value w.r.t the change in port
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool  modifyChannelType(Parameter param, string newXmlValue, ref List<Parameter> changedParamList,UpdateType mode) 
        {

            // When CHTYPE becomes RS485, the duplex mode is forced to a half-duplex entry and
            // locked. This branch does not add anything to changedParamList.
            if (param.Key == "CHTYPE")
            {
                Parameter half_fulll_param=null;
                // The first key present among CM, CHMODE and CHMOD is used; CHMOD is read without
                // a Contains check, and the null test below handles a channel where the lookup
                // yields nothing.
                if (Parameters.Contains("CM"))
                    half_fulll_param = (Parameter)Parameters["CM"];
                else if (Parameters.Contains("CHMODE"))
                    half_fulll_param = (Parameter)Parameters["CHMODE"];
                else
                    half_fulll_param = (Parameter)Parameters["CHMOD"];
                if (newXmlValue=="RS485")
                {
                    if (half_fulll_param != null)
                    {

                        string half_duplexValue = string.Empty;
                        // The loop does not break, so the last entry whose text contains "Half"
                        // (case-sensitive) wins; e.g. entries "Full Duplex", "Half Duplex" give
                        // "Half Duplex".
                        foreach (ComboBoxRange cb in half_fulll_param.DisplayList)
                        {
                            if (cb.displayText.Contains("Half"))
                            {
                                half_duplexValue = cb.displayText.ToString();
                            }
                        }                        
                        // If no entry contains "Half", the value is left as it was, but the cell
                        // is still disabled.
                        if (half_duplexValue != string.Empty)
                            half_fulll_param.CellValue = half_fulll_param.XmlInnerText = half_duplexValue;
                        half_fulll_param.IsCellEnabled = false;
                    }
                }
            }
            // The key is matched in both spellings so one method serves both naming styles.
            if (param.Key == "Port" || param.Key=="PORT")//for MODBUS port key is "PORT" other it is "Port"
            {
                // Ports Com9 to Com12 force RS485 and select the first entry equal to "half
                // duplex" ignoring case. Unlike the CHTYPE branch above, the duplex cell stays
                // editable here.
                if (newXmlValue == "Com9" || newXmlValue == "Com10" || newXmlValue == "Com11" || newXmlValue == "Com12")
                {
                    Parameter type_param = (Parameter)Parameters["CHTYPE"];
                    Parameter half_fulll_param = null;
                    if (Parameters.Contains("CM"))
                        half_fulll_param = (Parameter)Parameters["CM"];
                    else if (Parameters.Contains("CHMODE"))
                        half_fulll_param = (Parameter)Parameters["CHMODE"];
                    else
                        half_fulll_param = (Parameter)Parameters["CHMOD"];
                    if (type_param != null)
                    {

                        type_param.CellValue = type_param.XmlInnerText = "RS485";
                        changedParamList.Add(type_param);
                    }
                    if (half_fulll_param != null)
                    {
                        foreach (ComboBoxRange cb in half_fulll_param.DisplayList)
                        {
                            if (cb.displayText.ToLower() == "half duplex")
                            {
                                half_fulll_param.CellValue = half_fulll_param.XmlInnerText = cb.displayText;
                                changedParamList.Add(half_fulll_param);
                                break;
                            }
                        }
                    }
                }
                // Ports Com5 to Com8 force RS232. The duplex cell is locked for every protocol
                // except SEL_Master, and its value is not changed. Any other port value leaves all
                // parameters untouched.
                if (newXmlValue == "Com5" || newXmlValue == "Com6" || newXmlValue == "Com7" || newXmlValue == "Com8")
                {
                    Parameter type_param = (Parameter)Parameters["CHTYPE"];
                    type_param.CellValue = type_param.XmlInnerText = "RS232";
                    Parameter half_fulll_param = null;
                    if (Parameters.Contains("CM"))
                        half_fulll_param = (Parameter)Parameters["CM"];
                    else if (Parameters.Contains("CHMODE"))
                        half_fulll_param = (Parameter)Parameters["CHMODE"];
                    else
                        half_fulll_param = (Parameter)Parameters["CHMOD"];
                    if (half_fulll_param != null)
                    {
                        if (ProtocolType != ProtocolList.getProtocol("SEL_Master"))
                        {
                            half_fulll_param.IsCellEnabled = false;
                        }
                    }
                    // Only CHTYPE is reported as changed for these ports, since the duplex value
                    // itself is not rewritten.
                    changedParamList.Add(type_param);
                }
            }
            // Every path returns true, so callers cannot tell from the result whether anything was
            // changed.
            return true;// the return type is called  for initial check checking if complete or basic...in the later time is used to check if any combo value is being reset due to port.
        }// modifyChannelType
    }
}
