/*
 * Flattens an LdapInformation entity into the DTO sent to the service. Date values go through
 * ToStringWithCustomRenvenorFormat, the connection state becomes its ToString text, and counters,
 * the unique id and the version are copied.
 */
using ApplicationFramework.EntityMapping;

using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.Business.EntityMapping
{
    public class LdapInformationMapper : IEntityMapper<LdapInformationDTO, LdapInformation>
    {
        public LdapInformation Convert(LdapInformationDTO obj)
        {
            throw new System.NotImplementedException();
        }

        public LdapInformationDTO ConvertBack(LdapInformation obj)
        {
            // A null entity maps to a null DTO.
            if (obj == null)
                return null;

            // Dates are written in invariant culture with two spaces between the date and time
            // parts, not in ISO 8601. LastConnectionTime is narrowed with an explicit int cast
            // before it is sent.
            LdapInformationDTO info = new LdapInformationDTO
            {
                Startup = obj.Startup.ToStringWithCustomRenvenorFormat(),
                ConnectionState = obj.ConnectionState.ToString(),
                LastConnection = obj.LastConnection.ToStringWithCustomRenvenorFormat(),
                LastConnectionTime = (int)obj.LastConnectionTime,
                LastFailedConnectionDateTime = obj.LastFailedConnectionDateTime.ToStringWithCustomRenvenorFormat(),
                NumberOfTransactionsAtLastConnection = obj.NumberOfTransactionsAtLastConnection,
                NumberOfTransactionsSucceededAtLastConnection = obj.NumberOfTransactionsSucceededAtLastConnection,
                TotalTransactionsSinceLastStartup = obj.TotalTransactionsSinceLastStartup,
                TotalTransactionsSucceededSinceLastStartup = obj.TotalTransactionsSucceededSinceLastStartup,
                UniqueID = obj.UniqueId,
                Version = obj.Version
            };

            return info;
        }
    }
}
