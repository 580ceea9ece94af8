/*
 * Defines the SYNC1711 converter, which is built on the shared Converter parameter table.
 * Construction keys the object, adds it to its parent and seeds model-specific values over the
 * base defaults, including a protocol log file size. Every later edit goes through
 * ModifyParameter. That method either refuses the value and leaves the table untouched, or applies
 * dependent adjustments first and then stores the value. The adjusted dependents are handed back
 * through changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC1711 : Converter
    {
        /// <summary>
        /// Constructor to initialize the properties
        /// </summary>
        /// <param name="parent">indicates the parent object</param>
        public SYNC1711(GenericObject parent, string deviceID)
        {
            // Assigned first because the key generation below reads converterType.
            converterType = GlobalData.ConverterList.SYNC1711;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // Attaches this object to the parent's children before its parameters exist, so the
            // parent sees it immediately.
            Parent.ChildList.Add(this);
            // Unlike models that look up their display name, this one uses a fixed literal.
            displayName = "SYNC1711-LT Metering Data Concentrator";
            InitializeParameters();
            Name = this.GetDisplayName();
        }

        /// <summary>
        /// Method to initialize properties
        /// </summary>
        public override void InitializeParameters()
        {
            // Base defaults must exist before the loop, which only overwrites matching entries.
            base.InitializeParameters();

            Parameter tempParam;
            // Keys are compared by their string form. Only Parameter fields are changed, not the
            // dictionary itself, so enumerating while assigning is allowed.
            foreach (DictionaryEntry key in base.Parameters)
            {
                tempParam = (Parameter)key.Value;
                if (key.Key.ToString() == Converter.CONVERTER_NAME)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = GetDefaultDeviceName();
                }
                else if (key.Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The cell shows the model text, while the XML value is the code "34".
                    tempParam.CellValue = "SYNC1711-LT Metering Data Concentrator";
                    tempParam.XmlInnerText = "34";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = "3";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = "1";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = "3";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_PROTLOGFILESIZE)
                {
                    // Extra override for this model: the protocol log file size defaults to "512".
                    // It is not in ModifyParameter's read-only list, so it stays editable.
                    tempParam.CellValue = tempParam.XmlInnerText = "512";
                }
            }
        }


        /// <summary>
        /// Method to check for changes in any of its parameters
        /// </summary>
        /// <param name="param">indicates the Parameter object that has changed</param>
        /// <param name="newXmlValue">indicates the new value</param>
        /// <param name="changedParamList">List of parameter objects which has changed</param>
        /// <returns>true if the change has taken place</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Assigned on every path, so even a refused change yields an empty, non-null list.
            changedParamList = new List<Parameter>();
            // Fixed descriptive fields cannot be edited; false means nothing was stored.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)  //parameter is not editable, so return false
            {
                return (false);
            }
            if (param.Key == CONVERTER_NAME)
            {
                // Validation receives true for every mode except LOAD. Because all validations
                // return before any write, a failure changes no parameter.
                if (!ValidateDevName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The stored location name is prefixed to the new code; for example, name "X1" and
                // code "22" are validated as "X122".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // The new name is followed by the stored code, so the pair is always checked in
                // the same order.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter rcdEnable, rcdinterval;
                rcdEnable = (Parameter)this.Parameters[Converter.CONVERTOR_DATA_LOG_TYPE];
                rcdinterval = (Parameter)this.Parameters[Converter.CONVERTOR_DATA_LOG_INTERVAL];

                // "0" forces the log type to XML "1" ("Periodic") and the interval to "900", and
                // disables both cells.
                if (newXmlValue == "0")
                {
                    rcdEnable.IsCellEnabled = rcdinterval.IsCellEnabled = false;
                    rcdEnable.CellValue = "Periodic";
                    rcdEnable.XmlInnerText = "1";
                    rcdinterval.XmlInnerText = rcdinterval.CellValue = "900";
                }
                else
                {
                    rcdEnable.IsCellEnabled = true;
                    // For any other value, the type cell is unlocked and the interval follows the
                    // type currently stored: "1" unlocks it, anything else locks it at 900.
                    if (rcdEnable.XmlInnerText == "1")
                        rcdinterval.IsCellEnabled = true;
                    else
                    {
                        rcdinterval.IsCellEnabled = false;
                        rcdinterval.XmlInnerText = rcdinterval.CellValue = "900";
                    }
                }
                changedParamList.Add(rcdEnable);
                changedParamList.Add(rcdinterval);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter rcdinterval;
                rcdinterval = (Parameter)this.Parameters[Converter.CONVERTOR_DATA_LOG_INTERVAL];
                // The incoming type value drives the interval: "1" makes it editable, and any
                // other value locks it and resets it to 900.
                if (newXmlValue == "1")
                {
                    rcdinterval.IsCellEnabled = true;
                }
                else
                {
                    rcdinterval.IsCellEnabled = false;
                    rcdinterval.XmlInnerText = rcdinterval.CellValue = "900";
                }
                changedParamList.Add(rcdinterval);
            }
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter dbMonEne;
                dbMonEne = (Parameter)this.Parameters[Converter.CONVERTER_SDBEDB];

                // "1" enables the dependent cell; any other value disables it with XML "0" and
                // display "Disable".
                if (newXmlValue == "1")
                {
                    dbMonEne.IsCellEnabled = true;
                }
                else
                {
                    dbMonEne.IsCellEnabled = false;
                    dbMonEne.XmlInnerText = "0";
                    dbMonEne.CellValue = "Disable";
                }
                changedParamList.Add(dbMonEne);
            }
            // The raw value goes to XmlInnerText and its display form, from GetDisplayValue, goes
            // to CellValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // The object's Name is recomputed only when the name parameter itself changed, and
            // only after the new value is stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = this.GetDisplayName();
            }
            return (true);
        }
    }
}
