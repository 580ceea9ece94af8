/*
 * Models a device's web HMI switch as a child settings object with a single combo box parameter,
 * ENWEBSERVR, which enables or disables the feature. The constructor links the object under its
 * parent and keeps the given DeviceController. It then builds the one-entry row table followed by
 * the parameter, which reads its row from that table. ModifyParameter stores a new XML value
 * together with its display form.
 */
#region UsingDirectives

using System;
using System.Collections.Generic;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;

#endregion UsingDirectives

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class Webserver : GenericObject
    {
        #region MemberVariables

        private Dictionary<string, int> RowColIndexTable;

        DeviceController devctlr;

        public int WebServerNumber;

        #endregion MemberVariables

        public Webserver(GenericObject parent, int WebserverNo, DeviceController devCtrlr)
        {
            ElementType = ElementType.HMI;

            string devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, devId);
            
            WebServerNumber = WebserverNo;
            Parent = parent;
            Parent.ChildList.Add(this);
            // Name is the enum member's text, so it follows whatever ElementType is set above.
            Name = Convert.ToString(ElementType);
            devctlr = devCtrlr;
            // The table must be built before InitializeParameters, which looks up ENWEBSERVR in
            // it.
            InitRowColIndexTable();
            InitializeParameters();
        }



        #region Methods

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int rowCol = 0;
            RowColIndexTable.Add("ENWEBSERVR", rowCol++);

        }

        public override void InitializeParameters()
        {

            // index starts at -1 and is post-incremented below, so the parameter's XmlIndex
            // becomes -1 and index is left at 0.
            Parameter param; int index = -1;
            param = new Parameter();
            param.Key = "ENWEBSERVR";
            // The display text Disable pairs with XML value 0 through the combo box entries below,
            // so CellValue and XmlInnerText start consistent.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable WebHMI Functionality";
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }


        #endregion Methods

        #region GenericObjectAbstractMethods

        /// <summary>
        /// Writes the raw XML value and its display text, returns an empty changedParamList and
        /// returns true without reading mode.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            return true;
        }

        #endregion GenericObjectAbstractMethods
    }
}
