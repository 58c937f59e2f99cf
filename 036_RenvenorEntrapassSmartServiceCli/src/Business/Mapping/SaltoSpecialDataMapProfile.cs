/*
 * Maps SpecialDataDto to SpecialDataModel using only AutoMapper's default matching of member
 * names, with no custom rules.
 */
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping;

public class SaltoSpecialDataMapProfile : Profile
{
    public SaltoSpecialDataMapProfile()
    {
        CreateMap<SpecialDataDto, SpecialDataModel>();
    }
}
