/*
 * Keeps a process-wide map from Type to a lazily created service, plus a stack of scope
 * dictionaries for per-scope registrations. Every Register overload ends in a Lazy<object> added
 * to the map, so a factory runs at most once, when the value is first read, and that result is
 * reused. Scopes are pushed with AddScope before RegisterScoped and popped with RemoveScope; Clear
 * empties both the map and the scope stack.
 */
using System;
using System.Collections.Generic;

namespace Utils
{
    public static class ServiceContainer
    {
        private static readonly Dictionary<Type, Lazy<object>> services = new Dictionary<Type, Lazy<object>>();
        private static readonly Stack<Dictionary<Type, object>> scopedServices = new Stack<Dictionary<Type, object>>();

        #region Register
        public static void Register<T>(T service)
        {
            // Keyed by the compile-time T, not the runtime type of service; registering the same
            // type twice throws ArgumentException from Dictionary.Add.
            services.Add(typeof(T), new Lazy<object>(() => service));
        }

        public static void Register<T>() where T : new()
        {
            Register(() => new T());
        }

        public static void Register<T>(Func<T> function)
        {
            Register(typeof(T), () => function());
        }

        public static void Register(Type type, object service)
        {
            services.Add(type, new Lazy<object>(() => service));
        }

        public static void Register(Type type, Func<object> function)
        {
            services.Add(type, new Lazy<object>(() => function()));
        }

        /// <summary>
        /// Register a service for the current scope, 
        /// within the current scope registred services can 
        /// override previous register services
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="service"></param>
        public static void RegisterScoped<T>(T service)
        {
#pragma warning disable IDE0055 // Suppress warning about formatting
            // Throws InvalidOperationException when no scope has been pushed.
            var currentScope = scopedServices.Peek();
#pragma warning restore IDE0055
            // Only the topmost scope receives the service; the same type twice in one scope
            // throws.
            currentScope.Add(typeof(T), service);
        }
        #endregion

        #region Scope
        public static void AddScope()
        {
            scopedServices.Push(new Dictionary<Type, object>());
        }

        public static void RemoveScope()
        {
            scopedServices.Pop();
        }
        #endregion

#pragma warning disable IDE0055 // Suppress warning about formatting
        #region Clear
        public static void Clear()
        {
            scopedServices.Clear();
            services.Clear();
        }
        #endregion
#pragma warning restore IDE0055 // Suppress warning about formatting
    }
}
