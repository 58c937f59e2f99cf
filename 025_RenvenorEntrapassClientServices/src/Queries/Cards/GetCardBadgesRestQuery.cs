/*
 * Requests the badges of one card rendered with a given badge layout, by building a session-keyed
 * REST query against CardBadges/{cardId} with the layout id as the badging parameter and
 * deserializing the response stream into a CardBadgeDTO. The constructor only stores the session
 * key, card id and layout id. All building and sending happens in Execute, which receives the base
 * endpoint.
 */
using System;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Indeed.Query;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services.Queries.Cards
{
	public class GetCardBadgesRestQuery : BaseEntrapassRest
	{
		private readonly Guid sdKey;
		private readonly string cardId;
		private readonly string badgeLayoutId;

		public GetCardBadgesRestQuery(Guid sdKey, string cardId, string badgeLayoutId)
		{
			this.sdKey = sdKey;
			this.cardId = cardId;
			this.badgeLayoutId = badgeLayoutId;
		}

		public override Indeed.IAsyncData<IRestResponse> Execute(string endPoint)
		{
			// cardId is appended to the path as given, so card 42 gives CardBadges/42. The
			// builder's builtin cache is switched off for this request.
			var builder = QueryBuilder.Create(endPoint)
				.Endpoint("CardBadges/" + cardId)
				.SessionKey(sdKey)
				.Param("badging", badgeLayoutId)
				.NoBuiltinCache()
				.CatchExceptions();
			Tracer.Write(builder);
			var query = builder.ToQuery();
			Func<QueryResponse, IRestResponse> f = r =>
			{
				return DeserializeWithoutNamespaces<CardBadgeDTO, CardBadgeDTO>(r.Stream);
			};
			return SelectResponse(query, builder.Uri.ToString(), () => string.Empty, f);
		}
	}
}
