using System;
using System.Collections.Generic;

namespace Calendar
{
    /// <summary>
    /// Maps a type to its editor type; a later Add for the same type replaces the earlier one.
    /// </summary>
    public static class EventEditorContainer
    {
        private static Dictionary<Type, Type> _editors = new Dictionary<Type, Type>();

        public static void Add(Type type, Type editor)
        {
            _editors[type] = editor;
        }

        /// <summary>
        /// A new editor of the type added for the entry's type, or null when none was added.
        /// </summary>
        public static IEventEditor Get(Type type)
        {
            return _editors.TryGetValue(type, out var editor) ? (IEventEditor)Activator.CreateInstance(editor) : null;
        }
    }
}
