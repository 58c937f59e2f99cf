using System;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// The address of a SmartService, e.g. http://host:port/SmartService/, that queries are sent to.
    /// </summary>
    public interface ISystemBase
    {
        Uri Uri { get; }
    }
}
