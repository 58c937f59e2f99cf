/*
 * Fetches the DLLVirtualKeypad resource for the session as a byte array, with DLLType as its only
 * URL parameter, so no XML DTO is used for the result.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDllVirtualKeypadCommandQuery : ICommandQuery<byte[]>
    {
        private readonly string DLLType;

        public GetDllVirtualKeypadCommandQuery(string DLLType)
        {
            this.DLLType = DLLType;
        }

		public Task<byte[]> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The URL parameter is named "DLLType", the same as the field, and SendAsync is typed
			// byte[], so the task yields the bytes directly.
			return QueryBuilder.Create(system.Uri).Endpoint("DLLVirtualKeypad").SessionKey(sessionKey).UrlParameter("DLLType",DLLType).Get()
                .ToQuery().SendAsync<byte[]>(cancellationToken);
		}
	}
}
