/*
 * Lists the device's time zones as models of a caller-chosen type, titled from each id's last
 * segment and detailed with the system display name.
 */
using LordeZo.Helpers.TimeZone;

namespace LordeZo.Helpers
{
    /// <summary>
    /// All time zone behaviour comes from the base class.
    /// </summary>
    public class TimeZoneHelper : BaseTimeZoneHelper, ITimeZoneHelper
    {
        /// <summary>
        /// An unknown id throws TimeZoneNotFoundException rather than returning null.
        /// </summary>
        public System.TimeZoneInfo GetTimeZone(string timeZoneId) => System.TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);

        /// <summary>
        /// "America/New_York" reads "New York".
        /// </summary>
        public string FormatDisplayName(string title) => title.Substring(title.LastIndexOf('/') + 1).Replace('_', ' ');

        public System.Collections.Generic.List<T> GetTimeZoneModels<T>() where T : LordeZo.Models.TimeZoneModel
        {
            var models = new System.Collections.Generic.List<T>();
            foreach (var timeZone in System.TimeZoneInfo.GetSystemTimeZones())
            {
                // T needs a public parameterless constructor, or this throws at runtime, because
                // the constraint does not require new().
                var model = System.Activator.CreateInstance<T>();
                model.Id = timeZone.Id;
                // An id with no slash, such as "UTC", gives LastIndexOf -1, so the whole id is
                // kept.
                model.Title = FormatDisplayName(timeZone.Id);
                model.Detail = timeZone.DisplayName;
                models.Add(model);
            }
            return models;
        }
    }
}
