/*
 * Asks for the friendly text of an error code with a GET on GetFriendlyErrorCodeText, sending
 * ErrorCode and LanguageBypassCode as URL parameters, and returns the reply as a raw Stream rather
 * than a DTO.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetFriendlyErrorCodeTextCommandQuery : ICommandQuery<Stream>
    {
        private readonly string errorCode;

        private readonly string languageBypassCode;

        public GetFriendlyErrorCodeTextCommandQuery(string errorCode, string languageBypassCode)
        {
            this.errorCode = errorCode;
            this.languageBypassCode = languageBypassCode;
        }

		public Task<Stream> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The URL parameter names start with capital letters, ErrorCode and
			// LanguageBypassCode, unlike the field names, and the request uses exactly these
			// spellings.
			return QueryBuilder.Create(system.Uri).Endpoint("GetFriendlyErrorCodeText").SessionKey(sessionKey).UrlParameter("ErrorCode",errorCode).UrlParameter("LanguageBypassCode",languageBypassCode).Get()
                .ToQuery().SendAsync<Stream>(cancellationToken);
		}
	}
}
