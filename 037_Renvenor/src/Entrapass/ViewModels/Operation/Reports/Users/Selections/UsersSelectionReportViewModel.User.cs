/*
 * Generic variant of the users selection step that keeps an observable source of filter items and
 * a function turning each item into a string key, for subclasses to use.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.Users.Selections {
    public abstract class UsersSelectionReportViewModel<T> : UsersSelectionReportViewModel {
        protected readonly IObservable<IEnumerable<T>> AsyncFilterItems;
        protected readonly Func<T, string> KeySelector;

        protected UsersSelectionReportViewModel(IObservable<IEnumerable<T>> asyncFilterItems, Func<T, string> keySelector) {
            AsyncFilterItems = asyncFilterItems;
            KeySelector = keySelector;
        }
    }
}
