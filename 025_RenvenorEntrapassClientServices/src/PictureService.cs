/*
 * Reads and stores card and operator pictures by building one REST query or command per call and
 * running it against the configured API endpoint. Card and operator saves share
 * SavePictureRestCommand and differ only in an extra route format argument.
 */
using Indeed;
using System;
using System.IO;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration; 
using Renvenor.Entrapass.Framework.Rest;

using Renvenor.Entrapass.Client.Services.Commands.Pictures;
using Renvenor.Entrapass.Client.Services.Queries.Operators;
using Renvenor.Entrapass.Client.Services.Queries.Pictures;

namespace Renvenor.Entrapass.Client.Services
{
    public class PictureService : IPictureService
    {
        /// <summary>
        /// Static, unlike the instance endpoint properties of the other services, yet still re-read
        /// from configuration on every access.
        /// </summary>
        private static string ApiEndpoint => ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress);

        public IAsyncData<IRestResponse> GetPicture(Guid sdKey, string cardId)
        {
            var @query = new GetPictureByIdRestQuery(sdKey, @cardId);
            return @query.Execute(ApiEndpoint);
        }

        public IAsyncData<IRestResponse> GetOperatorPicture(Guid sdKey, string operatorId)
        {
            var @query = new GetOperatorPictureByIdRestQuery(sdKey, operatorId);
            return @query.Execute(ApiEndpoint);
        }

        public IAsyncData<IRestResponse> GetThumbnailPicture(Guid sdKey, string cardId)
        {
            var @query = new GetThumbnailPictureByIdRestQuery(sdKey, @cardId);
            return @query.Execute(ApiEndpoint);
        }

        /// <summary>
        /// The stream is handed to the command and is not disposed here, so the caller keeps
        /// ownership of it.
        /// </summary>
        public IAsyncData<IRestResponse> SavePicture(Guid sdKey, Stream imageStream, string cardId, string extension)
        {
            var @query = new SavePictureRestCommand(sdKey, imageStream, cardId, extension);
            return @query.Execute(ApiEndpoint);
        }

        public IAsyncData<IRestResponse> SaveOperatorPicture(Guid sdKey, Stream imageStream, string operatorId, string extension)
        {
            // The format string with one placeholder is the only difference from SavePicture,
            // which passes no such argument to the same command.
            var @query = new SavePictureRestCommand(sdKey, imageStream, operatorId, extension, "OperatorPictures/{0}");
            return @query.Execute(ApiEndpoint);
        }
    }
}
