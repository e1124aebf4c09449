namespace Utils
{
    using System;
    using System.Collections.Generic;
    using LordeZo;
    using LordeZo.Helpers;
    using Newtonsoft.Json;
    using Utils.Standard;
    using Utils.Standard.Enums;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Settings held in static members, so one set exists per process.
    /// </summary>
    public class InternalSettings
    {

        // static property for internalsettings
        static string _AppName;
        public static string AppName { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static Guid _InstallGuid;
        /// <summary>
        /// Attributes sit on static members; Json.NET serialises instance members by default, so
        /// this class must not be assumed to round-trip through it.
        /// </summary>
        [JsonProperty]
        public static Guid InstallGuid { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The install date is held as a long, not a DateTime; its unit is not fixed here.
        /// </summary>
        static long _InstallDate;
        [JsonProperty]
        public static long InstallDate { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static string _CurrentVersion;
        [JsonProperty]
        public static string CurrentVersion { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static Dictionary<string, string> _inAppPurchases;
        /// <summary>
        /// Both key and value are strings; the meaning of the value is not set by the type.
        /// </summary>
        [JsonProperty]
        public static Dictionary<string, string> InAppPurchases { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static bool _fullscreenLandscape;
        [JsonProperty]
        public static bool FullscreenLandscape { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static bool _fullscreenPortrait;
        [JsonProperty]
        public static bool FullscreenPortrait { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Colour and size of toolbar icons are stored apart, so either can change alone.
        /// </summary>
        static ToolbarIconColor _ToolbarIconColor;
        [JsonProperty]
        public static ToolbarIconColor ToolbarIconColor { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static ToolbarIconSize _ToolbarIconSize;
        [JsonProperty]
        public static ToolbarIconSize ToolbarIconSize { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static RGBA _BackgroundColor;
        [JsonProperty]
        public static RGBA BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        static bool _showContactDates;
        [JsonProperty]
        public static bool ShowContactDates { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static RGBA _contactDatesEventColor;
        [JsonProperty]
        public static RGBA ContactDatesEventColor { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static ContactDateEventDisplay _contactDateEventDisplay;
        [JsonProperty]
        public static ContactDateEventDisplay ContactDateEventDisplay { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        static bool _showContactDateEventAge;
        [JsonProperty]
        public static bool ShowContactDateEventAge { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Get-only with no setter, so a deserialiser cannot assign it.
        /// </summary>
        [JsonProperty]
        public static string TimeFormat { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The backing field name differs from the property it serves, Time24HourFormat.
        /// </summary>
        static bool _is24HourDaySpan;

        [JsonProperty]
        public static bool Time24HourFormat { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Count of log lines to keep cached; a zero or negative value has no rule here.
        /// </summary>
        static int _logLineCache;
        [JsonProperty]
        public static int LogLineCache { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Has no backing field, unlike most of its neighbours.
        /// </summary>
        [JsonProperty]
        public static PublicLogLevel LogLevel { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static List<string> _recentEmailAddresses;
        [JsonProperty]
        public static List<string> RecentEmailAddresses { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Both recent dictionaries map an id to a DateTime, likely the time of last use.
        /// </summary>
        private static Dictionary<string, DateTime> _recentCalendarIds;
        [JsonProperty]
        public static Dictionary<string, DateTime> RecentCalendarIds { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static Dictionary<string, DateTime> _recentTaskListIds;
        [JsonProperty]
        public static Dictionary<string, DateTime> RecentTaskListIds { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static ColorMode _colorMode;
        [JsonProperty]
        public static ColorMode ColorMode { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Nullable, so "no account" can be told apart from an empty Guid.
        /// </summary>
        private static Guid? _TVShowAccountId;
        [JsonProperty]
        public static Guid? TVShowAccountId { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static string _TVShowSearchUrl;
        [JsonProperty]
        public static string TVShowSearchUrl { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static DateTime _ReviewRequested;
        [JsonProperty]
        public static DateTime ReviewRequested { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static DateTime _LastCrash;
        [JsonProperty]
        public static DateTime LastCrash { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Nullable, unlike ReviewRequested and LastCrash, so "never shown" needs no sentinel date.
        /// </summary>
        private static DateTime? _HappyDialog;
        [JsonProperty]
        public static DateTime? HappyDialog { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        private static bool _canRequestReview;
        [JsonProperty]
        public static bool CanRequestReview { [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// Starts as an empty list rather than null, though the setter does not write to it.
        /// </summary>
        private static List<IAPPrice> _iapPrices = new List<IAPPrice>();
        [JsonProperty]
        public static List<IAPPrice> IAPPrices { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
    }
}
