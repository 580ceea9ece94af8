namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The editor, holding a six-field address box, that IPAddressCellV6 shows while its value is edited.
    /// </summary>
    class IPAddressV6EditingControl : TextBoxEditingControl<DataGridViewIPAddressV6>
    {
    }
}
