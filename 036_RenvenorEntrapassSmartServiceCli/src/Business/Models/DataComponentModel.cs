namespace Renvenor.Entrapass.SmartService.Client.Business.Models
{
    /// <summary>
    /// A model of one component stored on the server, known by its id and component type.
    /// </summary>
    public abstract class DataComponentModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public virtual ComponentType Component => GetProperty<ComponentType>();

        public StateType State
        {
            get => GetProperty<StateType>();
            set => SetProperty(value);
        }
    }
}
