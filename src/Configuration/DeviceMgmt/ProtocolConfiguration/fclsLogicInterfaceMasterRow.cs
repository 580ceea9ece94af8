using System;
using System.Drawing;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.LogicInterface;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies the profile rows of a logic interface master station. Besides the row's
    /// parameters it offers the shift, split and constant parts of the logic expression, asked
    /// for through the shift-bits pop-up and appended to the expression by AddToLogicExp.
    /// </summary>
    public class fclsLogicInterfaceMasterRow : fclsRowDialog
    {
        private DeviceController devCtrlr;
        private fclsLogicShiftBitsPopup shiftBitsPopup = new fclsLogicShiftBitsPopup();

        public fclsLogicInterfaceMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Station station, DeviceController devCtrlr)
        {
            this.devCtrlr = devCtrlr;
            AddExpressionButtons();
            InitProfileRow(protocolConfigCtrlr, station.Elementkey);
        }

        public fclsLogicInterfaceMasterRow(ProtocolConfigCtrlr protocolConfigCtrlr, Row row, DeviceController devCtrlr)
        {
            this.devCtrlr = devCtrlr;
            AddExpressionButtons();
            InitModifyRow(protocolConfigCtrlr, row, false);
        }

        /// <summary>
        /// Appends a part to the row's logic expression.
        /// </summary>
        public void AddToLogicExp(string part)
        {
            Parameter expParam = (Parameter)row.Parameters[LogicInterfaceMasterRow.P_LOGXEXP];
            ModifyParameter(expParam, expParam.XmlInnerText + part);
        }

        private void AddExpressionButtons()
        {
            int x = 10;
            foreach (string operation in new string[] { ">>", "<<", "[]", "Number" })
            {
                Button btn = new Button();
                btn.Text = operation;
                btn.Location = new Point(x, 8);
                btn.Size = new Size(60, 25);
                btn.Click += new EventHandler(btnExpression_Click);
                pnlBtm.Controls.Add(btn);
                x += 65;
            }
        }

        private void btnExpression_Click(object sender, EventArgs e)
        {
            try
            {
                shiftBitsPopup.displayform(this, ((Button)sender).Text, dgvParameters, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
