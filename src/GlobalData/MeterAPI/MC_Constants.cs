/*
 * Holds string and byte constants for data type codes, file, table and field names, and interface
 * class names. It also holds one list of MC_DataType objects per instance that callers can replace
 * and read. The constants are compile-time values. Only DTTypes and its two methods hold state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using EasyConnect.GeneralForms;
using System.Data.Odbc;
namespace EasyConnect.GlobalData.MeterAPI
{
    public class MC_Constants
    {
        public const string ASSOCIATION= "ASSOCIATION";
        /// <summary>
        /// The codes do not follow operand size: FLOAT is 3 and sits between INT_2 (2) and INT_4
        /// (4). Compare against these constants rather than assuming the order.
        /// </summary>
        public const Byte DTYPE_NULLDATA = 0;
        public const Byte DTYPE_INT_1    = 1;
        public const Byte DTYPE_INT_2    = 2;
        public const Byte DTYPE_INT_4    = 4;
        public const Byte DTYPE_FLOAT    = 3;
        public const Byte DTYPE_STRING   = 5;
        public const Byte DTYPE_OCT_STRING = 6;
        public const Byte DTYPE_OCT_STRING_2BYTES = 7;
        public const string MEASUREDVALUES = "Data";
        public const string HISTORICALDATA = "Historical Data";
        public const string SETTINGS = "Settings";
        public const string CONTROLS="Controls";
        public const string ASSOCIATIONS = "ASSOCIATIONS";
        /// <summary>
        /// These are C# const values, so they are copied into any assembly that uses them. After a
        /// change, those assemblies must be rebuilt to see the new text.
        /// </summary>
        public const string baseDBName    = "Meter.dll";
        public const string meterMacro    = "meterMacro.csv";
        public const string baseTableName = "ObjectTable";
        public const string confTableName = "ConfObjectTable";
        public const string associationTable = "AssociationTable";
        public const string commTable     = "CommTable";
        public const string baseConfType  = "MeterType";
        public const string baseDependentName = "ObjectDepTable";
        public const string baseDTTableName = "TypeTable";
        public const string baseConfVersion = "VersionTable";
        public const string tableDetails = "TableDetails";
        public const string tableType    = "TableType";

        /// <summary>
        /// Each of these strings equals its own identifier, so the identifier name is also the
        /// stored text.
        /// </summary>
        public const string DispName = "DispName";
        public const string CodeName = "CodeName";
        public const string Category = "Category";
        public const string OBIS = "OBIS";
        public const string ScalarOBIS = "ScalarOBIS";
        public const string BaseAddr = "BaseAddr";
        public const string MeterAddr = "MeterAddr";
        public const string IC = "IC";
       
        public const string Version = "Version";
        public const string History = "History";
        public const string AttrorMeth = "AttrorMeth";
        public const string AttrMethIndex = "AttrMethIndex";
        public const string Scale = "Scale";
        public const string Unit = "Unit";
        public const string DataType = "DataType";
        public const string DLMSDataType = "DLMSDataType";
        public const string IsProfile = "IsProfile";
        public const string ScaleEnabled = "ScaleEnabled";
        public const string ProfileDependent = "ProfileDependent";
        public const string PushEnable = "PushEnable";
        public const string OBJDependency = "OBJDependency";
        public const string Association1 = "Association1";
        public const string Association2 = "Association2";
        public const string Association3 = "Association3";
        public const string IIIPhase = "IIIPhase";
        public const string IPhase = "IPhase";
        public const string IIIWire = "IIIWire";
        public const string IVWire = "IVWire";
        public const string PType = "PType";
        public const string EvtBitMap = "EvtBitMap";
        public const string CatType = "CatType";

        /// <summary>
        /// The value has a space where the identifier has an underscore.
        /// </summary>
        public const string KDEFS_ROM_KDEFS_USHORT = "KDEFS_ROM KDEFS_USHORT";
        public const string KDEFS_ARRAY_LENGTH = "KDEFS_ARRAY_LENGTH";

        public const string AllOBIS = "AllOBIS";
        public const string num = "num";
        /// <summary>
        /// Each ICn value is "IC", the number padded to two digits, then a word. For example, IC1
        /// is "IC01Data". IC1215 carries four digits. They are not listed in numeric order.
        /// </summary>
        public const string LIST = "_List1";
        public const string IC1 = "IC01Data";
        public const string IC3 = "IC03Register";
        public const string IC4 = "IC04XRegister";
        public const string IC5 = "IC05DRegister";
        public const string IC7 = "IC07Profile";
        public const string IC9 = "IC09ScriptTable";
        public const string IC10 = "IC10Schedule";
        public const string IC11 = "IC11SpecialDaysTable";
        public const string IC20 = "IC20ActivityCalendar";
        public const string IC1215 = "IC1215Association";
        public const string IC22 = "IC22SingleActionSchedule";
        public const string IC27 = "IC27PSTNModemConfig";
        public const string IC28 = "IC28PSTNAutoAnswer";
        public const string IC29 = "IC29AutoConnect";
        public const string IC25 = "IC25MbusSlavePortSetup";
        public const string IC40 = "IC40PushObj";
        public const string IC44 = "IC44PPPSetupInfo";
        public const string IC70 = "IC70Disconnect";
        public const string IC71 = "IC71Limiter";
        public const string IC64 = "IC64SecuritySetup";
        public const string IC74 = "IC74MbusMasterPortSetup";
        public const string IC72 = "IC72MbusClient";
        /// <summary>
        /// This is an instance field, unlike the constants, so each MC_Constants object has its own
        /// list. It is public, so it can also be replaced directly.
        /// </summary>
        public List<MC_DataType> DTTypes = new List<MC_DataType>();

        public void fillDataType(List<MC_DataType> dataTypes)
        {
            // The method assigns a new list instead of clearing the old one. A list already
            // returned by getDTTypes keeps its old contents, while the MC_DataType objects
            // themselves are shared. A null argument throws in the foreach.
            DTTypes = new List<MC_DataType>();
            foreach (MC_DataType dataType in dataTypes)
            {
                DTTypes.Add(dataType);
            }
        }

        public List<MC_DataType> getDTTypes()
        {
            // Returns the live list, not a copy, so changes made by the caller show up here.
            return DTTypes;
        }
    }
}
