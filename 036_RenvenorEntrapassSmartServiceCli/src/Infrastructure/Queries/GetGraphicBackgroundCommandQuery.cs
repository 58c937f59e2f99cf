/*
 * Fetches a graphic background for one id with a GET on GraphicBackGrounds, using Id(id) and
 * pictureVersion as a URL parameter. The reply is read as CommandResultDto, whose ImageBuffer,
 * PictureType and PictureVersion fields can carry the picture.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;

	using static QueryBuilderExtensions;

    public class GetGraphicBackgroundCommandQuery : ICommandQuery<CommandResultDto>
    {
        private readonly int id;

        private readonly string pictureVersion;

        public GetGraphicBackgroundCommandQuery(int id, string pictureVersion)
        {
            this.id = id;
            this.pictureVersion = pictureVersion;
        }

		public Task<CommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
		{
			// The endpoint name is spelled GraphicBackGrounds, with a capital G in the middle.
			return QueryBuilder.Create(system.Uri).Endpoint("GraphicBackGrounds").Id(id).SessionKey(sessionKey).UrlParameter("pictureVersion",pictureVersion).Get()
                .ToQuery().SendAsync<CommandResultDto>(cancellationToken);
		}
	}
}
