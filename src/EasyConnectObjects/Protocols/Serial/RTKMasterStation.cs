/*
 * Sets up one RTK master node under a parent element: its key, its name, its configuration
 * parameters, and the rules for the point rows beneath it. The constructor fills rowColIndexTable
 * before InitializeParameters reads it. ModifyParameter stores an edited value and turns dependent
 * clock-sync and general-interrogation cells on or off. Both IsRowOverlapped methods treat a row
 * as the point range CARDPOINT through CARDPOINT + NPOINTS − 1. They check it against addresses
 * 0–15 and against other rows with the same frame type and card address, throwing on any conflict.
 * The remaining methods serve mapping and worksheet import: they group profile rows by OT, build
 * combo lists, and copy values from matching worksheet rows onto profile rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
  internal class RTKMasterStation : Station
  {
    #region Private Objects

    /// <summary>
    /// Maps a parameter key to its grid position. NODENO, NSTATE and DIAGPTEVNT get −1 instead of a
    /// position.
    /// </summary>
    private Dictionary<string, int> rowColIndexTable;

    #endregion Private Objects

    #region Constructor

    /// <summary>
    /// parent must not be null: its element key gives the device ID for this station's key, and the
    /// station adds itself to parent.ChildList. The name follows the station number, so station 3
    /// becomes "Node_3". InitRowColIndexTable must run before InitializeParameters, which would
    /// otherwise read a null table.
    /// </summary>
    public RTKMasterStation(GenericObject parent, uint stationNo)
    {
      ElementType = ElementType.MasterStation;
      ProtocolType = ProtocolList.getProtocol("RTK_Master");
      ProtocolName = ProtocolList.getProtocolName("RTK_Master");

      string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
      Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);

      this.StationNo = stationNo;
      Name = "Node_" + stationNo;
      displayName = this.Name;
      Parent = parent;
      parent.ChildList.Add(this);
      InitRowColIndexTable();
      InitializeParameters();
    }

    #endregion Constructor

    #region Virtual Methods Overrided

    /// <summary>
    /// Gives positions 0 to 7 in the order the keys are added, from NODEADDRESS at 0 to
    /// STATCHNGEVNT at 7. Reordering these lines moves the grid positions. Dictionary.Add throws if
    /// a key is added twice.
    /// </summary>
    private void InitRowColIndexTable()
    {
      rowColIndexTable = new Dictionary<string, int>();
      int i = 0;
      rowColIndexTable.Add(ProtocolConstant.NODEADDRESS, i++);
      rowColIndexTable.Add(ProtocolConstant.EVENTPOLLPERIOD, i++);
      rowColIndexTable.Add(ProtocolConstant.CLOCKSYNCENABLE, i++);
      rowColIndexTable.Add(ProtocolConstant.CLOCKSYNCTYPE, i++);
      rowColIndexTable.Add(ProtocolConstant.CLOCKSYNCINT, i++);
      rowColIndexTable.Add(ProtocolConstant.GITYPE, i++);
      rowColIndexTable.Add(ProtocolConstant.GIINT, i++);
      rowColIndexTable.Add(ProtocolConstant.STATCHNGEVNT, i++);
      rowColIndexTable.Add(ProtocolConstant.NODENO, -1);
      rowColIndexTable.Add(ProtocolConstant.NSTATE, -1);
      rowColIndexTable.Add(ProtocolConstant.DIAGPTEVNT, -1);
    }

    /// <summary>
    /// Builds eleven parameters. XmlIndex runs 0–10 and XmlNodeName runs P1–P11 in the order
    /// written here, which differs from the RowColIndex order. Every default CellValue is the
    /// display text of its XmlInnerText; for example, "Enable" goes with "1".
    /// </summary>
    public override void InitializeParameters()
    {
      Parameter param = new Parameter();
      param.CellValue = string.Empty;
      param.DisplayControl = GridViewControlType.TEXTBOX;
      param.IsCellEnabled = false;
      param.IsHeading = false;
      param.HeaderText = "Node Number";
      // The node number is written from StationNo and its cell is read-only, so the node number
      // comes from the constructor and is not edited in the grid.
      param.XmlInnerText = this.StationNo.ToString();
      param.XmlAttributes.Add("Type", "NODENO");
      param.RowColIndex = (int)rowColIndexTable[ProtocolConstant.NODENO];
      param.XmlIndex = 0;
      param.XmlNodeName = ProtocolConstant.P1;
      param.Key = ProtocolConstant.NODENO;
      Parameters.Add(ProtocolConstant.NODENO, param);

      param = new Parameter();
      param.CellValue = "1";
      param.DisplayControl = GridViewControlType.TEXTBOX;
      param.IsCellEnabled = false;
      param.IsHeading = false;
      param.HeaderText = "Node State";
      param.XmlInnerText = "1";
      param.XmlAttributes.Add("Type", "NSTATE");
      param.RowColIndex = (int)rowColIndexTable[ProtocolConstant.NSTATE];
      param.XmlIndex = 1;
      param.XmlNodeName = ProtocolConstant.P2;
      param.Key = ProtocolConstant.NSTATE;
      Parameters.Add(ProtocolConstant.NSTATE, param);

      param = new Parameter();
      param.Key = ProtocolConstant.NODEADDRESS;
      param.CellValue = "1";
      param.DisplayControl = GridViewControlType.TEXTBOX;
      param.DisplayList.Add(new TextBoxRange(0, 254));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "Node Address (0 – 254)";
      param.XmlInnerText = "1";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 2;
      param.XmlNodeName = ProtocolConstant.P3;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.EVENTPOLLPERIOD;
      param.CellValue = "2000";
      param.DisplayControl = GridViewControlType.TEXTBOX;
      // The upper bound 4294967295 is the largest unsigned 32-bit value.
      param.DisplayList.Add(new TextBoxRange(0, 4294967295));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "Event Poll Period (0 –  4294967295 msec)";
      param.XmlInnerText = param.CellValue;
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 3;
      param.XmlNodeName = ProtocolConstant.P4;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.CLOCKSYNCENABLE;
      param.CellValue = "Enable";
      param.DisplayControl = GridViewControlType.COMBOBOX;
      // Each option pairs display text with its XML value, "Disable" with "0" and "Enable" with
      // "1". ModifyParameter compares against these XML values.
      param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
      param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "Clock Synchronization";
      param.XmlInnerText = "1";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 4;
      param.XmlNodeName = ProtocolConstant.P5;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.CLOCKSYNCTYPE;
      param.CellValue = "End Of Init";
      param.DisplayControl = GridViewControlType.COMBOBOX;
      param.DisplayList.Add(new ComboBoxRange("End Of Init", "0"));
      param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "Clock Sync Type";
      param.XmlInnerText = "0";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 5;
      param.XmlNodeName = ProtocolConstant.P6;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.CLOCKSYNCINT;
      param.CellValue = "10";
      param.DisplayControl = GridViewControlType.TEXTBOX;
      param.DisplayList.Add(new TextBoxRange(0, 71581));
      // Starts disabled even though clock sync is enabled. The default sync type is "End Of Init"
      // ("0"), and ModifyParameter enables the interval only when the type is "1".
      param.IsCellEnabled = false;
      param.IsHeading = false;
      param.HeaderText = "Clock Sync Interval (0 – 71581 min)";
      param.XmlInnerText = param.CellValue;
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 6;
      param.XmlNodeName = ProtocolConstant.P7;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.GITYPE;
      param.CellValue = "Interval";
      param.DisplayControl = GridViewControlType.COMBOBOX;
      param.DisplayList.Add(new ComboBoxRange("End Of Init", "0"));
      param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "General Interrogation Type";
      param.XmlInnerText = "1";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 7;
      param.XmlNodeName = ProtocolConstant.P8;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.GIINT;
      param.CellValue = "5";
      param.DisplayControl = GridViewControlType.TEXTBOX;
      param.DisplayList.Add(new TextBoxRange(0, 71581));
      // Starts enabled because the default general interrogation type is "Interval" ("1"), the
      // value that enables it in ModifyParameter.
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "General Interrogation Interval (0 – 71581 min)";
      param.XmlInnerText = param.CellValue;
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 8;
      param.XmlNodeName = ProtocolConstant.P9;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.DIAGPTEVNT;
      param.CellValue = "Disable";
      param.DisplayControl = GridViewControlType.COMBOBOX;
      param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
      param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
      param.IsCellEnabled = false;
      param.IsHeading = false;
      param.HeaderText = "Diagnostic Point Event";
      param.XmlInnerText = "0";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 9;
      param.XmlNodeName = ProtocolConstant.P10;
      Parameters.Add(param.Key, param);

      param = new Parameter();
      param.Key = ProtocolConstant.STATCHNGEVNT;
      param.CellValue = "External Triggered Only";
      param.DisplayControl = GridViewControlType.COMBOBOX;
      param.DisplayList.Add(new ComboBoxRange("External Triggered Only", "0"));
      param.DisplayList.Add(new ComboBoxRange("Generate Internal Events", "1"));
      param.IsCellEnabled = true;
      param.IsHeading = false;
      param.HeaderText = "Event On Quality Change";
      param.XmlInnerText = "0";
      param.XmlAttributes.Add("Type", param.Key);
      param.RowColIndex = (int)rowColIndexTable[param.Key];
      param.XmlIndex = 10;
      param.XmlNodeName = ProtocolConstant.P11;
      Parameters.Add(param.Key, param);
    }

    /// <summary>
    /// Stores the new XML value and its display text in param. It then sets the enabled state of
    /// the dependent cells and returns them in changedParamList. It does no validation and always
    /// returns true.
    /// </summary>
    public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
    {
      changedParamList = new List<Parameter>();
      param.CellValue = param.GetDisplayValue(newXmlValue);
      param.XmlInnerText = newXmlValue;

      Parameter p1, p2;

      // Turning clock sync off ("0") disables both the sync type and the interval. Turning it on
      // enables the type, and the interval follows the stored type: enabled only if that type is
      // already "1" (Interval).
      if (param.Key == ProtocolConstant.CLOCKSYNCENABLE)
      {
        p1 = (Parameter)Parameters[ProtocolConstant.CLOCKSYNCTYPE];
        p2 = (Parameter)Parameters[ProtocolConstant.CLOCKSYNCINT];

        p1.IsCellEnabled = newXmlValue == "1";
        if (p1.IsCellEnabled)
        {
          // Reads the type's current stored value, because this call is not changing the type.
          p2.IsCellEnabled = p1.XmlInnerText == "1";
        }
        else
        {
          p2.IsCellEnabled = false;
        }

        changedParamList.Add(p1);
        changedParamList.Add(p2);
      }

      // When the sync type itself changes, the interval becomes editable only for "1" (Interval).
      // The clock-sync-enable state is not checked here.
      if (param.Key == ProtocolConstant.CLOCKSYNCTYPE)
      {
        p2 = (Parameter)Parameters[ProtocolConstant.CLOCKSYNCINT];
        p2.IsCellEnabled = newXmlValue == "1";
        changedParamList.Add(p2);
      }

      // The general interrogation interval is editable only when the interrogation type is "1"
      // (Interval).
      if (param.Key == ProtocolConstant.GITYPE)
      {
        Parameter p3 = (Parameter)Parameters[ProtocolConstant.GIINT];
        p3.IsCellEnabled = newXmlValue == "1";
        changedParamList.Add(p3);
      }
      return true;
    }

    /// <summary>
    /// Creates one RTKMasterRow and saves it under the next free row number, so a new station has a
    /// single starting row.
    /// </summary>
    public override List<Row> AddDefaultRows()
    {
      List<Row> rows = new List<Row>();
      Row row = new RTKMasterRow(this, true, true);
      row.Save(this, GetNextRowNo(true), false);
      rows.Add(row);
      return rows;
    }

    /// <summary>
    /// Never returns true: it returns false when nothing overlaps and throws on any conflict.
    /// Before throwing, it sets overlapWith to the row it clashed with. The exception message
    /// depends on which of the two rows is a profile row.
    /// </summary>
    public override bool IsRowOverlapped(Row row, out Row overlapWith)
    {
      overlapWith = null;

      Parameter frameType = (Parameter)row.Parameters[ProtocolConstant.FT];
      Parameter cardAddress = (Parameter)row.Parameters[ProtocolConstant.CARDADDRESS];
      Parameter point = (Parameter)row.Parameters[ProtocolConstant.CARDPOINT];
      Parameter nPoints = (Parameter)row.Parameters[ProtocolConstant.NPOINTS];
      long rowStartAddress = Convert.ToInt64(point.XmlInnerText);
      // Example: CARDPOINT 12 with NPOINTS 6 gives end 17. That is above 15, so the check below
      // throws before any comparison is made.
      long rowEndAddress = rowStartAddress + Convert.ToInt64(nPoints.XmlInnerText) - 1;
      long StartAddress = -1;
      long EndAddress = -1;

      if (rowEndAddress > 15)
      {
        throw new Exception(Resource.theselectedrange + " " + rowStartAddress + " - " + rowEndAddress + " " + Resource.exceedstherangeofaddress + " ");
      }

      foreach (GenericObject node in this.ChildList)
      {
        // Only Row children other than the row being checked are compared, so a row never clashes
        // with itself.
        if (!(node is Row) || node == row)
        {
          continue;
        }

        Parameter frameType1 = (Parameter)node.Parameters[ProtocolConstant.FT];
        Parameter cardAddress1 = (Parameter)node.Parameters[ProtocolConstant.CARDADDRESS];
        Parameter point1 = (Parameter)node.Parameters[ProtocolConstant.CARDPOINT];
        Parameter nPoints1 = (Parameter)node.Parameters[ProtocolConstant.NPOINTS];

        // Ranges are compared only between rows on the same frame type and card address, matched
        // by their XML values.
        if (frameType1.XmlInnerText == frameType.XmlInnerText && cardAddress1.XmlInnerText == cardAddress.XmlInnerText)
        {
          rowStartAddress = Convert.ToInt32(point.XmlInnerText);
          rowEndAddress = rowStartAddress + Convert.ToInt32(nPoints.XmlInnerText) - 1;
          StartAddress = Convert.ToInt64(point1.XmlInnerText);
          EndAddress = StartAddress + Convert.ToInt64(nPoints1.XmlInnerText) - 1;
        }

        // Between them, these four tests catch any shared address: either range's start or end
        // lying inside the other range. For example, 2–5 against 4–7 matches on the second test,
        // and 3–4 against 0–9 matches on the first.
        if ((rowStartAddress >= StartAddress && rowStartAddress <= EndAddress) || (rowEndAddress >= StartAddress && rowEndAddress <= EndAddress) ||
           (StartAddress >= rowStartAddress && StartAddress <= rowEndAddress) || (EndAddress >= rowStartAddress && EndAddress <= rowEndAddress))
        {
          overlapWith = (Row)node;
          if (row.IsProfileRow && !overlapWith.IsProfileRow)
          {
            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + this.ProtocolName + " " + this.displayName + " " + Resource.mapping);
          }
          if (!row.IsProfileRow && overlapWith.IsProfileRow)
          {
            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + node.Name + " " + Resource.of + " " + this.displayName + " " + this.ProtocolName + ".");
          }

          throw new Exception(Resource.theselectedrangeisalreadyconfigured);
        }
      }
      return false;
    }

    /// <summary>
    /// Decides from the source row's basic type whether this protocol has a matching row type.
    /// GetRowDataTypeList has no ANALOG_OUTPUT case, so an analog-input source counts 0 here. Only
    /// a digital-input source can give true.
    /// </summary>
    public override bool CanMap(Row mapFromRow)
    {
      GlobalData.BasicTypes bt = mapFromRow.BasicType;
      int count = 0;
      if (bt == GlobalData.BasicTypes.DIGITAL_INPUT)
      {
        count = RTKMasterRowDataType.GetRowDataTypeList(GlobalData.BasicTypes.DIGITAL_OUTPUT).Count;
      }
      else if (bt == GlobalData.BasicTypes.ANALOG_INPUT)
      {
        count = RTKMasterRowDataType.GetRowDataTypeList(GlobalData.BasicTypes.ANALOG_OUTPUT).Count;
      }

      return count > 0;
    }

    /// <summary>
    /// Groups the ProfileRow items that whetherDiaplayInAutoMapForm accepts for destStation, keyed
    /// by the display value of their OT parameter. A null selectedRows means every child of this
    /// station.
    /// </summary>
    public override Dictionary<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(
      Station destStation, List<GenericObject> selectedRows)
    {
      Dictionary<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> protocolTypes =
          new System.Collections.Generic.Dictionary<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>>();
      if (selectedRows == null) selectedRows = this.ChildList;

      foreach (GenericObject obj in selectedRows)
      {
        if (obj.ElementType == ElementType.ProfileRow)
        {
          if (((Row)obj).whetherDiaplayInAutoMapForm(destStation))
          {
            Parameter frameType = (Parameter)obj.Parameters[ProtocolConstant.OT];

            bool exists = false;
            // Searches the existing groups by ProtocolType rather than by dictionary key. Each new
            // AutoMapItem is a different key object, so only this search merges rows with the same
            // OT text.
            foreach (KeyValuePair<EasyConnect.GlobalData.AutoMapItem, List<GenericObject>> kv in protocolTypes)
            {

              if (kv.Key.ProtocolType == frameType.CellValue)
              {
                exists = true;
                kv.Value.Add(obj);
                break;
              }
            }
            if (!exists)
            {
              List<GenericObject> lst = new List<GenericObject>();
              lst.Add(obj);
              // A group's basic type comes from its first row. Later rows join by OT text alone.
              EasyConnect.GlobalData.AutoMapItem key = new EasyConnect.GlobalData.AutoMapItem(frameType.CellValue, ((Row)obj).BasicType);
              protocolTypes.Add(key, lst);
            }
          }
        }
      }
      return protocolTypes;
    }

    /// <summary>
    /// Index 0 holds the object types and index 1 holds the merged function list.
    /// </summary>
    public override Dictionary<int, ArrayList> GetAllComboBoxValues()
    {
      Dictionary<int, ArrayList> returnValue = new Dictionary<int, ArrayList>();
      ArrayList functionList;

      returnValue.Add(0, RTKMasterRowDataType.GetRowDataTypeList());
      returnValue.Add(1, RTKMasterRowDataType.GetExcelFunctionTypeList());

      functionList = new ArrayList();
      // Builds 154 entries: 0 to 52 one by one, then "64-70", then 125 to 127, then "128-133",
      // then 134 to 229.
      for (int i = 0; i < 53; i++)
      {
        functionList.Add(new ComboBoxRange(i.ToString()));
      }
      functionList.Add(new ComboBoxRange("64-70"));
      for (int i = 125; i < 128; i++)
      {
        functionList.Add(new ComboBoxRange(i.ToString()));
      }
      functionList.Add(new ComboBoxRange("128-133"));
      for (int i = 134; i < 230; i++)
      {
        functionList.Add(new ComboBoxRange(i.ToString()));
      }

      returnValue.Add(5, functionList);

      return returnValue;
    }

    /// <summary>
    /// Checks a batch of rows keyed by worksheet row number and names the offending keys in the
    /// exception. Each row is compared only with rows already placed in checkDict, so every pair is
    /// tested once. It returns false or throws.
    /// </summary>
    public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
    {
      Dictionary<int, Row> checkDict = new Dictionary<int, Row>();
      foreach (KeyValuePair<int, Row> kv in listObject)
      {
        Parameter obj1FrameType = (Parameter)kv.Value.Parameters[ProtocolConstant.FT];
        Parameter obj1CardAddress = (Parameter)kv.Value.Parameters[ProtocolConstant.CARDADDRESS];
        Parameter obj1Point = (Parameter)kv.Value.Parameters[ProtocolConstant.CARDPOINT];
        Parameter obj1NPoints = (Parameter)kv.Value.Parameters[ProtocolConstant.NPOINTS];

        long obj1StartAddress = Convert.ToInt64(obj1Point.XmlInnerText);

        long obj1EndAddress = obj1StartAddress + Convert.ToInt64(obj1NPoints.XmlInnerText) - 1;

        // A range ending past address 15 fails at once with that row's key, before any overlap
        // test.
        if (obj1EndAddress > 15)
        {
          throw new Exception(Resource.errorinrow + " " + kv.Key + " : Illegal Address");
        }

        long obj2StartAddress = -1;
        long obj2EndAddress = -1;

        foreach (KeyValuePair<int, Row> kv2 in checkDict)
        {
          if (kv2.Value == null || kv2.Value == kv.Value)
          {
            continue;
          }

          Parameter obj2FrameType = (Parameter)kv2.Value.Parameters[ProtocolConstant.FT];
          Parameter obj2CardAddress = (Parameter)kv2.Value.Parameters[ProtocolConstant.CARDADDRESS];
          Parameter obj2Point = (Parameter)kv2.Value.Parameters[ProtocolConstant.CARDPOINT];
          Parameter obj2NPoints = (Parameter)kv2.Value.Parameters[ProtocolConstant.NPOINTS];

          // Ranges are compared only when both rows share frame type and card address. The overlap
          // test below is the same four-way test as the single-row check.
          if (obj2FrameType.XmlInnerText == obj1FrameType.XmlInnerText && obj2CardAddress.XmlInnerText == obj1CardAddress.XmlInnerText)
          {
            obj1StartAddress = Convert.ToInt32(obj1Point.XmlInnerText);
            obj1EndAddress = obj1StartAddress + Convert.ToInt32(obj1NPoints.XmlInnerText) - 1;
            obj2StartAddress = Convert.ToInt64(obj2Point.XmlInnerText);
            obj2EndAddress = obj2StartAddress + Convert.ToInt64(obj2NPoints.XmlInnerText) - 1;
          }

          if ((obj1StartAddress >= obj2StartAddress && obj1StartAddress <= obj2EndAddress)
            || (obj1EndAddress >= obj2StartAddress && obj1EndAddress <= obj2EndAddress)
            || (obj2StartAddress >= obj1StartAddress && obj2StartAddress <= obj1EndAddress)
            || (obj2EndAddress >= obj1StartAddress && obj2EndAddress <= obj1EndAddress))
          {
            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + kv.Key + "," + kv2.Key);
          }
        }

        // A row joins checkDict only after it has passed against every row already there.
        checkDict.Add(kv.Key, kv.Value);
      }
      return false;
    }

    /// <summary>
    /// For each mapped profile row, finds the worksheet row with the same frame type, card address,
    /// start point and point count. It copies that row's OT, EVENTTYPE, DBAND and Comments onto the
    /// profile row, filling both CellValue and XmlInnerText from the worksheet XML text. It returns
    /// the updated profile rows.
    /// </summary>
    public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
    {
      ArrayList updatedRows = new ArrayList();
      // excelRowsToUpdate is the same list object as excelRows. Matched worksheet rows are removed
      // from it, which also shrinks the caller's list, so it ends up holding only the rows that
      // matched no profile row.
      excelRowsToUpdate = excelRows;
      foreach (Row profileRow in mappedRows)
      {
        long profilePointAddress = Convert.ToInt64(((Parameter)profileRow.Parameters[ProtocolConstant.CARDPOINT]).XmlInnerText);
        long profilePointCount = Convert.ToInt64(((Parameter)profileRow.Parameters[ProtocolConstant.NPOINTS]).XmlInnerText);

        foreach (Row excelRow in excelRows)
        {
          if (((Parameter)excelRow.Parameters[ProtocolConstant.FT]).XmlInnerText == ((Parameter)profileRow.Parameters[ProtocolConstant.FT]).XmlInnerText &&
                  ((Parameter)excelRow.Parameters[ProtocolConstant.CARDADDRESS]).XmlInnerText == ((Parameter)profileRow.Parameters[ProtocolConstant.CARDADDRESS]).XmlInnerText)
          {
            long excelPointAddress = Convert.ToInt64(((Parameter)excelRow.Parameters[ProtocolConstant.CARDPOINT]).XmlInnerText);
            long excelPointCount = Convert.ToInt64(((Parameter)excelRow.Parameters[ProtocolConstant.NPOINTS]).XmlInnerText);

            if (profilePointAddress == excelPointAddress && profilePointCount == excelPointCount)
            {
              string val;
              ((Parameter)profileRow.Parameters[ProtocolConstant.OT]).XmlInnerText = val = ((Parameter)excelRow.Parameters[ProtocolConstant.OT]).XmlInnerText;
              ((Parameter)profileRow.Parameters[ProtocolConstant.OT]).CellValue = val;
              ((Parameter)profileRow.Parameters[ProtocolConstant.EVENTTYPE]).CellValue = val = ((Parameter)excelRow.Parameters[ProtocolConstant.EVENTTYPE]).XmlInnerText;
              ((Parameter)profileRow.Parameters[ProtocolConstant.EVENTTYPE]).XmlInnerText = val;
              ((Parameter)profileRow.Parameters[ProtocolConstant.DBAND]).CellValue = val = ((Parameter)excelRow.Parameters[ProtocolConstant.DBAND]).XmlInnerText;
              ((Parameter)profileRow.Parameters[ProtocolConstant.DBAND]).XmlInnerText = val;
              ((Parameter)profileRow.Parameters[ProtocolConstant.Comments]).CellValue = val = ((Parameter)excelRow.Parameters[ProtocolConstant.Comments]).XmlInnerText;
              ((Parameter)profileRow.Parameters[ProtocolConstant.Comments]).XmlInnerText = val;
              updatedRows.Add(profileRow);
              // The break must follow the Remove. The inner foreach is walking the same list, and
              // continuing it after a removal would throw. Breaking also means each profile row
              // takes at most one worksheet row.
              excelRowsToUpdate.Remove(excelRow);
              break;
            }
          }
        }
      }
      return updatedRows;
    }

    #endregion Virtual Methods Overrided
  }
}
