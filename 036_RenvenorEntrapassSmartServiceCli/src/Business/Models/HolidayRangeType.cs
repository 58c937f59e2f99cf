namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// Numbers follow HolidayRange; the other members are the names callers use.
    /// </summary>
    public enum HolidayRangeType
    {
        HolidayType1 = 0,
        HolidayType2 = 1,
        HolidayType3 = 2,
        HolidayType4 = 3
    }
}
