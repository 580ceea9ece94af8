using System;
using System.Collections.Generic;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Maps RALBETO slave row data types to their GPC number and basic type, and lists the data types
    /// allowed for each basic type.
    /// </summary>
    class RALBETOSlaveRowDataType
    {
        #region RowDataType List

      
        internal const string Double_Point = "Double Point";
 
        #endregion

        #region public methods
        internal static string GetGpcNumber(string rowDataType)
        {
         
            Int32 gpc = -1;
            switch (rowDataType)
            {
                // Only Double Point is known; every other text throws rather than returning a
                // default GPC.
                case Double_Point: gpc = 1; break;
      
                default: throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " + ProtocolList.getProtocolName("RALBETO_Slave") + " " + Resource.isnotdefined);
            }
            return gpc.ToString();
        }

        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            switch (rowDataType)
            {
                case Double_Point: basicType = BasicTypes.DIGITAL_INPUT; break;
               
                default: throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("RALBETO_Slave"));
            }
            return basicType;
        }

        /// <summary>
        /// During 'Add Row',adding of list of rowdatatype into combo box
        /// </summary>
        /// <param name="basicType"></param>
        /// <returns></returns>
     
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT: rowDataTypeList.Add(new ComboBoxRange(Double_Point)); break;
                
            }
            return rowDataTypeList;
        }
        
        #endregion
    }
}
