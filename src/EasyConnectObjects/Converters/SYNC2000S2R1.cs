/*
 * Models the SYNC2000-S2R1 converter. It is the only class here whose InitializeParameters both
 * overrides inherited defaults and appends two parameters of its own: a maximum file storage size
 * and a read-only local file directory. The constructor keys the object, joins its parent and
 * looks up a display name in the model variant map before filling parameters. ModifyParameter
 * checks and refuses invalid or fixed edits without touching state, adjusts dependent cells, then
 * writes the value and lists the adjusted dependents for the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Represents a RTU device - S2R1 model
    /// </summary>
    class SYNC2000S2R1 : Converter
    {
        /// <summary>
        /// Constructor to initialize the properties
        /// </summary>
        /// <param name="parent">indicates the parent object</param>
        public SYNC2000S2R1(GenericObject parent, string deviceID)
        {
            // Must precede CreateKey and the variant-map lookup, which both take converterType.
            converterType = GlobalData.ConverterList.SYNC2000S2R1;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            // The new object is added to the parent's children as part of construction.
            Parent.ChildList.Add(this);
            // The enum name is the lookup string for the latest converter name.
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            InitializeParameters();
            Name = this.GetDisplayName();

        }

        /// <summary>
        /// Method to initialize properties
        /// </summary>
        public override void InitializeParameters()
        {
            // The shared defaults are created first; the loop then rewrites some of them and the
            // code after it appends two more.
            base.InitializeParameters();

            Parameter tempParam = null;
            // Values are cast from DictionaryEntry and keys compared as strings. Only Parameter
            // fields change inside the loop, which keeps the enumeration valid.
            foreach (DictionaryEntry key in base.Parameters)
            {
                tempParam = (Parameter)key.Value;

                if (key.Key.ToString() == Converter.CONVERTER_NAME)
                {
                    tempParam.CellValue = tempParam.XmlInnerText = GetDefaultDeviceName();
                }
                else if (key.Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The grid shows "SYNC2000-S2R1" while the XML carries the code "38".
                    tempParam.CellValue = "SYNC2000-S2R1";
                    tempParam.XmlInnerText = "38";
                }
                else if (key.Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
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
                else if (key.Key.ToString() == Converter.CONVERTER_PROTLOGFILESIZE)
                {
                    // This model also defaults the protocol log file size to "512"; that key is
                    // not in ModifyParameter's read-only list.
                    tempParam.CellValue = tempParam.XmlInnerText = "512";
                }
            }
            // New entries are added only after the loop ends, because adding to a dictionary while
            // enumerating it throws.
            tempParam = new Parameter();
            tempParam.CellValue = "20";
            tempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The text box is bounded to 5 through 245, and the default of 20 lies inside that
            // range.
            tempParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 245));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            // Post-increment gives this entry the next free row and XML index and advances the
            // shared counters, so the two new entries follow the base ones in order.
            tempParam.RowColIndex = rowcolIndex++;
            tempParam.HeaderText = "Maximum File Storage Size (MB)";
            tempParam.XmlIndex = xmlIndex++;
            tempParam.XmlInnerText = "20";
            tempParam.XmlNodeName = Converter.CONVERTER_MAXFILESIZE;
            tempParam.Key = Converter.CONVERTER_MAXFILESIZE;
            // Add throws if the key already exists, so the base set must not already contain
            // CONVERTER_MAXFILESIZE.
            base.Parameters.Add(Converter.CONVERTER_MAXFILESIZE, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "/home/lite/out/FileHandler";
            tempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The directory is shown but cannot be edited; its display and XML values are the same
            // fixed path.
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.RowColIndex = rowcolIndex++;
            tempParam.HeaderText = "Local File Directory";
            tempParam.XmlIndex = xmlIndex++;
            tempParam.XmlInnerText = "/home/lite/out/FileHandler";
            tempParam.XmlNodeName = Converter.CONVERTER_LOCALFILEDIR;
            tempParam.Key = Converter.CONVERTER_LOCALFILEDIR;
            base.Parameters.Add(Converter.CONVERTER_LOCALFILEDIR, tempParam);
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
            // Always assigned first, so a refused edit still returns an empty list.
            changedParamList = new List<Parameter>();
            // Edits to these fixed descriptive keys are refused without changing anything.
            if (param.Key == CONVERTER_MODEL || param.Key == CONVERTER_VERSION || param.Key == CONVERTER_SERIAL_PORTS || param.Key == CONVERTER_ETHERNET_PORTS || param.Key == CONVERTER_DISTURBANCE_RECORDS)  //parameter is not editable, so return false
            {
                return (false);
            }
            if (param.Key == CONVERTER_NAME)
            {
                // The flag passed is true for any mode other than LOAD. Validations all return
                // before the write below, so a failed edit leaves the table intact.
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
                // The stored name is joined with the incoming code: "AB" and "9" are validated as
                // "AB9".
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue, (mode != GlobalData.UpdateType.LOAD)))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                // The incoming name is joined with the stored code, in the same order.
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

                // "0" locks both dependents and resets them: log type XML "1" ("Periodic"),
                // interval "900".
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
                    // With logging on, the type cell unlocks. The interval unlocks only if the
                    // stored type is "1"; otherwise it is locked and reset to 900.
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
                // The new type value decides: "1" opens the interval, and anything else closes it
                // at 900.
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

                // "1" opens the dependent cell; any other value closes it with XML "0" and display
                // "Disable".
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
                // The dependent is returned whether it was opened or closed.
                changedParamList.Add(dbMonEne);
            }
            // The display form is derived from the XML value through GetDisplayValue, and the raw
            // value is stored unchanged.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // After a rename is stored, Name is recomputed with GetDisplayName.
            if (param.Key == CONVERTER_NAME)
            {
                Name = this.GetDisplayName();
            }
            return (true);
        }
    }
}
