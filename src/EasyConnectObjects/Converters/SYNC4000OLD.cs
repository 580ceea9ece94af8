/*
 * Sets up a converter model whose fixed hardware counts are preset and locked, and whose editable
 * settings all pass through one checking method. The constructor keys the object, attaches it to
 * its parent, fills the base parameter table with this model's defaults, and only then sets the
 * display name. ModifyParameter rejects edits to read-only keys and runs the shared name, company
 * and location validators. It then adjusts dependent logging and CONVERTER_SDBEDB cells and, once
 * every check has passed, stores the display and XML forms of the new value. The dependent cells
 * it touches are returned in changedParamList so the caller can redraw them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters 
{
    class SYNC4000OLD : Converter
    {
        #region Constructor And InitializeParameters
        /// <summary>
        /// The key is built from ElementType, converterType and deviceID. The object joins
        /// Parent.ChildList before its parameters exist, and Name is set only after
        /// InitializeParameters has written the default device name.
        /// </summary>
        public SYNC4000OLD(GenericObject parent, string deviceID)
        {
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            InitializeParameters();
            Name = GetDisplayName();
        }

        #region InitializeParameters()
        public override void InitializeParameters()
        {
            // The base call creates the parameter entries; the loop below only overwrites keys it
            // recognises and leaves every other entry at its base default.
            base.InitializeParameters();
            Parameter param;
            foreach (DictionaryEntry dicEntry in Parameters)
            {
                param = (Parameter)dicEntry.Value;
                if (dicEntry.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (dicEntry.Key.ToString() == CONVERTER_MODEL)
                {
                    // Only the XML value is set for the model, so the displayed cell keeps
                    // whatever text the base class gave it.
                    param.XmlInnerText = "11";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Port and record counts are fixed here (0 serial, 2 Ethernet, 3 records), and
                    // ModifyParameter refuses any later edit to them.
                    param.CellValue = param.XmlInnerText = "0";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "2";
                }
                else if (dicEntry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
            }
        }
        #endregion InitializeParameters()

        #endregion Constructor And InitializeParameters

        #region ModifyParameter()
        /// <summary>
        /// Returns false to reject an edit and leaves param unchanged. On success it writes both
        /// CellValue and XmlInnerText and may alter dependent parameters, which it lists in
        /// changedParamList.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Created before any early return, so the out list is non-null on every path and empty
            // when an edit is rejected early.
            changedParamList = new List<Parameter>();

            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The flag passed to the validators is true for every mode except LOAD, so values
                // read back in LOAD mode are checked with it off.
                if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Location name and code are validated as one concatenated string, name first: the
                // incoming code is joined to the stored name. The CONVERTER_LOCNAME branch below
                // does the same with the roles swapped.
                if (!ValidateLocNameCode(((Parameter)this.Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)this.Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)))
                {
                    return false;
                }
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logTypeParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Turning instant logging off locks both cells and resets them to type 1 (shown as
                // Periodic) and interval 900, so a later re-enable starts from those values.
                if (newXmlValue == "0")
                {
                    logTypeParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logTypeParam.CellValue = "Periodic";
                    logTypeParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logTypeParam.IsCellEnabled = true;
                    // On enable, the interval becomes editable only when the stored log type is 1;
                    // any other type forces the interval back to 900 and locks it.
                    if (logTypeParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                changedParamList.Add(logTypeParam);
                changedParamList.Add(logIntervalParam);
            }

            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }
            // Any value other than 1 locks CONVERTER_SDBEDB and resets it to 0, shown as Disable.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter logTypeParam = (Parameter)Parameters[CONVERTER_SDBEDB];

                if (newXmlValue == "1")
                {
                    logTypeParam.IsCellEnabled = true;
                }
                else
                {
                    logTypeParam.IsCellEnabled = false;
                    logTypeParam.XmlInnerText = "0";
                    logTypeParam.CellValue = "Disable";
                }
                changedParamList.Add(logTypeParam);
            }

            // Reached only after every check has passed. The display text comes from the
            // parameter's own mapping of the XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }

            return true;
        }
        #endregion ModifyParameter()
    }
}
