using System.Windows.Forms;
using EasyConnect.Communication.DCCP.GatewayLog;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// The logs of the selected device: the gateway log chooser of the communication forms under
    /// the name the main window uses.
    /// </summary>
    public class fclsDeviceLogs : Form
    {
        private string elementKey;

        public fclsDeviceLogs(string elementKey)
        {
            this.elementKey = elementKey;
        }

        public new DialogResult ShowDialog()
        {
            return fclsGatewayLog.Instance(elementKey).ShowDialog();
        }
    }
}
