/*
 * Describes one schedulable item: its component type, three description strings, optional parent,
 * site and connection ids, and a three-state AllValid flag. All of these go through the base
 * accessors.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules
{
    public class ScheduleFieldModel : ModelBase
    {
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public ComponentType ComponentType
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Description, Description1 and Description2 are three separate values; setting one leaves
        /// the others unchanged.
        /// </summary>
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

        /// <summary>
        /// ParentId, SiteId and ConnectionId are nullable, so each one can be absent on its own.
        /// </summary>
        public int? ParentId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? SiteId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        public int? ConnectionId
        {
            get => GetProperty<int?>();
            set => SetProperty(value);
        }

        /// <summary>
        /// Holds three states: true, false, or null when no value was given.
        /// </summary>
        public bool? AllValid
        {
            get => GetProperty<bool?>();
            set => SetProperty(value);
        }
    }
}
