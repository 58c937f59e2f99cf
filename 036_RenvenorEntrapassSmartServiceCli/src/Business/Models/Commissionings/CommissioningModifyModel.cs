/*
 * Adds two extra text fields, CommentAppend and InformationAppend, to the full set of fields
 * inherited from CommissioningModel.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Commissionings
{
    public class CommissioningModifyModel : CommissioningModel
    {
        public string CommentAppend { get => GetProperty<string>(); set => SetProperty(value); }

        public string InformationAppend { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
