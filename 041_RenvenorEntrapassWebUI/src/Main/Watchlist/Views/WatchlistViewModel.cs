/*
 * Shared state for the watchlist: visibility flags for its empty-state labels, empty panel and
 * event list, plus the operator's choice to watch system events, mirrored into the operator space.
 * Setting a label flag or WatchSystemEvent calls UpdateVisibility, which chooses between the empty
 * panel and the event list; the two derived flags are written only there.
 */
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Views
{
    public class WatchlistViewModel : ViewModelBase
    {
        public WatchlistViewModel()
        {
            WatchSystemEvent = ApplicationContext.Current.OperatorSpace.WatchSystemEvent;
        }

        public HardwareSetup.ContextMenus.ContextMenus ContextMenus { get; set; }

        public bool NoDeviceLabelVisibility
        {
            get { return GetProperty(true); }
            set
            {
                SetProperty(value);
                
                // With devices missing and system events unwatched, the no-event label is hidden
                // so only the no-device message remains; otherwise, if no event has appeared yet,
                // the no-event label is shown.
                if (value && !WatchSystemEvent)
                {
                    NoEventLabelVisibility = false;
                }
                else if (!HasEventShown)
                {
                    NoEventLabelVisibility = true;
                }

                UpdateVisibility();
            }
        }

        public bool NoEventLabelVisibility
        {
            get { return GetProperty(false); }
            set
            {
                SetProperty(value);
                UpdateVisibility();
            }
        }

        public bool WatchSystemEvent
        {
            get { return GetProperty<bool>(); }
            set
            {
                SetProperty(value); 
                ApplicationContext.Current.OperatorSpace.WatchSystemEvent = value;
                UpdateVisibility();
            }
        }
        
        public bool EmptyTemplatePanelVisibility
        {
            get { return GetProperty(false); }
            set { SetProperty(value); }
        }

        public bool EventListVisibility
        {
            get { return GetProperty(false); }
            set { SetProperty(value); }
        }
        
        public bool HasEventShown
        {
            get { return GetProperty(false); }
            set { SetProperty(value); }
        }

        private void UpdateVisibility()
        {
            // Example: NoDeviceLabelVisibility true with WatchSystemEvent false gives the empty
            // panel, and both labels false gives the event list. A visible no-device label while
            // system events are watched, with no no-event label, matches neither branch, so both
            // derived flags keep their previous values.
            if((NoDeviceLabelVisibility && !WatchSystemEvent) || NoEventLabelVisibility)
            {
                EmptyTemplatePanelVisibility = true;
                EventListVisibility = false;
                return;
            }

            if (!NoDeviceLabelVisibility && !NoEventLabelVisibility)
            {
                EmptyTemplatePanelVisibility = false;
                EventListVisibility = true;
                return;
            }
        }
    }
}
