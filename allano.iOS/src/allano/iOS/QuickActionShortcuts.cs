/*
 * Holds a home-screen quick action until the app can act on it, then runs it. SetShortcutItem
 * stores the item in a static field and handles it at once if Xamarin and the Forms app delegate
 * are both initialized; otherwise it waits for HandleShortcut, which AppDelegate calls each time
 * the app becomes active. SetupShortcuts publishes the item list that iOS offers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LordeZo;
using Foundation;
using allano.iOS.Common;
using UIKit;

namespace allano.iOS
{
    public static class QuickActionShortcuts
    {
        const string ADD_EVENT = "com.sampledev.mycal2.addevent";
        const string ADD_TASK = "com.sampledev.mycal2.addtask";
        static UIApplicationShortcutItem _launchShortcutItem;
        static Dictionary<string, string> _shortcuts;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetShortcutItem(UIApplicationShortcutItem shortcutItem)
        {
            // Both flags must be set, because handling the item resolves the main page model from
            // the container.
            if (!(InitializerService.XamarinInitialized && XFApplicationDelegate.Current.IsInitialized))
            {
                _launchShortcutItem = shortcutItem;
            }
            else
            {
                _launchShortcutItem = shortcutItem;
                HandleShortcut();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleShortcut()
        {
            // With no stored item, the null-conditional yields null and no case matches.
            switch (_launchShortcutItem?.Type)
            {
                case ADD_TASK:
                    AddTask();
                    break;
            }

            // The field is cleared whether or not a case matched, so an item runs at most once and
            // an unknown type is dropped.
            _launchShortcutItem = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddTask()
        {
            // The main page model opens the task editor.
            Utils.Standard.Container.DI.Resolve<Allano.XF.IPrimaryPageModel>().AddTaskPageAsync();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetupShortcuts(UIApplication app, NSDictionary options)
        {
            var addTaskShortcutIcon = UIApplicationShortcutIcon.FromTemplateImageName("add.png");
            // This type string comes back as the shortcut's Type and selects the ADD_TASK case.
            var addTaskShortcut = new UIApplicationShortcutItem(ADD_TASK, "Add Reminder", null, addTaskShortcutIcon, null);
            // Assigning the array replaces the whole list, so only the add-reminder item is
            // offered.
            app.ShortcutItems = new UIApplicationShortcutItem[] { addTaskShortcut };
        }
    }
}
