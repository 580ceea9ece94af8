/*
 * Builds the configuration objects for DNP serial slave secure authentication: one settings object
 * with nine parameters, and a per-user object holding a user number, a user name and an update
 * key. Each class first fills a table from parameter key to grid row, then creates its Parameter
 * entries with display control, allowed range, XML attributes and running XML index and node
 * names. The settings object attaches itself to its parent when constructed. Its ModifyParameter
 * enables or disables the eight dependent settings whenever DNP-SA changes and returns them so the
 * grid can redraw those cells. The user object attaches only on its first Save, gets a random
 * update key at initialization, and isUserNumExists rejects a user number that another child
 * already holds by throwing.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using EasyConnect.GlobalData;

    class DNPSerialSlaveSA : GenericObject
    {

        #region   Private Members
        /// <summary>
        /// Maps each parameter key to its grid row. It must be filled before InitializeParameters
        /// runs, because every parameter reads its RowColIndex from here.
        /// </summary>
        private Dictionary<String, int> rowColIndexTable;

        #endregion  Private Members

        #region Constructors
        /// <summary>
        /// Constructor for DNPSerialSlaveSA
        /// </summary>
        /// <param name="parent">Generic Object parent</param>
        public DNPSerialSlaveSA(GenericObject parent)
        {
            //Initialize member variables
            ElementType = ElementType.SecureAuthentication;

            // The protocol type and name come from the same "DNP_Serial_Slave" entry, so this
            // object and its user objects share the same protocol values.
            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");

            String deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);

            // The element key combines this object's element type and protocol type with the
            // device id taken from the parent's key, which ties the settings to the parent's
            // device.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

            Name = "Secure_Authentication";

            this.Parent = parent;
            //Add this object to the parent's list
            parent.ChildList.Add(this);

            // Order matters here: InitializeParameters indexes rowColIndexTable, so swapping these
            // two calls would fail on a table that has not been created yet.
            InitRowColIndexTable();

            InitializeParameters();
        }
        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Rows are numbered by the order of the Add calls, from DNPSA = 0 to HMACALGO = 8.
        /// Inserting a key in the middle shifts every row below it.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            this.rowColIndexTable.Add("DNPSA", index++);
            this.rowColIndexTable.Add("AGRSVMOD", index++);
            this.rowColIndexTable.Add("RTOUT", index++);
            this.rowColIndexTable.Add("SKIT", index++);
            this.rowColIndexTable.Add("SKIC", index++);
            this.rowColIndexTable.Add("MAXEC", index++);
            this.rowColIndexTable.Add("AUTHEE", index++);
            this.rowColIndexTable.Add("AUTHEECLASS", index++);
            this.rowColIndexTable.Add("HMACALGO", index++);
        }



        #endregion PRIVATE METHODS

        #region Public Overridden Methods

        /// <summary>
        /// Parameters are created in a different order from the grid rows. HMACALGO is seventh
        /// here, so it gets XmlIndex 7 and node P8 but RowColIndex 8. AUTHEECLASS gets XmlIndex 8
        /// and node P9 but RowColIndex 7. Only DNPSA starts enabled; the other eight stay disabled
        /// until ModifyParameter turns DNP-SA on.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            //Initialize Xml index and Node Name starting numbers
            int xmlIndex = 0, nodeCount = 1;

            // DNP-SA is the master switch. The combo pairs the display text with the value that
            // ModifyParameter compares against, so "Enable" is stored as "1".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DNP-SA";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "DNPSA");
            param.RowColIndex = this.rowColIndexTable["DNPSA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "DNPSA";
            this.Parameters.Add("DNPSA", param);

            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Aggressive mode";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AGRSVMOD");
            param.RowColIndex = this.rowColIndexTable["AGRSVMOD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AGRSVMOD";
            this.Parameters.Add("AGRSVMOD", param);

            // For text-box parameters the XML text is set directly to the same literal as the cell
            // value, while combo parameters derive it through GetXmlValue.
            param = new Parameter();
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The reply timeout is limited to 100 to 120000 ms; the default of 2000 lies inside
            // that range.
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Reply Timeout(msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "RTOUT");
            param.RowColIndex = this.rowColIndexTable["RTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "RTOUT";
            this.Parameters.Add("RTOUT", param);

            param = new Parameter();
            param.CellValue = "3600";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 1000000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Session Key Invalidation time(sec)";
            param.XmlInnerText = "3600";
            param.XmlAttributes.Add("Type", "SKIT");
            param.RowColIndex = this.rowColIndexTable["SKIT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "SKIT";
            this.Parameters.Add("SKIT", param);

            // The invalidation count is limited to 1 to 65535, so unlike the invalidation time
            // (minimum 0) it cannot be zero.
            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Session Key Invalidation Count";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "SKIC");
            param.RowColIndex = this.rowColIndexTable["SKIC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "SKIC";
            this.Parameters.Add("SKIC", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Max Authentication Error count";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "MAXEC");
            param.RowColIndex = this.rowColIndexTable["MAXEC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "MAXEC";
            this.Parameters.Add("MAXEC", param);

            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Error Event";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AUTHEE");
            param.RowColIndex = this.rowColIndexTable["AUTHEE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AUTHEE";
            this.Parameters.Add("AUTHEE", param);

            param = new Parameter();
            // The display order and the stored values run in opposite directions: the 10-octet
            // option is listed first and stores "2", and the 4-octet option stores "1".
            param.CellValue = "SHA-1 truncated to 10 octets";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SHA-1 truncated to 10 octets", "2"));
            param.DisplayList.Add(new ComboBoxRange("SHA-1 truncated to 4 octets", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "HMAC Algorithm";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "HMACALGO");
            param.RowColIndex = this.rowColIndexTable["HMACALGO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "HMACALGO";
            this.Parameters.Add("HMACALGO", param);

            // Unlike the other combos, these entries are built from a single string each, with the
            // options "1" to "3" and a default of "1".
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("3"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Error Event Class";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AUTHEECLASS");
            param.RowColIndex = this.rowColIndexTable["AUTHEECLASS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AUTHEECLASS";
            this.Parameters.Add("AUTHEECLASS", param);
        }

        /// <summary>
        /// Always returns true. The change list is empty unless the edited parameter is DNPSA, and
        /// for every key the new XML value is written back to the parameter itself.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue,out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "DNPSA")
            {
                // The other parameters are looked up by key and cast to Parameter. They are only
                // needed when DNP-SA itself changes.
                Parameter AGRSVMOD = (Parameter)Parameters["AGRSVMOD"];
                Parameter RTOUT = (Parameter)Parameters["RTOUT"];
                Parameter SKIT = (Parameter)Parameters["SKIT"];
                Parameter SKIC = (Parameter)Parameters["SKIC"];
                Parameter MAXEC = (Parameter)Parameters["MAXEC"];
                Parameter AUTHEE = (Parameter)Parameters["AUTHEE"];
                Parameter AUTHEECLASS = (Parameter)Parameters["AUTHEECLASS"];
                Parameter HMACALGO = (Parameter)Parameters["HMACALGO"];

                // All eight dependents are disabled first, so any value other than "1", such as
                // "0", leaves them disabled rather than unchanged.
                AGRSVMOD.IsCellEnabled = RTOUT.IsCellEnabled = 
                    SKIT.IsCellEnabled = SKIC.IsCellEnabled = 
                    MAXEC.IsCellEnabled = AUTHEE.IsCellEnabled = 
                    AUTHEECLASS.IsCellEnabled = HMACALGO.IsCellEnabled = false;

                // Example: selecting Enable passes "1", which re-enables all eight dependent
                // cells. Selecting Disable passes "0", which skips this block, so they stay
                // disabled.
                if (newXmlValue == "1")
                {
                    AGRSVMOD.IsCellEnabled = RTOUT.IsCellEnabled =
                    SKIT.IsCellEnabled = SKIC.IsCellEnabled =
                    MAXEC.IsCellEnabled = AUTHEE.IsCellEnabled =
                    AUTHEECLASS.IsCellEnabled = HMACALGO.IsCellEnabled = true;

                }

                //List of parameters for which Gridview cell need to be updated
                changedParamList.Add(AGRSVMOD);
                // All eight dependents are returned whether they were enabled or disabled, so the
                // caller refreshes each of them either way.
                changedParamList.Add(RTOUT);
                changedParamList.Add(SKIC);
                changedParamList.Add(SKIT);
                changedParamList.Add(MAXEC);
                changedParamList.Add(AUTHEE);
                changedParamList.Add(AUTHEECLASS);
                changedParamList.Add(HMACALGO);
            }

            // The display text is derived from the XML value, so the cell and the stored XML stay
            // consistent. This step runs for DNPSA as well as for every other key.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }


        #endregion Public Overridden Methods


    }

    /// <summary>
    /// Holds one secure authentication user. It derives from SecureAuthUser, which provides
    /// GetNextUserNumber and the secureUserNo field used below.
    /// </summary>
    class DNPSerialSlaveSAUser : SecureAuthUser
    {

        #region   Private Members

        /// <summary>
        /// Maps the three user parameter keys to grid rows 0 to 2, in the same order the parameters
        /// are created.
        /// </summary>
        private Dictionary<String, int> rowColIndexTable;

        #endregion  Private Members

        #region Constructors

        /// <summary>
        /// Constructor for DNPSerialSlaveSAUser
        /// </summary>
        /// <param name="parent">Generic Object parent</param>
        /// <param name="userNum">SA User number</param>
        public DNPSerialSlaveSAUser(GenericObject parent, int userNum)
        {
            //Initialize member variables
            ElementType = ElementType.SecureAuthenticationUser;

            ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");

            Name = "Secure_User";

            this.Parent = parent;

            // The constructor number is used only for the default user name. The user number
            // parameter takes its default from GetNextUserNumber instead.
            this.secureUserNo = userNum;

            // Must run before InitializeParameters, which reads a row index for each of the three
            // parameters.
            InitRowColIndexTable();

            InitializeParameters();
        }
        #endregion

        #region PRIVATE METHODS

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            this.rowColIndexTable.Add("AUTHUSRNUM", index++);
            this.rowColIndexTable.Add("AUTHUSRNAME", index++);
            this.rowColIndexTable.Add("AUTHUPDTKEY", index++);
        }

        /// <summary>
        /// Builds a random 16-octet update key as space-separated hex octets.
        /// </summary>
        private static string GenerateUpdateKey()
        {
            // Fills 16 random bytes from the platform cryptographic generator. BitConverter writes
            // each byte as two uppercase hex digits joined by dashes, and replacing the dashes
            // with spaces gives 16 pairs in 47 characters.
            byte[] keyBytes = new byte[16];
            RandomNumberGenerator.Create().GetBytes(keyBytes);
            return BitConverter.ToString(keyBytes).Replace("-", " ");
        }

        #endregion  PRIVATE METHODS
        #region  Public Overridden Methods

        public override void InitializeParameters()
        {
            Parameter param;
            //Initialize Xml index and Node Name starting numbers
            int xmlIndex = 0, nodeCount = 1;

            //Key - Authentication User Number
            param = new Parameter();
            // The default user number comes from the base class, and the text box limits user
            // numbers to 1 to 255.
            param.CellValue = GetNextUserNumber().ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication User Number";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AUTHUSRNUM");
            param.RowColIndex = this.rowColIndexTable["AUTHUSRNUM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AUTHUSRNUM";
            this.Parameters.Add("AUTHUSRNUM", param);

            param = new Parameter();
            // Example: a user built with userNum 3 starts with the name "User3", stored unchanged
            // as its XML text.
            param.CellValue = "User" + secureUserNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Authentication User Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "AUTHUSRNAME");
            param.RowColIndex = this.rowColIndexTable["AUTHUSRNAME"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AUTHUSRNAME";
            this.Parameters.Add("AUTHUSRNAME", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "User Update Key";
            // A new random key is generated every time InitializeParameters runs, so two users
            // never start from the same default except by chance.
            param.CellValue = GenerateUpdateKey();
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "AUTHUPDTKEY");
            param.RowColIndex = this.rowColIndexTable["AUTHUPDTKEY"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (nodeCount++);
            param.Key = "AUTHUPDTKEY";
            this.Parameters.Add("AUTHUPDTKEY", param);

        }

        /// <summary>
        /// Applies the new value only to the given parameter. User parameters have no dependents,
        /// so the change list is always empty and the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Save Function
        /// </summary>
        public override void Save(GenericObject parent, Boolean isModify)
        {
            // Only the first save (isModify false) derives the element key from the parent's
            // device id and adds this user to the parent's child list. A modifying save leaves the
            // key, the parent and the list untouched.
            if (!isModify)
            {

                //Initialize member variables
                String deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                Parent = parent;
                //Add this object to the parent's list
                parent.ChildList.Add(this);
            }
        }
        /// <summary>
        /// Never returns true. The method either returns false or throws with a resource message
        /// when the user number clashes with another child's.
        /// </summary>
        public override Boolean isUserNumExists()
        {
            Parameter ParamUserNum = (Parameter)this.Parameters["AUTHUSRNUM"];

            // Each child of the parent other than this object is expected to have an AUTHUSRNUM
            // parameter, since the lookup below indexes it directly.
            foreach (var child in Parent.ChildList)
            {
                // The check uses reference comparison, so this user is skipped even when it is
                // already in the list after Save.
                if (child != this)
                {
                    Parameter ParamChild = ((Parameter)child.Parameters["AUTHUSRNUM"]);

                    // The XML texts are compared as strings, so "5" and "05" count as different
                    // numbers.
                    if (ParamChild.XmlInnerText == ParamUserNum.XmlInnerText)
                        throw new Exception(Resource.theselectedauthenticationusernumberisalreadyconfigured);
                }

            }
            return false;
        }

        #endregion  Public Overridden Methods

    }
}
