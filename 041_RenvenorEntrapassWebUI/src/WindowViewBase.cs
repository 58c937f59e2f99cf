/*
 * Base for views hosted in a native window: the view name doubles as the title, and every
 * IsDirtyChanged is mirrored into NativeWindowViewModel.IsDirty.
 */
using System;

using Nevron.Nov.UI;

using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Navigations;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI
{
	/// <summary>
	/// Represents the base view, shown in a <seealso cref="NWindow"/>.
	/// </summary>
	public abstract class WindowViewBase : ViewBase
	{
		#region Constructors
		protected WindowViewBase(string viewName) : base(viewName)
		{
			this.Title = viewName;
			this.IsDirtyChanged += View_IsDirtyChanged;
		}

		#endregion

		#region Properties

		public NativeWindowViewModel NativeWindowViewModel
		{
			get;
			set;
		}

		#endregion
		

		#region Public Methods


		public virtual void Showing()
		{
        }
        #endregion

        #region Private Methods

		private void View_IsDirtyChanged(object sender, EventArgs e)
		{
			// NativeWindowViewModel must be assigned before the view first becomes dirty or a
			// tracker changes; otherwise this throws NullReferenceException.
			this.NativeWindowViewModel.IsDirty = this.IsDirty;
		}

		#endregion
	}
}
