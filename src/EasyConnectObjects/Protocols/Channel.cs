/*
 * Base for protocol channels: it fixes the element type, leaves parameter setup to subclasses and
 * offers helpers they share. Two methods pick the lowest free receive or transmit channel number
 * among the children, modifyChannelType keeps channel type, port and duplex parameters consistent
 * when one of them changes, and validateStnName checks a station name. The last two methods walk
 * children and their profile rows to build alias and point-to-type tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class Channel : GenericObject
    {
        public int ChannelNo;
        /// <summary>
        /// Maps a parameter key to its grid position; subclasses fill it before creating their
        /// parameters.
        /// </summary>
        protected Dictionary<String, int> RowColIndexTable;

        public bool isCustomProtocol = false;

        public Channel()
        {
            // Subclass constructors run after this, so they can rely on ElementType being Channel
            // when they build their keys.
            ElementType = GlobalData.ElementType.Channel;
        }

        /// <summary>
        /// Empty here; each subclass adds its own parameters.
        /// </summary>
        public override void InitializeParameters()
        {
        }
        public int GetNextRChannelNo()
        {
            int rchNo = 0;
            bool isValidRChannelNo = true;
            // Tries 1, 2, 3 and so on until no RChannel child uses the number; for example with
            // RChannels 1, 2 and 4 it returns 3. Children of other types are ignored and the
            // result is at least 1.
            while (isValidRChannelNo)
            {
                rchNo++;
                isValidRChannelNo = false;
                foreach (GenericObject deviceObj in ChildList)
                {
                    if (deviceObj is RChannel)
                        if (((RChannel)deviceObj).RChannelNo == rchNo)
                            isValidRChannelNo = true;
                }
            }
            return rchNo;
        }
        public int GetNextTChannelNo()
        {
            int tchNo = 0;
            bool isValidRChannelNo = true;
            // Same search over TChannel children, again returning the lowest unused number from 1
            // upward.
            while (isValidRChannelNo)
            {
                tchNo++;
                isValidRChannelNo = false;
                foreach (GenericObject deviceObj in ChildList)
                {
                    if (deviceObj is TChannel)
                        if (((TChannel)deviceObj).TChannelNo == tchNo)
                            isValidRChannelNo = true;
                }
            }
            return tchNo;
        }

        public bool modifyChannelType(Parameter param, string newXmlValue, ref List<Parameter> changedParamList, UpdateType mode)
        {
            if (param.Key == "CHTYPE")
            {
                Parameter cm3 = null;
                Parameter cm4 = null;
                // A missing key is treated as null here; the duplex parameter may be stored under
                // CM, CHMODE or, only when neither exists, CHMOD.
                cm3 = (Parameter)Parameters["CM"];
                cm4 = (Parameter)Parameters["CHMODE"];

                if (cm3 == null && cm4 == null)
                {
                    cm3 = (Parameter)Parameters["CHMOD"];
                }
                // Choosing RS485 sets the duplex value to the last display entry containing Half
                // and locks the cell; if no entry contains Half the value is kept but the cell is
                // still locked. These changes are not added to changedParamList.
                if (newXmlValue == "RS485")
                {
                    if (cm3 != null)
                    {

                        string Duplex = string.Empty;
                        foreach (ComboBoxRange range in cm3.DisplayList)
                        {
                            if (range.displayText.ToString().Contains("Half"))
                            {
                                Duplex = range.displayText.ToString();
                            }
                        }
                        if (Duplex != string.Empty)
                        {
                            cm3.CellValue = cm3.XmlInnerText = Duplex;
                        }
                        
                        cm3.IsCellEnabled = false;
                    }
                    else if (cm4 != null)
                    {
                        string Duplex = string.Empty;
                        foreach (ComboBoxRange range in cm4.DisplayList)
                        {
                            if (range.displayText.ToString().Contains("Half"))
                            {
                                Duplex = range.displayText.ToString();
                            }
                        }
                        if (Duplex != string.Empty)
                        {
                            cm4.CellValue = cm4.XmlInnerText = Duplex;
                        }

                        cm4.IsCellEnabled = false;
                    }
                }
            }
            else if (param.Key == "Port" || param.Key == "PORT")
            {
                // Ports Com9 to Com12 switch the channel type to RS485 unless it is SERIALOVERIP,
                // and set the duplex to the entry whose text is half duplex either way; each
                // change made is reported in changedParamList.
                if (newXmlValue == "Com9" || newXmlValue == "Com10"
                    || newXmlValue == "Com11" || newXmlValue == "Com12")
                {
                    Parameter chtype = (Parameter)Parameters["CHTYPE"];
                    Parameter cm3 = null;
                    Parameter cm4 = null;
                    cm3 = (Parameter)Parameters["CM"];
                    cm4 = (Parameter)Parameters["CHMODE"];

                    if (cm3 == null && cm4 == null)
                    {
                        cm3 = (Parameter)Parameters["CHMOD"];
                    }

                    if (chtype != null && chtype.XmlInnerText != "SERIALOVERIP")
                    {
                        chtype.CellValue = chtype.XmlInnerText = "RS485";
                        changedParamList.Add(chtype);
                    }

                    if (cm3 != null)
                    {
                        foreach (ComboBoxRange range in cm3.DisplayList)
                        {
                            // Unlike the CHTYPE branch, this match is exact apart from case, and
                            // the first match is taken.
                            if (range.displayText.ToLower() == "half duplex")
                            {
                                cm3.CellValue = cm3.XmlInnerText = range.displayText;
                                changedParamList.Add(cm3);
                                break;
                            }
                        }
                    }
                    else if (cm4 != null)
                    {
                        foreach (ComboBoxRange range in cm4.DisplayList)
                        {
                            if (range.displayText.ToLower() == "half duplex")
                            {
                                cm4.CellValue = cm4.XmlInnerText = range.displayText;
                                changedParamList.Add(cm4);
                                break;
                            }
                        }
                    }
                }
                // Ports Com5 to Com8 switch the channel type to RS232 under the same SERIALOVERIP
                // exception and lock the duplex cell except for the SEL_Master protocol; the
                // duplex value itself is neither changed nor reported. Other ports change nothing.
                if (newXmlValue == "Com5" || newXmlValue == "Com6"
                    || newXmlValue == "Com7" || newXmlValue == "Com8")
                {
                    Parameter chtype = (Parameter)Parameters["CHTYPE"];
                    if (chtype != null && chtype.XmlInnerText != "SERIALOVERIP")
                    {
                        chtype.CellValue = chtype.XmlInnerText = "RS232";
                        changedParamList.Add(chtype);
                    }

                    Parameter cm3 = null;
                    Parameter cm4 = null;
                    cm3 = (Parameter)Parameters["CM"];
                    cm4 = (Parameter)Parameters["CHMODE"];

                    if (cm3 == null && cm4 == null)
                    {
                        cm3 = (Parameter)Parameters["CHMOD"];
                    }
                    if (cm3 != null)
                    {
                        if (ProtocolType != ProtocolList.getProtocol("SEL_Master"))
                        {
                            cm3.IsCellEnabled = false;
                        }
                    }
                    else if (cm4 != null)
                    {
                        if (ProtocolType != ProtocolList.getProtocol("SEL_Master"))
                        {
                            cm4.IsCellEnabled = false;
                        }
                    }
                }
            }

            // Always returns true; no change is refused here.
            return true;
        }

        public bool validateStnName(string newStnName, bool showError)
        {
            // STANAME is read only for its header text in the messages.
            Parameter param = (Parameter)Parameters["STANAME"];
            // Accepts 1 to 25 characters that are letters, digits or underscore; Char.IsLetter
            // also admits non-Latin letters. showError decides whether a message box explains the
            // rejection, which happens either way.
            if (string.IsNullOrEmpty(newStnName) || (newStnName.Length > 25))
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            char ch;
            foreach (char c in newStnName)
            {
                ch = c;
                if (!Char.IsDigit(ch) && !Char.IsLetter(ch) && !ch.Equals('_'))
                {
                   if (showError)
                        MessageBox.Show(Resource.pleaseenteravalid + " " + param.HeaderText + "\nStation Name " + Resource.shouldcontainonly + " " + Resource.alphabetsdigitsand, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            return true;
            
        }
        public List<string[]> getAllAliasNames()
        {
            List<string[]> AliasTable = new List<string[]>();
            // Walks two levels: each child of the channel and that child's profile rows. Each row
            // yields its number, the XML text of its NAME parameter and its mapped basic type.
            foreach (GenericObject devObj in this.ChildList)
            {
                foreach (GenericObject rowObj in devObj.ChildList)
                {
                    if (rowObj.ElementType == ElementType.ProfileRow)
                        AliasTable.Add(new string[] { ((Row)rowObj).RowNumber.ToString(), ((Parameter)rowObj.Parameters["NAME"]).XmlInnerText,
                        ((Row)rowObj).getMappedGPCBasicType(((Row)rowObj).BasicType).ToString() });
                }
            }
            return AliasTable;
        }
        public Dictionary<string, string> getAllPointBasicType()
        {
            Dictionary<string, string> pointBasicTypeTable = new Dictionary<string, string>();
            foreach (GenericObject devObj in this.ChildList)
            {
                foreach (GenericObject rowObj in devObj.ChildList)
                {
                    if (rowObj.ElementType == ElementType.ProfileRow)
                    {
                        // A row with NPOINTS covers that many consecutive numbers starting at its
                        // row number; for example row 5 with NPOINTS 3 adds keys 5, 6 and 7 with
                        // the same type. A key already present makes Dictionary.Add throw
                        // ArgumentException, and a non-numeric count makes Convert.ToInt32 throw
                        // FormatException.
                        if (rowObj.Parameters.ContainsKey("NPOINTS"))
                        {
                            Parameter param = (Parameter)rowObj.Parameters["NPOINTS"];
                            int rowIndex = ((Row)rowObj).RowNumber;
                            string basictype = ((Row)rowObj).getMappedGPCBasicType(((Row)rowObj).BasicType).ToString();
                            // A count of 0 or less adds nothing for that row.
                            for (int i = 0; i < Convert.ToInt32(param.XmlInnerText); i++)
                            {
                                pointBasicTypeTable.Add(rowIndex.ToString(), basictype);
                                rowIndex = rowIndex + 1;
                            }
                        }
                        else
                        {
                            pointBasicTypeTable.Add(((Row)rowObj).RowNumber.ToString(), ((Row)rowObj).getMappedGPCBasicType(((Row)rowObj).BasicType).ToString());
                        }
                    }
                }
            }
            return pointBasicTypeTable;
        }
    }
}
