/*
 * Defines a converter device type that attaches itself to its parent on construction, sets this
 * model's fixed values on the shared converter parameters, and adds a maximum file size parameter
 * and a local file directory parameter. Here the directory is a locked text box fixed to the
 * inbuilt flash path, and the size is limited to 5 to 989. ModifyParameter validates a requested
 * change, updates dependent data logging and SDBEDB cells, reports them in a list, and then stores
 * the new value. It has no directory-dependent size handling.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3000S12R6X : Converter
    {
        // konstruktor
        public SYNC3000S12R6X(GenericObject parent, string deviceID)
        {

            // The converter type is set first because the element key and the display-name lookup
            // both use it.
            converterType = ConverterList.SYNC3000S12R6X;

            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            // Registration with the parent happens before the parameters are built.
            Parent.ChildList.Add(this);
            // The display name comes from modelVariantMap, keyed by the enum name of the converter
            // type.
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            // Name is taken after the parameters exist and is recomputed whenever the name
            // parameter changes.
            Name = this.GetDisplayName();
        }

        // specific initializer for SYNC3000 
        #region specific Parameter
        public override void InitializeParameters()
        {
            // The base call creates the shared parameters; the loop overrides only the keys
            // listed, and any other key keeps its base default.
            base.InitializeParameters();

            Parameter parameter = null;

            foreach (DictionaryEntry item in Parameters)
            {

                parameter = (Parameter)item.Value;
                if (item.Key.ToString() == CONVERTER_NAME)
                {
                    parameter.CellValue = parameter.XmlInnerText = GetDefaultDeviceName();
                }
                else if (item.Key.ToString() == CONVERTER_MODEL)
                {
                    // The cell shows the model text, while the XML value is assigned separately.
                    parameter.CellValue = "SYNC3000 S12R6X";
                    parameter.XmlInnerText = "18";
                }
                else if (item.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // These fixed counts belong to the keys that ModifyParameter refuses to
                    // change.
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
            }
            
            // Maximum file storage size
            parameter = new Parameter();
            // The default of 20 lies within the 5 to 989 range given below.
            parameter.CellValue = "20";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(5, 989));
			parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            // Row and XML positions continue after the base parameters, so the size precedes the
            // directory.
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Maximum File Storage Size (MB)";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "20";
            parameter.XmlNodeName = CONVERTER_MAXFILESIZE;
            parameter.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, parameter);

            // Local File Directory
            parameter = new Parameter();
            // The directory is a single fixed path with no list of choices, shown as plain text.
            parameter.CellValue = "/home/lite/out/FileHandler";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            // The cell is locked, so the directory cannot be edited in the grid.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Local File Directory";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "/home/lite/out/FileHandler";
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
            // The list starts empty so every return path sets the out parameter.
            changedParamList = new List<Parameter>();
            // Read-only keys return false before anything is modified.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The validators receive true except in LOAD mode.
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
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Stored name plus new code is validated as one string; for example, "AB" and "12"
                // give "AB12".
                if (!ValidateLocNameCode((((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // New name plus stored code keeps the same name-then-code layout.
                if (!ValidateLocNameCode((newXmlValue + (((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText)), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // Disabling ("0") locks the type and interval at Periodic ("1") and 900; enabling
            // unlocks the type, and the interval only if the type is "1".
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
            // Any type other than "1" locks the interval and resets it to 900.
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
            // SDBEDB is editable only while this switch is "1"; otherwise it is reset to "0",
            // shown as Disable.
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
            // No branch here handles the directory or the maximum size, so those are stored as
            // given without touching other parameters.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
        #endregion

    }
}
