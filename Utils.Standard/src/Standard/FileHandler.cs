using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Utils.Standard
{
	/// <summary>
	/// Reads files shipped inside the app's assemblies.
	/// </summary>
	public class FileHandler
	{
		/// <summary>
		/// The embedded resource whose name ends with fileName, looked for in the assembly of type,
		/// then in second; null when neither has it.
		/// </summary>
		public Stream EmbeddedResourceStream(string fileName, Type type, Assembly second = null)
		{
			foreach (var assembly in new[] { type.Assembly, second }.Where(a => a != null))
			{
				var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n == fileName || n.EndsWith("." + fileName));
				if (name != null)
					return assembly.GetManifestResourceStream(name);
			}
			return null;
		}
	}
}
