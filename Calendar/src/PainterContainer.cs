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

        /// <summary>
        /// The painter added for the type, or null when the row draws the entry itself.
        /// </summary>
        public static IEventPainter Get(Type type)
        {
            return _painters.TryGetValue(type, out var painter) ? painter : null;
        }
    }
}
