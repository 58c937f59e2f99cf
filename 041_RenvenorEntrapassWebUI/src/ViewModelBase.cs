/*
 * Base for view models that gives them shortcuts to the current application context and its
 * service operator; both are read afresh from ApplicationContext.Current on every access.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI
{
	public abstract class ViewModelBase : BindableBase
	{
		#region Properties

		protected ApplicationContext ApplicationContext { get { return ApplicationContext.Current; } }


#warning do not use this. Use Renvenor.Entrapass.Web.UI.ApplicationContext.Current.SmartService.Operator

		public OperatorModel Operator { get { return ApplicationContext.Current.SmartService.Operator; } }


		#endregion
	}
}
