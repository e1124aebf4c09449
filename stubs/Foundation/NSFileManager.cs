// Stands in for Xamarin.iOS' Foundation.NSFileManager on a plain .NET host: the container of an
// app group (the folder an app shares with its widgets) is a folder named after the group in the
// host's local application data, made when first asked for.
using System;
using System.IO;

namespace Foundation
{
	public class NSFileManager : NSObject
	{
		public static NSFileManager DefaultManager { get; } = new NSFileManager ();

		public NSUrl GetContainerUrl (string securityApplicationGroupIdentifier)
		{
			var folder = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "AppGroup", securityApplicationGroupIdentifier);
			Directory.CreateDirectory (folder);
			return new NSUrl (folder, true);
		}
	}
}
