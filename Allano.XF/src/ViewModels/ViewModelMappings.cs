using AutoMapper;

namespace Allano.ViewModels
{
    /// <summary>
    /// Profile for the shared mapper built at start-up; the platform maps are added next to it.
    /// </summary>
    public class ViewModelMappings : Profile
    {
    }
}
