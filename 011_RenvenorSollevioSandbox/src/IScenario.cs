/*
 * Declares a scenario contract whose Init and Stop return Unit observables, carrying no data.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;

namespace Renvenor.Entrapass.Sandbox
{
  public interface IScenario
  {
    IObservable<Unit> Init();
    IObservable<Unit> Stop();
  }
}
