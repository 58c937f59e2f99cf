/*
 * Turns a nullable card state into its localized display text from the SR resources, or into an
 * empty string when the value is null or matches none of the six handled states.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI
{
    public static class CardStatesExtensions
    {
        public static string ToLocalizeString(this CardStates? cardStates)
        {
            if (cardStates.HasValue)
            {
                // Each case returns at once, so any state not listed simply drops out of the
                // switch to the empty-string return.
                switch (cardStates.Value)
                {
                    case CardStates.Valid:
                        return SR.Valid;

                    case CardStates.Invalid:
                        return SR.Invalid;

                    case CardStates.LostStolen:
                        return SR.LostStolen;

                    case CardStates.Pending:
                        return SR.Pending;

                    case CardStates.Expired:
                        return SR.Expired;

                    case CardStates.ToBeActivated:
                        return SR.ToBeActivated;
                }
            };

            return string.Empty;
        }
    }
}
