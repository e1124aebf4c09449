using System;
using AutoMapper;
using AutoMapper.Configuration;

namespace Allano
{
    /// <summary>
    /// Builds one mapper from the given configuration and hands it to the caller.
    /// </summary>
    public static class MapperHelperSetup
    {
        public static void Run(Action<MapperConfigurationExpression> configure, Action<IMapper> built)
        {
            var expression = new MapperConfigurationExpression();
            configure(expression);
            built(new MapperConfiguration(expression).CreateMapper());
        }
    }
}
