/*
 * Carries a single status as free text, kept in ModelBase storage, not a field.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    public class LineStatusModel : ModelBase
    {
        public string Status
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
    }
}
