/*
 * A List<T> subtype that adds no members of its own.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class ListComponent<T> : List<T>
    {
    }
}
