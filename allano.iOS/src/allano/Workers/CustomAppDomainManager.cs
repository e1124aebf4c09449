using System;

namespace allano.Workers
{
    /// <summary>
    /// The one manager of the program's app domain, created when first touched at start-up.
    /// </summary>
    public class CustomAppDomainManager
    {
        public static CustomAppDomainManager Instance { get; } = new CustomAppDomainManager();

        public AppDomain Domain { get; } = AppDomain.CurrentDomain;

        public override string ToString()
        {
            return Domain.FriendlyName;
        }
    }
}
