/*
 * Pairs the item being processed with a completion percentage.
 */
namespace Renvenor.Entrapass.Web.Business.Models
{
	public class ProgressUpdateModel<TModel>
	{
		public TModel Current;
		public double CurrentPercentage;
	}
}
