using IPAddressControlLib;

namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The editor, holding an IPv4 address box, that IPAddressCell shows while its value is edited.
    /// </summary>
    public class IPAddressEditingControl : TextBoxEditingControl<IPAddressControl>
    {
    }
}
