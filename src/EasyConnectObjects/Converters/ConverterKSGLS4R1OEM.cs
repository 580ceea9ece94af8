/*
 * Defines a four-serial-port OEM converter model that builds its own parameter table instead of
 * starting from the base set. The constructor fixes the type and key and registers with the
 * parent. It then fills a key-to-row map, which InitializeParameters reads to place each of its
 * six parameters: device name, model, version, serial ports, Ethernet ports and disturbance
 * records. Of those six, only the device name is created editable. ModifyParameter rejects the
 * fixed fields, validates name, company and location, and resets the data-log and SDB cells that
 * depend on the edited switch. Changed dependents are returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class ConverterKSGLS4R1OEM : Converter
    {
        /// <summary>
        /// Maps each parameter key to its grid row, numbered from 0 in the order the keys are
        /// added.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        public ConverterKSGLS4R1OEM(GenericObject parent, string deviceID)
        {
            // Set before the key is created, since the key and the name read it; model code "15"
            // is this type.
            converterType = ConverterList.SYNC241;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            // The parent is read right after assignment, so it must be non-null. Each instance
            // appends itself to the parent's ChildList.
            this.Parent = parent;
            Parent.ChildList.Add(this);
            // The row table must exist before InitializeParameters. That method indexes the table
            // by key, and a Dictionary throws KeyNotFoundException for any key not added here.
            InitRowColIndexTable();
            InitializeParameters();

            // Name is derived after the parameter table is complete.
            Name = GetDisplayName();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Post-increment gives consecutive rows: name 0, model 1, version 2, serial ports 3,
            // Ethernet ports 4 and disturbance records 5.
            int index = 0;
            rowColIndexTable.Add(CONVERTER_NAME, index++);
            rowColIndexTable.Add(CONVERTER_MODEL, index++);
            rowColIndexTable.Add(CONVERTER_VERSION, index++);
            rowColIndexTable.Add(CONVERTER_SERIAL_PORTS, index++);
            rowColIndexTable.Add(CONVERTER_ETHERNET_PORTS, index++);
            rowColIndexTable.Add(CONVERTER_DISTURBANCE_RECORDS, index++);
        }

        /// <summary>
        /// Builds exactly six parameters without calling the base, so this model's table holds only
        /// these. Each XmlIndex equals its row, and each XmlNodeName equals the key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = CONVERTER_NAME;
            param.HeaderText = "Device Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            // The device name is the only parameter created with an editable cell. Its stored text
            // copies the cell value.
            param.CellValue = GetDefaultDeviceName();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.XmlIndex = 0;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // For the model, only the stored code "15" is set. No cell text is assigned here.
            param.Key = CONVERTER_MODEL;
            param.HeaderText = CONVERTER_MODEL;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 1;
            param.XmlInnerText = "15";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_VERSION;
            param.HeaderText = CONVERTER_VERSION;
            param.RowColIndex = rowColIndexTable[param.Key];
            // The version is fixed text, identical in the cell and in the stored value.
            param.CellValue = "EasyConnect_V5.1.0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 2;
            param.XmlInnerText = "EasyConnect_V5.1.0";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_SERIAL_PORTS;
            param.HeaderText = "No Of Serial Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            // Convert.ToString(4) yields "4", the serial port count.
            param.CellValue = Convert.ToString(4);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 3;
            param.XmlInnerText = Convert.ToString(4);
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = CONVERTER_ETHERNET_PORTS;
            param.HeaderText = "No Of Ethernet Ports";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlIndex = 4;
            param.XmlInnerText = "1";
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // This entry sets its row as the literal 5 instead of using the table. The value
            // matches the table's entry for this key.
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 5;
            param.HeaderText = "Maximum Disturbance Records Stored";
            param.XmlIndex = 5;
            param.XmlInnerText = "3";
            param.XmlNodeName = CONVERTER_DISTURBANCE_RECORDS;
            param.Key = CONVERTER_DISTURBANCE_RECORDS;
            Parameters.Add(CONVERTER_DISTURBANCE_RECORDS, param);
        }

        /// <summary>
        /// Returns true only after storing the new value. Read-only keys and failed validation
        /// return false with nothing written.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The six creation-time facts other than the name are refused here, together with the
            // version, and changedParamList stays empty.
            if (param.Key == CONVERTER_MODEL ||
                param.Key == CONVERTER_VERSION ||
                param.Key == CONVERTER_SERIAL_PORTS ||
                param.Key == CONVERTER_ETHERNET_PORTS ||
                param.Key == CONVERTER_DISTURBANCE_RECORDS)
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // The validator receives true as its second argument in every mode but LOAD.
                if (!ValidateDevName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTER_LOCCODE)
            {
                // The stored location name and the new code are joined before validation. For
                // example, "ST" plus "04" is checked as "ST04".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != UpdateType.LOAD)))
                    return false;
            }

            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter paramDataLogType;
                Parameter paramDataLogInterval;
                paramDataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                // "0" turns logging off. Type and interval are then locked at stored "1"
                // ("Periodic") and "900".
                if (newXmlValue == "0")
                {
                    paramDataLogType.IsCellEnabled =
                    paramDataLogInterval.IsCellEnabled = false;
                    paramDataLogType.CellValue = "Periodic";
                    paramDataLogType.XmlInnerText = "1";
                    paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";

                }
                else
                {
                    paramDataLogType.IsCellEnabled = true;
                    // With logging on, the interval is unlocked only when the stored type is "1".
                    // Otherwise it is reset to "900" and locked.
                    if (paramDataLogType.XmlInnerText == "1")
                        paramDataLogInterval.IsCellEnabled = true;
                    else
                    {
                        paramDataLogInterval.IsCellEnabled = false;
                        paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                    }
                }
                // Both dependents are added whether or not they changed, so the caller refreshes
                // them.
                changedParamList.Add(paramDataLogType);
                changedParamList.Add(paramDataLogInterval);
            }
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter paramDataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                // The decision uses the incoming value, because the type parameter itself is
                // stored only at the end.
                if (newXmlValue == "1")
                {
                    paramDataLogInterval.IsCellEnabled = true;
                }
                else
                {
                    paramDataLogInterval.IsCellEnabled = false;
                    paramDataLogInterval.XmlInnerText = paramDataLogInterval.CellValue = "900";
                }
                changedParamList.Add(paramDataLogInterval);
            }

            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbparameter;
                sdbparameter = (Parameter)Parameters[CONVERTER_SDBEDB];

                // Only "1" enables the SDB/EDB cell. Any other value locks it and resets it to
                // stored "0", shown as "Disable".
                if (newXmlValue == "1")
                {
                    sdbparameter.IsCellEnabled = true;
                }
                else
                {
                    sdbparameter.IsCellEnabled = false;
                    sdbparameter.XmlInnerText = "0";
                    sdbparameter.CellValue = "Disable";
                }
                changedParamList.Add(sdbparameter);
            }


            // GetDisplayValue derives the cell text, while the raw input is kept as the stored
            // text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name tracks the device-name parameter and is recomputed after it changes.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }

    }
}
