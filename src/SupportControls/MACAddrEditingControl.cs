namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The editor, holding an eight-pair MAC address box, that MACAddrCell shows while its value is edited.
    /// </summary>
    public class MACAddrEditingControl : TextBoxEditingControl<MACAddress>
    {
    }
}
