/*
 * Builds the grid rows that show access rights for an IC code and converts between those rows and
 * a compact string of codes. GetAccessWriteList chooses the rows for each IC. GetParameter fills
 * each row with its header, default text, option list and an Attribute or Method format.
 * GetAccessRightTagValue encodes the rows into one string, using two characters per attribute and
 * one per method, with the first row at the right end. GetChangedParameterList reverses that
 * encoding into a table keyed by header. Before building rows, the entry points map "LN" to "15"
 * and "SN" to "12", or "1"/"3" to "15" and "2"/"4" to "12".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// All members are static; the string constants double as row headers, option texts and the
    /// Format tags that decoding branches on.
    /// </summary>
    class MC_DLMSSlaveAccessRights
    {
        /// <summary>
        /// These header texts become the Hashtable keys that GetChangedParameterList returns, so
        /// renaming one changes the key a caller must look up.
        /// </summary>
        internal const string LogicalName = "Logical Name";
        internal const string Value = "Value";
        internal const string ScalarUnit = "Scaler Unit";
        internal const string Status = "Status";
        internal const string CaptureTime = "Capture Time";
        internal const string CurrentAverageValue = "Current Average Value";
        internal const string LastAverageValue = "Last Average Value";
        internal const string StartTimeCurrent = "Start Time Current";
        internal const string Period = "Period";
        internal const string NoOfObjects = "No. Of Objects";
        internal const string Buffer = "Buffer";
        internal const string CaptureObjects = "Capture Objects";
        internal const string CapturePeriod = "Capture Period";
        internal const string SortMethod = "Sort Method";
        internal const string SortObject = "Sort Object";
        internal const string EntriesInUse = "Entries In Use";
        internal const string ProfileEntries = "Profile Entries";
        internal const string Time = "Time";
        internal const string TimeZone = "Time Zone";
        internal const string DayLightSavingsBegin = "Day Light Savings Begin";
        internal const string DayLightSavingsEnd = "Day Light Savings End";
        internal const string DayLightSavingsDeviation = "Day Light Savings Deviation";
        internal const string DayLightSavingsEnabled = "Day Light Savings Enabled";
        internal const string ClockBase = "Clock Base";
        internal const string SAPAssignmentList = "SAP Assignment List";
        internal const string SelectiveAccess = "Selective Access";
        internal const string ObjectList = "Object List";
        internal const string AssociatedPartnersID = "Associated Partners ID";
        internal const string ApplicationContextName = "Application Context Name";
        internal const string xDLMSContectInfo = "xDLMS Contect Info";
        internal const string AuthenticationMechanismName = "Authentication Mechanism Name";
        internal const string LLSSecret = "LLS Secret";
        internal const string AssociationStatus = "Association Status";
        internal const string SecuritySetupReference = "Security_Setup_Reference";
        internal const string Method_Reply_To_HLS_Authentication = "Method:Reply_To_HLS_Authentication";
        internal const string Method_Change_HLS_Secret = "Method:Change_HLS_Secret";
        internal const string Method_Add_Object = "Method:Add_Object";
        internal const string Method_Remove_Object = "Method:Remove_Object";
        internal const string Method_Read_by_Logicalname = "Method:Read_by_Logicalname";        
        internal const string Method_Change_Secret = "Method:Change_Secret";
        internal const string MonitoredValue = "monitored_value";
        internal const string ThresholdActive = "threshold_active";
        internal const string ThresholdNormal = "threshold_normal";
        internal const string ThresholdEmergency = "threshold_emergency";
        internal const string MinOverThresholdDuration = "min_over_threshold_duration";
        internal const string MinUnderThresholdDuration = "min_under_threshold_duration";
        internal const string EmergencyProfile = "emergency_profile";
        internal const string EmergencyProfileGroupIDList = "emergency_profile_group_id_list";
        internal const string EmergencyProfileActive = "emergency_profile_active";
        internal const string Actions = "actions";
        internal const string OutputState = "output_state";
        internal const string ControlState = "control_state";
        internal const string ControlMode = "control_mode";
        internal const string RemoteDisconnect = "remote_disconnect";
        internal const string RemoteReconnect = "remote_reconnect";
        internal const string Method_Reset = "Method:Reset";
        internal const string Method_Next_period = "Method:Next_Period";
        internal const string Method_Capture = "Method:Capture";
        internal const string Method_AdjustToQuarter = "Method:Adjust To Quarter";
        internal const string Method_AdjustToMeasuringPeriod = "Method:Adjust To Measuring Period";
        internal const string Method_AdjustToMinute = "Method:Adjust To Minute";
        internal const string Method_AdjustToPresetTime = "Method:Adjust To Preset Time";
        internal const string Method_PresetAdjustingTime = "Method:Preset Adjusting Time";
        internal const string Method_ShiftTime = "Method:Shift Time";
        internal const string Method_ConnectLogicalDevice = "Method:Connect Logical Device";
        /// <summary>
        /// These are the option texts for the items built in GetAccessWriteList; strReadOnly,
        /// strNoAccess and strExecute are also passed there as the default text of rows.
        /// </summary>
        internal const string strNoAccess = "No Access";
        internal const string strReadOnly = "Read Only";
        internal const string strWriteOnly = "Write Only";
        internal const string strReadWrite = "Read Write";
        internal const string strExecute = "Execute";
        internal const string strAccessByRange = "Access By Range";
        internal const string strAccessByEntry = "Access By Entry";
        internal const string strAccessByRangeorEntry = "Access By Range or Entry";
        /// <summary>
        /// Attribute and Method are the Format values GetParameter stores; GetChangedParameterList
        /// compares against them to decide whether a row consumes two characters of the code string
        /// or one.
        /// </summary>
        internal const string Attribute = "Attribute";
        internal const string Method = "Method";

        /// <summary>
        /// Picks which of the two Format strings GetParameter writes into a row.
        /// </summary>
        internal enum Type { Attribute, Method };

        /// <summary>
        /// Returns a new list of new rows on every call, so callers may change CellValue without
        /// affecting later calls. Because index is incremented for each row, RowColIndex equals the
        /// row's position, which the encode and decode loops check. An IC with no case below yields
        /// only the Logical Name row.
        /// </summary>
        internal static List<Parameter> GetAccessWriteList(string IC)
        {
            List<Parameter> paramList = new List<Parameter>();
            int index = 0;

            // Attribute codes are two characters and method codes one. The range/entry options
            // reuse "01", "10" and "11", so what a code means depends on which option list its row
            // carries.
            ComboBoxRange noaccess = new ComboBoxRange(strNoAccess, "00");
            ComboBoxRange read = new ComboBoxRange(strReadOnly, "01");
            ComboBoxRange write = new ComboBoxRange(strWriteOnly, "10");
            ComboBoxRange rw = new ComboBoxRange(strReadWrite, "11");
            ComboBoxRange accessByRange = new ComboBoxRange(strAccessByRange, "01");
            ComboBoxRange accessByEntry = new ComboBoxRange(strAccessByEntry, "10");
            ComboBoxRange accessByRangeEntry = new ComboBoxRange(strAccessByRangeorEntry, "11");
            ComboBoxRange methodNoAccess = new ComboBoxRange(strNoAccess, "0");
            ComboBoxRange execute = new ComboBoxRange(strExecute, "1");

            #region -- ComboBoxRange items --

            // list offers only No Access and Read Only, and attList adds the write options.
            // methodAttributeList holds a single No Access item and is used only for rows that are
            // also created disabled.
            List<ComboBoxRange> list = new List<ComboBoxRange>();
            list.Add(noaccess);
            list.Add(read);

            List<ComboBoxRange> attList = new List<ComboBoxRange>();
            attList.Add(noaccess);
            attList.Add(read);
            attList.Add(write);
            attList.Add(rw);

            List<ComboBoxRange> methodList = new List<ComboBoxRange>();
            methodList.Add(methodNoAccess);
            methodList.Add(execute);

            List<ComboBoxRange> methodAttributeList = new List<ComboBoxRange>();
            methodAttributeList.Add(methodNoAccess);

            List<ComboBoxRange> rangeEntryList = new List<ComboBoxRange>();
            rangeEntryList.Add(noaccess);
            rangeEntryList.Add(accessByRange);
            rangeEntryList.Add(accessByEntry);
            rangeEntryList.Add(accessByRangeEntry);

            #endregion -- ComboBoxRange items --

            // Logical Name is always row 0, so its code sits at the right end of every encoded
            // string.
            paramList.Add(GetParameter(LogicalName, strReadOnly, true, list, Type.Attribute, index++));

            // The order within each case fixes the code layout: rows are encoded and decoded in
            // this order. Reordering, adding or removing a row changes how existing strings
            // decode, and GetAccessRightsCount has to change with it.
            switch (IC)
            {
                case "1":
                    paramList.Add(GetParameter(Value, strReadOnly, true, attList, Type.Attribute, index++));
                    break;
                case "3":
                    paramList.Add(GetParameter(Value, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ScalarUnit, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_Reset, strExecute, true, methodList, Type.Method, index++));
                    break;
                case "4":
                    paramList.Add(GetParameter(Value, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ScalarUnit, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(Status, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(CaptureTime, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_Reset, strExecute, true, methodList, Type.Method, index++));
                    break;
                case "5":
                    paramList.Add(GetParameter(CurrentAverageValue, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(LastAverageValue, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ScalarUnit, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Status, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(CaptureTime, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(StartTimeCurrent, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Period, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(NoOfObjects, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_Reset, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Next_period, strExecute, true, methodList, Type.Method, index++));
                    break;
                case "7":
                    paramList.Add(GetParameter(Buffer, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(CaptureObjects, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(CapturePeriod, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(SortMethod, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(SortObject, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(EntriesInUse, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(ProfileEntries, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_Reset, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Capture, strExecute, true, methodList, Type.Method, index++));
                    // Selective Access comes after the methods, so for "7" its two-character code
                    // is the leftmost part of the string. Its default, No Access, carries code
                    // "00" in rangeEntryList.
                    paramList.Add(GetParameter(SelectiveAccess, strNoAccess, true, rangeEntryList, Type.Attribute, index++));
                    break;
                case "8":
                    paramList.Add(GetParameter(Time, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(TimeZone, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Status, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(DayLightSavingsBegin, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(DayLightSavingsEnd, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(DayLightSavingsDeviation, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(DayLightSavingsEnabled, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ClockBase, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_AdjustToQuarter, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_AdjustToMeasuringPeriod, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_AdjustToMinute, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_AdjustToPresetTime, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_PresetAdjustingTime, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_ShiftTime, strExecute, true, methodList, Type.Method, index++));
                    break;
                case "12":
                    paramList.Add(GetParameter(ObjectList, strReadOnly, true, list, Type.Attribute, index++));
                    // These method rows are disabled and offer only the "0" No Access option, so
                    // their code stays "0" unless CellValue is set directly, as GetTagValue and
                    // GetChangedParameterList do.
                    paramList.Add(GetParameter(Method_Read_by_Logicalname, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Change_Secret, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Reply_To_HLS_Authentication, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    break;
                case "15":
                    paramList.Add(GetParameter(ObjectList, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(AssociatedPartnersID, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ApplicationContextName, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(xDLMSContectInfo, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(AuthenticationMechanismName, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(LLSSecret, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(AssociationStatus, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(SecuritySetupReference, strReadOnly, true, attList, Type.Attribute, index++));

                    paramList.Add(GetParameter(Method_Reply_To_HLS_Authentication, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Change_HLS_Secret, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Add_Object, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    paramList.Add(GetParameter(Method_Remove_Object, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    break;
                case "17":
                    paramList.Add(GetParameter(SAPAssignmentList, strReadOnly, true, list, Type.Attribute, index++));
                    paramList.Add(GetParameter(Method_ConnectLogicalDevice, strNoAccess, false, methodAttributeList, Type.Method, index++));
                    break;
                case "70":
                    paramList.Add(GetParameter(OutputState, strReadOnly, true, attList, Type.Attribute, index++));
                    // For "70" and "71", several attribute rows are created disabled but still
                    // carry all four attList options.
                    paramList.Add(GetParameter(ControlState, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ControlMode, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(RemoteDisconnect, strExecute, true, methodList, Type.Method, index++));
                    paramList.Add(GetParameter(RemoteReconnect, strExecute, true, methodList, Type.Method, index++));
                    break;
                case "71":
                    paramList.Add(GetParameter(MonitoredValue, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ThresholdActive, strReadOnly, true, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ThresholdNormal, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(ThresholdEmergency, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(MinOverThresholdDuration, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(MinUnderThresholdDuration, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(EmergencyProfile, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(EmergencyProfileGroupIDList, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(EmergencyProfileActive, strReadOnly, false, attList, Type.Attribute, index++));
                    paramList.Add(GetParameter(Actions, strReadOnly, false, attList, Type.Attribute, index++));

                    break;
            }

            return paramList;
        }

        /// <summary>
        /// Copies each option from items into the row's DisplayList instead of sharing the list,
        /// and stores the Format string that the decoder reads later. Example: GetParameter(Value,
        /// strReadOnly, true, attList, Type.Attribute, 1) gives an enabled row at position 1 that
        /// shows "Read Only", has four options and has Format "Attribute".
        /// </summary>
        internal static Parameter GetParameter(string value, string defValue, bool isEnable, List<ComboBoxRange> items, Type type, int index)
        {
            Parameter param = new Parameter();
            param.HeaderText = value;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.CellValue = defValue;
            param.RowColIndex = index;
            param.IsCellEnabled = isEnable;
            foreach (ComboBoxRange cmb in items)
            {
                param.DisplayList.Add(cmb);
            }
            if (type == Type.Attribute)
            {
                param.Format = Attribute;
            }
            else if (type == Type.Method)
            {
                param.Format = Method;
            }

            return param;
        }

        /// <summary>
        /// Encodes only the default texts of a fresh row set. "1" and "3" use the rows of "15", "2"
        /// and "4" use those of "12", and any other IC uses its own rows.
        /// </summary>
        internal static string GetAccessRightValue(string IC)
        {
            // The empty list created here is replaced by the call below in every branch.
            List<Parameter> paramList = new List<Parameter>();
            if (IC == "1" || IC == "3")
            { paramList = GetAccessWriteList("15"); }
            else if(IC == "2" || IC == "4")
            { paramList = GetAccessWriteList("12"); }        
            else
            { paramList = GetAccessWriteList(IC); }

            return GetAccessRightTagValue(paramList);
        }

        /// <summary>
        /// Converts each row's CellValue to its code with GetXmlValue and prepends it, so the last
        /// row ends up leftmost. Example: codes "01", "11" and "1" for rows 0, 1 and 2 build "01",
        /// then "1101", then "11101". An empty list gives an empty string.
        /// </summary>
        internal static string GetAccessRightTagValue(List<Parameter> itemList)
        {
            string val = string.Empty;
            string str = string.Empty;
            int cellIndex = 0;
            foreach (Parameter value in itemList)
            {
                if (value.RowColIndex == cellIndex)
                {
                    // val is only reassigned here, so a row whose RowColIndex differs from its
                    // position repeats the previous row's code instead of its own.
                    val = value.GetXmlValue(value.CellValue);

                }
                cellIndex++;
                // Prepending is what lets GetChangedParameterList read the codes in row order from
                // the right end.
                str = str.Insert(0, val);
            }

            return str;
        }

        /// <summary>
        /// Unlike GetAccessRightValue, this maps only "LN" to "15" and "SN" to "12"; every other
        /// IC, including "1" to "4", uses its own rows. The result is a table of fresh rows filled
        /// from value and tagged with objName.
        /// </summary>
        internal static Hashtable GetParameterList(string IC, string value, string objName)
        {
            Hashtable paramList = new Hashtable();
            List<Parameter> itemlist = new List<Parameter>();
            if (IC == "LN")
            { itemlist = GetAccessWriteList("15"); }
            else if ( IC == "SN")
            { itemlist = GetAccessWriteList("12"); }
            else
            { itemlist = GetAccessWriteList(IC); }

            paramList = GetChangedParameterList(itemlist, value, objName);

            return paramList;
        }

        /// <summary>
        /// Reads codes from the right end of value in row order, which reverses
        /// GetAccessRightTagValue. It removes two characters for an attribute and one for a method.
        /// For example, "11101" gives "01", then "11", then "1". Once value runs out, each
        /// remaining attribute row gets the tag "00" and each method row "0".
        /// </summary>
        internal static Hashtable GetChangedParameterList(List<Parameter> itemList, string value, string objName)
        {
            string str = string.Empty;
            string tag = string.Empty;
            Hashtable itemListTable = new Hashtable();
            int cellIndex = 0;
            foreach (Parameter param in itemList)
            {
                if (param.RowColIndex == cellIndex)
                {
                    // length is read before the empty check, so a null value throws
                    // NullReferenceException here, while an empty string falls back to default
                    // codes. When an attribute row is reached, value must hold at least two
                    // characters: a single leftover character makes length - 2 negative, and
                    // Substring throws ArgumentOutOfRangeException.
                    int length = value.Length;
                    if (param.Format == Attribute)
                    {
                        if (string.IsNullOrEmpty(value))
                        {
                            tag = "00";
                        }
                        else
                        {
                            // Takes the two rightmost characters and shortens value, so the next
                            // row reads the characters just to their left.
                            tag = value.Substring(length - 2);
                            value = value.Remove(length - 2, 2);
                        }

                        // GetDisplayValue turns the code back into an option text, which becomes
                        // the row's CellValue.
                        str = param.GetDisplayValue(tag);
                    }
                    else if (param.Format == Method)
                    {
                        // Method codes are one character, so the empty fallback is "0".
                        if (string.IsNullOrEmpty(value))
                        {
                            tag = "0";
                        }
                        else
                        {
                            // A method row consumes only the single rightmost character.
                            tag = value.Substring(length - 1);
                            value = value.Remove(length - 1, 1);
                        }

                        str = param.GetDisplayValue(tag);
                    }

                    // CellValue is replaced only for rows whose RowColIndex matches their
                    // position; every row still gets actObject and a table entry.
                    param.CellValue = str;
                }
                // cellIndex counts every row, matched or not, so it always equals the row's
                // position in itemList.
                cellIndex++;
                param.actObject = objName;
                // Hashtable.Add throws ArgumentException on a repeated HeaderText; each list built
                // by GetAccessWriteList has distinct headers.
                itemListTable.Add(param.HeaderText, param);
            }

            return itemListTable;
        }

        /// <summary>
        /// Each count equals the number of rows GetAccessWriteList builds for that IC, with "LN"
        /// counted as "15" and "SN" as "12". For example, "8" has Logical Name plus 7 more
        /// attributes and 6 methods, 15 rows in all. Any other IC returns 0, although
        /// GetAccessWriteList still builds the Logical Name row for it.
        /// </summary>
        internal static int GetAccessRightsCount(string IC)
        {
            int itemCount = 0;
            switch (IC)
            { 
                case "LN":
                case "15":
                    itemCount = 13;
                    break;
                case "SN":
                case "12":
                    itemCount = 5;
                    break;
                case "1":
                    itemCount = 2;
                    break;
                case "3":
                    itemCount = 4;
                    break;
                case "4":
                    itemCount = 6;
                    break;
                case "5":
                    itemCount = 11;
                    break;
                case "7":
                    itemCount = 11;
                    break;
                case "8":
                    itemCount = 15;
                    break;
                case "17":
                    itemCount = 3;
                    break;
                case "71":
                    itemCount = 11;
                    break;
                case "70":
                    itemCount = 6;
                    break;
            }
            return itemCount;
        }

        /// <summary>
        /// Sets list[i] as the display text of row i and then encodes the rows. list needs at least
        /// as many entries as there are rows, or list[i] throws ArgumentOutOfRangeException; extra
        /// entries are ignored.
        /// </summary>
        internal static string GetTagValue(string IC, List<string> list)
        {
            List<Parameter> itemList = new List<Parameter>();
            if (IC == "LN")
            { itemList = GetAccessWriteList("15"); }
            else if (IC == "SN")
            { itemList = GetAccessWriteList("12"); }
            else
            { itemList = GetAccessWriteList(IC); }

            for (int i = 0; i < itemList.Count; i++)
            {
                Parameter param = itemList[i];
                param.CellValue = list[i];
            }

            return GetAccessRightTagValue(itemList);
        }
    }
}
