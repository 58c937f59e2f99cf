/*
 * Fetches the access levels linked to one door by formatting the door id into the AccessLevelDoors
 * path, with the session key attached, NoBuiltinCache and CatchExceptions set. The reply stream is
 * deserialized into a DoorAccessLevelDTO and returned through SelectResponse.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.AccessLevels
{
  internal class GetAccessLevelsByDoorRestQuery : BaseEntrapassRest
  {
    #region Private Fields

    private readonly string doorId;

    private readonly Guid sdKey;

    #endregion Private Fields

    #region Public Constructors

    public GetAccessLevelsByDoorRestQuery(Guid sdKey, string door)
    {
      this.sdKey = sdKey;
      this.doorId = door;
    }

    #endregion Public Constructors

    public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
    {
      var request = QueryBuilder.Create(endPoint)
       .FormatedEndpoint("AccessLevelDoors/{0}", doorId)
             .SessionKey(sdKey)
             .NoBuiltinCache()
             .CatchExceptions();

      Tracer.Write(request);

      var query = request.ToQuery();

      Func<QueryResponse, IRestResponse> returnFunc = (response) => DeserializeWithoutNamespaces<DoorAccessLevelDTO, DoorAccessLevelDTO>(response.Stream);

      // No body is set on this request, so the body lambda only yields an empty string.
      return SelectResponse(query, request.Uri.ToString(), () => string.Empty, returnFunc);
    }
  }
}
