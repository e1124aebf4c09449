/*
 * Class holding a public string-to-string Values field, which starts null because the constructor
 * assigns nothing; TableBuilder builds it.
 */
namespace Utils
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class Table
    {
        private string _class;

        public string Class
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Dictionary<string, string> Values;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Table()
        {
        }
    }
}
