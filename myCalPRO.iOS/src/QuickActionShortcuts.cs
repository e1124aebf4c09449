/*
 * Keeps the home screen quick actions in step with what the user may use, and carries out the one
 * chosen. SetupShortcuts rebuilds the list that iOS shows and the private map of offered types
 * together. HandleShortcut acts on the item stored by SetShortcutItem only when its type is in
 * that map. So a shortcut works only after SetupShortcuts has offered it. Add event is sent as a
 * notification. Add task goes through the main page model resolved from the container.
 */
using allano.iOS.Common;
using allano.Translations;
using Foundation;
using System.Collections.Generic;
using UIKit;

namespace myCalPRO.iOS
{
    /// <summary>
    /// Handle quick action shortcuts.
    /// </summary>
    public static class QuickActionShortcuts
    {
        /// <summary>
        /// These type strings tag each shortcut item and are compared again when it is tapped, so
        /// both places must use the same value.
        /// </summary>
        private const string ADD_EVENT = "com.dranora.mycalpro.addevent";
        private const string ADD_TASK = "com.dranora.mycalpro.addtask";

        /// <summary>
        /// Not cleared after handling. A second HandleShortcut call with no new item acts on the
        /// same item again.
        /// </summary>
        private static UIApplicationShortcutItem _launchShortcutItem;
        /// <summary>
        /// Only the keys are read, to check that a type is offered. The titles just mirror the item
        /// titles.
        /// </summary>
        private static Dictionary<string, string> _shortcuts = new Dictionary<string, string>();

        /// <summary>
        /// Set the shortcut item.
        /// </summary>
        /// <param name="shortcutItem"></param>
        public static void SetShortcutItem(UIApplicationShortcutItem shortcutItem)
        {
            _launchShortcutItem = shortcutItem;
        }

        /// <summary>
        /// Handle the shortcut.
        /// </summary>
        public static void HandleShortcut()
        {
            // Example: if the REMINDERS check failed at the last setup, ADD_TASK is not in the map
            // and a task tap does nothing.
            if (_launchShortcutItem != null && _shortcuts.ContainsKey(_launchShortcutItem.Type))
            {
                if (_launchShortcutItem.Type == ADD_TASK)
                {
                    AddTask();
                }
                else if (_launchShortcutItem.Type == ADD_EVENT)
                {
                    // Posted with no object. Opening the editor is left to whatever observes this
                    // notification.
                    NSNotificationCenter.DefaultCenter.PostNotificationName(BaseUserInterfaceCreator.AddEventNotification, null);
                }
            }
        }

        /// <summary>
        /// Add a task: the main page model opens the task editor.
        /// </summary>
        private static void AddTask()
        {
            // AddTaskPageAsync is called without waiting for it to finish.
            Utils.Standard.Container.DI.Resolve<Allano.XF.IPrimaryPageModel>().AddTaskPageAsync();
        }

        /// <summary>
        /// Setup shortcuts.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="options"></param>
        public static void SetupShortcuts(UIApplication app, NSDictionary options)
        {
            // A new map replaces the old one, so features that are no longer allowed drop out of
            // HandleShortcut's check.
            _shortcuts = new Dictionary<string, string>();
            var shortcuts = new List<UIApplicationShortcutItem>();

            // These stay null before iOS 9.1, so the items are created without icons.
            UIApplicationShortcutIcon calendarEventIcon = null;
            UIApplicationShortcutIcon taskIcon = null;

            // customized shortcut icons available in iOS 9.1
            if (NSProcessInfo.ProcessInfo.IsOperatingSystemAtLeastVersion(new NSOperatingSystemVersion(9, 1, 0)))
            {
                calendarEventIcon = UIApplicationShortcutIcon.FromType(UIApplicationShortcutIconType.Date);
                taskIcon = UIApplicationShortcutIcon.FromType(UIApplicationShortcutIconType.Task);
            }

            // Add event is offered only when App.RequiresPermission returns true for
            // QUICK_ACTION_SHORTCUTS and calendar events are enabled.
            if (App.RequiresPermission(Enhancements.QUICK_ACTION_SHORTCUTS))
            {
                if (App.IsCalendarEventsEnabled)
                {
                    _shortcuts.Add(ADD_EVENT, Features.AddCalendarEvent);
                    shortcuts.Add(new UIApplicationShortcutItem(ADD_EVENT, Features.AddCalendarEvent, null, calendarEventIcon, null));
                }
            }

            if (App.RequiresPermission(Enhancements.REMINDERS))
            {
                _shortcuts.Add(ADD_TASK, Features.AddTask);
                shortcuts.Add(new UIApplicationShortcutItem(ADD_TASK, Features.AddTask, null, taskIcon, null));
            }
                
            // Assigning replaces the whole list. If nothing was allowed, the empty array removes
            // every quick action.
            app.ShortcutItems = shortcuts.ToArray();
        }
    }
}
