using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Utils
{
    /// <summary>
    /// A menu entry seen as its values: label and sub caption.
    /// </summary>
    public class MenuTrio
    {
        readonly PopupMenuItem _item;

        public MenuTrio(PopupMenuItem item) => _item = item;

        public string Value1 { get => _item.Name; set => _item.Name = value; }
        public string Value2 => _item.SubCaption;
    }

    /// <summary>
    /// The entries of a menu as trios; adding a trio adds an entry to the menu.
    /// </summary>
    public class MenuTrios : IEnumerable<MenuTrio>
    {
        readonly IMenuView _menu;
        readonly IList<PopupMenuItem> _items;

        public MenuTrios(IMenuView menu, IList<PopupMenuItem> items)
        {
            _menu = menu;
            _items = items;
        }

        public void Add(string name, string subCaption, Action tapAction)
        {
            _menu.AddItem(new PopupMenuItem { Name = name, SubCaption = subCaption, TapAction = tapAction, DismissMenu = true });
        }

        public IEnumerator<MenuTrio> GetEnumerator() => _items.Select(i => new MenuTrio(i)).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
