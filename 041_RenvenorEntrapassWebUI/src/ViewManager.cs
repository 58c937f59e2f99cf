/*
 * Creates views through a fixed sequence: construct with new() or a factory, run the optional
 * afterInstantiated callback, attach the optional external cancellation token, then call Created.
 * The callback therefore sees the view before Created runs, and a null factory throws.
 */
using System;

namespace Renvenor.Entrapass.Web.UI
{
	public static class ViewManager
	{
		public static T Create<T>(Action<T> afterInstantiated = null, System.Threading.CancellationToken? cancellationToken = null) where T : IView, new()
		{
			var control = new T();
			HandleCreateControl(control, afterInstantiated, cancellationToken);

			return control;
		}

		public static T Create<T>(Func<T> factory, Action<T> afterInstantiated = null, System.Threading.CancellationToken? cancellationToken = null) where T : IView
		{
			var control = factory();
			HandleCreateControl(control, afterInstantiated, cancellationToken);

			return control;
		}

		private static void HandleCreateControl<T>(T view, Action<T> afterInstantiated, System.Threading.CancellationToken? cancellationToken) where T : IView
		{
			if (afterInstantiated != null)
				afterInstantiated(view);

			if (cancellationToken != null)
				view.AddExternalCancellationToken(cancellationToken.Value);

			view.Created();
		}
	}
}
