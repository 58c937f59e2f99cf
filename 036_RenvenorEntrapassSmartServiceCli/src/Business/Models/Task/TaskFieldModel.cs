/*
 * Holds a task field's id and descriptions, including the Description1 and Description2 extras
 * named by TaskFieldTypeExtensions, and implements IComponent.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Task
{
    public class TaskFieldModel : ModelBase, IComponent
    {
        #region Properties
        /// <summary>
        /// Component is get-only and not stored, so every instance reports Relay and it cannot be
        /// set.
        /// </summary>
        public ComponentType Component => ComponentType.Relay;

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description1
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public string Description2
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }
        #endregion
    }
}
