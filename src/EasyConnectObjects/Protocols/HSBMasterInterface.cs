/*
 * Models one LAN interface of a device for the HSB master protocol as a six-cell grid row. The
 * cells are the interface name, an IP-switching flag, and hot and warm IP addresses with their
 * subnets. The constructor derives the key from the parent's device ID, registers the object in
 * the parent's ChildList, builds the column index table and then the parameters; this order is
 * fixed because the parameters read that table. ModifyParameter is the single edit path: outside
 * LOAD it rejects a hot address equal to this row's enabled warm address (or the reverse), and any
 * hot or warm address already used by a sibling LAN or teaming interface, before storing the
 * value. Changing IPS enables or disables the four address cells and returns them so the grid can
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class HSBMasterInterface:GenericObject
    {
        #region Variable Declarations

        /// <summary>
        /// Maps each parameter key to its grid column, IFACE 0 through WSN 5. InitRowColIndexTable
        /// fills it before InitializeParameters reads it.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Interface number given by the caller; it forms the third octet of the default hot and
        /// warm addresses.
        /// </summary>
        public int InterfaceNo;

        #endregion

        #region Constructor

        public HSBMasterInterface(GenericObject parent, string interfaceName, int intrfaceNo)
        {
            ElementType = GlobalData.ElementType.LanIterface;

            // The new key reuses the parent's device ID, tying this interface to the same device.
            string DeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, DeviceID);

            // Adding this object to the parent's ChildList makes it visible to the sibling
            // uniqueness scans in checkForSameHIA and checkForSameWIA, which skip it by reference.
            Parent = parent;

            //Assigning the Current Elment as a child to the Parent Element
            Parent.ChildList.Add(this);

            Name = interfaceName;
            InterfaceNo = intrfaceNo;
            // Must run before InitializeParameters, which looks up RowColIndexTable for every key
            // and would fail on an empty table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #endregion

        #region Core Functionalities

        #region InitializeParameters()
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            RowColIndexTable.Add("IFACE", index++);
            RowColIndexTable.Add("IPS", index++);
            RowColIndexTable.Add("HIA", index++);
            RowColIndexTable.Add("HSN", index++);
            RowColIndexTable.Add("WIA", index++);
            RowColIndexTable.Add("WSN", index++);
        }

        public override void InitializeParameters()
        {
            Parameter param;

            //IFACE
            param = new Parameter();
            param.Key = "IFACE";
            param.CellValue = Name;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface";

            // The display keeps the given name, but the XML text swaps every "lan" for "eth", so
            // "lan1" is written as "eth1".
            if (!param.CellValue.Contains("lan"))
            {
                param.XmlInnerText = param.CellValue;
            }
            else
            {
                param.XmlInnerText = param.CellValue.Replace("lan", "eth");
            }

            param.XmlAttributes.Add("Type", param.Key);
            // Grid column, XML order (XmlIndex 0 to 5) and node names P1 to P6 follow the same
            // sequence for all six parameters.
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            //IPS
            param = new Parameter();
            param.Key = "IPS";
            // IP switching starts disabled, and the four address cells below start disabled to
            // match; only ModifyParameter switches them.
            param.CellValue = "Disable";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Switching";
            // The XML value is looked up from the display text through the Enable/Disable list, so
            // that list must be filled before this call.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            //HIA
            param = new Parameter();
            param.Key = "HIA";
            param.CellValue = "0.0." + InterfaceNo.ToString() + ".0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Hot IP Address";
            param.XmlInnerText = param.CellValue;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            //HSN
            param = new Parameter();
            param.Key = "HSN";
            param.CellValue = "255.255.255.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Hot Subnet";
            param.XmlInnerText = param.CellValue;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            //WIA
            param = new Parameter();
            param.Key = "WIA";
            param.CellValue = "0.0." + InterfaceNo.ToString() + ".1";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Warm IP Address";
            param.XmlInnerText = param.CellValue;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            //WSN
            param = new Parameter();
            param.Key = "WSN";
            param.CellValue = "255.255.255.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Warm Subnet";
            param.XmlInnerText = param.CellValue;

            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);
        }

        #endregion

        #region modifyParameter()
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
                                                UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // LOAD skips all checks, so stored values are taken as they are. Any other mode
            // validates before anything changes, so a thrown exception leaves the parameter
            // untouched.
            if (mode != UpdateType.LOAD)
            {
                if (param.Key == "HIA")
                {
                    Parameter WIA_Param = (Parameter)Parameters["WIA"];
                    // The hot/warm clash counts only while the warm cell is enabled, that is while
                    // IP switching is on; the stored warm value is compared as XML text.
                    if (WIA_Param.XmlInnerText == newXmlValue && WIA_Param.IsCellEnabled == true)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.and + " " + WIA_Param.HeaderText + " " +
                                                Resource.cannotbethesame);
                    }
                    // After that, the new hot address must not already be the hot address of any
                    // sibling interface.
                    checkForSameHIA(newXmlValue);
                }
                if (param.Key == "WIA")
                {
                    Parameter HIA_Param = (Parameter)Parameters["HIA"];
                    if (HIA_Param.XmlInnerText == newXmlValue && HIA_Param.IsCellEnabled == true)
                    {
                        throw new Exception(HIA_Param.HeaderText + " " + Resource.and + " " + param.HeaderText + " " +
                                                Resource.cannotbethesame);
                    }
                    checkForSameWIA(newXmlValue);
                }
            }

            // The value is stored only after validation; the display text is derived from the XML
            // value by the parameter's own conversion.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "IPS")
            {
                Parameter HIAParam = (Parameter)Parameters["HIA"];
                Parameter WIAParam = (Parameter)Parameters["WIA"];
                Parameter IPSParam = (Parameter)Parameters["IPS"];
                Parameter HSNParam = (Parameter)Parameters["HSN"];
                Parameter WSNParam = (Parameter)Parameters["WSN"];

                // Only "1" enables the hot/warm cells. Any other value, including "0", leaves them
                // disabled and resets the IPS display text to "Disable".
                if (newXmlValue == "0")
                {
                    HIAParam.IsCellEnabled = false;
                    WIAParam.IsCellEnabled = false;
                    HSNParam.IsCellEnabled = false;
                    WSNParam.IsCellEnabled = false;
                }

                if (newXmlValue == "1")
                {
                    HIAParam.IsCellEnabled = true;
                    WIAParam.IsCellEnabled = true;
                    HSNParam.IsCellEnabled = true;
                    WSNParam.IsCellEnabled = true;
                }
                else
                {
                    HIAParam.IsCellEnabled = false;
                    WIAParam.IsCellEnabled = false;
                    HSNParam.IsCellEnabled = false;
                    WSNParam.IsCellEnabled = false;

                    IPSParam.CellValue = "Disable";
                }

                // All four dependent cells are reported whatever the new value, so the caller can
                // refresh their enabled state.
                changedParamList.Add(HIAParam);
                changedParamList.Add(WIAParam);
                changedParamList.Add(HSNParam);
                changedParamList.Add(WSNParam);
            }
            return true;
        }

        private void checkForSameHIA(string hotIP)
        {
            Parameter param;

            // Scans every sibling LAN or teaming interface under the same parent, skipping this
            // object. Each sibling's stored XML value is compared exactly, whether or not its cell
            // is enabled, and the first match throws.
            foreach (GenericObject obj in Parent.ChildList)
            {
                if ((obj.ElementType == ElementType.LanIterface || obj.ElementType == ElementType.Teaming)
                    && obj != this)
                {
                    param = (Parameter)obj.Parameters["HIA"];
                    if (param.XmlInnerText == hotIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }

        private void checkForSameWIA(string warmIP)
        {
            Parameter param;

            // Same scan as checkForSameHIA, applied to the warm addresses.
            foreach (GenericObject obj in Parent.ChildList)
            {
                if ((obj.ElementType == ElementType.LanIterface || obj.ElementType == ElementType.Teaming)
                         && obj != this)
                {
                    param = (Parameter)obj.Parameters["WIA"];
                    if (param.XmlInnerText == warmIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }

        private void checkForSameAIA(string aliasIP)
        {
            Parameter param;

            foreach (GenericObject obj in Parent.ChildList)
            {
                if (obj.ElementType == ElementType.LanIterface && obj != this)
                {
                    param = (Parameter)obj.Parameters["AIA"];
                    if (param.XmlInnerText == aliasIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
