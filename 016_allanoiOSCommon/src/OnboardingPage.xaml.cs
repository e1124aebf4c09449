#region Using Directives

using System;
using Autofac;
using LordeZo.XF.Fluent;
using Utils;
using Utils.XF;
using Utils.XF.Helpers;
using Xamarin.Forms;

#endregion

namespace allano.iOS.Common {
	/// <summary>
	/// First-run page; it hands the completion callback and the reminder choice to its view model.
	/// </summary>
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
		}
		#endregion

		#region Properties

		public Action OnCompleted { get => _onCompleted; set => _onCompleted = value; }

		public bool RequestReminders {
			get => _model != null && _model.RequestReminders;
			set {
				// Only forwarded when a model was supplied; with no model the value is dropped.
				if ( _model != null ) {
					_model.RequestReminders = value;
				}
			}
		}

		#endregion
	}
}
