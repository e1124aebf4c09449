/*
 * Implements IMessagingHelper on MessagingCenter, always with object as the sender type, so its
 * Send calls reach handlers added by its Subscribe and by MessagingService. Handlers receive only
 * the argument; the sender is dropped.
 */
using System;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.Helpers
{
	/// <summary>
	/// IMessagingHelper over the Xamarin.Forms MessagingCenter; every message is sent as from object.
	/// </summary>
	public class MessagingHelper : IMessagingHelper
	{
		public void Subscribe (object subscriber, string message, Action action)
		{
			MessagingCenter.Subscribe<object> (subscriber, message, _ => action ());
		}

		public void Subscribe<TArgs> (object subscriber, string message, Action<TArgs> action)
		{
			MessagingCenter.Subscribe<object, TArgs> (subscriber, message, (_, arg) => action (arg));
		}

		public void Unsubscribe (object subscriber, string message)
		{
			MessagingCenter.Unsubscribe<object> (subscriber, message);
		}

		/// <summary>
		/// Unsubscribe must name the same TArgs as the matching Subscribe, because MessagingCenter
		/// keys subscriptions by sender and argument types.
		/// </summary>
		public void Unsubscribe<TArgs> (object subscriber, string message)
		{
			MessagingCenter.Unsubscribe<object, TArgs> (subscriber, message);
		}

		public void Send (string message)
		{
			MessagingCenter.Send<object> (this, message);
		}

		public void Send<TArgs> (string message, TArgs arg)
		{
			MessagingCenter.Send<object, TArgs> (this, message, arg);
		}
	}
}
