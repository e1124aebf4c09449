/*
 * Converts lists of int to lists of NSNumber and back, always building a new list and keeping
 * element order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace Utils
{
    public static class IntListExtensions
    {
        /// <summary>
        /// Boxes each int in a new NSNumber; a null list throws when ForEach is called.
        /// </summary>
        public static List<NSNumber> ToNSNumberList(this List<int> intList)
        {
            var result = new List<NSNumber>();
            intList.ForEach(i => result.Add(new NSNumber(i)));
            return result;
        }

        /// <summary>
        /// A plain static method rather than an extension, reading each element through Int32Value.
        /// </summary>
        public static List<int> FromNSList(List<NSNumber> arr)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < arr.Count(); i++)
                result.Add(arr[i].Int32Value);
            return result;
        }
    }
}
