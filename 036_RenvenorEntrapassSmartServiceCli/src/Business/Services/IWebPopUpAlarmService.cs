/*
 * Defines the service for web popup alarm archival data: fetching archival records, changing the
 * state of a record and adding a comment to one. Every call takes an optional cancellation token,
 * and the two change calls report success as a bool.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.WebPopupAlarm;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services;

public interface IWebPopUpAlarmService
{
    Task<IEnumerable<ArchivalDataModel>> GetArchivalData(int archivalCount, string archivalIDs, CancellationToken cancellationToken = default);
    
    Task<bool> ChangeArchivalStateAsync(string archivalId, MessageArchivalStateTypes action, string comment, CancellationToken cancellationToken = default);
    Task<bool> AddArchivalCommentAsync(string archivalId, string comment, CancellationToken cancellationToken = default);
}
