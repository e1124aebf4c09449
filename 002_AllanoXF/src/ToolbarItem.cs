using System;
using LordeZo.ViewModels;
using LordeZo;

namespace Allano.XF
{
    /// <summary>
    /// Most properties are write-only and stored in private fields. Color and BackgroundColor
    /// discard whatever they are given.
    /// </summary>
    public class ToolbarItem : BaseViewModel
    {
        string image;
        string text;
        Action tapAction;
        Action<Xamarin.Forms.View> menuAction;
        /// <summary>
        /// A count of -1 is the starting value, kept apart from any count that is assigned later.
        /// </summary>
        int _notificationCount = -1;
        bool visible = true;

        public string Image
        {
            set => image = value;
        }
        /// <summary>
        /// The value assigned here is stored in the text field.
        /// </summary>
        public string AutomationId
        {
            set => text = value;
        }
        public Action TapAction
        {
            set => tapAction = value;
        }
        public Action<Xamarin.Forms.View> MenuAction
        {
            set => menuAction = value;
        }
        public RGBA Color
        {
            set { }
        }
        public RGBA BackgroundColor
        {
            set { }
        }
        public int NotificationCount
        {
            set => _notificationCount = value;
        }
        public bool Visible
        {
            set => visible = value;
        }
    }
}
