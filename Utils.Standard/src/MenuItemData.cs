using System;

namespace Utils
{
    /// <summary>
    /// An entry appended to a menu: its title, its icon's name and what a tap does (true when the
    /// tap was handled).
    /// </summary>
    public class MenuItemData
    {
        public string Title { get; set; }
        public string Icon { get; set; }
        public Func<EventArgs, bool> OnClick { get; set; }
    }
}
