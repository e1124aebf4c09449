using LordeZo.Helpers.TimeZone;

namespace LordeZo.Helpers
{
    /// <summary>
    /// All time zone behaviour comes from the base class.
    /// </summary>
    public class TimeZoneHelper : BaseTimeZoneHelper, ITimeZoneHelper
    {
    }
}
