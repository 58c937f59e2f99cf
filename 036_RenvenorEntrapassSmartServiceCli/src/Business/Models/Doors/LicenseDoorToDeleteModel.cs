/*
 * Marks a license door for removal by its Id and State, and the DoorId it points at is nullable,
 * so it may be absent.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    public class LicenseDoorToDeleteModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }

        public int? DoorId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }
    }
}
