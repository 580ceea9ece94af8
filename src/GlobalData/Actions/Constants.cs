namespace EasyConnect.GlobalData.Actions
{
    /// <summary>
    /// Action constants of the converters, which name this class through their ActConst alias.
    /// </summary>
    public static class Constants
    {
    }
}
