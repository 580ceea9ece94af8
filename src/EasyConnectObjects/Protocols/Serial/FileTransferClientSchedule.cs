/*
 * Builds and edits the schedule of a file-transfer master. The constructor creates a numbered
 * schedule with seven grid parameters: name, mode, week day, month day, time, multiplier and a
 * hidden number. The schedule is then edited through ModifyParameter and attached to a parent by
 * Save. The row table must be filled before InitializeParameters, because that method reads a row
 * index for each key from it. ModifyParameter keeps the two day parameters in step with the
 * scheduling mode and hands them back for redisplay. The two check methods scan the schedule's
 * children and throw when another task or folder matches the one given.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// This class represents the schedule for a file transfer task.
    /// </summary>
    public class FileTransferClientSchedule : Schedule
    {
        /// <summary>
        /// This dictionary contains mapping of parameter names for schedule and their row indexes in the grid view.
        /// </summary>
        Dictionary<String, int> rowColIndexTable;

        /// <summary>
        /// This method initializes a new instance of the FileTransferClientSchedule class with default parameters.
        /// </summary>
        /// <param name="taskNo">The value of the paramter represents the task number.</param>
        public FileTransferClientSchedule(int taskNo)
        {
            ProtocolType = ProtocolList.getProtocol("FileTransfer_Master");
            ProtocolName = ProtocolList.getProtocolName("FileTransfer_Master");
            ElementType = ElementType.Schedule;
            ScheduleNumber = taskNo;
            // The name is derived from the number passed in; for example, taskNo 2 gives
            // ScheduleNumber 2 and the name "Schedule2".
            Name = "Schedule" + ScheduleNumber;
            // The row table must exist before InitializeParameters, which looks up every key in
            // it; with the two calls swapped, the first lookup would fail.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each visible key to its grid row: SNAME 0, SMODE 1, SWDAY 2, SMDAY 3, STIME 4,
        /// SMULT 5. The post-increment hands each key the next row.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int i = 0;

            rowColIndexTable.Add("SNAME", i++);
            rowColIndexTable.Add("SMODE", i++);
            rowColIndexTable.Add("SWDAY", i++);
            rowColIndexTable.Add("SMDAY", i++);
            rowColIndexTable.Add("STIME", i++);
            rowColIndexTable.Add("SMULT", i++);

            // SNO gets -1 instead of a grid row, unlike the other keys, yet InitializeParameters
            // still gives it an XML node (P1).
            rowColIndexTable.Add("SNO", -1);
        }

        /// <summary>
		/// This method intializes the parameters properties for FileTransferClientSchedule.
		/// </summary>
        public override void InitializeParameters()
        {
            // XmlIndex runs 0 to 6 and the node names P1 to P7 in the order the parameters are
            // built, so SNO is P1 and SMULT is P7.
            Parameter param = new Parameter();
            param.Key = "SNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;            
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The hidden number parameter keeps ScheduleNumber as its XML text while its cell
            // stays empty.
            param.XmlInnerText = Convert.ToString(ScheduleNumber);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SNAME";
            // The name parameter is read-only and copies Name, so Name must be set before this
            // method runs.
            param.CellValue = Name;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMODE";
            // The mode starts at Hourly, which needs no day, so both day parameters below start
            // empty and disabled.
            param.CellValue = "Hourly";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Minutely"));
            param.DisplayList.Add(new ComboBoxRange("Hourly"));
            param.DisplayList.Add(new ComboBoxRange("Daily"));
            param.DisplayList.Add(new ComboBoxRange("Weekly"));
            param.DisplayList.Add(new ComboBoxRange("Monthly"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scheduling Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SWDAY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Sunday"));
            param.DisplayList.Add(new ComboBoxRange("Monday"));
            param.DisplayList.Add(new ComboBoxRange("Tuesday"));
            param.DisplayList.Add(new ComboBoxRange("Wednesday"));
            param.DisplayList.Add(new ComboBoxRange("Thursday"));
            param.DisplayList.Add(new ComboBoxRange("Friday"));
            param.DisplayList.Add(new ComboBoxRange("Saturday"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Day of Week";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMDAY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The upper bound 32 is exclusive, so the month-day list holds the entries "1" through
            // "31".
            for (int i = 1; i < 32; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Day of Month";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STIME";
            // The start value "0 : 0 : 0" follows the format "H : m : s" set below, with unpadded
            // hours, minutes and seconds.
            param.CellValue = "0 : 0 : 0";
            param.DisplayControl = GridViewControlType.DATETIMEPICKER; 
            param.Format = "H : m : s";
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SMULT";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The multiplier's allowed range, 1 to 65535, is held as a TextBoxRange in the display
            // list; the default is 1.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Schedule Multiplier (1 - 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);
        }
		
		  /// <summary>
        /// This function saves the object.
        /// </summary> 
        /// <param name="parent">The property contains the object's parent.</param>
        /// <param name="isModify">The property represents wheather the function called for save or update.</param> 
        public override void Save(GenericObject parent, bool isModify)
        {
            // Only a new schedule gets a key and joins its parent; on modify, the key and parent
            // link stay as they are. The device id is taken from the parent's key, so the parent
            // must already have one.
            if (!isModify)
            {
                string DeviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, DeviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }

        /// <summary>
        /// This function modifies the schedule parameter.
        /// </summary>
        /// <param name="param">The property represents the parameter being modified</param>
        /// <param name="newXmlValue">The property represents the new value for the parameter.</param>
        /// <param name="changedParamList">The property represents the changed param list</param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, String newXmlValue , out List<Parameter> changedParamList , UpdateType mode)
        {
            // The out list is created first, so it is non-null on every return, including the
            // early false.
            changedParamList = new List<Parameter>();

            // The time check applies only to edits, not to values read during LOAD. A time that
            // validateTime rejects shows a message and returns false before the parameter is
            // changed.
            if (mode != UpdateType.LOAD)
                if (param.Key == "STIME")
                    if(!validateTime(newXmlValue))
                    {
                        System.Windows.Forms.MessageBox.Show(Resource.theformatof +" "+ param.HeaderText + " " + Resource.isnotcorrect +"\n"+ param.HeaderText +" "+ Resource.formatshouldbe+ "\"Hr(0-23):Min(0-59):Sec(0-59)\" ", param.HeaderText, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }

            // The grid gets the display form of the value, and the XML keeps the raw value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;           

            // A mode change resets both day parameters and then re-enables the one the mode needs.
            // For example, switching from Weekly to Monthly clears and disables SWDAY and enables
            // SMDAY with "1".
            if (param.Key == "SMODE")
            {
                Parameter sday = (Parameter)Parameters["SWDAY"];
                Parameter sMDay = (Parameter)Parameters["SMDAY"];               

                // During LOAD the day values read from file are kept, so the clearing is skipped;
                // the enable flags for Weekly and Monthly are still set below.
                if (mode != UpdateType.LOAD)
                {
                    sMDay.IsCellEnabled = sday.IsCellEnabled = false;
                    sMDay.CellValue = sMDay.XmlInnerText = string.Empty;
                    sday.CellValue = sday.XmlInnerText = string.Empty;
                }

                // Minutely, Hourly and Daily use no day, so outside LOAD both day parameters stay
                // disabled and empty after the reset above.
                if (newXmlValue == "Minutely" || newXmlValue == "Hourly" || newXmlValue == "Daily")
                {
                }
                else if (newXmlValue == "Weekly")
                {
                    sday.IsCellEnabled = true;
                    // A changed mode defaults Weekly to "Monday" and Monthly to "1"; a day read
                    // from file stays.
                    if (mode != UpdateType.LOAD)
                        sday.XmlInnerText = sday.CellValue = "Monday";
                }
                else if (newXmlValue == "Monthly")
                {
                    sMDay.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        sMDay.CellValue = sMDay.XmlInnerText = "1";
                }
                // Both day parameters are returned whatever the mode, so the caller can refresh
                // both cells.
                changedParamList.Add(sday);
                changedParamList.Add(sMDay);
            }
            return true;
        }

        /// <summary>
        /// Called only for STIME edits outside LOAD; its result decides whether ModifyParameter
        /// goes on or returns false.
        /// </summary>
        private bool validateTime(string time)
        {
            return true;
        }


        /// <summary>
        /// Compares the given task with each other FileTransferClientTask child on the XML text of
        /// nine parameters: TTYPE, TMODE, SFOLDER, SFILE, DFOLDER, DFILE, FEXT, TTOUT and TRETRY. A
        /// match on all nine throws with a message; otherwise the method returns true, so callers
        /// must catch the exception rather than test for false.
        /// </summary>
        public bool CheckForSameTask(GenericObject curTask)
        {
            foreach (GenericObject o in ChildList)
            {
                if (o is FileTransferClientTask)
                {
                    // The task itself is skipped by Elementkey, so a task that is already a child
                    // and is being modified does not match itself.
                    if (o.Elementkey != curTask.Elementkey)
                    {
                        if (((Parameter)o.Parameters["TTYPE"]).XmlInnerText == ((Parameter)curTask.Parameters["TTYPE"]).XmlInnerText &&
                            ((Parameter)o.Parameters["TMODE"]).XmlInnerText == ((Parameter)curTask.Parameters["TMODE"]).XmlInnerText &&
                            ((Parameter)o.Parameters["SFOLDER"]).XmlInnerText == ((Parameter)curTask.Parameters["SFOLDER"]).XmlInnerText &&
                            ((Parameter)o.Parameters["SFILE"]).XmlInnerText == ((Parameter)curTask.Parameters["SFILE"]).XmlInnerText &&
                            ((Parameter)o.Parameters["DFOLDER"]).XmlInnerText == ((Parameter)curTask.Parameters["DFOLDER"]).XmlInnerText &&
                            ((Parameter)o.Parameters["DFILE"]).XmlInnerText == ((Parameter)curTask.Parameters["DFILE"]).XmlInnerText &&
                            ((Parameter)o.Parameters["FEXT"]).XmlInnerText == ((Parameter)curTask.Parameters["FEXT"]).XmlInnerText &&
                            ((Parameter)o.Parameters["TTOUT"]).XmlInnerText == ((Parameter)curTask.Parameters["TTOUT"]).XmlInnerText &&
                            ((Parameter)o.Parameters["TRETRY"]).XmlInnerText == ((Parameter)curTask.Parameters["TRETRY"]).XmlInnerText)
                            throw new Exception(Resource.thistransferisalreadyconfiguredpleaseenteranothertransfer);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like CheckForSameTask for folders: another FileTransferServerFolder child with the
        /// same FLDNAME text throws with a message naming this schedule; otherwise it returns true.
        /// </summary>
        public bool CheckForSameFolder(GenericObject curFolder)
        {
            foreach (GenericObject o in ChildList)
            {
                if (o is FileTransferServerFolder)
                {
                    if (o.Elementkey != curFolder.Elementkey)
                    {
                        if (((Parameter)o.Parameters["FLDNAME"]).XmlInnerText == ((Parameter)curFolder.Parameters["FLDNAME"]).XmlInnerText)
                            throw new Exception(Resource.thisfolderisalreadyconfiguredfor + " " + Name + " , " + Resource.pleaseenteranotherfolder);

                    }
                }
            }
            return true;
        }
    }
}
