/*
 * Defines the server node of an SNTP/NTP peer configuration, a child of a parent object with two
 * editable parameters: a broadcast interval and a stratum level. As in the client, the constructor
 * builds the row/column table, creates the parameters and then applies the parent's PTYPE. Which
 * cell is enabled depends on that protocol type. ModifyParameter writes edits directly and shows a
 * restart notice only for a changed stratum level under NTP.
 */
using System.Collections.Generic;
using System;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    class SNTPAddServer : Station
    {
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The parent must already have a PTYPE parameter and a device ID in its element key, and
        /// the new node adds itself to the parent's ChildList.
        /// </summary>
        public SNTPAddServer(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.Server;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("SNTP_Peer");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("SNTP_Peer");

            string jniDevice = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, jniDevice);
            this.StationNo = stationNo;
            this.Name = "Server_Node_" + stationNo;
            this.displayName = this.Name;

            this.Parent = parent;
            parent.ChildList.Add(this);

            // The table is built first because every parameter looks up its RowColIndex in it.
            InitRowColIndexTable();
            InitializeParameters();
            enableDiscableCells(((Parameter)Parent.Parameters[GlobalData.PeerConsts.PTYPE]).XmlInnerText);
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            //Order
            int i = 0;
            this.rowColIndexTable.Add("BRDCSTINT", i++);
            this.rowColIndexTable.Add("STRALVL", i++);
            // NODENO and NSTATE get -1 instead of a grid position; only the broadcast interval (0)
            // and the stratum (1) get positions.
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// XmlIndex runs 0-3 and node names P1-P4, written out by hand rather than counted, so
        /// inserting a parameter means renumbering every later one.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            #region Station number
            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.XmlAttributes.Add("Type2", "Slave");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";

            this.Parameters.Add(param.Key, param);
            #endregion

            #region "NSTATE"
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = this.rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            // Key is set last here, but the Parameters.Add and table lookup above use the literal
            // "NSTATE", so the result matches the other blocks.
            param.Key = "NSTATE";
            this.Parameters.Add("NSTATE", param);
            #endregion

            #region Broadcast Interval(sec)
            param = new Parameter();
            param.Key = "BRDCSTINT";
            param.CellValue = "70";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The broadcast interval is limited to 1-65535 seconds, and its default of 70 is the
            // same value NTP mode restores.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Broadcast Interval(sec)";
            param.XmlInnerText = "70";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Stratum Level of the Server (0,15)
            param = new Parameter();
            param.Key = "STRALVL";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 15));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stratum Level of the Server (0,15)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            this.Parameters.Add(param.Key, param);
            #endregion

        }

        /// <summary>
        /// Every parameter is written directly with no dependent cells, so changedParamList is
        /// always empty and the method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The old value is compared before the XML is overwritten below; the notice is shown
            // only for a changed STRALVL in MODIFY mode when the parent's PTYPE is NTP.
            if (param.Key == "STRALVL")
            {
                if (mode == UpdateType.MODIFY)
                {
                    if (param.XmlInnerText != newXmlValue)
                    {
                        if (((Parameter)this.Parent.Parameters[GlobalData.PeerConsts.PTYPE]).XmlInnerText == GlobalData.PeerConsts.NTP)
                            MessageBox.Show(Resource.restartisrequiredtoupdatethechanges, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// NTP mode locks the broadcast interval at 70 and lets the stratum be edited. Any other
        /// mode does the reverse and resets the stratum to 0. The PeerConsts keys must match the
        /// literal keys used in InitializeParameters.
        /// </summary>
        public void enableDiscableCells(string newXmlValue)
        {
            Parameter paramBrdCastIntv = (Parameter)this.Parameters[GlobalData.PeerConsts.BRDCSTINT];//Broad cast interval
            Parameter paramStratValue = (Parameter)this.Parameters[GlobalData.PeerConsts.STRALVL];//Stratum level of the server
            if (newXmlValue == GlobalData.PeerConsts.NTP)
            {
                paramBrdCastIntv.IsCellEnabled = false;
                paramBrdCastIntv.XmlInnerText = paramBrdCastIntv.CellValue = "70";
                paramStratValue.IsCellEnabled = true;
            }
            else//SNTP
            {
                paramBrdCastIntv.IsCellEnabled = true;
                paramStratValue.IsCellEnabled = false;
                paramStratValue.XmlInnerText = paramStratValue.CellValue = "0";
            }
        }
    }
}
