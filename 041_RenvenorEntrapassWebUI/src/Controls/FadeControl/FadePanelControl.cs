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
	/// <summary>
	/// Message panel centred horizontally in its parent that can fade out; it starts collapsed.
	/// </summary>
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

		/// <summary>
		/// The animation is taken from the panel after it is built, so InitializeComponents has to
		/// run first.
		/// </summary>
		public FadePanelControl(string text)
		{
			this.text = text;
			this.InitializeComponents();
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

		/// <summary>
		/// Any running fade is cancelled before a new one starts, so repeated calls don't overlap.
		/// As this is async void, the caller can't await it, and FadeStarted is raised only once
		/// the fade has finished.
		/// </summary>
		public async void FadeOut(TimeSpan transitionDuration, TimeSpan? delayDuration = default(TimeSpan?), byte resetValue = 255)
		{
			this.animation.Cancel();
			await this.animation.FadeOutAsync(transitionDuration, delayDuration, resetValue);
			this.FadeStarted?.Invoke(this, EventArgs.Empty);
		}

		public override NWidget GetWidget()
		{
			return this.mainPanel;
		}

		private void InitializeComponents()
		{
			FadePanelControl fadePanelControl = this;
			NLabel nLabel = new NLabel(this.text);
			((NBoxElement)nLabel).PreferredWidth = 200.0;
			nLabel.TextWrapMode = ENTextWrapMode.WordWrap;
			nLabel.TextAlignment = ENContentAlignment.MiddleCenter;
			fadePanelControl.messageLabel = nLabel;
			FadePanelControl fadePanelControl2 = this;
			NDockPanel nDockPanel = new NDockPanel
			{
				Visibility = ENVisibility.Collapsed
			};
			((NElement)nDockPanel).UserClass = "GreyBox";
			((NBoxElement)nDockPanel).Y = 25.0;
			((NBoxElement)nDockPanel).Padding = new NMargins(15.0);
			fadePanelControl2.mainPanel = nDockPanel;
			((NElement)this.mainPanel).SetFx(NBoxElement.WidthProperty, "DesiredWidth");
			((NElement)this.mainPanel).SetFx(NBoxElement.HeightProperty, "DesiredHeight");
			((NElement)this.mainPanel).SetFx(NBoxElement.XProperty, "$Parent.Width/2 - Width/2");
			this.mainPanel.Add((NWidget)(object)this.messageLabel, ENDockArea.Center);
		}
	}
}
