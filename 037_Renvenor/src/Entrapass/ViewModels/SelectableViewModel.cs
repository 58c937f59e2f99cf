/*
 * Wraps a model value of any type with an IsSelected flag; both are change-notifying properties
 * defaulting to default(T) and false.
 */
namespace Renvenor.Entrapass.ViewModels
{
  public class SelectableViewModel<T> : ViewModelBase
  {
    public T Model
    {
      get { return GetValue(() => Model, () => default(T)); }
      set { SetValue(() => Model, value); }
    }

    public bool IsSelected
    {
      get { return GetValue(() => IsSelected, () => false); }
      set { SetValue(() => IsSelected, value); }
    }
  }
}
