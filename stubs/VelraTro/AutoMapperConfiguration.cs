// Stand-in of the host SDK (VelraTro.AutoMapper): a profile that a provider fills in Configure.
using AutoMapper;

namespace VelraTro.AutoMapper
{
    public abstract class AutoMapperConfiguration : Profile
    {
        protected AutoMapperConfiguration()
        {
            Configure();
        }

        public abstract void Configure();
    }
}
