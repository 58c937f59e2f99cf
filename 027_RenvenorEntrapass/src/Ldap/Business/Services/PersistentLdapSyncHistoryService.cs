/*
 * Keeps each active directory's last synchronization date as one stored array of LdapLastSyncInfo
 * entries. Each read loads the whole array and each change saves the whole array back.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework;
using ApplicationFramework.Extensions;
using JetBrains.Annotations;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
	[UsedImplicitly]
    public class PersistentLdapSyncHistoryService : IPersistentLdapSyncHistoryService
	{
		private readonly IStateService<LdapLastSyncInfo[]> _stateService;

		public PersistentLdapSyncHistoryService(IStateService<LdapLastSyncInfo[]> _stateService)
		{
			this._stateService = _stateService;
		}

	    public async Task<DateTime> GetLastSyncDate(CancellationToken ct, int activeDirectoryId)
	    {
		    var infos = await _stateService.GetState(ct);
		    var info = infos.FirstOrDefault(i => i.ActiveDirectoryId == activeDirectoryId);
		    // With no matching entry, falls back to 1 January 1601 as the date.
		    return info.SelectOrDefault(i => i.Date, new DateTime(1601, 1, 1));
	    }

	    public async Task SetLastSyncDate(CancellationToken ct, int activeDirectoryId, DateTime newDate)
		{
			var infos = await _stateService.GetState(ct);
			var info = infos.FirstOrDefault(i => i.ActiveDirectoryId == activeDirectoryId);

			if (info != null)
			{
				// The entry is changed inside the loaded array, which is saved below.
				info.Date = newDate;
			}
			else
			{
				// A new entry goes through a list copy, since arrays have fixed length.
				var newInfos = infos.ToList();
				var newInfo = new LdapLastSyncInfo
							  {
								  Date = newDate,
								  ActiveDirectoryId = activeDirectoryId
							  };
				newInfos.Add(newInfo);
				infos = newInfos.ToArray();
			}

			await _stateService.SetState(ct, infos);
		}

        public async Task ClearHistory(CancellationToken ct)
	    {
			// Stores null rather than an empty array, dropping every directory's history.
			await _stateService.SetState(ct, null);
		}

	    public async Task ClearHistory(CancellationToken ct, int activeDirectoryId)
	    {
            var infos =( await _stateService.GetState(ct)).ToList();
            // Removes only the first match; with none, null is passed and nothing is removed.
            infos.Remove(infos.FirstOrDefault(i => i.ActiveDirectoryId == activeDirectoryId));
            await _stateService.SetState(ct, infos.ToArray());
        }
	}
}
