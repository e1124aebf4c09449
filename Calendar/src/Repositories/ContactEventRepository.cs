using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calendar.Standard.Constants;
using Calendar.Standard.Domain;
using Calendar.Standard.Repositories;
using Contacts;
using Foundation;
using Utils;

namespace Calendar.Repositories
{
    /// <summary>
    /// Serves contact birthdays and anniversaries from a list of device contacts that is loaded
    /// once and then reused for every query, until Reload.
    /// </summary>
    public class ContactEventRepository : IContactEventRepository, INativeContactEventRepository, IEventFetcher
    {
        private ILog _log;
        /// <summary>
        /// Stays null until the first load. After that it is never null, though it may be empty.
        /// </summary>
        private List<CNContact> _contacts;
        /// <summary>
        /// Guards every read and write of _contacts. Each query holds it while it walks the list.
        /// </summary>
        private object _loadLock;

        public ContactEventRepository(ILog log)
        {
            _log = log;
            _loadLock = new object();
        }

        private void LoadContacts()
        {
            // The check runs under the lock, but the authorization query and the store setup below
            // run outside it. Two first calls can both get past this point and each fill the list.
            lock (_loadLock)
            {
                if (_contacts != null)
                {
                    return;
                }
            }
            var status = CNContactStore.GetAuthorizationStatus(CNEntityType.Contacts);

            // Without contacts permission the list is set to empty rather than null, so later
            // calls return no events and do not ask the store again until Reload.
            if (status != CNAuthorizationStatus.Authorized)
            {
                _contacts = new List<CNContact>();
                return;
            }

            var store = new CNContactStore();
            NSError error;

            // Only these keys are fetched. Reading any other property from a fetched CNContact
            // throws, so add a key here before using a new property.
            var propToFetch = new[]
            {
                CNContactKey.Birthday,
                CNContactKey.Dates,
                CNContactKey.EmailAddresses,
                CNContactKey.FamilyName,
                CNContactKey.Identifier,
                CNContactKey.ImageData,
                CNContactKey.InstantMessageAddresses,
                CNContactKey.OrganizationName,
                CNContactKey.PhoneNumbers,
                CNContactKey.PostalAddresses,
                CNContactKey.ThumbnailImageData,
                CNContactKey.UrlAddresses,
                CNContactKey.GivenName
            };
            var fetchRequest = new CNContactFetchRequest(propToFetch);
            lock (_loadLock)
            {
                _contacts = new List<CNContact>();
                // The fetch error is ignored, so a failed enumeration leaves whatever contacts
                // were added before it stopped.
                store.EnumerateContacts(fetchRequest, out error, (CNContact contact, ref bool stop) =>
                {
                    _contacts.Add(contact);
                });
            }
        }

        /// <summary>
        /// Collects the contact date entries whose date falls on the given day, ordered as
        /// anniversaries, then the "Other" label, then the birthday label. The service argument is
        /// not used.
        /// </summary>
        public async Task<List<CalendarEvent>> GetEvents(DateTime controllerDate, Calendar.Standard.Constants.Service service)
        {
            var result = new List<CalendarEvent>();
            LoadContacts();
            await Task.Run(() =>
            {
                lock (_loadLock)
                {
                    foreach (var person in _contacts)
                    {
                        // For each contact, only the first anniversary that matches the day and
                        // month is added, even if the contact has several.
                        var dates = person.Dates.Where(d => d.Label == CNLabelDateTime.Anniversary);
                        // A set year (above zero, not Undefined) leaves out dates stored without a
                        // year. An entry from any past year (or this one) matches on day and month.
                        var pairs =
                            dates.Where(p => p.Value.Year > 0 && p.Value.Year != NSDateComponents.Undefined && p.Value.Year <= controllerDate.Year && p.Value.Day == controllerDate.Day && p.Value.Month == controllerDate.Month)
                                .ToList();

                        if (pairs.Count >= 1)
                        {
                            result.Add(new AnniversaryEvent(person, pairs[0], controllerDate));
                        }
                    }

                    foreach (var person in _contacts)
                    {
                        // The "Other" and birthday passes keep every entry that repeats yearly on
                        // the day, from its year on (or every year, without one).
                        var dates = person.Dates.Where(d => d.Label == "_$!<Other>!$_");
                        foreach (var pair in dates)
                        {
                            if (pair.Value.Day != controllerDate.Day || pair.Value.Month != controllerDate.Month || AfterYear(pair.Value, controllerDate))
                            {
                                continue;
                            }
                            result.Add(new AnniversaryEvent(person, pair, controllerDate, ContactType.Other));
                        }
                    }

                    foreach (var person in _contacts)
                    {
                        var dates = person.Dates.Where(d => d.Label == "_$!<Birthday>!$_");
                        foreach (var pair in dates)
                        {
                            if (pair.Value.Day != controllerDate.Day || pair.Value.Month != controllerDate.Month || AfterYear(pair.Value, controllerDate))
                            {
                                continue;
                            }
                            result.Add(new BirthdayEvent(person, pair, controllerDate, ContactType.Birthday));
                        }
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// True when the date has a year and it is later than the day's, so the date does not
        /// show on that day yet.
        /// </summary>
        static bool AfterYear(NSDateComponents date, DateTime day)
        {
            return date.Year != NSDateComponents.Undefined && date.Year > day.Year;
        }

        /// <summary>
        /// Uses the contact's main birthday field rather than the dated entries. The service
        /// argument is not used.
        /// </summary>
        public async Task<List<CalendarEvent>> GetBirthdays(DateTime controllerDate, Calendar.Standard.Constants.Service service)
        {
            var result = new List<CalendarEvent>();
            LoadContacts();
            await Task.Run(() =>
            {
                lock (_loadLock)
                {
                    foreach (var person in _contacts)
                    {
                        if (person.Birthday == null)
                        {
                            continue;
                        }
                        if (person.Birthday.Day != controllerDate.Day || person.Birthday.Month != controllerDate.Month || AfterYear(person.Birthday, controllerDate))
                        {
                            continue;
                        }
                        // A birthday saved without a year carries NSDateComponents.Undefined as
                        // its year; the last argument passes whether a year is known.
                        result.Add(new BirthdayEvent(person, controllerDate, person.Birthday.Year != NSDateComponents.Undefined));
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// The day's contact dates and birthdays, while the calendar shows contact dates.
        /// </summary>
        public async Task<List<IEvent>> FetchEvents(DateTime date, CalendarDisplayType builderType)
        {
            if (!InternalSettings.ShowContactDates)
            {
                return new List<IEvent>();
            }
            LoadContacts();
            lock (_loadLock)
            {
                // Without contacts no day has any, and no work is started for it.
                if (_contacts.Count == 0)
                {
                    return new List<IEvent>();
                }
            }
            return (await GetEvents(date, Calendar.Standard.Constants.Service.Device)).Concat(await GetBirthdays(date, Calendar.Standard.Constants.Service.Device)).ToList<IEvent>();
        }

        /// <summary>
        /// Looks up a contact by identifier. Returns null when no loaded contact has that id.
        /// </summary>
        private CNContact Contact(Person person)
        {
            LoadContacts();
            lock (_loadLock)
            {
                return _contacts.FirstOrDefault(c => c.Identifier == person.Id);
            }
        }

        /// <summary>
        /// The person as the contacts read now hold them, or null when none has that id.
        /// </summary>
        public Person Person(Person person)
        {
            var contact = Contact(person);
            return contact == null ? null : new Person(contact);
        }

        /// <summary>
        /// Reads the contacts again under the lock, so no query finds the list missing meanwhile.
        /// </summary>
        public void Reload()
        {
            lock (_loadLock)
            {
                _contacts = null;
                LoadContacts();
            }
        }

        public CNContact Fetch(string id)
        {
            LoadContacts();
            lock (_loadLock)
            {
                return _contacts.FirstOrDefault(c => c.Identifier == id);
            }
        }
    }
}
