/*
 * Fetches access level templates with a GET on AccessLevelsTemplate, passes dataroot as a URL
 * parameter, and reads the reply as an AccessLevelsTemplateListDto.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	public class GetAccessLevelsTemplateCommandQuery : ICommandQuery<AccessLevelsTemplateListDto>
	{
		/// <summary>
		/// When dataroot is null, UrlParameter leaves the parameter out; otherwise the value is
		/// escaped, so a space becomes %20.
		/// </summary>
		private readonly string dataroot;

		public GetAccessLevelsTemplateCommandQuery(string dataroot)
		{
			this.dataroot = dataroot;
		}
		public Task<AccessLevelsTemplateListDto> ExecuteAsync( ISystemBase system, string sessionKey, CancellationToken cancellationToken )
		{
			return QueryBuilder.Create( system.Uri )
				 .Endpoint( "AccessLevelsTemplate" )
				 .SessionKey( sessionKey )
				 .UrlParameter( "dataroot", this.dataroot )
				 .Get()
				 .ToQuery()
				 .SendAsync<AccessLevelsTemplateListDto>( cancellationToken );
		}
	}
}
