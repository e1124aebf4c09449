/*
 * Holds app-wide settings and state as static properties, each backed by a static field shared by
 * the whole process, with no instance members. Every property except AppName carries
 * Newtonsoft.Json's JsonProperty attribute. Most values start at their type's default, while a few
 * fields have explicit initial values. LogLevel keeps no field of its own and reads and writes the
 * level held by Log, and Log.Out reads LogLineCache to decide when queued lines go to the log
 * file.
 */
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
    /// Every member is static, so creating an instance gives no separate copy of any setting; code
    /// reading or writing a value sees the same field everywhere.
    /// </summary>
    public class InternalSettings
    {

        // static property for internalsettings
        static string _AppName;
        /// <summary>
        /// The one property without JsonProperty; it starts null.
        /// </summary>
        public static string AppName { get => _AppName; [MethodImpl(MethodImplOptions.NoInlining)] set { _AppName = value; } }

        /// <summary>
        /// Starts as Guid.Empty until a setter assigns it.
        /// </summary>
        static Guid _InstallGuid;
        [JsonProperty]
        public static Guid InstallGuid { get => _InstallGuid; [MethodImpl(MethodImplOptions.NoInlining)] set { _InstallGuid = value; } }

        static long _InstallDate;
        [JsonProperty]
        public static long InstallDate { get => _InstallDate; [MethodImpl(MethodImplOptions.NoInlining)] set { _InstallDate = value; } }

        static string _CurrentVersion;
        [JsonProperty]
        public static string CurrentVersion { get => _CurrentVersion; [MethodImpl(MethodImplOptions.NoInlining)] set { _CurrentVersion = value; } }

        /// <summary>
        /// Starts null, as do RecentEmailAddresses, RecentCalendarIds and RecentTaskListIds, so
        /// readers must check for null before use, unlike IAPPrices.
        /// </summary>
        static Dictionary<string, string> _inAppPurchases;
        /// <summary>
        /// The bought products: each product id with the store's purchase token.
        /// </summary>
        [JsonProperty]
        public static Dictionary<string, string> InAppPurchases { get => _inAppPurchases; [MethodImpl(MethodImplOptions.NoInlining)] set { _inAppPurchases = value; } }

        static bool _fullscreenLandscape;
        [JsonProperty]
        public static bool FullscreenLandscape { get => _fullscreenLandscape; [MethodImpl(MethodImplOptions.NoInlining)] set { _fullscreenLandscape = value; } }

        static bool _fullscreenPortrait;
        [JsonProperty]
        public static bool FullscreenPortrait { get => _fullscreenPortrait; [MethodImpl(MethodImplOptions.NoInlining)] set { _fullscreenPortrait = value; } }

        static ToolbarIconColor _ToolbarIconColor;
        [JsonProperty]
        public static ToolbarIconColor ToolbarIconColor { get => _ToolbarIconColor; [MethodImpl(MethodImplOptions.NoInlining)] set { _ToolbarIconColor = value; } }

        static ToolbarIconSize _ToolbarIconSize;
        [JsonProperty]
        public static ToolbarIconSize ToolbarIconSize { get => _ToolbarIconSize; [MethodImpl(MethodImplOptions.NoInlining)] set { _ToolbarIconSize = value; } }

        static RGBA _BackgroundColor;
        [JsonProperty]
        public static RGBA BackgroundColor
        {
            get => _BackgroundColor;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _BackgroundColor = value; }
        }

        /// <summary>
        /// Starts true, as do ShowContactDateEventAge and CanRequestReview; the other bool settings
        /// start false.
        /// </summary>
        static bool _showContactDates = true;
        [JsonProperty]
        public static bool ShowContactDates { get => _showContactDates; [MethodImpl(MethodImplOptions.NoInlining)] set { _showContactDates = value; } }

        /// <summary>
        /// Defaults to RGBA.Purple, while BackgroundColor has no initializer and starts at
        /// default(RGBA).
        /// </summary>
        static RGBA _contactDatesEventColor = RGBA.Purple;
        [JsonProperty]
        public static RGBA ContactDatesEventColor { get => _contactDatesEventColor; [MethodImpl(MethodImplOptions.NoInlining)] set { _contactDatesEventColor = value; } }

        static ContactDateEventDisplay _contactDateEventDisplay;
        [JsonProperty]
        public static ContactDateEventDisplay ContactDateEventDisplay { get => _contactDateEventDisplay; [MethodImpl(MethodImplOptions.NoInlining)] set { _contactDateEventDisplay = value; } }

        static bool _showContactDateEventAge = true;
        [JsonProperty]
        public static bool ShowContactDateEventAge { get => _showContactDateEventAge; [MethodImpl(MethodImplOptions.NoInlining)] set { _showContactDateEventAge = value; } }

        /// <summary>
        /// Get-only auto-property: C# lets it be assigned only in a static initializer or the
        /// static constructor of this class, so outside code can never set it.
        /// </summary>
        [JsonProperty]
        public static string TimeFormat { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Whether times are shown on the 24-hour clock.
        /// </summary>
        static bool _time24HourFormat;

        [JsonProperty]
        public static bool Time24HourFormat { get => _time24HourFormat; [MethodImpl(MethodImplOptions.NoInlining)] set { _time24HourFormat = value; } }

        /// <summary>
        /// Log.Out writes queued lines to the log file once the count in both its queues exceeds
        /// this value; at the default 0 the first queued line already triggers a write, and at 50
        /// the 51st does.
        /// </summary>
        static int _logLineCache;
        [JsonProperty]
        public static int LogLineCache { get => _logLineCache; [MethodImpl(MethodImplOptions.NoInlining)] set { _logLineCache = value; } }

        /// <summary>
        /// Keeps no field: it casts to and from Log.LogLevel, so the two enums convert by
        /// underlying number, and setting it changes which lines Log.Out drops.
        /// </summary>
        [JsonProperty]
        public static PublicLogLevel LogLevel { get => (PublicLogLevel)Log.LogLevel; [MethodImpl(MethodImplOptions.NoInlining)] set { Log.LogLevel = (LogLevel)value; } }

        private static List<string> _recentEmailAddresses;
        [JsonProperty]
        public static List<string> RecentEmailAddresses { get => _recentEmailAddresses; [MethodImpl(MethodImplOptions.NoInlining)] set { _recentEmailAddresses = value; } }

        /// <summary>
        /// Maps each id to a DateTime; Dictionary.Add throws on a duplicate key, while the indexer
        /// overwrites the old value.
        /// </summary>
        private static Dictionary<string, DateTime> _recentCalendarIds;
        [JsonProperty]
        public static Dictionary<string, DateTime> RecentCalendarIds { get => _recentCalendarIds; [MethodImpl(MethodImplOptions.NoInlining)] set { _recentCalendarIds = value; } }

        private static Dictionary<string, DateTime> _recentTaskListIds;
        [JsonProperty]
        public static Dictionary<string, DateTime> RecentTaskListIds { get => _recentTaskListIds; [MethodImpl(MethodImplOptions.NoInlining)] set { _recentTaskListIds = value; } }

        private static ColorMode _colorMode;
        [JsonProperty]
        public static ColorMode ColorMode { get => _colorMode; [MethodImpl(MethodImplOptions.NoInlining)] set { _colorMode = value; } }

        /// <summary>
        /// Nullable, so it starts null, unlike InstallGuid which starts as Guid.Empty.
        /// </summary>
        private static Guid? _TVShowAccountId;
        [JsonProperty]
        public static Guid? TVShowAccountId { get => _TVShowAccountId; [MethodImpl(MethodImplOptions.NoInlining)] set { _TVShowAccountId = value; } }

        private static string _TVShowSearchUrl;
        [JsonProperty]
        public static string TVShowSearchUrl { get => _TVShowSearchUrl; [MethodImpl(MethodImplOptions.NoInlining)] set { _TVShowSearchUrl = value; } }

        /// <summary>
        /// Non-nullable, so while unset it reads as default(DateTime), which is DateTime.MinValue,
        /// as LastCrash does; HappyDialog is nullable and starts null instead.
        /// </summary>
        private static DateTime _ReviewRequested;
        [JsonProperty]
        public static DateTime ReviewRequested { get => _ReviewRequested; [MethodImpl(MethodImplOptions.NoInlining)] set { _ReviewRequested = value; } }

        private static DateTime _LastCrash;
        [JsonProperty]
        public static DateTime LastCrash { get => _LastCrash; [MethodImpl(MethodImplOptions.NoInlining)] set { _LastCrash = value; } }

        private static DateTime? _HappyDialog;
        [JsonProperty]
        public static DateTime? HappyDialog { get => _HappyDialog; [MethodImpl(MethodImplOptions.NoInlining)] set { _HappyDialog = value; } }

        /// <summary>
        /// True until the app has asked once for a review.
        /// </summary>
        private static bool _canRequestReview = true;
        [JsonProperty]
        public static bool CanRequestReview { get => _canRequestReview; [MethodImpl(MethodImplOptions.NoInlining)] set { _canRequestReview = value; } }

        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        private static List<IAPPrice> _iapPrices = new List<IAPPrice>();
        /// <summary>
        /// The setter accepts null, so a caller can replace the initial empty list with null.
        /// </summary>
        [JsonProperty]
        public static List<IAPPrice> IAPPrices { get => _iapPrices; [MethodImpl(MethodImplOptions.NoInlining)] set { _iapPrices = value; } }
    }
}
