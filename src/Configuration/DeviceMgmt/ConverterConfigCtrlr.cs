using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Gives the device controller the form that edits a converter (or test server): the
    /// parameter grid of the converter object.
    /// </summary>
    public class ConverterConfigCtrlr
    {
        private DeviceController devCtrlr;

        public ConverterConfigCtrlr(DeviceController devCtrlr)
        {
            this.devCtrlr = devCtrlr;
        }

        public Form GetConverterForm(GenericObject converter)
        {
            fclsParameters form = new fclsParameters(converter.Elementkey, converter.Parameters, 0);
            form.Text = converter.Name;
            return form;
        }
    }
}
