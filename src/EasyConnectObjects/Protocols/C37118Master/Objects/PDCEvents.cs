/*
 * Holds one PDC event definition as typed fields and mirrors them into a keyed set of Parameter
 * objects that carry XML node names, XML positions and inner text. The constructors fill a
 * key-to-column table first, then InitializeParameters creates one Parameter per key in a fixed
 * XML order. setInterXmlVal copies the fields into each parameter's XmlInnerText, and
 * setDataValues copies those texts back into the fields, so each is called in the direction the
 * data is moving. An event is built in one of two ways. It can be attached to a station parent,
 * where it registers itself as a child. It can also be built as a parentless default event, whose
 * tag name comes from setTagNameForDefaultEvents.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects
{
    public class PDCEvents : GenericObject
    {
        /// <summary>
        /// Set only by the parent constructor, by casting the parent. It stays null for events
        /// built with the two-string constructor, so setTagNameForDefaultEvents and getStation
        /// callers must allow for null.
        /// </summary>
        private C37118MasterStation station = null; //PMU Object will be stored in station
        /// <summary>
        /// Every key maps to -1, so each Parameter of this event gets RowColIndex -1. The table
        /// must hold every key that InitializeParameters looks up, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        public string TagName
        {
            get { return tagName; }
            set { tagName = value; }
        }

        public string Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        public string Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        public string Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        public string EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        public string Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public string Severity
        {
            get { return severity; }
            set { severity = value; }
        }

        public string PMU
        {
            get { return pmu; }
            set { pmu = value; }
        }

        public string RefPMU
        {
            get { return refPmu; }
            set { refPmu = value; }
        }

        public string PMUMeasurement
        {
            get { return pmuMeasure; }
            set { pmuMeasure = value; }
        }

        public string RefPMUMeasurement
        {
            get { return refPmuMeasure; }
            set { refPmuMeasure = value; }
        }

        /// <summary>
        /// IsEnabled and Enable both read and write the same enable field, so a value set through
        /// either one is seen through the other.
        /// </summary>
        public int IsEnabled
        {
            get { return enable; }
            set { enable = value; }
        }

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        public string PMUNodeID
        {
            get { return pmuNodeID; }
            set { pmuNodeID = value; }
        }

        public string RefPMUNodeID
        {
            get { return refPmuNodeID; }
            set { refPmuNodeID = value; }
        }

        public int Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public int IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        /// <summary>
        /// Text fields start empty, while event type, operation and severity start as "0".
        /// setInterXmlVal calls Trim on the operation, so Operation must not be null when it runs.
        /// </summary>
        private string tagName = string.Empty;
        private string desc = string.Empty;
        private string delay = string.Empty;
        private string threshold = string.Empty;
        private string eventType = "0";
        private string operation = "0";
        private string severity = "0";
        private string pmu = string.Empty;
        private string pmuMeasure = string.Empty;
        private string refPmu = string.Empty;
        private string refPmuMeasure = string.Empty;
        private string pmuNodeID = string.Empty;
        private string refPmuNodeID = string.Empty;
        private string eventID = string.Empty;
        private int enable = 0;
        private int isSelected = 0;
        /// <summary>
        /// Set to true only by the two-string constructor, and only after InitializeParameters has
        /// run. setXmlIndex reads it when numbering ENABLED.
        /// </summary>
        public bool isDefaultEvents=false;

        /// <summary>
        /// Parent must be a C37118MasterStation, or the cast throws InvalidCastException. The
        /// element key is built from the parent's device ID, and the event is added to the parent's
        /// ChildList before its parameters exist.
        /// </summary>
        public PDCEvents(GenericObject parent)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.PDCEvent;

            string id = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, id);
            this.Parent = parent;
            this.station = (C37118MasterStation)parent;
            Parent.ChildList.Add(this);
            // The index table must be filled before InitializeParameters, which reads a column
            // value for each key from it.
            InitRowColIndexTable();
            InitializeParameters();
            
        }

        /// <summary>
        /// Builds a default event with no parent, element key or station. Its tag name is derived
        /// later from EventID by setTagNameForDefaultEvents.
        /// </summary>
        public PDCEvents(string eventType, string eventID)
        {
            ProtocolType = ProtocolList.getProtocol("C_37118_Master");
            ElementType = ElementType.PDCEvent;
            InitRowColIndexTable();
            InitializeParameters();
            this.EventType = eventType;
            // This runs after InitializeParameters, so setXmlIndex saw the flag as false and
            // ENABLED was given XmlIndex 14 by this constructor too.
            this.isDefaultEvents = true;
            this.EventID = eventID;
        }

        /// <summary>
        /// Has an empty body here. It is virtual so that a derived type can supply its own saving.
        /// </summary>
        public virtual void Save(GenericObject parent, bool isModify)
        {

        }


        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            this.rowColIndexTable.Add("TAG", -1);
            this.rowColIndexTable.Add("TYPE", -1);
            this.rowColIndexTable.Add("COND", -1);
            this.rowColIndexTable.Add("THRSHLD", -1);
            this.rowColIndexTable.Add("DELAY", -1);
            this.rowColIndexTable.Add("DESC", -1);
            this.rowColIndexTable.Add("STN", -1);
            this.rowColIndexTable.Add("CHNM", -1);
            this.rowColIndexTable.Add("REFSTN", -1);
            this.rowColIndexTable.Add("REFCHNM", -1);
            this.rowColIndexTable.Add("NODEID", -1);
            this.rowColIndexTable.Add("REFNODEID", -1);
            this.rowColIndexTable.Add("SVRTY", -1);
            this.rowColIndexTable.Add("ENABLED", -1);
            this.rowColIndexTable.Add("SELECTED", -1);
        }

        /// <summary>
        /// Initializes all the Parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // A byte counter that is read, then incremented, in each block. This gives TAG 0, TYPE
            // 1, COND 2 and so on up to SELECTED 13, so moving a block changes the XML position of
            // every later parameter.
            byte xmlIndex = 0;

            // TAG
            param = new Parameter();
            param.Key = "TAG";
            // Always -1 here, since the index table holds -1 for every key.
            param.RowColIndex=rowColIndexTable[param.Key];
            param.XmlNodeName = param.Key;
            param.XmlIndex = xmlIndex++;
            this.Parameters.Add(param.Key, param);

            // Event type
            param = new Parameter();
            param.Key = "TYPE";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Operation
            param = new Parameter();
            param.Key = "COND";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Threshold
            param = new Parameter();
            param.Key = "THRSHLD";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Delay
            param = new Parameter();
            param.Key = "DELAY";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Description
            param = new Parameter();
            param.Key = "DESC";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // PMU
            param = new Parameter();
            param.Key = "STN";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // PMU Measurement
            param = new Parameter();
            param.Key = "CHNM";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Ref PMU
            param = new Parameter();
            param.Key = "REFSTN";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Ref PMU Measurement
            param = new Parameter();
            param.Key = "REFCHNM";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // PMU Node ID
            param = new Parameter();
            param.Key = "NODEID";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Ref PMU node ID
            param = new Parameter();
            param.Key = "REFNODEID";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Severity
            param = new Parameter();
            param.Key = "SVRTY";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Selected 
            param = new Parameter();
            param.Key = "SELECTED";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Enable
            param = new Parameter();
            param.Key = "ENABLED";
            param.RowColIndex = rowColIndexTable[param.Key];
            // Receives the counter value 14. ENABLED gets 14 unless isDefaultEvents is already
            // true, in which case it gets -1.
            setXmlIndex(param, xmlIndex);
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Copies the typed fields into each parameter's XmlInnerText. Only the operation is
        /// trimmed, and the two int flags are written as decimal strings, so enable 1 becomes "1".
        /// setDataValues performs the reverse copy.
        /// </summary>
        public void setInterXmlVal()
        {
            ((Parameter)Parameters["TAG"]).XmlInnerText = TagName;
            ((Parameter)Parameters["TYPE"]).XmlInnerText = EventType;
            ((Parameter)Parameters["COND"]).XmlInnerText = Operation.Trim();
            ((Parameter)Parameters["THRSHLD"]).XmlInnerText = Threshold;
            ((Parameter)Parameters["DELAY"]).XmlInnerText = Delay;
            ((Parameter)Parameters["DESC"]).XmlInnerText = Desc;
            ((Parameter)Parameters["STN"]).XmlInnerText = PMU;
            ((Parameter)Parameters["CHNM"]).XmlInnerText = PMUMeasurement;
            ((Parameter)Parameters["REFSTN"]).XmlInnerText = RefPMU;
            ((Parameter)Parameters["REFCHNM"]).XmlInnerText = refPmuMeasure;
            ((Parameter)Parameters["NODEID"]).XmlInnerText = PMUNodeID;
            ((Parameter)Parameters["REFNODEID"]).XmlInnerText = RefPMUNodeID;
            ((Parameter)Parameters["SVRTY"]).XmlInnerText = Severity;
            ((Parameter)Parameters["ENABLED"]).XmlInnerText = Convert.ToString(IsEnabled);
            ((Parameter)Parameters["SELECTED"]).XmlInnerText = Convert.ToString(IsSelected);
        }

        /// <summary>
        /// Writes the same raw value into both XmlInnerText and CellValue without any conversion.
        /// tagVal must be one of the keys that InitializeParameters added.
        /// </summary>
        public void setParamValue(string tagVal, string xmlValue)
        {
            Parameter param = (Parameter)Parameters[tagVal];
            param.XmlInnerText = xmlValue;
            param.CellValue = xmlValue;
        }

        /// <summary>
        /// Reads each parameter's XmlInnerText back into the typed fields, with keys matching those
        /// written by setInterXmlVal.
        /// </summary>
        public void setDataValues()
        {
            TagName = ((Parameter)Parameters["TAG"]).XmlInnerText;
            EventType = ((Parameter)Parameters["TYPE"]).XmlInnerText;
            Operation = ((Parameter)Parameters["COND"]).XmlInnerText;
            Threshold = ((Parameter)Parameters["THRSHLD"]).XmlInnerText;
            Delay = ((Parameter)Parameters["DELAY"]).XmlInnerText;
            Desc = ((Parameter)Parameters["DESC"]).XmlInnerText;
            PMU = ((Parameter)Parameters["STN"]).XmlInnerText;
            PMUMeasurement = ((Parameter)Parameters["CHNM"]).XmlInnerText;
            PMUNodeID = ((Parameter)Parameters["NODEID"]).XmlInnerText;
            RefPMU = ((Parameter)Parameters["REFSTN"]).XmlInnerText;
            RefPMUMeasurement = ((Parameter)Parameters["REFCHNM"]).XmlInnerText;
            RefPMUNodeID = ((Parameter)Parameters["REFNODEID"]).XmlInnerText;
            Severity = ((Parameter)Parameters["SVRTY"]).XmlInnerText;
            // Convert.ToInt32 throws FormatException on empty or non-numeric text, so ENABLED must
            // hold a number, such as "0" or "1", before this is called.
            IsEnabled = Convert.ToInt32(((Parameter)Parameters["ENABLED"]).XmlInnerText);
            string isSelected=((Parameter)Parameters["SELECTED"]).XmlInnerText;
            // SELECTED is converted only when its text is non-empty. Otherwise IsSelected keeps
            // whatever value it already had.
            if(!isSelected.Equals(string.Empty)){
            IsSelected = Convert.ToInt32(isSelected);
            }
        }

        /// <summary>
        /// Gives the parameter -1 for default events and the caller's counter value for other
        /// events.
        /// </summary>
        private void setXmlIndex(Parameter param, int xmlIndex)
        {
            if (isDefaultEvents)
            {
                param.XmlIndex = -1;
            }
            else
            {
                param.XmlIndex = xmlIndex++;
            }
        }

        /// <summary>
        /// Derives the tag name from EventID, and from the station when there is one.
        /// </summary>
        public void setTagNameForDefaultEvents()
        {
            if (station != null)
            {
                // With a station whose StationNo is 3 and an EventID of "5", TagName becomes "3_5"
                // and PMUNodeID becomes "3".
                TagName = station.StationNo + "_" + EventID;
                PMUNodeID = Convert.ToString(station.StationNo);
            }
            else
            {
                // With no station, the same EventID gives "Template5" with no separator, and
                // PMUNodeID is left unchanged.
                TagName = "Template" + EventID;
            }
        }

        /// <summary>
        /// Returns null for events built by the two-string constructor.
        /// </summary>
        public C37118MasterStation getStation()
        {
            return station;
        }
    }
}
