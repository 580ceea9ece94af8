/*
 * Defines a converter model that builds its own small parameter set without calling the base
 * initializer and accepts every edit as given. The constructor registers the object with its
 * parent, builds the parameters and then derives Name. ModifyParameter performs no validation and
 * no dependent updates. It stores the display and XML forms of the new value and returns true with
 * an empty changedParamList.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC941 : Converter
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="parent"></param>
        public SYNC941(GenericObject parent, string deviceID)
        {
            // converterType must be set first because key creation and the model-name lookup both
            // read it.
            converterType = ConverterList.SYNC941;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            
            // Parameters exist before Name is derived from them.
            InitializeParameters();
            Name = GetDisplayName();
        }

        #region DefaultParameterValues
        /// <summary>
        /// Five parameters are created in a fixed order, and each takes the next xmlIndex. Nothing
        /// from base.InitializeParameters is included, so the base keys that other converters edit
        /// are absent here.
        /// </summary>
        public override void InitializeParameters()
        {
            #region Converter Parameters
            //Name
            Parameter param = new Parameter();
            param.Key = CONVERTER_NAME;
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Device Name";
            param.XmlIndex = xmlIndex++;
            // The device-name default replaces the empty CellValue set above, so both forms start
            // from GetDefaultDeviceName().
            param.CellValue = param.XmlInnerText = GetDefaultDeviceName();
            param.XmlNodeName = CONVERTER_NAME;
            Parameters.Add(param.Key, param);

            //Company name
            param = new Parameter();
            param.Key = CONVERTER_COMPANYNAME;
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = "Company Name";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "Obmelin";
            param.XmlNodeName = CONVERTER_COMPANYNAME;
            Parameters.Add(param.Key, param);


            //Converter Model
            param = new Parameter();
            param.CellValue =  "SYNC941";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Model and version are read-only in the grid. The model's XML holds the numeric
            // converter id while the cell shows the model text.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = CONVERTER_MODEL;
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "55"; //ConverterId
            param.XmlNodeName = CONVERTER_MODEL;
            param.Key = CONVERTER_MODEL;
            Parameters.Add(CONVERTER_MODEL, param);

            //Converter FW Version
            param = new Parameter();
            param.CellValue =  "EasyConnect_V5.1.0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = CONVERTER_VERSION;
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "EasyConnect_V5.1.0";
            param.XmlNodeName = CONVERTER_VERSION;
            param.Key = CONVERTER_VERSION;
            Parameters.Add(CONVERTER_VERSION, param);


            //Serial Number
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            // The serial number uses -1 instead of advancing rowcolIndex, but it still takes the
            // next xmlIndex.
            param.RowColIndex = -1;
            param.HeaderText = "Serial Number";
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = CONVERTOR_SERIALNUM;
            param.Key = CONVERTOR_SERIALNUM;
            Parameters.Add(CONVERTOR_SERIALNUM, param);

            #endregion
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
            // No key is treated as fixed here, so even model and version are stored if an edit
            // reaches this method; the out list always stays empty.
            changedParamList = new List<Parameter>();
            //Set in parameter
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
