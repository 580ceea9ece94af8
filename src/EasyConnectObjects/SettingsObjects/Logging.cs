/*
 * Holds a device's logging settings as grid parameters under a parent element: communication log
 * switch and directory, protocol log file size, diagnostic logging switch, mode and period, PDC
 * logging, log entry count and log filter. The constructor attaches the element to its parent,
 * builds the row table, then creates the parameters, which take their rows from that table.
 * ModifyParameter applies an edited XML value. For three switch-like keys it also unlocks, locks
 * or resets dependent parameters and returns them in its changed list. XML order and grid row
 * order differ because two parameters have no grid row.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using log4net;
using log4net.Config;
using System.Windows.Forms;
using EasyConnect.Configuration;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    public class Logging : GenericObject
    {
        //Must maintain the Row numbering
        Dictionary<string, int> RowColIndexTable;
        public Logging(GenericObject parent)
        {
            this.ElementType = GlobalData.ElementType.Logging;
            string level4ID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines the element type with the device ID read from the parent's key.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, level4ID);

            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            // The name is the element type's enum name rather than a value from the caller.
            this.Name = Convert.ToString(this.ElementType);

            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            // Index advances only for keys that get a row, which gives ENINTNLOG 0, INTNLLOGDIR 1,
            // ENSYSLOG 2, SYSLOGUPDATEMODE 3, SYSLOGPERIOD 4, ENPDCLOG 5 and LOGELMNTS 6.
            int Index = 0;
            this.RowColIndexTable.Add("ENINTNLOG", Index++);
            this.RowColIndexTable.Add("INTNLLOGDIR", Index++);
            // -1 marks a parameter with no grid row. It is still added to the table so the lookup
            // in InitializeParameters finds it instead of throwing.
            this.RowColIndexTable.Add("PROTLOGFILESIZE", -1);
            this.RowColIndexTable.Add("ENSYSLOG", Index++);
            this.RowColIndexTable.Add("SYSLOGUPDATEMODE", Index++);
            this.RowColIndexTable.Add("SYSLOGPERIOD", Index++);
            this.RowColIndexTable.Add("ENPDCLOG", Index++);
            this.RowColIndexTable.Add("LOGELMNTS", Index++);
            this.RowColIndexTable.Add("LOGFILTER", -1);

        }
        public override void InitializeParameters()
        {
            // XmlIndex counts every parameter in creation order, including the two with row -1, so
            // XML positions run from 0 to 8 while rows stop at 6. For example, LOGELMNTS is XML 7
            // on row 6, and LOGFILTER is XML 8 on row -1.
            int XmlIndex = 0;

            Parameter objParam = new Parameter();
            objParam.Key = "ENINTNLOG";
            // The combo maps display text to XML value, with Enable as 1 and Disable as 0.
            // CellValue and XmlInnerText are set separately below and must stay a matching pair.
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            objParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Communication Log";
            objParam.XmlIndex = XmlIndex++;
            objParam.CellValue = "Disable";
            objParam.XmlInnerText = "0";
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "INTNLLOGDIR";
            objParam.CellValue = "/tmp/";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            // The directory starts locked because ENINTNLOG starts at 0; ModifyParameter unlocks
            // it only when ENINTNLOG becomes 1.
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Internal Log Directory";
            objParam.XmlIndex = XmlIndex++;
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "PROTLOGFILESIZE";
            objParam.CellValue = "512";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Protocol Log File Size";
            objParam.XmlIndex = XmlIndex++;
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "ENSYSLOG";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            objParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Diagnostic Logging";
            objParam.XmlIndex = XmlIndex++;
            objParam.CellValue = "Disable";
            objParam.XmlInnerText = "0";
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "SYSLOGUPDATEMODE";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("Event", "1"));
            objParam.DisplayList.Add(new ComboBoxRange("Periodic", "2"));
            // The mode starts locked because ENSYSLOG starts at 0. Event is XML 1 and Periodic is
            // XML 2.
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Diagnostic Logging Mode";
            objParam.XmlIndex = XmlIndex++;
            objParam.CellValue = "Event";
            objParam.XmlInnerText = "1";
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "SYSLOGPERIOD";
            objParam.CellValue = "5";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            // The range entry bounds the period to 1 through 1440, and the cell stays locked until
            // the mode is set to Periodic.
            objParam.DisplayList.Add(new TextBoxRange(1, 1440));
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Diagnostic Log Period(1-1440 Minutes)";
            objParam.XmlIndex = XmlIndex++;
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);


            objParam = new Parameter();
            objParam.Key = "ENPDCLOG";
            objParam.DisplayControl = GridViewControlType.COMBOBOX;
            objParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            objParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "PDC Logging";
            objParam.XmlIndex = XmlIndex++;
            objParam.CellValue = "Disable";
            objParam.XmlInnerText = "0";
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "LOGELMNTS";
            objParam.CellValue = "200";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            // The entry count is bounded to 50 through 5000.
            objParam.DisplayList.Add(new TextBoxRange(50, 5000));
            objParam.IsCellEnabled = true;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Log Entries";
            objParam.XmlIndex = XmlIndex++;
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);

            objParam = new Parameter();
            objParam.Key = "LOGFILTER";
            // The filter starts at 7 with a range of 0 through 1000, and its cell cannot be
            // edited.
            objParam.CellValue = "7";
            objParam.DisplayControl = GridViewControlType.TEXTBOX;
            objParam.DisplayList.Add(new TextBoxRange(0, 1000));
            objParam.IsCellEnabled = false;
            objParam.IsHeading = false;
            objParam.RowColIndex = this.RowColIndexTable[objParam.Key];
            objParam.HeaderText = "Log Filter";
            objParam.XmlIndex = XmlIndex++;
            objParam.XmlInnerText = objParam.CellValue;
            objParam.XmlNodeName = objParam.Key;
            this.Parameters.Add(objParam.Key, objParam);
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode = UpdateType.MODIFY)
        {
            // The changed list holds only dependent parameters, never param itself. Each rule
            // tests the XML value, so it checks for "1" even though the grid shows Enable.
            changedParamList = new List<Parameter>();
            if (param.Key == "ENINTNLOG")
            {
                Parameter INTNLLOGDIR = (Parameter)this.Parameters["INTNLLOGDIR"];
                if (newXmlValue == "1")
                {
                    INTNLLOGDIR.IsCellEnabled = true;
                }
                else
                {
                    // Any value other than 1 resets the directory to /tmp/ in both cell and XML
                    // text and locks it. The directory is listed as changed in either branch.
                    INTNLLOGDIR.CellValue = INTNLLOGDIR.XmlInnerText = "/tmp/"; INTNLLOGDIR.IsCellEnabled = false;
                }

                changedParamList.Add(INTNLLOGDIR);
            }
            if (param.Key == "ENSYSLOG")
            {
                Parameter SYSLOGUPDATEMODE = (Parameter)this.Parameters["SYSLOGUPDATEMODE"];
                Parameter SYSLOGPERIOD = (Parameter)this.Parameters["SYSLOGPERIOD"];
                // Turning diagnostic logging on unlocks only the mode. The period stays locked
                // until the mode is set to 2.
                if (newXmlValue == "1")
                {
                    SYSLOGUPDATEMODE.IsCellEnabled = true;
                }
                else
                {
                    // Turning it off resets the mode to Event (XML 1) and the period to 60, and
                    // locks both. For example, ENSYSLOG 1 with mode 2 and period 30, followed by
                    // ENSYSLOG 0, leaves mode 1 and period 60. Both parameters are listed as
                    // changed either way.
                    SYSLOGUPDATEMODE.CellValue ="Event";
                    SYSLOGUPDATEMODE.XmlInnerText = "1";
                    SYSLOGUPDATEMODE.IsCellEnabled = false;


                    SYSLOGPERIOD.XmlInnerText = SYSLOGPERIOD.CellValue = "60";
                    SYSLOGPERIOD.IsCellEnabled = false;
                }
                changedParamList.Add(SYSLOGUPDATEMODE);
                changedParamList.Add(SYSLOGPERIOD);
            }
            if (param.Key == "SYSLOGUPDATEMODE")
            {
                Parameter SYSLOGPERIOD = (Parameter)this.Parameters["SYSLOGPERIOD"];

                // Only Periodic (2) unlocks the period. Event or any other value resets the period
                // to 60 and locks it.
                if (newXmlValue == "2")
                {
                    SYSLOGPERIOD.IsCellEnabled = true;
                }
                else
                {
                    SYSLOGPERIOD.XmlInnerText = SYSLOGPERIOD.CellValue = "60";
                    SYSLOGPERIOD.IsCellEnabled = false;
                }
                changedParamList.Add(SYSLOGPERIOD);
            }

            // The edited parameter is written last, after its dependents. No range is checked
            // here, and the result is always true.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            return true;
        }
    }
}
