/*
 * Drives the onboarding stages through commands that the page binds. StartCommand clears the
 * calendar sync, awaits the calendar and task requests in turn, and then moves to the
 * notifications stage. NextCommand steps on by comparing Stage with the stage constants. Past
 * those stages it runs OpenMainPageCommand, which records the calendar-access flag in Preferences
 * and then completes onboarding.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LordeZo.ViewModels;
using Calendar;
using EventKit;
using allano.Resx;
using Xamarin.Essentials;
using Xamarin.Forms;

#endregion

namespace allano.iOS.Common {
	public partial class OnboardingPageModel : BaseViewModel, IOnboardingPageModel {
		private Action _onCompleted;
		private bool   _requestReminders;
		private int    _stage;

		private Utils.ILog            _log;
		private ICalendarHelper       _calendarHelper;

		public OnboardingPageModel( Utils.ILog log, ICalendarHelper calendarHelper ) {
			_log            = log;
			_calendarHelper = calendarHelper;

			// Each step is awaited before the next, so the stage changes only after both requests
			// have finished.
			StartCommand = new Command( async () => {
				await _calendarHelper.ClearSync();
				await RequestCalendar();
				await RequestTasks();
				MoveToRequestNotificationsStage();

			} );
			OpenSettingsCommand = new Command( () => AppInfo.ShowSettingsUI() );
			OpenMainPageCommand = new Command( () => {
			                                            // The closure reads _onCompleted when the command
			                                            // runs, so a callback set after construction is
			                                            // still the one used.
			                                            Preferences.Set( Constants.Calendars.RequestedAccess, true ); CompleteOnboarding( _onCompleted );
			                                          } );
			// Each Next moves one stage on: notifications, then notification access, then contact
			// access, then the main page.
			NextCommand = new Command( () => {
				// Any other Stage, including stage 0, falls through to the main page.
				if ( Stage == RequestNotificationsStage ) {
					ShowNotificationAccess();
				} else if ( Stage == NotificationAccessStage ) {
					ShowContactAccess();
				} else {
					OpenMainPageCommand.Execute( null );
				}
			} );
		}

		public Action OnCompleted { get => _onCompleted; set => _onCompleted = value; }

		public ICommand StartCommand { get; }
		public ICommand OpenSettingsCommand { get; }
		public ICommand NextCommand { get; }
		public ICommand OpenMainPageCommand { get; }
		/// <summary>
		/// Stage is set through DoPropertyChanged, and the page redraws on the model's
		/// PropertyChanged events.
		/// </summary>
		public int Stage { get => _stage; set => DoPropertyChanged( ref _stage, value ); }

		/// <summary>
		/// A plain field, so changing it raises no property change.
		/// </summary>
		public bool RequestReminders { get => _requestReminders; set => _requestReminders = value; }

		private async void RequestReminderAccess() => await Task.Run( async () => {
			var store = new EKEventStore();
			await store.RequestAccessAsync( EKEntityType.Reminder );
		} );

		private void ShowNotificationAccess() {
			MoveToNotificationAccessStage();
		}

		private void ShowContactAccess() => MoveToContactAccessStage();
	}
}
