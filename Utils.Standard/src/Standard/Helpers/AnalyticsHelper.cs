/*
 * Sends named analytics events to the injected internal log, optionally with string key-value
 * data.
 */
using LordeZo;
using LordeZo.Logging;
using System.Collections.Generic;

namespace Utils.Standard.Helpers
{
    public class AnalyticsHelper : IAnalyticsHelper
    {
        private IInternalLog _internalLog;

        public AnalyticsHelper(IInternalLog log)
        {
            _internalLog = log;
        }

        private void Track(string name, Dictionary<string, string> values = null)
        {
            // The log gets its own copy of the values, so the caller may change its dictionary
            // afterwards.
            if(values is not null)
                _internalLog.Analytics(name, new Dictionary<string, string>(values));
            else
                _internalLog.Analytics(name);
        }

        public void Track(string name, string key, string value)
        {
            Track(name, new Dictionary<string, string> { { key, value } });
        }

        public void TrackEvent(string name, Dictionary<string, string> values = null)
        {
            // A null or empty name is dropped with no call to the log.
            if (!string.IsNullOrEmpty(name))
                Track(name, values);
        }

        public void TrackMethod(params object[] args)
        {
            // The message built from the arguments becomes the event name, sent without values.
            var message = Log.GetIn(args);
            Track(message);
        }
    }
}
