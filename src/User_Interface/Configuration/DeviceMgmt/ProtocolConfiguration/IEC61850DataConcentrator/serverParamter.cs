/*
 * Builds the connection parameters for one named IED as Parameter objects keyed by name. These are
 * report scan interval, keep-alive interval, timeout and retries, report buffer size and an SCL
 * file path, plus a Communication heading and the address and selector fields. The constructor
 * stores the IED name, fills the key-to-column table, and then creates the parameters, each
 * reading its RowColIndex from that table. The general items also carry XML mapping: a Type
 * attribute equal to their key, a node name and an index. The address and selector fields set none
 * of these, and the heading sets empty ones.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    public class serverParamter : GenericObject
    {
        /// <summary>
        /// Key-to-column map. Every key looked up in InitializeParameters must be present here, or
        /// the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> RowColIndexTable;
		/// <summary>
		/// Serves as both the heading's key and its visible header text, so the two change
		/// together.
		/// </summary>
		private const string Communication = "Communication";
        private string IEDname = string.Empty;

        public serverParamter(string cnv)
        {
            // Stored before InitializeParameters runs, because the IEDNAME cell copies this value.
            IEDname = cnv;
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int Index = 0;
			// SCLFILEPATH gets -1 without advancing Index, so it takes no column position and
			// IEDNAME starts at 0.
			RowColIndexTable.Add("SCLFILEPATH", -1);
            // The remaining positions run IEDNAME 0, ACCESSPT 1, RPTSCN 2, KEEPALIVEINT 3, TIMEOUT
            // 4, MAXRETRY 5, RCBBFSZ 6, Communication 7, IPADDRESS 8, and so on to AEQUALIFIER 13.
            // By index, the heading sits between the general items and the address fields.
            RowColIndexTable.Add("IEDNAME", Index++);
            RowColIndexTable.Add("ACCESSPT", Index++);
            RowColIndexTable.Add("RPTSCN", Index++);
            RowColIndexTable.Add("KEEPALIVEINT", Index++);
            RowColIndexTable.Add("TIMEOUT", Index++);
            RowColIndexTable.Add("MAXRETRY", Index++);
            RowColIndexTable.Add("RCBBFSZ", Index++);
            RowColIndexTable.Add(Communication, Index++);
            RowColIndexTable.Add("IPADDRESS", Index++);
            RowColIndexTable.Add("PSEL", Index++);
            RowColIndexTable.Add("SSEL", Index++);
            RowColIndexTable.Add("TSEL", Index++);
            RowColIndexTable.Add("APTITLE", Index++);
            RowColIndexTable.Add("AEQUALIFIER", Index++);
        }
        public override void InitializeParameters()
        {
            // Parameters are added in a different order from their positions: SCLFILEPATH is added
            // fourth with position -1, and Communication is added last with position 7. The order
            // of entries in Parameters therefore does not give the column order; RowColIndex does.
            Parameter tempParam         = new Parameter();
			
			tempParam.Key               = "IEDNAME";
            tempParam.CellValue         = IEDname;
            tempParam.DisplayControl    = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = false;
            tempParam.IsHeading         = false;
            tempParam.HeaderText        = "IED Name";
            // The XML inner text stays empty here even though the cell holds the IED name, unlike
            // the numeric items below, whose inner text starts equal to their cell value.
            tempParam.XmlInnerText      = string.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex       = RowColIndexTable[tempParam.Key];
            // In every XML-mapped parameter here the node name is "P" followed by XmlIndex + 1:
            // index 2 gives P3, 8 gives P9, and 13 gives P14.
            tempParam.XmlIndex          = 2;
            tempParam.XmlNodeName       = "P3";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key               = "ACCESSPT";
            tempParam.CellValue         = "AccessPoint1";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = true;
            tempParam.IsHeading         = false;
            tempParam.HeaderText        = "Acess Point Name";
            tempParam.XmlInnerText      = string.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex       = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex          = 3;
            tempParam.XmlNodeName       = "P4";
            Parameters.Add(tempParam.Key, tempParam);
            
            tempParam = new Parameter();
            tempParam.Key               = "RPTSCN";
            tempParam.CellValue         = "2";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            // This range matches the bounds in the header text, 1 to 65535. The same pairing holds
            // for keep-alive interval (0 to 60000), timeout (1 to 100) and buffer size (1 to 100).
            tempParam.DisplayList.Add(new TextBoxRange(1, 65535));
            tempParam.IsCellEnabled     = false;
            tempParam.IsHeading         = false;
            tempParam.HeaderText        = "Report Scan Interval (1 - 65535 msec)";
            // Starts equal to the cell value "2", as with KEEPALIVEINT "0", TIMEOUT "3", MAXRETRY
            // "3" and RCBBFSZ "10".
            tempParam.XmlInnerText      = "2";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex       = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex          = 4;
            tempParam.XmlNodeName       = "P5";
            Parameters.Add(tempParam.Key, tempParam);
            
            
            tempParam = new Parameter();
            tempParam.Key               = "SCLFILEPATH";
            tempParam.CellValue         = string.Empty;
            // This is a file-open control. IsCellEnabled is not set for this parameter, so it
            // keeps whatever value a new Parameter starts with.
            tempParam.DisplayControl = GridViewControlType.FILEOPEN;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "SCL File Path";
            tempParam.XmlInnerText = string.Empty;
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 8;
            tempParam.XmlNodeName = "P9";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "KEEPALIVEINT";
            tempParam.CellValue = "0";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(0, 60000));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Interval (0 - 60000 sec)";
            tempParam.XmlInnerText = "0";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 10;
            tempParam.XmlNodeName = "P11";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "TIMEOUT";
            tempParam.CellValue = "3";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 100));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Time Out (1 - 100 sec)";
            tempParam.XmlInnerText = "3";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 11;
            tempParam.XmlNodeName = "P12";
            Parameters.Add(tempParam.Key, tempParam);
            
            tempParam = new Parameter();
            tempParam.Key = "MAXRETRY";
            tempParam.CellValue = "3";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers the retry counts "1" through "10" as combo choices, and the starting value
            // "3" is among them.
            for (int i = 1; i <= 10; i++)
            {
                tempParam.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Keep Alive Retries";
            tempParam.XmlInnerText = "3";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 12;
            tempParam.XmlNodeName = "P13";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "RCBBFSZ";
            tempParam.CellValue = "10";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.DisplayList.Add(new TextBoxRange(1, 100));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Buffer Size For Report (in KB)";
            tempParam.XmlInnerText = "10";
            tempParam.XmlAttributes.Add("Type", tempParam.Key);
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = 13;
            tempParam.XmlNodeName = "P14";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            // The address and selector fields from here on are editable, and they set no XML
            // attributes, index or node name.
            tempParam.Key = "IPADDRESS";
            tempParam.CellValue = "10.0.0.3";
            tempParam.DisplayControl = GridViewControlType.IPADDRESS;
            tempParam.IsCellEnabled = true;
            tempParam.HeaderText = "IP Address";
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "PSEL";
            tempParam.CellValue = "00000001";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = true;
            tempParam.HeaderText = "P-Sel";
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "0001";
            tempParam.Key = "SSEL";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = true;
            tempParam.HeaderText = "S-Sel";
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "0001";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.Key = "TSEL";
            tempParam.HeaderText = "T-Sel";
            tempParam.IsCellEnabled = true;
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "1,3,9999,23";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.Key = "APTITLE";
            tempParam.IsCellEnabled = true;
            tempParam.HeaderText = "AP-Title";
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "23";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.Key = "AEQUALIFIER";
            tempParam.IsCellEnabled = true;
            tempParam.HeaderText = "AE-Qualifier";
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

			// Heading row with no value and no attributes, XmlIndex -1 and an empty node name. The
			// index table places it at position 7, after RCBBFSZ and before IPADDRESS.
			tempParam = new Parameter();
			tempParam.Key               = Communication;
            tempParam.CellValue         = string.Empty;
            tempParam.DisplayControl    = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = false;
            tempParam.IsHeading         = true;
            tempParam.HeaderText        = tempParam.Key;
            tempParam.XmlInnerText      = string.Empty;
            tempParam.RowColIndex       = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex          = -1;
            tempParam.XmlNodeName       = string.Empty;
            Parameters.Add(tempParam.Key, tempParam);
        }
    }
}
