/*
 * Represents one IEC 61850 client publisher row that is mapped onto a source row, and keeps its
 * tag columns consistent as cells are edited. The constructor sets the basic type, builds the
 * column index table and then creates the parameters; an OFFSET column exists only when the basic
 * type is not NULL. On creation, Save attaches the row to its parent and records its offset in the
 * source row's per-station offset table. It rejects offsets beyond the source point count or
 * already taken for that station, and in modify mode it only moves the recorded offset.
 * ModifyParameter derives TAG1, TAG2 and TAG3 from DATATYPE, TAGNUM, QUALITY and TIME, and parses
 * them back when the tags themselves are edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// Published IEC61850 client (Loader) row object
    /// </summary>
    public class IEC61850ClientPublisherRow : Row
    {
        // Row column index table
        private Dictionary<string, int> rowColIndexTable;
        // Maps the points from the below row
        private Row mapFromRow;
        // rows tolerance
        private int maxOffsetValue;
        // station no
        private int stationNo;
        // parent station
        private Station parentStation;

        /// <summary>
        /// Explicit row number passed in by the caller; 0 means none was given, so
        /// InitializeParameters asks getNextOffsetValue for the offset instead of deriving it from
        /// this number.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offset this row holds in the source row's offset table; stays -1 until a creation-mode
        /// Save records it, and modify-mode Save moves the offset only once it is 0 or more.
        /// </summary>
        private int registeredOffset = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="basicType"></param>
        /// <param name="mapFrom"></param>
        public IEC61850ClientPublisherRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {

            // set attributes
            ProtocolType = ProtocolList.getProtocol(ProtocolList.IEC61850_CLIENT);
            ProtocolName = ProtocolList.getProtocolName(ProtocolList.IEC61850_CLIENT);
            IsProfileRow = false;
            IsDiagPoint = false;
            // BasicType must be set before InitRowColIndexTable and InitializeParameters run,
            // because both branch on it to decide whether an OFFSET column exists.
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            // Initialize the rowcol index table
            InitRowColIndexTable();

            // initialize parameters
            InitializeParameters();
        }
         /// <summary>
         /// Assigns grid column positions in insertion order. With a non-NULL basic type this gives
         /// DATATYPE 0, TAGNUM 1, QUALITY 2, TIME 3, TAG1 4, OFFSET 5 and DESC 6; with NULL there
         /// is no OFFSET and DESC moves to 5.
         /// </summary>
         private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("DATATYPE", index++);
            rowColIndexTable.Add("TAGNUM", index++);
            rowColIndexTable.Add("QUALITY", index++);
            rowColIndexTable.Add("TIME", index++);
            rowColIndexTable.Add("TAG1", index++);
          
          
            // Must match the OFFSET check in InitializeParameters, which looks up this key only
            // under the same condition; a mismatch would make that lookup throw.
            if (BasicType != BasicTypes.NULL)
                rowColIndexTable.Add("OFFSET", index++);

            rowColIndexTable.Add("DESC", index++);
            // TAG2, TAG3 and TAG4 get -1 instead of a column position, yet they still need entries
            // because InitializeParameters reads rowColIndexTable for every key it adds.
            rowColIndexTable.Add("TAG2", -1);
            rowColIndexTable.Add("TAG3", -1);
            rowColIndexTable.Add("TAG4", -1);
        }

        /// <summary>
        /// Depends on rowColIndexTable already being built, because each parameter looks up its
        /// RowColIndex there. The tag parameters carry XmlIndex 0 to 3 and DESC carries 4, while
        /// DATATYPE, TAGNUM, QUALITY and TIME get -1.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "TAG1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag";
            
            //based on datatype and tag number
            param.XmlInnerText = param.CellValue;
            // TAG1 starts empty and read-only; ModifyParameter fills it from DATATYPE and TAGNUM.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key1");
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            // The offset into the source row's points is only offered for typed rows.
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;

                // get profile type number of points
                long num = 1;
                // The source row's NPOINTS sets how many offsets exist; without it the count
                // defaults to 1, so the only valid offset is 0.
                if(mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter p = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    num = Convert.ToInt32(p.XmlInnerText);
                }

                // set tolerance
                stationNo = Convert.ToInt32(parentStation.StationNo);
                param.IsHeading = false;
                // Valid offsets are zero-based, so the top value is the point count minus one. For
                // example, NPOINTS 8 gives the range 0 to 7 and maxOffsetValue 7, which Save later
                // checks against.
                num = num - 1;
                maxOffsetValue = (int)num;
                param.DisplayList.Add(new TextBoxRange(0, num));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a known row number, the offset is its distance from the source row. For
                // example, mRowNum 15 and a source RowNumber of 12 give offset 3.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                    
                }
                else
                {
                    // Without a row number, the starting offset comes from getNextOffsetValue for
                    // this source row and station.
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                    
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);

            }

            param = new Parameter();
            param.Key = "TAG2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "QUALITY";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key2");
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAG3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TIME";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key3");
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAG4";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "TAG4 is not using";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key4");
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description"; 
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "DATATYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The data type choices depend on the basic type: digital inputs offer Binary and
            // Double Binary, analog inputs offer Integer and Float, and any other type gets an
            // empty list.
            param.DisplayList = IEC61850ClientPublisherRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAGNUM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Tag numbers are limited to 1 to 65535; ModifyParameter appends the number to the
            // data type prefix to form TAG1.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Tag Number";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "QUALITY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // QUALITY and TIME store "1" or "0"; ModifyParameter compares against "1" to decide
            // whether TAG2 and TAG3 carry the "$q" and "$t" suffixes.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Quality Tag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Tag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = -1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Saves a newly created row
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="rowNo"></param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // OFFSET exists only for rows whose basic type is not NULL, so the null check below
            // treats its absence as offset 0.
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            long numpars = 1;
            if (Parameters.Contains("NPOINTS"))
            {
                Parameter nparam = (Parameter)Parameters["NPOINTS"];
                numpars = Convert.ToInt32(nparam.CellValue);

            }
            // The offset is read from the displayed cell value, so it must convert to an integer
            // or Convert.ToInt32 throws.
            int offset = offsetParam != null ? Convert.ToInt32(offsetParam.CellValue) : 0;
            // Rejects the save when the last point covered would pass the source row's top offset.
            // For example, with maxOffsetValue 7 and one point, offset 7 passes (7 + 1 - 1 = 7)
            // but offset 8 throws the limit error.
            if (offset + numpars - 1 <= maxOffsetValue)
            {
                // save only if not in modify mode
                if (!isModify)
                {
                    // Attach and key assignment happen only on creation; modify mode only moves
                    // the registered offset.
                    RowNumber = rowNo;

                    // set basic core attributes
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    // The element key is built from the parent's device id, so rows under the same
                    // device share that part of the key.
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    Parent.ChildList.Add(this);
                    MapFrom = mapFromRow;

                    // flag records whether this row was newly added to the source row's
                    // MappedRows; both paths below then refuse an offset already registered for
                    // this station.
                    bool flag = true;
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                    }
                    else
                    {
                        flag = false;
                    }

                    List<int> offset_list;
                    if (flag)
                    {
                        // The first row mapped for a station creates that station's offset list
                        // with this offset as its only entry.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offset_list = new List<int>();
                            offset_list.Add(offset);
                            mapFromRow.offsetValTable.Add(stationNo, offset_list);
                        }
                        else
                        {
                            // For a station that already has a list, a duplicate offset is
                            // refused; the row is first removed from the parent's ChildList so the
                            // failed save does not leave it attached there.
                            offset_list = new List<int>();
                            if (mapFromRow.offsetValTable[stationNo].Contains(offset))
                            {
                                parent.ChildList.Remove(this);

                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offset_list.Add(offset);
                            mapFromRow.offsetValTable[stationNo].AddRange(offset_list);
                        }
                    }
                    else
                    {
                        // This branch indexes offsetValTable[stationNo] directly, so it relies on
                        // the station already having an entry.
                        offset_list = new List<int>();
                        if (mapFromRow.offsetValTable[stationNo].Contains(offset))
                        {
                            parent.ChildList.Remove(this);

                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        offset_list.Add(offset);
                        mapFromRow.offsetValTable[stationNo].AddRange(offset_list);
                    }
                    // Remembering the offset lets a later modify-mode save tell whether the offset
                    // has changed.
                    registeredOffset = offset;
                }
                else if (registeredOffset >= 0 && offset != registeredOffset && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // Acts only when a creation save has registered an offset, the offset has
                    // changed and the station has an entry. The old offset is handed to the source
                    // row's MoveMappedOffsets with the new one, and registeredOffset is then
                    // updated so that a repeat save with the same value does nothing.
                    mapFromRow.MoveMappedOffsets(stationNo, new List<int> { registeredOffset }, offset, offset + 1);
                    registeredOffset = offset;
                }
            }

            else
            {
                // Raised when the offset check above fails, whether the save is a creation or a
                // modification.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Stores the new value and then updates the dependent parameters, returning those it
        /// touched in changedParamList so the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The display text is taken from the XML value, so combo box cells show their label
            // (for example "Enable") while the XML keeps "1".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "DATATYPE")
            {
                Parameter tagNum = (Parameter)Parameters["TAGNUM"];
                Parameter tag1 = (Parameter)Parameters["TAG1"];
                Parameter tag2 = (Parameter)Parameters["TAG2"];
                Parameter tag3 = (Parameter)Parameters["TAG3"];
                Parameter quality = (Parameter)Parameters["QUALITY"];
                Parameter time = (Parameter)Parameters["TIME"];

                // TAG1 is the data type prefix followed by the tag number. For example, "int" and
                // "12" give "int12", which makes TAG2 "int12$q" and TAG3 "int12$t" when quality
                // and time are enabled.
                tag1.XmlInnerText = tag1.CellValue = param.XmlInnerText + tagNum.XmlInnerText;
                changedParamList.Add(tag1);
                // When quality or time is disabled, TAG2 or TAG3 is left as it is and not added to
                // the changed list.
                if (quality.XmlInnerText == "1")
                {
                    tag2.XmlInnerText = tag2.CellValue = tag1.XmlInnerText + "$q";
                    changedParamList.Add(tag2);
                }
                if (time.XmlInnerText == "1")
                {
                    tag3.XmlInnerText = tag3.CellValue = tag1.XmlInnerText + "$t";
                    changedParamList.Add(tag3);
                }
                
            }

            if (param.Key == "TAGNUM")
            {
                Parameter datatyp = (Parameter)Parameters["DATATYPE"];
                Parameter tag1 = (Parameter)Parameters["TAG1"];
                Parameter tag2 = (Parameter)Parameters["TAG2"];
                Parameter tag3 = (Parameter)Parameters["TAG3"];
                Parameter quality = (Parameter)Parameters["QUALITY"];
                Parameter time = (Parameter)Parameters["TIME"];

                tag1.XmlInnerText = tag1.CellValue = datatyp.XmlInnerText + param.XmlInnerText;
                changedParamList.Add(tag1);
                if (quality.XmlInnerText == "1")
                {
                    tag2.XmlInnerText = tag2.CellValue = tag1.XmlInnerText + "$q";
                    changedParamList.Add(tag2);
                }
                if (time.XmlInnerText == "1")
                {
                    tag3.XmlInnerText = tag3.CellValue = tag1.XmlInnerText + "$t";
                    changedParamList.Add(tag3);
                }

            }
            // Turning quality on rebuilds TAG2 from the current TAG1; turning it off clears TAG2.
            // TIME below does the same for TAG3 with "$t".
            if (param.Key == "QUALITY")
            {
                Parameter tag1 = (Parameter)Parameters["TAG1"];
                Parameter qualType = (Parameter)Parameters["TAG2"];
                qualType.XmlInnerText = qualType.CellValue = param.XmlInnerText == "1" ? tag1.XmlInnerText + "$q" : string.Empty;
                changedParamList.Add(qualType);
            }
            if (param.Key == "TIME")
            {
                Parameter tag1 = (Parameter)Parameters["TAG1"];
                Parameter timeType = (Parameter)Parameters["TAG3"];
                timeType.XmlInnerText = timeType.CellValue = param.XmlInnerText == "1" ? tag1.XmlInnerText + "$t" : string.Empty;
                changedParamList.Add(timeType);
            }


            // For example, "dbi5" sets DATATYPE to "dbi" shown as "Double Binary" and TAGNUM to
            // "5". The four prefixes start with different letters, so at most one branch matches.
            if (param.Key == "TAG1")
            {
                Parameter datat = (Parameter)Parameters["DATATYPE"];
                Parameter tagnum = (Parameter)Parameters["TAGNUM"];

                // This is the reverse of the TAG1 build. A tag that matches no prefix still adds
                // DATATYPE and TAGNUM to the changed list unchanged.
                if (param.XmlInnerText.StartsWith("bin"))
                {
                    datat.CellValue = "Binary";
                    datat.XmlInnerText = "bin";
                    tagnum.XmlInnerText = tagnum.CellValue = param.XmlInnerText.Replace("bin", string.Empty);
                }
                if (param.XmlInnerText.StartsWith("dbi"))
                {
                    datat.CellValue = "Double Binary";
                    datat.XmlInnerText = "dbi";
                    tagnum.XmlInnerText = tagnum.CellValue = param.XmlInnerText.Replace("dbi", string.Empty);
                }
                if (param.XmlInnerText.StartsWith("int"))
                {
                    datat.CellValue = "Integer";
                    datat.XmlInnerText = "int";
                    tagnum.XmlInnerText = tagnum.CellValue = param.XmlInnerText.Replace("int", string.Empty);
                }
                if (param.XmlInnerText.StartsWith("float"))
                {
                    datat.CellValue = "Float";
                    datat.XmlInnerText = "float";
                    tagnum.XmlInnerText = tagnum.CellValue = param.XmlInnerText.Replace("float", string.Empty);
                }
                changedParamList.Add(datat);
                changedParamList.Add(tagnum);
            }

            if (param.Key == "TAG2")
            {
                Parameter quality = (Parameter)Parameters["QUALITY"];
                // The reverse of the QUALITY rule: any non-empty TAG2 means quality is enabled,
                // and an empty one disables it. TAG3 below drives TIME the same way.
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    quality.CellValue = "Disable";
                    quality.XmlInnerText = "0";
                }
                else
                {
                    quality.CellValue = "Enable";
                    quality.XmlInnerText = "1";
                }
                changedParamList.Add(quality);
            }

            if (param.Key == "TAG3")
            {
                Parameter time = (Parameter)Parameters["TIME"];
                if (string.IsNullOrEmpty(param.XmlInnerText))
                {
                    time.CellValue = "Disable";
                    time.XmlInnerText = "0";
                }
                else
                {
                    time.CellValue = "Enable";
                    time.XmlInnerText = "1";
                }
                changedParamList.Add(time);
            }
            // Always returns true; no edit is rejected here.
            return true;
        }

        //@ingroup PubRow
        public override long GetNumberOfPoints()
        {
            // Each publisher row counts as a single point, which matches the one-point default
            // Save uses in its offset limit check.
            return 1;
        }
    }
}
