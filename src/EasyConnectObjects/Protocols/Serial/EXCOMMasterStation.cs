/*
 * Describes an EXCOM master node and the rows configured under it. A static helper class supplies
 * the allowed file type, function type and data type choices. It also turns a row's choices into a
 * numeric code string and a basic signal type. The station class builds the node's eight grid
 * parameters and checks a row's record range against its sibling rows. The constructor must fill
 * the column index table before creating parameters, because each parameter reads its column
 * position from that table. Overlapping ranges are reported by throwing an exception, not through
 * the return value.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Threading;
using System.Drawing;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
  /// <summary>
  /// The string values of these constants are also the text that GetGpcNumber joins into its lookup
  /// keys. For example, Integer_16_Bit is "16 Bit Integer", which gives the key "DAT$Read$16 Bit
  /// Integer", so changing a value changes which code is found.
  /// </summary>
  internal class EXCOMMasterRowDataType
  {
    internal const string AI = "AI";
    internal const string DI = "DI";
    internal const string DO = "DO";
    internal const string AO = "AO";
    internal const string DAT = "DAT";

    internal const string Read = "Read";
    internal const string Write = "Write";

    internal const string Bitstring_32_Bit = "32 Bit Bitstring";
    internal const string Integer_16_Bit = "16 Bit Integer";
    internal const string Integer_32_Bit = "32 Bit Integer";
    internal const string Real_32_Bit = "32 Bit Real";
    internal const string DAT_to_SI = "DAT to SI";
    internal const string DAT_to_SC = "DAT to SC";

    /// <summary>
    /// Joins the three choices with "$" and looks the key up in a fixed table of fourteen codes,
    /// returning the code as a string. For example, ("DAT", "Write", "32 Bit Real") gives the key
    /// "DAT$Write$32 Bit Real", which yields "12".
    /// </summary>
    internal static string GetGpcNumber(string fileType, string FunctionType, string DataType)
    {
      int gpcNumber = -1;
      string key = String.Empty;
      // An empty DataType gives a two-part key, which is the form the DI, AI, DO and AO reads use.
      // A null DataType throws at CompareTo.
      if (DataType.CompareTo(String.Empty) == 0)
      {
        key = fileType + "$" + FunctionType;
      }
      else
      {
        key = fileType + "$" + FunctionType + "$" + DataType;
      }

      switch (key)
      {
        case "DI$Read":
          gpcNumber = 1;
          break;
        case "DAT$Read$16 Bit Integer":
          gpcNumber = 2;
          break;
        case "DAT$Read$32 Bit Integer":
          gpcNumber = 3;
          break;
        case "DAT$Read$32 Bit Real":
          gpcNumber = 4;
          break;
        case "DAT$Read$32 Bit Bitstring":
          gpcNumber = 5;
          break;
        case "AI$Read":
          gpcNumber = 6;
          break;
        case "DO$Read":
          gpcNumber = 7;
          break;
        case "AO$Read":
          gpcNumber = 8;
          break;
        case "DAT$Write$32 Bit Bitstring":
          gpcNumber = 9;
          break;
        case "DAT$Write$16 Bit Integer":
          gpcNumber = 10;
          break;
        case "DAT$Write$32 Bit Integer":
          gpcNumber = 11;
          break;
        case "DAT$Write$32 Bit Real":
          gpcNumber = 12;
          break;
        case "DAT$Read$DAT to SI":
          gpcNumber = 13;
          break;
        case "DAT$Write$DAT to SC":
          gpcNumber = 14;
          break;
        // Any combination not in the table throws, with the file type and function type in the
        // message. This includes a DI row given a data type and a DAT row given none.
        default:
          throw new Exception(Resource.configured + " " + "'" + fileType + "'" + " - " + "'" + FunctionType + "'" + " " + Resource.valuein + " " + ProtocolList.getProtocolName("EXCOM_Master") + " " + Resource.isnotdefined);
      };

      return gpcNumber.ToString();
    }

    /// <summary>
    /// Derives the signal class of a row from its choices. Unknown file types throw, but unknown
    /// DAT combinations do not.
    /// </summary>
    internal static BasicTypes GetBasicType(string rowFileType, string functionType, string rowDataType)
    {
      BasicTypes bt = BasicTypes.NULL;

      switch (rowFileType)
      {
        case DI:
          bt = BasicTypes.DIGITAL_INPUT;
          break;
        case AI:
          bt = BasicTypes.ANALOG_INPUT;
          break;
        // DO is grouped with DI as a digital input, and AO with AI as an analog input. This is the
        // same grouping the per-type GetRowFileTypeList uses.
        case DO:
          bt = BasicTypes.DIGITAL_INPUT;
          break;
        case AO:
          bt = BasicTypes.ANALOG_INPUT;
          break;
        // The bit-level data types are checked first, so "DAT to SC" gives DIGITAL_OUTPUT whatever
        // the function type is. The four numeric types then split by direction: Read gives
        // ANALOG_INPUT and Write gives ANALOG_OUTPUT.
        case DAT:
          if ((rowDataType == DAT_to_SC))
          {
            bt = BasicTypes.DIGITAL_OUTPUT;
          }
          else if (rowDataType == DAT_to_SI)
          {
            bt = BasicTypes.DIGITAL_INPUT;
          }
          else if (((functionType == Read) && ((rowDataType == Real_32_Bit) || (rowDataType == Bitstring_32_Bit) || (rowDataType == Integer_16_Bit) || (rowDataType == Integer_32_Bit))))
          {
            bt = BasicTypes.ANALOG_INPUT;
          }
          else if (((functionType == Write) && ((rowDataType == Real_32_Bit) || (rowDataType == Bitstring_32_Bit) || (rowDataType == Integer_16_Bit) || (rowDataType == Integer_32_Bit))))
          {
            bt = BasicTypes.ANALOG_OUTPUT;
          }
          // A DAT row matching none of these branches returns BasicTypes.NULL instead of throwing.
          break;
        default:
          throw new Exception(
              Resource.nobasictypefoundfor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("EXCOM_Master")
              );
      };

      return bt;
    }

    internal static System.Collections.ArrayList GetRowFileTypeList()
    {
      System.Collections.ArrayList List = new System.Collections.ArrayList() 
      { 
          new ComboBoxRange(DI), 
          new ComboBoxRange(AI), 
          new ComboBoxRange(DO), 
          new ComboBoxRange(AO), 
          new ComboBoxRange(DAT) 
      };

      return List;
    }

    /// <summary>
    /// Returns the file types offered for a given basic type. The list is empty for DIGITAL_OUTPUT
    /// and for any basic type without a case, and CanMap relies on these counts.
    /// </summary>
    internal static System.Collections.ArrayList GetRowFileTypeList(BasicTypes basicType)
    {
      System.Collections.ArrayList List = new System.Collections.ArrayList();

      switch (basicType)
      {
        case BasicTypes.DIGITAL_OUTPUT:
          break;
        case BasicTypes.ANALOG_INPUT:
          List.Add(new ComboBoxRange(AI));
          List.Add(new ComboBoxRange(AO));
          List.Add(new ComboBoxRange(DAT));
          break;
        case BasicTypes.DIGITAL_INPUT:
          List.Add(new ComboBoxRange(DI));
          List.Add(new ComboBoxRange(DO));
          break;
        case BasicTypes.ANALOG_OUTPUT:
          List.Add(new ComboBoxRange(DAT));
          break;
      }
      return List;
    }

    /// <summary>
    /// Read is always offered; Write is added only for DAT. This matches GetGpcNumber, which has
    /// Write keys only for DAT.
    /// </summary>
    internal static System.Collections.ArrayList GetFunctionTypeList(string fileType)
    {
      System.Collections.ArrayList List = new System.Collections.ArrayList();
      List.Add(new ComboBoxRange(Read));
      if (fileType == DAT) List.Add(new ComboBoxRange(Write));
      return List;
    }

    internal static System.Collections.ArrayList GetDataTypeList(string functionType)
    {
      System.Collections.ArrayList List = new System.Collections.ArrayList();
      List.Add(new ComboBoxRange(Integer_16_Bit));
      List.Add(new ComboBoxRange(Integer_32_Bit));
      List.Add(new ComboBoxRange(Real_32_Bit));
      List.Add(new ComboBoxRange(Bitstring_32_Bit));
      // The fifth choice depends on direction: Read adds "DAT to SI" (code 13) and Write adds "DAT
      // to SC" (code 14). Any other function type gets only the four numeric types.
      if (functionType == Read) List.Add(new ComboBoxRange(DAT_to_SI));
      else if (functionType == Write) List.Add(new ComboBoxRange(DAT_to_SC));
      return List;
    }
  }

  internal class EXCOMMasterStation : Station
  {
    /// <summary>
    /// Maps each parameter key to the RowColIndex it is given in InitializeParameters.
    /// </summary>
    Dictionary<string, int> rowColIndexTable;

    public EXCOMMasterStation(GenericObject parent, uint stationNo)
    {
      ElementType = ElementType.MasterStation;
      ProtocolType = ProtocolList.getProtocol("EXCOM_Master");
      ProtocolName = ProtocolList.getProtocolName("EXCOM_Master");
      // The new key is built from the parent's device ID, so the node is tied to the device it is
      // created under.
      string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
      Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
      StationNo = stationNo;
      Name = "Node_" + stationNo;
      displayName = Name;
      Parent = parent;
      parent.ChildList.Add(this);

      // The table must exist before InitializeParameters runs, since that method reads it by key
      // and would fail on a null field.
      InitRowColIndexTable();
      InitializeParameters();
    }

    /// <summary>
    /// The six editable settings get consecutive positions 0 to 5 in the order they are added here.
    /// </summary>
    private void InitRowColIndexTable()
    {
      this.rowColIndexTable = new Dictionary<string, int>();
      int i = 0;
      this.rowColIndexTable.Add("EXNWID", i++);
      this.rowColIndexTable.Add("EXNDID", i++);
      this.rowColIndexTable.Add("APPTOUT", i++);
      this.rowColIndexTable.Add("CHECKSUM", i++);
      this.rowColIndexTable.Add("DIAGPTEVNT", i++);
      this.rowColIndexTable.Add("STATCHNGEVNT", i++);
      // NODENO and NSTATE both get -1 instead of a position in that sequence.
      this.rowColIndexTable.Add("NODENO", -1);
      this.rowColIndexTable.Add("NSTATE", -1);
    }

    /// <summary>
    /// Adds eight parameters with XmlIndex 0 to 7 and node names P1 to P8 in step. CellValue holds
    /// the shown text and XmlInnerText the stored value. For combo boxes the ComboBoxRange pairs
    /// link the two, for example "Yes" with "1".
    /// </summary>
    public override void InitializeParameters()
    {
      Parameter p;
      p = new Parameter();
      p.CellValue = string.Empty;
      p.DisplayControl = GridViewControlType.TEXTBOX;
      p.IsCellEnabled = false;
      p.IsHeading = false;
      p.HeaderText = "Node Number";
      // The node number is taken from StationNo as set by the constructor. Its cell text stays
      // empty and disabled.
      p.XmlInnerText = this.StationNo.ToString();
      p.XmlAttributes.Add("Type", "NODENO");
      p.RowColIndex = this.rowColIndexTable["NODENO"];
      p.XmlIndex = 0;
      p.XmlNodeName = "P1";
      p.Key = "NODENO";
      this.Parameters.Add("NODENO", p);

      p = new Parameter();
      p.CellValue = "1";
      p.DisplayControl = GridViewControlType.TEXTBOX;
      p.IsCellEnabled = false;
      p.IsHeading = false;
      p.HeaderText = "Node State";
      p.XmlInnerText = "1";
      p.XmlAttributes.Add("Type", "NSTATE");
      p.RowColIndex = this.rowColIndexTable["NSTATE"];
      p.XmlIndex = 1;
      p.XmlNodeName = "P2";
      p.Key = "NSTATE";
      this.Parameters.Add("NSTATE", p);

      p = new Parameter();
      p.CellValue = "1";
      p.DisplayControl = GridViewControlType.TEXTBOX;
      // The 0 to 99 bound is carried in DisplayList; ModifyParameter itself does not check it.
      p.DisplayList.Add(new TextBoxRange(0, 99));
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Network ID (0-99)";
      p.XmlInnerText = "1";
      p.XmlAttributes.Add("Type", "EXNWID");
      p.RowColIndex = this.rowColIndexTable["EXNWID"];
      p.XmlIndex = 2;
      p.XmlNodeName = "P3";
      p.Key = "EXNWID";
      this.Parameters.Add("EXNWID", p);

      p = new Parameter();
      p.CellValue = "1";
      p.DisplayControl = GridViewControlType.TEXTBOX;
      p.DisplayList.Add(new TextBoxRange(0, 99));
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Node ID (0-99)";
      p.XmlInnerText = "1";
      p.XmlAttributes.Add("Type", "EXNDID");
      p.RowColIndex = this.rowColIndexTable["EXNDID"];
      p.XmlIndex = 3;
      p.XmlNodeName = "P4";
      p.Key = "EXNDID";
      this.Parameters.Add("EXNDID", p);

      p = new Parameter();
      p.CellValue = "3000";
      p.DisplayControl = GridViewControlType.TEXTBOX;
      p.DisplayList.Add(new TextBoxRange(0, 10000));
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Application Timeout (0-10000 msec)";
      p.XmlInnerText = "3000";
      p.XmlAttributes.Add("Type", "APPTOUT");
      p.RowColIndex = this.rowColIndexTable["APPTOUT"];
      p.XmlIndex = 4;
      p.XmlNodeName = "P5";
      p.Key = "APPTOUT";
      this.Parameters.Add("APPTOUT", p);


      // The display text and stored value start as a matching pair: "Yes" with "1".
      p = new Parameter();
      p.CellValue = "Yes";
      p.DisplayControl = GridViewControlType.COMBOBOX;
      p.DisplayList.Add(new ComboBoxRange("Yes", "1"));
      p.DisplayList.Add(new ComboBoxRange("No", "0"));
      p.IsCellEnabled = true;
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Check sum Enable";
      p.XmlInnerText = "1";
      p.XmlAttributes.Add("Type", "CHECKSUM");
      p.RowColIndex = this.rowColIndexTable["CHECKSUM"];
      p.XmlIndex = 5;
      p.XmlNodeName = "P6";
      p.Key = "CHECKSUM";
      this.Parameters.Add("CHECKSUM", p);

      p = new Parameter();
      p.CellValue = "False";
      p.DisplayControl = GridViewControlType.COMBOBOX;
      p.DisplayList.Add(new ComboBoxRange("False", "0"));
      p.DisplayList.Add(new ComboBoxRange("True", "1"));
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Enable Diagnostic Point Event";
      p.XmlInnerText = "0";
      p.XmlAttributes.Add("Type", "DIAGPTEVNT");
      p.RowColIndex = this.rowColIndexTable["DIAGPTEVNT"];
      p.XmlIndex = 6;
      p.XmlNodeName = "P7";
      p.Key = "DIAGPTEVNT";
      this.Parameters.Add("DIAGPTEVNT", p);

      p = new Parameter();
      p.CellValue = "External triggered only";
      p.DisplayControl = GridViewControlType.COMBOBOX;
      p.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
      p.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
      p.IsCellEnabled = true;
      p.IsHeading = false;
      p.HeaderText = "Event on Quality Change";
      p.XmlInnerText = "0";
      p.XmlAttributes.Add("Type", "STATCHNGEVNT");
      p.RowColIndex = this.rowColIndexTable["STATCHNGEVNT"];
      p.XmlIndex = 7;
      p.XmlNodeName = "P8";
      p.Key = "STATCHNGEVNT";
      this.Parameters.Add("STATCHNGEVNT", p);
    }

    /// <summary>
    /// Accepts every new value without checks. It writes the stored text and looks up its display
    /// text from the parameter. No other parameter is recalculated, so the changed list comes back
    /// empty and mode is not used.
    /// </summary>
    public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
    {
      changedParamList = new List<Parameter>();

      param.CellValue = param.GetDisplayValue(newXmlValue);
      param.XmlInnerText = newXmlValue;

      return true;
    }

    public override List<Row> AddDefaultRows()
    {
      List<Row> insertedRowList = new List<Row>();
      Row row = new EXCOMMasterRow(this, true, true);
      // The row is numbered with the next free row number before it is returned as the only
      // element of the list.
      row.Save(this, base.GetNextRowNo(true), false);
      insertedRowList.Add(row);
      return insertedRowList;
    }

    /// <summary>
    /// Checks a row's span against every other Row child. Spans are in record numbers, or in bit
    /// positions when either row uses "DAT to SI" or "DAT to SC". Convert.ToInt64 throws on
    /// non-numeric text in RECNO, NPOINTS or the STBIT values it reads.
    /// </summary>
    public override bool IsRowOverlapped(Row row, out Row overlapWith)
    {
      overlapWith = null;
      Parameter p_FT = (Parameter)row.Parameters["FT"];
      Parameter p_FT_TYPE = (Parameter)row.Parameters["FUNCTYPE"];
      Parameter p_DT = (Parameter)row.Parameters["DT"];
      Parameter p_RECNO = (Parameter)row.Parameters["RECNO"];
      Parameter p_NUMPT = (Parameter)row.Parameters["NPOINTS"];
      Parameter p_STBIT = (Parameter)row.Parameters["STBIT"];

      // The first DisplayList entry of RECNO must be a TextBoxRange, or this cast throws.
      TextBoxRange TB_RANGE = (TextBoxRange)p_RECNO.DisplayList[0];

      long _rowBegin = Convert.ToInt64(p_RECNO.XmlInnerText);
      long _rowEnd = _rowBegin + Convert.ToInt64(p_NUMPT.XmlInnerText) - 1;
      // Example: RECNO 250 with NPOINTS 10 gives an end of 259, which throws if the address range
      // ends at 255.
      if (_rowEnd > TB_RANGE.maxRange)
      {
        throw new Exception(Resource.theselectedrange + " " + _rowBegin + " - " + _rowEnd + " " + Resource.exceedstherangeofaddress + " " + TB_RANGE.minRange + " - " + TB_RANGE.maxRange);
      }

      long _rangeBegin = -1;
      long _rangeEnd = -1;
      foreach (GenericObject g in ChildList)
      {
        // Non-row children and the row being checked are passed over.
        if (!(g is Row) || (g == row)) continue;

        // Bit mode applies when either this row or the sibling uses a bit-level data type. Spans
        // are then measured in bits of 32-bit records.
        if (p_DT.XmlInnerText == "DAT to SC" || p_DT.XmlInnerText == "DAT to SI" || ((Parameter)g.Parameters["DT"]).XmlInnerText == "DAT to SI" || ((Parameter)g.Parameters["DT"]).XmlInnerText == "DAT to SC")
        {
          if ((p_FT.XmlInnerText == ((Parameter)g.Parameters["FT"]).XmlInnerText)
              && (p_FT_TYPE.XmlInnerText == ((Parameter)g.Parameters["FUNCTYPE"]).XmlInnerText))
          {
            if (p_DT.XmlInnerText == "DAT to SC" || p_DT.XmlInnerText == "DAT to SI")
            {
              // Example: RECNO 2, STBIT 5 and NPOINTS 10 give (2-1)*32+5 = 37, so the span is 37
              // to 46.
              _rowBegin = (Convert.ToInt64(p_RECNO.XmlInnerText) - 1) * 32 + Convert.ToInt64(p_STBIT.XmlInnerText);
            }
            else
            {
              _rowBegin = Convert.ToInt64(p_RECNO.XmlInnerText);
            } 
            _rowEnd = _rowBegin + Convert.ToInt64(p_NUMPT.XmlInnerText) - 1;
            if (((Parameter)g.Parameters["DT"]).XmlInnerText == "DAT to SC" || ((Parameter)g.Parameters["DT"]).XmlInnerText == "DAT to SI")
            {
              _rangeBegin = (Convert.ToInt64(((Parameter)g.Parameters["RECNO"]).XmlInnerText) - 1)*32 + Convert.ToInt64(((Parameter)g.Parameters["STBIT"]).XmlInnerText);
            }
            else
            {
              // A non-bit sibling compared in bit mode adds its STBIT to RECNO when its STBIT cell
              // shows a value. Otherwise it uses RECNO alone.
              if (((Parameter)g.Parameters["STBIT"]).CellValue != String.Empty)
              {
                 _rangeBegin = (Convert.ToInt64(((Parameter)g.Parameters["RECNO"]).XmlInnerText)) + Convert.ToInt64(((Parameter)g.Parameters["STBIT"]).XmlInnerText);
              }
              else {
                _rangeBegin = (Convert.ToInt64(((Parameter)g.Parameters["RECNO"]).XmlInnerText));
              }
            }
            _rangeEnd = _rangeBegin + Convert.ToInt64(((Parameter)g.Parameters["NPOINTS"]).XmlInnerText) - 1;
          }
        }
        else
        {
            // Neither row is bit-level, so when file type and function type match, the sibling
            // span is taken directly from its RECNO and NPOINTS.
            if ((p_FT.XmlInnerText == ((Parameter)g.Parameters["FT"]).XmlInnerText)
                && (p_FT_TYPE.XmlInnerText == ((Parameter)g.Parameters["FUNCTYPE"]).XmlInnerText))
            {
                _rangeBegin = Convert.ToInt64(((Parameter)g.Parameters["RECNO"]).XmlInnerText);
                _rangeEnd = _rangeBegin + Convert.ToInt64(((Parameter)g.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
        }

        // The ends are inclusive, so 10 to 19 and 19 to 25 count as overlapping because both
        // contain 19.
        if (((_rowBegin >= _rangeBegin) && (_rowBegin <= _rangeEnd))
        || ((_rowEnd >= _rangeBegin) && (_rowEnd <= _rangeEnd))
        || ((_rangeBegin >= _rowBegin) && (_rangeBegin <= _rowEnd))
        || ((_rangeEnd >= _rowBegin) && (_rangeEnd <= _rowEnd))
        )
        {
          overlapWith = (Row)g;
          // The message depends on which side is a profile row. A profile row clashing with a
          // mapping row, and the reverse, each name their context. Two rows of the same kind fall
          // through to the general message.
          if (row.IsProfileRow && !overlapWith.IsProfileRow)
          {
            throw new Exception(
                Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + displayName + " " + Resource.mapping
                );
          }
          if (!row.IsProfileRow && overlapWith.IsProfileRow)
          {
            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " "
              + g.Name + " " + Resource.of + " "
              + displayName + " "
              + ProtocolName + "."
              );
          }
          throw new Exception(Resource.theselectedrangeisalreadyconfigured);
        }
      }
      // This point is reached only when no overlap threw, so the method returns false in every
      // case where it returns at all.
      return false;
    }

    /// <summary>
    /// A row can be mapped only if this protocol offers file types for the matching output class.
    /// Example: an ANALOG_INPUT row looks up ANALOG_OUTPUT, which lists DAT, giving a count of 1
    /// and true. A DIGITAL_INPUT row looks up DIGITAL_OUTPUT, which gives 0 and false. Any other
    /// basic type keeps a count of 0 and returns false.
    /// </summary>
    public override bool CanMap(Row mapFromRow)
    {
      BasicTypes rowBasicType = mapFromRow.BasicType;
      int count = 0;
      if (rowBasicType == BasicTypes.DIGITAL_INPUT)
      {
        count = EXCOMMasterRowDataType.GetRowFileTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
      }
      else if (rowBasicType == BasicTypes.ANALOG_INPUT)
      {
        count = EXCOMMasterRowDataType.GetRowFileTypeList(BasicTypes.ANALOG_OUTPUT).Count;
      }

      return count > 0;
    }
  }
}
