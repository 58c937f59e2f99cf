/*
 * Defines a page view model for help information that adds no state or behaviour beyond what
 * ViewModelPage provides, and its constructor does nothing.
 */
using Indeed.ViewModels;
using Renvenor.Entrapass.Framework.Contexts;
using ImageTools;
using Renvenor.Entrapass.Framework.Resources;
using System.ComponentModel.DataAnnotations;
using Renvenor.Entrapass.Entities;
using System.Reactive.Linq;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.ViewModels.Login;
using System.Windows.Media.Animation;
using Indeed.Services;
using Renvenor.Entrapass.Framework.Services;
using Renvenor.Entrapass.ViewModels.Enums;
using System.Windows.Controls;
using Indeed.Commands;
using System.Windows;

namespace Renvenor.Entrapass.ViewModels.Help
{
    public class HelpInfoViewModel : ViewModelPage
    {
        public HelpInfoViewModel()
        {
            
        }
    }
}
