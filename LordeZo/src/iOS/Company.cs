using LordeZo.Helpers;
using LordeZo.Interfaces;
using Xamarin.Forms;

namespace LordeZo.iOS.Dependancies
{
    /// <summary>
    /// The company's helpers shared by its apps, registered for DependencyService.
    /// </summary>
    public class Company
    {
        public void Register()
        {
            DependencyService.Register<IFileHelper, FileHelper>();
            DependencyService.Register<IAppHelper, AppHelper>();
        }
    }
}
