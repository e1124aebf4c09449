// Namespaces other folders import that hold no type of their own yet.
namespace Calendar.Localization { }
namespace Calendar.Standard.CalendarGroups { }
namespace Calendar.Standard.XF { }
namespace Calendar.XF { }
namespace Calendar.XF.DayOverview { }
namespace Calendar.iOS { }
namespace Calendar.Standard.Controls { }
namespace Calendar.Standard.Views { }
namespace Calendar.Standard.Models { }
