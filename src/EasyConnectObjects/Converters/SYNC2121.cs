/*
 * Defines one converter model on top of the Converter base class: the base supplies the common
 * parameter table, and this class fixes model-specific values. The constructor sets the converter
 * type, builds the element key from it and the device ID, joins the parent's child list, fills the
 * parameters and sets Name. Edits all pass through ModifyParameter. It refuses fixed hardware
 * keys, validates naming fields, propagates changes to data-log and DBMON dependents, and writes
 * the edited value last. Dependents it modified are handed back in changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Converter device class comprises all the the parameters of the device along with validations.
    /// </summary>
    class SYNC2121 : Converter
    {
        /// <summary>
        /// The key depends on converterType, so that is set first; Name is computed after parameter
        /// setup, the same way ModifyParameter refreshes it after a name edit.
        /// </summary>
        public SYNC2121(GenericObject parent, string deviceID)
        {

            converterType = ConverterList.SYNC2121;                

            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            // The object places itself in the parent's ChildList while being constructed.
            Parent.ChildList.Add(this);

            // The display name is a fixed string, not derived from the enum member.
            displayName = "SYNC2121-Feeder RTU";

            InitializeParameters();
            Name = GetDisplayName();
        }

        #region Override Methods

        /// <summary>
        /// To Initialize the Parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            // Must run first, since the loop only rewrites values of keys the base already added.
            base.InitializeParameters(); //To add the common parameters

            foreach (DictionaryEntry param in Parameters)
            {
                // Each entry's value is changed in place; the collection itself is not modified,
                // so the foreach is safe to continue.
                Parameter item = (Parameter)param.Value;

                if (param.Key.ToString() == CONVERTER_NAME)
                {
                    item.CellValue = item.XmlInnerText = GetDefaultDeviceName();
                }
                else if (param.Key.ToString() == CONVERTER_MODEL)
                {
                    // The shown model text and the stored code "31" are separate values.
                    item.CellValue = "SYNC2121-Feeder RTU";
                    item.XmlInnerText = "31";
                }
                else if (param.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Fixed per model; ModifyParameter rejects edits to the port-count and
                    // disturbance-record keys.
                    item.CellValue = item.XmlInnerText = "4";
                }
                else if (param.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    item.CellValue = item.XmlInnerText = "1";
                }
                else if (param.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    item.CellValue = item.XmlInnerText = "3";
                }
                else if (param.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    // This default stays editable, because the log-file-size key is not among the
                    // keys ModifyParameter refuses.
                    item.CellValue = item.XmlInnerText = "512";
                }
            }
        }

        /// <summary>
        /// Modify the paarmeter value.
        /// </summary>
        /// <param name="param">the parameter object</param>
        /// <param name="newXmlValue">the new value, stored as a string on all cases</param>
        /// <param name="changedParamList">the list of changes</param>
        /// <returns>true if ok</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Out parameters must be assigned on every path, so a rejected edit yields an empty
            // list.
            changedParamList = new List<Parameter>();

            // Edits to fixed hardware keys return false before anything is changed.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }
            if (param.Key == CONVERTER_NAME)
            {
                // True is passed for every mode except LOAD. All checks run before the first
                // write, so a false result leaves the table intact.
                if (!ValidateDevName(newXmlValue, !(mode == UpdateType.LOAD))) return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, !(mode == UpdateType.LOAD))) return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The location is checked as stored name plus new code, e.g. "ABC" and "12"
                // checked as "ABC12".
                if (!ValidateLocNameCode((((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue), !(mode == UpdateType.LOAD))) return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Reverse order of the same check: the new name is followed by the stored code.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, !(mode == UpdateType.LOAD))) return false;
            }

            #region Instantaneous DataLogs
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogTime = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Switching logging off locks both dependents and resets them: type to Periodic
                // ("1") and interval to "900".
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = dataLogTime.IsCellEnabled = false;
                    dataLogType.CellValue = GlobalData.EnumDataLogsType.Periodic.ToString();
                    dataLogType.XmlInnerText = "1";
                    dataLogTime.XmlInnerText = dataLogTime.CellValue = "900"; //Default
                }
                else
                {
                    dataLogType.IsCellEnabled = true;
                    // Any value but "0" means enabled. The interval unlocks only if the stored
                    // type is already "1"; otherwise it is locked and reset to "900".
                    if (dataLogType.XmlInnerText == "1")
                    {
                        dataLogTime.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogTime.IsCellEnabled = false;
                        dataLogTime.XmlInnerText = dataLogTime.CellValue = "900"; //Default
                    }
                }
                // Both dependents go into the list in either branch.
                changedParamList.Add((Parameter)dataLogType);
                changedParamList.Add((Parameter)dataLogTime);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter dataLogTime = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // Type "1" unlocks the interval; any other type locks it at "900".
                if (newXmlValue == "1")
                {
                    dataLogTime.IsCellEnabled = true;
                }
                else
                {
                    dataLogTime.IsCellEnabled = false;
                    dataLogTime.XmlInnerText = dataLogTime.CellValue = "900"; //Default
                }
                changedParamList.Add((Parameter)dataLogTime);
            }
            #endregion

            #region DBMON

            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter backup = (Parameter)Parameters[CONVERTER_SDBEDB];
                // The backup setting follows DBMON: "1" unlocks it, and anything else locks it and
                // resets it to "0", shown as Disable.
                if (newXmlValue == "1")
                {
                    backup.IsCellEnabled = true;
                }
                else
                {
                    backup.IsCellEnabled = false;
                    backup.XmlInnerText = "0";
                    backup.CellValue = GlobalData.EnumSelLogicPage2.Disable.ToString();
                }
                changedParamList.Add(backup);
            }

            #endregion

            // The edited parameter is stored last, after any dependents, with its display text
            // produced by GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Name is refreshed after the new name is stored.
            if (param.Key == CONVERTER_NAME)
                Name = GetDisplayName();

            return true;
        }



        #endregion
    }
}
