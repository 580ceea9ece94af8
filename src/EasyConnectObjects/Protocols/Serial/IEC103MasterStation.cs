/*
 * Models one numbered node of a master station as a grid of editable parameters, and keeps that
 * node's child digital and analog point elements in step with those parameters. The constructor
 * adds the node to its parent's child list, fills rowColIndexTable and then builds Parameters.
 * That order is required because every parameter looks up its grid row by key. ModifyParameter is
 * the edit path: it adjusts dependent parameters and, outside LOAD mode, creates or deletes point
 * elements through deviceCtlr and refreshes the point tabs. The remaining overrides check row
 * address ranges for overlap, group profile rows for auto-mapping, and copy worksheet values onto
 * matching mapped rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Each instance is one node under a parent element. Its ChildList holds the rows and point
    /// elements that the methods below search, delete from or add to.
    /// </summary>
    class IEC103MasterStation :Station 
    {
        /// <summary>
        /// These heading titles serve three purposes at once: row-table key, Parameters key and
        /// displayed header text. Changing a title changes all three.
        /// </summary>
        private const string HeadingNodeParameters = "Node Parameters";
        private const string HeadingPollingParameters = "Polling Parameters";
        private const string HeadingInterrogationAndTimeSync = "Interrogation and Time Synchronization";
        private const string HeadingCommandTermination = "Commands";
        private const string HeadingDisturbanceRecords = "Disturbance Records";
        #region Public Variables
        /// <summary>
        /// Needed by ModifyParameter outside LOAD mode to save and delete point elements and to
        /// redraw the digital and analog point tabs that are indexed by this station.
        /// </summary>
        public DeviceController deviceCtlr;
        /// <summary>
        /// Maps a parameter key to its row in the property grid. Every key that
        /// InitializeParameters looks up must be present here, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        #endregion

        public IEC103MasterStation(DeviceController devCtlr,GenericObject parent ,uint stationNo)
        {
            deviceCtlr = devCtlr;            
            ElementType = GlobalData.ElementType.MasterStation;            
            ProtocolType = ProtocolList.getProtocol("IEC_103_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_103_Master");            
            // The element key is built from the parent's device ID, this element type and the
            // protocol type. Two nodes of the same protocol under one parent therefore get the
            // same key.
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey =  KeyGenerator.CreateKey(ElementType, ProtocolType, devID);            
            StationNo = stationNo;
            // Station 3 gets the name "Node_3", while the DIVID parameter built later defaults to
            // "Node3" with no underscore.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;

            //We need to add this object to Parent's ChildList because this object is not created from GUI            
            parent.ChildList.Add(this);

            // Must run before InitializeParameters, which reads rowColIndexTable for every
            // parameter it creates.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Defines the row numbers of the parameters in property table 
        /// </summary>
        private void InitRowColIndexTable()
        {
            // The counter hands out consecutive rows in the order of the Add calls. DIVID is row
            // 0, the Node Parameters heading is 1, LA is 2, and so on down to NOOFANLG at 21.
            // Inserting an entry shifts every later row by one.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;            

            rowColIndexTable.Add("DIVID", i++);

            // Each heading takes a row of its own just above the parameters it groups. For
            // example, the Polling Parameters heading takes row 4, with C1PD at 5 and C2PD at 6.
            rowColIndexTable.Add(HeadingNodeParameters, i++);
            rowColIndexTable.Add("LA", i++);
            rowColIndexTable.Add("ASDUA", i++);            

            rowColIndexTable.Add(HeadingPollingParameters, i++);
            rowColIndexTable.Add("C1PD", i++);
            rowColIndexTable.Add("C2PD", i++);            

            rowColIndexTable.Add(HeadingInterrogationAndTimeSync, i++);
            rowColIndexTable.Add("EOI", i++);
            rowColIndexTable.Add("OAM", i++);
            rowColIndexTable.Add("BDM", i++);            
            rowColIndexTable.Add("CSI", i++);
            rowColIndexTable.Add("GII", i++);            

            rowColIndexTable.Add(HeadingCommandTermination, i++);
            rowColIndexTable.Add("DIAGPTEVNT", i++);
            rowColIndexTable.Add("STATCHNGEVNT", i++);            

            // The disturbance-record block fills rows 16 to 21: the heading, then ENDR, DIVTYPE,
            // FREQ, NOOFDIGI and NOOFANLG.
            rowColIndexTable.Add(HeadingDisturbanceRecords, i++);
            rowColIndexTable.Add("ENDR", i++);
            rowColIndexTable.Add("DIVTYPE", i++);
            rowColIndexTable.Add("FREQ", i++);
            rowColIndexTable.Add("NOOFDIGI", i++);
            rowColIndexTable.Add("NOOFANLG", i++);

            // These five keys get -1 instead of a place in the sequence. They still need entries
            // because InitializeParameters looks each of them up.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("LAS", -1);
            rowColIndexTable.Add("ACP", -1);
            rowColIndexTable.Add("VDEW", -1);

        }

        /// <summary>
        /// Creates and saves the default diagnostic, trigger and counter rows
        /// </summary>
        /// <returns>The created rows</returns>
        public override  List<Row> AddDefaultRows()
        {
            // Builds four rows, one for each i from 0 to 3. The i value picks the type:
            // diagnostic, disturbance-record trigger, transmit counter, then failed counter.
            List<Row> defaultDnpMasterRows = new List<Row>();
            Row row = null;
            RowType type= RowType.NORMAL;
            for (int i = 0; i < 4; i++)
            {
                if (i==0)
                {
                    type= RowType.DIAGNOSTIC;
                }
                else if (i==1)
                {
                    type = RowType.DRTRIGGER;
                }
                else if (i==2)
                {
                    type = RowType.TRANSMITCOUNTER;
                }
                else if (i==3)
                {
                    type = RowType.FAILEDCOUNTER;
                }
                // Each row is saved with the next row number before the following one is made, so
                // row numbers follow the loop order.
                row = new IEC103MasterRow(this,true,type, true);
                row.Save(this, GetNextRowNo(true), false);
                defaultDnpMasterRows.Add(row);
            }
            return defaultDnpMasterRows;
        }

        public override List<Row> addDefaultZloopRows()
        {
            // Builds two rows, ZLOOPR then ZLOOPX. These are constructed with false as the second
            // argument, where AddDefaultRows passes true.
            RowType type = RowType.NORMAL;
            List<Row> defaultDnpMasterRows = new List<Row>();               
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                    type = RowType.ZLOOPR;
                else if (i == 1)
                    type = RowType.ZLOOPX;                

                Row row = new IEC103MasterRow(this,false, type, true);
                // The row is saved and numbered first. Then it receives its master-specific
                // parameters, its logic parameters and its alias name, in that order.
                row.Save(this, GetNextRowNo(true), false);
                row.addMasterSpecificParameters();
                row.addLogicParameters(this, true);
                row.savePointAliasName();
                defaultDnpMasterRows.Add(row);
            }
            
            return defaultDnpMasterRows;
        }

        /// <summary>
        /// Creates every node parameter, plus one heading parameter for each group. Each parameter
        /// uses the same string for its dictionary key, its Key and its "Type" XML attribute.
        /// XmlIndex runs 0 to 21 in creation order, and XmlNodeName is "P" plus XmlIndex plus one.
        /// The XML order therefore differs from the grid order: DIVID sits on grid row 0 but has
        /// XmlIndex 16 and node P17.
        /// </summary>
        public override void InitializeParameters()
        {                     
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is kept only in XmlInnerText. Its displayed cell stays empty and
            // cannot be edited.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);


            param = new Parameter();
            param.CellValue ="1";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";            
            Parameters.Add("NSTATE", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Link address accepts 0 to 65535, and ASDU address accepts 0 to 255. Both default to
            // 1.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LA");
            param.RowColIndex = rowColIndexTable["LA"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "LA";                    
            Parameters.Add("LA", param);
                                           

            // LAS, like ACP and VDEW, gets row -1 from the table. It is disabled, and its value is
            // fixed at 1.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled =false;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout(msec)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LAS");
            param.RowColIndex = rowColIndexTable["LAS"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "LAS";
            Parameters.Add("LAS", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "ASDUA");
            param.RowColIndex = rowColIndexTable["ASDUA"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "ASDUA";            
                                  
            Parameters.Add("ASDUA", param);                  
            

            param = new Parameter();            
            param.CellValue = "0";
            param.DisplayControl =  GridViewControlType.TEXTBOX; 
            // The upper bound is the largest 32-bit unsigned value. The class 1 delay defaults to
            // 0, and the class 2 delay below defaults to 500.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class 1 Poll Delay (0–4294967295 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "C1PD");
            param.RowColIndex = rowColIndexTable["C1PD"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "C1PD";         
            Parameters.Add("C1PD", param);

            param = new Parameter();
            param.CellValue = "500";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class 2 Poll Delay (0–4294967295 msec)";
            param.XmlInnerText = "500";
            param.XmlAttributes.Add("Type", "C2PD");
            param.RowColIndex = rowColIndexTable["C2PD"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "C2PD";            

            Parameters.Add("C2PD", param);

            // ACP has an empty header text and row -1. It is still written to XML as P8 with the
            // value 1.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "ACP");
            param.RowColIndex = rowColIndexTable["ACP"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "ACP";             
            Parameters.Add("ACP", param);                 
                       
            // The eight options show the same text they store, so the display value and the stored
            // value stay identical. EOI and OAM default to 3, and BDM defaults to 2.
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.DisplayList.Add(new ComboBoxRange("7", "7"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "EOI Action Mask";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "EOI");
            param.RowColIndex = rowColIndexTable["EOI"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "EOI";            
            Parameters.Add("EOI", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.DisplayList.Add(new ComboBoxRange("7", "7"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Online Action Mask";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "OAM");
            param.RowColIndex = rowColIndexTable["OAM"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "OAM";            
            Parameters.Add("OAM", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.DisplayList.Add(new ComboBoxRange("5", "5"));
            param.DisplayList.Add(new ComboBoxRange("6", "6"));
            param.DisplayList.Add(new ComboBoxRange("7", "7"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Blocking Disable Mask";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "BDM");
            param.RowColIndex = rowColIndexTable["BDM"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "BDM";            
            Parameters.Add("BDM", param);

            

            param = new Parameter();
            // Clock synchronization defaults to 10 and general interrogation to 5. Both are
            // limited to 0 to 71582.
            param.CellValue = "10";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synchronization Interval (0-71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CSI");
            param.RowColIndex = rowColIndexTable["CSI"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "CSI";            
            Parameters.Add("CSI", param);

            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Interval (0-71582 min)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "GII");
            param.RowColIndex = rowColIndexTable["GII"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "GII";            
            Parameters.Add("GII", param);

            // For combo parameters, CellValue holds the option text and XmlInnerText holds its
            // stored value. The defaults set both sides to a matching pair, for example "Disable"
            // with "0".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "VDEW Extension";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "VDEW");
            param.RowColIndex = rowColIndexTable["VDEW"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "VDEW";            
            Parameters.Add("VDEW", param);

            param = new Parameter();
            // Defaults to "False", stored as "0". The stored values are "1" for True and "0" for
            // False.
            param.CellValue = "False";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "DIAGPTEVNT";            
            Parameters.Add("DIAGPTEVNT", param);

            param = new Parameter();
            // The default option "External triggered only" stores "0". "Generate Internal Event"
            // stores "1".
            param.CellValue = "External triggered only";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "STATCHNGEVNT";            
            Parameters.Add("STATCHNGEVNT", param);
                                                    
            param = new Parameter();            
            param.Key = "DIVID";
            // Defaults to "Node" followed by the station number, for example "Node3". Edits to
            // this value go through validateDivId in ModifyParameter.
            param.CellValue = "Node" + StationNo;            
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = "Node" + StationNo;
            param.XmlAttributes.Add("Type", "DIVID");
            param.RowColIndex = rowColIndexTable["DIVID"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key ="DIVID";            
            Parameters.Add("DIVID", param);

            // Disturbance recording starts disabled. The four parameters that depend on it are
            // also created disabled, which matches the state ModifyParameter's ENDR branch
            // enforces when the value is "0".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Disturbance Record";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENDR");
            param.RowColIndex = rowColIndexTable["ENDR"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "ENDR";            
            Parameters.Add("ENDR", param);

            // Device type offers stored values "0" and "1". ModifyParameter treats "1" as a fixed
            // layout that locks and fills the point counts, and "0" as manual counts.
            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl =  GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "0"));
            param.DisplayList.Add(new ComboBoxRange("Micom P435", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Device Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIVTYPE");
            param.RowColIndex = rowColIndexTable["DIVTYPE"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "DIVTYPE";            
            Parameters.Add("DIVTYPE", param);

            param = new Parameter();
            param.Key = "FREQ";
            param.CellValue = "50";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Frequency accepts 0 to 100. XmlInnerText is copied from CellValue, so both sides
            // start as "50".
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Frequency";
            param.XmlInnerText = param.CellValue.ToString();
            param.XmlAttributes.Add("Type", "FREQ");
            param.RowColIndex = rowColIndexTable["FREQ"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "FREQ";
            Parameters.Add("FREQ", param);

            param = new Parameter();
            param.Key = "NOOFDIGI";
            param.CellValue ="0";
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            // Up to 512 digital inputs and 150 analog inputs. Both counts start at 0, and no point
            // elements exist for them yet.
            param.DisplayList.Add(new TextBoxRange(0, 512));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No of Digital Inputs";
            param.XmlInnerText = param.CellValue.ToString();
            param.XmlAttributes.Add("Type", "NOOFDIGI");
            param.RowColIndex = rowColIndexTable["NOOFDIGI"];
            param.XmlIndex =20;
            param.XmlNodeName = "P21";
            param.Key = "NOOFDIGI";            
            Parameters.Add("NOOFDIGI", param);

            param = new Parameter();
            param.Key = "NOOFANLG";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;            
            param.DisplayList.Add(new TextBoxRange(0, 150));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "No of Analog Inputs";
            param.XmlInnerText = param.CellValue.ToString();
            param.XmlAttributes.Add("Type", "NOOFANLG");
            param.RowColIndex = rowColIndexTable["NOOFANLG"];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";
            param.Key = "NOOFANLG";            
            Parameters.Add("NOOFANLG", param);           
            


            // Heading parameters are disabled and carry no value. They get XmlIndex -1 and an
            // empty XML node name, so they exist only to label grid rows.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingNodeParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingNodeParameters];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingNodeParameters;
            Parameters.Add(HeadingNodeParameters, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingPollingParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingPollingParameters];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingPollingParameters;
            Parameters.Add(HeadingPollingParameters, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingInterrogationAndTimeSync;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingInterrogationAndTimeSync];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingInterrogationAndTimeSync;
            Parameters.Add(HeadingInterrogationAndTimeSync, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingCommandTermination;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingCommandTermination];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingCommandTermination;
            Parameters.Add(HeadingCommandTermination, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl =  GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingDisturbanceRecords;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingDisturbanceRecords];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingDisturbanceRecords;
            Parameters.Add(HeadingDisturbanceRecords, param);
        }

        /// <summary>
        /// Applies one edit and reports the dependent parameters the caller should redraw in
        /// changedParamList. It branches on param.Key and returns false only when a non-LOAD DIVID
        /// value fails validation. On every other path the final two lines store the new value.
        /// Until then, param still holds the old value, and the NOOFDIGI and NOOFANLG branches rely
        /// on that to read the previous count.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            
            changedParamList = new List<Parameter>();
            if(param.Key== "DIVID")
            {
                bool whetherAliasNameChanged=true;
                // In LOAD mode the name is not validated at all. Outside LOAD, the flag passed to
                // validateDivId is therefore always true.
                if(mode == UpdateType.LOAD)
                {
                    whetherAliasNameChanged=false;
                }

                if(mode!= UpdateType.LOAD)
                {
                    if (!validateDivId(newXmlValue, whetherAliasNameChanged))
                    {
                        return false;
                    }
                }
            }

            if (param.Key == "ENDR") //IEC103 Disturbance Record
            {
                // These four parameters are always present because InitializeParameters creates
                // them, so the casts and lookups do not fail.
                Parameter paramFREQ = (Parameter)Parameters["FREQ"];
                Parameter paramNOOFDIGI = (Parameter)Parameters["NOOFDIGI"];
                Parameter paramNOOFANLG = (Parameter)Parameters["NOOFANLG"];
                Parameter paramDIVTYPE = (Parameter)Parameters["DIVTYPE"];
            
                // Turning recording on unlocks all four dependents. If the device type is already
                // "1", the two counts are locked again because that layout fixes them.
                if (newXmlValue == "1")
                {
                    
                    paramFREQ.IsCellEnabled=paramNOOFDIGI.IsCellEnabled=paramNOOFANLG.IsCellEnabled=paramDIVTYPE.IsCellEnabled=true;
                    if (paramDIVTYPE.XmlInnerText == "1")
                    {
                        paramNOOFDIGI.IsCellEnabled=paramNOOFANLG.IsCellEnabled = false;
                    }
                }                
                else
                {
                    // Turning recording off locks the dependents and resets them to defaults:
                    // frequency "50", device type "None"/"0" and both counts "0".
                    paramFREQ.IsCellEnabled=paramNOOFDIGI.IsCellEnabled=paramNOOFANLG.IsCellEnabled = paramDIVTYPE.IsCellEnabled = false;
                    paramFREQ.CellValue=paramFREQ.XmlInnerText = "50";
                    paramDIVTYPE.CellValue = "None";
                    paramDIVTYPE.XmlInnerText = "0";
                    paramNOOFDIGI.CellValue=paramNOOFDIGI.XmlInnerText= "0";
                    paramNOOFANLG.XmlInnerText = paramNOOFANLG.CellValue = "0";

                    if (mode != UpdateType.LOAD)
                    {
                        // Outside LOAD mode, every digital and analog child point is deleted. The
                        // loop runs from the last index down, so removing an entry does not shift
                        // the entries still to be visited.
                        for (int i = ChildList.Count-1; i >=0; i--)
                        {
                            if (ChildList[i].ElementType == ElementType.DIGITALPOINT ||
                                ChildList[i].ElementType == ElementType.ANALOGPOINT)
                            {
                                deviceCtlr.DeleteElement(ChildList[i].Elementkey);
                            }
                        }
                        deviceCtlr.iec103DigitalPointTab[this].displayPoints();
                        deviceCtlr.iec103AnalogPointTab[this].displayPoints();
                    }
                }                
                // All four dependents are reported on both branches and in LOAD mode too, so the
                // caller redraws them whatever the new value is.
                changedParamList.Add(paramFREQ);
                changedParamList.Add(paramNOOFDIGI);
                changedParamList.Add(paramNOOFANLG);
                changedParamList.Add(paramDIVTYPE);
            }

            // Resizes the node's digital points to the new count, but only outside LOAD mode.
            // Growing from 3 to 5 creates points 4 and 5. Shrinking from 5 to 2 deletes the last
            // three digital points found in ChildList. Convert.ToInt32 throws FormatException on a
            // non-numeric value.
            if (param.Key == "NOOFDIGI")
            {
                if (mode != UpdateType.LOAD)
                {
                    int noOfDigi = Convert.ToInt32(param.XmlInnerText);
                    int newNoOfDigi = Convert.ToInt32(newXmlValue);
                    if (param.XmlInnerText != newXmlValue)
                    {
                        if (newNoOfDigi > noOfDigi)
                        {
                            IEC103DigitalPoints iec103dp = null;
                            // New points are numbered after the old count. This assumes the
                            // existing points are numbered 1 to the old count.
                            for (int i = noOfDigi + 1; i <= newNoOfDigi; i++)
                            {
                                iec103dp = new IEC103DigitalPoints(this, i);
                                deviceCtlr.save103Points(this.Elementkey, iec103dp);
                            }                            
                        }
                        else if (newNoOfDigi < noOfDigi) 
                        {
                            int j = 0;
                            // The loop stops once j reaches the difference between the counts.
                            // Children that are not digital points are skipped without being
                            // counted.
                            for (int i = ChildList.Count - 1; noOfDigi - newNoOfDigi != j; i--)
                            {
                                if (ChildList[i].ElementType == ElementType.DIGITALPOINT)
                                {
                                    deviceCtlr.DeleteElement(ChildList[i].Elementkey);
                                    j++;
                                }
                            }
                        }
                    }
                    // The tab is redrawn even when the count did not change.
                    deviceCtlr.iec103DigitalPointTab[this].displayPoints();
                }
            }

            // Same resize as the digital branch, applied to analog points. For example, going from
            // 2 to 4 adds analog points 3 and 4.
            if (param.Key == "NOOFANLG")
            {
                if (mode != UpdateType.LOAD)
                {
                    int noOfAnlg = Convert.ToInt32(param.XmlInnerText);
                    int newNoOfAnlg = Convert.ToInt32(newXmlValue);
                    if (param.XmlInnerText != newXmlValue)
                    {
                        if (newNoOfAnlg > noOfAnlg)
                        {
                            IEC103AnalogPoints iec103ap = null;
                            for (int i = noOfAnlg + 1; i <= newNoOfAnlg; i++)
                            {
                                iec103ap = new IEC103AnalogPoints(this, i);
                                deviceCtlr.save103Points(this.Elementkey, iec103ap);
                            }                            
                        }
                        else if (newNoOfAnlg < noOfAnlg)
                        {
                            int j = 0;
                            for (int i = ChildList.Count - 1; noOfAnlg - newNoOfAnlg != j; i--)
                            {
                                if (ChildList[i].ElementType == ElementType.ANALOGPOINT)
                                {
                                    deviceCtlr.DeleteElement(ChildList[i].Elementkey);
                                    j++;
                                }
                            }
                        }
                    }
                    deviceCtlr.iec103AnalogPointTab[this].displayPoints();
                }
            }
           
            // Device type changes act only when the stored value differs. The two count parameters
            // are reported to the caller in either case.
            if (param.Key == "DIVTYPE")
            {
                Parameter paramNOOFDIGI = (Parameter)Parameters["NOOFDIGI"];
                Parameter paramNOOFANLG = (Parameter)Parameters["NOOFANLG"];
                if (param.XmlInnerText != newXmlValue)
                {
                    // Switching to "0" unlocks both counts, resets them to "0" and, outside LOAD
                    // mode, deletes every digital and analog child.
                    if (newXmlValue == "0")
                    {
                        paramNOOFDIGI.IsCellEnabled=paramNOOFANLG.IsCellEnabled = true;
                        paramNOOFDIGI.CellValue=paramNOOFDIGI.XmlInnerText= "0";
                        paramNOOFANLG.XmlInnerText = paramNOOFANLG.CellValue = "0";
                        if (mode != UpdateType.LOAD)
                        {
                            for (int i = ChildList.Count - 1; i >= 0; i--)
                            {
                                if (ChildList[i].ElementType == ElementType.DIGITALPOINT ||
                                    ChildList[i].ElementType == ElementType.ANALOGPOINT)
                                {
                                    deviceCtlr.DeleteElement(ChildList[i].Elementkey);
                                }
                            }
                            deviceCtlr.iec103DigitalPointTab[this].displayPoints();
                            deviceCtlr.iec103AnalogPointTab[this].displayPoints();
                        }
                    }
                    else
                    {
                        // An empty point table refuses the change before anything is touched.
                        if (mode != UpdateType.LOAD && deviceCtlr.micomDIGIPOINTS.Count == 0)
                            throw new Exception("CSV File either not found or has some invalid data.");
                        // Any other type locks the counts at 355 digital and 9 analog. Outside
                        // LOAD mode it then replaces every existing point with the entries read
                        // from deviceCtlr.micomDIGIPOINTS.
                        paramNOOFDIGI.IsCellEnabled=paramNOOFANLG.IsCellEnabled= false;
                        paramNOOFDIGI.CellValue = paramNOOFDIGI.XmlInnerText = "355";
                        paramNOOFANLG.CellValue= paramNOOFANLG.XmlInnerText = "9";
                        // Declared as GenericObject so that the same variable can hold either a
                        // digital or an analog point.
                        GenericObject iec103dp = null;
                        if (mode != UpdateType.LOAD)
                        {
                            for (int i = ChildList.Count - 1; i >= 0; i--)
                            {
                                if (ChildList[i].ElementType == ElementType.DIGITALPOINT ||
                                    ChildList[i].ElementType == ElementType.ANALOGPOINT)
                                {
                                    deviceCtlr.DeleteElement(ChildList[i].Elementkey);
                                }
                            }
                            {
                                // Each entry key is parsed as a point number, and the first two
                                // strings of its value are passed to the point constructor.
                                // Numbers up to 355 become digital points with that number. Higher
                                // numbers become analog points offset by 355, so key "357" becomes
                                // analog point 2.
                                foreach (KeyValuePair<string, List<string>> kvp in deviceCtlr.micomDIGIPOINTS)
                                {
                                    int num = Convert.ToInt32(kvp.Key);
                                    if (num <= 355)
                                    {
                                        iec103dp = new IEC103DigitalPoints(this, num, kvp.Value[0].ToString(), kvp.Value[1].ToString());
                                        deviceCtlr.save103Points(this.Elementkey, iec103dp);
                                        num++;
                                    }
                                    else
                                    {
                                        iec103dp = new IEC103AnalogPoints(this, (num-355), kvp.Value[0].ToString(), kvp.Value[1].ToString());
                                        deviceCtlr.save103Points(this.Elementkey, iec103dp);
                                        num++;
                                    }                                    
                                    
                                }                                
                                deviceCtlr.iec103DigitalPointTab[this].displayPoints();
                                deviceCtlr.iec103AnalogPointTab[this].displayPoints();
                            }
                        }
                        
                    }                      
                }
                changedParamList.Add(paramNOOFDIGI);
                changedParamList.Add(paramNOOFANLG);
            }
            // The display text is derived from the stored value. For ENDR, "1" becomes "Enable".
            // This happens for every key, including the ones handled above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText=newXmlValue; 
            return true;
        }

        /// <summary>
        /// Checks one row against its sibling rows and signals any problem only by throwing. The
        /// method never returns true, and overlapWith is set only just before a throw. The row
        /// covers Start to Start+NPOINTS-1, so Start 10 with NPOINTS 4 covers 10 to 13. For the
        /// "Measurands I" and "Measurands II" ASDUs it covers Start alone.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;

            Parameter asdu = (Parameter)row.Parameters["ASDU"];
            Parameter startBox = (Parameter)row.Parameters["Start"];
            TextBoxRange range = ((TextBoxRange)startBox.DisplayList[0]);            
            
            long start = Convert.ToInt64(startBox.XmlInnerText);
            long end = start;
            if (asdu.XmlInnerText != "Measurands I" && asdu.XmlInnerText != "Measurands II")
                end = start + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)-1;
            long FTValue = Convert.ToInt64(((Parameter)row.Parameters["FT"]).XmlInnerText);


            // The limit is the maximum of the first range attached to the Start parameter. A span
            // that ends past it is rejected before any sibling is examined.
            if (end > range.maxRange)
            {
                throw new Exception(Resource.theselectedrangeexceedsthemaximumrange);
            }

            foreach (GenericObject obj in this.ChildList)
            {
                if (obj is Row)
                {                    
                    // Only rows with the same ASDU and FT values are compared. Identical address
                    // ranges under a different ASDU or FT are allowed.
                    if (((Parameter)obj.Parameters["ASDU"]).XmlInnerText == ((Parameter)row.Parameters["ASDU"]).XmlInnerText &&
                        ((Parameter)obj.Parameters["FT"]).XmlInnerText == ((Parameter)row.Parameters["FT"]).XmlInnerText)
                    {
                        //To exclude itself
                        if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == obj.Elementkey)
                            continue;

                        long existingStart = Convert.ToInt64(((Parameter)obj.Parameters["Start"]).XmlInnerText);
                        long existingEnd = existingStart;
                        if (((Parameter)obj.Parameters["ASDU"]).XmlInnerText != "Measurands I" 
                            && ((Parameter)obj.Parameters["ASDU"]).XmlInnerText != "Measurands II")
                            existingEnd = existingStart + Convert.ToInt64(((Parameter)obj.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        
                        // The four tests together detect any intersection of the two closed
                        // ranges. For example, new 10 to 13 against existing 12 to 20 is caught by
                        // the second test, and new 5 to 30 against 12 to 20 by the third.
                        if ((start >= existingStart && start <= existingEnd)  ||
                                ((end >= existingStart && end <= existingEnd)) ||
                                ((existingStart >= start && existingStart <= end)) ||
                                ((existingEnd >= start && existingEnd <= end)))
                        {
                            overlapWith = (Row)obj;
                            // The message depends on which side is a profile row. A profile row
                            // clashing with a mapping row, a mapping row clashing with a profile
                            // row, and two rows of the same kind each get their own message.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName
                                + " " + displayName + " " + Resource.mapping);
                            }
                            else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile +
                                    " " + obj.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                            }
                            else
                            {
                                throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                            }
                        }
                    }
                }
            }
            return false; //No overlap found
        }

        /// <summary>
        /// A digital input can be mapped if the row data type list for digital outputs is not
        /// empty, and an analog input checks the analog output list. Any other basic type leaves
        /// the count at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes mapFromRowBasicType = mapFromRow.BasicType;
            int mapToRowCount=0;
            if(mapFromRowBasicType==BasicTypes.DIGITAL_INPUT)
            {
                mapToRowCount = IEC103MasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if(mapFromRowBasicType==BasicTypes.ANALOG_INPUT)
            {
                mapToRowCount = IEC103MasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return mapToRowCount > 0;
           
        }

        /// <summary>
        /// Groups profile rows for the auto-map form. It uses selectedRows when given, or all
        /// children when it is null. Only ProfileRow elements that whetherDiaplayInAutoMapForm
        /// accepts for the destination station are included. They are grouped by the display text
        /// of their ASDU.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> listAutoMappingItems = new Dictionary<AutoMapItem, List<GenericObject>>();
            List<GenericObject> workList, childList;
            Parameter tempParam;
            bool found; AutoMapItem autoMapItem;

            if (selectedRows == null)
                childList = ChildList;
            else
                childList = selectedRows;

            foreach (GenericObject obj in childList)
            {
                if (obj.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    if(((Row)obj).whetherDiaplayInAutoMapForm(destStation))
                    {
                        tempParam = (Parameter)obj.Parameters["ASDU"];
                        found = false;
                        // The linear scan matches groups on ProtocolType text, so grouping does
                        // not depend on how AutoMapItem compares as a dictionary key.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvPair in listAutoMappingItems)
                        {
                            if (kvPair.Key.ProtocolType == tempParam.CellValue)
                            {
                                found = true;
                                kvPair.Value.Add(obj);
                                break;
                            }
                        }
                        if (!found)
                        {
                            workList = new List<GenericObject>();
                            workList.Add(obj);
                            // The first row seen with a new ASDU text sets the group's basic type.
                            // Later rows are appended without checking theirs.
                            autoMapItem = new AutoMapItem(tempParam.CellValue, ((Row)obj).BasicType);
                            listAutoMappingItems.Add(autoMapItem, workList);
                        }
                    }
                }
            }
            return listAutoMappingItems;
        }

        /// <summary>
        /// Returns two option lists under integer keys: 0 holds the full row data type list, and 5
        /// holds Enable/"1" and Disable/"0".
        /// </summary>
        public override Dictionary<int, System.Collections.ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, System.Collections.ArrayList> allComboBoxValues = new Dictionary<int, System.Collections.ArrayList>();

            ArrayList range = new ArrayList();
            range.Add(new ComboBoxRange("Enable", "1"));
            range.Add(new ComboBoxRange("Disable", "0"));
            allComboBoxValues.Add(0, IEC103MasterRowDataType.GetRowDataTypeList());
            allComboBoxValues.Add(5, range);
            return allComboBoxValues;
        }

        /// <summary>
        /// Checks a batch of rows, keyed by row number, against one another and throws on the first
        /// problem. It never returns true. Each row is compared only with rows already accepted
        /// earlier in enumeration order, so every pair is tested once. Rows already in ChildList
        /// are not consulted.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            //Collecting all the exisitng rows to mapRows
            Dictionary<int, Row> mapRows = new Dictionary<int, Row>();
            foreach (KeyValuePair<int, Row> kvPair in listObject)
            {
                Parameter asdu = (Parameter)kvPair.Value.Parameters["ASDU"];
                Parameter startBox = (Parameter)kvPair.Value.Parameters["Start"];
                TextBoxRange range = ((TextBoxRange)startBox.DisplayList[0]);

                long start = Convert.ToInt64(startBox.XmlInnerText);
                long end = start;
                if (asdu.XmlInnerText != "Measurands I" && asdu.XmlInnerText != "Measurands II")
                    end = start + Convert.ToInt64(((Parameter)kvPair.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;
                long FTValue = Convert.ToInt64(((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText);


                // A row whose span passes the Start range maximum is rejected by its key. For
                // example, key 7 gives the message error-in-row, then "7", then illegal address.
                if (end > range.maxRange)
                {
                    throw new Exception(Resource.errorinrow + " " + kvPair.Key + " : " + Resource.illegaladdress);
                }

                foreach (KeyValuePair<int, Row> kvPair1 in mapRows)
                {
                    // Null entries and the same row object are skipped, so a row is never reported
                    // as overlapping itself.
                    if (kvPair1.Value == null || kvPair1.Value == kvPair.Value)
                        continue;

                    if (((Parameter)kvPair1.Value.Parameters["ASDU"]).XmlInnerText == ((Parameter)kvPair.Value.Parameters["ASDU"]).XmlInnerText &&
                        ((Parameter)kvPair1.Value.Parameters["FT"]).XmlInnerText == ((Parameter)kvPair.Value.Parameters["FT"]).XmlInnerText)
                    {


                        long existingStart = Convert.ToInt64(((Parameter)kvPair1.Value.Parameters["Start"]).XmlInnerText);
                        long existingEnd = existingStart;
                        if (((Parameter)kvPair1.Value.Parameters["ASDU"]).XmlInnerText != "Measurands I"
                            && ((Parameter)kvPair1.Value.Parameters["ASDU"]).XmlInnerText != "Measurands II")
                            existingEnd = existingStart + Convert.ToInt64(((Parameter)kvPair1.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                        if (((start >= existingStart) && (start <= existingEnd)) ||
                                ((end >= existingStart) && (end <= existingEnd)) ||
                                ((existingStart >= start) && (existingStart <= end)) ||
                                ((existingEnd >= start) && (existingEnd <= end)))
                        {
                            // The message names both keys, the new row first and the earlier row
                            // second.
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + kvPair.Key + "," + kvPair1.Key);
                        }

                    }
                }
                // Only after passing every check does the row join the set that later rows are
                // compared against.
                mapRows.Add(kvPair.Key, kvPair.Value);
            }
            return false;
        }




        /// <summary>
        /// Copies DBAND, SELREQ, INDEX and Cmts from worksheet rows onto mapped rows that cover the
        /// same block, meaning equal ASDU, FT, Start and NPOINTS. SELREQ's display text is
        /// recomputed from its stored value, while the other three copy the stored value into both
        /// sides. Matched mapped rows are returned, and matched worksheet rows are removed.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList mappedList = new ArrayList();
            // This is the same list object as excelRows, not a copy. The removals below change the
            // caller's list, and whatever remains is the set of worksheet rows with no match.
            excelRowsToUpdate = excelRows;
            foreach (Row mapRow in mappedRows)
            {
                long mapRowStart = Convert.ToInt64(((Parameter)mapRow.Parameters["Start"]).XmlInnerText);
                long mapRowNPOINTS = Convert.ToInt64(((Parameter)mapRow.Parameters["NPOINTS"]).XmlInnerText);

                foreach (Row excelRow in excelRows)
                {
                    if (((Parameter)excelRow.Parameters["ASDU"]).XmlInnerText == ((Parameter)mapRow.Parameters["ASDU"]).XmlInnerText 
                        && ((Parameter)excelRow.Parameters["FT"]).XmlInnerText == ((Parameter)mapRow.Parameters["FT"]).XmlInnerText)
                    {
                        long excelRowStart = Convert.ToInt64(((Parameter)excelRow.Parameters["Start"]).XmlInnerText);
                        long excelRowNPOINTS = Convert.ToInt64(((Parameter)excelRow.Parameters["NPOINTS"]).XmlInnerText);
                        // NPOINTS must match as well, so a worksheet row with the same Start but a
                        // different size is left unmatched.
                        if (mapRowStart == excelRowStart && mapRowNPOINTS == excelRowNPOINTS )
                        {
                            ((Parameter)mapRow.Parameters["DBAND"]).CellValue = ((Parameter)mapRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)excelRow.Parameters["DBAND"]).XmlInnerText;
                
                            ((Parameter)mapRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excelRow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mapRow.Parameters["SELREQ"]).CellValue = ((Parameter)mapRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mapRow.Parameters["SELREQ"]).XmlInnerText); 

                            ((Parameter)mapRow.Parameters["INDEX"]).CellValue = ((Parameter)mapRow.Parameters["INDEX"]).XmlInnerText = ((Parameter)excelRow.Parameters["INDEX"]).XmlInnerText;
                            ((Parameter)mapRow.Parameters["Cmts"]).CellValue =  ((Parameter)mapRow.Parameters["Cmts"]).XmlInnerText = ((Parameter)excelRow.Parameters["Cmts"]).XmlInnerText;
                            mappedList.Add(mapRow);
                            // The break must follow the removal immediately. Continuing to
                            // enumerate a List after changing it throws InvalidOperationException,
                            // and the break also limits each mapped row to one worksheet match.
                            excelRowsToUpdate.Remove(excelRow);
                            break;
                        }                        
                    }
                }
            }
            return mappedList;
        }

    }
}
