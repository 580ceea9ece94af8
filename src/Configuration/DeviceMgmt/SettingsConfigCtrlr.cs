using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Gives the device controller the forms of the device settings nodes. LAN settings and the
    /// RF interface have their own forms; the other settings objects are edited in the parameter
    /// grid, as the device controller does for its other settings nodes.
    /// </summary>
    public class SettingsConfigCtrlr
    {
        private DeviceController devCtrlr;

        public SettingsConfigCtrlr(DeviceController devCtrlr)
        {
            this.devCtrlr = devCtrlr;
        }

        private Form GetParametersForm(GenericObject genObj, string title)
        {
            fclsParameters form = new fclsParameters(genObj.Elementkey, genObj.Parameters, 0);
            form.Text = title;
            return form;
        }

        public Form GetSettingsForm()
        {
            return fclsConfigDefaultForm.Instance();
        }

        public Form GetLansettingsForm(GenericObject lanSettings, ConverterList converterType)
        {
            return new fclsLanSettings(lanSettings, converterType, devCtrlr);
        }

        public Form GetRFInterfaceForm(GenericObject genObj)
        {
            return new fclsRFInterface(genObj, devCtrlr);
        }

        public Form GetSerPortSettingsForm(GenericObject genObj) { return GetParametersForm(genObj, "Serial Port Settings"); }
        public Form GetDialupForm(GenericObject genObj) { return GetParametersForm(genObj, "Dial-up"); }
        public Form GetDialInForm(GenericObject genObj) { return GetParametersForm(genObj, "Dial-in"); }
        public Form GetVPNServerForm(GenericObject genObj) { return GetParametersForm(genObj, "VPN Server"); }
        public Form GetVPNClientForm(GenericObject genObj) { return GetParametersForm(genObj, "VPN Client"); }
        public Form GetSNMPForm(GenericObject genObj) { return GetParametersForm(genObj, "SNMP"); }
        public Form GetWebServerForm(GenericObject genObj) { return GetParametersForm(genObj, "Web Server"); }
        public Form GetRALBETOSettingsForm(GenericObject genObj) { return GetParametersForm(genObj, "RALBETO Settings"); }
        public Form GetNetworkForm(GenericObject genObj) { return GetParametersForm(genObj, "Network"); }
        public Form GetGlobalsForm(GenericObject genObj) { return GetParametersForm(genObj, "Globals"); }

        /// <summary>
        /// The NAT table is edited through its firewall settings parent.
        /// </summary>
        public Form GetNATRuleForm(GenericObject fireWallSettings, ConverterList converterType)
        {
            return GetParametersForm(fireWallSettings, "NAT Rules");
        }
    }
}
