/*
 * Holds the enabled and checked flags for the video header's buttons. Every flag starts false, so
 * each button stays disabled until the view enables it. Each property reads and writes the base
 * class's store under a string key equal to its own name, so a renamed property must keep its key
 * in step. Only the playback flag applies a rule, combining the requested value with the
 * operator's web playback right.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
    public class VideoHeaderViewModel : ViewModelBase
    {
        public VideoHeaderViewModel() : base()
        {
            // All seven flags are set explicitly so each key exists in the store from
            // construction.
            IsAddViewEnabled = false;
            IsFullScreenEnabled = false;
            IsOnScreenDisplayEnabled = false;
            IsPlayBackEnabled = false;
            IsClearEnabled = false;
            IsLayoutButtonEnabled = false;
            IsOnScreenDisplayChecked = false;
        }

        public bool IsAddViewEnabled
        {
            get { return GetProperty<bool>("IsAddViewEnabled"); }
            set { SetProperty(value, "IsAddViewEnabled"); }
        }

        public bool IsFullScreenEnabled
        {
            get { return GetProperty<bool>("IsFullScreenEnabled"); }
            set { SetProperty(value, "IsFullScreenEnabled"); }
        }

        public bool IsOnScreenDisplayEnabled
        {
            get { return GetProperty<bool>("IsOnScreenDisplayEnabled"); }
            set { SetProperty(value, "IsOnScreenDisplayEnabled"); }
        }

        /// <summary>
        /// Playback can only be switched on when the operator has Full rights for web playback
        /// video; setting true without that right stores false.
        /// </summary>
        public bool IsPlayBackEnabled
        {
            get { return GetProperty<bool>("IsPlayBackEnabled"); }
            set
            {
                // For example, a request of true with any right other than Full is stored as
                // false, while a request of false stays false whatever the right.
                value = value && Operator.WebPlaybackVideo == Renvenor.Entrapass.SmartService.Client.Business.Models.AccessSimpleRights.Full;
                SetProperty(value, "IsPlayBackEnabled");
            }
        }

        public bool IsClearEnabled
        {
            get { return GetProperty<bool>("IsClearEnabled"); }
            set { SetProperty(value, "IsClearEnabled"); }
        }

        public bool IsLayoutButtonEnabled
        {
            get { return GetProperty<bool>("IsLayoutButtonEnabled"); }
            set { SetProperty(value, "IsLayoutButtonEnabled"); }
        }

        /// <summary>
        /// Unlike the other flags this is a toggle state rather than an enabled state; VideoView
        /// reads it when resuming cameras.
        /// </summary>
        public bool IsOnScreenDisplayChecked
        {
            get { return GetProperty<bool>("IsOnScreenDisplayChecked"); }
            set { SetProperty(value, "IsOnScreenDisplayChecked"); }
        }
    }
}
