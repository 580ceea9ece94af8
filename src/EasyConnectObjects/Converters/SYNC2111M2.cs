/*
 * Stands for one converter device attached to a parent object, along with its defaults and its
 * rules for edits. The constructor registers the object in the parent's ChildList, builds its key,
 * looks up its display name and calls InitializeParameters, which fills the base parameter table
 * and overwrites a few defaults. ModifyParameter blocks read-only or invalid edits, keeps linked
 * data-log and monitoring parameters consistent and stores the value last. Each Parameter has a
 * text form, CellValue, and a raw form, XmlInnerText; all the checks compare the raw form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// InitializeParameters sets the model, port counts, disturbance records and log size;
    /// ModifyParameter lets only the log size be edited afterwards.
    /// </summary>
    class SYNC2111M2 : Converter
    {        
        #region Constructor
        /// <summary>
        /// converterType is set before the key and the name lookup read it, and Name is read only
        /// once InitializeParameters has put the default device name in place.
        /// </summary>
        public SYNC2111M2(GenericObject parent, String deviceID)
		{
			converterType = ConverterList.SYNC2111M2;
			Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
			this.Parent = parent;
			this.Parent.ChildList.Add(this);
			// The lookup key is the enum member's name as text.
			displayName = modelVariantMap.getLatestConvName(converterType.ToString());
			InitializeParameters();
			Name = GetDisplayName();
		}
        #endregion Constructor

        #region Base Class Methods Overrided

        /// <summary>
        /// The base table is created first; the loop then rewrites the defaults of six keys, and
        /// every other entry keeps its base value. Only the Parameter objects change, never the
        /// table, so the enumeration is unaffected.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            foreach (DictionaryEntry item in Parameters)
            {
                Parameter param = (Parameter)item.Value;
                // Exact, case-sensitive string comparison of keys.
                if (item.Key.ToString() == CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (item.Key.ToString() == CONVERTER_MODEL)
                {
                    // Descriptive text goes to the cell and a numeric code to the raw value; the
                    // two forms are not interchangeable.
                    param.CellValue = "SYNC2111-M2 – Feeder RTU";
                    param.XmlInnerText = "30";
                }
                else if (item.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "4";
                }
                else if (item.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "1";
                }
                else if (item.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                else if (item.Key.ToString() == CONVERTER_PROTLOGFILESIZE) //Protocol Log Size
                {
                    param.CellValue = param.XmlInnerText = "512";
                }
            }
        }

        /// <summary>
        /// All false returns come before any change, so a rejected edit leaves everything
        /// untouched. On true, changedParamList lists the linked parameters this call modified so
        /// the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out parameter has to be assigned on every path; a rejected edit returns the
            // empty list.
            changedParamList = new List<Parameter>();
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;

            if (param.Key == CONVERTER_NAME)
            {
                // The flag is false during LOAD and true for any other mode.
                if (!ValidateDevName(newXmlValue, (!(mode == UpdateType.LOAD))))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, !(mode == UpdateType.LOAD)))
                    return false;
            }

            //Validate Location Name and Code
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Validation sees one joined string, stored name then new code: name "ABC" with
                // code "12" gives "ABC12". The other half comes from its stored XmlInnerText,
                // since this edit is not stored until the end.
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (!(mode == UpdateType.LOAD))))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Joined in reverse: the new name, then the stored code.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (!(mode == UpdateType.LOAD))))
                    return false;
            }
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                // Both entries must already be in Parameters, or the code fails when it first uses
                // them.
                Parameter logType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logInterver = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Disabling with "0" locks both cells, sets the type to raw "1" shown as
                // "Periodic" and resets the interval to "900".
                if (newXmlValue == "0")
                {
                    logType.IsCellEnabled = logInterver.IsCellEnabled = false;
                    logType.CellValue = "Periodic";
                    logType.XmlInnerText = "1";
                    logInterver.CellValue = logInterver.XmlInnerText = "900";
                }
                else
                {
                    logType.IsCellEnabled = true;
                    // The stored type is used because this edit does not change it; the interval
                    // stays editable only for type "1".
                    if (logType.XmlInnerText == "1")
                    {
                        logInterver.IsCellEnabled = true;
                    }
                    else
                    {
                        logInterver.IsCellEnabled = false;
                        logInterver.CellValue = logInterver.XmlInnerText = "900";
                    }
                }
                // Both are returned even when their values did not change.
                changedParamList.Add(logType);
                changedParamList.Add(logInterver);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logInterver = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The incoming type decides here: "1" unlocks the interval, and other values reset
                // it to "900" and lock it.
                if (newXmlValue == "1")
                {
                    logInterver.IsCellEnabled = true;
                }
                else
                {
                    logInterver.IsCellEnabled = false;
                    logInterver.CellValue = logInterver.XmlInnerText = "900";
                }
                changedParamList.Add(logInterver);
            }
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter logEnDB = (Parameter)Parameters[CONVERTER_SDBEDB];
                // With "1" the linked setting is unlocked and keeps its value; any other value
                // locks it at raw "0" shown as "Disable".
                if (newXmlValue == "1")
                {
                    logEnDB.IsCellEnabled = true;
                }
                else
                {
                    logEnDB.IsCellEnabled = false;
                    logEnDB.XmlInnerText = "0";
                    logEnDB.CellValue = "Disable";
                }
                changedParamList.Add(logEnDB);
            }
            // After the linked updates, the edited parameter is stored, with its text form taken
            // from GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // A rename refreshes the object's Name from the newly stored value.
            if (param.Key == CONVERTER_NAME)
                Name = GetDisplayName();
            return true;
        }

        #endregion Base Class Methods Overrided
    }
}
