/*
 * Defines a converter device that, once built, registers itself under its parent and fills its
 * parameter table with fixed hardware figures. Every later edit is filtered through
 * ModifyParameter. InitializeParameters lets the base class build the shared parameters, then
 * overwrites the name, model, port counts and disturbance-record count for this type.
 * ModifyParameter does four things: it rejects edits to those fixed values, validates the name,
 * company and location fields, keeps the data-log and SDBEDB settings in step with the switches
 * that govern them, and returns in changedParamList the dependent parameters it touched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Declares no fields; all of its values live in the inherited Parameters table.
    /// </summary>
    class ConverterKSGLS : Converter
    {

        /// <summary>
        /// converterType is set before CreateKey so the key is built from this type. displayName is
        /// set before InitializeParameters and GetDisplayName run, so it is already in place for
        /// them.
        /// </summary>
        public ConverterKSGLS(GenericObject parent, string deviceID)
        {
            converterType = ConverterList.KSGL_S;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = ConverterList.KSGL_S.ToString();
            InitializeParameters();
            Name = GetDisplayName();
        }



        /// <summary>
        /// base.InitializeParameters runs first so every shared key exists. The loop then overrides
        /// only the five keys matched below, and all other parameters keep their base values.
        /// Changing fields of a Parameter inside the foreach is allowed because the dictionary
        /// itself is not modified.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            foreach (DictionaryEntry DE in Parameters)
            {
                Parameter param = (Parameter)DE.Value;


                if (DE.Key.ToString() == CONVERTER_NAME)
                {
                    // The chained assignment gives the grid cell and the XML text the same default
                    // name.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (DE.Key.ToString() == CONVERTER_MODEL)
                {
                    // The two views differ here: the grid shows the type label while the XML
                    // receives the code "4".
                    param.CellValue = "KSGL_S";
                    param.XmlInnerText = "4";
                }
                else if (DE.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Port and record counts are fixed for this type, and ModifyParameter refuses
                    // any later edit to them.
                    param.CellValue = param.XmlInnerText = "2";

                }
                else if (DE.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "1";

                }
                else if (DE.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";

                }
            }
        }


        /// <summary>
        /// A false return rejects the edit and leaves param unwritten. A true return means the new
        /// text was stored in both XmlInnerText and CellValue. changedParamList holds only the
        /// dependents altered here, never param itself.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any early return, so callers receive an empty list
            // even when the edit is rejected.
            changedParamList = new List<Parameter>();

            // Model, version, port counts and record count are read-only; each of these returns
            // false before any validation or write.
            if (param.Key == CONVERTER_MODEL)
            {
                return false;
            }

            if (param.Key == CONVERTER_VERSION)
            {
                return false;
            }

            if (param.Key == CONVERTER_SERIAL_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_ETHERNET_PORTS)
            {
                return false;
            }

            if (param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The second argument is true for every mode except LOAD. On a failed check
                // nothing is written.
                if (ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Location name and code are validated as one string, stored name followed by new
                // code; for example, a stored name "AB" with a new code "7" is checked as "AB7".
                if (ValidateLocNameCode((((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText) + newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // This mirrors the code check: the new name is joined to the stored code.
                if (ValidateLocNameCode(newXmlValue + (((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText), (mode != UpdateType.LOAD)) == false)
                    return false;
            }

            // Only "0" turns instant data logging off; any other value counts as on.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter param2 = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    // While logging is off, the type is forced to "1"/Periodic and the interval to
                    // "900". Turning logging back on then finds type "1" and re-enables the
                    // interval cell.
                    param2.IsCellEnabled = param3.IsCellEnabled = false;
                    param2.CellValue = "Periodic";
                    param2.XmlInnerText = "1";
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                else
                {
                    param2.IsCellEnabled = true;
                    // The interval stays editable only while the stored type is "1"; otherwise it
                    // is locked at "900".
                    if ((param2.XmlInnerText) == "1")
                    {
                        param3.IsCellEnabled = true;
                    }
                    else
                    {
                        param3.IsCellEnabled = false;
                        param3.XmlInnerText = param3.CellValue = "900";
                    }
                }
                // Both dependents are reported whichever branch ran.
                changedParamList.Add(param2);
                changedParamList.Add(param3);
            }

            // The same rule applies, driven by the new type value: "1" unlocks the interval, and
            // anything else locks it and resets it to "900".
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    param3.IsCellEnabled = true;
                }
                else
                {
                    param3.IsCellEnabled = false;
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                changedParamList.Add(param3);
            }

            // SDBEDB follows DBMONEN: only "1" enables it, and any other value disables it and
            // resets it to "0"/"Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter param3 = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    param3.IsCellEnabled = true;
                }
                else
                {
                    param3.IsCellEnabled = false;
                    param3.XmlInnerText = "0";
                    param3.CellValue = "Disable";
                }
                changedParamList.Add(param3);
            }

            // Keys not caught above, along with those that passed validation, arrive here. The
            // display text is derived from the new XML text first, then the raw text is stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is recomputed only for name edits, after the new text has been stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }

    }
}
