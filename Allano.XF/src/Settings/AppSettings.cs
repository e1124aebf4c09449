using System;
using AutoMapper;

namespace Allano.Settings
{
    /// <summary>
    /// The app's own settings, held by the Repository; its mapper is built from the configuration
    /// handed to SetMapper.
    /// </summary>
    public class AppSettings
    {
        IMapper _mapper;

        public string TimeZoneId { get; set; }

        public void SetMapper(Action<Type, IMapperConfigurationExpression> configure)
        {
            _mapper = new MapperConfiguration(cfg => configure(GetType(), cfg)).CreateMapper();
        }
    }
}
