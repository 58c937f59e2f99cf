/*
 * Validates a map control before it is built, recording a mandatory-field failure under the map's
 * primary-name property when that name is missing.
 */
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Maps
{
    public class MapBuilderValidator : AbstractValidator<MapControl>
    {
        public MapBuilderValidator()
        {
            RuleFor(x => x.Map)
                .Custom(
                    (map, context) =>
                    {
                        if (string.IsNullOrEmpty(map.PrimaryName))
                        {
                            // Null and empty names both fail, but a name of only spaces passes.
                            context.AddFailure(nameof(MapModel.PrimaryName), SR.MandatoryField);
                        }
                    });
        }
    }
}
