/*
 * Show runs the action put in ShowChanges; with none set, it throws NullReferenceException.
 */
using System;

namespace Utils.Standard.Helpers
{
    public class AppChangesHelper : IAppChangesHelper
    {
        private Action _showChanges;
        public Action ShowChanges { get { return _showChanges; } set { _showChanges = value; } }

        public void Show()
        {
            _showChanges();
        }
    }
}
