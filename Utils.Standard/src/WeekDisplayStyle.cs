/*
 * Two ways of laying out weeks; FullMonthView is zero and therefore the default.
 */
namespace Utils
{
    public enum WeekDisplayStyle
    {
        FullMonthView,
        VerticalMonthView
    }
}
