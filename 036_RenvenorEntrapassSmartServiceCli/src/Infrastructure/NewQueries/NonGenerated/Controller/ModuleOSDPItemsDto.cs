/*
 * An empty internal class that declares no members and no XML mapping, so it carries no data.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.NonGenerated.Controller
{
    internal class ModuleOSDPItemsDto
    {
    }
}
