/*
 * Sends a PUT that replaces one video view: the DTO is serialized without namespaces into a stream
 * that becomes the request body, and its ID picks the VideoViews/{ID} path. SelectResponse
 * receives the query, the URI text and a lambda that renders the same DTO as a string.
 */
using System.IO;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Videos
{
  using Entrapass.Entities;
  using Renvenor.Entrapass.Framework.Extensions;

  class EditVideoViewRestCommand : BaseEntrapassRest
  {
    #region Private Fields
    private readonly VideoViewDTO internalVideoView;
    private readonly System.Guid sdKey;
    #endregion Private Fields

    #region Internal Constructors

    internal EditVideoViewRestCommand(System.Guid sdKey, VideoViewDTO videoView)
    {
      this.sdKey = sdKey;
      this.internalVideoView = videoView;
    }
    #endregion Internal Constructors

    public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
    {
      var itemStream = SerializeWithoutNamespaces(internalVideoView);
      var request = QueryBuilder.Create(endPoint)
          .Endpoint("VideoViews/" + this.internalVideoView.ID)
          .Put(itemStream)
          .SessionKey(sdKey)
          .CatchExceptions()
          .NoBuiltinCache();

      Tracer.Write(request);

      var query = request.ToQuery();

      System.Func<QueryResponse, IRestResponse> returnFunc = r => RestResponse.Empty;
      // The string form is built inside a lambda, so it is produced only if SelectResponse invokes
      // it, not each time Execute runs; the reply itself is discarded in favour of
      // RestResponse.Empty.
      return SelectResponse(query, request.Uri.ToString(), () => SerializeToStringWithoutNamespaces(internalVideoView), returnFunc);
    }
  }
}
