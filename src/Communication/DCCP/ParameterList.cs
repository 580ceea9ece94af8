namespace EasyConnect.Communication.DCCP
{
    /// <summary>Keys of a converter's parameters, by their names.</summary>
    internal enum ParameterList
    {
        Name
    }
}
