// Stands in for the TinyIoC container: a small working one. Register an instance, a type, or a
// type as an interface; Resolve gives the registered instance, builds a registered (or any
// concrete) type through its widest constructor whose parameters it can resolve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TinyIoC
{
	public class TinyIoCResolutionException : Exception
	{
		public TinyIoCResolutionException (Type type) : base ("Unable to resolve type: " + type.FullName)
		{
		}
	}

	public class TinyIoCContainer
	{
		readonly Dictionary<Type, Func<object>> registrations = new Dictionary<Type, Func<object>> ();

		public static TinyIoCContainer Current { get; } = new TinyIoCContainer ();

		public void Register<RegisterType> (RegisterType instance) where RegisterType : class
		{
			lock (registrations)
				registrations [typeof (RegisterType)] = () => instance;
		}

		public void Register<RegisterType> () where RegisterType : class => Register<RegisterType, RegisterType> ();

		public void Register<RegisterType, RegisterImplementation> ()
			where RegisterType : class
			where RegisterImplementation : class, RegisterType
		{
			// One shared instance per registration, made on first use.
			object made = null;
			lock (registrations)
				registrations [typeof (RegisterType)] = () => made ?? (made = Build (typeof (RegisterImplementation)));
		}

		public ResolveType Resolve<ResolveType> () where ResolveType : class => (ResolveType) Resolve (typeof (ResolveType));

		public object Resolve (Type resolveType)
		{
			Func<object> make;
			lock (registrations)
				registrations.TryGetValue (resolveType, out make);
			if (make != null)
				return make ();
			if (resolveType.IsAbstract || resolveType.IsInterface)
				throw new TinyIoCResolutionException (resolveType);
			return Build (resolveType);
		}

		public bool CanResolve<ResolveType> () where ResolveType : class => CanResolve (typeof (ResolveType), new HashSet<Type> ());

		// Types already on the way are not looked at again, so a constructor cycle counts as unresolvable.
		bool CanResolve (Type type, HashSet<Type> seen)
		{
			lock (registrations)
				if (registrations.ContainsKey (type))
					return true;
			return !type.IsAbstract && !type.IsInterface && !type.IsPrimitive && type != typeof (string) && seen.Add (type) &&
				type.GetConstructors ().Any (c => c.GetParameters ().All (p => CanResolve (p.ParameterType, new HashSet<Type> (seen))));
		}

		object Build (Type type)
		{
			var ctor = type.GetConstructors ()
				.OrderByDescending (c => c.GetParameters ().Length)
				.FirstOrDefault (c => c.GetParameters ().All (p => CanResolve (p.ParameterType, new HashSet<Type> { type })));
			if (ctor == null)
				throw new TinyIoCResolutionException (type);
			return ctor.Invoke (ctor.GetParameters ().Select (p => Resolve (p.ParameterType)).ToArray ());
		}
	}
}
