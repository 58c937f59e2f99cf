/*
 * Downloads keypad library content as raw bytes with a GET on DLLVirtualKeypad, sending DLLType as
 * the URL parameter, and asks SendAsync for byte[] rather than a DTO.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetDllVirtualKeypad2CommandQuery : ICommandQuery<byte[]>
    {
        private readonly string DLLType;

        /// <summary>
        /// The constructor stores DLLType as given, and the value goes into the request unchanged.
        /// </summary>
        public GetDllVirtualKeypad2CommandQuery(string DLLType)
        {
            this.DLLType = DLLType;
        }

		public Task<byte[]> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			return QueryBuilder.Create(system.Uri).Endpoint("DLLVirtualKeypad").SessionKey(sessionKey).UrlParameter("DLLType",DLLType).Get()
                .ToQuery().SendAsync<byte[]>(cancellationToken);
		}
	}
}
