/*
 * Routing effect for long presses, with static setters that attach a command and its parameter to
 * a bindable view.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LordeZo.XF.Controls.Effects
{
    public class LongPressedEffect : RoutingEffect
    {
        static LongPressedEffect()
        {
        }

        /// <summary>
        /// A platform effect must be registered under exactly this bare class-name id.
        /// </summary>
        public LongPressedEffect() : base(nameof(LongPressedEffect))
        {
        }

        #region Public Methods

        public void DoLongPress(Point location)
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
