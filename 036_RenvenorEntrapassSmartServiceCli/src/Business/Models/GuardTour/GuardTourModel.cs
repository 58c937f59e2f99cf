/*
 * Holds a guard tour's id and description, stored through the base class's GetProperty and
 * SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour
{
	public class GuardTourModel : ModelBase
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
	}
}
