using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Sites
{
    /// <summary>
    /// Flags; None is no flag and All sets every flag.
    /// </summary>
    [Flags]
    public enum SiteExtraFieldType
    {
        None = 0,
        Standard = 0,
        BasicControllers = 1
    }
}
