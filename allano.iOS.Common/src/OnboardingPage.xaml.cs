/*
 * Shows onboarding as one label and one button, both redrawn from the model's Stage each time the
 * model raises a property change. The model moves through the stages; the page only reflects the
 * current one and passes OnCompleted and RequestReminders through to the model.
 */
#region Using Directives

using System;
using Autofac;
using allano.Translations.Resx;
using LordeZo.XF.Fluent;
using Utils;
using Utils.XF;
using Utils.XF.Helpers;
using Xamarin.Forms;

#endregion

namespace allano.iOS.Common {
	public class OnboardingPage : ContentPage, IOnboardingPage {
		#region Fields

		private IOnboardingPageModel _model;
		private IDeviceHelper        _deviceHelper;
		private Action               _onCompleted;

		#endregion

		#region Constructors

		public OnboardingPage( IOnboardingPageModel model, IDeviceHelper deviceHelper ) {
			_model        = model;
			_deviceHelper = deviceHelper;

			// The plainest view of the stages: the current stage's text and the button that
			// moves on from it.
			var text = new Label();
			var next = new Button();
			Content = new StackLayout { Children = { text, next } };
			// Drawn once here. The handler below redraws on every model property change, so the
			// model must implement INotifyPropertyChanged or the cast throws.
			ShowStage( text, next );
			( (System.ComponentModel.INotifyPropertyChanged) model ).PropertyChanged += ( sender, e ) => ShowStage( text, next );
		}
		#endregion

		#region Methods

		/// <summary>
		/// Start at the welcome, Next at the later stages.
		/// </summary>
		private void ShowStage( Label text, Button next ) {
			var texts = new[] {
				string.Format( AppResources.Welcome_to__0_, Configuration.Shared.AppName ),
				AppResources.However__this_feature_requires_permission_from_your_device_so_you_will_now_be_guided_through_that_process,
				AppResources.ThisOptionRequiresPermission,
				AppResources.InviteYourContacts
			};
			// Math.Min pins any stage past the last text to that text: Stage 5 gives index Min(5,
			// 3) = 3, the contacts invitation.
			text.Text    = texts[ Math.Min( _model.Stage, texts.Length - 1 ) ];
			next.Text    = _model.Stage == 0 ? AppResources.Start : AppResources.Next;
			// Only stage 0 runs StartCommand. Every later stage runs NextCommand.
			next.Command = _model.Stage == 0 ? _model.StartCommand : _model.NextCommand;
		}

		#endregion

		#region Properties

		public Action OnCompleted {
			get => _onCompleted;
			set {
				_onCompleted = value;
				// The value is also handed to the model, so the model has the same callback to run
				// when onboarding completes.
				_model.OnCompleted = value;
			}
		}

		public bool RequestReminders {
			// With no model, this reads false and writes are dropped.
			get => _model != null && _model.RequestReminders;
			set {
				if ( _model != null ) {
					_model.RequestReminders = value;
				}
			}
		}

		#endregion
	}
}
