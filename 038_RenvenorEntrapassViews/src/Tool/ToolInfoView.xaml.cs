using System;
using System.Windows.Controls;
using Renvenor.Entrapass.Business.Queries.Packages;

namespace Renvenor.Entrapass.Views.Tool
{
    /// <summary>
    /// The tools page: which of the local video packages needs installing
    /// (GetLocalVideoPackageVersionQuery); no view model of the first commit is for this page.
    /// </summary>
    public partial class ToolInfoView : Page
    {
        public ToolInfoView()
        {
            InitializeComponent();
            new GetLocalVideoPackageVersionQuery().Execute().Subscribe(packages => DataContext = packages);
        }
    }
}
