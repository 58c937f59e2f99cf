/*
 * Asks the service, under the caller's session key, whether a set of access levels includes legacy
 * controllers. Execute appends one numbered query parameter per id, builds an uncached query and
 * deserializes the reply stream into a SmartLinkDataRow.
 */
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.AccessLevels
{
  internal class ContainsLegacyControllersQuery : BaseEntrapassRest
  {
    #region Private Fields

    private readonly string[] accessLevelIds;
    private readonly System.Guid sdKey;

    #endregion Private Fields

    #region Public Constructors

    public ContainsLegacyControllersQuery(System.Guid sdKey, string[] levelIds)
    {
      this.sdKey = sdKey;
      this.accessLevelIds = levelIds;
    }

    #endregion Public Constructors

    public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
    {
      var request = QueryBuilder.Create(endPoint)
        .Endpoint("ContainsLegacyControllers")
        .SessionKey(sdKey);
      // Parameter names start at 1, so ids {"7","9"} give accessLevel1=7 and accessLevel2=9; an
      // empty array adds none, and a null array throws on Length.
      for (var index = 0; index < this.accessLevelIds.Length; index++)
        request.Param("accessLevel" + (index + 1), this.accessLevelIds[index]);

      var query = request.NoBuiltinCache()
        .ToQuery();

      System.Func<QueryResponse, IRestResponse> returnFunc = r =>
      {
        return DeserializeWithoutNamespaces<SmartLinkDataRow, SmartLinkDataRow>(r.Stream);
      };
      return SelectResponse(query, request.Uri.ToString(), () => string.Empty, returnFunc);
    }
  }
}
