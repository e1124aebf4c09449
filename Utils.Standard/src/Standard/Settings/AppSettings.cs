/*
 * Hands loading and saving of settings to actions assigned from outside, and carries the log
 * level.
 */
using LordeZo.Logging;
using System;

namespace Utils.Standard.Settings
{
    public class AppSettings : IAppSettings
    {
        private Action _loadAction;
        private Action _saveAction;
        private LordeZo.Logging.LogLevel _logLevel;
        public Action LoadAction { get { return _loadAction; } set { _loadAction = value; } }
        public Action SaveAction { get { return _saveAction; } set { _saveAction = value; } }
        public LordeZo.Logging.LogLevel LogLevel { get { return _logLevel; } set { _logLevel = value; } }

        public void Load()
        {
            _loadAction();
        }

        public void Save()
        {
            // SaveAction must be set first, because the purchase service calls Save after storing
            // a token; unset, this throws.
            _saveAction();
        }
    }
}
