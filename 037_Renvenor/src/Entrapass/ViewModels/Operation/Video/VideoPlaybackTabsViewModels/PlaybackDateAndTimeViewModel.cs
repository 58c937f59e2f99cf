/*
 * Collects a playback window as a start date, a start time and a duration, validates it, and sends
 * a PlaybackSearchCriteria to the observer given at construction when the start command runs. The
 * start that is sent and validated is moved earlier by a tenth of the duration, while the end is
 * start time plus the full duration. Validation errors go to ErrorMessage instead of being sent.
 * Cancel requests flow through a private subject that subscribers reach through
 * ObserveCancelRequested and that a hard dispose releases.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Input;
using Indeed.Commands;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Video.VideoPlaybackTabsViewModels
{
    public class PlaybackDateAndTimeViewModel : ViewModelBase
    {
        private IObserver<PlaybackSearchCriteria> _searchCriteriaObserver;
        private readonly Subject<Unit> cancelRequestedSubject;

        public PlaybackDateAndTimeViewModel(
            IObserver<PlaybackSearchCriteria> searchCriteriaObserver, Action<PlaybackDateAndTimeViewModel> onLoaded = null)
        {
            _searchCriteriaObserver = searchCriteriaObserver;
            cancelRequestedSubject = new Subject<Unit>();
            // The callback runs only after both fields are assigned, so it can already use the
            // commands and the cancel stream.
            if (onLoaded != null)
            {
                onLoaded(this);
            }
        }

        public void ResetPropreties()
        {
            ResetErrorMessage();

            StartDate = DateTime.Now;
            // The hour comes from one hour ago and the minutes from the current time, with seconds
            // dropped. At 00:30 this gives 23:30 while StartDate stays today.
            StartTime = new TimeSpan(0, DateTime.Now.AddHours(-1).Hour, DateTime.Now.Minute, 0, 0);
            Duration = TimeSpan.FromHours(1);
        }

        public DateTime StartDate
        {
            get
            {
                return GetValue(() => StartDate, () => DateTime.Now);
            }
            set
            {
                SetValue(() => StartDate, value);
            }
        }

        public TimeSpan StartTime
        {
            get
            {
                return GetValue(() => StartTime, () => new TimeSpan(0, DateTime.Now.AddHours(-1).Hour, DateTime.Now.Minute, 0, 0));
            }
            set
            {
                SetValue(() => StartTime, value);
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return GetValue(() => Duration, () => TimeSpan.FromHours(1));
            }
            set
            {
                SetValue(() => Duration, value);
            }
        }

        public Guid RefreshToken
        {
            get
            {
                return GetValue(() => RefreshToken);
            }
            set
            {
                SetValue(() => RefreshToken, value);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return GetValue(() => ErrorMessage);
            }
            set
            {
                SetValue(() => ErrorMessage, value);
            }
        }

        private string EndDateIsSuperiorError
        {
            // Each of these three lookups runs again on every read, using the language that is
            // current at that moment and an empty fallback.
            get { return ResourceExtensions.GetResource("EventsReportView", "EndDateIsSuperiorError", "Text", LanguageContext.Instance.Current, ""); }
        }

        private string SameDateError
        {
            get { return ResourceExtensions.GetResource("EventsReportView", "SameDateError", "Text", LanguageContext.Instance.Current, ""); }
        }

        private string EndDateIsSuperiorToActualError
        {
            get { return ResourceExtensions.GetResource("PlayBackTimeSelectionView", "EndDateIsSuperiorToActualError", "Text", LanguageContext.Instance.Current, ""); }
        }

        private void ResetErrorMessage()
        {
            ErrorMessage = null;
        }

        private void ShowError(string message)
        {
            ErrorMessage = message;
        }

        public ICommand StartButtonCommand
        {
            get
            {
                return CommandProvider.Get(@"StartButtonCommand", x => x.Execute(() =>
                {
                    ResetErrorMessage();

                    // ValidateOptions has already set ErrorMessage when it fails, so the command
                    // just returns and nothing is sent.
                    if (!ValidateOptions())
                        return;

                    // Both ends are recomputed from the current properties on every run. Only the
                    // start is widened.
                    _searchCriteriaObserver.OnNext(new PlaybackSearchCriteria()
                    {
                        StartTime = GetFullStartDate(),
                        EndTime = GetFullEndDate(),
                    });

                }));
            }
        }

        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                // Cancel sends no criteria. It only emits Unit to ObserveCancelRequested
                // subscribers.
                return CommandProvider.Get("CancelCommand", () => { cancelRequestedSubject.OnNext(Unit.Default); });
            }
        }

        /// <summary>
        /// The checks run in this order, and the first failure sets the error. With StartTime 10:00
        /// and a 60 minute duration, it compares a start of 09:54 with an end of 11:00. A zero
        /// duration makes the two equal and gives SameDateError.
        /// </summary>
        private bool ValidateOptions()
        {
            DateTime startDateWithTime = GetFullStartDate();
            DateTime endDate = GetFullEndDate();

            if (startDateWithTime > endDate)
            {
                ShowError(EndDateIsSuperiorError);
                return false;
            }

            if (endDate > DateTime.Now)
            {
                ShowError(EndDateIsSuperiorToActualError);
                return false;
            }

            //if start date and end date are set to the same date time
            if (startDateWithTime == endDate)
            {
                ShowError(SameDateError);
                return false;
            }
            
            return true;
        }

        private DateTime GetFullEndDate()
        {
            var startDateWithTime = GetStartTime();
            // The end is built from the unwidened start, for example 10:00 plus 60 minutes gives
            // 11:00.
            return startDateWithTime.AddMinutes(Duration.TotalMinutes);
        }

        private DateTime GetStartTime()
        {
            // Only the day part of StartDate and the hours and minutes of StartTime are used, and
            // seconds are zero.
            return new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, StartTime.Hours, StartTime.Minutes, 0);
        }

        private DateTime GetFullStartDate()
        {
            var startDateWithTime = GetStartTime();
            return ExtendStartDate(startDateWithTime);
        }

        /// <summary>
        /// moves the start date back by 10% of the duration
        /// </summary>
        private DateTime ExtendStartDate(DateTime fullStartDate)
        {
            // The factor is negative so that AddMinutes moves the start earlier. For 60 minutes it
            // is -6.
            double durationFactor = -Duration.TotalMinutes * 0.1;

            return fullStartDate.AddMinutes(durationFactor);
        }

        internal void RefreshTokenValue()
        {
            // A new Guid differs from the old one, so each call changes RefreshToken even when all
            // inputs are the same.
            RefreshToken = Guid.NewGuid();
        }

        public IObservable<Unit> ObserveCancelRequested
        {
            get { return cancelRequestedSubject; }
        }

        protected override void Dispose(bool hardDispose)
        {
            base.Dispose(hardDispose);

            // The cancel subject is released only on a hard dispose.
            if (hardDispose)
            {
                cancelRequestedSubject.Dispose();
            }
        }
    }
}
