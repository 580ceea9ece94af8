/*
 * Defines a feeder converter model whose defaults and edit rules live in two overrides. The
 * constructor registers the object under its parent, builds the parameter set and then derives
 * Name. InitializeParameters lets the base class create the parameters and only rewrites the
 * default values of selected keys. ModifyParameter refuses fixed keys and validates name and
 * location fields. It then adjusts dependent logging and alarm parameters and reports them through
 * changedParamList before storing the new value.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC2111M3 : Converter
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="parent"></param>
        public SYNC2111M3(GenericObject parent, string deviceID)
        {
            // converterType must be set first because the key generation and the model-name lookup
            // below both read it.
            converterType = ConverterList.SYNC2111M3;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            
            // Parameters are built before Name is derived; ModifyParameter refreshes Name in the
            // same order after a device-name edit.
            InitializeParameters();
            Name = GetDisplayName();
        }
       
        #region DefaultParameterValues

        public override void InitializeParameters()
        {

            base.InitializeParameters();
            // Only values of existing entries change inside the loop, and no keys are added; keys
            // not matched here keep whatever default the base class gave them.
            foreach(DictionaryEntry de in Parameters)
            {
                Parameter param = (Parameter)de.Value;
                string def;

                if(de.Key.ToString()== CONVERTER_NAME ) //Device Name
                {
                    param.CellValue=param.XmlInnerText=def = GetDefaultDeviceName();
                }
                else if(de.Key.ToString()== CONVERTER_MODEL ) //Model
                {
                    // For the model, the grid text and the XML value differ: the cell shows the
                    // model text while the XML keeps the numeric converter id.
                    param.CellValue= "SYNC2111-M3 – Feeder RTU";
                    param.XmlInnerText = "31"; //ConverterId
                }
                else if(de.Key.ToString()== CONVERTER_SERIAL_PORTS ) //Serial Ports
                {
                    param.CellValue=param.XmlInnerText=def = "4";
                }
                else if(de.Key.ToString()== CONVERTER_ETHERNET_PORTS ) //Ethernet Ports
                {
                    param.CellValue=param.XmlInnerText=def = "1";
                }
                else if (de.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)//Disturbance Records
                {
                    param.CellValue = param.XmlInnerText = def = "3";
                }
                else if (de.Key.ToString() == CONVERTER_PROTLOGFILESIZE)//Protocol Log File Size
                {
                    param.CellValue = param.XmlInnerText = def = "512";
                }
            }

        }

        #endregion

        /// <summary>
        /// Modify the Converter parameter
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParam"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any early return, so callers get a non-null list even
            // when the change is refused or has no side effects.
            changedParamList = new List<Parameter>();
            // Model, version, port counts and disturbance records are fixed for this model, and
            // any edit to them is refused without touching the parameter.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION
                || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            else
            {
                // Each validator gets true except under UpdateType.LOAD. A false result returns
                // before any value or dependent parameter changes.
                if (param.Key == CONVERTER_NAME)
                {
                    //To disallow device name with same name
                    if (ValidateDevName(newXmlValue, mode != UpdateType.LOAD) == false)
                        return false;
                }
                if (param.Key == CONVERTER_COMPANYNAME)
                {
                    if (validateCompanyName(newXmlValue, mode != UpdateType.LOAD) == false)
                        return false;
                }
                if (param.Key == CONVERTER_LOCCODE)
                {
                    // Location name and code are validated as one string, name first. With name
                    // "ABC" stored and new code "01", the checked value is "ABC01"; the LOCNAME
                    // branch below appends the stored code instead.
                    if (ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, mode != UpdateType.LOAD) == false)
                        return false;
                }
                if (param.Key == CONVERTER_LOCNAME)
                {
                    if (ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, mode != UpdateType.LOAD) == false)
                        return false;
                }

                if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)//Enable Inst Data Log
                {
                    Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                    Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                    // Turning instant logging off ("0") locks both dependents and resets them to
                    // Periodic ("1") with interval "900".
                    if (newXmlValue == "0")
                    {
                        dataLogType.IsCellEnabled = dataLogInterval.IsCellEnabled = false;
                        dataLogType.CellValue = "Periodic";
                        dataLogType.XmlInnerText = "1"; //Value of Periodic
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                    }
                    else
                    {
                        dataLogType.IsCellEnabled = true;

                        // When logging is on, the interval is editable only while the stored type
                        // is Periodic ("1"); any other type keeps it locked at "900".
                        if (dataLogType.XmlInnerText == "1")
                            dataLogInterval.IsCellEnabled = true;
                        else
                        {
                            dataLogInterval.IsCellEnabled = false;
                            dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                        }
                    }
                    changedParamList.Add(dataLogType);
                    changedParamList.Add(dataLogInterval);
                }

                if (param.Key == CONVERTOR_DATA_LOG_TYPE)//Data Log Type
                {
                    Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                    // Only type "1" unlocks the interval; every other type forces it back to "900"
                    // and disables it.
                    if (newXmlValue == "1")
                    {
                        dataLogInterval.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogInterval.IsCellEnabled = false;
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                       
                    }
                    changedParamList.Add(dataLogInterval);
                }

                if (param.Key == CONVERTER_DBMONEN)//SDB For Disable Alarms
                {
                    Parameter SDBDisableAlarm = (Parameter)Parameters[CONVERTER_SDBEDB];

                    // Disabling DBMONEN forces SDBEDB to "0"/Disable and locks it; enabling only
                    // unlocks it and keeps its current value.
                    if (newXmlValue == "1")
                    {
                        SDBDisableAlarm.IsCellEnabled = true;
                    }
                    else
                    {
                        SDBDisableAlarm.IsCellEnabled = false;
                        SDBDisableAlarm.XmlInnerText = "0"; //Value of Disable
                        SDBDisableAlarm.CellValue = "Disable";
                    }
                    changedParamList.Add(SDBDisableAlarm);
                }
                //Set in parameter
                param.CellValue = param.GetDisplayValue(newXmlValue);
                // The display text is derived from the new XML value, and this runs only after
                // every validation above has passed.
                param.XmlInnerText = newXmlValue;
                // Name is recomputed after the new device name is stored, the same order the
                // constructor uses.
                if (param.Key == CONVERTER_NAME)
                {
                    Name = GetDisplayName();
                }
                return true;
            }
        }
    }
}
