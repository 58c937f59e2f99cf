/*
 * Holds a data root's id, description and component kind. Each value is read and written through
 * the base class's GetProperty and SetProperty rather than a field.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour
{
	public class DataRootModel : ModelBase
	{
		public int Id
		{
			get => GetProperty<int>();
			set => SetProperty(value);
		}
	
		public string Description
		{
			get => GetProperty<string>();
			set => SetProperty(value);
		}

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }
	}
}
