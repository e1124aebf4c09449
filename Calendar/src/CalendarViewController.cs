/*
 * Builds the pop-up menus for a tapped calendar item. EventMenu checks the event's type when it is
 * shown. App appointments and calendar events get options switched on by settings flags
 * (completion, delay, maps, category tags, completion colour) and actions for spam, edit, copy,
 * print and delete. A contact's date is handed to ContactPersonMenu. Each submenu builds its
 * buttons in its constructor, and its Show override recolours the option borders after the base
 * menu has shown them. Deleting an event that has a span asks first. Deleting one as spam chains a
 * disclaimer, a report sheet and an email whose completion callback does the deletion.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LordeZo;
using LordeZo.UI;
using Autofac;
using Contacts;
using CoreGraphics;
using CoreLocation;
using EventKit;
using Foundation;
using UIWindowButton = LordeZo.UIWindowButton;
using UIKit;
using Calendar.Domain;
using Calendar.Standard.Domain;
using Event = Calendar.Standard.Domain.CalendarEvent;
using AppAppointment = Reminders.Standard.TaskEvent;
using AppLoader = LordeZo;
using EventCategory = Calendar.CategoryTag;
using Calendar.Helpers;
using MessageUI;
using Calendar.Repositories;
using Utils;
using CalendarEventRepository = Calendar.Repositories.CalendarEventRepository;
using AppAppointmentRepository = Calendar.Repositories.CalendarEventRepository;

namespace Calendar
{
    /// <summary>
    /// Holds a single event and adds no buttons until Show runs. The event's runtime type decides
    /// which set of buttons is built.
    /// </summary>
    public class EventMenu : Utils.BaseMenu
    {
        /// <summary>
        /// The event every button acts on. Button lambdas read it when tapped, not when the menu is
        /// built.
        /// </summary>
        private IEvent _ev { set; get; }
        private IAddressBook AddressBook { set; get; }

        public EventMenu(IEvent ev)
        {
            this._ev = ev;
        }

        /// <summary>
        /// A completed event takes its completion colour; one no longer completed goes back to its
        /// calendar's. A CalendarEvent and an appointment store the flag, and the event is saved.
        /// </summary>
        private void SetCompleted(bool completed)
        {
            if (completed)
                _ev.Color(EventHelper.GetCompletionColor(_ev.Color()));
            if (_ev is CalendarEvent calendarEvent)
            {
                calendarEvent.IsCompleted = completed;
                if (!completed)
                    calendarEvent.Color = null;
            }
            else if (_ev is AppAppointment appointment)
            {
                appointment.IsCompleted = completed;
                // The completion date is stamped with local time when completing and cleared when
                // reopening, so it follows the flag.
                appointment.CompletionDate = completed ? DateTime.Now : (DateTime?)null;
            }
            // Save runs for every event type, including one that neither branch updates, so the
            // colour change made above is still kept.
            _ev.Save();
        }

        public override void Show()
        {
            // App appointments and calendar events get the same menu. A contact's date gets the menu
            // of the contact behind it instead; any other event an empty one.
            if (_ev is AppAppointment appAppointment)
            {
                SetupEventMenu();
            }
            else if (_ev is AnniversaryEvent)
            {
                // The contact menu is created and shown by this call on its own.
                SetupContactEventMenu();
                // Returns before base.Show, so this menu, which has no buttons of its own, is
                // never displayed for a contact's date.
                return;
            }
            else if (_ev is CalendarEvent calendarEvent)
            {
                SetupEventMenu();
            }
            else
            {
                SetupContactEventMenu();
            }

            base.Show();
        }

        private void SetupContactEventMenu()
        {
            // Only AnniversaryEvent carries a Person here. The contact menu gets that person, the
            // event title and the presenting controller.
            if (_ev is AnniversaryEvent contactEvent)
                new ContactPersonMenu(contactEvent.Person, _ev.Title, Utils.Dialogue.PresentingVC).Show();
        }

        private void SetupEventMenu()
        {
            // Events of a private calendar get only Edit (through the task editor) and Delete, and
            // return before any settings-driven option is added.
            if (_ev is CalendarEvent calendarEvent && calendarEvent.IsPrivateCalendar())
            {
                AddAction(new Button
                {
                    Id = Ids.Edit,
                    Text = Strings.Edit,
                    Action = () =>
                    {
                        new TaskSection(UIApplication.SharedApplication.KeyWindow.RootViewController).EditTask(null, calendarEvent);
                    }
                });
                AddAction(new Button
                {
                    Id = Ids.Delete,
                    Text = Strings.Delete,
                    Action = () => DeleteEvent(calendarEvent)
                });
                return;
            }

            // Settings are on when their value is 1. A completed event gets Clear Completed
            // whatever ShowCompleted holds, while an open one gets Set Completed only when the
            // setting is on. Example: ShowCompleted 0 on an open event gives neither button.
            if (Settings.ShowCompleted.Value == 1 && !_ev.Completed)
            {
                AddOption(new Button
                {
                    Id = Ids.SetCompleted,
                    Text = Strings.SetCompleted,
                    Action = () => SetCompleted(true)
                });
            }
            else if (_ev.Completed)
            {
                AddOption(new Button
                {
                    Id = Ids.ClearCompleted,
                    Text = Strings.ClearCompleted,
                    Action = () => SetCompleted(false)
                });
            }

            if(Settings.ShowDelayed.Value == 1 && !_ev.Completed)
            {
                AddOption(new Button
                {
                    Id = Ids.Delay,
                    Text = Strings.Delay,
                    Action = () =>
                    {
                        new DelayMenu(_ev, UIApplication.SharedApplication.KeyWindow.RootViewController).Show();
                    }
                });
            }

            // Offered for open and completed events alike. MapsMenu then chooses between stored
            // coordinates and an address lookup.
            if (Settings.ShowMaps.Value == 1)
            {
                AddOption(new Button
                {
                    Id = Ids.ShowInMaps,
                    Text = Strings.ShowInMaps,
                    Action = () =>
                    {
                        new MapsMenu(_ev, UIApplication.SharedApplication.KeyWindow.RootViewController).Show();
                    }
                });
            }

            if (Settings.ShowCategoryTags.Value == 1 && !_ev.Completed)
            {
                AddOption(new Button
                {
                    Id = Ids.Category,
                    Text = AppLoader.Strings.Category,
                    Action = () =>
                    {
                        new CategoryTagMenu(_ev, UIApplication.SharedApplication.KeyWindow.RootViewController).Show();
                    }
                });
            }

            // Complements the category option above: an open event can get a category tag and a
            // completed one a completion colour, never both at once.
            if (Settings.ShowColorCompleted.Value == 1 && _ev.Completed)
            {
                AddOption(new Button
                {
                    Id = Ids.Color,
                    Text = AppLoader.Strings.Color,
                    Action = () =>
                    {
                        new CompletionColorMenu(_ev, UIApplication.SharedApplication.KeyWindow.RootViewController).Show();
                    }
                });
            }


            if (_ev is CalendarEvent ev)
            {
                if (ev.Invitation() != null)
                {
                    // Only events with an invitation get a spam entry. Of the two callbacks, the
                    // first adds Delete As Spam as an action and the second adds it as an option.
                    ev.MarkAsSpam(() =>
                   {
                       AddAction(new Button
                       {
                           Id = Ids.DeleteAsSpam,
                           Text = Strings.DeleteAsSpam,
                           Action = () => DeleteEventAsSpam(ev)
                       });
                   }, () =>
                   {
                       AddOption(new Button
                       {
                           Id = Ids.DeleteAsSpam,
                           Text = Strings.DeleteAsSpam,
                           Action = () => DeleteEventAsSpam(ev)
                       });
                   });
                }
            }
            // Appointments go to the task editor. Anything else is cast to Event, which holds
            // because SetupEventMenu is only reached for appointments and calendar events.
            AddAction(new Button
            {
                Id = Ids.Edit,
                Text = Strings.Edit,
                Action = () =>
                {
                    if(_ev is AppAppointment)
                    {
                        new TaskSection(UIApplication.SharedApplication.KeyWindow.RootViewController).EditTask(null, _ev);
                        return;
                    }
                    new EventSection(UIApplication.SharedApplication.KeyWindow.RootViewController).Edit((Event)_ev);
                }
            });
            AddAction(new Button
            {
                Id = Ids.CopyEvent,
                Text = Strings.CopyEvent,
                Action = () =>
                {
                    var events = CalendarEventRepository.Default();
                    if(_ev is AppAppointment)
                    {
                        events = AppAppointmentRepository.Default();
                    }
                    var newEvent = events.Duplicate(_ev as Event);
                    // The duplicate opens in the event editor, not in this menu.
                    new EventSection(UIApplication.SharedApplication.KeyWindow.RootViewController).Edit(newEvent);
                }
            });
            AddAction(new Button
            {
                Id = Ids.Print,
                Text = Strings.Print,
                Action = () => PrintEvent(_ev)
            });
            // Private-calendar events already returned with their own Delete, so this branch
            // covers the others. Appointments below are deleted at once, with no confirmation.
            if (_ev is CalendarEvent eventToDelete && eventToDelete.IsPrivateCalendar() == false)
            {
                AddAction(new Button
                {
                    Id = Ids.Delete,
                    Text = Strings.Delete,
                    Action = () => DeleteEvent(eventToDelete)
                });
            }
            else if (_ev is AppAppointment appointment)
            {
                AddAction(new Button
                {
                    Id = Ids.Delete,
                    Text = Strings.Delete,
                    Action = () => appointment.Delete()
                });

            }
        }

        /// <summary>
        /// Prints the shown year page, the one the event was picked from.
        /// </summary>
        private void PrintEvent(IEvent ev)
        {
            // Expects the presenting controller's view to contain a YearView whose PrinterView is
            // a YearBody; otherwise the lookup or the cast throws. The page frame becomes the
            // print frame of a fresh row model.
            var page = (YearBody) Dialogue.PresentingVC.View.Find<YearView>().PrinterView;
            ContainerResolver.Resolve<IAirPrintHelper>().Print(new PrintYearView(page, new CalendarRowModel { PrintFrame = page.Frame }));
        }

        /// <summary>
        /// Events whose ShowSpan is false are removed at once. Others wait for OK on a two-button
        /// prompt, where Cancel has no action and removes nothing. Removal always passes the
        /// event's own date and calendar.
        /// </summary>
        private void DeleteEvent(Event ev)
        {
            if (!ev.ShowSpan())
            {
                ev.Remove(ev.Date, ev.Calendar);
                return;
            }
            new UIWindowButton(UIApplication.SharedApplication.KeyWindow)
            {
                new Button
                {
                    Id = Ids.OK,
                    Text = Strings.Ok,
                    Action = () =>
                    {
                        ev.Remove(ev.Date, ev.Calendar);
                    }
                },
                new Button
                {
                    Id = Ids.Cancel,
                    Text = Strings.Cancel
                }
            }.Show();
        }
        
        
        /// <summary>
        /// When ShowSpan is false the event is removed as a plain delete, with nothing reported.
        /// Otherwise three steps chain: a disclaimer alert, then on OK a report sheet, and from it
        /// an email whose completion callback deletes the event as spam and dismisses the
        /// controller.
        /// </summary>
        private void DeleteEventAsSpam(Event ev)
        {
            if (!ev.ShowSpan())
            {
                ev.Remove(ev.Date, ev.Calendar);
                return;
            }
            var spamDisclaimer = UIAlertController.Create(Strings.MovedToSpamTitle, Strings.MovedToSpamContext,
                UIAlertControllerStyle.Alert);
            spamDisclaimer.AddAction(UIAlertAction.Create(Strings.Ok, UIAlertActionStyle.Default, delegate
            {
                var controller = UIApplication.SharedApplication.KeyWindow.RootViewController;

                var email = UIAlertController.Create(Strings.ReportSpam, Strings.ReportSpamMessage,
                    UIAlertControllerStyle.ActionSheet);
                // The popover controller exists only where the sheet is presented as a popover. It
                // is anchored to a zero-size point at the view's centre, 80 points down.
                if (email.PopoverPresentationController != null)
                {
                    email.PopoverPresentationController.SourceView = controller.View;
                    email.PopoverPresentationController.SourceRect = new CGRect(controller.View.Bounds.GetMidX(),
                        controller.View.Bounds.GetMidY() + 80, 0, 0);
                }

                // The prepared sheet is passed in as actionSheet together with a single Send
                // button. Deletion and dismissal sit in the callback handed to SendEmail, not in
                // the button's own action.
                UIWindowController.PresentDefaultWithCancel(actions: new[]
                {
                    new Button
                    {
                        Text = Strings.SendEmailMessage,
                        Action = () => LordeZoDependencyService.Instance.Application.SendEmail(
                            NativeLibrary.ReportSpamEmail,
                            ev.Title,
                            $@"<a href=""x-apple-data-detectors://http://{ev.Id}/{ev.IdString}/{ev.LastModifiedDate}"">{ev.Title}</a>",
                            true,
                            () =>
                                                       {
                                                           ev.DeleteAsSpam(ev.Date, ev.Calendar);
                                                           controller.DismissViewController(true, null);
                                                       })
                    }
                }, null, anchor: controller.View.Frame.GetMidX(), anchorY: new UITextField(), actionSheet: email);
            }));
            spamDisclaimer.AddAction(UIAlertAction.Create(Strings.Cancel, UIAlertActionStyle.Cancel, null));

            UIApplication.SharedApplication.KeyWindow.RootViewController.PresentViewController(spamDisclaimer, true, null);
        }
    }
    /// <summary>
    /// Call and Message are added only when the contact has a phone number, and Email only when it
    /// has an email address. The Tap option, which calls person.Go, is always present.
    /// </summary>
    public class ContactPersonMenu : BaseMenu
    {
        public ContactPersonMenu(IPerson person, string title, UIViewController controller)
        {
            if (!string.IsNullOrWhiteSpace(person.PhoneNumber))
            {
                AddOption(new Button
                {
                    Id = Ids.Call,
                    Text = Strings.Call,
                    Action = () =>
                                   new TelephonyMenu(person, title, controller).Call()
                });
                AddOption(new Button
                {
                    Id = Ids.Message,
                    Text = Strings.Message,
                    Action = () =>
                                      new TelephonyMenu(person, title, controller).Message()
                });
            }
            AddOption(new Button
            {
                Id = Ids.Tap,
                Text = Strings.Tap,
                Action = () => person.Go()
            });
            if (!string.IsNullOrWhiteSpace(person.EmailAddress))
            {
                AddAction(new Button
                {
                    Id = Ids.Email,
                    Text = Strings.SendEmail,
                    Action = () => LordeZoDependencyService.Instance.Application.SendEmail(person.EmailAddress, Strings.HereIs, $@"<b>{person.FullName}</b>
<br>
<b>Email :</b> <a href=""mailto:{person.EmailAddress}"">{person.EmailAddress}</a>", false)
                });
            }
        }

        public override void Show()
        {
            // Added in Show rather than in the constructor, so it comes after the contact buttons
            // that the constructor added.
            AddAction(new Button
            {
                Id = Ids.TurnOff,
                Text = Strings.TurnOffBirthdayCalendar,
                Action = () => Settings.Birthdays.Value = 0
            });

            base.Show();

            // Borders are recoloured after base.Show and only on Options. Buttons added as actions
            // keep their default colours.
            foreach (var action in Options)
            {
                action.Colors.BorderColor = TelephonyMenu.BorderColor;
            }
        }
    }

    public class MapsMenu : BaseMenu
    {
        public MapsMenu(IEvent ev, UIViewController controller)
        {
            // Stored coordinates are used when both are non-zero. A zero latitude or longitude
            // counts as missing and falls back to geocoding the address. Example: latitude 48.1
            // with longitude 0 leads to the address lookup.
            if (ev.MapLatitude() != 0 && ev.MapLongitude() != 0)
            {
                AddAction(new Button
                {
                    Id = Ids.Map,
                    Text = Strings.DirectionsInMaps,
                    Action = () =>
                    {
                        new PlacemarkAddress
                        {
                            Latitude = ev.MapLatitude(),
                            Longitude = ev.MapLongitude()
                        }.Show();
                    }
                });
                AddAction(new Button
                {
                    Id = Ids.Navigate,
                    Text = Strings.NavigateInMaps,
                    Action = () =>
                    {
                        new PlacemarkAddress
                        {
                            Latitude = ev.MapLatitude(),
                            Longitude = ev.MapLongitude()
                        }.Navigate();
                    }
                });
                // Skips the address-based buttons, since the coordinates are already known.
                return;
            }
            AddAction(new Button
            {
                Id = Ids.Map,
                Text = Strings.MapTitle,
                Action = () =>
                         new CLGeocoder().GeocodeAddress(ev.MapAddress(), (placemarks, error) =>
                {
                    // No match, or an error that leaves placemarks null, does nothing at all.
                    // Otherwise only the first placemark is shown.
                    if (placemarks == null || placemarks.Length <= 0)
                    {
                        return;
                    }

                    new PlacemarkAddress(placemarks[0]).Show();
                })
            });
            AddAction(new Button
            {
                Id = Ids.Navigate,
                Text = Strings.Navigate,
                Action = () =>
                         new CLGeocoder().GeocodeAddress(ev.MapAddress(), (placemarks, error) =>
                {
                    // Same fallback as the Map button: nothing happens without a placemark, and
                    // navigation starts from the first one.
                    if (placemarks == null || placemarks.Length <= 0)
                    {
                        return;
                    }

                    new PlacemarkAddress(placemarks[0]).Navigate();
                })
            });
        }

        public override void Show()
        {
            base.Show();
            foreach (var action in Options)
            {
                action.Colors.BorderColor = TelephonyMenu.BorderColor;
            }
        }
    }
    public class DelayMenu : BaseMenu
    {
        /// <summary>
        /// Three fixed delays, each passed to ev.Delay as a NativeLibrary.DelayInMinutes value.
        /// </summary>
        public DelayMenu(IEvent ev, UIViewController controller)
        {
            AddAction(new Button
            {
                Id = LordeZo.UI.Binding.DelayOneHour,
                Text = Strings.OneHourLater,
                Action = () => ev.Delay(NativeLibrary.DelayInMinutes.OneHour)
            });
            AddAction(new Button
            {
                Id = LordeZo.UI.Binding.DelayTwoHours,
                Text = Strings.TwoHoursLater,
                Action = () => ev.Delay(NativeLibrary.DelayInMinutes.TwoHours)
            });

            AddAction(new Button
            {
                Id = LordeZo.UI.Binding.DelayOneDay,
                Text = Strings.OneDayLater,
                Action = () => ev.Delay(NativeLibrary.DelayInMinutes.OneDay)
            });
        }

        public override void Show()
        {
            base.Show();
            foreach (var action in Options)
            {
                action.Colors.BorderColor = TelephonyMenu.BorderColor;
            }
        }
    }
    public class CompletionColorMenu : BaseMenu
    {
        public CompletionColorMenu(IEvent ev, UIViewController controller)
        {
            // Pairs each colour binding id with an entry 0 to 6 of NativeLibrary.EntryTextColor.
            // The entry becomes both the button text and the value given to SetCompletionColor,
            // while the key only becomes the button id.
            var settings = new Dictionary<string, string>
            {
                { LordeZo.UI.Binding.Red, NativeLibrary.EntryTextColor[0] },
                { LordeZo.UI.Binding.Orange, NativeLibrary.EntryTextColor[1] },
                { LordeZo.UI.Binding.Yellow, NativeLibrary.EntryTextColor[2] },
                { LordeZo.UI.Binding.Green, NativeLibrary.EntryTextColor[3] },
                { LordeZo.UI.Binding.Blue, NativeLibrary.EntryTextColor[4] },
                { LordeZo.UI.Binding.Black, NativeLibrary.EntryTextColor[5] },
                { LordeZo.UI.Binding.Clear, NativeLibrary.EntryTextColor[6] }
            };
            // foreach gives each pass its own loop variable, so every lambda applies its own
            // entry.
            foreach (var option in settings)
            {
                AddOption(new Button
                {
                    Id = option.Key,
                    Text = option.Value,
                    Action = () => ev.SetCompletionColor(option.Value)
                });
            }
        }

        public override void Show()
        {
            base.Show();

            foreach (var action in Options)
            {
                action.Colors.BorderColor = TelephonyMenu.BorderColor;
            }
        }
    }

    public class CategoryTagMenu : BaseMenu
    {
        public CategoryTagMenu(IEvent ev, UIViewController controller)
        {
            // Adds one action per CategoryTag value, in enum order and labelled with the value's
            // name, with no button id set. On a tap the boxed value is cast back to EventCategory
            // and its Key() is stored through ev.CategoryTag.
            foreach (var option in Enum.GetValues(typeof(CategoryTag)))
            {
                AddAction(new Button
                {
                    Text = option.ToString(),
                    Action = () => ev.CategoryTag(((EventCategory)option).Key())
                });
            }
        }

        public override void Show()
        {
            base.Show();

            foreach (var action in Options)
            {
                action.Colors.BorderColor = TelephonyMenu.BorderColor;
            }
        }
    }
}
