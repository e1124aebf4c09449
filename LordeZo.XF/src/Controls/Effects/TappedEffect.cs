/*
 * Routing effect for taps, with static setters that attach a command and its parameter to a
 * bindable view.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.Effects
{
    public class TappedEffect : RoutingEffect
    {
        static TappedEffect()
        {
        }

        /// <summary>
        /// Resolves only to a platform effect registered under the id TappedEffect.
        /// </summary>
        public TappedEffect() : base(nameof(TappedEffect))
        {
        }

        #region Public Methods

        public void DoTapped(Point location)
        {
        }

        public static void SetCommand(BindableObject view, ICommand value)
        {
        }

        public static void SetCommandParameter(BindableObject view, object value)
        {
        }

        #endregion
    }
}
