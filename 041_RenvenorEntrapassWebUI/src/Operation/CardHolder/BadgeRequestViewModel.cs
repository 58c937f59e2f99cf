/*
 * Parses a card's BadgeCredentialState text into the fields of a badge request panel and gates
 * them by the current operator's rights. The text must split on five-space gaps into exactly three
 * pieces, each shaped as label, colon-space, value. The value part of each piece becomes the
 * status, the requester and the date. If the parse does not yield three pieces, every field keeps
 * its empty or false default. The panel and activation flags are ANDed with operator rights inside
 * their setters, so setting them to true does not guarantee reading true.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class BadgeRequestViewModel : ViewModelBase
    {
        public BadgeRequestViewModel(CardRelatedInfoModel cardRelatedInfoModel)
        {
            // Defaults come first, so a null model, a null state or malformed text leaves empty
            // strings and false flags.
            this.IsBadgeRequestPanelEnabled = false;
            this.CanActivateBadge = false;
            this.BadgeRequestStatus = string.Empty;
            this.BadgeRequestedBy = string.Empty;
            this.BadgeRequestDate = string.Empty;

            if (cardRelatedInfoModel?.BadgeCredentialState != null)
            {
                // Example: "Status: Shipped     Requested by: X     Date: D" gives three pieces.
                // RemoveEmptyEntries drops the empty piece that a ten-space gap would leave, and
                // Trim strips the spaces left over from gaps of six or more.
                IList<string> badgeCredentialStateLines = cardRelatedInfoModel.BadgeCredentialState.Split(new string[] { "     " }, System.StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
                if (badgeCredentialStateLines.Count == 3)
                {
                    this.IsBadgeRequestPanelEnabled = true;
                    string[] statusParts = badgeCredentialStateLines[0].Split(new string[] { ": " }, System.StringSplitOptions.None);
                    string[] requestedByParts = badgeCredentialStateLines[1].Split(new string[] { ": " }, System.StringSplitOptions.None);
                    string[] requestedDateParts = badgeCredentialStateLines[2].Split(new string[] { ": " }, System.StringSplitOptions.None);

                    // A line is used only when it holds exactly one ": "; "A: B: C" splits into
                    // three parts and leaves the field empty.
                    if (statusParts.Length == 2)
                    {
                        this.BadgeRequestStatus = statusParts[1];
                    }

                    if (requestedByParts.Length == 2)
                    {
                        this.BadgeRequestedBy = requestedByParts[1];
                    }

                    if (requestedDateParts.Length == 2)
                    {
                        this.BadgeRequestDate = requestedDateParts[1];
                    }

                    // The match ignores case, so "Shipped" or "SHIPPED" enables activation, which
                    // is still subject to the operator right in the setter.
                    if (this.BadgeRequestStatus.ToLower().Contains("shipped"))
                    {
                        this.CanActivateBadge = true;
                    }
                    else
                    {
                        this.CanActivateBadge = false;
                    }
                }
            }
        }

        public bool IsBadgeRequestPanelVisible
        {
            get
            {
                OperatorModel @operator = ApplicationContext.Current.SmartService.Operator;
                // A null operator yields false, because null never equals Show.
                return @operator?.HideBadging == VisibilityRights.Show;
            }
        }

        public bool CanPreviewBadge
        {
            get
            {
                // This is the full rights for this field => show button
                return this.Operator.PrintBadgeRight == (AccessSimpleRights)127;
            }
        }

        public bool IsBadgeRequestPanelEnabled
        {
            get { return GetProperty<bool>(); }
            set
            {
                // Only the exact right value 127 keeps the flag true; any other value forces it to
                // false.
                value = value && this.Operator.RequestBadge == (AccessSimpleRights)127;
                SetProperty(value);
            }
        }

        public string BadgeRequestStatus
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        public string BadgeRequestedBy
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        public string BadgeRequestDate
        {
            get { return GetProperty<string>(); }
            private set { SetProperty(value); }
        }

        public bool CanActivateBadge
        {
            get { return GetProperty<bool>(); }
            set
            {
                value = value && this.Operator.ActivateBadge == (AccessSimpleRights)127;
                SetProperty(value);
            }
        }
    }
}
