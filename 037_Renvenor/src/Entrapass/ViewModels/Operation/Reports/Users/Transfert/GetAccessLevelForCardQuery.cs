/*
 * Builds one users report row for a card. It reads the card, takes the first emitted list of
 * gateway sites, and for each of the card's access levels looks up that level's site to name the
 * main and secondary levels. The per-level lookups are merged and gathered into one list, so the
 * rows follow the order in which the lookups finish, not necessarily the card's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.AccessLevels;
using Renvenor.Entrapass.Business.Queries.Cards;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Transfert
{
    /// <summary>
    /// A card of the users report with the access levels its holder has (the card's access levels,
    /// GetCardQuery), a row per site: the site's name (the context's gateway sites) and the names
    /// of its access level and secondary access levels (the site's access levels). A server error
    /// comes as the error.
    /// </summary>
    public class GetAccessLevelForCardQuery
    {
        private readonly RenvenorContext context;
        private readonly CardDataRowInfo card;

        public GetAccessLevelForCardQuery(RenvenorContext context, CardDataRowInfo card)
        {
            this.context = context;
            this.card = card;
        }

        public IObservable<UserReportRow> Execute()
        {
            // A card with no access levels gives an empty list, and the row then has no levels.
            // Take(1) stops after the first sites list, so the query can complete.
            return new GetCardQuery(context, card.ID).Execute()
                .Select(response => (((CardDTO)response).CardAccessLevels ?? new CardAccessLevelDTO[0]).ToList())
                .SelectMany(levels => context.GetGatewaySiteInfos.Take(1)
                    .SelectMany(sites => levels.Select(level => SiteAccessLevels(level, sites.FirstOrDefault(site => site.Id == level.GatewaySiteID))).Merge().ToList()))
                .Select(rows => new UserReportRow(card, rows));
        }

        private IObservable<AccessLevelForUserReportRow> SiteAccessLevels(CardAccessLevelDTO level, GatewaySiteInfo site)
        {
            if (site == null)
            {
                // A level whose site is not among the gateway sites still gives a row, with no
                // site or level names and an empty secondary list.
                return Observable.Return(new AccessLevelForUserReportRow { SecondaryAccessLevels = new List<SecondaryAccessLevelForUserReportRow>() });
            }

            // Each level makes its own site query, so two levels on the same site read that site's
            // access levels twice.
            return new LoadAccessLevelsForSiteQuery(site, context).Execute()
                .Select(response => ((ArrayOfLightComponentOfAccessLevel)response).Items)
                .Select(accessLevels =>
                {
                    // Finds a description by ID in the site's list; an ID that is absent gives a
                    // null description instead of an error.
                    Func<string, string> name = id => accessLevels.Where(accessLevel => accessLevel.ID == id).Select(accessLevel => accessLevel.Description).FirstOrDefault();
                    return new AccessLevelForUserReportRow
                    {
                        SiteDescription = site.Description,
                        AccessLevelDescription = name(level.AccessLevelID),
                        SecondaryAccessLevels = (level.CardSecondaryAccessLevels ?? new CardSecondaryAccessLevelDTO[0])
                            .Select(secondary => new SecondaryAccessLevelForUserReportRow { Description = name(secondary.AccessLevelID) }).ToList()
                    };
                });
        }
    }
}
