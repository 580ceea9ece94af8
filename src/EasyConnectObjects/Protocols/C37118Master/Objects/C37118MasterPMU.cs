/*
 * Models one PMU under a C37.118 Master PDC as a configuration object. It registers itself in the
 * parent's child list, holds lists of phasor, analog and digital channel objects, and keeps its
 * settings as keyed Parameter entries that carry both a display value (CellValue) and an XML value
 * (XmlInnerText). InitializeParameters builds those entries and looks up each RowColIndex in a
 * table that the constructors fill first, so construction must come before it. Values move both
 * ways: ModifyParameter, setParamValue and the set* methods write into parameters, and
 * setDataValues copies XML values back into the properties. A small class of XML tag names
 * follows.
 */
using System;
using System.Collections.Generic;


namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    /// <summary>
    /// PMU object for C37.118 Master protocol.
    /// </summary>
    public class C37118MasterPMU : PMUClass
    {
        /// <summary>
        /// Maps each parameter key to the RowColIndex given to it in InitializeParameters. It is
        /// read through the Dictionary indexer, so a key missing here makes InitializeParameters
        /// throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Initialize PMU object of type C37.118 Master protocol.
        /// </summary>
        /// <param name="parent">PDC object under which the PMU has to be initialized.</param>
        public C37118MasterPMU(GenericObject parent) : base()
        {
            // The protocol is looked up by its string key in the global protocol list, not created
            // here.
            ProtocolType = GlobalData.ProtocolList.getProtocol("C_37118_Master");
            ElementType = GlobalData.ElementType.PMU;
            this.Parent = parent;
            // Constructing a PMU is enough to register it under its parent; callers do not add it
            // to ChildList again.
            Parent.ChildList.Add(this);
            this.c37AnalogObjList = new List<C37118MasterAnalog>();
            this.c37DigObjList = new List<C37118MasterDigital>();
            this.c37PhasorObjList = new List<C37118MasterPhasor>();
            // Must run before InitializeParameters, which reads a RowColIndex from this table for
            // every parameter it creates.
            initRowColIndexTable();
        }

        /// <summary>
        /// Initialize PMU object of type C37.118 Master protocol with the specified name.
        /// </summary>
        /// <param name="parent">PDC object under which the PMU has to be initialized.</param>
        /// <param name="name">Name of the PMU.</param>
        public C37118MasterPMU(GenericObject parent, string name) : base()
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("C_37118_Master");
            this.Parent = parent;
            Parent.ChildList.Add(this);
            // Trim('\0') strips only leading and trailing NUL characters, so "PMU1\0\0" becomes
            // "PMU1". StnName keeps the untrimmed text; setXMLvalue trims it later when writing
            // ALIAS.
            this.pmuName = name.Trim('\0');
            StnName = name;
            this.c37AnalogObjList = new List<C37118MasterAnalog>();
            this.c37DigObjList = new List<C37118MasterDigital>();
            this.c37PhasorObjList = new List<C37118MasterPhasor>();
            initRowColIndexTable();
        }

        /// <summary>
        /// List of C37.118 Master digital objects for this PMU.
        /// </summary>
        public List<C37118MasterDigital> c37DigObjList;

        /// <summary>
        /// Get the digital objects matching specified index.
        /// </summary>
        /// <param name="index">string representing index.</param>
        /// <returns>List of digital objects matching input index.</returns>
        public List<C37118MasterDigital> getDigialListFromIndex(string index)
        {
            // A list is returned, but the break after the first match means it holds at most one
            // digital. It is empty when no Index matches, never null.
            List<C37118MasterDigital> tlist = new List<C37118MasterDigital>();
            foreach (C37118MasterDigital mAnalog in c37DigObjList)
            {
                // Plain string equality on Index: "1" and "01" do not match.
                if (mAnalog.Index == index)
                {
                    tlist.Add(mAnalog);
                    break;
                }
            }

            return tlist;
        }

        /// <summary>
        /// List of C37.118 Master analog objects for this PMU.
        /// </summary>
        public List<C37118MasterAnalog> c37AnalogObjList;

        /// <summary>
        /// Get the analog object matching specified index.
        /// </summary>
        /// <param name="index">string representing index.</param>
        /// <returns>Analog object with specified index.</returns>
        public C37118MasterAnalog getAnalogObjFromIndex(string index)
        {
            // Stays null when no analog matches, so callers must check the result. With duplicate
            // indices the first one in list order wins.
            C37118MasterAnalog anObject = null;
            foreach (C37118MasterAnalog mAnalog in c37AnalogObjList)
            {
                if (mAnalog.Index == index)
                {
                    anObject = mAnalog;
                    break;
                }
            }

            return anObject;
        }

        /// <summary>
        /// List of C37.118 Master phasor objects for this PMU.
        /// </summary>
        public List<C37118MasterPhasor> c37PhasorObjList;

        /// <summary>
        /// Get the phasor object matching specified index.
        /// </summary>
        /// <param name="index">string representing index.</param>
        /// <returns>Phasor object with specified index.</returns>
        public C37118MasterPhasor getPhasorObjFromIndex(string index)
        {
            // Same search as the analog lookup: null when nothing matches, first match wins on
            // duplicates.
            C37118MasterPhasor pObject = null;
            foreach (C37118MasterPhasor mPhasor in c37PhasorObjList)
            {
                if (mPhasor.Index == index)
                {
                    pObject = mPhasor;
                    break;
                }
            }

            return pObject;
        }

        /// <summary>
        /// Modify data format parameter value of this PMU.
        /// </summary>
        /// <param name="modifiedDF">Modified value of data format.</param>
        public void modifyDataFormat(int modifiedDF)
        {
            // Only the XML value changes here. CellValue and the DataFormat property keep their
            // old values, unlike setDataFormat. For example, 3 is stored as "3".
            Parameter tParam = (Parameter)(Parameters["DF"]);
            tParam.XmlInnerText = modifiedDF.ToString();
        }

        /// <summary>
        /// Modify data format parameter value of all the phasors in this PMU.
        /// </summary>
        /// <param name="modifiedDF">Modified value of data format.</param>
        public void modifyPhasorDataFormat(int modifiedDF)
        {
            foreach (C37118MasterPhasor mPhasor in c37PhasorObjList)
            {
                // Each phasor gets the same value, passed as its decimal string. An empty phasor
                // list leaves everything unchanged.
                mPhasor.ModifyDataFormat(modifiedDF.ToString());
            }
        }

        /// <summary>
        /// Modify data type parameter value of all the phasors in this PMU.
        /// </summary>
        /// <param name="modifieDT">Modified value of data type.</param>
        public void modifyPhasorDataType(int modifieDT)
        {
            foreach (C37118MasterPhasor mPhasor in c37PhasorObjList)
            {
                // Same pattern as the data-format loop: every phasor receives the data type as a
                // string.
                mPhasor.ModifyDataType(modifieDT.ToString());
            }
        }

        /// <summary>
        /// Modify data type parameter value of all the analogs in this PMU.
        /// </summary>
        /// <param name="modifiedDF">Modified value of data type.</param>
        public void modifyAnalogDataType(int modifiedDF)
        {
            foreach (C37118MasterAnalog aAnalog in c37AnalogObjList)
            {
                // Applies the value to every analog as its data type, although the parameter is
                // named modifiedDF.
                aAnalog.ModifyDataType(modifiedDF.ToString());
            }
        }

        /// <summary>
        /// Set the data format of this PMU using DataFormat property values.
        /// </summary>
        public void setDataFormat()
        {
            // An empty DataFormat leaves the DF parameter as it was instead of blanking it.
            if (DataFormat != string.Empty)
            {
                Parameter tParam = (Parameter)(Parameters["DF"]);
                tParam.XmlInnerText = DataFormat.ToString();
                // Both the XML value and the display value are written, so the grid and the saved
                // XML agree.
                tParam.CellValue = DataFormat.ToString();
            }
        }

        /// <summary>
        /// Set the ID Code parameter value of this PMU.
        /// </summary>
        public void setIdCode()
        {
            // As with DF, an empty IDCode leaves the IDCODE parameter untouched; otherwise both
            // its values are set.
            if (IDCode != string.Empty)
            {
                Parameter tParam = (Parameter)(Parameters["IDCODE"]);
                tParam.XmlInnerText = IDCode.ToString();
                tParam.CellValue = IDCode.ToString();
            }
        }

        /// <summary>
        /// Set the XML inner text of each parameter of this PMU using their display values.
        /// </summary>
        public void setXMLvalue()
        {
            // These lookups assume InitializeParameters has already created all seven entries.
            Parameter aliasParam = (Parameter)(Parameters["ALIAS"]);
            Parameter latitudeParam = (Parameter)(Parameters["PMULAT"]);
            Parameter longitudeParam = (Parameter)(Parameters["PMULON"]);
            Parameter elevationParam = (Parameter)(Parameters["PMUELEV"]);
            Parameter serviceClassParam = (Parameter)(Parameters["SVCCLS"]);
            Parameter winLengthParam = (Parameter)(Parameters["WINLEN"]);
            Parameter groupDelayParam = (Parameter)(Parameters["GRPDLY"]);

            // Only XmlInnerText is written, so the display values stay as they were. IDCODE, DF,
            // GPMUID and STATUS are not written here. NUL characters at the ends of the station
            // name are stripped first.
            aliasParam.XmlInnerText = StnName.Trim('\0');
            latitudeParam.XmlInnerText = Latitude;
            longitudeParam.XmlInnerText = Longitude;
            elevationParam.XmlInnerText = Elevation;
            serviceClassParam.XmlInnerText = ServiceClass;
            winLengthParam.XmlInnerText = WinLength;
            groupDelayParam.XmlInnerText = GroupDelay;
        }

        /// <summary>
        /// Set both the XML inner text and the display value of the specified parameter.
        /// </summary>
        /// <param name="tagVal">Key of the parameter.</param>
        /// <param name="xmlValue">New value for the parameter.</param>
        public void setParamValue(string tagVal, string xmlValue)
        {
            // Writes both values of any keyed parameter but does not touch the matching property,
            // so Latitude, StnName and the rest stay stale until setDataValues runs.
            Parameter tParam = (Parameter)(Parameters[tagVal]);
            tParam.XmlInnerText = xmlValue;
            tParam.CellValue = xmlValue;
        }

        /// <summary>
        /// Initialize the class according to the XML element it represents in configuration file.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter objTempParam;
            // Counter that gives each XML-bound parameter its position in the saved output. It is
            // incremented once per parameter that has an XmlIndex.
            int xmlIndex = 0;

            objTempParam = new Parameter();
            objTempParam.Key = "IDCODE";
            objTempParam.CellValue = String.Empty;
            // The XML value comes from the IDCode property while the display value starts empty.
            objTempParam.XmlInnerText = IDCode;
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "DF";
            objTempParam.CellValue = String.Empty;
            objTempParam.XmlInnerText = DataFormat;
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            // STATUS gets no XmlIndex and no XmlInnerText, so the numbering skips it: IDCODE 0, DF
            // 1, ALIAS 2, GPMUID 3, PMULAT 4, PMULON 5, PMUELEV 6, SVCCLS 7, WINLEN 8, GRPDLY 9.
            objTempParam = new Parameter();
            objTempParam.Key = "STATUS";
            objTempParam.CellValue = Status;
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "ALIAS";
            objTempParam.CellValue = StnName;
            objTempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objTempParam.HeaderText = "Station Name";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            // The XML value is copied from the display value, so ALIAS starts out as StnName,
            // including any NUL characters.
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "GPMUID";
            objTempParam.CellValue = String.Empty;
            objTempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objTempParam.HeaderText = "Global PMU ID";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "PMULAT";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.FLOATTEXTBOX;
            // Float textbox limited to the range -90 to 90. The default below is a fixed literal,
            // not the Latitude property.
            objTempParam.DisplayList.Add(new GlobalData.TextBoxRange(-90, 90));
            objTempParam.CellValue = "21.76";
            objTempParam.HeaderText = "Latitude";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "PMULON";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.FLOATTEXTBOX;
            // Longitude range is -179.99 to 180. As with latitude, the starting value is a
            // literal.
            objTempParam.DisplayList.Add(new GlobalData.TextBoxRange(-179.99, 180));
            objTempParam.CellValue = "78.87";
            objTempParam.HeaderText = "Longitude";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "PMUELEV";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Elevation is entered in a plain textbox with the range 0 to UInt32.MaxValue. It
            // starts at "0".
            objTempParam.DisplayList.Add(new GlobalData.TextBoxRange(0, UInt32.MaxValue));
            objTempParam.CellValue = "0";
            objTempParam.HeaderText = "Elevation";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "SVCCLS";
            objTempParam.CellValue = "M";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The combobox offers exactly two choices, "M" and "P". The display text and the
            // stored value are the same, and the default is "M".
            objTempParam.DisplayList.Add(new GlobalData.ComboBoxRange("M", "M"));
            objTempParam.DisplayList.Add(new GlobalData.ComboBoxRange("P", "P"));
            objTempParam.HeaderText = "Service Class";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlIndex = xmlIndex++;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "WINLEN";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Range is symmetric at plus or minus Int32.MaxValue. Property assignments here come
            // in a different order, but XmlIndex still comes out as 8 because only the increment
            // counts.
            objTempParam.DisplayList.Add(new GlobalData.TextBoxRange(-Int32.MaxValue, Int32.MaxValue));
            objTempParam.HeaderText = "Window Length";
            objTempParam.CellValue = "80000";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlNodeName = objTempParam.Key;
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlIndex = xmlIndex++;
            Parameters.Add(objTempParam.Key, objTempParam);

            objTempParam = new Parameter();
            objTempParam.Key = "GRPDLY";
            objTempParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            objTempParam.DisplayList.Add(new GlobalData.TextBoxRange(-Int32.MaxValue, Int32.MaxValue));
            objTempParam.HeaderText = "Group Delay";
            // Group delay follows the same range and pattern, ending the sequence with XmlIndex 9.
            objTempParam.CellValue = "40000";
            objTempParam.RowColIndex = rowColIndexTable[objTempParam.Key];
            objTempParam.XmlInnerText = objTempParam.CellValue;
            objTempParam.XmlNodeName = objTempParam.Key;
            objTempParam.XmlIndex = xmlIndex++;
            Parameters.Add(objTempParam.Key, objTempParam);
        }

        /// <summary>
        /// Set the parameter value of this PMU using their XML inner text.
        /// </summary>
        public void setDataValues()
        {
            // Reverse of setXMLvalue: copies XML values into the properties. GPMUID and STATUS are
            // not copied back, and every key read here must already exist in Parameters.
            this.StnName = ((Parameter)Parameters["ALIAS"]).XmlInnerText;
            this.Latitude = ((Parameter)Parameters["PMULAT"]).XmlInnerText;
            this.Longitude = ((Parameter)Parameters["PMULON"]).XmlInnerText;
            this.Elevation = ((Parameter)Parameters["PMUELEV"]).XmlInnerText;
            this.ServiceClass = ((Parameter)Parameters["SVCCLS"]).XmlInnerText;
            this.WinLength = ((Parameter)Parameters["WINLEN"]).XmlInnerText;
            this.GroupDelay = ((Parameter)Parameters["GRPDLY"]).XmlInnerText;
            this.IDCode = ((Parameter)Parameters["IDCODE"]).XmlInnerText;
            this.DataFormat = ((Parameter)Parameters["DF"]).XmlInnerText;
        }

        /// <summary>
        /// Modified a parameter of the class object and upadte the class properties.
        /// </summary>
        /// <param name="param">Parameter being modified.</param>
        /// <param name="newXmlValue">New value for the specified parameter.</param>
        /// <param name="changedParamList">List of changes made to parameters of this object as a result of this modification.</param>
        /// <param name="mode">Update mode for the configuration change.</param>
        /// <returns>True, if modification successfull.</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Always returned empty. No other parameter is changed as a side effect of this
            // modification.
            changedParamList = new List<Parameter>();

            // The display value is worked out from the new XML value through the parameter's own
            // conversion, while the XML value is stored as given.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Keys not listed, such as STATUS, update only the parameter and no property. The
            // method returns true in every case.
            switch (param.Key)
            {
                case "DF":
                    DataFormat = newXmlValue;
                    break;

                case "IDCODE":
                    IDCode = newXmlValue;
                    break;

                case "GPMUID":
                    GlobalPmuID = newXmlValue;
                    break;

                case "PMULAT":
                    Latitude = newXmlValue;
                    break;

                case "PMULON":
                    Longitude = newXmlValue;
                    break;

                case "PMUELEV":
                    Elevation = newXmlValue;
                    break;

                case "SVCCLS":
                    ServiceClass = newXmlValue;
                    break;

                case "WINLEN":
                    WinLength = newXmlValue;
                    break;

                case "GRPDLY":
                    GroupDelay = newXmlValue;
                    break;

                case "ALIAS":                    
                    // An empty alias is still written into the parameter above, but StnName keeps
                    // its earlier value, so the two can differ afterwards.
                    if (newXmlValue != string.Empty)
                    {
                        StnName = newXmlValue;
                    }                    
                    break;
            }

            return true;
        }

        /// <summary>
        /// Modify parameter 'STATUS' to specified value.
        /// </summary>
        /// <param name="status">New status value.</param>
        public void modifyStatus(string status)
        {
            // Sets only the Status property; the STATUS parameter's CellValue is not changed.
            Status = status;
        }

        /// <summary>
        /// Used to set the status, copies PMU parameter values after cloning. Copies all the phasor, analog or digital parameter values. If no match is found, status is set to false and the parameters are left unchanged.
        /// </summary>
        /// <param name="clonedObject">Cloned Object.</param>
        public void modifyParamValues(GenericObject clonedObject)
        {
            Parameter cloneparam;
            Parameter cloneObjparam;

            // Only phasor, analog and digital clones are handled. Any other object is left
            // untouched, including its Status.
            if (clonedObject is C37118MasterPhasor)
            {
                C37118MasterPhasor cloneMPhasor = (C37118MasterPhasor)clonedObject;
                // Convert.ToString(false) gives "False". The clone is marked unmatched first and
                // is set to "True" only when a same-named channel is found.
                cloneMPhasor.Status = Convert.ToString(false);

                if (PhasorObjects.Count > 0)
                {
                    // The foreach cast means every entry in PhasorObjects must be a
                    // C37118MasterPhasor, or an InvalidCastException is thrown.
                    foreach (C37118MasterPhasor mPhasor in PhasorObjects)
                    {
                        // Channels are matched by Name using case-sensitive equality. If several
                        // share the clone's name, each one copies in turn and the last one's
                        // values remain.
                        if (cloneMPhasor.Name.Equals(mPhasor.Name))
                        {
                            cloneMPhasor.Status = Convert.ToString(true);
                            // For every source parameter the clone is searched for the same key,
                            // and both values are copied. Clone keys missing from the source keep
                            // their values, and source keys missing from the clone are ignored.
                            foreach (object param in mPhasor.Parameters.Values)
                            {
                                cloneparam = (Parameter)param;
                                foreach (object cloneObj in cloneMPhasor.Parameters.Values)
                                {
                                    cloneObjparam = (Parameter)cloneObj;
                                    if (cloneObjparam.Key == cloneparam.Key)
                                    {
                                        cloneObjparam.CellValue = cloneparam.CellValue;
                                        cloneObjparam.XmlInnerText = cloneparam.XmlInnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (clonedObject is C37118MasterAnalog)
            {
                C37118MasterAnalog cloneAnalog = (C37118MasterAnalog)clonedObject;
                // Same steps as the phasor branch, against AnalogObjects. The status starts as
                // "False" and becomes "True" on a name match.
                cloneAnalog.Status = Convert.ToString(false);

                if (AnalogObjects.Count > 0)
                {
                    foreach (C37118MasterAnalog aAnalog in AnalogObjects)
                    {
                        if (cloneAnalog.Name.Equals(aAnalog.Name))
                        {
                            cloneAnalog.Status = Convert.ToString(true);
                            foreach (object param in aAnalog.Parameters.Values)
                            {
                                cloneparam = (Parameter)param;
                                foreach (object cloneObj in cloneAnalog.Parameters.Values)
                                {
                                    cloneObjparam = (Parameter)cloneObj;
                                    if (cloneObjparam.Key == cloneparam.Key)
                                    {
                                        cloneObjparam.CellValue = cloneparam.CellValue;
                                        cloneObjparam.XmlInnerText = cloneparam.XmlInnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (clonedObject is C37118MasterDigital)
            {
                C37118MasterDigital cloneDigital = (C37118MasterDigital)clonedObject;
                // Same steps again for digitals, copying both values of every parameter whose key
                // appears in both objects.
                cloneDigital.Status = Convert.ToString(false);

                if (DigitalObjects.Count > 0)
                {
                    foreach (C37118MasterDigital aDigital in DigitalObjects)
                    {
                        if (cloneDigital.Name.Equals(aDigital.Name))
                        {
                            cloneDigital.Status = Convert.ToString(true);
                            foreach (object param in aDigital.Parameters.Values)
                            {
                                cloneparam = (Parameter)param;
                                foreach (object cloneObj in cloneDigital.Parameters.Values)
                                {
                                    cloneObjparam = (Parameter)cloneObj;
                                    if (cloneObjparam.Key == cloneparam.Key)
                                    {
                                        cloneObjparam.CellValue = cloneparam.CellValue;
                                        cloneObjparam.XmlInnerText = cloneparam.XmlInnerText;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the key-to-row/column table that InitializeParameters reads. It is called from
        /// both constructors before any parameter is built.
        /// </summary>
        private void initRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();


            // Every key is given -1. Any new parameter added in InitializeParameters needs an
            // entry here, or its lookup throws KeyNotFoundException.
            rowColIndexTable.Add("IDCODE", -1);
            rowColIndexTable.Add("DF", -1);
            rowColIndexTable.Add("STATUS", -1);
            rowColIndexTable.Add("ALIAS", -1);
            rowColIndexTable.Add("GPMUID", -1);
            rowColIndexTable.Add("PMULAT", -1);
            rowColIndexTable.Add("PMULON", -1);
            rowColIndexTable.Add("PMUELEV", -1);
            rowColIndexTable.Add("SVCCLS", -1);
            rowColIndexTable.Add("WINLEN", -1);
            rowColIndexTable.Add("GRPDLY", -1);
        }

        /// <summary>
        /// Name of the PMU.
        /// </summary>
        public string pmuName = string.Empty;
    }

    /// <summary>
    /// List of XML tags for different parameters of C37.118 Master protocol.
    /// </summary>
    internal class C37118MasterTags
    {
        /// <summary>
        /// These are public static fields, not constants, so they can be reassigned at run time;
        /// the class itself is internal to the assembly.
        /// </summary>
        public static string PDC_CONFIG_Tag = "PDC_CONFIGURATION";
        public static string PMU_Tag = "PMU";
        public static string Channel_Tag = "CHANNEL";
        public static string Phasor_Tag = "PHASORCHANNELS";
        public static string Analog_Tag = "ANALOGCHANNELS";
        public static string Digital_Tag = "DIGITALCHANNELS";
        public static string General_Tag = "GENERAL";
        public static string IDCode_Tag = "IDCODE";
        public static string Datarate_Tag = "DATARATE";
        public static string Param_tag = "PARAM";
        public static string Name_Attr = "NAME";
        public static string Index_Att = "INDEX";
        public static string Value_Attr = "VALUE";
        public static string Con_Factor = "CFACTOR";
        public static string Station_Attr = "STN";
        public static string IDCode_Attr = "IDCODE";
        public static string DataFormat_Attr = "DATAFORMAT";
    }
}
