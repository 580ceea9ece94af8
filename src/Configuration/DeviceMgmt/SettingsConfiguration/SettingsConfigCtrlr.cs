using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.FireWallSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.RfInterface;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration
{
    /// <summary>
    /// Gives the device controller the form of each settings element of its device: the LAN,
    /// NAT and RF interface pages, and the parameter grid for the settings that have no page of
    /// their own.
    /// </summary>
    public class SettingsConfigCtrlr
    {
        private readonly DeviceController devCtlr;

        public SettingsConfigCtrlr(DeviceController devCntlr)
        {
            devCtlr = devCntlr;
        }

        /// <summary>The Settings node only groups its children and has no form.</summary>
        public Form GetSettingsForm()
        {
            return null;
        }

        public Form GetLansettingsForm(GenericObject lanSettObj, ConverterList convType)
        {
            tabLanSettings form = tabLanSettings.Instance(devCtlr.DevID, lanSettObj, devCtlr, convType);
            form.DisplayInterfaces();
            return form;
        }

        public Form GetNATRuleForm(GenericObject fireWallObj, ConverterList convType)
        {
            return tabNATRules.Instance(devCtlr.DevID, fireWallObj);
        }

        public Form GetRFInterfaceForm(GenericObject rfObj)
        {
            return new fclsRFInterface(rfObj, devCtlr);
        }

        /// <summary>
        /// The Serial Ports node keeps no parameters of its own: its page lists the device's
        /// serial ports, read-only, each with the serial channels set to it.
        /// </summary>
        public Form GetSerPortSettingsForm(GenericObject genObj)
        {
            Converter conv = (Converter)genObj.GetParent(ElementType.Converter);
            Hashtable ports = new Hashtable();
            foreach (KeyValuePair<string, string> port in GenericFunctions.GetComPortDisplayList(conv.converterType))
            {
                List<string> channels = new List<string>();
                foreach (Channel channel in conv.GetAllChannels())
                    if (channel.Parameters.ContainsKey("PORT") && ((Parameter)channel.Parameters["PORT"]).XmlInnerText == port.Value)
                        channels.Add(channel.displayName);
                Parameter param = new Parameter();
                param.Key = port.Value;
                param.HeaderText = port.Key;
                param.CellValue = param.XmlInnerText = string.Join(", ", channels.ToArray());
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.RowColIndex = ports.Count;
                ports.Add(param.Key, param);
            }
            fclsParameters form = new fclsParameters(ports, true);
            form.Text = "Serial Port Settings";
            return form;
        }
        public Form GetDialupForm(GenericObject genObj) { return ParametersForm(genObj, "Dial-up"); }
        public Form GetDialInForm(GenericObject genObj) { return ParametersForm(genObj, "Dial-in"); }
        public Form GetVPNServerForm(GenericObject genObj) { return ParametersForm(genObj, "VPN Server"); }
        public Form GetVPNClientForm(GenericObject genObj) { return ParametersForm(genObj, "VPN Client"); }
        public Form GetSNMPForm(GenericObject genObj) { return ParametersForm(genObj, "SNMP"); }
        public Form GetWebServerForm(GenericObject genObj) { return ParametersForm(genObj, "Web Server"); }
        public Form GetRALBETOSettingsForm(GenericObject genObj) { return ParametersForm(genObj, "RALBETO Settings"); }
        public Form GetNetworkForm(GenericObject genObj) { return ParametersForm(genObj, "Network"); }
        public Form GetGlobalsForm(GenericObject genObj) { return ParametersForm(genObj, "Globals"); }

        /// <summary>The parameter grid of an element, as the device controller shows Tunnel and the like.</summary>
        private static Form ParametersForm(GenericObject genObj, string title)
        {
            fclsParameters form = new fclsParameters(genObj.Elementkey, genObj.Parameters, 0);
            form.Text = title;
            return form;
        }
    }
}
