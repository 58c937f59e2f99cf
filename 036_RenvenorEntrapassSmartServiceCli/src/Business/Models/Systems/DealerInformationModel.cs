/*
 * Holds a dealer's company name and contact details as strings, each stored through the inherited
 * GetProperty and SetProperty calls instead of a field here. Nothing in this class checks or
 * formats the values, so an email or phone is kept exactly as assigned.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class DealerInformationModel: ModelBase
    {
        #region Properties
        public string CompanyName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string ContactName
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string ContactEmail
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string ContactPhone
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

		public string ContactAddress
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
        #endregion
	}
}
