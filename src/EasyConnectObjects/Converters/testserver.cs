/*
 * Defines a test-server converter that attaches itself to a parent object, fills its inherited
 * parameter set with fixed model values and leaves only company name, model, name and version with
 * a grid position. ModifyParameter then guards edits: fixed hardware fields are refused, name and
 * company go through validation, and any accepted value is written to both the cell and the XML
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
namespace EasyConnect.EasyConnectObjects.Converters
{
    class testserver : Converter
    {
        public testserver(GenericObject parent, string deviceID)
        {
            this.converterType = ConverterList.TestServer;
            this.ElementType = GlobalData.ElementType.Converter;
            this.Elementkey = KeyGenerator.CreateKey(GlobalData.ElementType.Converter, this.converterType, deviceID);
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            this.displayName = modelVariantMap.getLatestConvName(this.converterType.ToString());
            InitializeParameters();
            this.Name = GetDisplayName();
        }
       
        public override void InitializeParameters()
        {
            // The base call is expected to populate Parameters; the loop below only rewrites
            // entries it finds, so a key the base does not add is simply not set.
            base.InitializeParameters();
            Parameter tempParam;
            foreach (DictionaryEntry keyValue in Parameters)
            {
                tempParam = (Parameter)keyValue.Value;

                if (keyValue.Key.ToString() == CONVERTER_NAME)
                {
                    tempParam.XmlInnerText = tempParam.CellValue = GetDefaultDeviceName();
                }
                else if (keyValue.Key.ToString() == CONVERTER_MODEL)
                {
                    // Model shows "Test Server" in the grid but stores "255" in the XML, so
                    // display and stored values differ for this key.
                    tempParam.CellValue = "Test Server";
                    tempParam.XmlInnerText = "255";
                }
                if (tempParam.Key != CONVERTER_COMPANYNAME &&
                    tempParam.Key != CONVERTER_MODEL &&
                    tempParam.Key != CONVERTER_NAME &&
                    tempParam.Key != CONVERTER_VERSION)
                {
                    // A RowColIndex of -1 is given to every parameter except company name, model,
                    // name and version.
                    tempParam.RowColIndex = -1;
                }
            }
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // These keys are fixed for this converter, so an edit returns false with no change to
            // the cell or the XML.
            if ((param.Key == CONVERTER_MODEL) || (param.Key == CONVERTER_VERSION) || (param.Key == CONVERTER_SERIAL_PORTS)
                || (param.Key == CONVERTER_ETHERNET_PORTS) || (param.Key == CONVERTER_DISTURBANCE_RECORDS))
                return false;
            if (param.Key == CONVERTER_NAME)
            {
                // The flag passed to validation is false only during LOAD and true for every other
                // update mode.
                if (!ValidateDevName(newXmlValue, mode != UpdateType.LOAD)) return false;
            }
            if (param.Key == CONVERTER_COMPANYNAME)
            {
                if (!validateCompanyName(newXmlValue, mode != UpdateType.LOAD)) return false;
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // Update Xml as user enters values
            param.XmlInnerText = newXmlValue;
            // Name is refreshed only after the name parameter holds its new XML text, so the
            // displayed name follows the edit.
            if (param.Key == CONVERTER_NAME) Name = GetDisplayName();

            return true;
        }
    }

}
