/*
 * Defines four converter models that share one pattern, each a subclass of Converter. The
 * constructor sets the model's type and key, attaches the object to its parent's ChildList and
 * builds its parameter table. InitializeParameters lets the base class create the common
 * parameters, then overwrites model-specific defaults; some models also append extra rows.
 * ModifyParameter checks a requested value, updates the parameters that depend on it and reports
 * them through changedParamList, and only then stores the new value. The last class also carries
 * its time sync choice down to the slave stations under its IEC_104_Slave protocols.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Converter model with four serial ports and one Ethernet port; it adds no parameters beyond
    /// those the base class creates.
    /// </summary>
    class SYNC2000S4R1OEM : Converter
    {
        /// <summary>
        /// The order of steps matters: converterType must be set before the key is built from it,
        /// Parent must be set before this object is added to its ChildList, and Name is read only
        /// after InitializeParameters has filled in the default name parameter.
        /// </summary>
        public SYNC2000S4R1OEM(GenericObject parent, string deviceID)
        {
            // This class registers under ConverterList.SYNC241, not under an enum member named
            // after the class, so its key and its display-name lookup both use SYNC241.
            converterType = GlobalData.ConverterList.SYNC241;
            // The key combines ElementType, the converter type just assigned and the caller's
            // deviceID, so two converters of this model differ in key only by deviceID.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            Parent.ChildList.Add(this);
            // The display name comes from the model-variant map, looked up with the enum member's
            // name as text.
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());

            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Runs once from the constructor. Defaults are written to both CellValue (shown in the
        /// grid) and XmlInnerText (written to XML); the two are the same text except for the model
        /// row.
        /// </summary>
        public override void InitializeParameters()
        {
            // The base call must come first, because the loop below only edits entries that the
            // base class has already put into Parameters.
            base.InitializeParameters();

            // Only the values' properties change inside this loop, so the collection itself is not
            // altered while it is enumerated. Keys the base class did not create are skipped
            // without error.
            foreach (System.Collections.DictionaryEntry deviceInfo in Parameters)
            {
                Parameter cell = (Parameter)deviceInfo.Value;

                if (deviceInfo.Key.ToString() == CONVERTER_NAME)
                {
                    cell.CellValue = cell.XmlInnerText = GetDefaultDeviceName();
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_MODEL)
                {
                    // For the model row the grid shows the model text while the XML stores a
                    // numeric code, so these two fields must be set separately.
                    cell.CellValue = "SYNC241";
                    cell.XmlInnerText = "15";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    cell.CellValue = cell.XmlInnerText = "4";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    cell.CellValue = cell.XmlInnerText = "1";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    cell.CellValue = cell.XmlInnerText = "3";
                }
            }
        }

        /// <summary>
        /// Returns false to reject a change. A rejected change leaves every parameter as it was and
        /// changedParamList empty. On success, changedParamList holds only the dependent parameters
        /// this method changed, never param itself, so callers must refresh param on their own.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The out list is created before any early return, so callers always get a list, which
            // may be empty.
            changedParamList = new List<Parameter>();

            // Model, version, port counts and disturbance record count are fixed for this model
            // and always rejected, even during a load.
            if ((param.Key == CONVERTER_MODEL) || (param.Key == CONVERTER_VERSION) || (param.Key == CONVERTER_SERIAL_PORTS) || (param.Key == CONVERTER_ETHERNET_PORTS) || (param.Key == CONVERTER_DISTURBANCE_RECORDS))
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                // The second argument is false only when mode is LOAD and true in every other
                // mode.
                if (!ValidateDevName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // Location name and code are checked as one string: the stored name followed by
                // the new code. For example, a stored name "AB" and a new code "12" are checked as
                // "AB12".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // Mirror of the case above: the new name goes in front of the stored code, so
                // whichever half changes, the check sees the same name-then-code order.
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }

            // Turning instantaneous data logging off forces the log type back to "1"/"Periodic"
            // and the interval to "900", and disables both cells. Turning it on enables the type
            // cell and enables the interval only when the stored type is "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logConfigParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    logConfigParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logConfigParam.CellValue = "Periodic";
                    logConfigParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logConfigParam.IsCellEnabled = true;
                    // The stored log type is read here, so turning logging back on keeps whatever
                    // type was kept while it was off. After an off step that type is always "1",
                    // so the interval cell becomes editable again.
                    if (logConfigParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                // Both dependent rows are reported even when their values did not change, because
                // their enabled state may have changed.
                changedParamList.Add(logConfigParam);
                changedParamList.Add(logIntervalParam);
            }

            // Log type "1" makes the interval editable. Any other type disables the interval and
            // resets it to "900". For example, choosing type "2" while the interval is "300"
            // returns the interval as "900" and locked.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }
            // SDBEDB is editable only while DBMONEN is "1". Any other value locks it and resets it
            // to "0", shown as "Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbParam = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbParam.IsCellEnabled = true;
                }
                else
                {
                    sdbParam.IsCellEnabled = false;
                    sdbParam.XmlInnerText = "0";
                    sdbParam.CellValue = "Disable";
                }

                changedParamList.Add(sdbParam);
            }

            // The new value is stored only after every check has passed and every dependent row
            // has been updated. The grid text is derived from the XML value by GetDisplayValue,
            // not copied from it.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Name is rebuilt after XmlInnerText has been updated, so GetDisplayName sees the new
            // device name.
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }

    /// <summary>
    /// Same behaviour as the class above, with its own enum member and model code, two Ethernet
    /// ports and defaults for three logging-related rows.
    /// </summary>
    class SYNC2000S4R2 : Converter
    {
        /// <summary>
        /// Same construction order as the other models: type, key, parent link, display name,
        /// parameters, then Name.
        /// </summary>
        public SYNC2000S4R2(GenericObject parent, string deviceID)
         {
            converterType = GlobalData.ConverterList.SYNC2000S4R2;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());

            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Extends the shared defaults with protocol log file size "512", internal logging "0" and
        /// internal log directory "/dev/shm". Each is set only if the base class created that key.
        /// </summary>
        public override void InitializeParameters()
         {
            base.InitializeParameters();

            foreach (System.Collections.DictionaryEntry deviceInfo in Parameters)
            {
                Parameter cell = (Parameter)deviceInfo.Value;

                if (deviceInfo.Key.ToString() == CONVERTER_NAME)
                {
                    cell.CellValue = cell.XmlInnerText = GetDefaultDeviceName();
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid text and the stored XML code differ for the model row, as in the
                    // other models.
                    cell.CellValue = "SYNC2000-S4R2";
                    cell.XmlInnerText = "8";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    cell.CellValue = cell.XmlInnerText = "4";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    // The only port count that differs from the first model: two Ethernet ports
                    // instead of one.
                    cell.CellValue = cell.XmlInnerText = "2";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    cell.CellValue = cell.XmlInnerText = "3";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    cell.CellValue = cell.XmlInnerText = "512";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_ENINTNLOG)
                {
                    cell.CellValue = cell.XmlInnerText = "0";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_INTNLLOGDIR)
                {
                    cell.CellValue = cell.XmlInnerText = "/dev/shm";
                }
            }
        }

        /// <summary>
        /// Same rules as the first model's ModifyParameter. The extra logging rows set in
        /// InitializeParameters have no special handling, so they take any value and affect no
        /// other row.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // Read-only keys are rejected in every mode. The protocol log file size and the
            // internal log rows are not in this list and stay editable.
            if ((param.Key == CONVERTER_MODEL) || (param.Key == CONVERTER_VERSION) || (param.Key == CONVERTER_SERIAL_PORTS) || (param.Key == CONVERTER_ETHERNET_PORTS) || (param.Key == CONVERTER_DISTURBANCE_RECORDS))
            {
                return false;
            }
            if (param.Key == CONVERTER_NAME)
            {
                if (!ValidateDevName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The location check again joins the stored name and the new code before
                // validating.
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }

            // Same data-log rules: off forces type "1" and interval "900", both locked; on unlocks
            // the type and unlocks the interval only for type "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logConfigParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    logConfigParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logConfigParam.CellValue = "Periodic";
                    logConfigParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logConfigParam.IsCellEnabled = true;
                    if (logConfigParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                changedParamList.Add(logConfigParam);
                changedParamList.Add(logIntervalParam);
            }

            // Interval editability follows the log type; any type other than "1" pins the interval
            // to "900".
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }

            // SDBEDB follows DBMONEN exactly as in the other models.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbParam = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbParam.IsCellEnabled = true;
                }
                else
                {
                    sdbParam.IsCellEnabled = false;
                    sdbParam.XmlInnerText = "0";
                    sdbParam.CellValue = "Disable";
                }

                changedParamList.Add(sdbParam);
            }

            // Commit step: reached only after validation, so a false return never leaves a
            // half-written value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }

    /// <summary>
    /// Six-serial-port model that adds two file-handling rows after the shared parameters.
    /// </summary>
    class SYNC2000S6F1 : Converter
    {
        /// <summary>
        /// Same construction order as the other models.
        /// </summary>
        public SYNC2000S6F1(GenericObject parent, string deviceID)
        {
            converterType = GlobalData.ConverterList.SYNC2000S6F1;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());

            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// First adjusts the shared defaults, then appends new rows. The appends come after the
        /// foreach, because adding to a collection while it is being enumerated makes the
        /// enumerator throw.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();

            //SYNC2000-S6 Parameters     
            Parameter cellVal = null;

            // cellVal is reused: first as the current entry in the loop, then for each newly built
            // row below.
            foreach (System.Collections.DictionaryEntry deviceInfo in Parameters)
            {
                cellVal = (Parameter)deviceInfo.Value;

                if (deviceInfo.Key.ToString() == CONVERTER_NAME)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = GetDefaultDeviceName();
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_MODEL)
                {
                    cellVal.CellValue = "SYNC2000-S6F1";
                    // Grid text and XML code differ for the model row, as in the other models.
                    cellVal.XmlInnerText = "39";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "6";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "1";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "3";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "512";
                }
            }

            // New row for the maximum file storage size, shown as a text box with a range of 5.0
            // to 245.0 and a default of "20" in both the grid and the XML.
            cellVal = new Parameter();
            cellVal.CellValue = "20";
            cellVal.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            cellVal.DisplayList.Add(new GlobalData.TextBoxRange(5.0, 245.0));
            cellVal.IsCellEnabled = true;
            cellVal.IsHeading = false;
            // rowcolIndex and xmlIndex are post-incremented, so each new row takes the next free
            // grid position and XML position after those used by the base class. Added rows must
            // keep this order to stay contiguous.
            cellVal.RowColIndex = rowcolIndex++;
            cellVal.HeaderText = "Maximum File Storage Size (MB)";
            cellVal.XmlIndex = xmlIndex++;
            cellVal.XmlInnerText = "20";
            cellVal.XmlNodeName = CONVERTER_MAXFILESIZE;
            // Key and XmlNodeName use the same constant, and the row is stored under that key, so
            // later lookups by the constant find it.
            cellVal.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, cellVal);

            // The local file directory row is created disabled, with the same fixed path as its
            // grid text and XML value.
            cellVal = new Parameter();
            cellVal.CellValue = "/home/lite/out/FileHandler";
            cellVal.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            cellVal.IsCellEnabled = false;
            cellVal.IsHeading = false;
            cellVal.RowColIndex = rowcolIndex++;
            cellVal.HeaderText = "Local File Directory";
            cellVal.XmlIndex = xmlIndex++;
            cellVal.XmlInnerText = "/home/lite/out/FileHandler";
            cellVal.XmlNodeName = CONVERTER_LOCALFILEDIR;
            cellVal.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, cellVal);

        }

        /// <summary>
        /// Same rules as the other models. The two file-handling rows have no special handling
        /// here, so any value that reaches this method is stored as given.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // Read-only keys are rejected in every mode, including load.
            if ((param.Key == CONVERTER_MODEL) || (param.Key == CONVERTER_VERSION) || (param.Key == CONVERTER_SERIAL_PORTS) || (param.Key == CONVERTER_ETHERNET_PORTS) || (param.Key == CONVERTER_DISTURBANCE_RECORDS))
            {
                return false;
            }
            if (param.Key == CONVERTER_NAME)
            {
                if (!ValidateDevName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The stored location name and the new code are validated as one joined string.
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }

            // Disabling instantaneous logging resets and locks the type and interval rows;
            // enabling it unlocks the type and unlocks the interval only for type "1".
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logConfigParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    logConfigParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logConfigParam.CellValue = "Periodic";
                    logConfigParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logConfigParam.IsCellEnabled = true;
                    if (logConfigParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                changedParamList.Add(logConfigParam);
                changedParamList.Add(logIntervalParam);
            }

            // Log type "1" unlocks the interval; any other type locks it and resets it to "900".
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }

            // SDBEDB is unlocked only by DBMONEN "1"; otherwise it is reset to "0"/"Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbParam = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbParam.IsCellEnabled = true;
                }
                else
                {
                    sdbParam.IsCellEnabled = false;
                    sdbParam.XmlInnerText = "0";
                    sdbParam.CellValue = "Disable";
                }

                changedParamList.Add(sdbParam);
            }

            // Commit step, reached only after every check has passed.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }
            return true;
        }
    }

    /// <summary>
    /// Six-serial-port model that adds the file-handling rows and a time sync selector; a change to
    /// time sync also updates the slave stations below it.
    /// </summary>
    class SYNC2000S6R1 : Converter
    {
        /// <summary>
        /// Same construction order as the other models.
        /// </summary>
        public SYNC2000S6R1(GenericObject parent, string deviceID)
        {
            converterType = GlobalData.ConverterList.SYNC2000S6R1;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);

            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());

            InitializeParameters();
            Name = GetDisplayName();
        }

        /// <summary>
        /// Same shared-default edits and file-handling rows as the previous model, followed by a
        /// time sync combo box.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();

            //SYNC2000-S6 Parameters     
            Parameter cellVal = null;

            foreach (System.Collections.DictionaryEntry deviceInfo in Parameters)
            {
                cellVal = (Parameter)deviceInfo.Value;

                if (deviceInfo.Key.ToString() == CONVERTER_NAME)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = GetDefaultDeviceName();
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_MODEL)
                {
                    cellVal.CellValue = "SYNC2000-S6R1";
                    // Grid text and XML code differ for the model row, as in the other models.
                    cellVal.XmlInnerText = "10";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "6";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "1";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "3";
                }
                else if (deviceInfo.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    cellVal.CellValue = cellVal.XmlInnerText = "512";
                }
            }

            //Converter File Handling parameter.

            cellVal = new Parameter();
            // Maximum file storage size row: text box limited to 5.0 to 245.0, default "20".
            cellVal.CellValue = "20";
            cellVal.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            cellVal.DisplayList.Add(new GlobalData.TextBoxRange(5.0, 245.0));
            cellVal.IsCellEnabled = true;
            cellVal.IsHeading = false;
            // Each appended row takes the next grid and XML index in the order it is added, so the
            // three new rows follow the base rows one after another.
            cellVal.RowColIndex = rowcolIndex++;
            cellVal.HeaderText = "Maximum File Storage Size (MB)";
            cellVal.XmlIndex = xmlIndex++;
            cellVal.XmlInnerText = "20";
            cellVal.XmlNodeName = CONVERTER_MAXFILESIZE;
            cellVal.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, cellVal);

            cellVal = new Parameter();
            // Local file directory row, disabled, with a fixed path.
            cellVal.CellValue = "/home/lite/out/FileHandler";
            cellVal.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            cellVal.IsCellEnabled = false;
            cellVal.IsHeading = false;
            cellVal.RowColIndex = rowcolIndex++;
            cellVal.HeaderText = "Local File Directory";
            cellVal.XmlIndex = xmlIndex++;
            cellVal.XmlInnerText = "/home/lite/out/FileHandler";
            cellVal.XmlNodeName = CONVERTER_LOCALFILEDIR;
            cellVal.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, cellVal);

            cellVal = new Parameter();
            // Time sync choices map grid text to XML codes: System Clock "0", SNTP "3",
            // Protocol(External) "4". The default is Protocol(External), so CellValue and
            // XmlInnerText must name the same entry.
            cellVal.CellValue = "Protocol(External)";
            cellVal.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            cellVal.DisplayList.Add(new GlobalData.ComboBoxRange("System Clock", "0"));
            cellVal.DisplayList.Add(new GlobalData.ComboBoxRange("SNTP", "3"));
            cellVal.DisplayList.Add(new GlobalData.ComboBoxRange("Protocol(External)", "4"));
            cellVal.IsCellEnabled = true;
            cellVal.IsHeading = false;
            cellVal.RowColIndex = rowcolIndex++;
            cellVal.HeaderText = "Time Sync";
            cellVal.XmlIndex = xmlIndex++;
            cellVal.XmlInnerText = "4";
            cellVal.XmlNodeName = CONVERTOR_TIMESYNC;
            cellVal.Key = CONVERTOR_TIMESYNC;
            Parameters.Add(CONVERTOR_TIMESYNC, cellVal);        
        }

        /// <summary>
        /// Shared validation and dependency rules, plus a final step that carries a time sync
        /// change down to the IEC 104 slave stations after this converter's own value is stored.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // Read-only keys are rejected in every mode.
            if ((param.Key == CONVERTER_MODEL) || (param.Key == CONVERTER_VERSION) || (param.Key == CONVERTER_SERIAL_PORTS) || (param.Key == CONVERTER_ETHERNET_PORTS) || (param.Key == CONVERTER_DISTURBANCE_RECORDS))
            {
                return false;
            }
            if (param.Key == CONVERTER_NAME)
            {
                if (!ValidateDevName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCCODE)
            {
                // The stored name and the new code are validated as one joined string, as in the
                // other models.
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText, (mode != GlobalData.UpdateType.LOAD)))
                    return false;
            }

            // Same data-log dependency rules as the other models.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                Parameter logConfigParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "0")
                {
                    logConfigParam.IsCellEnabled = logIntervalParam.IsCellEnabled = false;
                    logConfigParam.CellValue = "Periodic";
                    logConfigParam.XmlInnerText = "1";
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }
                else
                {
                    logConfigParam.IsCellEnabled = true;
                    if (logConfigParam.XmlInnerText == "1")
                    {
                        logIntervalParam.IsCellEnabled = true;
                    }
                    else
                    {
                        logIntervalParam.IsCellEnabled = false;
                        logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                    }
                }

                changedParamList.Add(logConfigParam);
                changedParamList.Add(logIntervalParam);
            }

            // Any log type other than "1" locks the interval and resets it to "900".
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter logIntervalParam = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];

                if (newXmlValue == "1")
                {
                    logIntervalParam.IsCellEnabled = true;
                }
                else
                {
                    logIntervalParam.IsCellEnabled = false;
                    logIntervalParam.XmlInnerText = logIntervalParam.CellValue = "900";
                }

                changedParamList.Add(logIntervalParam);
            }

            // SDBEDB follows DBMONEN: "1" unlocks it; anything else resets it to "0"/"Disable".
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sdbParam = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sdbParam.IsCellEnabled = true;
                }
                else
                {
                    sdbParam.IsCellEnabled = false;
                    sdbParam.XmlInnerText = "0";
                    sdbParam.CellValue = "Disable";
                }

                changedParamList.Add(sdbParam);
            }

            // The new value is stored before the time sync step below, which reads
            // param.XmlInnerText and so sees the new value, not the old one.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }

            #region To disable Direct Frame Synchronization Functionality
            // Walks three levels down: ProtocolConfiguration children of this converter, then the
            // IEC_104_Slave protocols under them, then the SlaveStation children of each protocol.
            // Other element types at each level are skipped.
            if (param.Key == CONVERTOR_TIMESYNC)
            {
                foreach (GenericObject protConfig in ChildList)
                {
                    if(protConfig.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                    {
                        foreach (GenericObject conProtocol in protConfig.ChildList)
                        {
                            // The protocol type is compared with the value that getProtocol
                            // returns for the given name, so only protocols registered under that
                            // exact name match.
                            if (conProtocol.ProtocolType == GlobalData.ProtocolList.getProtocol("IEC_104_Slave"))
                            {
                                foreach (GenericObject slaveStation in conProtocol.ChildList)
                                {
                                    if (slaveStation.ElementType == GlobalData.ElementType.SlaveStation)
                                    {
                                        // Each slave station's ENCLKSYNC row is reset to
                                        // "0"/"Disable" on every time sync change, whatever the
                                        // new choice.
                                        Parameter frameParam = (Parameter)slaveStation.Parameters["ENCLKSYNC"];
                                        frameParam.CellValue = "Disable";
                                        frameParam.XmlInnerText = "0";

                                        // The cell stays editable only for System Clock ("0") and
                                        // Protocol(External) ("4"). For example, choosing SNTP
                                        // ("3") leaves ENCLKSYNC off and locked on every matching
                                        // station.
                                        if ((param.XmlInnerText == "0") || (param.XmlInnerText == "4"))
                                            frameParam.IsCellEnabled = true;
                                        else
                                            frameParam.IsCellEnabled = false;

                                        List<Parameter> slaveChangedList = new List<Parameter>();
                                        // Runs the station's own ModifyParameter with "0" in
                                        // MODIFY mode so that its dependency rules apply. Its
                                        // changed list is not added to changedParamList, so
                                        // callers of this method are not told about those station
                                        // rows.
                                        slaveStation.ModifyParameter(frameParam, "0", out slaveChangedList, GlobalData.UpdateType.MODIFY);
                                    }
                                }
                            }
                        }

                    }
                }
            }
            #endregion

            // Returns true even when stations were updated; time sync itself has no validation, so
            // any value reaching this point is accepted.
            return true;
        }
    }

}
