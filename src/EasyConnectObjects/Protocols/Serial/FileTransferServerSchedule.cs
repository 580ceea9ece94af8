/*
 * Represents one FileTransfer_Slave schedule: a name, a mode from Minutely to Monthly, a day of
 * week, a day of month, a time and a multiplier. The constructor builds the column table, then the
 * parameters that read from it. Save later gives a new schedule its key and parent.
 * ModifyParameter keeps the two day fields consistent with the mode. During LOAD it takes a
 * lighter path that keeps the values read in. The two CheckForSame methods scan this schedule's
 * children and throw when another child duplicates the one being checked; otherwise they return
 * true.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class FileTransferServerSchedule : Schedule
    {
        /// <summary>
        /// Column positions: SNAME 0, SMODE 1, SWDAY 2, SMDAY 3, STIME 4 and SMULT 5. SNO is -1,
        /// outside that numbering.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        public FileTransferServerSchedule(int taskNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("FileTransfer_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("FileTransfer_Slave");
            this.ElementType = GlobalData.ElementType.Schedule;
            this.ScheduleNumber = taskNo;
            // Schedule number 4 gives the name "Schedule4", which also becomes the default SNAME
            // value.
            this.Name = "Schedule" + this.ScheduleNumber;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            
            int i = 0;
            this.rowColIndexTable.Add("SNAME", i++);
            this.rowColIndexTable.Add("SMODE", i++);
            this.rowColIndexTable.Add("SWDAY", i++);
            this.rowColIndexTable.Add("SMDAY", i++);
            this.rowColIndexTable.Add("STIME", i++);
            this.rowColIndexTable.Add("SMULT", i++);
            this.rowColIndexTable.Add("SNO", -1);
        }

        public override void InitializeParameters()
        {
            Parameter parameter = new Parameter();
            parameter.Key = "SNO";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = string.Empty;
            // The schedule number appears only as the SNO XML text; its cell stays empty and
            // cannot be edited.
            parameter.XmlInnerText = Convert.ToString(this.ScheduleNumber);
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SNAME";
            parameter.CellValue = this.Name;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Name";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SMODE";
            // Hourly is the default mode, so both day fields below start empty and locked.
            parameter.CellValue = "Hourly";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Minutely"));
            parameter.DisplayList.Add(new ComboBoxRange("Hourly"));
            parameter.DisplayList.Add(new ComboBoxRange("Daily"));
            parameter.DisplayList.Add(new ComboBoxRange("Weekly"));
            parameter.DisplayList.Add(new ComboBoxRange("Monthly"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Scheduling Mode";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SWDAY";
            parameter.CellValue = string.Empty;
            // SWDAY lists Sunday to Saturday but starts locked; ModifyParameter unlocks it in
            // Weekly mode.
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Sunday"));
            parameter.DisplayList.Add(new ComboBoxRange("Monday"));
            parameter.DisplayList.Add(new ComboBoxRange("Tuesday"));
            parameter.DisplayList.Add(new ComboBoxRange("Wednesday"));
            parameter.DisplayList.Add(new ComboBoxRange("Thursday"));
            parameter.DisplayList.Add(new ComboBoxRange("Friday"));
            parameter.DisplayList.Add(new ComboBoxRange("Saturday"));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Day of Week";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 3;
            parameter.XmlNodeName = "P4";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SMDAY";
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Adds the strings "1" through "31"; the < test stops before 32.
            for (int i = 1; i < 32; i++)
            {
                parameter.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Day of Month";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 4;
            parameter.XmlNodeName = "P5";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "STIME";
            // Midnight is written in the same "H : m : s" pattern as Format: single-digit fields
            // with spaced colons, so 9:05:00 would read "9 : 5 : 0".
            parameter.CellValue = "0 : 0 : 0";
            parameter.DisplayControl = GridViewControlType.DATETIMEPICKER;
            parameter.Format = "H : m : s";
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Time";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 5;
            parameter.XmlNodeName = "P6";
            this.Parameters.Add(parameter.Key, parameter);

            parameter = new Parameter();
            parameter.Key = "SMULT";
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The multiplier defaults to 1; TextBoxRange holds the 1 to 65535 range shown in the
            // header.
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Schedule Multiplier (1 - 65535)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", parameter.Key);
            parameter.RowColIndex = this.rowColIndexTable[parameter.Key];
            parameter.XmlIndex = 6;
            parameter.XmlNodeName = "P7";
            this.Parameters.Add(parameter.Key, parameter);
        }

        /// <summary>
        /// Only a new schedule (isModify false) gets a key from the parent's device ID and is added
        /// to the parent's children; a modify call does nothing.
        /// </summary>
        public override void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// Outside LOAD, an STIME value goes through validateTime. If it is refused, a message
        /// shows the expected Hr:Min:Sec ranges and false is returned with nothing stored.
        /// Otherwise the value is stored in both the cell and the XML text, and an SMODE change
        /// then reworks the two day fields.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (mode != UpdateType.LOAD)
            {
                if (param.Key == "STIME")
                {
                    if (!validateTime(newXmlValue))
                    {
                        MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect + ". " + param.HeaderText + " " + Resource.formatshouldbe + " \"Hr(0-23):Min(0-59):Sec(0-59)\" ", param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "SMODE")
            {
                Parameter par1 = (Parameter)this.Parameters["SWDAY"];
                Parameter par2 = (Parameter)this.Parameters["SMDAY"];

                // On a user edit, both day fields are first cleared and locked so no day from the
                // previous mode remains. During LOAD this step is skipped, keeping the values read
                // from XML.
                if (mode != UpdateType.LOAD)
                {
                    par2.IsCellEnabled = par1.IsCellEnabled = false;
                    par2.CellValue = par2.XmlInnerText = par1.CellValue = par1.XmlInnerText = string.Empty;
                }

                // Example: switching to Weekly by hand leaves SMDAY empty and locked, and sets
                // SWDAY to "Monday" and unlocks it. Monthly does the same for SMDAY with "1".
                // Minutely, Hourly and Daily leave both fields cleared. During LOAD only the
                // unlocking happens.
                if (newXmlValue == "Weekly")
                {
                    par1.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        par1.XmlInnerText = par1.CellValue = "Monday";
                }
                else if (newXmlValue == "Monthly")
                {
                    par2.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        par2.XmlInnerText = par2.CellValue = "1";
                }
                // Both day fields are reported for every SMODE change, even when only one or
                // neither of them changed.
                changedParamList.Add(par1);
                changedParamList.Add(par2);
            }
            return true;
        }
        
        private bool validateTime(string time)
        {
            return true;
        }

        /// <summary>
        /// Compares every FileTransferClientTask child other than curTask itself, matched by
        /// Elementkey. It checks the XML text of TTYPE, TMODE, SFOLDER, SFILE, DFOLDER, DFILE,
        /// FEXT, TTOUT and TRETRY. A match on all nine throws with the already-configured message;
        /// a difference in any one moves on to the next child. The method only returns true or
        /// throws. Each compared child and curTask must hold all nine keys.
        /// </summary>
        public bool CheckForSameTask(GenericObject curTask)
        {
            foreach (GenericObject child in this.ChildList)
            {
                if (child is FileTransferClientTask)
                {
                    if (child.Elementkey != curTask.Elementkey)
                    {
                        if (((Parameter)child.Parameters["TTYPE"]).XmlInnerText == ((Parameter)curTask.Parameters["TTYPE"]).XmlInnerText &&
                            ((Parameter)child.Parameters["TMODE"]).XmlInnerText == ((Parameter)curTask.Parameters["TMODE"]).XmlInnerText &&
                            ((Parameter)child.Parameters["SFOLDER"]).XmlInnerText == ((Parameter)curTask.Parameters["SFOLDER"]).XmlInnerText &&
                            ((Parameter)child.Parameters["SFILE"]).XmlInnerText == ((Parameter)curTask.Parameters["SFILE"]).XmlInnerText &&
                            ((Parameter)child.Parameters["DFOLDER"]).XmlInnerText == ((Parameter)curTask.Parameters["DFOLDER"]).XmlInnerText &&
                            ((Parameter)child.Parameters["DFILE"]).XmlInnerText == ((Parameter)curTask.Parameters["DFILE"]).XmlInnerText &&
                            ((Parameter)child.Parameters["FEXT"]).XmlInnerText == ((Parameter)curTask.Parameters["FEXT"]).XmlInnerText &&
                            ((Parameter)child.Parameters["TTOUT"]).XmlInnerText == ((Parameter)curTask.Parameters["TTOUT"]).XmlInnerText &&
                            ((Parameter)child.Parameters["TRETRY"]).XmlInnerText == ((Parameter)curTask.Parameters["TRETRY"]).XmlInnerText)
                            throw new System.Exception(Resource.thistransferisalreadyconfiguredpleaseenteranothertransfer);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works the same way for FileTransferServerFolder children. Another folder with the same
        /// FLDNAME XML text throws an exception whose message includes this schedule's Name;
        /// otherwise the method returns true.
        /// </summary>
        public bool CheckForSameFolder(GenericObject curFolder)
        {
            foreach (GenericObject child in this.ChildList)
            {
                if (child is FileTransferServerFolder)
                {
                    if (child.Elementkey != curFolder.Elementkey)
                    {
                        if (((Parameter)child.Parameters["FLDNAME"]).XmlInnerText == ((Parameter)curFolder.Parameters["FLDNAME"]).XmlInnerText)
                            throw new Exception((Resource.thisfolderisalreadyconfiguredfor + " " + this.Name + " , " +Resource.pleaseenteranotherfolder));
                     }
                }
            }
            return true;
        }
    }
}
