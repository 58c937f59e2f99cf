namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    /// <summary>
    /// Same Id, Component and Description shape as DataRootModel, but it has no mapping helper of
    /// its own here.
    /// </summary>
    public class ReaderTemplateFieldModel : ModelBase
    {
        #region Properties
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }
        #endregion
    }
}
