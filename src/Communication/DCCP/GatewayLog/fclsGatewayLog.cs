using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using EasyConnect.Communication.DCCP.InternalLog;

namespace EasyConnect.Communication.DCCP.GatewayLog
{
    /// <summary>
    /// Chooser of the gateway logs of one element: the general logs (dial-up, VPN) or the internal
    /// logs. One instance per element key; the log forms close it when they are cancelled.
    /// </summary>
    public class fclsGatewayLog : Form
    {
        private static readonly Dictionary<string, fclsGatewayLog> instances = new Dictionary<string, fclsGatewayLog>();
        private readonly string elementKey;
        internal RadioButton rdBtnGeneralLog;
        internal RadioButton rdBtnInternalLog;
        internal Button btnOK;
        private Form log;

        public static fclsGatewayLog Instance(string elementKey)
        {
            string key = elementKey ?? string.Empty;
            fclsGatewayLog form;
            if (!instances.TryGetValue(key, out form) || form.IsDisposed)
                instances[key] = form = new fclsGatewayLog(elementKey);
            return form;
        }

        private fclsGatewayLog(string elementKey)
        {
            this.elementKey = elementKey;
            rdBtnGeneralLog = new RadioButton { Text = "General log (dial-up, VPN)", Location = new Point(12, 12), AutoSize = true, Checked = true };
            rdBtnInternalLog = new RadioButton { Text = "Internal log", Location = new Point(12, 40), AutoSize = true };
            btnOK = new Button { Text = "OK", Location = new Point(160, 75) };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { rdBtnGeneralLog, rdBtnInternalLog, btnOK });
            Text = "Gateway log";
            ClientSize = new Size(250, 110);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Hide();
            log = rdBtnGeneralLog.Checked ? (Form)new fclsGenLog(elementKey) : new fclsInternalLog(elementKey);
            log.ShowDialog();
            if (!IsDisposed)
                Close();
        }

        /// <summary>
        /// The log forms' Cancel closes this chooser: the log form shown from it closes with it.
        /// </summary>
        public new void Close()
        {
            if (log != null)
                log.Close();
            base.Close();
        }
    }
}
