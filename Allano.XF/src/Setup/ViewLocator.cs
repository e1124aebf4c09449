using System;
using System.Reflection;

namespace Allano
{
    /// <summary>
    /// Remembers where view models are looked up for views: the assembly and namespace of the
    /// anchor type.
    /// </summary>
    public static class ViewLocator
    {
        static Assembly _assembly;
        static string _namespace;

        public static void Run(Type anchor)
        {
            _assembly = anchor.Assembly;
            _namespace = anchor.Namespace;
        }
    }
}
