/*
 * An AutoMapper profile that registers no maps, so adding it to a configuration changes nothing.
 */
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping;

public class CardSpecialOptionMapProfile: Profile
{
}
