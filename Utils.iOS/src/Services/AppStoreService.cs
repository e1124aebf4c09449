/*
 * A plain class with only a parameterless constructor and no other members.
 */
using Foundation;
using StoreKit;
using Utils.Services;
using System.Runtime.CompilerServices;

namespace Utils.Services
{
	public class AppStoreService	
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		public AppStoreService()
		{
		}
	}
}
