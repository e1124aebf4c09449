// Stands in for Xamarin.iOS' Foundation process and bundle types (NSBundle, NSProcessInfo,
// NSOperatingSystemVersion) on a plain .NET host: the main bundle is the entry assembly.
using System;
using System.Reflection;

namespace Foundation
{
	public class NSBundle : NSObject
	{
		readonly Assembly assembly;

		NSBundle (Assembly assembly) { this.assembly = assembly; }

		public static NSBundle MainBundle { get; } = new NSBundle (Assembly.GetEntryAssembly () ?? Assembly.GetExecutingAssembly ());

		public string BundleIdentifier => assembly.GetName ().Name;

		// Name and versions come from the entry assembly, as the app carries no Info.plist here.
		public NSDictionary InfoDictionary {
			get {
				var name = assembly.GetName ();
				var version = name.Version?.ToString () ?? "0.0";
				var shortVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute> ()?.InformationalVersion ?? version;
				var d = new NSMutableDictionary ();
				d ["CFBundleName"] = new NSString (name.Name);
				d ["CFBundleIdentifier"] = new NSString (name.Name);
				d ["CFBundleVersion"] = new NSString (version);
				d ["CFBundleShortVersionString"] = new NSString (shortVersion);
				return d;
			}
		}

		// No string tables are bundled, so the given value (or else the key) comes back.
		public string GetLocalizedString (string key, string value) => string.IsNullOrEmpty (value) ? key : value;
	}

	public struct NSOperatingSystemVersion
	{
		public nint Major;
		public nint Minor;
		public nint PatchVersion;

		public NSOperatingSystemVersion (nint major, nint minor, nint patchVersion)
		{
			Major = major;
			Minor = minor;
			PatchVersion = patchVersion;
		}
	}

	public class NSProcessInfo : NSObject
	{
		public static NSProcessInfo ProcessInfo { get; } = new NSProcessInfo ();

		// The version of the operating system the host runs on.
		public NSOperatingSystemVersion OperatingSystemVersion {
			get {
				var v = Environment.OSVersion.Version;
				return new NSOperatingSystemVersion (v.Major, Math.Max (v.Minor, 0), Math.Max (v.Build, 0));
			}
		}

		public bool IsOperatingSystemAtLeastVersion (NSOperatingSystemVersion version)
		{
			var v = OperatingSystemVersion;
			if (v.Major != version.Major)
				return v.Major > version.Major;
			if (v.Minor != version.Minor)
				return v.Minor > version.Minor;
			return v.PatchVersion >= version.PatchVersion;
		}
	}
}
