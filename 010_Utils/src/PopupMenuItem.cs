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
        public string Name { get; set; }
        public string SubCaption { get; set; }
        public bool Bold { get; set; }
        public bool DismissMenu { get; set; }
        public RGBA Color { get; set; }

        public Action BeforeTapAction { get; set; }
        public Action TapAction { get; set; }
        public Action BeforeLongTapAction { get; set; }
        public Action LongTapAction { get; set; }
    }
}
