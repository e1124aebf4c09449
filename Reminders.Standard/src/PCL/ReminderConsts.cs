/*
 * Fixed colours for reminder states. Each getter builds a new RGBA value from red, green and blue
 * on every read.
 */
using LordeZo;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    public static class ReminderConsts
    {
        public static RGBA OverdueColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new RGBA(219, 90, 83); }
        }

        public static RGBA DueTodayColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new RGBA(244, 222, 79); }
        }

        public static RGBA OthersColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new RGBA(11, 161, 57); }
        }

        /// <summary>
        /// Equal red, green and blue channels give a neutral grey.
        /// </summary>
        public static RGBA CompletedColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new RGBA(200, 200, 200); }
        }
    }
}
