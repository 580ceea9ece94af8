/*
 * Models a slave station node of the IEC_101_Slave protocol inside a configuration tree: the
 * constructor attaches the node to its parent, finds the converter above it, lays out grid rows
 * and then builds a keyed set of parameters, each holding a display value, an XML value, an editor
 * control and its allowed range. A group of those parameters depends on the parent's ENDESA value,
 * and MITEVT governs the three parameters created right after it. A change to IOA replaces the
 * ADDRESS range of the profile and mapped rows under the object passed in, and IsRowOverlapped
 * later reads that same range when checking a row's address block against rows with the same ASDU.
 * CanMap, GetDestinationProtocolTypes and getUsedAddress supply the type lists, address range and
 * occupied address blocks used when rows are mapped onto this station.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;




namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Holds two pieces of per-node state besides the inherited parameters: the grid row table
    /// built once in the constructor and the converter ancestor captured there. Both are read later
    /// by InitializeParameters.
    /// </summary>
    class IEC101SlaveStation : Station
    {
        /// <summary>
        /// The four heading captions serve as the visible text, as the key in rowColIndexTable and
        /// as the key in Parameters. Changing one constant changes all three together, so they stay
        /// consistent.
        /// </summary>
        private const string HeadingLinkLayer = "Link Layer";
        private const string ASDUTypeSpecificCyclicIntervals = "ASDU Type Specific Cyclic Intervals";
        private const string HeadingEventConfiguration = "Event Configuration";
        private const string HeadingCommandTermination = "Command Termination";
        /// <summary>
        /// Maps each parameter key or heading caption to the grid row the parameter is placed on.
        /// Keys with -1 get no counted position. A key missing here makes InitializeParameters
        /// throw when it looks the key up.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Nearest Converter ancestor, found once in the constructor. InitializeParameters reads
        /// its converterType, so the node has to sit below a converter when it is built.
        /// </summary>
        Converter converterObj;
        
        /// <summary>
        /// Registers the new node with its parent before building parameters. InitializeParameters
        /// reads the parent's ENDESA and the converter found here, so the order matters.
        /// </summary>
        public IEC101SlaveStation(GenericObject parent, uint stationNo)
        {

            this.ElementType = ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("IEC_101_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_101_Slave");
            // The new key is derived from the device ID in the parent's key, so the parent must
            // already have its own Elementkey set.
            string parentProtocol = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentProtocol);
            this.StationNo = stationNo;
            // The default name comes from the station number, so station 3 becomes "Node_3". The
            // display name starts as the same text.
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            // The node joins the parent's child list before any parameter exists, so the parent
            // briefly holds a child whose Parameters are still empty.
            parent.ChildList.Add(this);
            // This lookup runs after Parent is assigned above, because the converter is searched
            // for among this node's ancestors.
            converterObj = (Converter)GetParent(ElementType.Converter);

            // The row table must be filled first, since every parameter created by
            // InitializeParameters indexes it by key.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Assigns grid rows in insertion order with a running counter, so each heading lands
        /// directly above its group. For example Link Layer gets 0, LA 1, ASDUS 2, and so on up to
        /// GILOCK at 34. The order here sets grid layout only. It differs from the creation order
        /// in InitializeParameters, which sets XmlIndex. ASDUADDR sits above MASDU here but is
        /// created after it there.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Dictionary.Add throws on a repeated key, so each key may appear only once in this
            // table.
            this.rowColIndexTable = new Dictionary<string, int>();
            int startIndex = 0;
            this.rowColIndexTable.Add(HeadingLinkLayer, startIndex++);

            this.rowColIndexTable.Add("LA", startIndex++);
            this.rowColIndexTable.Add("ASDUS", startIndex++);
            this.rowColIndexTable.Add("COT", startIndex++);
            this.rowColIndexTable.Add("IOA", startIndex++);
            this.rowColIndexTable.Add("ASDUADDR", startIndex++);
            this.rowColIndexTable.Add("MASDU", startIndex++);
            this.rowColIndexTable.Add("CI", startIndex++);
            this.rowColIndexTable.Add("STOUT", startIndex++);
            this.rowColIndexTable.Add("ENCLKSYNC", startIndex++);
            // The second heading takes the next counted row, 10, so CIMNBS1 through CIMIT follow
            // at 11 to 14.
            this.rowColIndexTable.Add(ASDUTypeSpecificCyclicIntervals, startIndex++);
            this.rowColIndexTable.Add("CIMNBS1", startIndex++);
            this.rowColIndexTable.Add("CIMNBS2", startIndex++);
            this.rowColIndexTable.Add("CIMST", startIndex++);
            this.rowColIndexTable.Add("CIMIT", startIndex++);
            // The event heading takes row 15. The scaled analog pair ANVSE and ANSESMODE is placed
            // above the normalized pair NANE and ANNESMODE here, the reverse of their creation
            // order.
            this.rowColIndexTable.Add(HeadingEventConfiguration, startIndex++);    
            this.rowColIndexTable.Add("NSPE", startIndex++);
            this.rowColIndexTable.Add("SESMODE", startIndex++);
            this.rowColIndexTable.Add("NDPE", startIndex++);
            this.rowColIndexTable.Add("DESMODE", startIndex++);
            this.rowColIndexTable.Add("NSPEVENTS", startIndex++);
            this.rowColIndexTable.Add("STESMODE", startIndex++);
            this.rowColIndexTable.Add("ANVSE", startIndex++);
            this.rowColIndexTable.Add("ANSESMODE", startIndex++);
            this.rowColIndexTable.Add("NANE", startIndex++);
            this.rowColIndexTable.Add("ANNESMODE", startIndex++);
            this.rowColIndexTable.Add("ANVFE", startIndex++);
            this.rowColIndexTable.Add("AFSESMODE", startIndex++);
            this.rowColIndexTable.Add("EVTS", startIndex++);
            this.rowColIndexTable.Add("EVNTCORRCTN", startIndex++);
            // The command termination heading takes row 30, followed by CSEAT, CMDAT, GITG and
            // GILOCK at 31 to 34.
            this.rowColIndexTable.Add(HeadingCommandTermination, startIndex++);
            this.rowColIndexTable.Add("CSEAT", startIndex++);
            this.rowColIndexTable.Add("CMDAT", startIndex++);
            this.rowColIndexTable.Add("GITG", startIndex++);
            this.rowColIndexTable.Add("GILOCK", startIndex++);

            // These five keys get -1 and do not advance startIndex, so the counted sequence goes
            // on unbroken from GILOCK at 34 to MITEVT at 35.
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
            this.rowColIndexTable.Add("LAS", -1);
            this.rowColIndexTable.Add("CITG", -1);
            this.rowColIndexTable.Add("CV", -1);
            // The last six parameters continue the count: MITEVT 35, MITEVTOUT 36, MITREFOUT 37,
            // MITRXRTUDELAY 38, INTRLK61850 39 and TSYNCDISABLE 40.
            this.rowColIndexTable.Add("MITEVT", startIndex++);
            this.rowColIndexTable.Add("MITEVTOUT", startIndex++);
            this.rowColIndexTable.Add("MITREFOUT", startIndex++);
            this.rowColIndexTable.Add("MITRXRTUDELAY", startIndex++);
            this.rowColIndexTable.Add("INTRLK61850", startIndex++);
            this.rowColIndexTable.Add("TSYNCDISABLE", startIndex++);
        }
        /// <summary>
        /// Builds 42 value parameters and then four heading parameters. Each value parameter pairs
        /// a display CellValue with a stored XmlInnerText, and for combo boxes the two can differ,
        /// such as "Enable" shown and "1" stored. Reads the parent's ENDESA, the converter type and
        /// the converter's TimeSync child, so all of these must exist when it runs.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndex starts at 0 and xmlNodeAttrCount at 1, and both advance once per value
            // parameter, so a parameter with XmlIndex k is named "P(k+1)". NODENO is 0 and "P1",
            // and TSYNCDISABLE ends at 41 and "P42". Inserting a parameter anywhere shifts the
            // index and node name of every parameter created after it.
            int xmlIndex = 0;
            int xmlNodeAttrCount = 1;

            // Node number: its stored value is the station number while its cell text stays empty
            // and locked. It has no counted grid row.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The station number is stored as text, so station 3 is written as "3".
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NODENO";
            this.Parameters.Add(param.Key, param);

            // Node state is fixed at "1" in both display and stored form and cannot be edited.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NSTATE";
            this.Parameters.Add(param.Key, param);

            // The link address accepts 0 to 65535 through its text box range and defaults to 1.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LA");
            param.RowColIndex = rowColIndexTable["LA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "LA";
            this.Parameters.Add(param.Key, param);

            // This parameter has no header text and an empty cell, but always stores "1". It has
            // no counted grid row.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LAS");
            param.RowColIndex = rowColIndexTable["LAS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "LAS";
            this.Parameters.Add(param.Key, param);

            // For the size combos below, display text and stored value are the same digit, so "2"
            // is shown and stored as "2".
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "ASDUS");
            param.RowColIndex = rowColIndexTable["ASDUS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ASDUS";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "COT Size";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "COT");
            param.RowColIndex = rowColIndexTable["COT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "COT";
            this.Parameters.Add(param.Key, param);

            // IOA Size offers 1, 2 or 3. ModifyInterDependentParameters and
            // GetDestinationProtocolTypes turn these into row address ceilings of 255, 65535 and
            // 16777215.
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IOA Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "IOA");
            param.RowColIndex = rowColIndexTable["IOA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "IOA";
            this.Parameters.Add(param.Key, param);


            // Max ASDU Size defaults to 252. ModifyParameter puts it back to that value when
            // ENDESA is not "Enable".
            param = new Parameter();
            param.CellValue = "252";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("123"));
            param.DisplayList.Add(new ComboBoxRange("252"));
            // This and the other parameters gated on the parent's ENDESA are editable only while
            // it reads "Enable". ModifyParameter resets them when it does not.
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Max ASDU Size";
            param.XmlInnerText = "252";
            param.XmlAttributes.Add("Type", "MASDU");
            param.RowColIndex = rowColIndexTable["MASDU"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "MASDU";
            this.Parameters.Add(param.Key, param);

            // The ASDU address uses the same 0 to 65535 text box range and default of 1 as the
            // link address.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "ASDUADDR");
            param.RowColIndex = rowColIndexTable["ASDUADDR"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ASDUADDR";
            this.Parameters.Add(param.Key, param);

            // The cyclic interval and the select timeout below share the 0 to 4294967 range and a
            // default of 10. Only the header text states the unit.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Cyclic Interval (0 – 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CI");
            param.RowColIndex = rowColIndexTable["CI"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CI";
            this.Parameters.Add(param.Key, param);

            // The clock valid period has a counted range but its grid row is -1.
            param = new Parameter();
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 70581));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Valid  Period (0 – 70581 min)";
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", "CV");
            param.RowColIndex = rowColIndexTable["CV"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CV";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (0 – 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "STOUT");
            param.RowColIndex = rowColIndexTable["STOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "STOUT";
            this.Parameters.Add(param.Key, param);

            // The combo maps "Accept" to "1" and "Reject" to "0". It starts as "Reject"/"0", and
            // IsCellEnabled is set only inside the branch below.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Accept", "1"));
            param.DisplayList.Add(new ComboBoxRange("Reject", "0"));
            param.CellValue = "Reject";
            param.XmlInnerText = "0";
            param.IsHeading = false;
            // Looks for a TimeSync child under the converter. Only when that child exists and its
            // TIMESYNC stored value is "8" or "0" does this parameter become editable. The null
            // test covers a lookup that returns no parameter.
            if (this.GetParent(ElementType.Converter).GetChild(ElementType.TimeSync) != null)
            {
                Parameter tsSynParameter = (Parameter)this.GetParent(ElementType.Converter).GetChild(ElementType.TimeSync).Parameters["TIMESYNC"];
                if (tsSynParameter != null && (tsSynParameter.XmlInnerText == "8" || tsSynParameter.XmlInnerText == "0"))
                {
                    // The value lines in this branch repeat the defaults set above, so the
                    // branch's only real effect is making the cell editable.
                    param.IsCellEnabled = true;
                    param.CellValue = "Reject";
                    param.XmlInnerText = "0";
                }
            }
            param.HeaderText = "Clock Synchronization";
            param.XmlAttributes.Add("Type", "ENCLKSYNC");
            param.RowColIndex = rowColIndexTable["ENCLKSYNC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ENCLKSYNC";
            this.Parameters.Add(param.Key, param);
            

            // The four cyclic intervals in this group default to 0 with a 0 to 4294967 range. They
            // all depend on ENDESA, and ModifyParameter sets them back to "0" when it is not
            // "Enable".
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Measured Value (S) Segment1 Cyclic Interval (0 – 4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMNBS1");
            param.RowColIndex = rowColIndexTable["CIMNBS1"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CIMNBS1";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Measured Value (S) Segment2 Cyclic Interval (0 – 4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMNBS2");
            param.RowColIndex = rowColIndexTable["CIMNBS2"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CIMNBS2";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Step Position Cyclic Interval (0 – 4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMST");
            param.RowColIndex = rowColIndexTable["CIMST"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CIMST";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Integrated Totals Cyclic Interval (0 – 4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIMIT");
            param.RowColIndex = rowColIndexTable["CIMIT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CIMIT";
            this.Parameters.Add(param.Key, param);


            // Each event buffer size below defaults to 100 with a text box range starting at 1.
            // Each is followed by a storage mode combo offering "SOE" or "Most Recent", which
            // stores the text it shows.
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Single point Event Buffer Size (1 – 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NSPE");
            param.RowColIndex = rowColIndexTable["NSPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NSPE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Single Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "SESMODE");
            param.RowColIndex = rowColIndexTable["SESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "SESMODE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double point Event Buffer Size (1 – 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NDPE");
            param.RowColIndex = rowColIndexTable["NDPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NDPE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Double Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "DESMODE");
            param.RowColIndex = rowColIndexTable["DESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "DESMODE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Step Position Point Event Buffer Size (1 - 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NSPEVENTS");
            param.RowColIndex = rowColIndexTable["NSPEVENTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NSPEVENTS";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Step Position Point Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "STESMODE");
            param.RowColIndex = rowColIndexTable["STESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "STESMODE";
            this.Parameters.Add(param.Key, param);

            // NANE and its storage mode are created before ANVSE here, so they receive the lower
            // XmlIndex values even though the grid shows them lower down.
            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Normalized) Event Buffer Size (0 - 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "NANE");
            param.RowColIndex = rowColIndexTable["NANE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "NANE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Normalized) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "ANNESMODE");
            param.RowColIndex = rowColIndexTable["ANNESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ANNESMODE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Scaled) Event Buffer Size (0 - 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "ANVSE");
            param.RowColIndex = rowColIndexTable["ANVSE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ANVSE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Scaled) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "ANSESMODE");
            param.RowColIndex = rowColIndexTable["ANSESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ANSESMODE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Float) Event Buffer Size (0 - 65535)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "ANVFE");
            param.RowColIndex = rowColIndexTable["ANVFE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "ANVFE";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "SOE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            param.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Analog Point (Float) Event Storage Mode";
            param.XmlInnerText = "SOE";
            param.XmlAttributes.Add("Type", "AFSESMODE");
            param.RowColIndex = rowColIndexTable["AFSESMODE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "AFSESMODE";
            this.Parameters.Add(param.Key, param);

            // The event time stamp combo stores the same text it shows, so the default stores "56
            // Bit Time Stamp" rather than a code.
            param = new Parameter();
            param.CellValue = "56 Bit Time Stamp";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp",
                                                    "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp",
                                                    "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Time Stamp";
            param.XmlInnerText = "56 Bit Time Stamp";
            param.XmlAttributes.Add("Type", "EVTS");
            param.RowColIndex = rowColIndexTable["EVTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "EVTS";
            this.Parameters.Add(param.Key, param);

            // The event time correction method is created locked, showing "No Correction" and
            // storing "0". The converter test below unlocks it.
            param = new Parameter();
            param.CellValue = "No Correction";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Based on Time Sync", "1"));
            param.DisplayList.Add(new ComboBoxRange("No Correction", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Time Correction Method";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVNTCORRCTN");
            param.RowColIndex = rowColIndexTable["EVNTCORRCTN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "EVNTCORRCTN";
            // Only the six converter types listed make the correction method editable. For any
            // other converterType it stays locked at its default.
            if (converterObj.converterType == ConverterList.SYNC2101M1 ||
                converterObj.converterType == ConverterList.SYNC2101M2 ||
                converterObj.converterType == ConverterList.SYNC2101M6 ||
                converterObj.converterType == ConverterList.SYNC2101M7 ||
                converterObj.converterType == ConverterList.SYNC2111M2 ||
                converterObj.converterType == ConverterList.SYNC2111M3)
            {
                param.IsCellEnabled = true;
            }
            this.Parameters.Add(param.Key, param);

            // Both command termination combos default to "Enable", stored as "1".
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CSE Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSEAT");
            param.RowColIndex = rowColIndexTable["CSEAT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CSEAT";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CMD Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CMDAT");
            param.RowColIndex = rowColIndexTable["CMDAT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CMDAT";
            this.Parameters.Add(param.Key, param);

            // The counter interrogation tag shares the three time stamp choices of GITG but has a
            // grid row of -1, while GITG sits at 34.
            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp", 
                                                    "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp", 
                                                    "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Interogation Time Tag";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "CITG");
            param.RowColIndex = rowColIndexTable["CITG"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "CITG";
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("24 Bit Time Stamp", 
                                                    "24 Bit Time Stamp"));
            param.DisplayList.Add(new ComboBoxRange("56 Bit Time Stamp", 
                                                    "56 Bit Time Stamp"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interogation Time Tag";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "GITG");
            param.RowColIndex = rowColIndexTable["GITG"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "GITG";
            this.Parameters.Add(param.Key, param);

            // Uninterrupted GI defaults to "Disable"/"0" and depends on ENDESA. ModifyParameter
            // resets it to "Disable" when ENDESA is not "Enable".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Uninterrupted GI";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "GILOCK");
            param.RowColIndex = rowColIndexTable["GILOCK"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "GILOCK";
            this.Parameters.Add(param.Key, param);

            // MITEVT drives the next three parameters. Setting it to "Enable" unlocks them, and
            // setting it to anything else restores their defaults and locks them, as long as
            // ENDESA reads "Enable".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Enable Integrated Totals Event Scan";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "MITEVT");
            param.RowColIndex = rowColIndexTable["MITEVT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "MITEVT";
            this.Parameters.Add(param.Key, param);

            // The scan period starts locked at 5, in a range of 1 to 60. Copying CellValue into
            // XmlInnerText works because a text box shows and stores the same text.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 60));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Integrated Totals Event Scan Period (1 - 60 min)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MITEVTOUT");
            param.RowColIndex = rowColIndexTable["MITEVTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "MITEVTOUT";
            this.Parameters.Add(param.Key, param);

            // The reference scan period offers fixed hour steps from 0 to 24 and starts locked at
            // 1. The disabling paths in ModifyParameter restore it to 1.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("4"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.DisplayList.Add(new ComboBoxRange("12"));
            param.DisplayList.Add(new ComboBoxRange("24"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Integrated Totals Reference Scan Period (hours)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MITREFOUT");
            param.RowColIndex = rowColIndexTable["MITREFOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            param.Key = "MITREFOUT";
            this.Parameters.Add(param.Key, param);

            // MITRXRTUDELAY
            param = new Parameter();
            param.Key = "MITRXRTUDELAY";
            param.HeaderText = "Receive From RTU Delay (0 – 60 seconds)";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 60));
            param.CellValue = "0";
            param.XmlInnerText = param.CellValue;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            this.Parameters.Add(param.Key, param);

            // INTRLK61850
            param = new Parameter();
            param.Key = "INTRLK61850";
            param.HeaderText = "Interlock for IEC 61850 Commands";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.CellValue = "Disable";
            param.XmlInnerText = "0";
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            this.Parameters.Add(param.Key, param);

            // TSYNCDISABLE
            param = new Parameter();
            param.Key = "TSYNCDISABLE";
            param.HeaderText = "Disable Time Synchronization on SNTP Synch";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.CellValue = "False";
            param.XmlInnerText = "0";
            param.IsCellEnabled = ((Parameter)Parent.Parameters["ENDESA"]).CellValue == "Enable";
            param.IsHeading = false;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeAttrCount++;
            this.Parameters.Add(param.Key, param);

        // Headings

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLinkLayer;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLinkLayer];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingLinkLayer;
            this.Parameters.Add(HeadingLinkLayer, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = ASDUTypeSpecificCyclicIntervals;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[ASDUTypeSpecificCyclicIntervals];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = ASDUTypeSpecificCyclicIntervals;
            this.Parameters.Add(ASDUTypeSpecificCyclicIntervals, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingEventConfiguration;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingEventConfiguration];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingEventConfiguration;
            this.Parameters.Add(HeadingEventConfiguration, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingCommandTermination;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingCommandTermination];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingCommandTermination;
            this.Parameters.Add(HeadingCommandTermination, param);
        }


        /// <summary>
        /// Stores the new value, then applies the dependencies that follow from the parent's
        /// ENDESA setting. This method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // ENDESA is read from the parent on every call, so the result follows the parent's
            // current value, not the value it had when this node was built.
            Parameter endesaParam = (Parameter)this.Parent.Parameters["ENDESA"];
            // The list starts empty and stays empty unless the MITEVT branch below adds to it.
            changedParamList = new List<Parameter>();
            // The display text comes from the new stored value. The MITEVT check below compares
            // this display text, not the stored value, against "Enable".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // While ENDESA is enabled, only a change to MITEVT updates other parameters.
            if (endesaParam.CellValue == "Enable")
            {
                if (param.Key == "MITEVT") // Enable Integrated Totals Event Scan
                {
                    Parameter param1 = (Parameter)this.Parameters["MITEVTOUT"];// Integrated Totals Event Scan Period
                    Parameter param2 = (Parameter)this.Parameters["MITREFOUT"];// Integrated Totals Reference Scan Period
                    Parameter param3 = (Parameter)this.Parameters["MITRXRTUDELAY"];// Receive From RTU Delay
                    // Turning the scan on only unlocks the three dependents and leaves whatever
                    // values they already hold.
                    if (param.CellValue == "Enable")
                    {
                        param1.IsCellEnabled = true;
                        param2.IsCellEnabled = true;
                        param3.IsCellEnabled = true;
                    }
                    else
                    {
                        // Turning the scan off puts back the defaults from InitializeParameters,
                        // 5, 1 and 0, before locking the three cells.
                        param1.CellValue = "5";
                        param1.XmlInnerText = param1.CellValue;
                        param2.CellValue = "1";
                        param2.XmlInnerText = param2.CellValue;
                        param3.CellValue = "0";
                        param3.XmlInnerText = param3.CellValue;
                        param1.IsCellEnabled = false;
                        param2.IsCellEnabled = false;
                        param3.IsCellEnabled = false;
                    }
                    // The three dependents are reported in both branches, so the caller receives
                    // them whether they were unlocked or reset.
                    changedParamList.Add(param1);
                    changedParamList.Add(param2);
                    changedParamList.Add(param3);
                }
            }
            else
            {
                // With ENDESA anything but "Enable", every ENDESA-dependent parameter is reset and
                // locked on each call, whichever parameter was changed. This branch adds nothing
                // to changedParamList.
                Parameter masdu = (Parameter)this.Parameters["MASDU"];
                Parameter param1 = (Parameter)this.Parameters["CIMNBS1"];
                Parameter param2 = (Parameter)this.Parameters["CIMNBS2"];
                Parameter param3 = (Parameter)this.Parameters["CIMST"];
                Parameter param4 = (Parameter)this.Parameters["CIMIT"];
                Parameter param5 = (Parameter)this.Parameters["GILOCK"];
                Parameter param6 = (Parameter)this.Parameters["MITEVT"];
                Parameter param7 = (Parameter)this.Parameters["MITEVTOUT"];
                Parameter param8 = (Parameter)this.Parameters["MITREFOUT"];
                Parameter param9 = (Parameter)this.Parameters["INTRLK61850"];
                Parameter param10 = (Parameter)this.Parameters["MITRXRTUDELAY"];
                Parameter param11 = (Parameter)this.Parameters["TSYNCDISABLE"];
                // A chained assignment runs right to left, so both the stored and the shown value
                // of MASDU become "252".
                masdu.XmlInnerText = masdu.CellValue = "252";
                // All five of these parameters end with "0" as both display and stored value.
                param1.CellValue = param1.XmlInnerText = 
                param2.CellValue = param2.XmlInnerText = 
                param3.CellValue = param3.XmlInnerText = 
                param4.CellValue = param4.XmlInnerText = 
                param10.CellValue = param10.XmlInnerText = "0";
                // GILOCK, MITEVT and INTRLK61850 all show "Disable" afterwards.
                param5.CellValue = param6.CellValue = param9.CellValue = "Disable";
                // One lookup on GILOCK serves all three because they share the same Enable/1,
                // Disable/0 list, so each stores the value mapped to "Disable".
                param9.XmlInnerText = param6.XmlInnerText = param5.XmlInnerText = param5.GetXmlValue(param5.CellValue);
                // The scan period and reference period get their creation defaults of 5 and 1
                // back.
                param7.XmlInnerText = param7.CellValue = "5";
                param8.XmlInnerText = param8.CellValue = "1";
                // All twelve parameters fetched above are locked, TSYNCDISABLE included.
                masdu.IsCellEnabled = 
                param1.IsCellEnabled = 
                param2.IsCellEnabled =
                param3.IsCellEnabled =
                param4.IsCellEnabled =
                param5.IsCellEnabled = 
                param6.IsCellEnabled = 
                param7.IsCellEnabled = 
                param8.IsCellEnabled = 
                param9.IsCellEnabled = param10.IsCellEnabled = param11.IsCellEnabled = false;
            }
            return true;
        }

        /// <summary>
        /// Reacts only to a change of IOA. For each profile or mapped row under genObj, it replaces
        /// the ADDRESS range with the ceiling for the new IOA size and records a ParamDependency.
        /// Any other key returns an empty list. Failures are reported by throwing, so the only
        /// value returned is true.
        /// </summary>
        public override bool ModifyInterDependentParameters(GenericObject genObj, Parameter param, out List<ParamDependency> changedParamList, UpdateType mode)
        {
            changedParamList = new List<ParamDependency>();
            // The ceilings are 255 for "1", 65535 for "2", and 16777215 for any other stored
            // value.
            if (param.Key == "IOA")
            {
                foreach (GenericObject pointObj in genObj.ChildList)
                {
                    // Only profile and mapped rows are handled. Other child types are left alone.
                    if (pointObj.ElementType == ElementType.ProfileRow || pointObj.ElementType == ElementType.MappedRow)
                    {
                        // Cuts the last three characters off the element type name, so ProfileRow
                        // gives "Profile" and MappedRow gives "Mapped". This short name is used in
                        // the error text.
                        string type = pointObj.ElementType.ToString().Substring(0, pointObj.ElementType.ToString().Length - 3);
                        Parameter param1 = (Parameter)pointObj.Parameters["ADDRESS"];
                        // Clearing first leaves the new range as the only entry, which
                        // IsRowOverlapped reads as DisplayList[0].
                        param1.DisplayList.Clear();
                        // The row's current stored address is kept as the old value for the
                        // dependency record and for the ceiling test.
                        string oldValue = param1.XmlInnerText;
                        bool cell = false;
                        param1.IsCellEnabled = true;
                        // The range is replaced before the address is tested. When the test
                        // throws, this row keeps the narrower range and rows handled earlier in
                        // the loop keep theirs. For example, switching IOA to "1" while a row
                        // holds address 300 throws here.
                        if (param.XmlInnerText == "1")
                        {
                            param1.DisplayList.Add(new TextBoxRange(1, 255));
                            if (Convert.ToInt32(oldValue) > 255)
                            { 
                                throw new Exception(Resource.youcantchangethevalueof + " " + param.HeaderText + 
                                                    " " + Resource.because + " " + type + " " + Resource.parameter + 
                                                    " " + param1.HeaderText + " " + Resource.dependsonthevalueof + 
                                                    " " + param.HeaderText + ".");
                            }
                        }
                        else if (param.XmlInnerText == "2")
                        {
                            // With IOA at "2" the ceiling is 65535, and an address of 70000 would
                            // throw.
                            param1.DisplayList.Add(new TextBoxRange(1, 65535));
                            if (Convert.ToInt32(oldValue) > 65535)
                            {
                                throw new Exception(Resource.youcantchangethevalueof + " " + param.HeaderText + 
                                                    " " + Resource.because + " " + type + " " + Resource.parameter + 
                                                    " " + param1.HeaderText + " " + Resource.dependsonthevalueof + 
                                                    " " + param.HeaderText + ".");
                            }
                        }
                        else
                        {
                            // For any other IOA value the widest range applies and no existing
                            // address is checked against it.
                            param1.DisplayList.Add(new TextBoxRange(1, 16777215));
                        }
                        // One dependency is recorded per row, carrying the row, its ADDRESS
                        // parameter and the address it held before the change.
                        ParamDependency pd = new ParamDependency(pointObj, param1, oldValue, cell);
                        changedParamList.Add(pd);
                    }
                }
            }
            return true;
        }
        


        /// <summary>
        /// Returns false only when the row fits its address range and overlaps no other row with
        /// the same ASDU. Every failure throws, so this method never returns true, and overlapWith
        /// is assigned only just before a throw. The caller's range must already sit at
        /// DisplayList[0] of the row's ADDRESS parameter.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter param1 = (Parameter)row.Parameters["ADDRESS"];
            TextBoxRange destinationType = (TextBoxRange)param1.DisplayList[0];
            long startAddress = Convert.ToInt64(param1.XmlInnerText);
            // The block covers NPOINTS addresses starting at ADDRESS. ADDRESS 10 with NPOINTS 5
            // gives 10 to 14.
            long endAddress = startAddress + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            // Only the upper bound is checked here. A block ending at 256 with the 1 to 255 range
            // throws.
            if (endAddress > destinationType.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + startAddress + 
                                    " - " + endAddress + " " + Resource.exceedstherangeofaddress + 
                                    " " + destinationType.minRange + " - " + destinationType.maxRange);
            }
            foreach (GenericObject genObj in this.ChildList)
            {
                if (genObj is Row)
                {
                    Row currentRow = (Row)genObj;
                    // Rows overlap only when their ASDU stored values match. Equal addresses under
                    // different ASDU values are allowed.
                    if (((Parameter)currentRow.Parameters["ASDU"]).XmlInnerText == 
                        ((Parameter)row.Parameters["ASDU"]).XmlInnerText)
                    {
                        // A row already in the child list is skipped by its own key. A row with an
                        // empty key is compared with every child.
                        if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == currentRow.Elementkey)
                        {
                            continue;
                        }
                        long destns = Convert.ToInt64(((Parameter)currentRow.Parameters["ADDRESS"]).XmlInnerText);
                        // The other row's block is built the same way as the candidate's, from its
                        // ADDRESS and NPOINTS.
                        long destnf = destns + Convert.ToInt64(((Parameter)currentRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        // The four tests together catch any intersection of the two closed ranges.
                        // For 10 to 14 against 12 to 20, the candidate's end 14 falls inside the
                        // other range, so they overlap.
                        if ((startAddress >= destns && startAddress <= destnf) ||
                            (endAddress >= destns && endAddress <= destnf) ||
                            (destns >= startAddress && destns <= endAddress) ||
                            (destnf >= startAddress && destnf <= endAddress))
                        {
                            overlapWith = currentRow; 
                            // Only the error text depends on which rows are profile rows: a
                            // profile row against a mapped row, a mapped row against a profile
                            // row, or two rows of the same kind.
                            if(row.IsProfileRow && !overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + startAddress +
                                                    " - " + endAddress + " " + 
                                                    Resource.overlapswithanalreadyconfiguredrowinthe + 
                                                    " " + ProtocolName + " " + displayName + 
                                                    " " + Resource.mapping);
                            }
                            else if(!row.IsProfileRow && overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + startAddress + 
                                                    " - " + endAddress + " " + 
                                                    Resource.overlapswithanalreadyconfiguredrowintheprofile + 
                                                    " " + currentRow.Name + " " + Resource.of + " " + displayName 
                                                    + " " + ProtocolName + ".");
                            }
                            throw new Exception(Resource.theselectedrange + " " + startAddress +
                                                " - " + endAddress + " " + 
                                                Resource.isoverlappedwithrange + " " + destns + 
                                                " - " + destnf);
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true when at least one destination type exists for the source row. A
        /// MasterStation parent or an "SNTP Peer" Client parent uses the row's own basic type. A
        /// SlaveStation parent maps digital and analog outputs to the input type lists. Any other
        /// parent, or any other type under a SlaveStation, yields a count of 0 and false.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int destinationCount = 0;
            BasicTypes type = mapFromRowObj.BasicType;
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                destinationCount = IEC101SlaveRowDataType.GetRowDataTypeList(type).Count;
            }
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (type == BasicTypes.DIGITAL_OUTPUT)
                {
                    destinationCount = IEC101SlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (type == BasicTypes.ANALOG_OUTPUT)
                {
                    destinationCount = IEC101SlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }
            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client &&
                     mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                destinationCount = IEC101SlaveRowDataType.GetRowDataTypeList(type).Count;
            }

            return destinationCount > 0;
        }
        public override ArrayList GetDestinationAddressHeader()
        {
            // A single address column header is returned, matching the single ADDRESS value each
            // row carries.
            return new ArrayList { "Information Object Address" };
        }
        /// <summary>
        /// Fills the destination types, the default type index, the address range and the used
        /// address blocks. The range follows the same IOA mapping as
        /// ModifyInterDependentParameters. An IOA stored value other than "1", "2" or "3" leaves
        /// Range at whatever AutoMapDestItem starts with.
        /// </summary>
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType, string protocolType)
        {
            AutoMapDestItem desItem;
            desItem = new AutoMapDestItem();
            desItem.DestnTypes = IEC101SlaveRowDataType.GetRowDataTypeList(basicType);
            desItem.DefTypeIndex = getDefaultTypeIndex(basicType);
            if (((Parameter)this.Parameters["IOA"]).XmlInnerText == "1")
            {
                desItem.Range = new TextBoxRange(1, 255);
            }
            else if (((Parameter)this.Parameters["IOA"]).XmlInnerText == "2")
            {
                desItem.Range = new TextBoxRange(1, 65535);
            }
            else if (((Parameter)this.Parameters["IOA"]).XmlInnerText == "3")
            {
                desItem.Range = new TextBoxRange(1, 16777215);
            }
            if (desItem.DestnTypes.Count > 0)
            {
                // With no protocol type given, the used addresses are those of the default type's
                // display text. An ANALOG_INPUT request therefore reads entry 3 of the type list
                // and needs at least four entries.
                if (protocolType.Equals(string.Empty)) desItem.UsedAddress = 
                    this.getUsedAddress(((ComboBoxRange)desItem.DestnTypes[desItem.DefTypeIndex]).displayText);
                else desItem.UsedAddress = this.getUsedAddress(protocolType);
            }
            return desItem;
        }
        /// <summary>
        /// Picks the preselected entry of the type list: 1 for digital input and output, 3 for
        /// analog input, 2 for analog output, and 0 for any other type.
        /// </summary>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            int i = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                    i = 1;
                    break;
                case BasicTypes.ANALOG_INPUT:
                    i = 3;
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    i = 2;
                    break;
            }
            return i;
        }
        /// <summary>
        /// Collects the address block of each profile or mapped row whose ASDU stored value equals
        /// type, keyed and sorted by start address. Rows at 10 with 5 points and at 1 with 3 points
        /// give {1: 3, 10: 14}. SortedList.Add throws when two matching rows share a start address.
        /// </summary>
        private SortedList getUsedAddress(string type)
        {
            SortedList sl = new SortedList();
            // The -1 starting values are always overwritten before they are added, so they never
            // reach the list.
            long startAddress = -1;
            long endAddress = -1;
            foreach (GenericObject genObj in this.ChildList)
            {
                if (genObj.ElementType == ElementType.MappedRow || genObj.ElementType == ElementType.ProfileRow)
                {
                    if (((Parameter)genObj.Parameters["ASDU"]).XmlInnerText == type)
                    {
                        startAddress = Convert.ToInt64(((Parameter)genObj.Parameters["ADDRESS"]).XmlInnerText);
                        endAddress = startAddress + Convert.ToInt64(((Parameter)genObj.Parameters["NPOINTS"]).XmlInnerText) - 1;
                        sl.Add(startAddress, endAddress);
                    }
                }
            }
            return sl;
        }
    }
}
