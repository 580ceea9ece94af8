/*
 * Builds a meter object for an editable information table: a fixed set of Parameter entries plus
 * one permission entry per association, each with a grid row position and an XML order index. Each
 * of the three constructors first calls InitRowColIndexTable and then InitializeParameters. After
 * that it copies values into public fields and parameters, from a flat text map, from a Hashtable
 * of existing Parameters, or as a new child of a parent element. Each value goes through
 * ModifyParameter, so a data type change also resets its string-length companion. The interface
 * class text decides which DataType choices are offered and whether Scale and DScale are editable.
 * IsProfile and OBJDependency decide objType.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using EasyConnect.GlobalData.MeterAPI;
using EasyConnect.GlobalData;

#endregion

namespace EasyConnect.EasyConnectObjects.MeterAPIObjects
{
    /*! \class MeterObject MeterObject.cs MeterAPIObjects/MeterObject.cs
    *  \brief MeterObject Contains attributes of the object that is shown when the user selects object
    */
    public class MeterObject : GenericObject
    {
        /// <summary>
        /// Running counter that InitRowColIndexTable uses to hand out row positions. It starts at 0
        /// and each constructor runs that method once, so the positioned rows are numbered 0 to 14.
        /// </summary>
        private int index = 0;
        /*!
        * \brief HeadingEditableProp - Heading for editable properties in the information table.
        * \see InformationTable.cs
        */
        public const string HeadingEditableProp = "Editable Properties";
        /// <summary>
        /// Set by every constructor. The text-map constructor trims it; the Hashtable constructors
        /// copy the source XmlInnerText as it is, and they do so last.
        /// </summary>
        public string OBIS;
        public string ScalarOBIS;
        /// <summary>
        /// Maps each parameter key to its row position in the information table; keys mapped to -1
        /// have no position. InitializeParameters looks up every key it adds here, so this table
        /// must be filled first.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Interface class text. It stays null until a constructor assigns it, which always happens
        /// after InitializeParameters has run. A null value compares unequal to "4", "3" and "5".
        /// </summary>
        public string IC;
        public string Category;
        /*!
        * \brief parentText - parent object in text form.
        */
        public string parentText = String.Empty;
        public GenericObject dependentObject;
        /// <summary>
        /// Starts as mObject. IsProfile 1 switches it to mProfile, and OBJDependency 1 is tested
        /// afterwards and switches it to mDependent, so an object with both set to 1 ends as
        /// mDependent.
        /// </summary>
        public MC_objectType objType;
        public int Profile;
        public int scaleEnabled;
        public int ProfileDependent;
        public string profType;
        public string eventBitMap;
        public int PushEnable;
        public int Dependency;
        public int catType;
        public string codeName;
        /// <summary>
        /// Shared handler from MC_dtHandler.Instance(), queried for the DataType and DLMSDataType
        /// choice lists.
        /// </summary>
        MC_dtHandler dtHndlr;
        /// <summary>
        /// Counter for XmlIndex, advanced once per parameter in InitializeParameters. The heading
        /// row takes none, so the fixed keys get 0 to 26 and the PERM entries continue from 27.
        /// </summary>
        private int xmlIndex = 0;
        /// <summary>
        /// Builds the object from a flat map of text values. OBIS, ScalarOBIS, DispName, CodeName,
        /// Category, PType, EvtBitMap, ScaleEnabled, IsProfile, OBJDependency, CatType and
        /// ProfileDependent must be present, or the indexer throws KeyNotFoundException. IC,
        /// ParentText and NodePath are optional. Numeric fields go through Convert.ToInt32, which
        /// throws FormatException on non-numeric text.
        /// </summary>
        public MeterObject(Dictionary<string, string> values, List<MC_Association> assocList)
        {
            dtHndlr = MC_dtHandler.Instance();
            this.ElementType = ElementType.MeterObj;
            // The row table must exist before InitializeParameters, which reads a position for
            // every key it adds, including each PERM key built from the same assocList.
            InitRowColIndexTable(assocList);
            InitializeParameters(assocList);
            this.OBIS = values["OBIS"].Trim();
            this.ScalarOBIS = values["ScalarOBIS"].Trim();
            this.displayName = values["DispName"].Trim();
            this.codeName = values["CodeName"].Trim();
            // The display name doubles as the element key here, so two objects loaded with the
            // same name get the same key.
            this.Elementkey = displayName;
            this.objType = MC_objectType.mObject;
            this.Category = values["Category"].Trim();
            this.profType = values["PType"].Trim();
            this.eventBitMap = values["EvtBitMap"].Trim();
            this.scaleEnabled = Convert.ToInt32(values["ScaleEnabled"]);
            this.Profile = Convert.ToInt32(values["IsProfile"]);
            // Example: IsProfile "1" gives objType mProfile and locks both data type combo cells.
            // With "0" they keep the enabled state set in InitializeParameters.
            if (Profile == 1)
            {
                this.objType = MC_objectType.mProfile;
                ((Parameter)this.Parameters["DLMSDataType"]).IsCellEnabled = false;
                ((Parameter)this.Parameters["DataType"]).IsCellEnabled = false;
            }
            // IC is assigned before the DataType list is built so that the filter below sees it;
            // when the key is absent, IC stays null.
            if (values.ContainsKey("IC"))
                this.IC = values["IC"];
            this.Dependency = Convert.ToInt32(values["OBJDependency"]);
            this.catType = Convert.ToInt32(values["CatType"]);
            this.ProfileDependent = Convert.ToInt32(values["ProfileDependent"]);
            // Tested after the profile check, so this assignment wins when both flags are 1.
            if (this.Dependency == 1)
                this.objType = MC_objectType.mDependent;
            Parameter param = this.Parameters["DataType"] as Parameter;
            param.DisplayList.Clear();
            // The list is cleared and refilled from the meter scope. Example: with IC "3" or null,
            // every entry except keys 253 and 254 is offered; with IC "4", only those two keys
            // are.
            foreach (KeyValuePair<int, string> translator in dtHndlr.getMeterScope())
            {
                if (this.IC != "4")
                {
                    if (translator.Key != 254 && translator.Key != 253)
                        param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
                }
                else
                {
                    if ((translator.Key == 254 || translator.Key == 253))
                        param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
                }

            }

            // DLMSDataType always gets the whole DLMS scope, whatever IC holds.
            param = this.Parameters["DLMSDataType"] as Parameter;
            param.DisplayList.Clear();
            foreach (KeyValuePair<int, string> translator in dtHndlr.getDLMSScope())
                param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
            // Pushes every entry into its matching Parameter. ParentText and NodePath are not
            // parameters and are stored after the loop instead.
            foreach (KeyValuePair<string, string> val in values)
            {
                if (val.Key != "ParentText" && val.Key != "NodePath")
                {
                    Parameter objParam = this.Parameters[val.Key] as Parameter;
                    // When the lookup gives no Parameter, the entry is skipped.
                    if (objParam != null)
                    {
                        objParam.CellValue = objParam.GetDisplayValue(val.Value);
                        objParam.XmlInnerText = val.Value;
                        List<Parameter> temp = new List<Parameter>();
                        // ModifyParameter sets CellValue and XmlInnerText again from the same
                        // untrimmed text. For DataType and DLMSDataType it also resets StrLen or
                        // DStrLen to a default, so a loaded length is kept only if its key is
                        // applied after its type key.
                        ModifyParameter(objParam, val.Value, out temp, UpdateType.MODIFY);
                    }
                }

            }
            // Runs after the loop so the IC rule decides the final state: IC "3", "4" or "5"
            // enables both Scale and DScale, and anything else, null included, disables both.
            if (IC == "3" || IC == "4" || IC == "5")
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = true;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = true;
            }
            else
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = false;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = false;
            }

            if (values.ContainsKey("ParentText"))
                this.parentText = values["ParentText"];

            if (values.ContainsKey("NodePath"))
                this.nodePath = values["NodePath"];
        }

        /// <summary>
        /// Builds the object from a Hashtable of Parameter entries keyed like Parameters. A
        /// Hashtable returns null for a missing key, so a missing required entry fails with
        /// NullReferenceException; only IC is guarded. The names, category and numeric flags come
        /// from CellValue, while CatType, ProfileDependent, IC and the OBIS values come from
        /// XmlInnerText.
        /// </summary>
        public MeterObject(Hashtable values, List<MC_Association> assocList)
        {
            dtHndlr = MC_dtHandler.Instance();
            this.ElementType = ElementType.MeterObj;            
            InitRowColIndexTable(assocList);
            InitializeParameters(assocList);
            // The display text is used both as displayName and, below, as the element key.
            this.displayName = ((Parameter)values["DispName"]).CellValue.ToString();
            this.codeName = ((Parameter)values["CodeName"]).CellValue.ToString();
            this.Elementkey = displayName;
            this.objType = MC_objectType.mObject;
            this.Category = ((Parameter)values["Category"]).CellValue.ToString();
            this.profType = ((Parameter)values["PType"]).CellValue.ToString();
            this.eventBitMap = ((Parameter)values["EvtBitMap"]).CellValue.ToString();
            this.scaleEnabled = Convert.ToInt32(((Parameter)values["ScaleEnabled"]).CellValue.ToString());
            this.Profile = Convert.ToInt32(((Parameter)values["IsProfile"]).CellValue.ToString());
            if (Profile == 1)
            {
                this.objType = MC_objectType.mProfile;
                ((Parameter)this.Parameters["DLMSDataType"]).IsCellEnabled = false;
                ((Parameter)this.Parameters["DataType"]).IsCellEnabled = false;
            }
            this.Dependency = Convert.ToInt32(((Parameter)values["OBJDependency"]).CellValue.ToString());
            if (this.Dependency == 1)
                this.objType = MC_objectType.mDependent;
            // These two come from XmlInnerText rather than CellValue, unlike the flags above.
            this.catType = Convert.ToInt32(((Parameter)values["CatType"]).XmlInnerText.ToString());
            this.ProfileDependent = Convert.ToInt32(((Parameter)values["ProfileDependent"]).XmlInnerText.ToString());
            // Unlike the other constructors, this one does not rebuild the choice lists from
            // dtHndlr. Each matching parameter takes its DisplayList from the source entry. Values
            // are applied in the order Parameters.Values yields them, and trimmed text is passed
            // to ModifyParameter.
            foreach (Parameter param in Parameters.Values)
            {
                if (values.ContainsKey(param.Key))
                {
                    param.DisplayList = ((Parameter)values[param.Key]).DisplayList;
                    param.CellValue = param.GetDisplayValue(((Parameter)values[param.Key]).XmlInnerText);
                    param.XmlInnerText = ((Parameter)values[param.Key]).XmlInnerText;
                    List<Parameter> temp = new List<Parameter>();
                    ModifyParameter(param, param.XmlInnerText.Trim(), out temp, UpdateType.MODIFY);
                }

            }
            // IC is read only after the loop, so it is still null while ModifyParameter runs,
            // which does not read it.
            if (values.ContainsKey("IC"))
                this.IC = ((Parameter)values["IC"]).XmlInnerText;
            // Same rule as the other constructors: IC "3", "4" or "5" enables Scale and DScale,
            // and anything else disables them.
            if (IC == "3" || IC == "4" || IC == "5")
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = true;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = true;
            }
            else
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = false;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = false;
            }
            this.OBIS = ((Parameter)values["OBIS"]).XmlInnerText;
            this.ScalarOBIS = ((Parameter)values["ScalarOBIS"]).XmlInnerText;
        }

        /// <summary>
        /// Creates a new object under a parent element. Its key comes from the parent's device ID,
        /// and every value comes from the source entries' XmlInnerText. Unlike the Hashtable
        /// constructor, IC is required here, and the choice lists are rebuilt from dtHndlr as in
        /// the text-map constructor.
        /// </summary>
        public MeterObject(GenericObject parent, Hashtable values, List<MC_Association> assocList)
        {
            dtHndlr = MC_dtHandler.Instance();
            this.ElementType = ElementType.MeterObj;
            // The key is derived from the parent's key, not from the display name as in the other
            // constructors.
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            InitRowColIndexTable(assocList);
            InitializeParameters(assocList);
            this.displayName = ((Parameter)values["DispName"]).XmlInnerText.ToString();
            this.codeName = ((Parameter)values["CodeName"]).XmlInnerText.ToString();
            this.objType = MC_objectType.mObject;
            this.Category = ((Parameter)values["Category"]).XmlInnerText.ToString();
            this.profType = ((Parameter)values["PType"]).XmlInnerText.ToString();
            this.eventBitMap = ((Parameter)values["EvtBitMap"]).XmlInnerText.ToString();
            this.scaleEnabled = Convert.ToInt32(((Parameter)values["ScaleEnabled"]).XmlInnerText.ToString());
            this.Profile = Convert.ToInt32(((Parameter)values["IsProfile"]).XmlInnerText.ToString());
            if (Profile == 1)
            {
                this.objType = MC_objectType.mProfile;
                ((Parameter)this.Parameters["DLMSDataType"]).IsCellEnabled = false;
                ((Parameter)this.Parameters["DataType"]).IsCellEnabled = false;
            }
            // IC has no ContainsKey guard here, so a missing entry throws NullReferenceException.
            // It is read before the DataType list is built so the 253/254 filter below uses it.
            this.IC = ((Parameter)values["IC"]).XmlInnerText.ToString();
            Parameter param = this.Parameters["DataType"] as Parameter;
            param.DisplayList.Clear();
            foreach (KeyValuePair<int, string> translator in dtHndlr.getMeterScope())
            {

                if (this.IC != "4")
                {
                    if (translator.Key != 254 && translator.Key != 253)
                        param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
                }
                else
                {
                    if ((translator.Key == 254 || translator.Key == 253))
                        param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
                }
            }
            param = this.Parameters["DLMSDataType"] as Parameter;
            param.DisplayList.Clear();
            foreach (KeyValuePair<int, string> translator in dtHndlr.getDLMSScope())
                param.DisplayList.Add(new ComboBoxRange(translator.Value, translator.Key.ToString()));
            // Example: OBJDependency "1" overrides an earlier mProfile and leaves objType as
            // mDependent, but the data type cells locked by the profile check stay locked.
            this.Dependency = Convert.ToInt32(((Parameter)values["OBJDependency"]).XmlInnerText.ToString());
            if (this.Dependency == 1)
                this.objType = MC_objectType.mDependent;
            this.catType = Convert.ToInt32(((Parameter)values["CatType"]).XmlInnerText.ToString());
            this.ProfileDependent = Convert.ToInt32(((Parameter)values["ProfileDependent"]).XmlInnerText.ToString());
            // Same pass as in the other constructors: each matching parameter takes the source XML
            // text, and ModifyParameter may reset StrLen or DStrLen, depending on the order the
            // keys are applied.
            foreach (Parameter objParam in this.Parameters.Values)
            {
                if (values.ContainsKey(objParam.Key))
                {
                    objParam.CellValue = objParam.GetDisplayValue(((Parameter)values[objParam.Key]).XmlInnerText);
                    objParam.XmlInnerText = ((Parameter)values[objParam.Key]).XmlInnerText;
                    List<Parameter> temp = new List<Parameter>();
                    ModifyParameter(objParam, objParam.XmlInnerText.Trim(), out temp, UpdateType.MODIFY);
                }

            }
            if (IC == "3" || IC == "4" || IC == "5")
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = true;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = true;
            }
            else
            {
                ((Parameter)Parameters["Scale"]).IsCellEnabled = false;
                ((Parameter)Parameters["DScale"]).IsCellEnabled = false;
            }
            this.OBIS = ((Parameter)values["OBIS"]).XmlInnerText;
            this.ScalarOBIS = ((Parameter)values["ScalarOBIS"]).XmlInnerText;
            // Linking happens last, so an exception anywhere above leaves parent.ChildList
            // unchanged.
            this.Parent = parent;
            parent.ChildList.Add(this);
        }

        /// <summary>
        /// Returns the association numbers in list order, keeping duplicates; an empty input gives
        /// an empty list.
        /// </summary>
        private List<int> getAssociationNoList(List<MC_Association> assocList)
        {
            List<int> retVal = new List<int>();
            foreach (MC_Association assoc in assocList)
            {
                retVal.Add(assoc.AssociatnNo);
            }
            return retVal;
        }

        /// <summary>
        /// Builds a fresh table on each call, but index is an instance field that keeps counting,
        /// so a second call on the same object would number the rows from 15.
        /// </summary>
        private void InitRowColIndexTable(List<MC_Association> assocList)
        {
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add("DispName", index++);
            rowColIndexTable.Add("MeterAddr", index++);
            rowColIndexTable.Add("OBIS", index++);
            rowColIndexTable.Add("IC", index++);
            rowColIndexTable.Add("AttrorMeth", index++);
            rowColIndexTable.Add("Version", index++);
            rowColIndexTable.Add("History", index++);
            rowColIndexTable.Add("Unit", index++);
            // The heading takes row 8, between Unit at 7 and Scale at 9.
            rowColIndexTable.Add(HeadingEditableProp, index++);
            rowColIndexTable.Add("Scale", index++);
            rowColIndexTable.Add("DataType", index++);
            rowColIndexTable.Add("StrLen", index++);
            rowColIndexTable.Add("DScale", index++);
            rowColIndexTable.Add("DLMSDataType", index++);
            rowColIndexTable.Add("DStrLen", index++);
			// Keys from here on get -1 instead of a row position. They still need an entry,
			// because InitializeParameters reads the table for every parameter it adds.
			rowColIndexTable.Add("ScaleEnabled", -1);
            rowColIndexTable.Add("CodeName", -1);
            rowColIndexTable.Add("ScalarOBIS", -1);
            rowColIndexTable.Add("PushEnable", -1);
            rowColIndexTable.Add("BaseAddr", -1);
            rowColIndexTable.Add("AttrMethIndex", -1);
            rowColIndexTable.Add("Category", -1);
            rowColIndexTable.Add("IsProfile", -1);
            rowColIndexTable.Add("ProfileDependent", -1);
            rowColIndexTable.Add("OBJDependency", -1);
            rowColIndexTable.Add("PType", -1);
            rowColIndexTable.Add("EvtBitMap", -1);
            rowColIndexTable.Add("CatType", -1);
            string basePROtext = "PERM";
            // Adds one "PERM" key per association; for example, AssociatnNo 3 gives "PERM3". Two
            // associations with the same number make Dictionary.Add throw ArgumentException.
            for (int i = 0; i < assocList.Count; i++)
            {
                rowColIndexTable.Add(basePROtext + assocList[i].AssociatnNo, -1);
            }
        }

        /// <summary>
        /// Adds every parameter with its default value, control type, enabled state, row position
        /// and XML position. XmlIndex follows the order of the Add calls here, which differs from
        /// the row order; for example, CodeName is XML position 1 but has row -1. It must run after
        /// InitRowColIndexTable with the same assocList, or a lookup throws KeyNotFoundException.
        /// </summary>
        public void InitializeParameters(List<MC_Association> assocList)
        {
            Parameter param = new Parameter();
            param.Key = "DispName";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CodeName";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Code Name";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MeterAddr";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Bounds the text box to 0 to 255; BaseAddr, Version and History use the same range.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Meter Address";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OBIS";
            // The default is a six-group dotted value shown with the IPADDRESSV6 control;
            // ScalarOBIS uses the same default.
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ScalarOBIS";
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Scalar Object Identifier";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IC";
            // The default "1" goes into CellValue only. XmlInnerText is not set here, and the PERM
            // entries below read it.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Interface Class";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BaseAddr";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Base Address";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Version";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Version";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "History";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "History";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Unit";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Unit";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AttrorMeth";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Attribute or Method";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AttrMethIndex";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Attribute/Method Index";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Scale";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Scale is limited to the range -6 to 6; DScale uses the same range.
            param.DisplayList.Add(new TextBoxRange((double)-6, (double)6));
            // During construction IC is still null at this point, so this always takes the else
            // branch; each constructor sets the final state once IC is known.
            if (IC == "3" || IC == "4" || IC == "5")
                param.IsCellEnabled = true;
            else
            {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "Scale (Power of 10)";
            // Scale and DScale, unlike most entries, seed XmlInnerText with the default "0".
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The choice list starts empty here; the text-map and parent constructors fill it from
            // dtHndlr, and the Hashtable constructor copies it from its source.
            param = new Parameter();
            param.Key = "DataType";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DataType";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "StrLen";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Allowed length is 1 to 30. The cell starts disabled, and ModifyParameter enables it
            // when a matching DataType code is applied; DStrLen works the same way for
            // DLMSDataType.
            param.DisplayList.Add(new TextBoxRange(1, 30));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Value Length(In Case of String)";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DScale";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange((double)-6, (double)6));
            // DScale starts enabled, unlike Scale, but every constructor then sets both from IC.
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DLMS Scale (Power of 10)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DLMSDataType";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DLMS DataType";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DStrLen";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 30));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Value Length(In Case of String)";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Category";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Category";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            // No choices are added to this combo here, nor to ScaleEnabled, ProfileDependent or
            // OBJDependency.
            param = new Parameter();
            param.Key = "IsProfile";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Profile";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ScaleEnabled";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale Enabled";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PushEnable";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // PushEnable is the one combo given a fixed list here: "True" maps to "1" and "False"
            // to "0".
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Push Enable";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ProfileDependent";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dependency";
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            param.RowColIndex = rowColIndexTable[param.Key];
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OBJDependency";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object Dependency";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PType";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "PType";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EvtBitMap";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "EvtBitMap";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CatType";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CatType";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // The heading row is looked up by the constant itself. It gets no XmlIndex or
            // XmlNodeName, and xmlIndex is not advanced for it.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingEditableProp;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingEditableProp];
            param.Key = HeadingEditableProp;
            Parameters.Add(HeadingEditableProp, param);

            string basePROtext = "PERM";
            // One permission entry per association. Its default comes from GetAccessRightValue,
            // applied to the IC parameter's XmlInnerText as it stands now, before any loaded
            // values. The same text is copied into XmlInnerText, and a constructor overwrites both
            // when its source has a value for that PERM key.
            for (int i = 0; i < assocList.Count; i++)
            {
                param = new Parameter();
                param.Key = basePROtext + assocList[i].AssociatnNo;
                param.CellValue = MC_DLMSSlaveAccessRights.GetAccessRightValue(((Parameter)Parameters["IC"]).XmlInnerText);
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Permissions";
                param.XmlInnerText = param.CellValue;
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = param.Key;
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
        }
        /// <summary>
        /// Applies newXmlValue to param. When param is DataType or DLMSDataType, it also resets the
        /// matching length entry, and only that entry goes into changedParamList; param itself is
        /// never added, and the list is empty for other keys. It always returns true. Example:
        /// DataType "9" enables StrLen and sets it to "1"; DataType "5" disables it and sets it to
        /// "0".
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            if (param.Key == "DLMSDataType")
            {
                Parameter strLen = Parameters["DStrLen"] as Parameter;
                // Exact string match with no trimming, so text with surrounding spaces takes the
                // else branch.
                if (newXmlValue == "4" || newXmlValue == "9" || newXmlValue == "10")
                {
                    strLen.IsCellEnabled = true;
                    strLen.CellValue = strLen.XmlInnerText = "1";    //setting default value
                }
                else
                {
                    strLen.IsCellEnabled = false;
                    strLen.CellValue = strLen.XmlInnerText = "0";
                }
                changedParamList.Add(strLen);
            }
            if (param.Key == "DataType")
            {
                Parameter strLen = Parameters["StrLen"] as Parameter;
                if (newXmlValue == "4" || newXmlValue == "9" || newXmlValue == "10")
                {
                    strLen.IsCellEnabled = true;
                    strLen.CellValue = strLen.XmlInnerText = "1";    //setting default value
                }
                else
                {
                    strLen.IsCellEnabled = false;
                    strLen.CellValue = strLen.XmlInnerText = "0";
                }
                changedParamList.Add(strLen);
            }
            // Runs after the companion update; for keys other than the two type keys, these two
            // assignments are the method's only effect.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
