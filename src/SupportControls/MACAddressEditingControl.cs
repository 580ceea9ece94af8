namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The editor, holding a six-pair MAC address box, that MACAddressCell shows while its value is edited.
    /// </summary>
    public class MACAddressEditingControl : TextBoxEditingControl<MACAddressControl>
    {
    }
}
