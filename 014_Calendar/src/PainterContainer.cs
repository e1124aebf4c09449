using System;
using System.Collections.Generic;

namespace Calendar
{
    /// <summary>
    /// Container holding the painters
    /// </summary>
    public static class PainterContainer
    {
        /// <summary>
        /// A later Add for the same type replaces the earlier painter.
        /// </summary>
        private static Dictionary<Type, IEventPainter> _painters = new Dictionary<Type, IEventPainter>();

        public static void Add(Type type, IEventPainter painter)
        {
            _painters[type] = painter;
        }
    }
}
