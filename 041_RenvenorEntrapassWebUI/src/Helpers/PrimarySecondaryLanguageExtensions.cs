/*
 * Picks a card label's primary or secondary name, depending on whether the current operator uses
 * the primary language.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.UI.Helpers
{
    public static class PrimarySecondaryLanguageExtensions
    {
        public static string GetNameForLanguageInUse(this CardInfoLabelModel source)
        {
            return ApplicationContext.Current.OperatorUsesPrimaryLanguage ? source.PrimaryName : source.SecondaryName;
        }
    }
}
