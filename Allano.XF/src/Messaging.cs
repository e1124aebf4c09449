/*
 * Gives the app a shared MessagingService for named MessagingCenter messages. Every subscription
 * uses that one service instance as its subscriber, and handlers run for messages sent with object
 * as the sender type.
 */
using System;
using Xamarin.Forms;

namespace Allano
{
    /// <summary>
    /// App-wide messages by name, carried by Xamarin.Forms' MessagingCenter.
    /// </summary>
    public static class Messaging
    {
        public static bool Supported { get; } = true;

        public static MessagingService Service { get; } = new MessagingService();
    }

    public class MessagingService
    {
        public void SubscribeMessage(string message, Action<object> handler)
        {
            MessagingCenter.Subscribe<object>(this, message, handler);
        }

        public void SubscribeMessage<TArgs>(string message, Action<TArgs> handler)
        {
            MessagingCenter.Subscribe<object, TArgs>(this, message, (sender, args) => handler(args));
        }
    }
}
