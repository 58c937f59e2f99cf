/*
 * Forwards LDAP requests from the business layer to an LDAP REST client: it reads LDAP
 * configurations and asynchronous command infos, and sends LDAP information. Each call first
 * awaits the current identity's session key from the base class, then passes it with the
 * cancellation token to the REST client. Only the configuration fetch logs its result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Client.Web.Services;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;

namespace Renvenor.Entrapass.Business.Services
{
	public class LdapService : BusinessServiceBase, ILdapService
	{
		private readonly ILdapRestService _ldapRestService;
        private readonly ISerializer _serializer;

		public LdapService(ILdapRestService ldapRestService, IIdentityContext<Operator> identityContext, ISerializer serializer)
			: base(identityContext)
		{
			_ldapRestService = ldapRestService;
		    _serializer = serializer;
		}

        #region Implementation of ILdapService
        
		public async Task<LdapConfiguration[]> GetLdapConfigurations(CancellationToken ct)
		{
            // The session key is awaited before the REST call starts, so if the key lookup throws,
            // no request is sent.
            var result = await _ldapRestService.GetLdapConfigurations(ct, await GetIdentitySessionKey(ct));

            // The whole result array is serialized into one log entry, so the entry grows with the
            // number of configurations.
            Logging.Instance.LogInformation(RenvenorLogCategory.LdapBusiness, "LDAP config fetched : {0}", new object[] { _serializer.Serialize(result) });

		    return result;
		}

		public async Task<LdapAsyncCommandInfo[]> GetAsyncCommandInfos(CancellationToken ct)
		{
			return await _ldapRestService.GetLdapAsynchronousCommands(ct, await GetIdentitySessionKey(ct));
		}

	    public async Task SetLdapInformations(CancellationToken ct, LdapInformation[] informations)
	    {
	        // The array goes to the REST client as given; nothing here checks it for null or
	        // empty.
	        await _ldapRestService.SetLdapInformations(ct, informations, await GetIdentitySessionKey(ct));
	    }

	    #endregion
    }
}
