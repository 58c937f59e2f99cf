/*
 * Base for change-tracked objects: only subclasses can set IsChanged, and every set raises
 * IsChangedChanged, even when the value stays the same; AcceptChanges does nothing here.
 */
using System;
using System.ComponentModel;

namespace Renvenor.Entrapass.Web.UI.TrackChanges;

public abstract class TrackChangesBase : Disposable, IChangeTracking
{
	private bool isChanged;

	public bool Paused { get; set; }

	public bool IsChanged
	{
		get
		{
			return isChanged;
		}
		protected set
		{
			isChanged = value;
			this.IsChangedChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public event EventHandler IsChangedChanged;

	public TrackChangesBase()
	{
	}

	public virtual void AcceptChanges()
	{
	}

	public virtual void Dispose()
	{
		base.Dispose();
	}
}
