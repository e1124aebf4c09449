using System.Runtime.CompilerServices;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Utils.Effects
{
	/// <summary>
	/// iOS side of the tint image effect; attaching and detaching change no native state.
	/// </summary>
	public class TintImageEffect : PlatformEffect
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnAttached()
		{
			
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnDetached()
		{

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public TintImageEffect()
		{
		}
	}
}
