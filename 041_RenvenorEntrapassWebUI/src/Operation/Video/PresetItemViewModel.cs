/*
 * View model for one PTZ preset entry, holding the preset model plus edit state and the name being
 * edited. It starts out not editing and with an empty name.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Operation.Video
{
public class PresetItemViewModel : ViewModelBase
{
    public PresetItemViewModel()
        : base()
    {
        IsEdit = false;
        CurrentName = String.Empty;
    }

    public IPtzPreset Model { get; set; }

    public bool IsEdit
    {
        get { return GetProperty<bool>("IsEdit"); }
        set { SetProperty(value, "IsEdit"); }
    }

    public string CurrentName
    {
        get { return GetProperty<string>("CurrentName"); }
        set { SetProperty(value, "CurrentName"); }
    }
}
}
