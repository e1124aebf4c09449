/*
 * Declares publish and subscribe by message name: subscriptions are keyed by subscriber and
 * message, and the generic overloads pair a message with a TArgs argument.
 */
using System;

namespace LordeZo.XF.Controls.Helpers
{
	public interface IMessagingHelper
	{
		void Subscribe (object subscriber, string message, Action action);
		void Subscribe<TArgs> (object subscriber, string message, Action<TArgs> action);
		
		void Unsubscribe (object subscriber, string message);
		void Unsubscribe<TArgs> (object subscriber, string message);
		
		void Send(string message);
		void Send<TArgs> (string message, TArgs arg);	
	}
}
