#if IOS
using LordeZo;
using Foundation;
using UIKit;
using Utils;
using Calendar.CalendarApp;
using EventKit;
using Utils.Extensions;

namespace Calendar
{
    public static class RepeatRuleExtensions
    {
        static NSNumber[] _nullArray;
    }
}
#endif
