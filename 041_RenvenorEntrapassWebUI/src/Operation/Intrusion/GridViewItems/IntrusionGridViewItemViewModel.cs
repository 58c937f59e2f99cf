using Nevron.Nov.Graphics;
using System.ComponentModel;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.Web.UI.Operation.Intrusion.GridViewItems
{
    /// <summary>
    /// Base for intrusion grid rows. It subscribes to the model's PropertyChanged and picks the
    /// row's icons once, when the row is created.
    /// </summary>
    public abstract class IntrusionGridViewItemViewModel : ViewModelBase
    {
        protected abstract void Model_PropertyChanged(object sender, PropertyChangedEventArgs e);
        
        protected abstract void SetStatus();

        public IntrusionGridViewItemViewModel(PanelComponentStateItemModel model)
        {
            Model = model;
            // The row stays subscribed to the model for as long as the model lives, because no
            // code here removes this handler.
            Model.PropertyChanged += Model_PropertyChanged;

            // This runs before any derived constructor body. A derived lightImage field is
            // therefore still false during this first call, so those rows call it again.
            SetStatus();
        }


        public PanelComponentStateItemModel Model { get; }


        public NImage StatusImage { get => GetProperty<NImage>(); set => SetProperty(value: value); }

        public NImage SubStatusImage { get => GetProperty<NImage>(); set => SetProperty(value: value); }
    }
}
