/*
 * Defines a converter model that creates its own five parameters without calling the base
 * initializer and takes every edit unchanged. The constructor registers the object with its
 * parent, builds the parameters and then derives Name. ModifyParameter does no checks and touches
 * no other parameter. It writes the display and XML forms of the new value and returns true with
 * an empty changedParamList.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Converters
{
    class SYNC943 : Converter
    {
        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="parent"></param>
        public SYNC943(GenericObject parent, string deviceID)
        {
            // converterType is set first because the key generator and the model-name lookup both
            // read it.
            converterType = ConverterList.SYNC943;
            Elementkey = KeyGenerator.CreateKey(ElementType, converterType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            displayName = modelVariantMap.getLatestConvName(converterType.ToString());
            
            // Name is derived only after the parameters exist.
            InitializeParameters();
            Name = GetDisplayName();
        }

        #region DefaultParameterValues
        /// <summary>
        /// The parameters are built in a fixed order with increasing xmlIndex. The base initializer
        /// is not called, so only these five keys exist for this model.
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
            // This overwrites the empty CellValue set above, so the cell and the XML both start as
            // GetDefaultDeviceName().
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
            param.CellValue = "SYNC943";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Model and version cells are locked. The model's XML stores the numeric converter id,
            // not the displayed model text.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = rowcolIndex++;
            param.HeaderText = CONVERTER_MODEL;
            param.XmlIndex = xmlIndex++;
            param.XmlInnerText = "56"; //ConverterId
            param.XmlNodeName = CONVERTER_MODEL;
            param.Key = CONVERTER_MODEL;
            Parameters.Add(CONVERTER_MODEL, param);

            //Converter FW Version
            param = new Parameter();
            param.CellValue = "EasyConnect_V5.1.0";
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
            // The serial number gets -1 rather than the next rowcolIndex, while xmlIndex still
            // advances.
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
            // No key is refused and nothing else is updated, so the out list is always empty and
            // the call always returns true.
            changedParamList = new List<Parameter>();
            //Set in parameter
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
