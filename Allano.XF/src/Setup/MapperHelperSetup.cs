using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
            // AutoMapper 8 makes each one-type-argument Enumerable method generic over the types it
            // reads; the ones .NET 7+ constrains to numbers (MaxInteger<T>) fail for other types.
            ((List<MethodInfo>)((IProfileConfiguration)expression).SourceExtensionMethods).RemoveAll(m => m.IsGenericMethodDefinition && m.GetGenericArguments().Any(a => a.GetGenericParameterConstraints().Length > 0));
            configure(expression);
            built(new MapperConfiguration(expression).CreateMapper());
        }
    }
}
