/*
 * Implements IPlatformImageAssets for iOS with only a parameterless constructor and no members of
 * its own.
 */
using System.Runtime.CompilerServices;
using Foundation;
using Photos;
using UIKit;
using Utils.Standard.Contracts;


namespace Utils.Helpers
{
    public class ImageAssets : IPlatformImageAssets
    {
		[MethodImpl (MethodImplOptions.NoInlining)]
		public ImageAssets ()
		{
		}
    }
}
