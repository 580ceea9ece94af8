/*
 * Base element for RChannel objects. It holds a channel number, a column-index table for
 * subclasses and a label used in serial port settings. Subclasses override InitializeParameters to
 * build their parameters. modifyChannelType keeps the channel type and communication mode
 * consistent with a chosen port or type, and it finds the mode parameter under whichever of the
 * keys CM, CHMODE or CHMOD is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class RChannel : GenericObject
    {
        public int RChannelNo;
        /// <summary>
        /// Declared here but never filled in this class; subclasses build it for their own columns.
        /// </summary>
        protected Dictionary<string, int> rowColIndexTable;

        public string DisplayNameInSerialPortSettings;

        public RChannel()
        {
            ElementType = ElementType.RChannel;
        }

        /// <summary>
        /// This method is overridden by each channel for initializing the default parameters
        /// for all the columns of the grview
        /// </summary>
        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// Appends to the caller's list without clearing it and always returns true, so it never
        /// rejects an edit.
        /// </summary>
        public bool modifyChannelType(Parameter param, string newXmlValue, ref List<Parameter> changedParamList, UpdateType mode)
        {
            if (param.Key == "CHTYPE")
            {
                Parameter paramMode = null;

                // The first key present wins, checked in the order CM, CHMODE, CHMOD.
                if (Parameters.Contains("CM"))
                    paramMode = (Parameter)Parameters["CM"];
                else if (Parameters.Contains("CHMODE"))
                    paramMode = (Parameter)Parameters["CHMODE"];
                else
                    paramMode = (Parameter)Parameters["CHMOD"];

                // RS485 forces half duplex. The loop keeps the last display entry whose text
                // contains "Half", and the match is case-sensitive. If no entry matches, the value
                // is left unchanged but the cell is still disabled. The mode parameter is not
                // added to changedParamList here.
                if (newXmlValue == "RS485")
                {
                    if (paramMode != null)
                    {
                        string halfDuplexText = string.Empty;
                        foreach (ComboBoxRange range in paramMode.DisplayList)
                        {
                            if (range.displayText.Contains("Half"))
                            {
                                halfDuplexText = range.displayText.ToString();
                            }
                        }
                        if (halfDuplexText != string.Empty)
                        {
                            paramMode.CellValue = paramMode.XmlInnerText = halfDuplexText;
                        }
                        paramMode.IsCellEnabled = false;
                    }
                }
            }

            // Accepts the port key spelled either "Port" or "PORT".
            if (param.Key == "Port"||param.Key=="PORT")
            {
                // Com9 to Com12 force RS485 and the first mode entry equal to "half duplex" when
                // compared in lower case. Unlike the type branch above, the mode cell stays
                // editable.
                if (newXmlValue == "Com9" || newXmlValue == "Com10" || newXmlValue == "Com11" || newXmlValue == "Com12")
                {
                    Parameter param_CHTYPE = (Parameter)this.Parameters["CHTYPE"];
                    Parameter param_CM = null;

                    if (Parameters.Contains("CM"))
                        param_CM = (Parameter)Parameters["CM"];
                    else if (Parameters.Contains("CHMODE"))
                        param_CM = (Parameter)Parameters["CHMODE"];
                    else
                        param_CM = (Parameter)Parameters["CHMOD"];

                    if (param_CHTYPE != null)
                    {
                        param_CHTYPE.CellValue = param_CHTYPE.XmlInnerText = "RS485";
                        changedParamList.Add(param_CHTYPE);
                    }
                    if (param_CM != null)
                    {
                        foreach (ComboBoxRange range in param_CM.DisplayList)
                        {
                            if (range.displayText.ToLower() == "half duplex")
                            {
                                param_CM.CellValue = param_CM.XmlInnerText = range.displayText;
                                changedParamList.Add(param_CM);
                                break;
                            }
                        }
                    }
                }

                // Com5 to Com8 force RS232 and disable the mode cell for every protocol except
                // SEL_Master. Only CHTYPE is reported as changed.
                if (newXmlValue == "Com5" || newXmlValue == "Com6" || newXmlValue == "Com7" || newXmlValue == "Com8")
                {
                    Parameter param_CHTYPE = (Parameter)this.Parameters["CHTYPE"];
                    param_CHTYPE.CellValue = param_CHTYPE.XmlInnerText = "RS232";
                    Parameter param_CM = null;

                    if (Parameters.Contains("CM"))
                        param_CM = (Parameter)Parameters["CM"];
                    else if (Parameters.Contains("CHMODE"))
                        param_CM = (Parameter)Parameters["CHMODE"];
                    else
                        param_CM = (Parameter)Parameters["CHMOD"];

                    if (param_CM != null)
                    {
                        if (this.ProtocolType != ProtocolList.getProtocol("SEL_Master"))
                        {
                            param_CM.IsCellEnabled = false;
                        }
                    }
                    changedParamList.Add(param_CHTYPE);

                }
            }

            return true;
        }
    }
}
