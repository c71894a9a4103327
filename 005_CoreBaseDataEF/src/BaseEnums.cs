namespace CoreBase.Data.EF
{
    /// <summary>
    /// Enumerations shared by the data layer; BSMSettingBLL imports it with using static and
    /// uses no member of it yet.
    /// </summary>
    public static class BaseEnums
    {
    }
}
