/*
 * Holds a Value string and its Description on a data component, reading and writing both through
 * the inherited property accessors.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants
{
    public class KtesWiegandModel : DataComponentModel
    {
        #region Fields
        public string Value { get { return GetProperty<string>(); } set { SetProperty(value); } }
        public string Description { get { return GetProperty<string>(); } set { SetProperty(value); } }
        #endregion
    }
}
