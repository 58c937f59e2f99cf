/*
 * Lists the outputs attached to one door. The request calls Endpoint("Doors"), Id(doorId), then
 * Endpoint("Outputs") and adds the session key as sdkey. The GET reply is read into an
 * ArrayOfDoorOutputDto whose Items hold one DoorOutputDto per DoorOutput element.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
// ReSharper disable ClassNeverInstantiated.Global

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs
{
	public class GetOutputListCommandQuery: ICommandQuery<ArrayOfDoorOutputDto>
	{
		private readonly ISystemBase system;
		private readonly int doorId;

		public GetOutputListCommandQuery(ISystemBase system, int doorId)
		{
			this.system = system;
			this.doorId = doorId;
		}

		public Task<ArrayOfDoorOutputDto> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri)
			                   .Endpoint("Doors")
			                   .Id(doorId)
			                   .Endpoint("Outputs")
			                   .UrlParameter("sdkey", sessionKey)
			                   .Get()
			                   .ToQuery()
			                   .SendAsync<ArrayOfDoorOutputDto>(cancellationToken);
		}
	}
}
