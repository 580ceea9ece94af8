/*
 * Builds the column model for one row of a routing-table grid. Each Parameter describes one
 * column: its key, its editor type, the values it allows, its default cell value and its grid
 * position. The constructor stores the device model first, because InitializeParameters reads it
 * to fill the Device combo box with that model's interfaces. ModifyParameter applies a cell edit.
 * When the Target changes, it also resets the Netmask cell, enables or disables it, and returns it
 * in changedParamList. Parameters with RowColIndex -1 carry values but get no grid position here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class RoutingObject : GenericObject
    {
        public static string DEFAULT = "default";
        /// <summary>
        /// The Target key text matches the literal "Target" that ModifyParameter compares against,
        /// so renaming one means renaming the other.
        /// </summary>
        public static string DefaultGatewaykey = "DefaultGateway";
        public static string TargetKey = "Target";
        /// <summary>
        /// InitRowColIndexTable fills this table, but InitializeParameters in this class sets
        /// RowColIndex from its own counter and does not read it.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// The ToString() text of this model selects which interface names the Device column
        /// offers.
        /// </summary>
        ConverterList deviceModel;
        /// <summary>
        /// Order matters: deviceModel is assigned before InitializeParameters, which calls
        /// deviceModel.ToString(), so a null model throws a NullReferenceException there.
        /// </summary>
        public RoutingObject(ConverterList devModel)
        {
            this.Name = "Routing Object";
            this.deviceModel = devModel;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // Positions run 0 to 8 from DefaultGateway through Reject, and the four keys after
            // Reject get -1.
            int index = 0;
            RowColIndexTable.Add(DefaultGatewaykey, index++);
            RowColIndexTable.Add(TargetKey, index++);
            RowColIndexTable.Add("IP", index++);
            RowColIndexTable.Add("NetMask", index++);
            RowColIndexTable.Add("Gateway", index++);
            RowColIndexTable.Add("Source", index++);
            RowColIndexTable.Add("Device", index++);
            RowColIndexTable.Add("Metric", index++);
            RowColIndexTable.Add("Reject", index++); // End of UI only grid columns
            RowColIndexTable.Add("Mtu", -1);
            RowColIndexTable.Add("Endian", -1);
            RowColIndexTable.Add("Editable", -1);
            RowColIndexTable.Add("Status", -1);
        }

        /// <summary>
        /// Method to initialize routing Parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter;
            // index counts only the grid columns set here: Target 0, IP 1, Netmask 2, Gateway 3,
            // Device 4, Metric 5, Reject 6. Default Gateway, Source, Mtu, Endian, Editable and
            // Status get -1. XmlIndex is -1 for every parameter, and XmlNodeName always equals
            // Key.
            int index = 0;
            parameter = new Parameter();
            parameter.Key = DefaultGatewaykey;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Yes"));
            parameter.DisplayList.Add(new ComboBoxRange("No"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Default Gateway";
            parameter.CellValue = "No";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = TargetKey;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Host"));
            parameter.DisplayList.Add(new ComboBoxRange("Network"));
            parameter.CellValue = "Host";
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Target";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "IP";
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "IP";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            // ModifyParameter looks this key up with the exact spelling "Netmask". The cell starts
            // disabled because the default Target is Host, and only a Target change to Network
            // enables it.
            parameter.Key = "Netmask";
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Network Mask";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Gateway";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Gateway";
            parameter.CellValue = "0.0.0.0";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Source";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Source";
            parameter.CellValue = "0.0.0.0";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Device";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The default is set before the interface list is built and is not taken from it.
            parameter.CellValue = "eth0"; //1st device value
            // Physical interface names come from GatewayNames, chosen by the model's text.
            string[] list = GatewayNames.GetGatewayInterfaces(this.deviceModel.ToString(), null);
            // For this one model string, a list of exactly six names loses its sixth entry (index
            // 5), so six names become five. A list of any other length is kept as returned.
            if (this.deviceModel.ToString().Equals("SYNC3000S12R6") && list.Length == 6)
            {
                List<string> arr = new List<string>(list);
                arr.RemoveAt(5);
                list = arr.ToArray();

            }
            foreach (var v in list)
            {
                parameter.DisplayList.Add(new ComboBoxRange(v));
            }

            // Logical interfaces are appended after the physical ones. The three model strings
            // tested here add bond0, hsr0 and prp0, and the second of them gets eth4 first. The
            // four strings in the next branch add pairs of bond, hsr and prp interfaces, the next
            // string adds only bond0, and any other model keeps the physical list alone.
            if (this.deviceModel.ToString().Equals("SYNC3000S12R2") || this.deviceModel.ToString().Equals("SYNC3000S12R2F2")
                || this.deviceModel.ToString().Equals("SYNC3000S12R4F1"))
            {
                if (this.deviceModel.ToString().Equals("SYNC3000S12R2F2"))
                {
                    parameter.DisplayList.Add(new ComboBoxRange("eth4"));
                }
                parameter.DisplayList.Add(new ComboBoxRange("bond0"));
                parameter.DisplayList.Add(new ComboBoxRange("hsr0"));
                parameter.DisplayList.Add(new ComboBoxRange("prp0"));
            }
            else if (this.deviceModel.ToString().Equals("SYNC3000S12R6") || this.deviceModel.ToString().Equals("SYNC3000S12R4")
                  || this.deviceModel.ToString().Equals("SYNC3000S12R6PDC") || this.deviceModel.ToString().Equals("SYNC3000S12R6M2MGateway"))
            {
                parameter.DisplayList.Add(new ComboBoxRange("bond0"));
                parameter.DisplayList.Add(new ComboBoxRange("bond1"));
                parameter.DisplayList.Add(new ComboBoxRange("hsr0"));
                parameter.DisplayList.Add(new ComboBoxRange("hsr1"));
                parameter.DisplayList.Add(new ComboBoxRange("prp0"));
                parameter.DisplayList.Add(new ComboBoxRange("prp1"));
            }
            else if (this.deviceModel.ToString().Equals("SYNC261"))
            {
                parameter.DisplayList.Add(new ComboBoxRange("bond0"));
            }
            

            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Device";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Metric";
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The Metric text box carries a 0 to 255 range and defaults to 0.
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Metric";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Reject";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Yes"));
            parameter.DisplayList.Add(new ComboBoxRange("No"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Reject";
            parameter.CellValue = "No";
            parameter.RowColIndex = index++;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            // Mtu, Endian, Editable and Status are data-only, with RowColIndex -1. Mtu and Endian
            // default to "0", Editable to "1", and Status starts at Added.
            parameter = new Parameter();
            parameter.Key = "Mtu";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Mtu";
            parameter.CellValue = "0";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Endian";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Endian";
            parameter.CellValue = "0";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Editable";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Editable";
            parameter.CellValue = "1";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "Status";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Added"));
            parameter.DisplayList.Add(new ComboBoxRange("Modifed"));
            parameter.DisplayList.Add(new ComboBoxRange("Deleted"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Status";
            parameter.CellValue = "Added";
            parameter.RowColIndex = -1;
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = parameter.Key;
            Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Method to modify routing Parameters
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // changedParamList is created empty on every call, so the out value is never null.
            // Only a Target edit adds anything to it.
            changedParamList = new List<Parameter>();
            if (param.Key == "Target")
            {
                // Parameters must already hold "Netmask", so InitializeParameters has to have run
                // before any edit.
                var param_netmask = (Parameter)Parameters["Netmask"];
                param_netmask.CellValue = "0.0.0.0";
                if (newXmlValue == "Network")
                {
                    param_netmask.IsCellEnabled = true;

                }
                else
                {
                    param_netmask.IsCellEnabled = false;

                }
                changedParamList.Add(param_netmask);
            }
            // The new value passes through GetDisplayValue and is stored only as CellValue;
            // XmlInnerText is not touched in this class. The method returns true on every path.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            return true;
        }
    }
}
