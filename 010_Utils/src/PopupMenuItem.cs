using LordeZo;
using System;

namespace Utils
{
    /// <summary>
    /// Holds the text, styling and tap callbacks of one popup menu entry. Every property is
    /// write-only, so values are set by initializers and read only inside this class.
    /// </summary>
    public class PopupMenuItem : IMenuItem
    {
        public string Name { private get; set; }
        public string SubCaption { private get; set; }
        public bool Bold { private get; set; }
        public bool DismissMenu { private get; set; }
        public RGBA Color { private get; set; }

        public Action BeforeTapAction { private get; set; }
        public Action TapAction { private get; set; }
        public Action BeforeLongTapAction { private get; set; }
        public Action LongTapAction { private get; set; }
    }
}
