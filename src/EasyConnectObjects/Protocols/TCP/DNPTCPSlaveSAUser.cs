/*
 * Defines one secure-authentication user of a DNP TCP slave: a user number, a user name and a
 * random 16-octet update key, each a grid Parameter with an XML node. The constructor only sets
 * Parent; it creates no element key and does not join the parent's child list. Save does both when
 * the user is first saved. isUserNumExists checks this user's number against every other child of
 * the parent and throws if one matches.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class DNPTCPSlaveSAUser : SecureAuthUser
    {
        /// <summary>
        /// Maps the three keys to grid rows 0, 1 and 2, and must be filled before
        /// InitializeParameters reads it.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        public DNPTCPSlaveSAUser(GenericObject parent, int userNum)
        {
            ElementType = ElementType.SecureAuthenticationUser;
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Slave");
            Name = "Secure_User";
            Parent = parent;
            // secureUserNo must be set before InitializeParameters, which builds the default name
            // from it; for example, user 3 gets User3.
            secureUserNo = userNum; ;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int cnt = 0;
            rowColIndexTable.Add("AUTHUSRNUM", cnt++);
            rowColIndexTable.Add("AUTHUSRNAME", cnt++);
            rowColIndexTable.Add("AUTHUPDTKEY", cnt++);
        }
        public override void InitializeParameters()
        {
            Parameter parameter;
            int rowColIndex = 0;
            int xmlIndex = 1;
            parameter = new Parameter();
            // The starting number comes from GetNextUserNumber rather than from the userNum
            // argument used for the name, and the allowed range is 1–255.
            parameter.CellValue = GetNextUserNumber().ToString();
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 255));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Authentication User Number";
            parameter.XmlInnerText = parameter.GetXmlValue(parameter.CellValue);
            parameter.XmlAttributes.Add("Type", "AUTHUSRNUM");
            parameter.RowColIndex = rowColIndexTable["AUTHUSRNUM"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "AUTHUSRNUM";
            Parameters.Add("AUTHUSRNUM", parameter);

            parameter = new Parameter();
            parameter.CellValue = "User" + secureUserNo;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Authentication User Name";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "AUTHUSRNAME");
            parameter.RowColIndex = rowColIndexTable["AUTHUSRNAME"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "AUTHUSRNAME";
            Parameters.Add("AUTHUSRNAME", parameter);

            parameter = new Parameter();
            // Both the cell and the XML carry the same space-separated hex text, a random key of
            // 16 octets for each new user. Edits through ModifyParameter replace both.
            byte[] keyBytes = new byte[16];
            RandomNumberGenerator.Create().GetBytes(keyBytes);
            // BitConverter.ToString gives uppercase hex pairs joined by dashes. Replacing the
            // dashes yields 32 hex digits and 15 spaces, 47 characters in all.
            parameter.XmlInnerText = BitConverter.ToString(keyBytes).Replace("-", " ");
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "User Update Key";
            parameter.CellValue = parameter.XmlInnerText;
            parameter.XmlAttributes.Add("Type", "AUTHUPDTKEY");
            parameter.RowColIndex = rowColIndexTable["AUTHUPDTKEY"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "AUTHUPDTKEY";
            Parameters.Add("AUTHUPDTKEY", parameter);

        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // No cross-parameter effects: only the edited parameter changes, the returned list
            // stays empty, and the value is not checked for form or length here.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
        public override void Save(GenericObject parent, bool isModify)
        {
            // Only a new user gets an element key and is attached to the parent. A modify save
            // leaves Elementkey and the parent's child list as they are.
            if (isModify == false)
            {
                string referenceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, referenceKey);
                Parent = parent;
                parent.ChildList.Add(this);
            }
        }


        public override bool isUserNumExists()
        {
            Parameter thisUser = (Parameter)Parameters["AUTHUSRNUM"];
            // Assumes every child of Parent has an AUTHUSRNUM parameter. Before Save attaches this
            // user it is not in the list, so skipping itself matters only after that.
            foreach (GenericObject gobj in Parent.ChildList)
            {
                if (gobj == this) continue;
                Parameter child = (Parameter)gobj.Parameters["AUTHUSRNUM"];
                // Compares the XML text as strings, so 5 and 05 count as different numbers.
                if (child.XmlInnerText == thisUser.XmlInnerText)
                {
                    // A match is reported by throwing, never by returning true, so the method only
                    // ever returns false.
                    throw new Exception(Resource.theselectedauthenticationusernumberisalreadyconfigured);
                }
            }
            return false;
        }

    }
}
