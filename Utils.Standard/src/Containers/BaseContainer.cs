/*
 * Maps each Type to one item in a static dictionary, shared by every use of the same closed
 * generic type T.
 */
using System;
using System.Collections.Generic;

namespace Utils.Containers
{
    public class BaseContainer<T>  
    {
#pragma warning disable IDE0052 // Suppress warning about unread private members in DI container
        static Dictionary<Type, T> _items = new Dictionary<Type, T>();
#pragma warning restore IDE0052

        public static void Add(Type type, T item)
        {
            // Indexer assignment overwrites an item already stored for the type instead of
            // throwing.
            _items[type] = item;
        }
    }
}
