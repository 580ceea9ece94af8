namespace EasyConnect.SupportControls
{
    /// <summary>
    /// The editor, holding an hours and minutes box, that the TimeStampHHMM cell shows while its value is edited.
    /// </summary>
    class TimeStampHHMMEditingControl : TextBoxEditingControl<DataGridViewTimeStampHHMM>
    {
    }
}
