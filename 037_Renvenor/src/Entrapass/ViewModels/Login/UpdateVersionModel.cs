/*
 * Shows the classic-mode option when either of two server config flags is set, and gives a link
 * one folder above the application's source.
 */
using System;
using System.Windows;
using Renvenor.Entrapass.Configuration;

namespace Renvenor.Entrapass.ViewModels.Login
{
    public class UpdateVersionModel : ChildWindowViewModelBase
    {
        public bool ClassicModeEnabledVisible => ServerConfig.QAModeEnabled || ServerConfig.V7ModeEnabled;
        public string UpdateLink => new Uri(System.Windows.Application.Current.Host.Source, "..").AbsoluteUri;
    }
}
