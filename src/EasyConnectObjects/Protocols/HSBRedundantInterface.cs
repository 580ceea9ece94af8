/*
 * Represents one teaming interface under an HSB master station, holding six parameters: interface
 * name, IP switching, and hot and warm addresses with their subnets. The constructor registers it
 * with its parent, fills the column table, creates the parameters, and then swaps the interface
 * choices for those of the converter four levels up. ModifyParameter rejects an interface name
 * that a teaming sibling already uses, and records the previous name in the station's
 * modifiedRedundancyValue for updateGatwayInteraceList. It also keeps hot and warm addresses
 * distinct and unique among LAN and teaming siblings, and toggles the address cells from the IP
 * switching value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class HSBRedundantInterface : GenericObject
    {
        /// <summary>
        /// Maps each key to a grid column, 0 to 5 in insertion order, from IFACE to WSN.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Used as the third octet of the default hot and warm addresses.
        /// </summary>
        public int InterfaceNo;
        /// <summary>
        /// The parent must be an HSBMasterStation, because ModifyParameter casts it to that type.
        /// Parent.Parent.Parent.Parent must be a Converter, or the cast below throws.
        /// </summary>
        public HSBRedundantInterface(GenericObject parent , string interfaceName , int intrfaceNo)
        {
            ElementType = ElementType.Teaming;
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType,deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = interfaceName;
            InterfaceNo = intrfaceNo;
            // The table must come before the parameters, since each one reads its RowColIndex from
            // it. addReduntantInterface runs last because it replaces the IFACE list built here.
            InitRowColIndexTable();
            InitializeParameters();

            Converter converter = ((Converter)Parent.Parent.Parent.Parent);

            addReduntantInterface(converter);
        }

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
        /// <summary>
        /// All four address cells start disabled because IP switching starts at Disable;
        /// ModifyParameter enables them when IPS becomes 1.
        /// </summary>
        public override void InitializeParameters()
        {
            //---------------- Interface ----------------
            Parameter param = new Parameter();
            param.Key = "IFACE";
            param.CellValue = Name;
            param.DisplayControl = GridViewControlType.COMBOBOX; 
            // A temporary single-choice list holding the current name, until addReduntantInterface
            // replaces it.
            param.DisplayList.Add(new GlobalData.ComboBoxRange(param.CellValue, param.CellValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interface";
            // Remove the converter feature, the lan converted to eth by default.
            if (!param.CellValue.Contains("lan"))
            {
                param.XmlInnerText = param.CellValue;
            }
            else 
            {
                param.XmlInnerText = param.CellValue.Replace("lan", "eth");
            }
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key,param);
            
            //---------------- IP Switch ----------------
            param = new Parameter();
            param.Key = "IPS";
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Switching";
            // The XML value is looked up from the Disable entry of the display list, which stores
            // 0.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
            //---------------- Hot IP address------------------
            param = new Parameter();            
            param.Key = "HIA";
            param.CellValue = "0.0." + InterfaceNo.ToString()+".0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Hot IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);
            //---------------- Hot Subnet ------------------
            param = new Parameter();
            param.Key = "HSN";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Hot Subnet";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);
            //---------------- Warm IP address ------------------
            param = new Parameter();
            param.Key = "WIA";
            param.CellValue = "0.0." + InterfaceNo.ToString()+".1";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Warm IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);
            //---------------- Warm Subnet ------------------
            param = new Parameter();
            param.Key = "WSN";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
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
        /// <summary>
        /// Returns false only when the chosen interface name is already taken; address conflicts
        /// throw instead. Otherwise the parameter takes the new display and XML value and true is
        /// returned. All checks run before that assignment, so a rejected value leaves the
        /// parameter unchanged.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
             
            if (param.Key == "IFACE")
            {
                bool found = false;
                // At this point param.CellValue is still the pre-edit name. It stays stored in the
                // station even if the edit is rejected below.
                HSBMasterStation masterStation = (HSBMasterStation)Parent;
                //used to pass state back to the HSN to indicate a modification to the redundancy settings is being made....
                masterStation.modifiedRedundancyValue = param.CellValue;

                // Scans teaming children from last to first, comparing stored XML names. This
                // object is among them, so picking its own current name also counts as taken.
                for (int i = masterStation.ChildList.Count - 1; i >= 0; i--)
                {
                    if (masterStation.ChildList[i].ElementType == ElementType.Teaming)
                    {
                        HSBRedundantInterface rInterface = (HSBRedundantInterface)masterStation.ChildList[i];
                        Parameter interfaceParam = (Parameter)rInterface.Parameters["IFACE"];
                        if (interfaceParam.XmlInnerText.Equals(newXmlValue))
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    MessageBox.Show(Resource.theselectedinterfaceisalreadybeenconfiguredpleaseselectanotherone, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
            }
            

            // Skipped on load, so saved values are not re-validated. The other address on this
            // interface blocks the edit only while its cell is enabled, but the sibling check
            // compares regardless of enabled state.
            if (mode != UpdateType.LOAD && param.Key == "HIA")
            {
                Parameter aParam = (Parameter)Parameters["WIA"];
                if (aParam.XmlInnerText == newXmlValue && aParam.IsCellEnabled)
                {
                    throw new Exception(param.HeaderText + " " + Resource.and + " " + aParam.HeaderText + " " + Resource.cannotbethesame);
                }
                
                checkForSameHIA(newXmlValue);
                
            }
            if (mode != UpdateType.LOAD && param.Key == "WIA")
            {
                Parameter aParam = (Parameter)Parameters["HIA"];
                if (aParam.XmlInnerText == newXmlValue && aParam.IsCellEnabled)
                {
                    throw new Exception(param.HeaderText + " " + Resource.and + " " + aParam.HeaderText + " " + Resource.cannotbethesame);
                }
                
                checkForSameWIA(newXmlValue);
                
            }

            // A value of 1 enables the four address cells, and any other value leaves them
            // disabled. All four are returned so the grid can refresh them.
            if (param.Key == "IPS")
            {
                Parameter HIA = (Parameter)Parameters["HIA"];
                Parameter WIA = (Parameter)Parameters["WIA"];
                Parameter IPS = (Parameter)Parameters["IPS"];
                Parameter HSN = (Parameter)Parameters["HSN"];
                Parameter WSN = (Parameter)Parameters["WSN"];

                if (newXmlValue == "0")
                {
                  HIA.IsCellEnabled = false;
                  WIA.IsCellEnabled = false;
                  HSN.IsCellEnabled = false;
                  WSN.IsCellEnabled = false;
                }
                if (newXmlValue == "1")
                {
                    HIA.IsCellEnabled = true;
                    WIA.IsCellEnabled = true;
                    HSN.IsCellEnabled = true;
                    WSN.IsCellEnabled = true;
                }
                else
                {
                    HIA.IsCellEnabled = false;
                    WIA.IsCellEnabled = false;
                    HSN.IsCellEnabled = false;
                    WSN.IsCellEnabled = false;
                    IPS.CellValue = "Disable";
                }
                changedParamList.Add(HIA);
                changedParamList.Add(WIA);
                changedParamList.Add(HSN);
                changedParamList.Add(WSN);
                
            }

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return (true); 
        }

        /// <summary>
        /// Throws, using the sibling parameter's header text, when any LAN or teaming sibling under
        /// the same parent already holds this hot address. Every such sibling must have an HIA
        /// parameter.
        /// </summary>
        private void checkForSameHIA(string hotIP)
        {
            
            foreach (GenericObject child in Parent.ChildList)
            {
                // Compares against LAN and teaming siblings, and the comparison excludes this
                // object.
                if ((child.ElementType == ElementType.LanIterface || child.ElementType == ElementType.Teaming) && !Object.ReferenceEquals(child, this))
                {
                    
                    Parameter param = (Parameter)child.Parameters["HIA"];
                    if (param.XmlInnerText == hotIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same sibling scan as checkForSameHIA, but on the warm address WIA.
        /// </summary>
        private void checkForSameWIA(string warmIP)
        {
            
            foreach (GenericObject child in Parent.ChildList)
            {
                if ((child.ElementType == ElementType.LanIterface || child.ElementType == ElementType.Teaming) && !Object.ReferenceEquals(child, this))
                {
                    Parameter param = (Parameter)child.Parameters["WIA"];
                    if (param.XmlInnerText == warmIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the value only with LAN siblings, skipping teaming siblings. Each LAN sibling
        /// must have an AIA parameter.
        /// </summary>
        private void checkForSameAIA(string aliasIP)
        {
            
            foreach (GenericObject child in Parent.ChildList)
            {
                if ((child.ElementType == ElementType.LanIterface ) && !Object.ReferenceEquals(child, this))
                {
                    Parameter param = (Parameter)child.Parameters["AIA"];
                    if (param.XmlInnerText == aliasIP)
                    {
                        throw new Exception(param.HeaderText + " " + Resource.shouldbeuniqueamongtheinterfaces);
                    }
                }
            }
        }


        /// <summary>
        /// Replaces the IFACE choices with the interfaces the converter type allows. SYNC3000S12R2,
        /// SYNC3000S12R4F1 and SYNC3000S12R2F2 offer bond0, hsr0 and prp0. SYNC3000S12R4 and the R6
        /// types add bond1, hsr1 and prp1, and SYNC261 offers only bond0. SYNC3000S16R4 and any
        /// unlisted type get an empty list, while a null converter leaves the list as it was.
        /// </summary>
        public void addReduntantInterface(Converter converter)
        {
            if (converter != null)
            {
                Parameter param = (Parameter)Parameters["IFACE"];
                string tempVal = param.CellValue;
                param.DisplayList.Clear();
                switch (converter.converterType)
                {
                    case ConverterList.SYNC3000S12R2:
                    case ConverterList.SYNC3000S12R4F1:
                    case ConverterList.SYNC3000S12R2F2:
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("bond0", "bond0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("hsr0", "hsr0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("prp0", "prp0"));
                    break;
                    case ConverterList.SYNC3000S12R4:
                    case ConverterList.SYNC3000S12R6:
                    case ConverterList.SYNC3000S12R6PDC:
                    case ConverterList.SYNC3000S12R6M2MGateway:
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("bond0", "bond0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("bond1", "bond1"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("hsr0", "hsr0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("hsr1", "hsr1"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("prp0", "prp0"));
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("prp1", "prp1"));
                    break;
                    case ConverterList.SYNC261:
                    param.DisplayList.Add(new GlobalData.ComboBoxRange("bond0", "bond0"));
                    break;
                    case ConverterList.SYNC3000S16R4:
                    break;
                }
                // The earlier CellValue is written back to both the cell and the XML text, so the
                // current name stays selected even if the new list does not contain it.
                param.CellValue = param.XmlInnerText = tempVal;

            }
        }
    }
}
