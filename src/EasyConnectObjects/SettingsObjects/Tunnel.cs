/*
 * Models a tunnel settings node as a fixed set of eight keyed Parameter entries that are shown in
 * a grid and written to XML, attached as a child of a parent settings object. The constructor
 * registers the node with its parent, builds the row lookup table and fills Parameters with
 * defaults, giving each entry a sequential hex code from hexVal. ModifyParameter applies the rules
 * that tie the mode, schedule type, frequency and active-time fields together. It may refuse a
 * change with a message box, and it reports the dependent parameters it touched through
 * changedParamList. A mode change also reaches a sibling cellular dial-up node through the shared
 * parent.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class Tunnel : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row. The counter-based rows match the RowColIndex
        /// literals set in InitializeParameters, so a new row has to be added in both places.
        /// </summary>
        protected Dictionary<string, int> RowColIndexTable;
        /// <summary>
        /// Next hex code to hand out. Each parameter takes the current value and then increments
        /// it, so codes follow insertion order rather than row order: TYPE gets "0XA0", PORTNUM
        /// "0XA1", CONFRE "0XA2", and so on up to ESCAPE at "0XA7".
        /// </summary>
        int hexVal = 0xA0;
        /// <summary>
        /// Needs a non-null parent whose ChildList receives the new node. The row table and the
        /// defaults are built only after the node is attached.
        /// </summary>
        public Tunnel(GenericObject parent, string deviceID)
        {
            this.ElementType = ElementType.Tunnel;
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            this.Name = "Tunnel";
            this.Parent = parent;
            Parent.ChildList.Add(this);
            
            InitRowColIndexTable();
            InitializeParameters();
            // Resets the counter to 0xA0 after the eight codes are handed out. A later
            // InitializeParameters call therefore numbers its entries from 0XA0 again instead of
            // continuing at 0XA8.
            hexVal = 0xA0;
        }


        /// <summary>
        /// The counter yields rows 0 to 7 in the listed order, from TYPE at 0 to REMOTEIP at 7.
        /// DEVTYPE is set to -1 directly and does not consume a counter value.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int counter = 0;

            RowColIndexTable.Add("TYPE", counter++);
            RowColIndexTable.Add("PORTNUM", counter++);
            RowColIndexTable.Add("SCHTYPE", counter++);
            RowColIndexTable.Add("ABSTIME", counter++);
            RowColIndexTable.Add("CONFRE", counter++);
            RowColIndexTable.Add("ESCAPE ", counter++);
            RowColIndexTable.Add("ACTIVETIME", counter++);
            RowColIndexTable.Add("REMOTEIP", counter++);
            RowColIndexTable.Add("DEVTYPE", -1);
            
        }

        /// <summary>
        /// Initialise the Device parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Entries are added in a different order from their rows, but each sets RowColIndex
            // and XmlIndex to the same number. Only TYPE and PORTNUM start enabled. The other six
            // start disabled, holding the same values ModifyParameter restores when TYPE is set to
            // anything but "2", so a fresh node matches the server state.
            Parameter param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = "TCP Server";
            param.dataType = 1;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The "2" paired with "TCP Client" is the value ModifyParameter tests for when
            // deciding to unlock the dependent fields.
            param.DisplayList.Add(new ComboBoxRange("TCP Server", "1"));
            param.DisplayList.Add(new ComboBoxRange("TCP Client", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Type";
            // Combo parameters derive their XML text from the display text through GetXmlValue,
            // while text-box parameters copy CellValue directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = 0;
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "PORTNUM";
            param.CellValue = "2567";
            param.dataType = 2;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The accepted port range is 1 to 65535, and the default 2567 lies inside it.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.RowColIndex = 1;
            param.HeaderText = "TCP Port Number";
            param.XmlIndex = 1;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CONFRE";
            param.CellValue = "60";
            param.dataType = 2;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The frequency range is 6 to 1440 minutes. Its default of 60, together with
            // ACTIVETIME's default of 10, satisfies the active-time-below-frequency check in
            // ModifyParameter.
            param.DisplayList.Add(new TextBoxRange(6, 1440));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 4;
            param.HeaderText = "Frequency of Connection(minutes)";
            param.XmlIndex = 4;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "ACTIVETIME";
            param.CellValue = "10";
            param.dataType = 2;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(5, 60));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 6;
            param.HeaderText = "Active Time(minutes)";
            param.XmlIndex = 6;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "REMOTEIP";
            param.CellValue = "0.0.0.0";
            param.dataType = 6;
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 7;
            param.HeaderText = "Remote IP Address";
            param.XmlIndex = 7;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCHTYPE";
            param.CellValue = "Absolute Time";
            param.dataType = 1;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Absolute Time", "1"));
            // "Interval" pairs with "2". When TYPE is "2", this value makes ModifyParameter
            // disable ABSTIME and enable CONFRE.
            param.DisplayList.Add(new ComboBoxRange("Interval", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 2;
            param.HeaderText = "Connect Schedule Type";
            param.XmlIndex = 2;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ABSTIME";
            param.CellValue = "0:0";
            param.dataType = 7;
            param.DisplayControl = GridViewControlType.TIME_HH_MM;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 3;
            param.HeaderText = "Configure Absolute Time(hh:mm)";
            param.XmlIndex = 3;
            param.XmlInnerText = param.CellValue;
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ESCAPE";
            param.CellValue = "ESCAPE";
            param.dataType = 1;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ESCAPE", "1"));
            param.DisplayList.Add(new ComboBoxRange("CLOSETUNNEL", "2"));
            param.DisplayList.Add(new ComboBoxRange("DISABLE", "3"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.RowColIndex = 5;
            param.HeaderText = "Escape Sequence";
            param.XmlIndex = 5;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlNodeName = param.Key;
            param.hexVal = "0X" + (hexVal++).ToString("X");
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// When a cross-field check fails, shows a message box and returns false without changing
        /// param. Otherwise stores the new XML value and its display text in param and returns
        /// true. changedParamList holds only the dependents adjusted for TYPE and SCHTYPE edits,
        /// never the edited param itself, and stays empty for the other keys.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "TYPE")
            {
                Parameter CONFRE = (Parameter)Parameters["CONFRE"];
                Parameter ACTIVETIME = (Parameter)Parameters["ACTIVETIME"];
                Parameter REMOTEIP = (Parameter)Parameters["REMOTEIP"];
                Parameter SCHTYPE = (Parameter)Parameters["SCHTYPE"];
                Parameter ABSTIME = (Parameter)Parameters["ABSTIME"];
                Parameter ESCAPE = (Parameter)Parameters["ESCAPE"];
                // "2" is the client setting. Every dependent field is unlocked first, then the
                // current schedule type decides which of ABSTIME and CONFRE stays editable, and
                // the locked one is reset to its default ("0:0" or "60").
                if (newXmlValue == "2")
                {
                    ESCAPE.IsCellEnabled = ABSTIME.IsCellEnabled = SCHTYPE.IsCellEnabled = REMOTEIP.IsCellEnabled = ACTIVETIME.IsCellEnabled = true;
                    if (SCHTYPE.XmlInnerText == "2")
                    {
                        ABSTIME.IsCellEnabled = false;
                        ABSTIME.XmlInnerText = ABSTIME.CellValue = "0:0";
                        CONFRE.IsCellEnabled = true;
                    }
                    else
                    {
                        ABSTIME.IsCellEnabled = true;
                        CONFRE.IsCellEnabled = false;
                        CONFRE.XmlInnerText = CONFRE.CellValue = "60";
                    }
                }
                else
                {
                    // Any other value locks all six dependents and restores the defaults from
                    // InitializeParameters, so values entered while in client mode are discarded.
                    ESCAPE.IsCellEnabled = ABSTIME.IsCellEnabled = SCHTYPE.IsCellEnabled = REMOTEIP.IsCellEnabled = ACTIVETIME.IsCellEnabled = CONFRE.IsCellEnabled = false;
                    REMOTEIP.XmlInnerText = REMOTEIP.CellValue = "0.0.0.0";
                    CONFRE.XmlInnerText = CONFRE.CellValue = "60";
                    ACTIVETIME.XmlInnerText = ACTIVETIME.CellValue = "10";
                    SCHTYPE.CellValue = "Absolute Time";
                    SCHTYPE.XmlInnerText = SCHTYPE.GetXmlValue(SCHTYPE.CellValue);
                    ABSTIME.XmlInnerText = ABSTIME.CellValue = "0:0";
                    ESCAPE.CellValue = "ESCAPE";
                    ESCAPE.XmlInnerText = ESCAPE.GetXmlValue(ESCAPE.CellValue);
                }
                // All six are reported in both branches, whether or not their values changed.
                changedParamList.Add(CONFRE);
                changedParamList.Add(ACTIVETIME);
                changedParamList.Add(REMOTEIP);
                changedParamList.Add(SCHTYPE);
                changedParamList.Add(ABSTIME);
                changedParamList.Add(ESCAPE);
                //Dialup mode change
                foreach (GenericObject child in Parent.ChildList)
                {
                    // Only the first sibling of type CellularDialUp under the shared parent is
                    // adjusted, because the loop stops there; if no such sibling exists, nothing
                    // happens. That sibling must hold a "CONMODE" entry, since it is looked up by
                    // key.
                    if (child.ElementType == ElementType.CellularDialUp)
                    {
                        Parameter cellularMode = (Parameter)child.Parameters["CONMODE"];
                        // Value "1" forces the dial-up mode to "Always" and locks it. Any other
                        // value only unlocks it and keeps its current value. In both cases
                        // XmlInnerText is then recomputed from CellValue.
                        if (newXmlValue == "1")
                        {
                            cellularMode.CellValue = "Always";
                            cellularMode.IsCellEnabled = false;
                        }
                        else 
                            cellularMode.IsCellEnabled = true;
                        cellularMode.XmlInnerText = cellularMode.GetXmlValue(cellularMode.CellValue);
                        break;
                    }
                }
                

            } //End of TYPE


            //IF SCHTYPE ID CHANGED
            if (param.Key == "SCHTYPE" && mode!=UpdateType.LOAD)
            {
                // The schedule rules apply only when the stored TYPE is "2". TYPE.XmlInnerText
                // holds the saved mode because this method writes the edited value only at its
                // end. When TYPE is not "2", ABSTIME and CONFRE are still reported but left
                // untouched.
                Parameter CONFRE = (Parameter)Parameters["CONFRE"];
                Parameter ABSTIME = (Parameter)Parameters["ABSTIME"];
                Parameter TYPE = (Parameter)Parameters["TYPE"];
                Parameter ACTIVETIME = (Parameter)Parameters["ACTIVETIME"];
                if (TYPE.XmlInnerText == "2")
                {
                    if (newXmlValue == "2")
                    {
                        // Switching to Interval is refused unless the stored active time is below
                        // the stored frequency. With the defaults 10 and 60 it passes, while
                        // ACTIVETIME 60 with CONFRE 60 is refused. int.Parse expects both texts to
                        // hold integers.
                        int freconnect = int.Parse(CONFRE.XmlInnerText);
                        int activeTime = int.Parse(ACTIVETIME.XmlInnerText);
                        if (!(activeTime < freconnect))
                        {
                            System.Windows.Forms.MessageBox.Show(ACTIVETIME.HeaderText + " value must be less than " + CONFRE.HeaderText , "Invalid Value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                        ABSTIME.IsCellEnabled = false;
                        ABSTIME.XmlInnerText = ABSTIME.CellValue = "0:0";
                        CONFRE.IsCellEnabled = true;
                    }
                    else
                    {
                        // Switching back to Absolute Time locks CONFRE and resets it to "60", so
                        // any interval frequency entered earlier is lost.
                        ABSTIME.IsCellEnabled = true;
                        CONFRE.IsCellEnabled = false;
                        CONFRE.XmlInnerText = CONFRE.CellValue = "60";
                    }
                }
                changedParamList.Add(ABSTIME);
                changedParamList.Add(CONFRE);
            }
            else if(param.Key == "SCHTYPE" && mode == UpdateType.LOAD)
            {
                // While loading, only the enabled flags are set from the loaded schedule type. No
                // values are reset and no active-time check runs, so stored values pass through
                // unchanged.
                Parameter CONFRE = (Parameter)Parameters["CONFRE"];
                Parameter ABSTIME = (Parameter)Parameters["ABSTIME"];
                Parameter TYPE = (Parameter)Parameters["TYPE"];
                
                if (TYPE.XmlInnerText == "2")
                {
                    if (newXmlValue == "2")
                    {
                        ABSTIME.IsCellEnabled = false;
                        CONFRE.IsCellEnabled = true;
                    }
                    else
                    {
                        ABSTIME.IsCellEnabled = true;
                        CONFRE.IsCellEnabled = false;
                    }
                }
                changedParamList.Add(ABSTIME);
                changedParamList.Add(CONFRE);
            }

            if (param.Key == "ACTIVETIME")
            {
                // Active time is checked only in client mode with Interval scheduling, and only
                // when CONFRE has text. This check runs in every mode, including LOAD. Example:
                // with CONFRE "60", a new value of "59" passes and "60" is refused.
                Parameter TYPE = (Parameter)Parameters["TYPE"];
                Parameter SCHTYPE = (Parameter)Parameters["SCHTYPE"];
                if (TYPE.XmlInnerText.Equals("2") && SCHTYPE.XmlInnerText.Equals("2"))
                {
                    Parameter CONFRE = (Parameter)Parameters["CONFRE"];
                    if (!string.IsNullOrEmpty(CONFRE.XmlInnerText))
                    {
                        int freconnect = int.Parse(CONFRE.XmlInnerText);
                        int activeTime = int.Parse(newXmlValue);
                        if (!(activeTime < freconnect))
                        {
                            System.Windows.Forms.MessageBox.Show(param.HeaderText + " value must be less than " + CONFRE.HeaderText, "Invalid Value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }

            if (param.Key == "CONFRE")
            {
                // Mirrors the active-time check from the frequency side, except that a failing
                // pair is accepted without a message when mode is LOAD. Example: with ACTIVETIME
                // "10", a new value of "10" is refused and "11" passes.
                Parameter TYPE = (Parameter)Parameters["TYPE"];
                Parameter SCHTYPE = (Parameter)Parameters["SCHTYPE"];
                if (TYPE.XmlInnerText.Equals("2") && SCHTYPE.XmlInnerText.Equals("2"))
                {
                    Parameter ACTIVETIME = (Parameter)Parameters["ACTIVETIME"];

                    if (!string.IsNullOrEmpty(ACTIVETIME.XmlInnerText))
                    {
                       
                        int activetime = int.Parse(ACTIVETIME.XmlInnerText);
                        int freconnect = int.Parse(newXmlValue);
                        if (!(activetime < freconnect) && (mode!= UpdateType.LOAD))
                        {
                            System.Windows.Forms.MessageBox.Show(param.HeaderText + " value must be greater than " + ACTIVETIME.HeaderText, "Invalid Value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                    }
                }
            }

            // Reached only when no check refused the edit. The display text is derived from the
            // new XML value, and XmlInnerText is written afterwards.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            
            return true;
        }
        
    }
}
