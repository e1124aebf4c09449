using System;

namespace Utils
{
    /// <summary>
    /// Shorter ways to add an entry to a menu.
    /// </summary>
    public static class MenuViewExtensions
    {
        /// <summary>
        /// An entry that only shows a label and a sub caption; bold sets the label's font.
        /// </summary>
        public static void AddItem(this IMenuView menu, string name, string subCaption, MenuState state, bool bold)
        {
            menu.AddItem(new PopupMenuItem { Name = name, SubCaption = subCaption, Bold = bold });
        }

        /// <summary>
        /// An entry that runs the action when tapped and then closes the menu.
        /// </summary>
        public static void AddItem(this IMenuView menu, string name, Action<EventArgs> tapAction, MenuState state)
        {
            menu.AddItem(new PopupMenuItem { Name = name, TapAction = () => tapAction(EventArgs.Empty), DismissMenu = true });
        }

        /// <summary>
        /// An entry from its data: the title, and a tap runs its click.
        /// </summary>
        public static void Append(this IMenuView menu, MenuItemData item)
        {
            menu.AddItem(new PopupMenuItem { Name = item.Title, TapAction = () => item.OnClick(EventArgs.Empty), DismissMenu = true });
        }
    }
}
