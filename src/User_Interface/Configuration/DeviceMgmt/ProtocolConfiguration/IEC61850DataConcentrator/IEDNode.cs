/*
 * Builds the grid row for one IED as Parameter objects keyed by name, each tied to a fixed column
 * position. The constructor stores the caller's device list, fills the key-to-column table,
 * creates the nine parameters (each looking up its column there), and then marks the node
 * selected. The last column offers every logical device passed in as a "device_ld" choice, with
 * all of them listed as its starting value.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    public class IEDNode : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its column position. It must be filled before any parameter
        /// is created, because each one reads its RowColIndex from here and a missing key makes the
        /// Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, int>           rowColIndexTable;
        /// <summary>
        /// Maps each device name to its logical-device names. The constructor replaces this empty
        /// dictionary with the caller's, so a null argument fails when the PG column iterates it.
        /// </summary>
        public Dictionary<string, List<string>> lDeviceList = new Dictionary<string, List<string>>();
        public Boolean IsSelcted = false;
        public IEDNode(Dictionary<string, List<string>> lDevList)
        {
            // Order matters: the list must be stored before InitializeParameters, which reads it
            // to build PG.
            this.lDeviceList = lDevList;
            InitRowColIndexTable();
            InitializeParameters();
            IsSelcted = true;
        }
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Post-increment hands out consecutive positions from 0: SLNO is 0, IEDNAME is 1, and
            // so on up to PG at 8. Inserting a key therefore shifts every later column.
            int Index = 0;
            rowColIndexTable.Add("SLNO", Index++);
            rowColIndexTable.Add("IEDNAME", Index++);
            rowColIndexTable.Add("IPADDRESS", Index++);
            rowColIndexTable.Add("PSEL", Index++);
            rowColIndexTable.Add("SSEL", Index++);
            rowColIndexTable.Add("TSEL", Index++);
            rowColIndexTable.Add("APTITLE", Index++);
            rowColIndexTable.Add("AEQUALIFIER", Index++);
            rowColIndexTable.Add("PG", Index++);
            
        }
        public override void InitializeParameters()
        {
            Parameter tempParam = new Parameter();
			
            tempParam.Key               = "SLNO";
            tempParam.CellValue         = string.Empty;
            tempParam.DisplayControl    = GridViewControlType.TEXTBOX;
            // SLNO, IEDNAME and PG are read-only cells, while the address and selector columns are
            // editable.
            tempParam.IsCellEnabled     = false;
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            tempParam.HeaderText        = "SLNO:";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
			tempParam.Key               = "IEDNAME";
            tempParam.CellValue         = "192.168.0.121";
            tempParam.DisplayControl    = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = false;
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            tempParam.HeaderText        = "IED/Device Name";
            Parameters.Add(tempParam.Key, tempParam);

            tempParam= new Parameter();
            tempParam.Key               = "IPADDRESS";
            tempParam.CellValue         = "192.168.0.121";
            tempParam.DisplayControl	= GridViewControlType.IPADDRESS;
            tempParam.IsCellEnabled     = true;
            tempParam.HeaderText        = "IP Address";
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key               = "PSEL";
            tempParam.CellValue         = "00000001";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = true;
            tempParam.HeaderText        = "P-Sel";
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue         = "0001";
            tempParam.Key               = "SSEL";
            tempParam.DisplayControl    = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled     = true;
            tempParam.HeaderText        = "S-Sel";
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue	        = "0001";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            tempParam.Key               = "TSEL";
            tempParam.HeaderText        = "T-Sel";
            tempParam.IsCellEnabled     = true;
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);
            
            tempParam = new Parameter();
            tempParam.CellValue	        = "1,3,9999,23";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            tempParam.Key               = "APTITLE";
            tempParam.IsCellEnabled     = true;
            tempParam.HeaderText        = "AP-Title";
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);
            
            tempParam = new Parameter();
            tempParam.CellValue	        = "23";
            tempParam.DisplayControl	= GridViewControlType.TEXTBOX;
            tempParam.Key               = "AEQUALIFIER";
            tempParam.IsCellEnabled     = true;
            tempParam.HeaderText        = "AE-Qualifier";
            tempParam.RowColIndex       = rowColIndexTable[tempParam.Key];
            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.Key = "PG";
            // This is a checked combo box whose choices are every device/logical-device pair.
            tempParam.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            tempParam.IsCellEnabled = false;
            tempParam.HeaderText = "Profile Generator";
            tempParam.RowColIndex = rowColIndexTable[tempParam.Key];

            // Walks each device and each of its logical devices in enumeration order, adding the
            // choice "key_ld" and appending the same text plus a comma. For example, {"IED1":
            // ["LD0","LD1"]} yields two choices and the text "IED1_LD0,IED1_LD1,".
            foreach (var iedData in lDeviceList)
            {
                foreach (string ldName in iedData.Value)
                {
                    tempParam.DisplayList.Add(new ComboBoxRange(iedData.Key + "_" + ldName));
                    tempParam.CellValue = tempParam.CellValue + iedData.Key + "_" + ldName + ",";
                }
            }
            // Drops the trailing comma, giving "IED1_LD0,IED1_LD1". The check skips the trim on an
            // empty value, where Substring(0, -1) would throw ArgumentOutOfRangeException.
            if (!string.IsNullOrEmpty(tempParam.CellValue))
                tempParam.CellValue = tempParam.CellValue.Substring(0, tempParam.CellValue.Length - 1);
            Parameters.Add(tempParam.Key, tempParam);
        }
    }
}
