using System;

namespace Utils
{
    /// <summary>
    /// A value a cell shows and edits, read and written through the owner's getter and setter.
    /// </summary>
    public class Setting<T>
    {
        readonly Action<T> _set;
        readonly Func<T> _get;

        public Setting(Action<T> set, Func<T> get)
        {
            _set = set;
            _get = get;
        }

        public T Value { get => _get(); set => _set(value); }
    }

    public static class Setting
    {
        public static Setting<T> Create<T>(Action<T> set, Func<T> get) => new Setting<T>(set, get);
    }
}
