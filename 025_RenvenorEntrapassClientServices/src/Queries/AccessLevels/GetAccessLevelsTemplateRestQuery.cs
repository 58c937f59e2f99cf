/*
 * Retrieves the access-level template list for one data root: the id travels as the dataroot query
 * parameter on the AccessLevelsTemplate path, and the reply stream is deserialized into an
 * AccessLevelsTemplateList. The request also carries the session key, CatchExceptions and
 * NoBuiltinCache.
 */
using System;
using Indeed.Query;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.AccessLevels
{
  internal class GetAccessLevelsTemplateRestQuery : BaseEntrapassRest
  {
    #region Private Fields

    private readonly string dataRootId;

    private readonly Guid sdKey;

    #endregion Private Fields

    #region Public Constructors

    public GetAccessLevelsTemplateRestQuery(Guid sdKey, string dataRootId)
    {
      this.sdKey = sdKey;
      this.dataRootId = dataRootId;
    }
    #endregion Public Constructors

    public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
    {
      var request = QueryBuilder.Create(endPoint)
.FormatedEndpoint("AccessLevelsTemplate")
  .SessionKey(sdKey)
.Param("dataroot", dataRootId)
.CatchExceptions()
.NoBuiltinCache();

      Tracer.Write(request);
      
      var query = request.ToQuery();

      Func<QueryResponse, IRestResponse> returnFunc = (response) => DeserializeWithoutNamespaces<AccessLevelsTemplateList, AccessLevelsTemplateList>(response.Stream);

      return SelectResponse(query, request.Uri.ToString(), () => string.Empty, returnFunc);
    }
  }
}
