/*
 * Maps RTK master point rows between their object type and function names, numeric GPC codes and
 * basic I/O types, and supplies the combo-box option lists used to edit those rows. GetGpcNumber
 * joins an object type and a function into one key and turns it into a code. GetBasicType takes
 * that code, once parsed back to an int, and sorts it into a basic type. The list methods offer
 * only object type and function pairs that GetGpcNumber accepts, so a choice made from them always
 * gets a code.
 */
using System;
using System.Collections;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
  internal class RTKMasterRowDataType
  {
    /// <summary>
    /// Object type names. Each one is the first half of a GetGpcNumber key, and the case labels
    /// spell these strings out in full, so changing a value here needs the same change there.
    /// </summary>
    internal const string SingleIndications = "Single Indications";
    internal const string AnalogInputs = "Analog Inputs";
    internal const string SingleCommands = "Single Commands";

    /// <summary>
    /// Function names. Each one is the second half of a GetGpcNumber key, after the "$" separator.
    /// </summary>
    internal const string ContactStatus = "Contact Status";
    internal const string DisableStatus = "Disable Status";
    internal const string RelayStatus = "Relay Status";
    internal const string SetEvents = "Set Events";
    internal const string AlarmStatus = "Alarm Status";
    internal const string InternalStatus = "Internal Status";

    #region Utility Methods

    /// <summary>
    /// Builds the key "objectType$function" and switches on it. For example, ("Analog Inputs",
    /// "Alarm Status") gives 7 and returns "7"; ToString drops the leading zero. A pair with no
    /// case throws. function must not be null, because Equals is called on it.
    /// </summary>
    internal static string GetGpcNumber(string objectType, string function)
    {
      int gpcNo = -1;
      string key = string.Empty;
      // An empty function stands for Internal Status under Single Indications, whatever objectType
      // was passed, so the result is "3".
      if (function.Equals(string.Empty))
      {
        function = InternalStatus;
        objectType = SingleIndications;
      }
      key = objectType + "$" + function;
      switch (key)
      {
        #region "Single Indications"

        case "Single Indications$Contact Status":
          gpcNo = 01;
          break;
        case "Single Indications$Internal Status":
          gpcNo = 03;
          break;
        case "Single Indications$Disable Status":
          gpcNo = 04;
          break;
        case "Single Indications$Relay Status":
          gpcNo = 05;
          break;

        #endregion "Single Indications"

        #region "Single Commands"

        case "Single Commands$Set Events":
          gpcNo = 06;
          break;

        #endregion "Single Commands"

        #region "Analog Inputs"

        case "Analog Inputs$Alarm Status":
          gpcNo = 07;
          break;
        case "Analog Inputs$Internal Status":
          gpcNo = 08;
          break;

        #endregion "Analog Inputs"

        #region Exceptions

        default:
          throw new Exception(Resource.configured + "'" + objectType + "' - '" + function + "'" +
          Resource.valuein + " " + ProtocolList.getProtocolName("RTK_Master") + " " + Resource.isnotdefined);

          #endregion Exceptions
      }
      return gpcNo.ToString();
    }

    /// <summary>
    /// Takes the codes GetGpcNumber produces. 1, 3, 4 and 5 are digital inputs, 6 is a digital
    /// output, and 7 and 8 are analog inputs. Any other number, including 2, throws.
    /// </summary>
    internal static BasicTypes GetBasicType(int gpcNo)
    {
      BasicTypes basicType;
      switch (gpcNo)
      {
        case 01:
        case 03:
        case 04:
        case 05:
          basicType = BasicTypes.DIGITAL_INPUT;
          break;
        case 07:
        case 08: 
          basicType = BasicTypes.ANALOG_INPUT;
          break;
        case 06: 
          basicType = BasicTypes.DIGITAL_OUTPUT;
          break;
        default:
          throw new Exception(Resource.findnobasictypeforthegpcnumber + " : " + gpcNo + " " + Resource.in1 + " " + ProtocolList.getProtocolName("RTK_Master"));
      }
      return basicType;
    }

    /// <summary>
    /// Lists all three object types in a fixed order: Single Indications, then Single Commands,
    /// then Analog Inputs.
    /// </summary>
    internal static ArrayList GetRowDataTypeList()
    {
      return new ArrayList(){new ComboBoxRange(SingleIndications),
                             new ComboBoxRange(SingleCommands),
                             new ComboBoxRange(AnalogInputs)
                             };
    }

    /// <summary>
    /// Gives the single object type that matches a basic type. Any basic type other than the three
    /// handled gives an empty list, which callers can test through Count.
    /// </summary>
    internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
    {
      ArrayList varTypes = new ArrayList();
      switch (basicType)
      {
        case BasicTypes.DIGITAL_OUTPUT:
          varTypes.Add(new ComboBoxRange(SingleCommands));
          break;
        case BasicTypes.ANALOG_INPUT:
          varTypes.Add(new ComboBoxRange(AnalogInputs));
          break;
        case BasicTypes.DIGITAL_INPUT:
          varTypes.Add(new ComboBoxRange(SingleIndications));
          break;
      }
      return varTypes;
    }

    /// <summary>
    /// Lists the functions valid for one object type, the same pairs GetGpcNumber accepts. An
    /// unknown object type gives an empty list.
    /// </summary>
    internal static ArrayList GetFunctionTypeList(string objectType)
    {
      ArrayList functionlist = new ArrayList();
      switch (objectType)
      {
        case SingleIndications:
          functionlist.Add(new ComboBoxRange(ContactStatus));
          functionlist.Add(new ComboBoxRange(InternalStatus));
          functionlist.Add(new ComboBoxRange(DisableStatus));
          functionlist.Add(new ComboBoxRange(RelayStatus));
          break;
        case SingleCommands:
          functionlist.Add(new ComboBoxRange(SetEvents));
          break;
        case AnalogInputs:
          functionlist.Add(new ComboBoxRange(AlarmStatus));
          functionlist.Add(new ComboBoxRange(InternalStatus));
          break;
      }
      return functionlist;
    }

    /// <summary>
    /// Merges every function into one list for worksheet editing. Internal Status appears once,
    /// although two object types use it.
    /// </summary>
    internal static ArrayList GetExcelFunctionTypeList()
    {
      return new ArrayList(){
                                                    new ComboBoxRange(ContactStatus),
                                                    new ComboBoxRange(InternalStatus),
                                                    new ComboBoxRange(DisableStatus),
                                                    new ComboBoxRange(RelayStatus),
                                                    new ComboBoxRange(SetEvents),
                                                    new ComboBoxRange(AlarmStatus)
                                                    };
    }

    #endregion Utility Methods
  }
}
