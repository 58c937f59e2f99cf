using System;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Maps;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Maps;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Operation.Maps.Configuration;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// The map window: adds, clones or edits a map; the server's answer closes it (with the map's
    /// id, through the Handle*MapResponseCommand of the mode).
    /// </summary>
    public class MapWindowViewModel : ChildWindowViewModelBase
    {
        public ChildWindowMode WindowMode
        {
            get { return GetValue(() => WindowMode); }
            set { SetValue(() => WindowMode, value); }
        }

        public GraphicConfigurationViewModel Map
        {
            get { return GetValue(() => Map); }
            set { SetValue(() => Map, value); }
        }

        public ICommand SaveCommand
        {
            get { return CommandProvider.Get("SaveCommand", () => Save()); }
        }

        /// <summary>
        /// An added or cloned map is saved as a new one, an edited one over the stored one.
        /// </summary>
        public void Save()
        {
            var asNew = WindowMode == ChildWindowMode.Add || Map.CloneMode;
            IsBusy = true;
            new SaveGraphicCommand(Map.Graphic, asNew, RenvenorContext)
                .Execute()
                .AttachErrorHandling(this, true, "SaveCommand")
                .Subscribe(response => HandleResponse(response, asNew), err =>
                {
                    IsBusy = false;
                    HandleResponse(((RestResponseException)err).RestResponse, asNew);
                });
        }

        private void HandleResponse(IRestResponse response, bool asNew)
        {
            if (asNew)
            {
                new HandleAddMapResponseCommand(response).Apply(this);
            }
            else
            {
                new HandleEditMapResponseCommand(response).Apply(this);
            }
        }
    }
}
