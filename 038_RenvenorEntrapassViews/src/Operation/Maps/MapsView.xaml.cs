using System;
using System.Windows.Controls;
using Renvenor.Entrapass.ViewModels.Operation.Maps;

namespace Renvenor.Entrapass.Views.Operation.Maps
{
    /// <summary>
    /// The maps page over MapsViewModel: the maps (loaded when the page is shown) and the chosen
    /// map's objects at their places with their components' states.
    /// </summary>
    public partial class MapsView : Page
    {
        public MapsView()
        {
            InitializeComponent();
            var viewModel = new MapsViewModel();
            DataContext = viewModel;
            Loaded += (sender, e) => viewModel.GetListOfMaps();
            MapList.SelectionChanged += (sender, e) =>
            {
                if (viewModel.SelectedMap != null)
                {
                    viewModel.LoadSelectedMap().Subscribe(objects =>
                    {
                        foreach (var graphicObject in objects)
                        {
                            graphicObject.SetActualXPosition(1);
                            graphicObject.SetActualYPosition(1);
                        }
                    });
                }
            };
        }
    }
}
