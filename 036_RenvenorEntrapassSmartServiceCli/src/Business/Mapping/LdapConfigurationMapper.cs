using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public partial class LdapConfigurationMapper :
        IEntityMapper<LdapConfigurationDto, LdapConfigurationModel>,
        IEntityMapper<LdapConfigurationModel, LdapConfigurationDto>
    {
    }
}
