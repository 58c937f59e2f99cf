/*
 * Builds a GatewayModel from a field dictionary. The PKDATA and DESCRIPTION keys must exist or the
 * indexer throws, and PKDATA is parsed with invariant culture, so "1,024" gives 1024.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Gateways
{
    public static class GatewayModelMap
    {
        public static GatewayModel ToModel(IDictionary<string, string> fields)
        {
            var model = new GatewayModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields["DESCRIPTION"]
            };

            return model;
        }
    }
}
