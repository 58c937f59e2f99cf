/*
 * Packages LDAP service status models into DTOs, formatting times through ModelConverter and
 * numbers with invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public static class LdapInformationModelsMap
    {
        /// <summary>
        /// A null model gives a DTO whose Items is null rather than an empty array; otherwise
        /// ToArray maps every item at once.
        /// </summary>
        public static LdapInformationsArrayDto ToDto(IEnumerable<LdapInformationModel> model)
        {
            return new LdapInformationsArrayDto
            {
                Items = model?.Select(ToDto).ToArray()
            };
        }

        /// <summary>
        /// LastConnection and LastFailedConnectionDateTime fall back to an empty string when
        /// ModelConverter returns null, but Startup keeps whatever it returns. LastConnectionTime
        /// is rounded to whole seconds with the "0" format, so 90.6 seconds is written as "91".
        /// </summary>
        public static LdapInformationDto ToDto(LdapInformationModel model)
        {
            return new LdapInformationDto()
            {
                Version = model.Version,
                Startup = ModelConverter.DateTimeToString(model.Startup),
                UniqueId = model.UniqueId,
                ConnectionState = model.ConnectionState,
                LastConnection = ModelConverter.DateTimeToString(model.LastConnection) ?? string.Empty,
                LastConnectionTime = model.LastConnectionTime.TotalSeconds.ToString("0", CultureInfo.InvariantCulture),
                NumberOfTransactionsAtLastConnection = model.NumberOfTransactionsAtLastConnection,
                NumberOfTransactionsSucceededAtLastConnection = model.NumberOfTransactionsSucceededAtLastConnection,
                LastFailedConnectionDateTime =
                    ModelConverter.DateTimeToString(model.LastFailedConnectionDateTime) ?? string.Empty,
                TotalTransactionsSinceLastStartup = model.TotalTransactionsSinceLastStartup,
                TotalTransactionsSucceededSinceLastStartup = model.TotalTransactionsSucceededSinceLastStartup
            };
        }
    }
}
