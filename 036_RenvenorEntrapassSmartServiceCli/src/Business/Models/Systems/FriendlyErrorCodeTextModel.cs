/*
 * Maps an error code string to descriptions in a first and a second language. A nullable flag
 * records whether the error is visible, and null stays distinct from false.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class FriendlyErrorCodeTextModel : ModelBase
    {
        public string ErrorSmartlinkCode { get => GetProperty<string>(); set => SetProperty(value); }

        public string FirstLanguageErrorDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public string SecondLanguageErrorDescription { get => GetProperty<string>(); set => SetProperty(value); }

        public bool? ErrorVisible { get => GetProperty<bool?>(); set => SetProperty(value); }
    }
}
