/*
 * Defines a FileTransfer_Slave channel with read-only number, state and PID fields. It also holds
 * an FTP/SFTP choice, a listen port and an inactivity timeout. The constructor creates the
 * channel's key from the parent's device ID and attaches the channel to the parent. It then fills
 * the column table before building the parameters that read from it. ModifyParameter stores any
 * new value; when the protocol changes it also resets the port and toggles whether the timeout can
 * be edited. It returns both of those parameters so the caller can refresh them. The defaults
 * describe SFTP: port 22, with the timeout locked at 15.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class FileTransferServerChannel : Channel
    {
        public FileTransferServerChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("FileTransfer_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("FileTransfer_Slave");

            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // The name joins the number and the protocol name; channel 2 gives "Channel-2 "
            // followed by ProtocolName.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = Name;

            this.Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// PROT, LPORT and ITOUT take columns 0, 1 and 2 in that order. CHNO, CHSTATE and PID map
        /// to -1, outside that numbering. A key missing from this table makes its lookup in
        /// InitializeParameters throw.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            this.RowColIndexTable.Add("PROT", i++);
            this.RowColIndexTable.Add("LPORT", i++);
            this.RowColIndexTable.Add("ITOUT", i++);
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
            this.RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// XmlIndex runs 0 to 5 and XmlNodeName P1 to P6, in the order CHNO, CHSTATE, PROT, LPORT,
        /// ITOUT, PID. This is not the column order set in InitRowColIndexTable.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter parameter = new Parameter();

            #region ChnNo

            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Number";
            parameter.XmlInnerText = this.ChannelNo.ToString();
            parameter.XmlAttributes.Add("Type", "CHNO");
            parameter.RowColIndex = this.RowColIndexTable["CHNO"];
            parameter.XmlIndex = 0;
            parameter.XmlNodeName = "P1";
            parameter.Key = "CHNO";
            this.Parameters.Add("CHNO", parameter);

            #endregion

            #region ChannelState
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CHSTATE");
            parameter.RowColIndex = this.RowColIndexTable["CHSTATE"];
            parameter.XmlIndex = 1;
            parameter.XmlNodeName = "P2";
            parameter.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", parameter);
            #endregion ChannelState


            #region File Transfer Protocol
            parameter = new Parameter();
            // SFTP is the default choice; the combo box offers FTP and SFTP.
            parameter.CellValue = "SFTP";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("FTP"));
            parameter.DisplayList.Add(new ComboBoxRange("SFTP"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "File Transfer Protocol";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "PROT");
            parameter.RowColIndex = this.RowColIndexTable["PROT"];
            parameter.XmlIndex = 2;
            parameter.XmlNodeName = "P3";
            parameter.Key = "PROT";
            this.Parameters.Add("PROT", parameter);
            #endregion File Transfer Protocol

            #region Listen Port
            parameter = new Parameter();
            // Port 22 matches the SFTP default. The cell is not editable; ModifyParameter sets the
            // port when PROT changes. TextBoxRange holds the range 1 to 65535.
            parameter.CellValue = "22";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 65535));
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Listen Port";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "LPORT");
            parameter.RowColIndex = this.RowColIndexTable["LPORT"];
            parameter.XmlIndex = 3;
            parameter.XmlNodeName = "P4";
            parameter.Key = "LPORT";
            this.Parameters.Add("LPORT", parameter);
            #endregion Listen Port

            #region Inactivity Timeout Period
            parameter = new Parameter();
            parameter.CellValue = "15";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 1000));
            // The timeout starts locked to match SFTP and is unlocked by ModifyParameter when
            // another protocol is chosen. Its value of 15 is kept either way.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Inactivity Timeout Period (1 - 1000 min)";
            parameter.XmlInnerText = parameter.CellValue;
            parameter.XmlAttributes.Add("Type", "ITOUT");
            parameter.RowColIndex = this.RowColIndexTable["ITOUT"];
            parameter.XmlIndex = 4;
            parameter.XmlNodeName = "P5";
            parameter.Key = "ITOUT";
            this.Parameters.Add("ITOUT", parameter);
            #endregion Inactivity Timeout Period

            #region ProcessID
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "PID";
            // PID carries a fixed XML value with an empty cell.
            parameter.XmlInnerText = "36";
            parameter.XmlAttributes.Add("Type", "PID");
            parameter.RowColIndex = this.RowColIndexTable["PID"];
            parameter.XmlIndex = 5;
            parameter.XmlNodeName = "P6";
            parameter.Key = "PID";
            this.Parameters.Add("PID", parameter);
            #endregion ProcessID
        }

        /// <summary>
        /// The new value is stored first, whatever the key. Only a PROT change touches other
        /// parameters. "SFTP" sets the port to 22 and locks the timeout. Any other value, such as
        /// "FTP", sets the port to 21 and unlocks the timeout. Both dependents are added to
        /// changedParamList so the caller can refresh them; for other keys the list stays empty.
        /// This method never returns false.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "PROT")
            {
                Parameter lpPar = (Parameter)this.Parameters["LPORT"];
                Parameter itPar = (Parameter)this.Parameters["ITOUT"];
                ArrayList applicationList = new ArrayList();
                List<Parameter> appList = new List<Parameter>();

                if(newXmlValue == "SFTP")
                {
                    // The chained assignment puts the same port string into both the XML text and
                    // the cell.
                    lpPar.XmlInnerText = lpPar.CellValue = "22";
                    itPar.IsCellEnabled = false;
                }
                else
                {
                    lpPar.XmlInnerText = lpPar.CellValue = "21";
                    itPar.IsCellEnabled = true;
                }
                changedParamList.Add(lpPar);
                changedParamList.Add(itPar);
            }
            return true;
        }

    }
}
