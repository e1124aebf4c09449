/*
 * Registers itself with DependencyService as the IDeviceHelper and reports body text size relative
 * to 17.
 */
using LordeZo.XF;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Utils.XF.Helpers.DeviceHelper))]

namespace Utils.XF.Helpers
{
	public class DeviceHelper : IDeviceHelper
    {
        public bool Portrait { get; }

        /// <summary>
        /// For example, a body size of 20.4 gives 1.2.
        /// </summary>
        public double FontScale => Device.GetNamedSize(NamedSize.Body, typeof(Label)) / 17.0;
	}
}
