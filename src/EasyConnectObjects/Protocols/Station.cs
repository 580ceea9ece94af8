/*
 * Base class for the station (node) objects held under a channel in the configuration tree, such
 * as CustomProtocolNode. It gives derived stations default virtual methods that return empty
 * collections or false until overridden, and a set of number allocators that each give the
 * smallest positive number not yet used by one kind of child object. It also checks a new device
 * ID against the stations of every channel on the same device, applies serial channel type rules
 * tied to the chosen COM port and the channel mode, and lists the converter types that support the
 * event database. Profile row numbers are handed out by the ancestor converter, whereas ordinary
 * row numbers are computed from this station's own children.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols.TCP;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class Station : GenericObject
    {
        /// <summary>
        /// Set by derived constructors, for example from the station number passed to
        /// CustomProtocolNode.
        /// </summary>
        public uint StationNo;
        public bool isSlaveMappingEnabled = true;

        public Station()
        {
        }

        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// Returns a new empty list unless a derived station overrides it with its own starting
        /// rows.
        /// </summary>
        public virtual List<Row> AddDefaultRows()
        {
            List<Row> defaultRows = new List<Row>();
            return defaultRows;
        }

        /// <summary>
        /// Same empty default as AddDefaultRows, kept separate so a derived station can supply a
        /// different set of rows.
        /// </summary>
        public virtual List<Row> addDefaultZloopRows()
        {
            List<Row> defaultRows = new List<Row>();
            return defaultRows;
        }

        /// <summary>
        /// Get the next rowno
        /// </summary>
        /// <returns>int</returns>
        public int GetNextRowNo(bool isProfile)
        {
            // Profile row numbers are issued by the converter rather than by this station. A
            // GlobalMaster or LogicEngineMaster station sits one level deeper in the tree, so it
            // climbs four parents instead of three.
            if (isProfile)
            {
                if (ProtocolType == ProtocolList.getProtocol("GlobalMaster") || ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                {
                    // This cast assumes the ancestor four levels up is a Converter; the result is
                    // whatever number that converter issues, not one based on this station's rows.
                    return ((Converter)Parent.Parent.Parent.Parent).GetNextProfileRowNo(1, false, null);
                }
                else
                  return ((Converter)Parent.Parent.Parent).GetNextProfileRowNo(1,false,null);
            }
            else
            {
                // The row numbers already used by this station's Row children are gathered into a
                // working list that the loop below shrinks.
                List<int> allRowNumbers = new List<int>();
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is Row)
                    {
                        allRowNumbers.Add(((Row)child).RowNumber);
                    }
                }

                int nextNumber = 0;
                bool loop = true;
                // Tries 1, 2, 3 and so on, returning the first number not in the list; each match
                // is removed so later passes scan fewer entries. With rows 1, 2 and 4 it finds 1
                // and 2, misses 3 and returns 3; with rows 2 and 3 it returns 1 at once.
                while (loop)
                {
                    nextNumber++;
                    loop = false;
                    for (int i = 0; i < allRowNumbers.Count; i++)
                    {
                        if (allRowNumbers[i] == nextNumber)
                        {
                            loop = true;
                            allRowNumbers.RemoveAt(i);
                            break;
                        }
                    }
                }
                return nextNumber;
            }
        }

        /// <summary>
        /// Returns the first Row child with the given number, or null if none has it.
        /// </summary>
        public Row GetRow(int rowNo)
        {
            foreach (GenericObject child in this.ChildList)
            {
                if (child is Row && ((Row)child).RowNumber == rowNo)
                {
                    return (Row)child;
                }
            }
            return null;
        }
        /// <summary>
        /// Get the next Trigger No for the node
        /// </summary>
        /// <returns>int</returns>
        public int GetNextTriggerNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is Trigger && ((Trigger)child).TriggerNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Get the next RCB Number for the node
        /// </summary>
        /// <returns>int</returns>
        public int GetNextRCBNumber()
        {

            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is ReportControlBlock && ((ReportControlBlock)child).RCBNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }


        /// <summary>
        /// Get the next GCB Number for the node
        /// </summary>
        /// <returns>int</returns>
        public int GetNextGCBNumber()
        {

            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is GCB && ((GCB)child).GCBNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Gets the next Address Number.
        /// </summary>
        /// <returns>Next Address Number</returns>
        public int GetNextAddressNumber()
        {
            int nextNumber = 0;
            bool loop = true;

            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is Address && ((Address)child).AddrNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Checks whether the row is overlapped or not
        /// </summary>
        /// <param name="row">Row to check</param>
        /// <param name="overlapWith">The row with which this row is overlapped</param>
        /// <returns>true in case of overlapped row else false</returns>
        public virtual bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            return false;
        }

        /// <summary>
        /// By default no row can be mapped onto this station; derived stations such as
        /// CustomProtocolNode override this.
        /// </summary>
        public virtual bool CanMap(Row mapFromRowObj)
        {
            return false;
        }

        /// <summary>
        /// This function is used to get the next Recipient Number
        /// </summary>
        /// <returns>The next Recipient number</returns>
        public int GetNextRecipientNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is Recipient && ((Recipient)child).RecipientNo == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Same smallest-free search over the fhTagNumber values of IEC61850ClientFileTransfer
        /// children.
        /// </summary>
        public int GetNextFHTagNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is IEC61850ClientFileTransfer && ((IEC61850ClientFileTransfer)child).fhTagNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Method to return the next schedule number for FHSchedule object
        /// </summary>
        /// <returns></returns>
        public int GetNextScheduleNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is Schedule && ((Schedule)child).ScheduleNumber == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Method to return the next user list number for FileTransferServerUserList object
        /// </summary>
        /// <returns></returns>
        public int GetNextUserListNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is FileTransferServerUserList && ((FileTransferServerUserList)child).UserListNo == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        public int GetNextAssociationNo()
        {
            // The counter starts at 1 and is raised before the first check, so the first candidate
            // is 2: with no associations it returns 2, and with 2 and 3 in use it returns 4.
            int nextNumber = 1;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is DLMSSlaveAssociation && ((DLMSSlaveAssociation)child).AsociationNo == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// Same smallest-free search, starting at 1, over the ObjectNo values of DLMSSlaveObjects
        /// children.
        /// </summary>
        public int GetNextObjectNo()
        {
            int nextNumber = 0;
            bool loop = true;
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in this.ChildList)
                {
                    if (child is DLMSSlaveObjects && ((DLMSSlaveObjects)child).ObjectNo == nextNumber)
                    {
                        loop = true;
                        break;
                    }
                }
            }
            return nextNumber;
        }

        public int GetNextSecureUserNo()
        {
            int nextNumber = 0;
            bool loop = true;
            GenericObject saObj =null;
            // The loop does not stop at a match, so if there are several SecureAuthentication
            // children the last one is used.
            foreach (GenericObject item in this.ChildList)
            {
                if (item.ElementType == ElementType.SecureAuthentication)
                {
                    saObj = item;
                }
            }
            while (loop)
            {
                nextNumber++;
                loop = false;
                foreach (GenericObject child in saObj.ChildList)
                {
                    // Only the user class matching this station's protocol counts:
                    // DNPSerialSlaveSAUser for the serial slave, DNPTCPSlaveSAUser for the TCP
                    // slave; for any other protocol no number counts as used and 1 is returned.
                    if (ProtocolType == ProtocolList.getProtocol("DNP_Serial_Slave"))
                    {
                        if (child is DNPSerialSlaveSAUser && ((DNPSerialSlaveSAUser)child).secureUserNo == nextNumber)
                        {
                            loop = true;
                            break;
                        }
                    }
                    else if (ProtocolType == ProtocolList.getProtocol("DNP_TCP_Slave"))
                    {
                        if (child is DNPTCPSlaveSAUser && ((DNPTCPSlaveSAUser)child).secureUserNo == nextNumber)
                        {
                            loop = true;
                            break;
                        }
                    }
                }
            }
            return nextNumber;
        }

        /// <summary>
        /// The mapping and import hooks below all return new empty results or false unless a
        /// derived station overrides them.
        /// </summary>
        public virtual Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> objList)
        {
            return new Dictionary<AutoMapItem, List<GenericObject>>();
        }

        public virtual AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            return new AutoMapDestItem();
        }

        public virtual ArrayList GetDestinationAddressHeader()
        {
            return new ArrayList();
        }

        public virtual Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            return new Dictionary<int, ArrayList>();
        }

        public virtual bool IsRowOverlapped(Dictionary<int, Row> listObj)
        {
            return false;
        }

        public virtual ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            excelRowsToUpdate = new List<Row>();
            return new ArrayList();
        }

        public virtual bool IsLineholdableStation()
        {
            return false;
        }


        /// <summary>
        /// This function is used to validate new Station DeviceID
        /// </summary>
        /// <param name="newDevName">The value to validate</param>
        /// <param name="showError">To show message as modal</param>
        /// <returns>true incase of Valid string, false for invalid string</returns>
        public bool validateDivId(string newDevName, bool showError)
        {
            Parameter devNamePara = (Parameter)this.Parameters["DIVID"];
            // Null, empty or longer than 25 characters fails; exactly 25 characters passes.
            if (string.IsNullOrEmpty(newDevName) || newDevName.Length > 25)
            {
                if (showError)
                {
                    MessageBox.Show(Resource.pleaseenteravalid + " " + devNamePara.HeaderText, devNamePara.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return false;
            }
            foreach (char ch in newDevName)
            {
                // Only letters, digits and underscore are allowed; char.IsLetterOrDigit also
                // accepts non-ASCII letters, so "Dev_1" passes and "Dev-1" fails.
                if (!char.IsLetterOrDigit(ch) && !ch.Equals('_'))
                {
                    if (showError)
                    {
                        MessageBox.Show(Resource.pleaseenteravalid + " " + devNamePara.HeaderText + "\nDevice Name " + Resource.shouldcontainonly + " " + Resource.alphabetsdigitsand, devNamePara.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    return false;
                }
            }

            // Uniqueness is checked across the stations of every channel under the grandparent,
            // skipping this station itself and stations without a DIVID.
            foreach (GenericObject child in this.Parent.Parent.ChildList)
            {
                if (child is Channel)
                {
                    foreach (GenericObject childObj in child.ChildList)
                    {
                        if (childObj is Station)
                        {
                            if (childObj == this)
                            {
                                continue;
                            }
                            else if (childObj.Parameters.ContainsKey("DIVID"))
                            {
                                // The comparison ignores case, so "dev1" is rejected when another
                                // station already has "DEV1".
                                if (newDevName.ToUpper() == ((Parameter)childObj.Parameters["DIVID"]).XmlInnerText.ToUpper())
                                {
                                    if (showError)
                                    {
                                        MessageBox.Show(Resource.achannelwiththe + " " + devNamePara.HeaderText + " '" + newDevName + "' " + Resource.alreadyexists + "\n" + Resource.enteradifferent + " " + devNamePara.HeaderText, devNamePara.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

       /// <summary>
       /// Splits the text on commas and returns true once any piece is a number, a special
       /// character or empty, and false if no piece qualifies. A trailing or doubled comma, as in
       /// "x," or "a,,b", yields an empty piece and so returns true.
       /// </summary>
       public bool validateStartCharacters(String starCharStr)
        {
            String[] StarCharStrArray = starCharStr.Split(',');
            bool isValid =false;
            foreach (String charStr in StarCharStrArray) 
            {
                if(GeneralValidation.IsNumber(charStr) || GeneralValidation.IsSpecialCharacter(charStr)||string.IsNullOrEmpty(charStr))
                {
                  isValid=true;
                  break;
                }
            }
            return isValid;
        }
       /// <summary>
       /// Applies serial channel rules for a CHTYPE or port edit and always returns true; the
       /// channel mode parameter is looked up under CM, then CHMODE, then CHMOD, so at least one
       /// must exist.
       /// </summary>
       public bool modifyChannelType(Parameter param, string newXmlValue)
        {
            Parameter chModeParam;
            string textVal;
            Parameter chType;

            if (param.Key == "CHTYPE")
            {
                chModeParam = null;
                if (this.Parameters.Contains("CM"))
                    chModeParam = (Parameter)this.Parameters["CM"];
                else if (this.Parameters.Contains("CHMODE"))
                    chModeParam = (Parameter)this.Parameters["CHMODE"];
                else
                    chModeParam = (Parameter)this.Parameters["CHMOD"];
                // For RS485 the mode is set to the last display entry whose text contains "Half",
                // and the mode cell is locked; with no such entry the value stays as it was but
                // the cell is still locked.
                if (newXmlValue == "RS485")
                {
                    textVal = string.Empty;
                    foreach (ComboBoxRange range in chModeParam.DisplayList)
                    {
                        if (range.displayText.Contains("Half"))
                        {
                            textVal = range.displayText.ToString();
                        }
                    }
                    if (textVal != string.Empty)
                    {
                        chModeParam.XmlInnerText = chModeParam.CellValue = textVal;
                    }

                    chModeParam.IsCellEnabled = false;
                }
            }

            // Port rules apply only while the port cell is enabled, whether the key is spelled
            // "Port" or "PORT".
            if ((param.Key == "Port" || param.Key == "PORT")&& (param.IsCellEnabled))
            {
                // Com9 to Com12 force the channel type to RS485 and the mode to "Half Duplex";
                // Com5 to Com8 force RS232 and leave the mode unchanged; other ports change
                // nothing.
                if (newXmlValue == "Com9" || newXmlValue == "Com10" || newXmlValue == "Com11" || newXmlValue == "Com12")
                {
                    chType = (Parameter)this.Parameters["CHTYPE"];
                    chModeParam = null;
                    if (this.Parameters.Contains("CM"))
                        chModeParam = (Parameter)this.Parameters["CM"];
                    else if (this.Parameters.Contains("CHMODE"))
                        chModeParam = (Parameter)this.Parameters["CHMODE"];
                    else
                        chModeParam = (Parameter)this.Parameters["CHMOD"];
                    chType.XmlInnerText = chType.CellValue = "RS485";
                    chModeParam.XmlInnerText = chModeParam.CellValue = "Half Duplex";
                }
                if (newXmlValue == "Com5" || newXmlValue == "Com6" || newXmlValue == "Com7" || newXmlValue == "Com8")
                {
                    chType = (Parameter)this.Parameters["CHTYPE"];
                    chType.XmlInnerText = chType.CellValue = "RS232";
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only for the twelve converter types listed below and false for every other
        /// value.
        /// </summary>
        public bool isEvntDbSupported(ConverterList converterType)
        {
            bool isSupported = false;
            switch (converterType)
            {
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                case ConverterList.SYNC4000KPDCX:
                case ConverterList.SYNC4021M2MGateway:
                case ConverterList.SYNC4000PDC:
                    isSupported = true;
                    break;
            }
            return isSupported;
        }
    }
}
