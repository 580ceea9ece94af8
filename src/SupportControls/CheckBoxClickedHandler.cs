/*
 * Delegate type for handlers that receive a boolean check-box state.
 */
namespace EasyConnect.SupportControls
{
    public delegate void CheckBoxClickedHandler(bool state);
}
