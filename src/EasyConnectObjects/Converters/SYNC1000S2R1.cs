/*
 * Models one SYNC1000 converter in the device tree: the constructor keys the object, attaches it
 * to its parent and fills its parameter table, and ModifyParameter is the gate for later edits to
 * that table. InitializeParameters lets the base class build the shared parameter set and then
 * overwrites the identity values for this model. ModifyParameter rejects fixed fields, validates
 * names and locations, adjusts dependent parameters and only then stores the new value. The
 * dependents it touched are returned in changedParamList so the caller can refresh them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Represents a metering concentrator device
    /// </summary>
    class SYNC1000S2R1 : Converter
    {
        /// <summary>
        /// Constructor to initialize the properties
        /// </summary>
        /// <param name="parent">indicates the parent object</param>
        public SYNC1000S2R1(GenericObject parent, string deviceID)
        {
            // The converter type must be set before the key is built, because CreateKey takes it
            // together with the element type and the device ID.
            converterType = GlobalData.ConverterList.SYNC1000;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // Registers this converter in its parent's child list, so the object is reachable from
            // the tree as soon as construction ends.
            Parent.ChildList.Add(this);
            displayName = GlobalData.ConverterList.SYNC1000.ToString();
            // Name is taken from GetDisplayName only after the parameter table has been
            // initialized.
            InitializeParameters();
            Name = this.GetDisplayName();
        }

        /// <summary>
        /// Method to initialize properties
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call builds the common parameter set; the loop below only rewrites values
            // of entries that call created and adds none.
            base.InitializeParameters();

            Parameter tempParam;
            // Parameters is enumerated as DictionaryEntry pairs, so each key is compared as a
            // string and each value is cast back to Parameter. Changing a Parameter's fields does
            // not alter the collection, so the enumeration stays valid.
            foreach (DictionaryEntry key in base.Parameters)
            {
                tempParam = (Parameter)key.Value;
                if (key.Key.ToString() == Converter.CONVERTER_NAME)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = GetDefaultDeviceName();
                }
                else if (key.Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The grid shows the model name while the XML stores the code "16", so the two
                    // fields are set separately.
                    tempParam.CellValue = "SYNC1000";
                    tempParam.XmlInnerText = "16";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    // Port and record counts are fixed for this model, and ModifyParameter refuses
                    // later edits to them.
                    tempParam.CellValue = tempParam.XmlInnerText = "2";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = "1";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = "3";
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
            // The list is created before any early return, so callers receive an empty list rather
            // than null even when the change is rejected.
            changedParamList = new List<Parameter>();
            // Identity and capacity fields are read-only; returning false here leaves the
            // parameter unchanged.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)  //parameter is not editable, so return false
            {
                return (false);
            }
            if (param.Key == CONVERTER_NAME)
            {
                // The second argument is true unless the update comes from LOAD. A failing check
                // returns before anything is written, so a rejected value leaves all parameters as
                // they were.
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
                // Location name and code are validated as one string, name first: with a stored
                // name "ABC" and a new code "01" the checked text is "ABC01".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Mirror of the code case: the new name is joined to the stored code, keeping the
                // name-then-code order.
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

                // Turning instant logging off with "0" locks both dependents and resets them: type
                // XML "1" shown as "Periodic", and interval "900".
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
                    // Any value other than "0" unlocks the log type. The interval becomes editable
                    // only if the stored type is "1"; otherwise it is locked back at 900.
                    if (rcdEnable.XmlInnerText == "1")
                        rcdinterval.IsCellEnabled = true;
                    else
                    {
                        rcdinterval.IsCellEnabled = false;
                        rcdinterval.XmlInnerText = rcdinterval.CellValue = "900";
                    }
                }
                // Both dependents are reported in either branch so the caller can redraw them.
                changedParamList.Add(rcdEnable);
                changedParamList.Add(rcdinterval);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter rcdinterval;
                rcdinterval = (Parameter)this.Parameters[Converter.CONVERTOR_DATA_LOG_INTERVAL];
                // Here the new type value decides: "1" unlocks the interval, and anything else
                // locks it and restores 900.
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

                // Only "1" unlocks the dependent; every other value locks it and forces XML "0"
                // shown as "Disable".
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
            // Display text comes from GetDisplayValue for the new XML value, while XmlInnerText
            // keeps the raw value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is refreshed from GetDisplayName only after the new name has been stored.
            if (param.Key == CONVERTER_NAME)
            {
                Name = this.GetDisplayName();
            }
            return (true);
        }
    }
}
