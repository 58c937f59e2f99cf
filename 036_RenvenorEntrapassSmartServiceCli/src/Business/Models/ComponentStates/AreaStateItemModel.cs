/*
 * Exposes an area's state from the inherited Properties dictionary. AREAEXIST is converted to a
 * bool, and STATE is decoded through ComponentStateEnum, which gives null for any unlisted code.
 */
using Renvenor;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Area state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class AreaStateItemModel : ComponentStateItemModel
    {
        public bool AreaExist => Properties.GetValueOrDefault("AREAEXIST").ToBoolean();

        public AreaStateEnum? State => ComponentStateEnum.ToAreaStateEnum(Properties.GetValueOrDefault("STATE"));
    }
}
