using System.Linq;
using System.Runtime.CompilerServices;
using UIKit;
using Utils.XF.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportEffect(typeof(Utils.Effects.TintImageEffect), nameof(Utils.XF.Effects.TintImage))]

namespace Utils.Effects
{
	/// <summary>
	/// iOS side of the tint image effect: the native view takes the TintImage's colour while the
	/// effect is attached.
	/// </summary>
	public class TintImageEffect : PlatformEffect
	{
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnAttached()
		{
			var effect = (TintImage)Element.Effects.FirstOrDefault(e => e is TintImage);
			(Control ?? Container).TintColor = effect?.TintColor.ToUIColor();
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		protected override void OnDetached()
		{
			(Control ?? Container).TintColor = null;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public TintImageEffect()
		{
		}
	}
}
