/*
 * Turns a stream of REST responses into one where standard error responses are dropped or raised
 * as exceptions, as chosen by a caller-supplied predicate. Each response becomes a small inner
 * sequence that SelectMany flattens back into the output.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Dialog;
using Renvenor.Entrapass.ViewModels.Enums;
using Indeed;

namespace Renvenor.Entrapass.ViewModels.Extensions
{
    public static class ObservableExtensions
    {
        /// <summary>
        /// If raiseErrorPredicate is null, every error response is dropped silently. For example,
        /// when the predicate returns false for an error, the outer stream simply yields nothing
        /// for it and continues.
        /// </summary>
        public static IObservable<IRestResponse>
            CheckIfError(this IObservable<IRestResponse> obs,
                         Func<StandardErrorDTO, bool> raiseErrorPredicate = null)
        {
            return obs.SelectMany(r =>
                                  Observable.Create(
                                      (IObserver<IRestResponse> observer) =>
                                      {
                                          // An error response never reaches OnNext, so subscribers
                                          // see only non-error responses or an exception.
                                          if (r is StandardErrorDTO)
                                          {
                                              bool realError = false;
                                              if (raiseErrorPredicate != null)
                                                  realError =
                                                      raiseErrorPredicate(r as StandardErrorDTO);

                                              // OnError here ends the whole flattened sequence,
                                              // not only this inner one, and its exception message
                                              // is the DTO's message.
                                              if (realError)
                                                  observer.OnError(new Exception((r as StandardErrorDTO).Message));
                                          }
                                          else
                                          {
                                              observer.OnNext(r);
                                          }

                                          // Completing at once keeps each inner sequence
                                          // synchronous and single-shot, so SelectMany never waits
                                          // on it.
                                          observer.OnCompleted();

                                          // Nothing is allocated per subscription, so disposal has
                                          // nothing to release.
                                          return () => { };
                                      }));
        }

    }
}
