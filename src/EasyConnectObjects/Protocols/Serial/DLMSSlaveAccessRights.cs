/*
 * Builds the editable access-right rows for a DLMS object of a given interface class, and converts
 * between those rows and one packed string of digit codes. GetAccessWriteList makes a fresh list
 * of combo-box rows through GetParameter: a Logical Name row first, then the attributes and
 * methods of the class. GetAccessRightTagValue packs the rows into a string with the first row at
 * its right end. GetChangedParameterList unpacks such a string from the right, taking two
 * characters per attribute row and one per method row. Every public entry point treats "LN" as
 * "15" and "SN" as "12", and no state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Static helper with no instance state: each method builds its rows anew from the constants
    /// below.
    /// </summary>
    internal class DLMSSlaveAccessRights
    {
        /// <summary>
        /// Row header texts. GetChangedParameterList also uses them as Hashtable keys, so a header
        /// must not repeat within one interface class.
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
        internal const string Method_Reply_To_HLS_Authentication = "Method:Reply_To_HLS_Authentication";
        internal const string Method_Change_HLS_Secret = "Method:Change_HLS_Secret";
        internal const string Method_Add_Object = "Method:Add_Object";
        internal const string Method_Remove_Object = "Method:Remove_Object";
        internal const string Method_Read_by_Logicalname = "Method:Read_by_Logicalname";
        internal const string Method_Change_Secret = "Method:Change_Secret";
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
        /// Display texts for the combo boxes. They are also the default cell values handed to
        /// GetParameter.
        /// </summary>
        internal const string strNoAccess = "No Access";
        internal const string strReadOnly = "Read Only";
        internal const string strWriteOnly = "Write Only";
        internal const string strReadWrite = "Read Write";
        internal const string strExecute = "Execute";

        /// <summary>
        /// Choices for the Profile generic Selective Access row. They share the two-character
        /// attribute code width.
        /// </summary>
        internal const string strAccessByRange = "Access By Range";
        internal const string strAccessByEntry = "Access By Entry";

        /// <summary>
        /// Stored in Parameter.Format. The packing code compares against them to decide whether a
        /// row takes two characters or one.
        /// </summary>
        internal const string Attribute = "Attribute";
        internal const string Method = "Method";

        /// <summary>
        /// Chooses which Format string GetParameter writes.
        /// </summary>
        internal enum Type
        {
            Attribute,
            Method
        };

        /// <summary>
        /// Returns the rows for interface class code IC, with RowColIndex numbered 0, 1, 2… in list
        /// order. The numbering and order must stay as they are, because packing and unpacking walk
        /// the list by position. A code not matched below yields only the Logical Name row.
        /// </summary>
        internal static List<Parameter> GetAccessWriteList(string IC)
        {
            List<Parameter> itemList = new List<Parameter>();
            int index = 0;
            // Attribute codes are two characters: "00" none, "01" read, "10" write, "11" both.
            ComboBoxRange noAccess = new ComboBoxRange(strNoAccess, "00");
            ComboBoxRange readOnly = new ComboBoxRange(strReadOnly, "01");
            ComboBoxRange writeOnly = new ComboBoxRange(strWriteOnly, "10");
            ComboBoxRange readWrite = new ComboBoxRange(strReadWrite, "11");

            // Same width as the attribute codes, so a Selective Access row packs like any other
            // attribute row.
            ComboBoxRange accessByRange = new ComboBoxRange(strAccessByRange, "01");
            ComboBoxRange accessByEntry = new ComboBoxRange(strAccessByEntry, "10");

            // Method codes are one character, which is why unpacking removes only one character
            // for a method row.
            ComboBoxRange methodNoAccess = new ComboBoxRange(strNoAccess, "0");
            ComboBoxRange methodExecute = new ComboBoxRange(strExecute, "1");

            List<ComboBoxRange> rightListReadOnly = new List<ComboBoxRange>();
            rightListReadOnly.Add(noAccess);
            rightListReadOnly.Add(readOnly);

            List<ComboBoxRange> rightListReadWrite = new List<ComboBoxRange>();
            rightListReadWrite.Add(noAccess);
            rightListReadWrite.Add(readOnly);
            rightListReadWrite.Add(writeOnly);
            rightListReadWrite.Add(readWrite);

            List<ComboBoxRange> MethodAccess = new List<ComboBoxRange>();
            MethodAccess.Add(methodNoAccess);
            MethodAccess.Add(methodExecute);

            // Single choice for rows that are shown disabled (isEnable false), so the cell can
            // only hold No Access.
            List<ComboBoxRange> NoAccess = new List<ComboBoxRange>();
            NoAccess.Add(methodNoAccess);

            // The Selective Access row defaults to No Access instead of Read Only.
            List<ComboBoxRange> rightListSelective = new List<ComboBoxRange>();
            rightListSelective.Add(noAccess);
            rightListSelective.Add(accessByRange);
            rightListSelective.Add(accessByEntry);

            // Every class, and also an unknown code, starts with this row at index 0, so it always
            // occupies the right-most two characters of the packed string.
            itemList.Add(GetParameter(LogicalName, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));

            // Each case appends rows in a fixed order. Adding, removing or reordering a row shifts
            // every packed string for that class, and it also requires changing the matching count
            // in GetAccessRightsCount.
            switch(IC)
            {
                case "1":   // Data
                    itemList.Add(GetParameter(Value, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    break;
                case "3":   // Register
                    itemList.Add(GetParameter(Value, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(ScalarUnit, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_Reset, strExecute, true, MethodAccess, Type.Method, index++));
                    break;
                case "4":   // Extended Register
                    itemList.Add(GetParameter(Value, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(ScalarUnit, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(Status, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(CaptureTime, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_Reset, strExecute, true, MethodAccess, Type.Method, index++));
                    break;
                case "5":   // Demand register
                    itemList.Add(GetParameter(CurrentAverageValue, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(LastAverageValue, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(ScalarUnit, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Status, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(CaptureTime, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(StartTimeCurrent, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Period, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(NoOfObjects, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_Reset, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_Next_period, strExecute, true, MethodAccess, Type.Method, index++));
                    break;
                case "7":   // Profile generic
                    itemList.Add(GetParameter(Buffer, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(CaptureObjects, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(CapturePeriod, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(SortMethod, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(SortObject, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(EntriesInUse, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(ProfileEntries, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_Reset, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_Capture, strExecute, true, MethodAccess, Type.Method, index++));
                    // Appended after the methods, so it sits at the left end of the packed string,
                    // beyond the method codes.
                    itemList.Add(GetParameter(SelectiveAccess, strNoAccess, true, rightListSelective, Type.Attribute, index++));
                    break;
                case "8":   // Clock
                    itemList.Add(GetParameter(Time, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(TimeZone, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Status, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(DayLightSavingsBegin, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(DayLightSavingsEnd, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(DayLightSavingsDeviation, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(DayLightSavingsEnabled, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(ClockBase, strReadOnly, true, rightListReadWrite, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_AdjustToQuarter, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_AdjustToMeasuringPeriod, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_AdjustToMinute, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_AdjustToPresetTime, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_PresetAdjustingTime, strExecute, true, MethodAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_ShiftTime, strExecute, true, MethodAccess, Type.Method, index++));
                    break;
                case "12":     // Association SN
                    itemList.Add(GetParameter(ObjectList, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    // Association methods are added disabled with only No Access, so users cannot
                    // grant execute rights here.
                    itemList.Add(GetParameter(Method_Read_by_Logicalname,strNoAccess,false, NoAccess, Type.Method,index++));
                    itemList.Add(GetParameter(Method_Change_Secret,strNoAccess,false, NoAccess, Type.Method,index++));
                    itemList.Add(GetParameter(Method_Reply_To_HLS_Authentication, strNoAccess, false, NoAccess, Type.Method, index++));
                    break;
                case "15":      // Association LN
                    itemList.Add(GetParameter(ObjectList, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(AssociatedPartnersID, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(ApplicationContextName, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(xDLMSContectInfo, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(AuthenticationMechanismName, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(LLSSecret, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(AssociationStatus, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_Reply_To_HLS_Authentication, strNoAccess, false,NoAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_Change_HLS_Secret, strNoAccess,false, NoAccess, Type.Method,index++));
                    itemList.Add(GetParameter(Method_Add_Object, strNoAccess, false, NoAccess, Type.Method, index++));
                    itemList.Add(GetParameter(Method_Remove_Object, strNoAccess,false, NoAccess, Type.Method,index++));
                    break;
                case "17":     // SAP assignment
                    itemList.Add(GetParameter(SAPAssignmentList, strReadOnly, true, rightListReadOnly, Type.Attribute, index++));
                    itemList.Add(GetParameter(Method_ConnectLogicalDevice,strNoAccess,false, NoAccess, Type.Method,index++));
                    break;
            }
            return itemList;
        }

        /// <summary>
        /// Creates one combo-box row. value becomes the header, defValue the initial cell text, and
        /// index the row position used for packing. The type sets Format, which decides the code
        /// width.
        /// </summary>
        internal static Parameter GetParameter(string value, string defValue, bool isEnable, List<ComboBoxRange> items, Type type, int index)
        {
            Parameter param = new Parameter();
            param.HeaderText = value;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The cell holds display text such as "Read Only", not the code. The code is looked up
            // through GetXmlValue or GetDisplayValue.
            param.CellValue = defValue;
            param.RowColIndex = index;
            param.IsCellEnabled = isEnable;

            // Copies the entries one by one into the row's DisplayList. The caller's list itself
            // is never stored, so several rows can share one list.
            foreach (ComboBoxRange range in items)
            {
                param.DisplayList.Add(range);
            }

            // Format stays at whatever Parameter starts with if type matches neither value.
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
        /// Returns the packed default rights for a class. Example: for "3" (Register), the rows are
        /// Logical Name, Value and Scaler Unit at Read Only and Reset at Execute. If GetXmlValue
        /// returns the paired codes, the result is "1" + "01" + "01" + "01" = "1010101".
        /// </summary>
        internal static string GetAccessRightValue(string IC)
        {
           List<Parameter> itemList = new List<Parameter>();

            // The same aliasing as in GetParameterList and GetTagValue, so all three resolve a
            // code to the same row list.
            if (IC == "LN")
            {
                itemList = GetAccessWriteList("15");
            }
            else if (IC == "SN")
            {
                itemList = GetAccessWriteList("12");
            }
            else
            {
                itemList = GetAccessWriteList(IC);
            }

            return GetAccessRightTagValue(itemList);
        }

        /// <summary>
        /// Concatenates each row's code, inserting it at the front, so that the last row ends up
        /// left-most and the first row right-most. This is the order GetChangedParameterList reads
        /// back from the right end.
        /// </summary>
        internal static string GetAccessRightTagValue(List<Parameter> itemList)
        {
            string item = string.Empty;
            string rightsValue = string.Empty;

            // index counts list positions. It advances for every row, whether or not that row's
            // RowColIndex matches.
            int index = 0;
            foreach (Parameter param in itemList)
            {
                // When a row's RowColIndex differs from its position, item still holds the
                // previous row's code, and that code is inserted again.
                if (param.RowColIndex == index)
                {
                    item = param.GetXmlValue(param.CellValue);
                }
                index++;
                // Insert(0, …) prepends. Rows [A, B, C] with codes "01", "11", "1" give "1" + "11"
                // + "01" = "11101".
                rightsValue = rightsValue.Insert(0, item);
            }

            return rightsValue;
        }

        /// <summary>
        /// Splits a packed string back onto the default rows of a class. The result maps each
        /// header text to its row.
        /// </summary>
        internal static Hashtable GetParameterList(string IC, string value)
        {
            Hashtable finalList = new Hashtable();
            List<Parameter> itemList = new List<Parameter>();

            if (IC == "LN")
            {
                itemList = GetAccessWriteList("15");
            }
            else if (IC == "SN")
            {
                itemList = GetAccessWriteList("12");
            }
            else
            {
                itemList = GetAccessWriteList(IC);
            }

            finalList = GetChangedParameterList(itemList, value);

            return finalList;
        }

        /// <summary>
        /// Assigns each row the display value decoded from its slice of the string. A null or empty
        /// string leaves every row at the "00" or "0" fallback.
        /// </summary>
        internal static Hashtable GetChangedParameterList(List<Parameter> itemList, string value)
        {
            // item and originalItem carry over between rows. A row whose RowColIndex differs from
            // its position keeps its default CellValue.
            string item = string.Empty;
            string originalItem = string.Empty;
                    Hashtable accessRightList = new Hashtable();
                    int index = 0;
                    int rigthCount = 0;
                    // Rows are taken in list order, and each one removes its code from the end of
                    // value. Example for Register with "1010101": Logical Name takes "01", leaving
                    // "10101". Value takes "01", leaving "101". Scaler Unit takes "01", leaving
                    // "1". Reset takes "1".
                    foreach (Parameter param in itemList)
                    {
                        if (param.RowColIndex == index)
                        {
                            // Recomputed for every row, because value shrinks as codes are
                            // removed.
                            rigthCount = value == null ? 0 : value.Length;
                            if (param.Format == DLMSSlaveAccessRights.Attribute)
                            {
                                if (string.IsNullOrEmpty(value))
                                {
                                    // Once the string is used up, every remaining attribute row
                                    // falls back to "00", and every method row, whose codes are
                                    // one character long, to "0".
                                    originalItem = "00";
                                }
                                else
                                {
                                    // Needs at least two characters. A single leftover character
                                    // gives a start of -1, and Substring throws
                                    // ArgumentOutOfRangeException.
                                    originalItem = value.Substring(rigthCount - 2);
                                    // Removes the two characters just read, so the next row reads
                                    // the following pair. Characters left over after the last row
                                    // are ignored.
                                    value = value.Remove(rigthCount - 2, 2);
                                }
                                item = param.GetDisplayValue(originalItem);
                            }
                            else if (param.Format == DLMSSlaveAccessRights.Method)
                            {
                                if (string.IsNullOrEmpty(value))
                                {
                                    originalItem = "0";
                                }
                                else
                                {
                                    // A method row consumes only the last single character,
                                    // matching the one-character method codes.
                                    originalItem = value.Substring(rigthCount - 1);
                                    value = value.Remove(rigthCount - 1, 1);
                                }
                                item = param.GetDisplayValue(originalItem);
                            }
                            param.CellValue = item;
                        }
                        index++;
                        // Hashtable.Add throws ArgumentException on a repeated key, so headers
                        // within a class must be unique. Rows that are not decoded are still added
                        // with their defaults.
                        accessRightList.Add(param.HeaderText, param);
                    }

                    return accessRightList;
        }

        /// <summary>
        /// Returns the number of rows GetAccessWriteList builds for the class, which is not the
        /// packed string length. Example: "3" has four rows and a seven-character string.
        /// </summary>
        internal static int GetAccessRightsCount(string IC)
        {
            int index = 0;
            // Each count includes the Logical Name row. Any code not listed returns 0, although
            // GetAccessWriteList still builds one row for it.
            switch (IC)
            {
                case "LN":
                case "15":
                    index = 12;
                    break;
                case "SN":
                case "12":
                    index = 5;
                    break;
                case "1":
                    index = 2;
                    break;
                case "3":
                    index = 4;
                    break;
                case "4":
                    index = 6;
                    break;
                case "5":
                    index = 11;
                    break;
                case "7":
                    index = 11;
                    break;
                case "8":
                    index = 15;
                    break;
                case "17":
                    index = 3;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Packs caller-supplied cell texts instead of the defaults. list[i] goes to row i, so list
        /// must hold at least as many entries as the class has rows.
        /// </summary>
        internal static string GetTagValue(string IC, List<string> list)
        {
            List<Parameter> itemList = new List<Parameter>();
            if (IC == "LN")
            {
                itemList = GetAccessWriteList("15");
            }
            else if (IC == "SN")
            {
                itemList = GetAccessWriteList("12");
            }
            else
            {
                itemList = GetAccessWriteList(IC);
            }
            // Entries beyond the row count are ignored. A shorter list throws
            // ArgumentOutOfRangeException when indexed.
            for (int index = 0; index < itemList.Count; index++)
            {
                Parameter param = itemList[index];
                // These are stored as cell text, so they must be display strings such as "Read
                // Write" that GetXmlValue can turn into codes.
                param.CellValue = list[index];
            }
            // Packs the rows exactly as GetAccessRightValue does, first row at the right.
            return GetAccessRightTagValue(itemList); 
        }
    }
}
