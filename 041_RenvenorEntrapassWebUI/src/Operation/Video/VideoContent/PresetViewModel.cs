/*
 * Holds two preset-editing flags, whether edit controls are shown and whether adding is enabled,
 * read and written through the base class's GetProperty/SetProperty. A new instance starts with
 * edit controls hidden and adding enabled.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;

namespace Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent
{
    [ExcludeFromCodeCoverage]
    public class PresetViewModel : ViewModelBase
    {
        public PresetViewModel()
        {
            this.ShowEditControls = false;
            this.IsAddEnabled = true;
        }


        public bool ShowEditControls
        {
            get { return GetProperty<bool>(); }
            set { SetProperty( value ); }
        }

        public bool IsAddEnabled
        {
            get { return GetProperty<bool>(); }
            set { SetProperty( value ); }
        }
    }
}
