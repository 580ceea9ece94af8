/*
 * Models one DLMS association as a child of a parent object, with per-association settings held as
 * keyed Parameter entries for a grid and for XML. Both constructors build the default parameters,
 * then push the supplied values through ModifyParameter, so dependent fields are enabled, reset or
 * cleared just as they are for a user edit. The number of PERM parameters comes from the total
 * association count, so AssocCount must be set before the row table and parameters are built.
 * ModifyParameter ties the cascade together: APPCONTEXT controls AUTHMECH, and AUTHMECH controls
 * PASSWORD and SECOBJ.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.MeterAPIObjects
{
    public class MC_Association : GenericObject
    {
        /// <summary>
        /// This association's number. It names the parameter, and ModifyParameter uses it to pick
        /// the PERM entry reported when APPCONTEXT changes.
        /// </summary>
        public int AssociatnNo;
        /// <summary>
        /// Total number of associations. One PERM1 to PERMn parameter is created for each, and 0
        /// creates none.
        /// </summary>
        public int AssocCount;
        Dictionary<string, int> RowColIndexTable;
        public Dictionary<string, int> objectAccess;
        /// <summary>
        /// Builds an association from key/value strings, where each value is applied as the XML
        /// value of the parameter with that key. The "Number" entry is skipped; every other key
        /// must name a parameter created in InitializeParameters.
        /// </summary>
        public MC_Association(GenericObject parent, int assctnNo, Dictionary<string, string> assocDic,int totalAssocCount)
        {
            Name = "ASSOCIATION-" + assctnNo.ToString();
            objectAccess = new Dictionary<string, int>();
            displayName = Name;
            this.ElementType = ElementType.MC_Association;
            string parentDeviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, parentDeviceId);
            // Set before InitRowColIndexTable, which reads AssocCount to add the PERM keys.
            this.AssocCount = totalAssocCount;
            this.AssociatnNo = assctnNo;
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            List<Parameter> outParams = new List<Parameter>();

            foreach (KeyValuePair<string, string> kvp in assocDic)
            {
                if (kvp.Key == "Number")
                    continue;
                outParams = new List<Parameter>();
                // The value goes through ModifyParameter rather than a direct assignment, so the
                // enable and clear rules for dependent parameters run during loading.
                ModifyParameter((Parameter)Parameters[kvp.Key], kvp.Value, out outParams, UpdateType.MODIFY);
            }
        }

    



        /// <summary>
        /// Builds an association from a Hashtable of loaded Parameter objects, copying each one's
        /// XmlInnerText into the parameter with the same key. "Number" is skipped.
        /// </summary>
        public MC_Association(GenericObject parent, Hashtable assocHT, int assctnNo,int totalAssocCount)
        {
            Name = "ASSOCIATION-" + assctnNo.ToString();
            objectAccess = new Dictionary<string, int>();
            displayName = Name;
            this.ElementType = ElementType.MC_Association;
            string parentDeviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, parentDeviceId);
            this.AssocCount = totalAssocCount;
            this.AssociatnNo = assctnNo;
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
            List<Parameter> outParams = new List<Parameter>();

            // Hashtable order is not defined, so APPCONTEXT is applied first; it resets AUTHMECH and
            // would otherwise overwrite a mechanism loaded before it.
            foreach (Parameter param in assocHT.Values)
            {
                if (param.Key == "APPCONTEXT")
                {
                    outParams = new List<Parameter>();
                    ModifyParameter((Parameter)Parameters[param.Key], param.XmlInnerText, out outParams, UpdateType.MODIFY);
                }
            }
            foreach (Parameter param in assocHT.Values)
            {
                if(param.Key=="Number" || param.Key=="APPCONTEXT")
                    continue;
                outParams = new List<Parameter>();
                ModifyParameter((Parameter)Parameters[param.Key], param.XmlInnerText, out outParams, UpdateType.MODIFY);
            }
        }

        /// <summary>
        /// Grid rows: DispName 0, CLIENTID 1, LOGICALDEVID 2, APPCONTEXT 3, AUTHMECH 4, DLMSVERSION
        /// 5, CONF 6, SECRET 7, REMARKS 8. The PERM keys, PASSWORD, OBIS and SECOBJ get -1 instead
        /// of a row.
        /// </summary>
        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("DispName", index++);
            RowColIndexTable.Add("CLIENTID", index++);
            RowColIndexTable.Add("LOGICALDEVID", index++);
            RowColIndexTable.Add("APPCONTEXT", index++);
            RowColIndexTable.Add("AUTHMECH", index++);
            RowColIndexTable.Add("DLMSVERSION", index++);            
            RowColIndexTable.Add("CONF", index++);
            RowColIndexTable.Add("SECRET", index++);
            RowColIndexTable.Add("REMARKS", index++);
            
            // Adds PERM1 through PERMn for n = AssocCount. With AssocCount 3 this adds PERM1,
            // PERM2 and PERM3.
            for (int perm = 1; perm <= this.AssocCount; perm++)
            {
                string permStr = "PERM" + perm.ToString();
                RowColIndexTable.Add(permStr, -1);
            }
            RowColIndexTable.Add("PASSWORD", -1);
            RowColIndexTable.Add("OBIS", -1);
            RowColIndexTable.Add("SECOBJ", -1);
        }

        /// <summary>
        /// Creates every parameter once, with XmlIndex counting up in creation order: OBIS 0,
        /// DispName 1, CLIENTID 2, and so on up to SECOBJ 11. PERMi then gets 11 + i. APPCONTEXT
        /// must be created before the PERM loop, which reads its XML value.
        /// </summary>
        public override void InitializeParameters()
        {
            int index = 0;

            Parameter param = new Parameter();
            param.Key = "OBIS";
            param.CellValue = "0.0.0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DispName";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Name";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "16";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 127));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Client ID";
            param.RowColIndex = RowColIndexTable["CLIENTID"];
            param.XmlIndex = index++;
            param.Key = "CLIENTID";
            param.XmlNodeName = param.Key;
            Parameters.Add("CLIENTID", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 0X3FFF is 16383, so Logical Device ID accepts 0 through 16383.
            param.DisplayList.Add(new TextBoxRange(0, 0X3FFF));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Logical Device ID";
            param.RowColIndex = RowColIndexTable["LOGICALDEVID"];
            param.XmlIndex = index++;
            param.Key = "LOGICALDEVID";
            param.XmlNodeName = param.Key;
            Parameters.Add("LOGICALDEVID", param);

            param = new Parameter();
            // APPCONTEXT offers a single choice, whose XML value "1" is the one ModifyParameter
            // treats as enabling authentication.
            param.CellValue = "APPCTXT_LN_NO_CIPHERING";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("APPCTXT_LN_NO_CIPHERING", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Application Context";
            param.RowColIndex = RowColIndexTable["APPCONTEXT"];
            param.XmlIndex = index++;
            param.XmlInnerText = "1";
            param.Key = "APPCONTEXT";
            param.XmlNodeName = param.Key;
            Parameters.Add("APPCONTEXT", param);

            param = new Parameter();
            param.CellValue = "AUTHMECH_LOWEST_LEVEL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("AUTHMECH_LOWEST_LEVEL", "0"));
            param.DisplayList.Add(new ComboBoxRange("AUTHMECH_LOW_LEVEL", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication mechanism";
            param.RowColIndex = RowColIndexTable["AUTHMECH"];
            param.XmlIndex = index++;
            // Defaults to the lowest level, "0", which matches PASSWORD starting disabled and
            // empty.
            param.XmlInnerText = "0";
            param.Key = "AUTHMECH";
            param.XmlNodeName = param.Key;
            Parameters.Add("AUTHMECH", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.RowColIndex = RowColIndexTable["PASSWORD"];
            param.XmlIndex = index++;
            param.dataType = 5;
            param.Key = "PASSWORD";
            param.XmlNodeName = param.Key;
            Parameters.Add("PASSWORD", param);

            param = new Parameter();
            param.CellValue = "6";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range of 6 to 6, together with the disabled cell, fixes the DLMS version at 6.
            param.DisplayList.Add(new TextBoxRange(6,6));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DLMS Version";
            param.RowColIndex = RowColIndexTable["DLMSVERSION"];
            param.XmlIndex = index++;
            param.Key = "DLMSVERSION";
            param.XmlNodeName = param.Key;
            Parameters.Add("DLMSVERSION", param);


            param = new Parameter();
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_SELECTIVE_ACCESS", "32"));
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_BLOCKTX_WITH_SET", "16"));
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_BLOCKTX_WITH_GET", "8"));
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_ACTION", "4"));
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_SET", "2"));
            param.DisplayList.Add(new ComboBoxRange("CBLOCK_GET", "1"));
            param.XmlIndex = index++;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Conformance";
            param.RowColIndex = RowColIndexTable["CONF"];
            // Conformance is a sum of the bit values listed above. 48 is 32 + 16, the values for
            // CBLOCK_SELECTIVE_ACCESS and CBLOCK_BLOCKTX_WITH_SET. The display value is then
            // derived from it through GetDisplayValue.
            param.XmlInnerText = "48";
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.Key = "CONF";
            param.XmlNodeName = param.Key;
            Parameters.Add("CONF", param);


            param = new Parameter();
            param.Key = "SECRET";
            param.CellValue = string.Empty ;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Limits the secret to between 1 and 12 characters.
            param.DisplayList.Add(new TextBoxLength(1, 12));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Secret for Association";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "REMARKS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;       
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Remarks";
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SECOBJ";
            param.CellValue = "0.0.0.0.0.0"; ;
            param.DisplayControl = GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Seccurity Object";
            param.XmlIndex = index++;
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

                
            for(int i=1;i<=AssocCount;i++)
            {
                param = new Parameter();
                param.Key = "PERM" + i.ToString();
                param.CellValue = "";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Permissions";
                param.XmlInnerText = "";
                // Every PERM parameter starts with the same access-right value, computed by
                // MC_DLMSSlaveAccessRights from the current APPCONTEXT XML value. That value is
                // "1" at this point.
                param.CellValue = param.XmlInnerText = MC_DLMSSlaveAccessRights.GetAccessRightValue(((Parameter)Parameters["APPCONTEXT"]).XmlInnerText);
                param.XmlIndex = index++;
                param.XmlNodeName = param.Key;
                param.RowColIndex = RowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
        }

       /// <summary>
       /// Applies a new XML value to a parameter, after first adjusting any parameters that depend
       /// on it; those are returned in changedParamList so their rows can be refreshed. It returns
       /// true in all cases, and mode does not alter the result.
       /// </summary>
       public override bool ModifyParameter(Parameter param, string newValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            
        changedParamList = new List<Parameter>();
        if (param.Key == "APPCONTEXT")
        {
            Parameter authmech = (Parameter)Parameters["AUTHMECH"];
            Parameter password = (Parameter)Parameters["PASSWORD"];
            Parameter secObj = (Parameter)Parameters["SECOBJ"];
            // Looks up PERMn where n is AssociatnNo, so AssociatnNo must be between 1 and
            // AssocCount for that key to exist.
            Parameter perm = (Parameter)Parameters["PERM" + this.AssociatnNo.ToString()];
            param.XmlInnerText = param.CellValue = MC_DLMSSlaveAccessRights.GetAccessRightValue(newValue);
            changedParamList.Add(perm);
            // Under application context "1", AUTHMECH becomes editable and is reset to "0". Any
            // other context disables AUTHMECH, PASSWORD and SECOBJ, empties the password and
            // returns SECOBJ to "0.0.0.0.0.0".
            if (newValue == "1")
            {

                authmech.IsCellEnabled = true;
                authmech.XmlInnerText = "0";
                authmech.CellValue = authmech.GetDisplayValue("0");
            }
            else
            { 
                authmech.IsCellEnabled = false;
                password.IsCellEnabled = false;
                secObj.IsCellEnabled = false;
                authmech.CellValue = authmech.GetDisplayValue("0");
                password.CellValue = password.XmlInnerText = string.Empty;
                secObj.CellValue = secObj.XmlInnerText = "0.0.0.0.0.0";

            }
            changedParamList.Add(authmech);
            changedParamList.Add(password);
            changedParamList.Add(secObj);
        }
        // Example: "0" disables and empties PASSWORD and leaves SECOBJ as it is. "1" enables
        // PASSWORD and disables SECOBJ, resetting it. Any other value enables both PASSWORD and
        // SECOBJ.
        if(param.Key == "AUTHMECH")
        {
            Parameter password = (Parameter)Parameters["PASSWORD"];
            Parameter secObj = (Parameter)Parameters["SECOBJ"];
            if (newValue != "0")
            {
                password.IsCellEnabled = true;
                if (newValue != "1")
                {
                    secObj.IsCellEnabled = true;
                }
                else
                {
                    secObj.IsCellEnabled = false;
                    secObj.CellValue =  secObj.XmlInnerText = "0.0.0.0.0.0";
                }
            }
            else
            {
                password.IsCellEnabled = false;
                password.CellValue = password.XmlInnerText = string.Empty;
            }
            // Both dependents are reported whichever branch ran, including the unchanged SECOBJ
            // under "0".
            changedParamList.Add(password);
            changedParamList.Add(secObj);
        }
        // Runs for every key after the dependent updates. It stores the display text from
        // GetDisplayValue along with the raw XML value.
        param.CellValue = param.GetDisplayValue(newValue);
        param.XmlInnerText = newValue;
        return true;
        }
        
        
        
      
    }
}
