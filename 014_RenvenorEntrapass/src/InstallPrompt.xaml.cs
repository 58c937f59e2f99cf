/*
 * Shows either the install panel or the already-installed panel, deciding which from the
 * application's install state. The state is checked again when the control loads and each time the
 * install state changes. The install button asks for installation, and the state change that
 * follows switches the panels. The already-installed panel also gets a tutorial image chosen from
 * the Windows version.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass
{
    public partial class InstallPrompt : UserControl
    {
        #region Constructors (1) 
        public InstallPrompt()
        {
            InitializeComponent();
            // The Loaded handler and the InstallStateChanged handler both call CheckInstallState,
            // so the right panel shows on first display and again after installing.
            this.Loaded += InstallPrompt_Loaded;
            this.InstallButton.Click += InstallButton_Click;

            // Monitor install state change events
            Application.Current.InstallStateChanged += OnInstallStateChanged;
        }
        #endregion Constructors 
        #region Methods (4) 
        private void OnInstallStateChanged(object sender, EventArgs e)
        {
            CheckInstallState();
        }

        private void InstallPrompt_Loaded(object sender, RoutedEventArgs e)
        {
            CheckInstallState();
        }
        private void CheckInstallState()
        {
            if (Application.Current.InstallState == InstallState.Installed)
            {
                // The application is already installed and running outside the browser,
                // display UI indicating that it is safe to close the browser now.
                this.InstallPanel.Visibility = Visibility.Collapsed;
                this.AlreadyInstalledPanel.Visibility = Visibility.Visible;
                CheckWindowsVersion();
            }
            else
            {
                // Display the install prompt UI.
                this.InstallPanel.Visibility = Visibility.Visible;
                this.AlreadyInstalledPanel.Visibility = Visibility.Collapsed;
            }
        }
        private void CheckWindowsVersion()
        {
            var Imagename = string.Empty;
            // On Windows NT, a version with Major >= 6 and Minor >= 2 (such as 6.2) picks the
            // Windows 8 picture, while 6.1 or any Major below 6 picks the Windows 7 picture.
            if (Environment.OSVersion.Platform.Equals(PlatformID.Win32NT))
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    if (Environment.OSVersion.Version.Minor >= 2)
                    {
                        //Win 8
                         Imagename = "/Renvenor.Entrapass;component/Images/Tutorial_w8-2.png";
                        
                    }
                    else
                    {
                        // win 7                            
                        Imagename = "/Renvenor.Entrapass;component/Images/Tutorial_w7-2.png";
                    }
                }
                else
                {
                   Imagename = "/Renvenor.Entrapass;component/Images/Tutorial_w7-2.png";
                }
                
            }
            this.AlreadyInstalledImage.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(Imagename, UriKind.Relative));
        }
        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            // The return value is ignored; the panels switch through InstallStateChanged once the
            // runtime changes the install state.
            Application.Current.Install();
        }
        #endregion Methods 
    }

}
