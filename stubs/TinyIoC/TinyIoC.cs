// Stands in for the TinyIoC container: a small working one. Register an instance; Resolve gives the
// registered instance, or builds a concrete type through its widest constructor whose parameters
// it can resolve.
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
		readonly Dictionary<Type, object> registrations = new Dictionary<Type, object> ();

		public static TinyIoCContainer Current { get; } = new TinyIoCContainer ();

		public void Register<RegisterType> (RegisterType instance) where RegisterType : class
		{
			lock (registrations)
				registrations [typeof (RegisterType)] = instance;
		}

		public ResolveType Resolve<ResolveType> () where ResolveType : class => (ResolveType) Resolve (typeof (ResolveType));

		object Resolve (Type resolveType)
		{
			object registered;
			lock (registrations)
				registrations.TryGetValue (resolveType, out registered);
			if (registered != null)
				return registered;
			if (resolveType.IsAbstract || resolveType.IsInterface)
				throw new TinyIoCResolutionException (resolveType);
			return Build (resolveType);
		}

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
