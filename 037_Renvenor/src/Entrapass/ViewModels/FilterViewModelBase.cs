/*
 * Moves keyboard focus between a list and a filter by setting state that the bound view reacts to.
 * Each request waits 500 ms on a background task, then stores a fresh Guid token and sets the
 * matching focused flag, so every request changes a bound value. Nothing here ever clears the
 * focused flags.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Indeed.ViewModels;

namespace Renvenor.Entrapass.ViewModels
{
    public class FilterViewModelBase : ViewModelBase
    {
        public Guid RefreshTokenFocusList
        {
            get { return GetValue(() => RefreshTokenFocusList); }
            set { SetValue(() => RefreshTokenFocusList, value); }
        }

        public Guid RefreshTokenFocusFilter
        {
            get { return GetValue(() => RefreshTokenFocusFilter); }
            set { SetValue(() => RefreshTokenFocusFilter, value); }
        }

        public bool IsListFocused
        {
            get { return GetValue(() => IsListFocused); }
            set { SetValue(() => IsListFocused, value); }
        }

        public bool IsFilterFocused
        {
            get { return GetValue(() => IsFilterFocused); }
            set { SetValue(() => IsFilterFocused, value); }
        }


        /// <summary>
        /// After loading, focus goes to the list unless the filter or the list is already focused.
        /// </summary>
        protected override void OnLoaded(bool firstLoad)
        {
            base.OnLoaded(firstLoad);

            SetFocusOnList();
        }

        public void SetFocusOnFilter()
        {
            if (IsFilterFocused) return;

            new Task(() =>
            {
                // The delay and the property writes below run on a thread-pool thread, not on the
                // caller's thread.
                Thread.Sleep(500);
                // A new Guid always differs from the last one, so the property changes even when
                // focus is requested again.
                RefreshTokenFocusFilter = Guid.NewGuid();
                IsFilterFocused = true;
            }).Start();
        }

        public void SetFocusOnList()
        {
            // Once the filter is focused, list focus is never requested here.
            if (IsFilterFocused || IsListFocused) return;

            new Task(() =>
            {
                Thread.Sleep(500);
                RefreshTokenFocusList = Guid.NewGuid();
                IsListFocused = true;
            }).Start();
        }
    }
}
