/*
 * Models one SNMP user as seven grid parameters: user name, access, security level, and the
 * authentication and privacy protocol and password pairs. The constructor keys the object from the
 * parent's device ID, builds the key-to-column table and then the parameters, which read that
 * table. ModifyParameter checks an edited value and either shows a message and returns false, or
 * throws on a length error. A valid value is stored in display and XML form. Changing the security
 * level enables, clears or fills in defaults for the four dependent parameters and reports them
 * back so the caller can refresh those cells.
 */
namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    using EasyConnect.GlobalData;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Windows.Forms;

    public class SNMPUser : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid column, 0 to 6 in the order added;
        /// InitializeParameters looks every key up here, so a key missing from this table makes
        /// that lookup throw.
        /// </summary>
        Dictionary<string, int> RowColIndexTable;
        //Construnctor
        public SNMPUser(GenericObject parent)
          : base()
        {
            this.ElementType = GlobalData.ElementType.SNMPUser;

            // The new key reuses the parent's device ID, which ties this user to the parent's
            // device.
            string parentdeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, parentdeviceID);

            this.Parent = parent;
            // The display name is simply the text of the element type.
            this.Name = Convert.ToString(this.ElementType);
            // The table must exist before InitializeParameters runs, because each parameter's
            // RowColIndex is read from it.
            this.InitRowColIndexTable();
            this.InitializeParameters();

        }

        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            this.RowColIndexTable.Add("USRNAME", i++);
            this.RowColIndexTable.Add("Access", i++);
            this.RowColIndexTable.Add("SLEVEL", i++);
            this.RowColIndexTable.Add("AP", i++);
            this.RowColIndexTable.Add("PWORD", i++);
            this.RowColIndexTable.Add("PP", i++);
            this.RowColIndexTable.Add("PPWORD", i++);

        }

        // - Initialization of general parameters are doing here
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.Key = "USRNAME";
            param.CellValue = "sync";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "User Name";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            // For every SNMP parameter XmlIndex equals RowColIndex, 0 through 6.
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Access";
            // The shown text and the stored XML value start as the first combo pair, read only
            // shown and rouser stored; edits store the XML value and derive the shown text through
            // GetDisplayValue.
            param.CellValue = "read only";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("read only", "rouser"));
            param.DisplayList.Add(new ComboBoxRange("read write", "rwuser"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Access";
            param.XmlInnerText = "rouser";
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SLEVEL";
            // Security starts at noauth, which is why the four dependent parameters below start
            // disabled and empty; ModifyParameter turns them on only when the level changes.
            param.CellValue = "noAuthNoPriv";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("noAuthNoPriv", "noauth"));
            param.DisplayList.Add(new ComboBoxRange("authNoPriv", "auth"));
            param.DisplayList.Add(new ComboBoxRange("authPriv", "priv"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Security Level";
            param.XmlInnerText = "noauth";
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AP";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("MD5"));
            param.DisplayList.Add(new ComboBoxRange("SHA"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Protocol";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PWORD";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.PASSWORD;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Password";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PP";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("DES"));
            param.DisplayList.Add(new ComboBoxRange("AES"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Privacy Protocol";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PPWORD";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.PASSWORD;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Privacy Password";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.RowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

        }


        // - Modification of general parameters are doing here

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Only a security level change adds entries to this list; every other key returns it
            // empty.
            changedParamList = new List<Parameter>();// to say no other parameters are changed
            if (param.Key == "USRNAME" || param.Key == "PWORD" || param.Key == "PPWORD")
            {
                // Whitespace-only input counts as empty and is refused with a message and false
                // rather than an exception.
                if (string.IsNullOrEmpty(newXmlValue.Trim()))
                {
                    MessageBox.Show(Resource.enteravaluefor + " " + param.HeaderText, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == "USRNAME")
            {
                // Length is checked on the untrimmed value, so surrounding spaces count; a name of
                // 1 or 26 characters throws instead of returning false, so callers must handle the
                // exception.
                if (newXmlValue.Length < 2 || newXmlValue.Length > 25)  //changed on 17-03-2016
                    throw new Exception(Resource.lenghtof + " " + param.HeaderText + " " + Resource.shouldbeinbetween225characters);

                // A true result from IsAlphaNumericForCIP rejects the value with the format
                // message and returns false.
                if (EasyConnect.GlobalData.GeneralValidation.IsAlphaNumericForCIP(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect +
                                     " \n" + Resource.valid + " " + param.HeaderText + Resource.contains + " " + Resource.alphanumericcharactersonly, param.HeaderText,
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (param.Key == "PWORD" || param.Key == "PPWORD")
            {
                // Both passwords need 8 to 25 characters; a 7-character password throws rather
                // than returning false.
                if (newXmlValue.Length < 8 || newXmlValue.Length > 25)  //changed on 17-03-2016
                    throw new Exception(Resource.lenghtof + " " + param.HeaderText + " " + Resource.shouldbeinbetween825characters);

                // As with the user name, a true result from IsAlphaNumericForCIP rejects the
                // password.
                if (EasyConnect.GlobalData.GeneralValidation.IsAlphaNumericForCIP(newXmlValue))
                {
                    MessageBox.Show(Resource.theformatof + " " + param.HeaderText + " " + Resource.isnotcorrect +
                                     " \n" + Resource.valid + " " + param.HeaderText + " " + Resource.contains + " " + Resource.alphanumericcharactersonly, param.HeaderText,
                                     MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }


            // The security level decides which of the four dependent parameters are editable: all
            // four are disabled first, then the new level turns the right ones back on.
            if (param.Key == "SLEVEL")
            {
                Parameter param_AP = (Parameter)this.Parameters["AP"];
                Parameter param_PWORD = (Parameter)this.Parameters["PWORD"];
                Parameter param_PP = (Parameter)this.Parameters["PP"];
                Parameter param_PPWORD = (Parameter)this.Parameters["PPWORD"];

                param_AP.IsCellEnabled = param_PWORD.IsCellEnabled = param_PP.IsCellEnabled = param_PPWORD.IsCellEnabled = false;


                // auth enables the authentication protocol and password but clears the privacy
                // pair, so a later switch to priv starts that pair from defaults.
                if (newXmlValue == "auth")
                {
                    param_AP.IsCellEnabled = param_PWORD.IsCellEnabled = true;
                    param_PP.CellValue = param_PPWORD.CellValue = string.Empty;
                    param_PP.XmlInnerText = param_PPWORD.XmlInnerText = string.Empty;
                }
                else if (newXmlValue == "priv")
                {
                    // priv enables all four and keeps whatever values they already hold.
                    param_AP.IsCellEnabled = param_PWORD.IsCellEnabled = param_PP.IsCellEnabled = param_PPWORD.IsCellEnabled = true;
                }
                else
                {
                    // Any other level, noauth included, blanks all four and leaves them disabled.
                    param_AP.CellValue = param_PWORD.CellValue = param_PP.CellValue = param_PPWORD.CellValue = string.Empty;
                    param_AP.XmlInnerText = param_PWORD.XmlInnerText = param_PP.XmlInnerText = param_PPWORD.XmlInnerText = string.Empty;
                }

                // Defaults are filled only where a field is enabled and still empty; for example
                // noauth to priv yields MD5, a generated password, DES and a second generated
                // password, while priv to auth keeps the existing authentication values.
                if (param_AP.IsCellEnabled && string.IsNullOrEmpty(param_AP.XmlInnerText))
                {
                    param_AP.XmlInnerText = param_AP.CellValue = "MD5";
                }

                if (param_PWORD.IsCellEnabled && string.IsNullOrEmpty(param_PWORD.XmlInnerText))
                {
                    // The stored password becomes a randomly generated value; the shown cell
                    // gets GetDisplayValue's rendering of it.
                    param_PWORD.XmlInnerText = GenerateDefaultPassword();
                    param_PWORD.CellValue = param_PWORD.GetDisplayValue(param_PWORD.XmlInnerText);
                }

                if (param_PP.IsCellEnabled && string.IsNullOrEmpty(param_PP.XmlInnerText))
                {
                    param_PP.XmlInnerText = param_PP.CellValue = "DES";
                }

                if (param_PPWORD.IsCellEnabled && string.IsNullOrEmpty(param_PPWORD.XmlInnerText))
                {
                    param_PPWORD.XmlInnerText = GenerateDefaultPassword();
                    param_PPWORD.CellValue = param_PPWORD.GetDisplayValue(param_PPWORD.XmlInnerText);
                }
                    // All four are reported even when unchanged, so the caller refreshes each
                    // dependent cell.
                    changedParamList.Add(param_AP);
                    changedParamList.Add(param_PWORD);
                    changedParamList.Add(param_PP);
                    changedParamList.Add(param_PPWORD);
            }
           
            // The edited parameter itself is stored last; for a security level change this happens
            // after its dependents are updated.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            




            return true;
        }





        /// <summary>
        /// Builds a random alphanumeric password of 16 characters, within the 8 to 25 length rule.
        /// </summary>
        private static string GenerateDefaultPassword()
        {
            // The alphabet has 62 characters and each random byte picks one by its remainder; for
            // example byte 200 gives 200 % 62 = 14, the letter O.
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            byte[] data = new byte[16];
            // The cryptographic generator fills the 16 bytes, one per output character.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(data);
            }
            char[] result = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = chars[data[i] % chars.Length];
            return new string(result);
        }

        /// <summary>
        /// Returns true only when every character code lies between 0 and 255; an empty string
        /// returns true.
        /// </summary>
        private bool validateUSRNAME(string value)
        {
            //SNMP User Name character Array 0 to FF
            foreach (char ch in value)
            {
                if (Convert.ToInt16(ch) < 0 || Convert.ToInt16(ch) > 255)
                    return false;                    
            }
            return true;
        }
    }
}
