/*
 * Models a converter that registers with its parent on construction and seeds the shared parameter
 * table with its own hardware figures. InitializeParameters first lets the base class create every
 * shared key, then rewrites name, model, port counts and disturbance-record count in place.
 * ModifyParameter is the single gate for edits. It refuses the fixed hardware values, runs name,
 * company and location checks, and cascades changes from the data-log and DBMONEN switches onto
 * their dependent parameters, which it returns in changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS1R1OEM : Converter
    {
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// converterType must be assigned before CreateKey builds Elementkey from it. displayName
        /// is assigned before InitializeParameters and GetDisplayName, so both find it set.
        /// </summary>
        public ConverterKSGLS1R1OEM(GenericObject parent, string deviceID)
        {
            converterType = ConverterList.KSGLS1R1OEM;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = ConverterList.KSGLS1R1OEM.ToString();
            InitializeParameters();
            Name = GetDisplayName();
        }


        /// <summary>
        /// The base call must come first so the keys matched below already exist. Unmatched
        /// parameters keep their base values, and only Parameter fields change inside the loop, not
        /// the dictionary being enumerated.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            foreach (DictionaryEntry DE in Parameters)
            {
                Parameter param = (Parameter)DE.Value;


                if (DE.Key.ToString() == CONVERTER_NAME)
                {
                    // The cell and the XML text start with the same default device name.
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (DE.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid cell gets the type label and the XML gets the code "13".
                    param.CellValue = "KSGLS1R1OEM";
                    param.XmlInnerText = "13";
                }
                else if (DE.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Convert.ToString(1) yields "1", the single serial port count stored in both
                    // views.
                    param.CellValue = param.XmlInnerText = Convert.ToString(1);

                }
                else if (DE.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {

                    // These counts are locked; ModifyParameter returns false for any edit to them.
                    param.CellValue = param.XmlInnerText = "1";

                }
                else if (DE.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {

                    param.CellValue = param.XmlInnerText = "3";

                }
            }
        }


        /// <summary>
        /// Returns false to reject an edit, with nothing written to param, and true once the new
        /// value is stored. changedParamList lists only the other parameters altered as a side
        /// effect.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is assigned before any return so it is never null for the caller.
            changedParamList = new List<Parameter>();

            // The read-only hardware and version fields are rejected before any validation or
            // write.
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
                // The flag passed to each validator is false only when mode is LOAD. A failed
                // check returns false before any write.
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
                // The check sees stored location name plus new code; for example, "XY" and "3" are
                // validated as "XY3".
                if (ValidateLocNameCode((((Parameter)(Parameters[CONVERTER_LOCNAME])).XmlInnerText) + newXmlValue, (mode != UpdateType.LOAD)) == false)
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // For a name edit the order is new name then stored code, matching the code check
                // above.
                if (ValidateLocNameCode(newXmlValue + (((Parameter)(Parameters[CONVERTER_LOCCODE])).XmlInnerText), (mode != UpdateType.LOAD)) == false)
                    return false;
            }

            // An incoming "0" switches logging off; every other string is treated as on.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter param2 = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter param3 = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    // Switching off disables both dependents and resets them to type "1"/Periodic
                    // and interval "900".
                    param2.IsCellEnabled = param3.IsCellEnabled = false;
                    param2.CellValue = "Periodic";
                    param2.XmlInnerText = "1";
                    param3.XmlInnerText = param3.CellValue = "900";
                }
                else
                {
                    param2.IsCellEnabled = true;
                    // On enable, the interval unlocks only if the stored type is already "1";
                    // otherwise it is pinned at "900".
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
                // Both dependents are returned whether logging was switched on or off.
                changedParamList.Add(param2);
                changedParamList.Add(param3);
            }

            // The interval follows the new type value: "1" enables it, and any other value
            // disables it and restores "900".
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

            // Only "1" enables SDBEDB. Anything else disables it and sets it to "0" with the
            // display text "Disable".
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

            // GetDisplayValue turns the new XML text into the cell text, and then the raw text is
            // stored.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Only a name edit refreshes Name, and this happens after the new text is in place.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }
}
