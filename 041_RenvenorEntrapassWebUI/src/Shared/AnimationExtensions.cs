/*
 * Provides fade-out animation for Nevron widgets. FadeOutAsync first sets the widget and its
 * direct children to a starting alpha, waits for an optional delay, then lowers the alpha on a
 * timer. Each step is marshalled to the UI dispatcher. The fade ends when the duration runs out,
 * the animation's token is cancelled, or an exception is thrown; in every one of these cases
 * StopTimer disposes the timer and collapses the widget.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;

namespace Renvenor.Entrapass.Web.UI.Shared
{
    public static class AnimationExtensions
    {
        public static Animation Animation(this NWidget widget)
        {
            return new Animation(widget);
        }

        /// <summary>
        /// Only the widget and its immediate children are changed; grandchildren keep their current
        /// alpha.
        /// </summary>
        private static void SetBackgroundAndTextFill(NWidget widget, byte alpha)
        {
            ChangeBackgroundFill(widget, alpha);
            ChangeTextFill(widget, alpha);

            foreach (NWidget w in widget.GetChildren()?.Items ?? Enumerable.Empty<NNode>())
            {
                ChangeBackgroundFill(w, alpha);
                ChangeTextFill(w, alpha);
            }
        }

        private static void ChangeBackgroundFill(NWidget w, int newAlpha)
        {
            // Only solid colour fills are replaced, each with the same colour at the new alpha;
            // other fill types are left unchanged.
            if (w.BackgroundFill is NColorFill prevBackgroundFill)
            {
                NColor newColor = new NColor(prevBackgroundFill.Color, (byte)newAlpha);
                w.SetValue(NBoxElement.BackgroundFillProperty, new NColorFill(newColor));
            }
        }

        private static void ChangeTextFill(NWidget w, int newAlpha)
        {
            if (w.TextFill is NColorFill prevTextFill)
            {
                NColor newColor = new NColor(prevTextFill.Color, (byte)newAlpha);
                w.SetValue(NBoxElement.TextFillProperty, new NColorFill(newColor));
            }
        }

        public static async Task FadeOutAsync(
            this Animation animation,
            TimeSpan transitionDuration,
            TimeSpan? delayDuration = null,
            byte resetValue = byte.MaxValue)
        {
            try
            {
                // StartNew with an async lambda returns a nested task, so this await finishes once
                // the lambda reaches its first await or returns, and the timer keeps fading
                // afterwards.
                await Task.Factory.StartNew(async () =>
                {
                    // About 83.3 ms per tick, which is 12 frames per second; a 1-second fade
                    // therefore takes about 12 steps.
                    System.Timers.Timer timer = new System.Timers.Timer(1000.0 / 12);
                    try
                    {
                        // A widget with no background fill is neither faded nor collapsed.
                        if (animation.Widget.BackgroundFill != null)
                        {
                            SetBackgroundAndTextFill(animation.Widget, resetValue);

                            // The fill is read after the reset, so the fade starts from
                            // resetValue's alpha.
                            if (animation.Widget.BackgroundFill is NColorFill prevBackgroundFill)
                            {
                                // If the token is cancelled during the delay, the exception is
                                // caught below and StopTimer collapses the widget.
                                await Task.Delay(delayDuration ?? TimeSpan.Zero, animation.CancellationToken);
                                float initialAlpha = prevBackgroundFill.Color.Alpha * byte.MaxValue;
                                double millisecondsElapsed = 0;

                                timer.Elapsed += (s, e) =>
                                {
                                    // Alpha falls linearly, so halfway through the duration it is
                                    // half of initialAlpha.
                                    byte newValue = (byte)(initialAlpha - initialAlpha * millisecondsElapsed / transitionDuration.TotalMilliseconds);

                                    if (animation.Widget == null
                                        || animation.CancellationToken.IsCancellationRequested
                                        || transitionDuration.TotalMilliseconds <= millisecondsElapsed)
                                    {
                                        StopTimer();
                                        return;
                                    }

                                    ApplicationContext.Current.Dispatcher.InvokeAsync(() => SetBackgroundAndTextFill(animation.Widget, newValue));
                                    // Elapsed time is counted in timer intervals, not measured, so
                                    // late ticks stretch the fade.
                                    millisecondsElapsed += timer.Interval;
                                };

                                // Cancelling the token stops the timer and collapses the widget
                                // from the cancelling thread.
                                animation.CancellationToken.Register(StopTimer);

                                timer.Start();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        StopTimer();
                    }

                    void StopTimer()
                    {
                        timer?.Stop();
                        timer?.Dispose();
                        timer = null;

                        if (animation?.Widget != null)
                        {
                            NWidget widget = animation.Widget;
                            // Runs synchronously, so the widget is collapsed before StopTimer
                            // returns, unlike the asynchronous alpha updates.
                            ApplicationContext.Current.Dispatcher.Invoke(() => widget.Visibility = ENVisibility.Collapsed);
                        }
                    }
                },
                cancellationToken: animation.CancellationToken);
            }
            catch (OperationCanceledException)
            {
                //ignore
            }
        }
    }
}
