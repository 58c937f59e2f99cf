/*
 * Contract for a child window's view model: warning flags, loading, and a stream of close results.
 */
using System;

namespace Renvenor.Entrapass.Framework
{
	public interface IChildWindowViewModelBase
	{
		bool HasWarning { get; set; }
		bool HandleWarning { get; }

		void ShowWarning();
		IObservable<WindowResultArgs> OnClose { get; }

		void Load();
	}
}
