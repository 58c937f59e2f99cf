/*
 * Fetches the barcode list with a GET on the Barcodes endpoint that carries only the session key,
 * and returns the reply as BarcodesDto through the task from SendAsync.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetBarcodeListCommandQuery : ICommandQuery<BarcodesDto>
    {
        public GetBarcodeListCommandQuery()
        {
        }

		public Task<BarcodesDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("Barcodes").SessionKey(sessionKey).Get()
                .ToQuery().SendAsync<BarcodesDto>(cancellationToken);
		}
	}
}
