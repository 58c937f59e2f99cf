/*
 * Shared shape of a component state result: status and component ids, a result code, and free-form
 * string properties keyed by name.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public interface IComponentStateModelBase
    {
        int StatusId { get; set; }
        int Id { get; set; }
        ComponentStateResultType Result { get; set; }
        IDictionary<string, string> Properties { get; set; }
    }
}
