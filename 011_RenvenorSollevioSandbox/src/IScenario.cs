using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using Renvenor.Sollevio.Business.Contexts;
using Renvenor.Sollevio.Business.ApiCommands;
using Renvenor.Sollevio.Framework.Utilities;
using Renvenor.Sollevio.Framework.Interfaces.Commands;
using Renvenor.Sollevio.Framework.Rest;

namespace Renvenor.Sollevio.Sandbox
{
  /// <summary>
  /// Each operation reports completion through the returned observable rather than on return.
  /// </summary>
  public interface IScenario
  {
    IObservable<Unit> Init();
    /// <summary>
    /// Callers should subscribe to learn when teardown has finished.
    /// </summary>
    IObservable<Unit> Stop();
  }
}
