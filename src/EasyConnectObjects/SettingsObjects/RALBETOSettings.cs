/*
 * Builds the eleven configuration parameters of a RALBETO settings node that sits under a device
 * object, and keeps the serial port row in step with the device's dial-up settings. The
 * constructor registers the node with its parent, fills the row index table and then creates the
 * parameters, so the table must exist before any parameter looks up its row. Initialisation ends
 * by passing the port through ModifyParameter. That call reads the CmuxEn value of the first
 * Dialup sibling and either locks the port to one shared entry or rebuilds the choices from the
 * converter type two levels up. SetPortToDefault is a separate reset path for the same fields.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using System.Data.SQLite;
using EasyConnect.EasyConnectObjects.Converters;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    /// <summary>
    /// RALBETO modem settings for one device, held as keyed parameters that feed both the grid and the
    /// XML output.
    /// </summary>
    public class RALBETOSettings : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row. Every key looked up in InitializeParameters
        /// must be added here, or the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        public int RALBETONumber;

        public RALBETOSettings(GenericObject parent)
        {
            ElementType = GlobalData.ElementType.RALBETOSettings;
            // The element key combines this element type with the device ID taken from the
            // parent's key.
            string parent_deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, parent_deviceID);
            Parent = parent;
            // The node joins the parent's child list before its parameters are built, so it is
            // already a sibling when ModifyParameter walks Parent.ChildList. It is passed over
            // there because its type is not Dialup.
            Parent.ChildList.Add(this);
            Name = Convert.ToString(ElementType);
            // The row table must be filled first, because every parameter created in
            // InitializeParameters reads its row from it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            // Rows follow the order of these Add calls: Port is row 0, BAUD row 1, and so on up to
            // RALBETOCheckInterval at row 10.
            RowColIndexTable.Add("Port", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("Parity", index++);
            RowColIndexTable.Add("MOBNO", index++);
            RowColIndexTable.Add("ADMIN1MOBNO", index++);
            RowColIndexTable.Add("ADMIN2MOBNO", index++);
            RowColIndexTable.Add("Pwrrestore", index++);
            RowColIndexTable.Add("Pollinterval", index++);
            RowColIndexTable.Add("RALBETOCheckInterval", index++);
        }

        public override void InitializeParameters()
        {
            // Each parameter takes the current xmlID as its XmlIndex and then increments it, so
            // XML indices run from 0 to 10 in creation order.
            int xmlID = 0;
            // COMMon Baud Data Bits, Stop bit ,Parity 

            Parameter port = new Parameter();
            port.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Port choices come from the grandparent's converter type. When the grandparent is not
            // a Converter, the list stays empty and the cell falls back to an empty string.
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                foreach (var item in GenericFunctions.GetComPortDisplayList((Parent.Parent as EasyConnect.EasyConnectObjects.Converters.Converter).converterType))
                {
                    port.DisplayList.Add(new GlobalData.ComboBoxRange(item.Key, item.Value));
                }
            }
            if (port.DisplayList.Count > 0)
            {
                // The default port is the display text of the first entry, and its XML form is
                // then derived from that text through GetXmlValue.
                port.CellValue = ((ComboBoxRange)port.DisplayList[0]).displayText;
            }
            else
            {
                port.CellValue = string.Empty;
            }
            port.IsCellEnabled = true;
            port.IsHeading = false;
            port.HeaderText = "Com Port";
            port.XmlInnerText = port.GetXmlValue(port.CellValue);
            port.XmlAttributes.Add("Type", "Port");
            port.RowColIndex = RowColIndexTable["Port"];
            port.XmlIndex = xmlID++;
            // xmlID has already been incremented here, so node names run one ahead of XmlIndex.
            // Port gets index 0 and node "P1", BAUD gets 1 and "P2", up to Parity with 4 and "P5".
            // From MOBNO on, the node name is the key itself.
            port.XmlNodeName = "P" + xmlID.ToString();
            port.Key = "Port";
            Parameters.Add("Port", port);

			Parameter baudRate = new Parameter();
			baudRate.CellValue = "115200";
			baudRate.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("200"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("600"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("1200"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("2400"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("4800"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("9600"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("19200"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("38400"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("57600"));
			baudRate.DisplayList.Add(new GlobalData.ComboBoxRange("115200"));
			baudRate.IsCellEnabled = true;
			baudRate.IsHeading = false;
			baudRate.HeaderText = "BaudRate (in Bits per Second)";
			// Baud display text and XML value are the same string, so the inner text simply copies
			// the cell.
			baudRate.XmlInnerText = baudRate.CellValue;
			baudRate.XmlAttributes.Add("Type", "BAUD");
			baudRate.RowColIndex = RowColIndexTable["BAUD"];
			baudRate.XmlIndex = xmlID++;
			baudRate.XmlNodeName = "P" + xmlID.ToString();
			baudRate.Key = "BAUD";
			Parameters.Add("BAUD", baudRate);

            Parameter dataBits = new Parameter();
            dataBits.CellValue = "8";
            dataBits.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            // Data bits, stop bits and parity are fixed at 8, 1 and None and shown read-only.
            dataBits.IsCellEnabled = false;
            dataBits.IsHeading = false;
            dataBits.HeaderText = "Data Bits";
            dataBits.XmlInnerText = dataBits.CellValue;
            dataBits.XmlAttributes.Add("Type", "DB");
            dataBits.RowColIndex = RowColIndexTable["DB"];
            dataBits.XmlIndex = xmlID++;
            dataBits.XmlNodeName = "P" + xmlID.ToString();
            dataBits.Key = "DB";
            Parameters.Add("DB", dataBits);

            Parameter stopBits = new Parameter();
            stopBits.Key = "SB";
            stopBits.CellValue = "1";
            stopBits.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            stopBits.IsCellEnabled = false;
            stopBits.IsHeading = false;
            stopBits.HeaderText = "Stop Bits";
            stopBits.XmlInnerText = stopBits.CellValue;
            stopBits.XmlAttributes.Add("Type", "SB");
            stopBits.RowColIndex = RowColIndexTable["SB"];
            stopBits.XmlIndex = xmlID++;
            stopBits.XmlNodeName = "P" + xmlID.ToString();
            stopBits.Key = "SB";
            Parameters.Add("SB", stopBits);

            Parameter Parity = new Parameter();            
            Parity.Key = "PARITY";
            Parity.CellValue = "None";
            Parity.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            Parity.IsCellEnabled = false;
            Parity.IsHeading = false;
            Parity.HeaderText = "Parity";
            Parity.XmlInnerText = Parity.CellValue;
            Parity.XmlAttributes.Add("Type", "Parity");
            Parity.RowColIndex = RowColIndexTable["Parity"];
            Parity.XmlIndex = xmlID++;
            Parity.XmlNodeName = "P" + xmlID.ToString();
            Parity.Key = "Parity";
            Parameters.Add("Parity", Parity);

            // The DCU and admin number rows start empty and, unlike the serial-line rows above,
            // get no Type attribute.
            Parameter DCUnumber = new Parameter();
            DCUnumber.Key = "MOBNO";
            DCUnumber.CellValue = string.Empty;
            DCUnumber.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;           
            DCUnumber.IsCellEnabled = true;
            DCUnumber.IsHeading = false;
            DCUnumber.HeaderText = "DCU Number";
            DCUnumber.XmlInnerText = DCUnumber.CellValue;
            DCUnumber.RowColIndex = RowColIndexTable[DCUnumber.Key];
            DCUnumber.XmlIndex = xmlID++;
            DCUnumber.XmlNodeName = DCUnumber.Key;
            Parameters.Add(DCUnumber.Key, DCUnumber);

            Parameter Admin1 = new Parameter();                        
            Admin1.Key = "ADMIN1MOBNO";
            Admin1.CellValue = string.Empty;
            Admin1.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            Admin1.IsCellEnabled = true;
            Admin1.IsHeading = false;
            Admin1.HeaderText = "Admin 1 Mobile Number";
            Admin1.XmlInnerText = Admin1.CellValue;
            Admin1.RowColIndex = RowColIndexTable[Admin1.Key];
            Admin1.XmlIndex = xmlID++;
            Admin1.XmlNodeName = Admin1.Key;
            Parameters.Add(Admin1.Key, Admin1);

            Parameter Admin2 = new Parameter();                        
            Admin2.Key = "ADMIN2MOBNO";
            Admin2.CellValue = string.Empty;
            Admin2.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;            
            Admin2.IsCellEnabled = true;
            Admin2.IsHeading = false;
            Admin2.HeaderText = "Admin 2 Mobile Number";
            Admin2.XmlInnerText = Admin2.CellValue;
            Admin2.RowColIndex = RowColIndexTable[Admin2.Key];
            Admin2.XmlIndex = xmlID++;
            Admin2.XmlNodeName = Admin2.Key;
            Parameters.Add(Admin2.Key, Admin2);

            Parameter PowerRestore = new Parameter();
            PowerRestore.Key = "Pwrrestore";
            PowerRestore.CellValue = "Disable";
            PowerRestore.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each entry pairs display text with an XML value, so the default cell "Disable"
            // matches the XML "0" set below.
            PowerRestore.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            PowerRestore.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            PowerRestore.IsCellEnabled = true;
            PowerRestore.IsHeading = false;
            PowerRestore.HeaderText = "Power Restore RALBETO";
            PowerRestore.XmlInnerText = "0";
            PowerRestore.RowColIndex = RowColIndexTable[PowerRestore.Key];
            PowerRestore.XmlIndex = xmlID++;
            PowerRestore.XmlNodeName = PowerRestore.Key;
            Parameters.Add(PowerRestore.Key, PowerRestore);

            Parameter Pollinterval = new Parameter();
            Pollinterval.Key = "Pollinterval";
            Pollinterval.CellValue = "600";
            Pollinterval.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Poll interval is bounded to 30 through 3600 seconds and defaults to 600. The row
            // starts disabled, and ModifyParameter enables it only when CmuxEn is "1".
            Pollinterval.DisplayList.Add(new TextBoxRange(30, 3600));
            Pollinterval.IsCellEnabled = false;
            Pollinterval.IsHeading = false;
            Pollinterval.HeaderText = "RALBETO Poll Interval(secs)";
            Pollinterval.XmlInnerText = "600";
            Pollinterval.RowColIndex = RowColIndexTable[Pollinterval.Key];
            Pollinterval.XmlIndex = xmlID++;
            Pollinterval.XmlNodeName = Pollinterval.Key;
            Parameters.Add(Pollinterval.Key, Pollinterval);

			Parameter RALBETOCheck = new Parameter();
			RALBETOCheck.Key = "RALBETOCheckInterval";
			RALBETOCheck.CellValue = "6";
			RALBETOCheck.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
			// Scan interval is bounded to 1 through 48 hours and defaults to 6. ModifyParameter
			// forces it back to 6 and locks it when CmuxEn is "1".
			RALBETOCheck.DisplayList.Add(new TextBoxRange(1, 48));
			RALBETOCheck.IsCellEnabled = true;
			RALBETOCheck.IsHeading = false;
			RALBETOCheck.HeaderText = "RALBETO Scan Interval(in Hours)";
			RALBETOCheck.XmlInnerText = "6";
			RALBETOCheck.RowColIndex = RowColIndexTable[RALBETOCheck.Key];
			RALBETOCheck.XmlIndex = xmlID++;
			RALBETOCheck.XmlNodeName = RALBETOCheck.Key;
			Parameters.Add(RALBETOCheck.Key, RALBETOCheck);

			// Passing Port through ModifyParameter with its own XML value applies the
			// Dialup-dependent rules once at load, so the port list and enable flags reflect the
			// current CmuxEn state. The returned changed list is not used.
			Parameter param = Parameters["Port"] as Parameter;
			List<Parameter> changedParamList;
			ModifyParameter(param, param.XmlInnerText, out changedParamList, EasyConnect.GlobalData.UpdateType.LOAD);
		}

		/// <summary>
		/// Stores the new value for any parameter. For Port only, it then rebuilds the port list
		/// and the dependent rows from the first Dialup sibling's CmuxEn. It always returns true,
		/// and changedParamList is always returned empty.
		/// </summary>
		public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
		{
			changedParamList = new List<Parameter>();
			// The display value is derived from the XML value, so both stay in step for every key.
			// For Port, both may be overwritten further down.
			param.CellValue = param.GetDisplayValue(newXmlValue);
			param.XmlInnerText = newXmlValue;
			if (param.Key == "Port")
			{
				foreach (GenericObject element in Parent.ChildList)
				{
					// Only the first Dialup sibling is used: the break below ends the loop after
					// it, even when the null check fails. With no Dialup sibling, only the two
					// assignments above take effect.
					if (element.ElementType == GlobalData.ElementType.Dialup)
					{
						Parameter cmux = element.Parameters["CmuxEn"] as Parameter;
						Parameter pwrRestore = Parameters["Pwrrestore"] as Parameter;
						Parameter pollinv = Parameters["Pollinterval"] as Parameter;
						Parameter baud = Parameters["BAUD"] as Parameter;
						Parameter SMSinv = Parameters["RALBETOCheckInterval"] as Parameter;
						// baud and SMSinv are not checked here, so the "BAUD" and
						// "RALBETOCheckInterval" keys must stay in Parameters.
						if (cmux != null && pwrRestore != null && pollinv != null)
						{
							// Both branches rebuild the list from scratch, which drops entries
							// left over from an earlier CMUX state or converter type.
							param.DisplayList.Clear();
							baud.IsCellEnabled = param.IsCellEnabled = true;
							// When CmuxEn is "1", the port is fixed to a single COM1-2 entry and
							// locked together with baud. The scan interval is forced to 6 and
							// locked, and poll interval and power restore become editable.
							if (cmux.XmlInnerText == "1")
							{
								baud.IsCellEnabled = param.IsCellEnabled = false;
								param.DisplayList.Add(new GlobalData.ComboBoxRange("COM1-2", "COM1-2"));
								param.CellValue = "COM1-2";
								SMSinv.IsCellEnabled = false;
								SMSinv.CellValue=SMSinv.XmlInnerText = "6";
								pollinv.IsCellEnabled = pwrRestore.IsCellEnabled = true;
							}
							else
							{
								// Otherwise the converter's port list is restored. Poll interval
								// is locked, and the scan interval and power restore become
								// editable.
								if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
								{
									foreach (var item in GenericFunctions.GetComPortDisplayList((Parent.Parent as EasyConnect.EasyConnectObjects.Converters.Converter).converterType))
									{
										param.DisplayList.Add(new GlobalData.ComboBoxRange(item.Key, item.Value));
									}
								}
								if (param.DisplayList.Count > 0)
								{
									param.CellValue = ((ComboBoxRange)param.DisplayList[0]).displayText;
									
									// The requested port is kept only if its XML value contains
									// "Com"; otherwise the first entry stays selected.
									// string.Contains is case-sensitive, so "COM1-2" left over
									// from CMUX mode falls back to the first entry.
									if(newXmlValue.Contains("Com"))
										param.CellValue = param.GetDisplayValue(newXmlValue);
								}
								else
								{
									param.CellValue = string.Empty;
								}
								pollinv.IsCellEnabled = false;
								SMSinv.IsCellEnabled = pwrRestore.IsCellEnabled = true;
							}
							// Both branches reset power restore to Disable, poll interval to 600
							// and baud to 115200, so any change to Port discards earlier edits to
							// those rows.
							pwrRestore.CellValue = "Disable";
							pwrRestore.XmlInnerText = pwrRestore.GetXmlValue(pwrRestore.CellValue);
							pollinv.XmlInnerText = pollinv.CellValue= "600";
							baud.XmlInnerText = baud.CellValue = "115200";
							// The port XML is recomputed from the final display value, so it
							// matches the entry actually chosen and replaces the value stored from
							// newXmlValue above.
							param.XmlInnerText = param.GetXmlValue(param.CellValue);
						}
						break;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// When the grandparent is a Converter, resets the port to the converter's first port and
        /// restores the defaults for power restore, poll interval and baud; otherwise nothing
        /// changes. Unlike the non-CMUX path of ModifyParameter, it locks both poll interval and
        /// power restore and leaves the scan interval untouched.
        /// </summary>
        public void SetPortToDefault()
        {
            if (Parent.Parent.ElementType == EasyConnect.GlobalData.ElementType.Converter)
            {
                Parameter param = Parameters["Port"] as Parameter;
                Parameter pwrRestore = Parameters["Pwrrestore"] as Parameter;
                Parameter pollinv = Parameters["Pollinterval"] as Parameter;
                Parameter baud = Parameters["BAUD"] as Parameter;
               
                if (param != null)
                {
                    param.DisplayList.Clear();
                    baud.IsCellEnabled = param.IsCellEnabled = true;
                    if (Parent.Parent.ElementType == EasyConnect.GlobalData.ElementType.Converter)
                    {
                        foreach (var item in GenericFunctions.GetComPortDisplayList((Parent.Parent as EasyConnect.EasyConnectObjects.Converters.Converter).converterType))
                        {
                            param.DisplayList.Add(new GlobalData.ComboBoxRange(item.Key, item.Value));
                        }
                    }
                    if (param.DisplayList.Count > 0)
                    {
                        param.CellValue = ((ComboBoxRange)param.DisplayList[0]).displayText;
                    }
                    else
                    {
                        param.CellValue = string.Empty;
                    }
                    param.XmlInnerText = param.GetXmlValue(param.CellValue);
                    // These defaults are applied only when both rows are found, while the port
                    // reset above happens regardless.
                    if (pwrRestore != null && pollinv != null )
                    {
                        pwrRestore.CellValue = "Disable";
                        pwrRestore.XmlInnerText = pwrRestore.GetXmlValue(pwrRestore.CellValue);
                        pollinv.XmlInnerText = pollinv.CellValue = "600";
                        baud.XmlInnerText = baud.CellValue = "115200";
                        pollinv.IsCellEnabled = pwrRestore.IsCellEnabled = false;
                    }
                   
                }
            }
        }
    }
}
