/*
 * Models one C_37118_Master station node under a channel. The constructor registers the node with
 * its parent, builds sixteen parameters, syncs port and multicast enablement from the parent
 * channel's CHTYPE, and only then creates the dataset and event collections. ModifyParameter keeps
 * related cells in step: ENABLEMCAST gates MULTICASTIP and is forced off on TCP channels, and
 * PDCORPMU and MAXPMU drive each other. A newly chosen FILENAME copies a data rate from that XML
 * file into FILTERRATE and has the device controller's dataset tab rebuild the datasets. The class
 * also rejects duplicate rows, allows mapping only from digital inputs, groups profile rows for
 * auto-mapping, hands out the lowest free event ID and checks the basic shape of a PDC
 * configuration file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.ProtocolConfiguration;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class C37118MasterStation : Station
    {
        #region properties

        /// <summary>
        /// Recomputed on every read from the device ID in Elementkey, so it always follows this
        /// station's current key and ProtocolType.
        /// </summary>
        public string FileDir
        {
            get
            {
                string deviceID = GlobalData.KeyGenerator.GetDeviceID(Elementkey);
                return ProjectFileController.Instance().GetProtocolFileFolder(deviceID, ProtocolType);
            }
        }
        public string File
        {
            get
            {
                // Joins the folder and FILENAME's XML text with a backslash; while FILENAME is
                // still empty, the result is just the folder followed by the separator.
                return FileDir + "\\" + ((Parameter)Parameters["FILENAME"]).XmlInnerText;
            }
        }

        public static string P_FILENAME = "FILENAME";
        private Dictionary<string, int> rowColIndexTable;
        public DeviceController devCtlr = null;
        public C37118MasterDataSetCollection DataSetCollection = null;
        public List<PDCEvents> EventCollection = null;
        /// <summary>
        /// Filled from devCtlr.datasetTabObjCollection when FILENAME changes. Once found, it stays
        /// cached even if a later lookup fails.
        /// </summary>
        private fclsDatasetTab datasetTab = null;
        #endregion

        #region Constructor
        /// <summary>
        /// The controller is stored before anything else because ModifyParameter later reads its
        /// dataset tab collection.
        /// </summary>
        public C37118MasterStation(DeviceController devClr, GenericObject parent, uint stationNo)
        {
            // ElementType must be set before CreateKey, which uses it to build Elementkey.
            ElementType = GlobalData.ElementType.MasterStation;
            ProtocolType = GlobalData.ProtocolList.getProtocol("C_37118_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("C_37118_Master");
            string devID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.devCtlr = devClr;
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, devID);

            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // Order matters: the index table feeds InitializeParameters, and
            // ModifyDependencyParameter needs PORTNUMBER, ENABLEMCAST and the other port
            // parameters to exist already.
            InitRowColIndexTable();
            InitializeParameters();
            // This only has an effect when the parent is a C37118MasterChannel; then the station's
            // port and multicast cells follow the parent's current CHTYPE.
            ModifyDependencyParameter(Parent);

            // These collections do not exist until after parameter setup, so nothing that runs
            // earlier in the constructor may touch them.
            DataSetCollection = new C37118MasterDataSetCollection(this);
            EventCollection = new List<PDCEvents>();
        }
        #endregion

        #region Initialize Parameters
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            // Editable grid rows are numbered 0 to 12 in this order (STATIONIDCODE 0 through
            // MAXPMU 12). RETRIES, NODENO and NSTATE get -1 instead.
            rowColIndexTable.Add("STATIONIDCODE", i++);
            rowColIndexTable.Add("FILENAME", i++);
            rowColIndexTable.Add("FILTERRATE", i++);
            rowColIndexTable.Add("FTOUT", i++);
            rowColIndexTable.Add("OFFLINETOUT", i++);
            rowColIndexTable.Add("IPADDRESS", i++);
            rowColIndexTable.Add("CMDPORTNUMBER", i++);
            rowColIndexTable.Add("PORTNUMBER", i++);
            rowColIndexTable.Add("RPORTNUMBER", i++);
            rowColIndexTable.Add("ENABLEMCAST", i++);
            rowColIndexTable.Add("MULTICASTIP", i++);
            rowColIndexTable.Add("PDCORPMU", i++);
            rowColIndexTable.Add("MAXPMU", i++);
            rowColIndexTable.Add("RETRIES", -1);

            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);

        }

        /// <summary>
        /// Initialize parameters to be displayed in this object's property grid
        /// </summary>
        public override void InitializeParameters()
        {
            // Each parameter takes the next XmlIndex in creation order, so index n is written as
            // node P(n+1); for example, NODENO is 0/P1 and MAXPMU is 15/P16.
            int i = 0;

            Parameter p;

            p = new Parameter();
            p.Key = "NODENO";
            p.CellValue = StationNo.ToString();
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Node Number";
            p.XmlInnerText = StationNo.ToString();
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P1";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "NSTATE";
            p.CellValue = "1";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Node State";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P2";
            Parameters.Add(p.Key, p);


            p = new Parameter();
            p.Key = "STATIONIDCODE";
            p.CellValue = "1";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // The range object limits the ID code to 1 through 65535; the default is 1.
            p.DisplayList.Add(new TextBoxRange(1, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Station ID Code";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P3";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "FILENAME";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.FILEOPEN;
            // Key must already be FILENAME here, because FillParameterDisplayList only acts on
            // that key. The choices are the XML files found in FileDir at construction time.
            FillParameterDisplayList(p);
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "File Name";
            p.XmlInnerText = string.Empty;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P4";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "FILTERRATE";
            p.CellValue = "50";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 50 lies within the -600 to 60 range. When a file is chosen, its
            // DATARATE value later overwrites both cell and XML text directly.
            p.DisplayList.Add(new TextBoxRange(-600, 60));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Filter Rate(messages/sec)";
            p.XmlInnerText = "50";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P5";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "FTOUT";
            p.CellValue = "500";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 6000));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Frame Time Out(ms)";
            p.XmlInnerText = "500";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P6";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "OFFLINETOUT";
            p.CellValue = "3";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(0, 100));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Communication Retry Interval(secs)";
            p.XmlInnerText = "3";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P7";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "RETRIES";
            p.CellValue = "2";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(0, 10));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Retries";
            p.XmlInnerText = "2";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P8";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "IPADDRESS";
            p.CellValue = "0.0.0.0";
            p.DisplayControl = GridViewControlType.IPADDRESS;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "IP Address";
            p.XmlInnerText = "0.0.0.0";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P9";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "CMDPORTNUMBER";
            p.CellValue = "4712";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "TCP Port Number";
            // The XML text is copied from the cell, so the displayed default of 4712 and the
            // stored value match.
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P10";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "PORTNUMBER";
            p.CellValue = "4713";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "UDP Local Port";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P11";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "RPORTNUMBER";
            p.CellValue = "4713";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "UDP Remote Port";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P12";
            Parameters.Add(p.Key, p);
            
            p = new Parameter();
            p.Key = "ENABLEMCAST";
            // The combo pairs display text with XML values, "True"/"1" and "False"/"0", so this
            // cell shows False while the XML text stays "0".
            p.CellValue = "False";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("True", "1"));
            p.DisplayList.Add(new ComboBoxRange("False", "0"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Enable Multicast";
            p.XmlInnerText = "0";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P13";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "MULTICASTIP";
            p.CellValue = "224.0.0.1";
            p.DisplayControl = GridViewControlType.IPADDRESS;
            // Disabled at first; it becomes editable only through ENABLEMCAST set to "1", or a UDP
            // channel whose multicast flag is already "1".
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Multicast IP Address";
            p.XmlInnerText = "224.0.0.1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P14";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "PDCORPMU";
            p.CellValue = "PMU";
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("PMU"));
            p.DisplayList.Add(new ComboBoxRange("PDC"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "PMU/PDC";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P15";
            Parameters.Add(p.Key, p);

            p = new Parameter();
            p.Key = "MAXPMU";
            p.CellValue = "1";
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 1000));
            // Disabled by default because PDCORPMU starts as PMU; only PDC makes the PMU count
            // editable.
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Max no of PMUs in the PDC";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = i++;
            p.XmlNodeName = "P16";
            Parameters.Add(p.Key, p);
        }
        #endregion

        #region Modify Parameter
        /// <summary>
        /// Modify the value of specific parameter
        /// </summary>
        /// <param name="param">Parameter to modify</param>
        /// <param name="newXmlValue">New value of the parameter</param>
        /// <param name="changedParamList">
        /// Returns the list of other parameters whose modification was done as a result of modification 
        /// of this parameter</param>
        /// <param name="mode">The mode is sent to differentiate between cut-paste, copy-paste, 
        /// load or regular update.
        /// </param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Collects other parameters whose value or enabled state changed as a side effect. The
            // parameter being edited is never added to it.
            changedParamList = new List<Parameter>();
            Parameter multicast;

            // MULTICASTIP becomes editable exactly when the new value is "1". It is reported as
            // changed even if its state did not move.
            if (param.Key == "ENABLEMCAST")
            {
                multicast = (Parameter)Parameters["MULTICASTIP"];
                if (newXmlValue == "1")
                {
                    multicast.IsCellEnabled = true;
                }
                else
                {
                    multicast.IsCellEnabled = false;
                }
                changedParamList.Add(multicast);
            }

            if (param.Key != "ENABLEMCAST")
            {
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
            }
            else
            {
                // The parent must carry a CHTYPE parameter. On a TCP channel, multicast is forced
                // back to False/"0" and MULTICASTIP is disabled whatever was requested, which
                // overrides the enable set just above. For example, picking True on a TCP channel
                // still stores "0".
                if (((Parameter)this.Parent.Parameters["CHTYPE"]).XmlInnerText == "TCP")
                {
                    param.CellValue = "False";
                    param.XmlInnerText = "0";
                    ((Parameter)this.Parameters["MULTICASTIP"]).IsCellEnabled = false;
                }
                else
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = newXmlValue;
                }
            }            

            // Skipped while loading, so a stored FILTERRATE is not replaced by the file's rate
            // when a project is opened.
            if (param.Key == "FILENAME" && mode != UpdateType.LOAD)
            {
                // Any exception from reading or parsing the file is swallowed, leaving FILTERRATE
                // as it was.
                try
                {
                    Parameter filterRate = (Parameter)Parameters["FILTERRATE"];

                    if (System.IO.File.Exists(File))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, external DTDs and entities referenced by the file are
                        // not fetched while loading.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(File);

                        // Takes the first GENERAL/DATARATE element anywhere in the file and copies
                        // its VALUE text unchanged. For example, VALUE="25" sets FILTERRATE's cell
                        // and XML text to 25.
                        XmlNode generalNode = xmlDoc.SelectSingleNode("//GENERAL/DATARATE");
                        if (generalNode != null && generalNode.Attributes["VALUE"] != null)
                        {
                            filterRate.CellValue = generalNode.Attributes["VALUE"].Value;
                            filterRate.XmlInnerText = generalNode.Attributes["VALUE"].Value;
                            changedParamList.Add(filterRate);
                        }
                    }
                }
                catch
                {

                }
            }

            // param.XmlInnerText already holds the new value here. PDC enables MAXPMU; PMU
            // disables it and resets it to "1", except during LOAD, where the stored count is
            // kept.
            if (param.Key == "PDCORPMU")
            {
                multicast = (Parameter)Parameters["MAXPMU"];

                if (param.XmlInnerText == "PDC")
                {
                    multicast.IsCellEnabled = true;
                }
                else
                {
                    multicast.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        multicast.CellValue = multicast.XmlInnerText = "1";
                    }
                }
                changedParamList.Add(multicast);
            }

            // Unlike the data-rate copy, this runs in every mode, including LOAD, and needs
            // devCtlr to be non-null.
            if (param.Key == "FILENAME")
            {
                if (devCtlr.datasetTabObjCollection.Count > 0 && devCtlr.datasetTabObjCollection.ContainsKey(this))
                {
                    datasetTab = devCtlr.datasetTabObjCollection[this] as fclsDatasetTab;
                }
                if (datasetTab != null)
                {
                    // The old dataset root and list are discarded before createDataSetSuper, so
                    // the tab rebuilds from an empty collection.
                    DataSetCollection.DataSetSuper = null;
                    DataSetCollection.DatasetCollection.Clear();

                    datasetTab.createDataSetSuper();
                }
            }

            // This mirrors the PDCORPMU rule in reverse. Convert.ToInt32 throws on non-numeric
            // text. A count of "1" makes the station a PMU and disables MAXPMU; for example, "4"
            // makes it a PDC and keeps MAXPMU editable.
            if (param.Key == "MAXPMU")
            {
                Parameter maxPMUs = (Parameter)Parameters["MAXPMU"];
                Parameter sType = (Parameter)Parameters["PDCORPMU"];

                int val = Convert.ToInt32(maxPMUs.XmlInnerText);
                maxPMUs.CellValue = val.ToString();
                if (val == 1)
                {
                    sType.CellValue = "PMU";
                    sType.XmlInnerText = "PMU";
                    maxPMUs.IsCellEnabled = false;
                }
                else
                {
                    sType.CellValue = "PDC";
                    sType.XmlInnerText = "PDC";
                    maxPMUs.IsCellEnabled = true;
                }

                changedParamList.Add(maxPMUs);
                changedParamList.Add(sType);
            }

            // Always returns true; failures surface only as exceptions.
            return true;
        }
        #endregion

        /// <summary>
        /// Fill the parameter display list of the specified parameter
        /// </summary>
        /// <param name="param">Parameter param</param>
        public override void FillParameterDisplayList(Parameter param)
        {
            // The list is cleared and rebuilt on each call. Only files directly inside FileDir are
            // listed, by name without their path. The .xml extension check ignores case, so
            // "a.XML" is listed but "b.xml.bak" is not. A missing folder gives an empty list.
            if (param.Key == "FILENAME")
            {
                param.DisplayList.Clear();
                if (Directory.Exists(FileDir))
                {
                    string[] fileArray = Directory.GetFiles(FileDir);
                    foreach (string str in fileArray)
                    {
                        string ext = Path.GetExtension(str);
                        if (!String.IsNullOrEmpty(ext) && ext.ToLower() == ".xml")
                            param.DisplayList.Add(new ComboBoxRange(Path.GetFileName(str)));
                    }
                }
            }
        }

        /// <summary>
        /// According to specific UI logic, add any number of rows by default
        /// When a station is added, this function is called.
        /// </summary>
        /// <returns>Returns list of added row objects</returns>
        public override List<Row> AddDefaultRows()
        {
            // A new station starts with no rows.
            List<Row> addedRows = new List<Row>();
            return addedRows;
        }

        /// <summary>
        /// Check whether the row to be added overlaps with any existing row.
        /// </summary>
        /// <param name="row">Row to be checked</param>
        /// <param name="overlapWith">This overlap should be later added to the listview control for display
        /// purpose</param>
        /// <returns>True: if the row overlaps with an existing row</returns>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            // Every row compared must carry DT, PNAME, STATION and IDCODE parameters.
            overlapWith = null;

            string dt = ((Parameter)row.Parameters["DT"]).XmlInnerText;
            string pName = ((Parameter)row.Parameters["PNAME"]).XmlInnerText;
            string stationNo = ((Parameter)row.Parameters["STATION"]).XmlInnerText;
            string idCode = ((Parameter)row.Parameters["IDCODE"]).XmlInnerText;
            // A duplicate is another Row child whose four XML texts all equal those of the new
            // row. Finding one always throws, so this method only ever returns false.
            foreach (GenericObject child in ChildList)
            {
                if ((child is Row) && child != row)
                {
                    if ((((Parameter)child.Parameters["DT"]).XmlInnerText == dt
                           && ((Parameter)child.Parameters["PNAME"]).XmlInnerText == pName
                           && ((Parameter)child.Parameters["STATION"]).XmlInnerText == stationNo
                           && ((Parameter)child.Parameters["IDCODE"]).XmlInnerText == idCode))
                    {
                        overlapWith = (Row)child;
                        // The message depends on where the clash lies: a new profile row against
                        // an existing mapping row, a new mapping row against an existing profile
                        // row, or two rows of the same kind.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.therow + " " + pName + "(" + dt + ")" + Resource.instation + stationNo + "/" + idCode + " " + Resource.isalreadyaddedinthemapping);
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.therow + " " + pName + "(" + dt + ")" + Resource.instation + stationNo + "/" + idCode + " " + Resource.isalreadyaddedintheprofile);
                        }
                        else
                        {
                            throw new Exception(Resource.therow + " " + pName + "(" + dt + ")" + Resource.instation + stationNo + "/" + idCode + " " + Resource.isalreadyadded);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Get whether point mapping is possible to this station from with the specified row is a member.
        /// </summary>
        /// <param name="mapFromRow">Row which is to be mapped</param>
        /// <returns>True if mapping is possible</returns>
        public override bool CanMap(Row mapFromRow)
        {
            // Only rows whose basic type is DIGITAL_INPUT can be mapped to this station.
            BasicTypes bType = mapFromRow.BasicType;

              if (bType == BasicTypes.DIGITAL_INPUT)
                return true;
                   else return false;
        }


        /// <summary>
        /// Modify the dependency parameters of this object based on parameter changes in 
        /// dependency object
        /// </summary>
        /// <param name="dependencyObj">Object on which this object depends</param>
        public override void ModifyDependencyParameter(GenericObject dependencyObj)            
        {
             // Other dependency types are ignored. A CHTYPE value other than TCP, UDP or UDP_T
             // changes nothing.
             if (dependencyObj is C37118MasterChannel)
            {
                Parameter chType = (Parameter)dependencyObj.Parameters["CHTYPE"];
                Parameter portNo = (Parameter)Parameters["PORTNUMBER"];
                Parameter cmdPortNo = (Parameter)Parameters["CMDPORTNUMBER"];
                Parameter useMcast = (Parameter)Parameters["ENABLEMCAST"];
                Parameter mCastIP = (Parameter)Parameters["MULTICASTIP"];
                Parameter rPortNo = (Parameter)Parameters["RPORTNUMBER"];

                // TCP enables only the command port and disables the UDP local port, the remote
                // port and both multicast cells. Only the displayed multicast value is set to
                // False.
                if (chType.XmlInnerText == "TCP")
                {
                    portNo.IsCellEnabled = false;
                    useMcast.IsCellEnabled = false;
                    mCastIP.IsCellEnabled = false;
                    useMcast.CellValue = "False";
                    cmdPortNo.IsCellEnabled = true;
                    rPortNo.IsCellEnabled = false;
                }
                // UDP enables both UDP ports and the multicast toggle and disables the command
                // port. MULTICASTIP is enabled only if multicast is already stored as "1";
                // otherwise its enabled state is left as it was.
                if (chType.XmlInnerText == "UDP")
                {
                    portNo.IsCellEnabled = true;
                    rPortNo.IsCellEnabled = true;
                    cmdPortNo.IsCellEnabled = false;
                    useMcast.IsCellEnabled = true;
                    if (useMcast.XmlInnerText == "1")
                    {
                        useMcast.CellValue = "True";
                        mCastIP.IsCellEnabled = true;
                    }
                }
                // UDP_T uses the local UDP port together with the command port, disables the
                // remote port and leaves MULTICASTIP's enabled state untouched.
                if (chType.XmlInnerText == "UDP_T")
                {
                    portNo.IsCellEnabled = true;
                    cmdPortNo.IsCellEnabled = true;
                    useMcast.IsCellEnabled = true;
                    rPortNo.IsCellEnabled=false;
                }
            }
        }

        /// <summary>
        /// To switch to the local rows instead of this station, FromProtocolTypes property of DataType object is used. 
        /// This function returns a list of protocol types of Child rows of this class, which will be shown in the 
        /// auto-map form
        /// </summary>
        /// <param name="destStation">The station for which points are to be mapped</param>
        /// <param name="selectedRows">The rows which are selected</param>
        /// <returns>List of protocol types</returns>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> sourceProperties = new Dictionary<AutoMapItem, List<GenericObject>>();

            // When no selection is given, every child is considered.
            if (selectedRows == null) selectedRows = ChildList;

            foreach (GenericObject row in selectedRows)
            {
                // Only profile rows that whetherDiaplayInAutoMapForm accepts for the destination
                // are grouped.
                if (row.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)row).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter dt = (Parameter)row.Parameters["DT"];
                        List<GenericObject> rows;

                        bool foundInDictionary = false;
                        // Groups are matched by the DT cell text, so a linear scan over the keys
                        // is used. The first row with a new DT fixes that group's BasicType, and
                        // later rows with the same DT join it even if their BasicType differs. For
                        // example, rows with DT "A", "B", "A" give two groups, and "A" holds two
                        // rows.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvp in sourceProperties)
                        {
                            if (kvp.Key.ProtocolType == dt.CellValue)
                            {
                                foundInDictionary = true;
                                kvp.Value.Add(row);
                                break;
                            }
                        }
                        if (!foundInDictionary)
                        {
                            rows = new List<GenericObject>();
                            rows.Add(row);

                            AutoMapItem item = new AutoMapItem(dt.CellValue, ((Row)row).BasicType);
                            sourceProperties.Add(item, rows);
                        }
                    }
                }
            }

            return sourceProperties;
        }

        public int getNextEventID()
        {
            // Returns the smallest positive integer not used as an EventID. For example, IDs 1, 2
            // and 4 give 3, and an empty collection gives 1. Each EventID must convert to an int,
            // or Convert.ToInt32 throws.
            int pdcEventID = 0;
            bool loopRequired = true;
            List<int> existingIds = new List<int>();

            foreach (PDCEvents PEvents in this.EventCollection)
            {
                existingIds.Add(Convert.ToInt32(PEvents.EventID));
            }
            if (EventCollection.Count > 0)
            {
                while (loopRequired)
                {
                    pdcEventID++;
                    loopRequired = false;
                    if (existingIds.Contains(pdcEventID))
                    {
                        loopRequired = true;
                    }
                }
            }
            else
            {
                pdcEventID++;
            }
            return pdcEventID;
        }

        public bool validatePDCConfigFile(string filePath)
        {
            // Returns true only when the file loads as XML and it contains a PDC_CONFIGURATION
            // element whose first child is named PMU and whose last child is named GENERAL. Any
            // load or parse error yields false. An empty element makes FirstChild null, and that
            // exception is caught the same way.
            bool retStatus = false;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filePath);

                if (xmlDoc != null)
                {
                    XmlNode generalNode = xmlDoc.SelectSingleNode("//PDC_CONFIGURATION");
                    if (generalNode != null && generalNode.FirstChild.Name.Equals("PMU") && generalNode.LastChild.Name.Equals("GENERAL"))
                        retStatus = true;
                }
            }
            catch (Exception )
            {
            }

            return retStatus;
        }
    }
}
