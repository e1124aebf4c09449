using AutoMapper;
using Allano.Settings;

namespace Allano
{
    /// <summary>
    /// Maps the settings object onto another instance, so a copy can be taken or restored.
    /// </summary>
    public class AppSettingsProfile : Profile
    {
        readonly AppSettings _appSettings;

        public AppSettingsProfile(AppSettings appSettings)
        {
            _appSettings = appSettings;
            CreateMap<AppSettings, AppSettings>();
        }
    }
}
