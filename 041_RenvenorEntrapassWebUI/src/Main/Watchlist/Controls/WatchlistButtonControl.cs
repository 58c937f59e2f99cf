/*
 * Builds a square watchlist icon with a small event-count pill in its lower-right quadrant and a
 * hidden animated background behind both, all held in one user panel that is returned as the
 * widget. Bindings to the shared events view model drive the pill's text and visibility, and every
 * change of the new-event count after the first makes the background visible. A timer created in
 * Created hides the background again five seconds after the latest flash, passing the work back to
 * the UI dispatcher. A mouse-up on the icon or the pill raises Click.
 */
using System;
using System.Timers;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main.Watchlist.Controls
{
    public class WatchlistButtonControl : ControlBase
    {
        /// <summary>
        /// Null until Created runs and again after disposal, which is why every use goes through
        /// the null-conditional operator.
        /// </summary>
        private Timer flashingTimer = null!;
        private CImageBox flashingBackground = null!;
        private CLabelImageButton iconImageBox = null!;
        private CH1Label eventCountLabel = null!;
        private NUserPanel mainPanel = null!;

        /// <summary>
        /// Cleared by the first run of the count converter, so the first count value the binding
        /// delivers does not flash the icon.
        /// </summary>
        private bool firstRun = true;

        /// <summary>
        /// Kept so BuildFlashingImage can wrap the same image source in a fresh NImage each time it
        /// rebuilds the background.
        /// </summary>
        private NImage flashingImage = null!;
        private NImage image = null!;
        private NImage image30 = null!;

        public WatchlistButtonControl(NImage normalImage, NImage normal30Image, NImage flashingImage)
        {
            this.InitializeComponents(normalImage, normal30Image, flashingImage);
            this.InitializeBindings();
        }

        /// <summary>
        /// Picks the dark or the white alert background and the matching inverse or normal eye
        /// icons; the alert image is loaded from an embedded resource reference rather than a
        /// prebuilt CResources image.
        /// </summary>
        public WatchlistButtonControl(bool inverseColors = false)
        {
            if (inverseColors)
            {
                var alertIconSource = new NEmbeddedResourceImageSource(new NEmbeddedResourceRef(CResources.RIMG_Various_alert_background_dark_gif), 0, true);
                this.InitializeComponents(CResources.Image_Various_eye_open_inverse_small_png, CResources.Image_Various_eye_open_inverse_small_30_png, new NImage(alertIconSource));
            }
            else
            {
                var alertIconSource = new NEmbeddedResourceImageSource(new NEmbeddedResourceRef(CResources.RIMG_Various_alert_background_white_gif), 0, true);
                this.InitializeComponents(CResources.Image_Various_eye_open_normal_small_png, CResources.Image_Various_eye_open_normal_30_small_png, new NImage(alertIconSource));
            }

            this.InitializeBindings();
        }

        public event EventHandler? Click;

        public override void Created()
        {
            base.Created();
            // With an interval of 5000 ms the background stays up five seconds after the last
            // FlashIcon call; the timer is not started here, only by FlashIcon.
            this.flashingTimer = new Timer(5000);
            this.flashingTimer.Elapsed += (o, e) =>
            {
                // Stopping first keeps the repeating timer from firing again until another flash
                // restarts it.
                this.flashingTimer?.Stop();
                // The hide runs on the UI thread. Exceptions from hiding the background are
                // swallowed so the callback never throws.
                ApplicationContext.Current.Dispatcher.InvokeAsync(() =>
                {
                    try
                    {
                        if (this.flashingBackground.Visibility != ENVisibility.Hidden)
                        {
                            this.flashingBackground.Visibility = ENVisibility.Hidden;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            };
        }

        public ENVisibility Visibility
        {
            get => this.mainPanel?.Visibility ?? ENVisibility.Collapsed;
            set
            {
                if (this.mainPanel != null)
                {
                    this.mainPanel.Visibility = value;
                }
            }
        }

        private void InitializeBindings()
        {
            this.Binding<EventsViewModel, string>( ApplicationContext.Current.EventsViewModel,vm => vm.NewEventCountString)
                .On(this.eventCountLabel, c => c.Text).OneWay();

            this.Binding<EventsViewModel, bool>(ApplicationContext.Current.EventsViewModel, vm => vm.NewEventCountVisibility)
                .On(this.eventCountLabel, c => c.Visibility)
                .Converter(new BooleanToENVisibilityConverter())
                .OneWay();
            
            // Enabled is only a hook here: the converter ignores the count and returns the label's
            // current Enabled value, so Enabled is left as it was while each count change after
            // the first flashes the icon.
            this.Binding<EventsViewModel, int>(ApplicationContext.Current.EventsViewModel, vm => vm.NewEventCount)
                .On(this.eventCountLabel, c => c.Enabled)
                .Converter(new FuncConverter<bool>(() =>
                {
                    if (this.firstRun)
                    {
                        this.firstRun = false;
                    }
                    else
                    {
                        this.FlashIcon();
                    }

                    return this.eventCountLabel.Enabled;
                }))
                .OneWay();
        }

        public void FlashIcon()
        {
            // Exceptions while rebuilding or showing the background are swallowed, so the timer
            // below is still restarted.
            try
            {
                // Only a hidden background is rebuilt and shown; if it is already visible, the
                // flash just extends its time on screen.
                if (this.flashingBackground.Visibility != ENVisibility.Visible)
                {
                    this.BuildFlashingImage();

                    this.flashingBackground.Visibility = ENVisibility.Visible;
                }
            }
            catch (Exception)
            {
            }

            // Stop then Start restarts the five-second countdown, so repeated flashes keep the
            // background up until five seconds after the last one. Before Created there is no
            // timer, and nothing in this control hides the background again.
            this.flashingTimer?.Stop();
            this.flashingTimer?.Start();
        }

        private void DisposeTimer()
        {
            this.flashingTimer?.Stop();
            this.flashingTimer?.Dispose();
            this.flashingTimer = null;
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // Nulls the field after disposing, so a late FlashIcon or Elapsed callback skips the
            // timer.
            this.DisposeTimer();
        }

        private void InitializeComponents(NImage image, NImage image30, NImage flashingImage)
        {
            this.image = image;
            this.image30 = image30;
            this.flashingImage = flashingImage;

            this.mainPanel = new NUserPanel
            {
                VerticalPlacement = ENVerticalPlacement.Fit,
                UserClass=("TabWatchlistButton")
            };

            this.iconImageBox = new CLabelImageButton(image)
            {
                NormalImageAlpha30 = image30
            };

            this.eventCountLabel = new CH1Label("9+")
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
                UserClass= "EventCountPill"
            };

            this.mainPanel.Add(this.iconImageBox);
            this.mainPanel.Add(this.eventCountLabel);

            this.iconImageBox.MouseUp += arg => this.Click?.Invoke(this, null);
            this.eventCountLabel.MouseUp += arg => this.Click?.Invoke(this, null);

            // The icon takes 90% of the reference width and is centred in it: with a previous
            // sibling 100 wide, X = 100 * (1 - 0.9) / 2 = 5 and the icon is 90 by 90.
            var eventCountRelation = 0.9;
            this.iconImageBox.Y = 0;
            // Once BuildFlashingImage has inserted the background at index 0, the icon's previous
            // sibling is that background.
            this.iconImageBox.SetFx("X", $"$PrevSibling.Width * (1 - {eventCountRelation.ToStringInvariant()})  / 2");
            this.iconImageBox.ImageBox.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");
            this.iconImageBox.ImageBox.SetFx(NBoxElement.PreferredHeightProperty, "PreferredWidth");

            this.iconImageBox.SetFx(NBoxElement.WidthProperty, $"$PrevSibling.Width * {eventCountRelation.ToStringInvariant()}");
            this.iconImageBox.SetFx(NBoxElement.HeightProperty, "Width");

            // Child 0 of the panel is the background once it is inserted, so the pill is a square
            // half its width placed at its centre point: for a width of 100 the pill sits at (50,
            // 50) and is 50 by 50, filling the lower-right quadrant.
            this.eventCountLabel.SetFx("X", "$Parent.0.Width / 2");
            this.eventCountLabel.SetFx("Y", "X");
            this.eventCountLabel.SetFx(NBoxElement.WidthProperty, "$Parent.0.Width / 2");
            this.eventCountLabel.SetFx(NBoxElement.HeightProperty, "Width");

            this.BuildFlashingImage();
        }

        public void BuildFlashingImage()
        {
            // The panel otherwise holds only the icon and the pill, so more than two children
            // means an earlier background is still attached and has to be removed before the new
            // one goes in.
            if (this.flashingBackground != null && this.mainPanel.Count > 2)
            {
                this.mainPanel.RemoveChild(this.flashingBackground);
            }

            // Starts hidden; FlashIcon makes it visible right after rebuilding it.
            this.flashingBackground = new CImageBox(new NImage(this.flashingImage.ImageSource))
            {
                Visibility = ENVisibility.Hidden
            };

            this.flashingBackground.X = 0;
            this.flashingBackground.Y = 0;
            // Five units narrower than the panel and of full height.
            this.flashingBackground.SetFx(NBoxElement.WidthProperty, $"$Parent.Width - 5");
            this.flashingBackground.SetFx(NBoxElement.HeightProperty, "$Parent.Height");

            // Index 0 puts the background behind the icon and the pill and makes it the child that
            // the layout formulas in InitializeComponents refer to.
            this.mainPanel.Insert(0, this.flashingBackground);
        }
    }
}
