/*
 * Defines a converter device type that registers itself with its parent object when it is built.
 * It fills the shared converter parameters with this model's fixed values, then appends two
 * storage parameters: a maximum file size text box and a local file directory selector.
 * ModifyParameter is the single entry point for changing a value. It refuses read-only keys and
 * failed validations before touching anything, then adjusts dependent parameters, and only then
 * stores the new value. The maximum file size range and default follow the chosen directory, and
 * the data logging and SDBEDB cells are enabled or reset by the parameters that control them.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3000S12R4 : Converter
    {
        // konstruktor
        public SYNC3000S12R4(GenericObject parent, string deviceID)
        {

            // converterType must be set first, because the element key below and the model-name
            // lookup both read it.
            converterType = ConverterList.SYNC3000S12R4;

            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            // The object joins its parent's child list here, so it is registered before any of its
            // parameters exist.
            Parent.ChildList.Add(this);
            // The display name is looked up in modelVariantMap by the enum name of the converter
            // type rather than written as a literal.
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            // Name is read through GetDisplayName only once the parameters are set up;
            // ModifyParameter refreshes it the same way whenever the name parameter changes.
            Name = this.GetDisplayName();
        }

        // specific initializer for SYNC3000-S12R4
        #region specific Parameter
        public override void InitializeParameters()
        {
            // The base call creates the parameters shared by all converters; the loop below only
            // overwrites the defaults of keys it names, and every other key keeps its base value.
            base.InitializeParameters();

            Parameter parameter = null;

            foreach (DictionaryEntry item in Parameters)
            {

                parameter = (Parameter)item.Value;
                if (item.Key.ToString() == CONVERTER_NAME)
                {
                    // The name parameter starts out with the default device name as both its shown
                    // and its XML value.
                    parameter.CellValue = parameter.XmlInnerText = GetDefaultDeviceName(); ;
                }
                else if (item.Key.ToString() == CONVERTER_MODEL)
                {
                    // For the model, the grid text and the XML value differ: the cell shows the
                    // model name, while the XML gets the value on the next line.
                    parameter.CellValue = "SYNC3000-S12R4";
                    parameter.XmlInnerText = "40";
                }
                else if (item.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    // The port counts and the record count are fixed for this model, and
                    // ModifyParameter refuses any change to them; the protocol log file size below
                    // is set here but stays editable.
                    parameter.CellValue = parameter.XmlInnerText = "12";
                }
                else if (item.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    parameter.CellValue = parameter.XmlInnerText = "4";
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
            // The default of 3500 lies inside the 5 to 4000 range and matches what ModifyParameter
            // sets when DOM Flash is chosen, so the initial state equals a DOM Flash selection.
            parameter.CellValue = "3500";
            parameter.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new GlobalData.TextBoxRange(5, 4000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            // Both counters continue from the base initializer, so each added parameter takes the
            // next grid row and XML position: this one follows the base parameters and comes
            // before the directory.
            parameter.RowColIndex = rowcolIndex++;
            parameter.HeaderText = "Maximum File Storage Size (MB)";
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlInnerText = "3500";
            parameter.XmlNodeName = CONVERTER_MAXFILESIZE;
            parameter.Key = CONVERTER_MAXFILESIZE;
            // The new entries are added only after the loop above has finished, since adding to
            // the collection while it is being enumerated would break that enumeration.
            Parameters.Add(CONVERTER_MAXFILESIZE, parameter);

            // Local File Directory
            parameter = new Parameter();
            // The cell holds the display text of the selected entry while XmlInnerText holds its
            // path; both start on the first of the four choices.
            parameter.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            parameter.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each choice pairs a display text with the path that becomes the XML value;
            // ModifyParameter matches on these paths.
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
            // The list is created up front so every return, including a refusal, hands back a
            // list, which stays empty when nothing else changed.
            changedParamList = new List<Parameter>();
            // Read-only keys are refused before anything is modified, so the caller gets false and
            // an empty list.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The second argument is true in every mode except LOAD; the same flag is passed
                // to each validator below.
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

            // Choosing a directory replaces the allowed range of the maximum file size and,
            // outside LOAD, resets its value to that directory's default; during LOAD the stored
            // size is kept and only its range changes. For example, choosing the HDD path gives
            // the range 5 to 100000 and the value 60000.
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
                // The size parameter is put in the list whenever the directory key is modified, so
                // the caller can see that it was touched.
                changedParamList.Add(maxFileSizePara);
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Name and code are validated together as one string made of the stored name
                // followed by the new code; for example, name "AB" with new code "12" gives
                // "AB12".
                if (!ValidateLocNameCode((((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Here the new name comes first and the stored code second, so the checked string
                // has the same layout as in the code branch.
                if (!ValidateLocNameCode((newXmlValue + (((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText)), mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // Turning instant data logging off ("0") locks both type and interval and forces them
            // to Periodic ("1") and 900. Turning it on unlocks the type, and the interval becomes
            // editable only if the type's XML value is already "1"; otherwise it is reset to 900
            // and locked.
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
            // The interval is editable only for type "1"; any other type locks it and resets it to
            // 900.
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
            // SDBEDB follows this switch: "1" enables it, and any other value disables it and
            // resets it to "0", shown as Disable.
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
            // The parameter itself changes only after every check has passed and its dependents
            // have been adjusted; GetDisplayValue turns the XML value into the text shown in the
            // cell.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                // Name is recomputed so the object's shown name follows the new device name.
                Name = GetDisplayName();
            }
            return true;
        }
        #endregion

    }
}
