/*
 * Copies platform services into an Autofac ContainerBuilder and adds the objects built here: icon
 * funnels, a config Uri, continuity effects, a speaker, the billing view model and the billing
 * objects. Most services come from Xamarin.Forms DependencyService, so their implementations must
 * already be known to it through assembly Dependency attributes, like the ones on PainterHelper
 * and the service classes. Renderers for EnhancedTextCell and EnhancedTableView are registered
 * with Forms directly, and only when their configuration flags are on. Run must finish before the
 * container is built, since the builder only records registrations.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Autofac;
using LordeZo;
using Microsoft.AppCenter.Analytics;
using OwnInAppBilling = Utils.XF.InAppBilling.InAppBilling;
using AppInAppBilling = LordeZo.InAppBilling.InAppBilling;
using IPurchaseCallbackXF = Utils.XF.Contracts.InAppBilling.IPurchaseCallback;
using IPurchase = LordeZo.Contracts.InAppBilling.IPurchase;
using IPurchaseCallback = LordeZo.Contracts.InAppBilling.IPurchaseCallback;
using IPurchaseResult = LordeZo.Contracts.InAppBilling.IPurchaseResult;
using Foundation;
using Utils.XF.TextToSpeech;
using Utils.XF;
using LordeZo.XF;
using ImageIO;
using LordeZo.Interfaces;
using Contacts;
using Plugin.InAppBilling;

namespace Utils
{
	/// <summary>
	/// The linker can strip types reached only by reflection; Preserve with AllMembers keeps
	/// UltraEntryRenderer and every member it has.
	/// </summary>
	[Preserve(typeof(LordeZo.XF.iOS.Renderers.UltraEntryRenderer), AllMembers = true)]
	public static class Register
	{
		/// <summary>
		/// Registers platform services and billing in Autofac, and the flagged renderers with Forms;
		/// services must already be in DependencyService, because Get returns what is registered there.
		/// </summary>
		[iOS.InsertLineNumbers]
		public static void Run(ContainerBuilder builder)
		{
			//https://fontawesome.com/how-to-use/svg-with-js
			string faKitLink = "FontAwesome.js";

			// With faKitLink set to "FontAwesome.js", the tag's src becomes
			// "FontAwesome.js/all.js".
			IconHelper.FontAwesomeTag = $"<script defer src=\"{faKitLink}/all.js\"></script>";

			//Register services
			builder.RegisterInstance(DependencyService.Get<IClipboardService>()).SingleInstance();
			// Each Get returns the instance DependencyService holds for that interface, and
			// RegisterInstance hands that same object to every Autofac resolve.
			builder.RegisterInstance(DependencyService.Get<IPainterHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IPageHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IMathsHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IResizeImageHelper>()).SingleInstance();
			// The one service not marked SingleInstance.
			builder.RegisterInstance(DependencyService.Get<IHTTPHelper>());
			builder.RegisterInstance(DependencyService.Get<IJsonHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IAirPrintHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IFileHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IViewStreamHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<ILog>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IDeviceHelper>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<ISingleSignOn>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IIPLocation>()).SingleInstance();

			builder.RegisterInstance(FormsMaterial.IconFactory.Instance).SingleInstance();

			//Funnels
			builder.RegisterInstance(new LordeZo.MaterialIconFunnel()).SingleInstance();
			builder.RegisterInstance(new LordeZo.FontAwesomeIconFunnel()).SingleInstance();
			builder.RegisterInstance(new LordeZo.AnimateFunnel(new LordeZo.AnimationHelper())).SingleInstance();
			// This Uri is registered without SingleInstance; the Uri constructor throws
			// UriFormatException if the configured link is not a valid absolute URI.
			builder.RegisterInstance(new Uri(RuleConfiguration.ProductionConfigLink1));
			
			//Fluent 
			Xamarin.Forms.Core.FluentHandler.Fluent.Register.Run();

			//Effects
			builder.RegisterInstance(new Utils.XF.Effects.ContinuityActivity("com.cydalor.ContinuityConnection"));
			// Two ContinuityActivity instances are registered for the same type; Autofac resolves
			// the last one registered.
			builder.RegisterInstance(new Utils.XF.Effects.ContinuityActivity("com.lordezo.vellanix.continuityconnection"));

			//Register events
			builder.RegisterInstance(DependencyService.Get<IAddressBook>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<ICalendar>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<PhotoStabiliser>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<IReminders>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<ISimpleStack>()).SingleInstance();
			builder.RegisterInstance(DependencyService.Get<ISettingsExchange>()).SingleInstance();
			// Shared is a static property, so Autofac and direct callers of NSThreader.Shared get
			// the same object.
			builder.RegisterInstance(NSThreader.Shared).SingleInstance();

			//Renderers: the others are exported to Forms beside their classes.
			// These renderers are added only when their configuration flags are on.
			if(Configuration.Shared.EnhancedCellFormatting == true)
			{
				// Registering through the Forms Registrar at run time gives the same mapping an
				// ExportRenderer attribute would, but leaves it up to the flag.
				Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(EnhancedTextCell), typeof(Utils.EnhancedTextCellRenderer));
			}
			
			if (Configuration.Shared.EnhancedTableViewRenderer == true)
			{
				Xamarin.Forms.Internals.Registrar.Registered.Register(typeof(EnhancedTableView), typeof(Utils.EnhancedTableViewRenderer));
			}

			builder.RegisterInstance(new SystemSpeaker()).SingleInstance();

			//Viewmodels
			builder.RegisterType<InAppBillingViewModel>().SingleInstance().As<IInAppBillingViewModel>().As<InAppBillingViewModel>();
			
			//In App Billing
			var bill = new OwnInAppBilling(Configuration.Shared.ByoSubscriptionIdentifiers);
				
			// One bill object is exposed under three interfaces, so resolving any of them returns
			// the same instance and the same purchase state.
			builder.RegisterInstance(bill).As<IPurchaseCallbackXF>().As<IPurchase>().As<IPurchaseCallback>();
			// Only the IErrorHelper service is registered, so Autofac cannot resolve
			// Ask1MatchDotComHelper by its own type.
			builder.RegisterInstance(new Ask1MatchDotComHelper()).As<IErrorHelper>();
			
			// AppInAppBilling wraps the same bill registered above, so its IPurchaseResult and the
			// callbacks share one billing object.
			builder.RegisterInstance(new AppInAppBilling(bill)).As<IPurchaseResult>().As<AppInAppBilling>();
		}
	}
}
