using System;
using Utils.Standard.Container;
using Utils.Standard.Helpers;

namespace Utils
{
    /// <summary>
    /// Use of the app's features, told to the analytics helper; failures, to the error log.
    /// </summary>
    public static class GA
    {
        public static void TrackFeature(string feature, string detail)
        {
            DI.Resolve<IAnalyticsHelper>().Track(feature, "Feature", detail);
        }

        public static void ReportToAppCenter(this Exception ex, object properties = null)
        {
            Log.Exception(ex, properties?.ToString());
        }
    }
}
