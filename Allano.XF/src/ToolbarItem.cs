using System;
using LordeZo.ViewModels;
using LordeZo;

namespace Allano.XF
{
    /// <summary>
    /// One toolbar button as the page binds it; a new background colour is told to the binding.
    /// </summary>
    public class ToolbarItem : BaseViewModel
    {
        string image;
        string automationId;
        Action tapAction;
        Action<Xamarin.Forms.View> menuAction;
        RGBA color;
        RGBA backgroundColor;
        /// <summary>
        /// A count of -1 is the starting value, kept apart from any count that is assigned later.
        /// </summary>
        int _notificationCount = -1;
        bool visible = true;

        public string Image
        {
            get => image;
            set => image = value;
        }
        /// <summary>
        /// The value assigned here is stored in the automationId field.
        /// </summary>
        public string AutomationId
        {
            set => automationId = value;
        }
        public Action TapAction
        {
            get => tapAction;
            set => tapAction = value;
        }
        public Action<Xamarin.Forms.View> MenuAction
        {
            get => menuAction;
            set => menuAction = value;
        }
        public RGBA Color
        {
            get => color;
            set => color = value;
        }
        public RGBA BackgroundColor
        {
            get => backgroundColor;
            set => SetField(ref backgroundColor, value);
        }
        public int NotificationCount
        {
            set => _notificationCount = value;
        }
        public bool Visible
        {
            get => visible;
            set => visible = value;
        }
    }
}
