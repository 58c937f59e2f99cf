/*
 * Manages connection records by forwarding listing, single-record reads, adds, updates, deletes,
 * and info-label reads and saves to the Connection member of the injected smart-service context.
 * Each method returns the context's task without awaiting it, so an exception thrown synchronously
 * by the context call reaches the caller directly instead of through the task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;

namespace Renvenor.Entrapass.Web.Business.Services
{
	public class ConnectionService
	{
		private readonly ISmartServiceContext context;

		public ConnectionService(ISmartServiceContext context)
		{
			this.context = context;
		}

		/// <summary>
		/// The read methods default the cancellation token to none, while the write methods below
		/// require the caller to pass one.
		/// </summary>
		public Task<IEnumerable<ConnectionFieldModel>> GetListAsync(int siteId, ConnectionExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
		{
			return context.Connection.GetListAsync(siteId, extraFields, cancellationToken);
		}

		/// <summary>
		/// Same as the site overload but takes no site id; the context alone decides which
		/// connections this returns.
		/// </summary>
		public Task<IEnumerable<ConnectionFieldModel>> GetListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
		{
			return context.Connection.GetListAsync(extraFields, cancellationToken);
		}

		public Task<IEnumerable<ConnectionFieldModel>> GetListOwnerAsync(int ownerId, ConnectionExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
		{
			return context.Connection.GetListOwnerAsync(ownerId, extraFields, cancellationToken);
		}

		public Task<IEnumerable<ConnectionFieldModel>> GetIndependentListAsync(ConnectionExtraFieldType extraFields, CancellationToken cancellationToken = default(CancellationToken))
		{
			return context.Connection.GetIndependentListAsync(extraFields, cancellationToken);
		}

		public Task<ConnectionModel> GetAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
		{
			return context.Connection.GetAsync(id, cancellationToken);
		}

		public Task UpdateAsync(ConnectionModel model, CancellationToken cancellationToken)
		{
			return context.Connection.UpdateAsync(model, cancellationToken);
		}

		public Task AddAsync(ConnectionModel model, CancellationToken cancellationToken)
		{
			return context.Connection.AddAsync(model, cancellationToken);
		}

		/// <summary>
		/// Takes only the id; no model is loaded or checked here before the delete is forwarded.
		/// </summary>
		public Task DeleteAsync(int connectionId, CancellationToken cancellationToken)
		{
			return context.Connection.DeleteAsync(connectionId, cancellationToken);
		}

		public Task<IEnumerable<ConnectionInfoLabelModel>> GetConnectionInfoLabelsAsync(CancellationToken cancellationToken)
		{
			return context.Connection.GetConnectionInfoLabelsAsync(cancellationToken);
		}

		/// <summary>
		/// Passes the caller's list straight to SaveConnectionInfoLabelAsync in one call, without
		/// copying it here.
		/// </summary>
		public Task SaveConnectionInfoLabelsAsync(List<ConnectionInfoLabelModel> connectionInfoLabelModelList, CancellationToken cancellationToken)
		{
			return context.Connection.SaveConnectionInfoLabelAsync(connectionInfoLabelModelList, cancellationToken);
		}
	}
}
