/*
 * Models a FileTransfer_Slave node with a node number, a node state and an authentication scheme,
 * placed under a parent that holds a PROT parameter. The constructor creates the node's key from
 * the parent's device ID and links the node to the parent before building parameters. That order
 * matters, because the scheme list is read from the parent's PROT parameter. CanAddUserList and
 * CheckForSameuserList guard adding user lists below the node. The first requires the scheme to be
 * "Password"; the second throws on a repeated username.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class FileTransferServerStation : Station
    {

        /// <summary>
        /// Column table: AUTH is 0; NODENO and NSTATE are -1, outside that numbering.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Holds the scheme picked as the default when the parameters are built.
        /// </summary>
        private string selectedAuthScheme = string.Empty;

        public FileTransferServerStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("FileTransfer_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("FileTransfer_Slave");

            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = Name;

            // Parent must be set before InitializeParameters runs, because getAuthenticationSheme
            // reads Parent.Parameters["PROT"].
            this.Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            this.rowColIndexTable.Add("AUTH", i++);
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        public override void InitializeParameters()
        {
            Parameter parameter = new Parameter();

            #region NodeNo
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node Number";
            parameter.XmlInnerText = this.StationNo.ToString();
            parameter.XmlAttributes.Add("Type", "NODENO");
            parameter.RowColIndex = this.rowColIndexTable["NODENO"];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            parameter.Key = "NODENO";
            this.Parameters.Add("NODENO", parameter);
            #endregion NodeNo

            #region NodeState
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "NSTATE");
            parameter.RowColIndex = this.rowColIndexTable["NSTATE"];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            parameter.Key = "NSTATE";
            this.Parameters.Add("NSTATE", parameter);
            #endregion NodeState

            #region Authentication Scheme
            parameter = new Parameter();
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo box items come from getAuthenticationSheme, and the first item becomes the
            // default. With the current list that default is "Password".
            ArrayList al = getAuthenticationSheme();
            foreach (string key in al)
            {
                parameter.DisplayList.Add(new ComboBoxRange(key));

            }
            parameter.CellValue = ((ComboBoxRange)parameter.DisplayList[0]).xmlText;
            selectedAuthScheme = parameter.CellValue;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Authentication Scheme";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "AUTH");
            parameter.RowColIndex = this.rowColIndexTable["AUTH"];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            parameter.Key = "AUTH";
            this.Parameters.Add("AUTH", parameter);
            #endregion Authentication Scheme

        }

        /// <summary>
        /// Stores any value without checks and reports no dependent parameters; changedParamList is
        /// always returned empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Returns true only when the AUTH XML text is exactly "Password". For any other scheme, a
        /// warning names the node and its current scheme, and false is returned.
        /// </summary>
        public bool CanAddUserList()
        {
            Parameter par = (Parameter)this.Parameters["AUTH"];
            if (par.XmlInnerText == "Password")
                return true;
            else
            {
                MessageBox.Show(par.HeaderText + Resource.for1 + " " + this.displayName + " " + Resource.is1 + " " + par.XmlInnerText + "\n " + Resource.youcanaddtheuseronlyifthe + " "+ par.HeaderText +" "+ Resource.ispassword, Resource.userlist, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Scans FileTransferServerUserList children other than curusrList, matched by Elementkey.
        /// It throws when one has the same UNAME XML text, so two entries under a node cannot share
        /// a username; otherwise it returns true. The comparison is exact, case-sensitive string
        /// equality.
        /// </summary>
        public bool CheckForSameuserList(GenericObject curusrList)
        {
            foreach (GenericObject child in this.ChildList)
            {
                if (child is FileTransferServerUserList)
                {
                    if (child.Elementkey != curusrList.Elementkey)
                    {
                        if (((Parameter)child.Parameters["UNAME"]).XmlInnerText == ((Parameter)curusrList.Parameters["UNAME"]).XmlInnerText)
                        {
                            throw new System.Exception(Resource.thisusernameisalreadyconfiguredpleaseenteranotherusername);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The returned list holds only "Password", whether or not PROT is "FTP". The parent must
        /// hold a PROT parameter for the lookup to succeed.
        /// </summary>
        public ArrayList getAuthenticationSheme()
        {
            ArrayList al = new ArrayList();
            if (((Parameter)this.Parent.Parameters["PROT"]).XmlInnerText == "FTP")
            {
            }
            al.Add("Password");
            return al;
        }
    }
}
