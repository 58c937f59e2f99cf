/*
 * Sends a DELETE for one video view, addressed by its id under the VideoViews path and tied to the
 * caller's session key. Execute builds the request, passes it to Tracer.Write, turns it into a
 * query and hands it to the inherited SelectResponse along with the URI text.
 */
using Indeed.Query;
using System.IO;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Commands.Videos
{
  class DeleteVideoViewRestCommand : BaseEntrapassRest
  {
    #region Private Fields

    private readonly string videoViewId;
    private readonly System.Guid sdKey;
    #endregion Private Fields

    #region Internal Constructors

    internal DeleteVideoViewRestCommand(System.Guid sdKey, string videoViewId)
    {
      this.sdKey = sdKey;
      this.videoViewId = videoViewId;
    }

    #endregion Internal Constructors

    public override Indeed.IAsyncData<Renvenor.Entrapass.Framework.Rest.IRestResponse> Execute(string endPoint)
    {
      var request = QueryBuilder.Create(endPoint)
            .FormatedEndpoint("VideoViews/{0}", videoViewId)
            .Delete()
            .SessionKey(sdKey)
            .CatchExceptions()
            .NoBuiltinCache();

      Tracer.Write(request);

      var query = request.ToQuery();

      // Every reply maps to RestResponse.Empty, so the response stream is never read and callers
      // get no content back.
      System.Func<QueryResponse, IRestResponse> returnFunc = r => RestResponse.Empty;
      return SelectResponse(query, request.Uri.ToString(), () => string.Empty, returnFunc);
    }
  }
}
