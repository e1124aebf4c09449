using System;
using System.Collections.Generic;
using Calendar;
using Utils;
using LordeZo;
using System.Runtime.CompilerServices;

namespace Reminders.PCL
{
    /// <summary>
    /// Marks the menu entries whose list is currently showing and gathers the ids of the others.
    /// </summary>
    public class ConsolidatedReminderListEventMenuHelper : IConsolidatedReminderListEventMenuHelper
    {
        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetupMenu(IMenuView menu, IEvent ev)
        {
            //not necessarily the best way to do it, but the only way for the moment.
            var calendarIds = new List<string>();
            foreach (var trio in menu.Trios)
            {
                // Puts a check mark in front of the label of every showing entry; other labels are
                // left unchanged.
                trio.Value1 = "" + (trio.Value2.Contains("SHOWING".Translate()) ? "✔" : "") + trio.Value1;
            }

            foreach (var trio in menu.Trios)
            {
                if (!trio.Value2.Contains("SHOWING".Translate()))
                {
                    // Drops the first character of the label. This loop only handles entries that
                    // got no check mark in the first loop.
                    var calendarId = trio.Value1.Substring(1); //we remove the extra check
                    calendarIds.Add(calendarId);
                }
            }
        }
        #endregion
    }
}
