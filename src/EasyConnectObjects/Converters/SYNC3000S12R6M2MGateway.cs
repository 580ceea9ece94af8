/*
 * Defines another converter device type with the same steps as SYNC3000S12R4: on construction it
 * attaches itself to its parent, overrides the shared converter defaults with its own fixed
 * values, and adds a maximum file size parameter and a local file directory selector. It differs
 * in its fixed display name, its model text and value, and its six Ethernet ports. ModifyParameter
 * checks a requested change, updates the parameters that depend on it, and returns those in a
 * list. It then writes the new value into the parameter, and a refused change leaves everything as
 * it was.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3000S12R6M2MGateway : Converter
    {
        // konstruktor
        public SYNC3000S12R6M2MGateway(GenericObject parent, string deviceID)
        {

            // The converter type is assigned before anything else because KeyGenerator.CreateKey
            // takes it as an input.
            converterType = ConverterList.SYNC3000S12R6M2MGateway;

            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            // The object adds itself to its parent's children before its parameters are built.
            Parent.ChildList.Add(this);
            // Unlike the other models, which look the name up in modelVariantMap, this display
            // name is a fixed string.
            displayName = "SYNC3000-S12R6-M2MGateway";
            InitializeParameters();
            // Name is taken last, after InitializeParameters has filled the parameters; it is
            // refreshed again when the name parameter is modified.
            Name = this.GetDisplayName();
        }

        // specific initializer for SYNC3000-S12R6-M2MGateway
        #region specific Parameter
        public override void InitializeParameters()
        {
            // The base initializer builds the common parameter set; the loop only changes the
            // values of the keys it lists and leaves the rest at their base defaults.
            base.InitializeParameters();

            Parameter parameter = null;

            foreach (DictionaryEntry item in Parameters)
            {

                parameter = (Parameter)item.Value;
                if (item.Key.ToString() == CONVERTER_NAME)
                {
                    // The default device name is written to both the cell and the XML value.
                    parameter.CellValue = parameter.XmlInnerText = GetDefaultDeviceName();
                }
                else if (item.Key.ToString() == CONVERTER_MODEL)
                {
                    // The cell shows the model text while the XML value is set separately on the
                    // next line.
                    parameter.CellValue = "SYNC3000-S12R6-M2MGateway";
                    parameter.XmlInnerText = "43";
                }
                else if (item.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // Serial ports, Ethernet ports and disturbance records are fixed for this
                    // model, and ModifyParameter returns false for them; the protocol log file
                    // size is only a default.
                    parameter.CellValue = parameter.XmlInnerText = "12";
                }
                else if (item.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "6";
                }
                else if (item.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "3";
                }
                else if (item.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    parameter.CellValue = parameter.XmlInnerText = "3072";
                }
            }

            //Maximum file storage size
            parameter = new Parameter();
            // 3500 is within the 5 to 4000 range and is the same default that ModifyParameter
            // applies for the DOM Flash directory, the directory selected initially.
            parameter.CellValue = "3500";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            // The row and XML indexes continue from where the base initializer stopped, so the
            // maximum size comes before the directory in both the grid and the XML.
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Maximum File Storage Size (MB)";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "3500";
            parameter.XmlNodeName = CONVERTER_MAXFILESIZE;
            parameter.Key = CONVERTER_MAXFILESIZE;
            // Adding happens after the enumeration loop, since the collection must not grow while
            // it is being enumerated.
            Parameters.Add(CONVERTER_MAXFILESIZE, parameter);

            // Local File Directory
            parameter = new Parameter();
            // The cell shows the display text of the first choice while the XML value below holds
            // its bare path.
            parameter.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each entry maps display text to a path; the paths here are the exact strings
            // ModifyParameter compares against.
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            parameter.DisplayList.Add(new GlobalData.ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Local File Directory";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "/media/domflash/FileHandler";
            parameter.XmlNodeName = CONVERTER_LOCALFILEDIR;
            parameter.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, parameter);

        }
        #endregion

        #region MODIFY_PARAM
        /// <summary>
        /// ModifyParameter()
        /// </summary>
        /// <param name="param">passed Parameter</param>
        /// <param name="newXmlValue">user selected newValue</param>
        /// <param name="changedParamList">changed Parameter List</param>
        /// <param name="mode">UpdateType</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // An empty list is assigned at once so that the out parameter is set on every return
            // path.
            changedParamList = new List<Parameter>();
            // Changes to these keys are rejected with false before any parameter is touched.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // Validation is passed true except while loading.
                if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }

            // The directory decides the maximum size's range: DOM Flash 5 to 4000, SD card 5 to
            // 20000, HDD 5 to 100000, inbuilt flash 5 to 400. Outside LOAD the size is also reset,
            // for example to 1000 for the SD card; while loading, the size value read with the
            // configuration is kept.
            if (param.Key == CONVERTER_LOCALFILEDIR)
            {
                Parameter maxFileSizePara = (Parameter)Parameters[CONVERTER_MAXFILESIZE];
                if (newXmlValue == "/media/domflash/FileHandler")
                {
                    maxFileSizePara.DisplayList.Clear();
                    maxFileSizePara.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
                    if (mode != UpdateType.LOAD)
                    {
                        maxFileSizePara.XmlInnerText = maxFileSizePara.CellValue = "3500";
                    }

                }
                else if (newXmlValue == "/media/sdcard/FileHandler")
                {
                    maxFileSizePara.DisplayList.Clear();
                    maxFileSizePara.DisplayList.Add(new GlobalData.TextBoxRange(5, 20000));
                    if (mode != UpdateType.LOAD)
                    {
                        maxFileSizePara.XmlInnerText = maxFileSizePara.CellValue = "1000";
                    }
                }
                else if (newXmlValue == "/media/harddrive/FileHandler")
                {
                    maxFileSizePara.DisplayList.Clear();
                    maxFileSizePara.DisplayList.Add(new GlobalData.TextBoxRange(5, 100000));
                    if (mode != UpdateType.LOAD)
                    {
                        maxFileSizePara.XmlInnerText = maxFileSizePara.CellValue = "60000";
                    }
                }
                else if (newXmlValue == "/home/lite/out/FileHandler")
                {
                    maxFileSizePara.DisplayList.Clear();
                    maxFileSizePara.DisplayList.Add(new GlobalData.TextBoxRange(5, 400));
                    if (mode != UpdateType.LOAD)
                    {
                        maxFileSizePara.XmlInnerText = maxFileSizePara.CellValue = "200";
                    }
                }
                // The size parameter is reported as changed for every directory update.
                changedParamList.Add(maxFileSizePara);
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The location name and code are checked as one concatenated string, with the
                // stored name first and the new code second.
                if (!ValidateLocNameCode((((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // The new name comes first and the stored code follows, giving the same
                // name-then-code string as above.
                if (!ValidateLocNameCode((newXmlValue + (((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText)), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // "0" locks the type and interval and resets them to Periodic ("1") and 900. Any other
            // value unlocks the type and leaves the interval editable only when the type is "1",
            // otherwise resetting it to 900.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter dataLogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    dataLogType.IsCellEnabled = dataLogInterval.IsCellEnabled = false;
                    dataLogType.CellValue = "Periodic";
                    dataLogType.XmlInnerText = "1";
                    dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                }
                else
                {
                    dataLogType.IsCellEnabled = true;
                    if (dataLogType.XmlInnerText == "1")
                    {
                        dataLogInterval.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogInterval.IsCellEnabled = false;
                        dataLogInterval.XmlInnerText = dataLogInterval.CellValue = "900";
                    }

                }
                
                changedParamList.Add(dataLogType);
                changedParamList.Add(dataLogInterval);
            }
            // Only type "1" lets the interval be edited; for any other type it is locked at 900.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter dataLogInterval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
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

            // SDBEDB can be edited only while this switch is "1"; otherwise it is locked and reset
            // to "0" (Disable).
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbedb = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbedb.IsCellEnabled = true;
                }
                else
                {
                    sdbedb.IsCellEnabled = false;
                    sdbedb.XmlInnerText = "0";
                    sdbedb.CellValue = "Disable";
                }
                changedParamList.Add(sdbedb);
            }
            // The new value is stored only after all checks and dependent updates; the cell gets
            // the display text that GetDisplayValue maps from the XML value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                // A new device name also updates the object's Name.
                Name = GetDisplayName();
            }
            return true;
        }
        #endregion

    }
}
