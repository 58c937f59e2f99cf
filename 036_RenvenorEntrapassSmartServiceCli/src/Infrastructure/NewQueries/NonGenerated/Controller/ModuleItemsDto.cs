/*
 * Declares an internal class with no members, so it holds no data.
 */
using System.Xml.Serialization;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.NonGenerated.Controller
{
    class ModuleItemsDto
    {
    }
}
