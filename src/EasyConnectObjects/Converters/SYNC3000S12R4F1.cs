/*
 * Defines the SYNC3000S12R4F1 converter node. The constructor attaches the node to its parent,
 * builds its key and fills its parameter table. ModifyParameter then checks every later edit.
 * InitializeParameters replaces the base defaults with this model's fixed values and adds a
 * storage-size parameter and a storage-directory parameter. ModifyParameter rejects the fixed
 * hardware keys and validates the name fields. When the storage directory changes, it rewrites the
 * size parameter's range and default and returns that parameter in the changed list so the caller
 * can refresh it.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace EasyConnect.EasyConnectObjects.Converters
{
    /// <summary>
    /// Model whose defaults are 12 serial and 5 Ethernet ports. Its file storage directory can be
    /// chosen from four paths, and each path has its own size limit.
    /// </summary>
    class SYNC3000S12R4F1 : Converter
    {
        /// <summary>
        /// Class Constructor for Converters  
        /// </summary>
        /// <param name="parent">Parent of Root class (PCG)</param>
        /// <param name="deviceID">Generated ID for uniquely identifying the Device</param>
        public SYNC3000S12R4F1(GenericObject parent, string deviceID)
        {
            // converterType is assigned first because the key on the next line and the
            // display-name lookup both read it.
            this.converterType = GlobalData.ConverterList.SYNC3000S12R4F1;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            this.Parent = parent;
            // The object adds itself to the parent's child list while it is being constructed, so
            // creating it is enough to place it in the tree.
            this.Parent.ChildList.Add(this);
            this.displayName = GlobalData.modelVariantMap.getLatestConvName(this.converterType.ToString());            
            // Parameters are filled before Name is computed, so GetDisplayName runs after the
            // default device name has been written by the loop in InitializeParameters.
            this.InitializeParameters();
            this.Name = GetDisplayName();
        }
        
        /// <summary>
        /// Starts from the base parameter set and patches this model's fixed values in place. It
        /// then adds two more parameters: the maximum storage size and the local file directory.
        /// </summary>
        public override void InitializeParameters()
        {
            base.InitializeParameters();
            // param is reused: first for each existing entry inside the loop, then for each newly
            // built entry after it.
            Parameter param = null;
            // Only existing entries are edited inside the loop. The new keys are added after it,
            // because adding to a dictionary while enumerating it invalidates the enumerator.
            foreach (System.Collections.DictionaryEntry item in Parameters)
            {
                param = (Parameter)item.Value;
                if (item.Key.ToString() == Converter.CONVERTER_NAME)
                {
                    param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
                }
                else if (item.Key.ToString() == Converter.CONVERTER_MODEL)
                {
                    // The model cell shows a readable name while the XML carries a separate code,
                    // so the two are set separately. The counts below use the same text for both.
                    param.CellValue = "SYNC3000S12R4F1";
                    param.XmlInnerText = "36"; 
                }
                else if (item.Key.ToString() == Converter.CONVERTER_SERIAL_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "12";
                }
                else if (item.Key.ToString() == Converter.CONVERTER_ETHERNET_PORTS)
                {
                    param.CellValue = param.XmlInnerText = "5";
                }
                else if (item.Key.ToString() == Converter.CONVERTER_DISTURBANCE_RECORDS)
                {
                    param.CellValue = param.XmlInnerText = "3";
                }
                else if (item.Key.ToString() == Converter.CONVERTER_PROTLOGFILESIZE)
                {
                    param.CellValue = param.XmlInnerText = "3072";
                }
               
            }

            // Maximum storage size in MB defaults to 3500 with a range of 5 to 4000, which matches
            // DOM Flash, the default directory below. Its row and XML positions come from the
            // shared counters, and both counters are advanced.
            param = new Parameter();
            param.CellValue = "3500";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(5, 4000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Maximum File Storage Size (MB)";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "3500";
            param.XmlNodeName = Converter.CONVERTER_MAXFILESIZE;
            param.Key = Converter.CONVERTER_MAXFILESIZE;
            Parameters.Add(Converter.CONVERTER_MAXFILESIZE, param);

            // Storage directory chooser. Each entry pairs the label shown in the combo box with
            // the path written to XML. Its default must stay in step with the size default above,
            // because ModifyParameter resets the size only when the directory changes.
            param = new Parameter();
            param.CellValue = "DOM Flash (/media/domflash/FileHandler)";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DOM Flash (/media/domflash/FileHandler)", "/media/domflash/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("SD Card (/media/sdcard/FileHandler)", "/media/sdcard/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("HDD (/media/harddrive/FileHandler)", "/media/harddrive/FileHandler"));
            param.DisplayList.Add(new ComboBoxRange("Inbuilt Flash (/home/lite/out/FileHandler)", "/home/lite/out/FileHandler"));           
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // Unlike the size entry, this entry uses fixed row and XML positions instead of the
            // shared counters.
            param.RowColIndex = 10;
            param.HeaderText = "Local File Directory";
            param.XmlIndex = 17;
            // The XML holds only the path of the default entry, while the cell holds its full
            // label.
            param.XmlInnerText = "/media/domflash/FileHandler";
            param.XmlNodeName = Converter.CONVERTER_LOCALFILEDIR;
            param.Key = Converter.CONVERTER_LOCALFILEDIR;
            Parameters.Add(Converter.CONVERTER_LOCALFILEDIR, param);

        }
 
       /// <summary>
        /// Method which modifies parameter list upon parameter UI control datachange.
        /// List<Parameter> variable return illustrates the additional parameters changed due to the modification of parameter under consideration.
        /// eg: function call may result in change in values of other parameters. This API should return the list of those changed parameters.
        /// </summary>
        /// <param name="param">Parameter whose value changes</param>
        /// <param name="newXmlValue">New value of the Parameter</param>
        /// <param name="changedParamList">List of other parameters which were changed/updated due to this parameter value change.</param>
        /// <param name="mode">Mode in which this API is called</param>
        /// <returns>Boolean value indicating whether the modification was successful or not </returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any check, so callers always receive a list. It is
            // empty when the edit is rejected or when no other parameter depends on the edited
            // one.
            changedParamList = new List<Parameter>();
            //If version is modified, check against the converterType to whether it is allowed or not
            if (param.Key == Converter.CONVERTER_MODEL ||
                param.Key == Converter.CONVERTER_VERSION ||
                param.Key == Converter.CONVERTER_SERIAL_PORTS ||
                param.Key == Converter.CONVERTER_ETHERNET_PORTS ||
                param.Key == Converter.CONVERTER_DISTURBANCE_RECORDS)
            {
                // Model, version, port counts and disturbance record count are fixed for this
                // model. Rejecting them here returns before anything is changed.
                return false;
            }
            // Every validation failure returns false before the parameter or any dependent is
            // touched. The second argument to each validator is true in every mode except LOAD.
            if (param.Key == Converter.CONVERTER_NAME)
            {
                //check for Special Chars in newly entered device name
                if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            if (param.Key == Converter.CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD))
                {
                    return false;
                }
            }
            // A new directory rewrites the size limit. The pairs are DOM Flash 5–4000 (default
            // 3500), SD card 5–20000 (1000), hard drive 5–100000 (60000) and inbuilt flash 5–400
            // (200). For example, choosing the SD card path outside LOAD sets the range to 5–20000
            // and the size to 1000.
            if (param.Key == Converter.CONVERTER_LOCALFILEDIR)
            {
                Parameter ConvCmdLogSize = (Parameter)Parameters[Converter.CONVERTER_MAXFILESIZE];
                string value;
                if (newXmlValue == "/media/domflash/FileHandler")
                {
                    // The old range is cleared first so the size parameter never carries two
                    // ranges at once.
                    ConvCmdLogSize.DisplayList.Clear();
                    ConvCmdLogSize.DisplayList.Add(new TextBoxRange(5, 4000));
                    // In LOAD mode only the range is replaced and the size keeps its current
                    // value, so a stored size is not overwritten by the directory's default.
                    if (mode != UpdateType.LOAD)
                    {
                        ConvCmdLogSize.CellValue = ConvCmdLogSize.XmlInnerText = value = "3500";
                    }
                   
                }
                else if (newXmlValue == "/media/sdcard/FileHandler")
                {
                    ConvCmdLogSize.DisplayList.Clear();
                    ConvCmdLogSize.DisplayList.Add(new TextBoxRange(5, 20000));
                    if (mode != UpdateType.LOAD)
                    {
                        ConvCmdLogSize.CellValue = ConvCmdLogSize.XmlInnerText = value = "1000";
                    }
                }
                else if (newXmlValue == "/media/harddrive/FileHandler")
                {
                    ConvCmdLogSize.DisplayList.Clear();
                    ConvCmdLogSize.DisplayList.Add(new TextBoxRange(5, 100000));
                    if (mode != UpdateType.LOAD)
                    {
                        ConvCmdLogSize.CellValue = ConvCmdLogSize.XmlInnerText = value = "60000";
                    }
                }
                else if (newXmlValue == "/home/lite/out/FileHandler")
                {
                    ConvCmdLogSize.DisplayList.Clear();
                    ConvCmdLogSize.DisplayList.Add(new TextBoxRange(5, 400));
                    if (mode != UpdateType.LOAD)
                    {
                        ConvCmdLogSize.CellValue = ConvCmdLogSize.XmlInnerText = value = "200";
                    }
                }
                // The size parameter is listed as changed even when the path matches none of the
                // four cases and nothing was altered.
                changedParamList.Add(ConvCmdLogSize);
            }
            //This Data Logging edb is dependent on Database Monitoring Enable 
            if (param.Key == Converter.CONVERTER_DBMONEN)
            {
                // SDBEDB follows database monitoring. A value of "1" enables it, and any other
                // value disables it and forces it to XML "0", shown as "Disable".
                Parameter sdbedb = (Parameter)Parameters[Converter.CONVERTER_SDBEDB];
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
           
            string oldValue = param.XmlInnerText;
            // The new value is committed only after all checks and dependent updates. The cell
            // text comes from the parameter's own mapping of the XML value; for example, a
            // directory path becomes its combo-box label.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == Converter.CONVERTER_NAME)
            {
                // Name is refreshed only after the new device name has been stored, so
                // GetDisplayName reads the new value.
                Name = GetDisplayName();
            }
            // Validating Hardware Ports for all Network channels(Channel1 and Channel2)
            if (param.Key == Converter.CONVERTER_ETHERNET_PORTS)
            {
                foreach (GenericObject channel in ChildList)
                {
                    if (channel.Elementkey.Contains("Protocol"))
                    {
                        foreach (GenericObject proto in channel.ChildList)
                        {
                            if (proto.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                            {
                                foreach (GenericObject node in proto.ChildList)
                                {
                                    if (node.Parameters.Contains("DEFGWIF"))
                                    {
                                        Parameter gwif = (Parameter)node.Parameters["DEFGWIF"];
                                        gwif.DisplayList.Clear();
                                        param.XmlInnerText = newXmlValue;
                                        gwif.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));
                                        foreach (string str in GlobalData.GatewayNames.GetGatewayInterfaces(this.converterType.ToString(), param))
                                            gwif.DisplayList.Add(new ComboBoxRange(str + ":0"));
                                    }
                                }

                            }
                        }
                    }
                }
            }
            // Any key not rejected above is stored and accepted, including keys with no specific
            // handling here, such as location fields.
            return true;
        }
    }

}
