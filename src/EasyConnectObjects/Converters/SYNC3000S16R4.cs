/*
 * Defines a converter model with 16 serial ports. The constructor registers the converter with its
 * parent and builds its parameters but creates no event template list. InitializeParameters
 * overwrites the fixed values of base entries and adds a storage size limit and a fixed local
 * directory at hard-coded row and XML positions. ModifyParameter rejects read-only keys and
 * validates the name, the company and the joined location name and code. It also keeps the
 * data-log type, data-log interval and send-to-database entries consistent with the flags they
 * depend on, returning them in changedParamList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC3000S16R4 : Converter
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public SYNC3000S16R4(GenericObject parent, string deviceID)
        {
            converterType = GlobalData.ConverterList.SYNC3000S16R4;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = GlobalData.modelVariantMap.getLatestConvName(converterType.ToString());
            // Parameters are built before Name is read from GetDisplayName.
            InitializeParameters();
            Name = GetDisplayName();
        } 

        /// <summary>
        /// initialize the converter attributes.
        /// </summary>
        public override void InitializeParameters()
        {

            // The base call fills the shared entries; the loop only rewrites values of entries
            // already present.
            base.InitializeParameters();
            Parameter tempparam = null;
            foreach (DictionaryEntry entry in Parameters)
            {
                tempparam = (Parameter)entry.Value;
                if (entry.Key.ToString() == CONVERTER_NAME)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = GetDefaultDeviceName();
                }
                else if (entry.Key.ToString() == CONVERTER_MODEL)
                {
                    // The grid shows the model name while the XML carries a separate numeric code.
                    tempparam.CellValue = "SYNC3000 S16R4";
                    tempparam.XmlInnerText = "9";
                }
                else if (entry.Key.ToString() == CONVERTER_SERIAL_PORTS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "16";
                }
                else if (entry.Key.ToString() == CONVERTER_ETHERNET_PORTS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "4";
                }
                else if (entry.Key.ToString() == CONVERTER_DISTURBANCE_RECORDS)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "3";
                }
                else if (entry.Key.ToString() == CONVERTER_PROTLOGFILESIZE)
                {
                    tempparam.CellValue = tempparam.XmlInnerText = "3072";
                }
            } 
            // Added after the loop, so the enumerated collection is not changed mid-loop. Row
            // 10/XML 16 and row 11/XML 17 are written as fixed numbers and do not advance the
            // rowcolIndex and xmlIndex counters.
            tempparam = new Parameter();
            tempparam.CellValue = "20";
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The size is limited to 5–21 MB with a default of 20, and ModifyParameter here has no
            // branch that changes this range.
            tempparam.DisplayList.Add(new GlobalData.TextBoxRange(5, 21));
            tempparam.IsCellEnabled = true;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = 10;
            tempparam.HeaderText = "Maximum File Storage Size (MB)";
            tempparam.XmlIndex = 16;
            tempparam.XmlInnerText = "20";
            tempparam.XmlNodeName = CONVERTER_MAXFILESIZE;
            tempparam.Key = CONVERTER_MAXFILESIZE;
            Parameters.Add(CONVERTER_MAXFILESIZE, tempparam);
            tempparam = new Parameter();
            tempparam.CellValue = "/home/lite/out/FileHandler";
            tempparam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The directory is fixed: a locked text box, unlike the selectable storage list of the
            // S12R2F2 model.
            tempparam.IsCellEnabled = false;
            tempparam.IsHeading = false;
            tempparam.RowColIndex = 11;
            tempparam.HeaderText = "Local File Directory";
            tempparam.XmlIndex = 17;
            tempparam.XmlInnerText = "/home/lite/out/FileHandler";
            tempparam.XmlNodeName = CONVERTER_LOCALFILEDIR;
            tempparam.Key = CONVERTER_LOCALFILEDIR;
            Parameters.Add(CONVERTER_LOCALFILEDIR, tempparam);
        }

        /// <summary>
        /// Modify the parameter of given key
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">New value of the parameter</param>        
        /// <param name="changedParamList">Reference parameters needs updation</param>
        /// <returns>True for success</returns>        
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Never null, even when the method returns false early.
            changedParamList = new List<Parameter>();

            // Fixed hardware keys are read-only; the call fails with nothing changed.
            if (param.Key == CONVERTER_MODEL ||
                     param.Key == CONVERTER_VERSION ||
                     param.Key == CONVERTER_SERIAL_PORTS ||
                     param.Key == CONVERTER_ETHERNET_PORTS ||
                    param.Key == CONVERTER_DISTURBANCE_RECORDS)
            {
                return false;
            }

            if (param.Key == CONVERTER_NAME)
            {
                
                // The flag passed is false only in LOAD mode.
                if (!ValidateDevName(newXmlValue,mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }

            }

            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            // Location name and code are validated as one joined string. A new code is appended to
            // the stored name, and a new name is placed before the stored code. For example, a
            // stored name "ABC" with a new code "12" validates "ABC12".
            if (param.Key == CONVERTER_LOCCODE)
            {
                if (!ValidateLocNameCode(((Parameter)Parameters[CONVERTER_LOCNAME]).XmlInnerText + newXmlValue,mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == CONVERTER_LOCNAME)
            {
                if (!ValidateLocNameCode(newXmlValue + ((Parameter)Parameters[CONVERTER_LOCCODE]).XmlInnerText,mode != GlobalData.UpdateType.LOAD))
                {
                    return false;
                }
            }

            // A value of "0" turns instant data logging off: type and interval are locked and
            // reset to Periodic ("1") and 900. Otherwise the type is unlocked, and the interval is
            // unlocked only when the type's XML value is "1"; any other type locks the interval at
            // 900.
            if (param.Key == CONVERTOR_ENABLE_INST_DATALOG)
            {
                
                Parameter datalogType = (Parameter)Parameters[CONVERTOR_DATA_LOG_TYPE];
                Parameter dataLogInteval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "0")
                {
                    datalogType.IsCellEnabled = dataLogInteval.IsCellEnabled = false;

                    datalogType.CellValue = "Periodic";
                    datalogType.XmlInnerText = "1";
                    dataLogInteval.CellValue = dataLogInteval.XmlInnerText = "900";
                }
                else
                {
                    datalogType.IsCellEnabled = true;

                    if (datalogType.XmlInnerText == "1")
                    {
                        dataLogInteval.IsCellEnabled = true;
                    }
                    else
                    {
                        dataLogInteval.IsCellEnabled = false;
                        dataLogInteval.XmlInnerText = "900";
                        dataLogInteval.CellValue = "900";
                    }
                }
                changedParamList.Add(datalogType);
                changedParamList.Add(dataLogInteval);
            }
            
            // The same interval rule applies when the type itself changes: only XML value "1"
            // leaves the interval editable.
            if (param.Key == CONVERTOR_DATA_LOG_TYPE)
            {
                Parameter dataLogInteval = (Parameter)Parameters[CONVERTOR_DATA_LOG_INTERVAL];
                if (newXmlValue == "1")
                {
                    dataLogInteval.IsCellEnabled = true;
                }
                else
                {
                    dataLogInteval.IsCellEnabled = false;
                    dataLogInteval.XmlInnerText = "900";
                    dataLogInteval.CellValue = "900";
                }
                changedParamList.Add(dataLogInteval);
            }
            // Turning this value off locks SDBEDB and forces it to "0"/"Disable"; turning it on
            // only unlocks it.
            if (param.Key == CONVERTER_DBMONEN)
            {
                Parameter sendToDB = (Parameter)Parameters[CONVERTER_SDBEDB];
                if (newXmlValue == "1")
                {
                    sendToDB.IsCellEnabled = true;
                }
                else
                {
                    sendToDB.IsCellEnabled = false;
                    sendToDB.XmlInnerText = "0";
                    sendToDB.CellValue = "Disable";
                }
                changedParamList.Add(sendToDB);
            }
           
            // Reached only if every check passed, so a rejected edit leaves the parameter's own
            // values untouched.
            param.CellValue = param.GetDisplayValue(newXmlValue);

            param.XmlInnerText = newXmlValue;
			
			// Name is recomputed after the new value is stored, so the displayed name follows a
			// rename.
			if (param.Key == CONVERTER_NAME)
            {
                Name = GetDisplayName();
            }

            return true;
        }


    }
}
