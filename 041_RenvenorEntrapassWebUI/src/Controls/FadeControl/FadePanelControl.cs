/*
 * Shows a message in a grey box that starts collapsed and is centred horizontally in its parent by
 * a layout formula, and fades that box out on request. The constructor builds the panel first and
 * then gets the animation from it, so the cancel and fade calls always act on the same panel.
 * FadeOut stops any running animation, awaits the new fade and then raises FadeStarted.
 */
using Renvenor.Entrapass.Web.UI.Mvvm;
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Shared;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.FadeControl
{
	public class FadePanelControl : ControlBase
	{
		private string text;

		private Animation animation;

		private NDockPanel mainPanel;

		private NLabel messageLabel;

		public ENVisibility MainPanelVisibility
		{
			get
			{
				return this.mainPanel.Visibility;
			}
			set
			{
				this.mainPanel.Visibility = value;
			}
		}

		public event EventHandler<EventArgs> FadeStarted;

		public FadePanelControl(string text)
		{
			this.text = text;
			this.InitializeComponents();
			// InitializeComponents must run first, because mainPanel is null until it has built
			// the panel.
			this.animation = this.mainPanel.Animation();
		}

		public void SetVisibility(bool visible)
		{
			this.mainPanel.Visibility = (visible ? ENVisibility.Visible : ENVisibility.Collapsed);
		}

		public void CancelAnimation()
		{
			this.animation.Cancel();
		}

		public async void FadeOut(TimeSpan transitionDuration, TimeSpan? delayDuration = default(TimeSpan?), byte resetValue = 255)
		{
			// Cancelling first stops any earlier fade before this one begins on the same
			// animation.
			this.animation.Cancel();
			await this.animation.FadeOutAsync(transitionDuration, delayDuration, resetValue);
			// The event is raised only once the awaited fade task has finished, not when the fade
			// begins.
			this.FadeStarted?.Invoke(this, EventArgs.Empty);
		}

		public override NWidget GetWidget()
		{
			return this.mainPanel;
		}

		private void InitializeComponents()
		{
			this.messageLabel = new NLabel(this.text)
			{
				PreferredWidth = 200.0,
				TextWrapMode = ENTextWrapMode.WordWrap,
				TextAlignment = ENContentAlignment.MiddleCenter
			};
			// The panel starts collapsed, so nothing shows until SetVisibility(true) or
			// MainPanelVisibility makes it visible.
			this.mainPanel = new NDockPanel
			{
				Visibility = ENVisibility.Collapsed,
				UserClass = "GreyBox",
				Y = 25.0,
				Padding = new NMargins(15.0)
			};
			this.mainPanel.SetFx(NBoxElement.WidthProperty, "DesiredWidth");
			this.mainPanel.SetFx(NBoxElement.HeightProperty, "DesiredHeight");
			// For example, a parent 600 wide and a panel 230 wide give X = 300 - 115 = 185.
			this.mainPanel.SetFx(NBoxElement.XProperty, "$Parent.Width/2 - Width/2");
			this.mainPanel.Add(this.messageLabel, ENDockArea.Center);
		}
	}
}
