using AutoMapper;

namespace Allano
{
    /// <summary>
    /// Keeps the mapper built at start-up for code outside the container.
    /// </summary>
    public static class MapperResolver
    {
        public static IMapper Mapper { get; private set; }

        public static void SetMapper(IMapper mapper)
        {
            Mapper = mapper;
        }
    }
}
