/*
 * A plain options bag using auto-properties rather than ModelBase storage, holding tenant ids, an
 * optional group id and an optional CardAccessGranted value.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    public class TenantOptions
    {
        #region Properties

        public IEnumerable<int> TenantIds { get; set; }

        public int? GroupId { get; set; }

        public int? CardAccessGranted { get; set; }

        #endregion
    }
}
