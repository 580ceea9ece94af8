/*
 * Builds and edits the loop impedance settings block that sits under a parent element: twelve
 * parameters, an enable switch followed by current and voltage channel numbers, inversion flags
 * and two compensation factors. The constructor links the block under its parent and derives its
 * key from the parent's device ID. It then fills the row-index table before creating the
 * parameters, because parameter creation reads that table. ModifyParameter handles edits.
 * Switching ZLOOP resets or unlocks the eleven dependent fields and, for six master/client
 * protocols, removes or adds ZLOOPX/ZLOOPR profile rows in the parent's child list, the device
 * controller and the device XML.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    class zLoopParameters : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column position. InitRowColIndexTable fills it
        /// with positions 0 through 11, in the same order in which InitializeParameters creates the
        /// parameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Device controller passed in by the constructor. ModifyParameter uses it to delete,
        /// register and XML-insert the Z-loop profile rows.
        /// </summary>
        private DeviceController devCtlr;
        /// <summary>
        /// Set once in the constructor to one past the parent's next XML index.
        /// </summary>
        private int parentXMLIndex = 0;

        public zLoopParameters(GenericObject parent, DeviceController deviceCtlr)
        {
            // Set first because CreateKey below takes ElementType as its first input.
            this.ElementType = GlobalData.ElementType.ZLOOP;
            
                // Protocol type and name are copied from the parent, so the protocol checks in
                // ModifyParameter use the parent's protocol.
                this.ProtocolType = parent.ProtocolType;
            this.ProtocolName = parent.ProtocolName;
            devCtlr = deviceCtlr;
            // The key combines the element type, the protocol type and the parent's device ID. The
            // block is therefore keyed per device.
            string parentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType,parentDeviceID);
            this.Name = "Z-Loop Parameters";

            this.Parent = parent;
            // Registers this block as a child of the parent. The same ChildList is what
            // ModifyParameter scans for profiles and Z-loop rows.
            parent.ChildList.Add(this);
            parentXMLIndex = this.Parent.GetNextXmlIndex() + 1;
            // Must run before InitializeParameters, which indexes rowColIndexTable by key. Any key
            // missing here would throw KeyNotFoundException there.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            // Post-increment assigns ZLOOP=0, CHIA=1, CHIB=2 and so on up to COMPI=11. Adding the
            // same key twice would throw ArgumentException.
            int i = 0;
            this.rowColIndexTable.Add("ZLOOP", i++);
            this.rowColIndexTable.Add("CHIA", i++);
            this.rowColIndexTable.Add("CHIB", i++);
            this.rowColIndexTable.Add("CHIC", i++);
            this.rowColIndexTable.Add("CHI0", i++);
            this.rowColIndexTable.Add("INVLCT", i++);
            this.rowColIndexTable.Add("INVNCT", i++);
            this.rowColIndexTable.Add("CHUA", i++);
            this.rowColIndexTable.Add("CHUB", i++);
            this.rowColIndexTable.Add("CHUC", i++);
            this.rowColIndexTable.Add("COMPR", i++);
            this.rowColIndexTable.Add("COMPI", i++);
           
        }

        /// <summary>
        /// Creates the default parameter set. Only ZLOOP starts editable. The other eleven start
        /// disabled with fixed defaults until ModifyParameter enables them when ZLOOP is switched
        /// on.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter;
            // Running XML order counter. Because parameters are created in the same order as the
            // row table, each parameter's XmlIndex equals its RowColIndex, from 0 to 11.
            int _XmlIndex = 0;
            parameter = new Parameter();
            // The combo pairs display text with XML values, Enable/1 and Disable/0. The XML text
            // is derived from the display text through GetXmlValue rather than set directly.
            parameter.CellValue = "Disable";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Loop Impedance Calculation";
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.RowColIndex = this.rowColIndexTable["ZLOOP"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "ZLOOP";
            parameter.XmlNodeName = parameter.Key;
            // Stored under the same string as Key and XmlNodeName. ModifyParameter looks the
            // parameters up by these strings.
            this.Parameters.Add("ZLOOP",parameter);



            // Channel numbers are plain text boxes limited to 0..255. Their XML text is the cell
            // text itself, with no display/XML mapping. The current channels default to 1, 2 and
            // 3.
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Current IA (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHIA"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHIA";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHIA", parameter);

            parameter = new Parameter();
            parameter.CellValue = "2";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Current IB (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHIB"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHIB";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHIB", parameter);

            parameter = new Parameter();
            parameter.CellValue = "3";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Current IC (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHIC"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHIC";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHIC", parameter);

            // The neutral current channel defaults to 0. ModifyParameter resets it to the same
            // value when ZLOOP is disabled.
            parameter = new Parameter();
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Neutral Current IN (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHI0"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHI0";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHI0", parameter);

            // Inversion flags use True/1 and False/0 combos, so CellValue "False" corresponds to
            // XML "0".
            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Phase Currents Inverted";
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.RowColIndex = this.rowColIndexTable["INVLCT"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "INVLCT";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("INVLCT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "False";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Neutral Current Inverted";
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.RowColIndex = this.rowColIndexTable["INVNCT"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "INVNCT";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("INVNCT", parameter);


            // The voltage channels default to 4, 5 and 6. These same values are restored by the
            // disable path in ModifyParameter.
            parameter = new Parameter();
            parameter.CellValue = "4";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Voltage UA (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHUA"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHUA";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHUA", parameter);


            parameter = new Parameter();
            parameter.CellValue = "5";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Voltage UB (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHUB"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHUB";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHUB", parameter);

            parameter = new Parameter();
            parameter.CellValue = "6";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "COMTRADE Channel for Phase Voltage UC (0-255)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["CHUC"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "CHUC";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("CHUC", parameter);

            // The float boxes get no DisplayList range, unlike the channel fields. KR defaults to
            // "1.0" and KX to "0".
            parameter = new Parameter();
            parameter.CellValue = "1.0";
            parameter.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Residual Resistance Compensation Factor (KR)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["COMPR"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "COMPR";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("COMPR", parameter);


            parameter = new Parameter();
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Residual Reactance Compensation Factor (KX)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.RowColIndex = this.rowColIndexTable["COMPI"];
            parameter.XmlIndex = _XmlIndex++;
            parameter.Key = "COMPI";
            parameter.XmlNodeName = parameter.Key;
            this.Parameters.Add("COMPI", parameter);
            
         
        }

        /// <summary>
        /// Returns false only when the user declines to delete existing Z-loop rows; in that case
        /// no parameter is changed, not even param. For any key other than ZLOOP, the method simply
        /// stores the new value. For ZLOOP, changedParamList gets the eleven dependent parameters
        /// so the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList,
                  GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Only the enable switch has side effects on other parameters and on profile rows.
            if (param.Key == "ZLOOP")
            {
                Parameter CHIA = (Parameter)this.Parameters["CHIA"];
                Parameter CHIB = (Parameter)this.Parameters["CHIB"];
                Parameter CHIC = (Parameter)this.Parameters["CHIC"];
                Parameter CHI0 = (Parameter)this.Parameters["CHI0"];
                Parameter CHUA = (Parameter)this.Parameters["CHUA"];
                Parameter CHUB = (Parameter)this.Parameters["CHUB"];
                Parameter CHUC = (Parameter)this.Parameters["CHUC"];
                Parameter COMPR = (Parameter)this.Parameters["COMPR"];
                Parameter COMPI = (Parameter)this.Parameters["COMPI"];
                Parameter INVLCT = (Parameter)this.Parameters["INVLCT"];
                Parameter INVNCT = (Parameter)this.Parameters["INVNCT"];


                // "0" is the XML value of Disable, so this branch is the switch-off path. Every
                // other value is treated as enabling.
                if (newXmlValue == "0")
               {



            
                    // Profile row cleanup happens only for these six parent protocols. For any
                    // other protocol, disabling just resets the dependent fields below.
                    if (this.Parent.ProtocolType == ProtocolList.getProtocol("SPA_Master") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
      this.Parent.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master") ||
     this.Parent.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
     this.Parent.ProtocolType == ProtocolList.getProtocol("Courier_Master") ||
     this.Parent.ProtocolType == ProtocolList.getProtocol("IEC_103_Master"))
                    {
                        // Two separate scans. One checks for Z-loop rows, which decides whether
                        // the user is asked. The other checks for a Profile child, which decides
                        // whether the rows are also removed from the device XML.
                        bool ifzexist = false;
                        bool ifprofileexist = false;
                        foreach (GenericObject go in this.Parent.ChildList)
                        {
                            if (go.ElementType == GlobalData.ElementType.Profile)
                            {
                                ifprofileexist = true;
                                break;
                            }
                        }
                        foreach (GenericObject go in this.Parent.ChildList)
                        {
                            if (go.ElementType == GlobalData.ElementType.ProfileRow)
                            {
                               if( ((Row)go).rowType== GlobalData.RowType.ZLOOPX || ((Row)go).rowType == GlobalData.RowType.ZLOOPR)
                                {
                                    ifzexist = true;
                                    break;
                                }
                            }
                        }
                        // The confirmation is shown only when ZLOOPX or ZLOOPR rows exist. With
                        // none, disabling proceeds without asking.
                        if (ifzexist)
                        {
                            if (System.Windows.Forms.MessageBox.Show("Disabling Loop Impedance Calculation will delete the default ZLOOP \npoints and any mapped points associated with it. Do you want to\nContinue ?"
                                , "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // Iterates backwards so that removing an element does not shift
                                // the unvisited items and cause rows to be skipped.
                                for (int i = this.Parent.ChildList.Count - 1; i >= 0; i--)
                                {
                                    GenericObject element = this.Parent.ChildList[i];
                                    if (element.ElementType == GlobalData.ElementType.ProfileRow)
                                    {
                                        if (((Row)element).rowType == GlobalData.RowType.ZLOOPX || ((Row)element).rowType == GlobalData.RowType.ZLOOPR)
                                        {
                                            // Each Z-loop row is removed from the parent's child
                                            // list and from the device controller. It is removed
                                            // from the device XML only when a Profile child was
                                            // found.
                                            this.Parent.ChildList.Remove(element);
                                            devCtlr.DeleteElement(element.Elementkey);
                                            if(ifprofileexist)
                                                this.devCtlr.getDeviceXMLCtrlr().Remove(element);
                                        }
                                    }

                                }

                            }
                            else
                            {
                                
                                // Returning here happens before any field reset and before param
                                // is updated. ZLOOP keeps its old value and changedParamList stays
                                // empty.
                                return false;
                            }


                        }
                    }
  // The locals refer to the same Parameter objects, so the chained assignment locks the originals.
  // The values restored below match the defaults set in InitializeParameters.
  Parameter CHIALocal = CHIA;
                    Parameter CHIBLocal = CHIB;
                    Parameter CHICLocal = CHIC;
                    Parameter CHI0Local = CHI0;
                    Parameter CHUALocal = CHUA;
                    Parameter CHUBLocal = CHUB;
                    Parameter CHUCLocal = CHUC;
                    Parameter COMPRLocal = COMPR;
                    Parameter COMPILocal = COMPI;
                    Parameter INVLCTLocal = INVLCT;
                    Parameter INVNCTLocal = INVNCT;
                    INVNCTLocal.IsCellEnabled = INVLCTLocal.IsCellEnabled = COMPILocal.IsCellEnabled = COMPRLocal.IsCellEnabled = CHUCLocal.IsCellEnabled = CHUBLocal.IsCellEnabled = CHUALocal.IsCellEnabled = CHI0Local.IsCellEnabled = CHICLocal.IsCellEnabled = CHIBLocal.IsCellEnabled = CHIALocal.IsCellEnabled = false;
                    CHIA.CellValue = CHIA.XmlInnerText = "1";
                    CHIB.CellValue = CHIB.XmlInnerText = "2";
                    CHIC.CellValue = CHIC.XmlInnerText = "3";
                    CHI0.CellValue = CHI0.XmlInnerText = "0";
                    CHUA.CellValue = CHUA.XmlInnerText = "4";
                    CHUB.CellValue = CHUB.XmlInnerText = "5";
                    CHUC.CellValue = CHUC.XmlInnerText = "6";
                    COMPR.CellValue = COMPR.XmlInnerText = "1.0";
                    COMPI.CellValue = COMPI.XmlInnerText = "0";
                    // The XML text and the display text are set separately because the combo maps
                    // "False" to "0".
                    INVLCT.XmlInnerText = "0";
                    INVLCT.CellValue="False";
                    INVNCT.XmlInnerText = "0";
                    INVNCT.CellValue="False";
                   }
                else
                {
                    // On enabling, the whole block is skipped if Z-loop rows already exist. In
                    // that case no fields are unlocked and no rows are added.
                    bool ifzexist = false;
                    foreach (GenericObject go in this.Parent.ChildList)
                    {
                      if (go.ElementType == GlobalData.ElementType.ProfileRow)
                        {
                            if (((Row)go).rowType == GlobalData.RowType.ZLOOPX || ((Row)go).rowType == GlobalData.RowType.ZLOOPR)
                            {
                                ifzexist = true;
                                break;
                            }
                        }
                    }
                    if (!ifzexist)
                    {
                        Parameter CHIALocal = CHIA;
                        Parameter CHIBLocal = CHIB;
                        Parameter CHICLocal = CHIC;
                        Parameter CHI0Local = CHI0;
                        Parameter CHUALocal = CHUA;
                        Parameter CHUBLocal = CHUB;
                        Parameter CHUCLocal = CHUC;
                        Parameter COMPRLocal = COMPR;
                        Parameter COMPILocal = COMPI;
                        Parameter INVLCTLocal = INVLCT;
                        Parameter INVNCTLocal = INVNCT;

                        // Unlocks all eleven dependent fields for editing. This happens in every
                        // mode, including LOAD.
                        INVNCTLocal.IsCellEnabled = INVLCTLocal.IsCellEnabled = COMPILocal.IsCellEnabled = COMPRLocal.IsCellEnabled = CHUCLocal.IsCellEnabled = CHUBLocal.IsCellEnabled = CHUALocal.IsCellEnabled = CHI0Local.IsCellEnabled = CHICLocal.IsCellEnabled = CHIBLocal.IsCellEnabled = CHIALocal.IsCellEnabled = true;
                        if ((this.Parent.ProtocolType == ProtocolList.getProtocol("SPA_Master") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("Courier_Master") ||
this.Parent.ProtocolType == ProtocolList.getProtocol("IEC_103_Master")))
                        {
                            // In LOAD mode, no default rows are added or inserted. Otherwise the
                            // parent is cast to Station to add the default Z-loop rows; the cast
                            // throws InvalidCastException if the parent is not a Station.
                            if(mode!=GlobalData.UpdateType.LOAD){
                            
                            ((Station)Parent).addDefaultZloopRows();
                            bool ifprofileexist = false;
                            // Looks for any Profile child. The loop stops at the first one, so the
                            // direction of the scan does not affect the result.
                            for (int i = Parent.ChildList.Count - 1; i >= 0; i--)
                            {
                                GenericObject go = Parent.ChildList[i];
                                if (go.ElementType == GlobalData.ElementType.Profile)
                                {
                                    ifprofileexist = true;
                                    break;
                                }
                            }
                            // The earlier scan found no Z-loop rows, and nothing in between
                            // touches ChildList except addDefaultZloopRows. Any ZLOOPX/ZLOOPR rows
                            // found now therefore came from that call. Each one is registered with
                            // the controller and inserted into the device XML under the parent.
                            if (ifprofileexist)
                            {
                                for (int i = Parent.ChildList.Count - 1; i >= 0; i--)
                                {
                                    GenericObject go = Parent.ChildList[i];
                                    if (go.ElementType == GlobalData.ElementType.ProfileRow)
                                    {
                                        if (((Row)go).rowType == GlobalData.RowType.ZLOOPX || ((Row)go).rowType == GlobalData.RowType.ZLOOPR)
                                        {
                                            this.devCtlr.insertToHTObjects(go.Elementkey, go);
                                            this.devCtlr.getDeviceXMLCtrlr().InsertToXML(Parent, go);
                                        }
                                    }
                                }
                            } }
                        }
                    }
                }
                // Reached on both the disable and enable paths, even when nothing was changed, for
                // example when rows already existed. The caller always receives all eleven
                // dependents after a ZLOOP edit.
                changedParamList.Add(CHIA);
                changedParamList.Add(CHIB);
                changedParamList.Add(CHIC);
                changedParamList.Add(CHI0);
                changedParamList.Add(CHUA);
                changedParamList.Add(CHUB);
                changedParamList.Add(CHUC);
                changedParamList.Add(COMPR);
                changedParamList.Add(COMPI);
                changedParamList.Add(INVLCT);
                changedParamList.Add(INVNCT);
            }
            // Runs last, after any row changes. The cell shows the display form from
            // GetDisplayValue, while the XML keeps the raw value, for example "1" is shown as
            // "Enable".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
