/*
 * Pairs a field name with an integer value, both kept in ModelBase storage instead of backing
 * fields.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public class AsyncCommandInfoModel : ModelBase
    {
        public string ActionField
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int ActionValue
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
    }
}
