using LordeZo;
using System;

namespace Utils
{
    /// <summary>
    /// Holds the text, styling and tap callbacks of one popup menu entry. The menu reads back the
    /// name, sub caption, bold and tap action; the other properties are write-only.
    /// </summary>
    public class PopupMenuItem : IMenuItem
    {
        public string Name { get; set; }
        public string SubCaption { get; set; }
        public bool Bold { get; set; }
        public bool DismissMenu { private get; set; }
        public RGBA Color { private get; set; }

        public Action BeforeTapAction { private get; set; }
        public Action TapAction { get; set; }
        public Action BeforeLongTapAction { private get; set; }
        public Action LongTapAction { private get; set; }
    }
}
