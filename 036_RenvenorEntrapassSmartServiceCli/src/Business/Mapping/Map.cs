using System;
using AutoMapper;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// The mapper shared by the profiles and the services, configured once, on first use, with every
    /// profile of this assembly.
    /// </summary>
    public static class Map
    {
        private static readonly Lazy<IMapper> LazyMapper = new Lazy<IMapper>(() => Configuration.CreateMapper());

        private static readonly Lazy<MapperConfiguration> LazyConfiguration = new Lazy<MapperConfiguration>(() =>
            new MapperConfiguration(c => c.AddProfiles(typeof(Map).Assembly)));

        public static MapperConfiguration Configuration => LazyConfiguration.Value;

        public static IMapper Mapper => LazyMapper.Value;
    }
}
