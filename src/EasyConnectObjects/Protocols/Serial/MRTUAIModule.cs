/*
 * Sets up a card for an MRTU master analog-input profile and fills a caller-supplied DataGridView
 * with its point rows. Both constructors store their arguments and then call display, so the grid
 * is ready as soon as the object exists. The grid is filled in one of three ways. With no children
 * and no loaded parameters, four default rows are created and saved. When a loadedParameters table
 * is present, rows are rebuilt from it and then saved. Otherwise the existing ChildList rows are
 * shown. Separate helpers fill an online grid, map row numbers to channel numbers, and list the
 * target data types allowed for a GPC code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Configuration;
using System.Collections;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;



namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
     class MRTUAIModule : GenericObject
     {
     
     private const string colRowNo = "PNO";
     private const string colRowNoText = "IO Channel No.";
     private const string colDBand = "DBAND";
     private const string colDBandText = "Dead Band";
     private const string colEvent = "EVENT";
     private const string colEventText = "Events";
     private const string colPolint = "POLINT";
     private const string colPolintText = "Polling Interval(1 - 3600 sec)";
     private const string colTAGNAME = "TAGNAME";
     private const string colTAGNAMEText = "Tag Name";
     private const string colDESC = "DESC";
     private const string colDESCText = "Description";
     private const string colMINEU = "MINEU";
     private const string colMINEUText = "Min Engg. Unit";
     private const string colMAXEU = "MAXEU";
     private const string colMAXEUText = "Max Engg. Unit";
     private const string colLOGIC = "LOGICEN";
     private const string colLOGICText = "Logic Enable";
         private const string colNAME="NAME";
     private const string colNAMEText="Name";
     private const string colTDT="TDT";
     private const string colTDTText="Target Data Type";
     private const string colATTRIBUTE="ATTRIBUTE";
     private const string colATTRIBUTEText="Attribute";
     private const string colDIRECTION="DIRECTION";
     private const string colDIRECTIONText="Direction";
     private const string colQUALITYEN="QUALITYEN";
     private const string colQUALITYENText="Enable Quality";
     private const string colTIMEEN="TIMEEN";
     private const string colTIMEENText="Enable Time";
     private const string colUPDMETH="UPDMETH";
     private const string colUPDMETHText="Update Mode";
     private const string colUPDRATE="UPDRATE";
     private const string colUPDRATEText="Update Rate (0-65535 msec)";
     
     public DataGridView dataGridView;
     public int childNum = 0;
     public DataGridView dataGridOnline;
     private DeviceController devctlr;
     public int cardNum;
     public GenericObject nodeObj;
     public string devID = null;
     Dictionary<string, int> rowColIndexTable;
     /// <summary>
     /// Holds rows waiting to be loaded, keyed by row number. Each Hashtable maps a parameter key
     /// such as "PNO" or "GPC" to its Parameter. fillRows consumes it once and then clears it.
     /// </summary>
     public Dictionary<int, Hashtable> loadedParameters = new Dictionary<int, Hashtable>();

      /// <summary>
      /// Builds a card for a new profile. loadedParameters stays empty here, so display either
      /// creates the four default rows or shows the rows already in ChildList.
      /// </summary>
      public MRTUAIModule(DeviceController devCtlr, GenericObject station,  DataGridView dgv, string devId) 
        {
            dataGridView = new DataGridView();
            dataGridView = dgv;
            devID = devId;
            childNum = 6;
            devctlr = devCtlr;
            nodeObj = station;
            cardNum = 3;
            ElementType = ElementType.Card;
            display(null);
        }

      /// <summary>
      /// Builds a card from previously loaded row data. Because rowParams is non-empty, display
      /// rebuilds the rows from it rather than creating defaults.
      /// </summary>
      public MRTUAIModule(DeviceController devCtlr, GenericObject station, DataGridView dgv, string devId, Dictionary<int, Hashtable> rowParams)
      {
          dataGridView = new DataGridView();
          dataGridView = dgv;
          devID = devId;
          childNum = 6;
          devctlr = devCtlr;
          nodeObj = station;
          cardNum = 3;
          loadedParameters = rowParams;
          ElementType = ElementType.Card;
          display(null);
      }

        //Define the columns for the data grid view for mrtu master ai profile.Called from here when the profile form is active other wise called from constructor.
      public void display(DataGridView dgv1)
        {  
		  // Columns are added only to an empty grid, so calling display again on the same grid
		  // does not create duplicate columns. The cell order set here is what
		  // dgvCardFns.DisplayParameters fills by column name.
		  if (dataGridView.ColumnCount == 0)
		  {
			
		      dataGridView.Columns.Add(colRowNo, colRowNoText);
              dataGridView.Columns.Add(colTAGNAME, colTAGNAMEText);
              dataGridView.Columns.Add(colDESC, colDESCText);
              dataGridView.Columns.Add(colDBand, colDBandText);
              dataGridView.Columns.Add(colEvent, colEventText);
              dataGridView.Columns.Add(colPolint, colPolintText);
              dataGridView.Columns.Add(colMINEU, colMINEUText);
              dataGridView.Columns.Add(colMAXEU, colMAXEUText);
              dataGridView.Columns.Add(colLOGIC, colLOGICText);
		      //new added columns
		      dataGridView.Columns.Add(colNAME, colNAMEText);
              dataGridView.Columns.Add(colTDT, colTDTText);
              dataGridView.Columns.Add(colATTRIBUTE, colATTRIBUTEText);
              dataGridView.Columns.Add(colDIRECTION, colDIRECTIONText);
              dataGridView.Columns.Add(colQUALITYEN, colQUALITYENText);
              dataGridView.Columns.Add(colTIMEEN, colTIMEENText);
              dataGridView.Columns.Add(colUPDMETH, colUPDMETHText);
              dataGridView.Columns.Add(colUPDRATE, colUPDRATEText);

              
                // Turns off header-click sorting on every column, so grid row positions stay in
                // channel order.
                for (int columnno = 0; columnno < dataGridView.Columns.Count; columnno++)
                {
                    dataGridView.Columns[columnno].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
		}
             // fillRows runs even when the columns already existed, so each call appends rows to
             // whatever the grid already holds.
             fillRows();
        }

     // display the row from xml to data grid view.
       private void fillRows()
       {

           // Default rows are created only for a brand-new card: one with no children and nothing
           // pending to load.
           if (this.ChildList.Count == 0 && loadedParameters.Count == 0)
           {
               EasyConnect.GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
               EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingaipoints, 2);
               // Creates channels 1 to 4. The progress value newRowNo*100/4 gives 25, 50, 75 and
               // 100 for the four rows.
               for (int rowCount = 0; rowCount < 4; rowCount++)
               {
                   int newRowNo = rowCount + 1;
                   EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.addingaipoint + " " + newRowNo + "... ", (newRowNo * 100) / (4));
                   // The final argument 3 is passed as the GPC, matching the "3" case in
                   // GetTargetDataTypeList, which offers the numeric types.
                   MRTUAIRow Row = new MRTUAIRow(devctlr, this, newRowNo, cardNum, devID, 3);
                   int rowNumber = dataGridView.Rows.Add();
                   // Saves each row to the controller under the station key before its parameters
                   // are written into the grid row just added.
                   devctlr.SaveProfileRow(nodeObj.Elementkey, Row, false);
                   EasyConnect.Configuration.dgvCardFns.DisplayParameters(dataGridView, Row.Parameters, rowNumber, "MRTU");
               }
               EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress("", 100);
               EasyConnect.GeneralForms.fclsPrgBar.CloseProgressBarForm();
           }
           else
           {
               #region Loading Rows from Excel
               // Loaded data takes priority over any existing children. Each entry rebuilds one
               // channel from its saved parameters.
               if (loadedParameters.Count != 0)
               {
                   MRTUAIRow Row = null;
                   foreach (KeyValuePair<int, Hashtable> kvp in loadedParameters)
                   {
                       Hashtable AIRowParam = kvp.Value;
                       // Every entry must contain both "PNO" and "GPC" Parameters. A missing key
                       // makes the cast dereference null and throw.
                       int RowNO = Convert.ToInt32(((Parameter)AIRowParam[colRowNo]).XmlInnerText);
                       int GPC = Convert.ToInt32(((Parameter)AIRowParam["GPC"]).XmlInnerText);
                       // Only channels 1 to 4 are created and shown; loaded entries with higher
                       // numbers skip row creation and their special function.
                       if (RowNO <= 4)
                       {
                           // The dictionary key becomes the row's number, while PNO is passed
                           // separately as the channel number.
                           int newRowNo = Convert.ToInt32(kvp.Key);
                           Row = new MRTUAIRow(devctlr, this, newRowNo, cardNum, devID, GPC, RowNO);
                           # region Modifying Parameters
                           // Starts from a freshly built row's defaults and applies only the
                           // loaded values that differ, using ModifyParameter. Any dependent
                           // changes it makes are then kept, and keys the row doesn't define are
                           // ignored.
                           foreach (DictionaryEntry entry in Row.Parameters)
                           {
                               if (AIRowParam.ContainsKey(entry.Key))
                               {
                                   Parameter param = (Parameter)entry.Value;
                                   Parameter LoadedParam = (Parameter)AIRowParam[entry.Key];
                                   if (param.XmlInnerText != LoadedParam.XmlInnerText)
                                   {
                                       List<Parameter> changedParamList;
                                       // UpdateType.LOAD marks the change as coming from loaded
                                       // data. The list of dependent parameters that changed is
                                       // not used here.
                                       Row.ModifyParameter(param, LoadedParam.XmlInnerText, out changedParamList, UpdateType.LOAD);
                                   }
                               }
                           }
                           # endregion
                           // Loaded rows are saved through SaveRTUProfileRow with true, while
                           // default rows use SaveProfileRow with false.
                           devctlr.SaveRTUProfileRow(nodeObj.Elementkey, Row, true);
                           int rowNumber = dataGridView.Rows.Add();
                           EasyConnect.Configuration.dgvCardFns.DisplayParameters(dataGridView, Row.Parameters, rowNumber, "MRTU");


                       }
                       // Row is the one created for this entry.
                       if (RowNO <= 4 && AIRowParam.ContainsKey("SPLFN"))
                       {
                           // A special function needs the FUNC_ID, OFFSETNUM and TRIGON entries.
                           // If any one is absent, the cast gives null and reading param.Key
                           // throws.
                           Hashtable newParams = new Hashtable();
                           Parameter param = (Parameter)AIRowParam["FUNC_ID"];
                           newParams.Add(param.Key, param);
                           param = (Parameter)AIRowParam["OFFSETNUM"];
                           newParams.Add(param.Key, param);
                           param = (Parameter)AIRowParam["TRIGON"];
                           newParams.Add(param.Key, param);
                           // The function id is parsed from FUNC_ID's text and passed along with
                           // the three-parameter table.
                           devctlr.LoadSpecialFunction(Row, newParams, ProtocolType, Convert.ToInt32(((Parameter)AIRowParam["FUNC_ID"]).XmlInnerText));
                       }
                   }
                   // Clearing the table makes later display calls fall through to the ChildList
                   // path instead of rebuilding the rows again.
                   loadedParameters.Clear();
               }
               else
               #endregion
               {
                   // Children are shown in ChildList order, and only those whose PNO is below 5
                   // are shown (channels 1 to 4).
                   for (int i = 0; i <= ChildList.Count - 1; i++)
                   {
                       MRTUAIRow aiProfileRow = (MRTUAIRow)ChildList[i];
                       int rowno = Convert.ToInt32(((Parameter)aiProfileRow.Parameters[colRowNo]).XmlInnerText);
                       if (rowno < 5)
                       {
                           int rowNumber = dataGridView.Rows.Add();
                           EasyConnect.Configuration.dgvCardFns.DisplayParameters(dataGridView, aiProfileRow.Parameters, rowNumber, "MRTU");
                       }
                   }
               }
           }  
       }

       //Display online dataPoint Number and TagName
       public void displayOnline (DataGridView dgvOnline) 
       {
           // Keeps the online grid reference. Rows are appended to it, so calling this twice on
           // one grid shows each channel twice.
           dataGridOnline = dgvOnline;
           // Reads ChildList indexes 0 to 3, so the card needs at least four children or this
           // throws.
           for (int i = 0; i < 4; i++)
           {
               MRTUAIRow row = (MRTUAIRow)ChildList[i];
               int newRowNo = dataGridOnline.Rows.Add();
               // Column 0 gets the channel number and column 1 gets the tag name.
               dataGridOnline.Rows[newRowNo].Cells[0].Value =    ((Parameter)row.Parameters[colRowNo]).XmlInnerText.ToString();
               dataGridOnline.Rows[newRowNo].Cells[1].Value = ((Parameter)row.Parameters[colTAGNAME]).XmlInnerText.ToString();
           }

       }
       /// <summary>
       /// Maps each child's RowNumber to its PNO channel number, covering every child and not just
       /// channels 1 to 4.
       /// </summary>
       public Hashtable getGatewayPointIDAndPoint()
       {
           Hashtable gptIDAndRownoHeld = new Hashtable();
            for (int index = 0; index < ChildList.Count; index++)
            {
                MRTUAIRow row = (MRTUAIRow)ChildList[index];
                int  rowNo = Convert.ToInt32(((Parameter)row.Parameters[colRowNo]).XmlInnerText);
                // Hashtable.Add throws if two children share a RowNumber.
                gptIDAndRownoHeld.Add(row.RowNumber, rowNo);
            }
            return gptIDAndRownoHeld;
       }
       /// <summary>
       /// Returns the combo entries for the Target Data Type column, chosen by the GPC code given
       /// as a string.
       /// </summary>
       internal static ArrayList GetTargetDataTypeList(String GPC)
       {
           ArrayList DataGridComboSource = new ArrayList();
           // For example, GPC "2" yields a single BOOL entry, and "3" yields the 14 numeric types
           // in alphabetical order.
           switch (GPC)
           {
               case "1":
               case "2":
               case "4":
               case "5":
                   {
                       DataGridComboSource.Add(new ComboBoxRange("BOOL"));
                       break;
                   }
               case "3":
                   {
                       DataGridComboSource.Add(new ComboBoxRange("BYTE"));
                       DataGridComboSource.Add(new ComboBoxRange("DINT"));
                       DataGridComboSource.Add(new ComboBoxRange("DWORD"));
                       DataGridComboSource.Add(new ComboBoxRange("INT"));
                       DataGridComboSource.Add(new ComboBoxRange("LINT"));
                       DataGridComboSource.Add(new ComboBoxRange("LREAL"));
                       DataGridComboSource.Add(new ComboBoxRange("LWORD"));
                       DataGridComboSource.Add(new ComboBoxRange("REAL"));
                       DataGridComboSource.Add(new ComboBoxRange("SINT"));
                       DataGridComboSource.Add(new ComboBoxRange("UDINT"));
                       DataGridComboSource.Add(new ComboBoxRange("UINT"));
                       DataGridComboSource.Add(new ComboBoxRange("ULINT"));
                       DataGridComboSource.Add(new ComboBoxRange("USINT"));
                       DataGridComboSource.Add(new ComboBoxRange("WORD"));
                        break;
                   }
               // Any other GPC, including null, returns an empty list.
               default:
                   break;
           }
           return DataGridComboSource;
       }

    }
}
