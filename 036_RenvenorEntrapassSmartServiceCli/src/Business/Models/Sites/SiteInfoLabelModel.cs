/*
 * Holds a label with primary and secondary names for the site info entry identified by SiteInfoId,
 * stored through the base accessors.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Sites
{
    public class SiteInfoLabelModel : ModelBase
    {
        public int SiteInfoId
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string PrimaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string SecondaryName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
