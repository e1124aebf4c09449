/*
 * Static class holding a dictionary of assemblies keyed by string.
 */
using System.Reflection;
using System.Collections.Generic;

namespace Utils
{
	public static class BaseResourceManager
	{
		#region Constants & Statics
		static Dictionary<string, Assembly> resources;
		#endregion
	}
}
