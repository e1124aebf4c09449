using System;

namespace Allano.XF.Setup
{
    /// <summary>
    /// Hooks the main page hands to the app delegate; RefreshPrimaryPage redraws the main page.
    /// </summary>
    public static class CalendarAppdelgateOverrides
    {
        public static Action RefreshPrimaryPage { get; set; }
    }
}
