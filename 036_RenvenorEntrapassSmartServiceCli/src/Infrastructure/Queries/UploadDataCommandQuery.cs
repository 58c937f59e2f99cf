/*
 * Uploads a file by POSTing the given stream under the UploadData endpoint, passing the session
 * key and a length URL parameter. It returns a plain Task that carries no result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UploadDataCommandQuery : ICommandQuery
    {
        #region Private Fields

        private readonly string filename;

        /// <summary>
        /// length is a string taken as given and sent unchanged. It is not computed from the stream
        /// or checked against it here.
        /// </summary>
        private readonly string length;

        /// <summary>
        /// The stream is only handed to Post. This class neither rewinds nor disposes it, so its
        /// position and lifetime stay with the caller.
        /// </summary>
        private readonly Stream fileContents;

        #endregion

        #region Construction

        public UploadDataCommandQuery(string filename, string length, Stream fileContents)
        {
            this.filename = filename;
            this.length = length;
            this.fileContents = fileContents;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// Interpolating a null filename gives an empty string rather than throwing. A null system,
        /// however, throws at system.Uri before any task is returned, because the method is not
        /// async.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, System.Threading.CancellationToken cancellationToken)
        {
            // The filename is the second path segment; the fileContents stream is the body.
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("UploadData")
                               .Endpoint($"{filename}")
                               .SessionKey(sessionKey)
                               .UrlParameter("length", length)
                               .Post(fileContents)
                               .ToQuery()
                               .SendAsync(cancellationToken);
        }

        #endregion
    }
}
