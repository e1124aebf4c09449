// Stands in for Xamarin.iOS' Foundation.NSPredicate on a plain .NET host: a test over an object.
using System;

namespace Foundation
{
	public class NSPredicate : NSObject
	{
		readonly Func<NSObject, bool> test;

		protected NSPredicate () { }

		public NSPredicate (Func<NSObject, bool> test) { this.test = test; }

		public virtual bool EvaluateWithObject (NSObject obj) => test == null || test (obj);
	}
}
