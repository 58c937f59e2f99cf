/*
 * Generic view model base that holds a model object; changes to it go through SetValue.
 */
namespace Indeed.ViewModels
{
	using System.Linq.Expressions;

	public class ViewModelBase<T> : ViewModelBase
		where T : class
	{
		private T model;
		public T Model
		{
			get { return model; }
			set { SetValue(ref model, value, () => Model); }
		}

		public ViewModelBase(T model)
		{
			Model = model;
		}
	}
}
