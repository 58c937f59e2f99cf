/*
 * Listens for PropertyChanged on the object that owns the observed source property and forwards
 * each notification to ExecuteEvent.
 */
using System.ComponentModel;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
	public class NotifyPropertyChangedEvent : NotifyPropertyChangedEventBase
	{
		private readonly INotifyPropertyChanged notifyPropertyChangedObject;


		public NotifyPropertyChangedEvent(BindingModel model) : base(model)
		{
			// For a chain of two or more properties, such as Address then Street, the object
			// returned by GetLastObjectInstance is watched. It is resolved once here, so an
			// Address object replaced later is not followed.
			this.notifyPropertyChangedObject = (model.SourceProperty != null)
												&& (model.SourceProperty.Count > 1)
												&& (model.SourceProperty.GetLastObjectInstance(Model.Source) is INotifyPropertyChanged lastObject) ?
												lastObject :
												Model.Source;

			this.notifyPropertyChangedObject.PropertyChanged += new PropertyChangedEventHandler(Source_PropertyChanged);
		}
		private void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.ExecuteEvent(sender, e);
		}

		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();
			if (notifyPropertyChangedObject != null)
			{
				notifyPropertyChangedObject.PropertyChanged -= new PropertyChangedEventHandler(Source_PropertyChanged);
			}
		}
	}
}
