extern alias Desktop;

using System;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Desktop::Renvenor.Entrapass.Business.Queries.System;
using Indeed;
using Indeed.DataStorage;
using Indeed.Services;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Configuration;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.HardwareSetup;
using Renvenor.Entrapass.ViewModels.Login;
using Renvenor.Entrapass.ViewModels.Main;
using Renvenor.Entrapass.ViewModels.Operation;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's start as App runs it (its modules, the login window with the server
    /// list, the menus of the main shell, the logout at exit), against the SmartService stand-in.
    /// The windows and pages are WPF, which Mono cannot run: their view models are run here.
    /// </summary>
    public class StartAndLoginTests : IClassFixture<SmartServiceFixture>
    {
        private readonly SmartServiceFixture fixture;

        public StartAndLoginTests(SmartServiceFixture fixture)
        {
            this.fixture = fixture;
            SmartServiceFixture.StartClient(fixture.Server);
            RenvenorContext.Instance.Operator = Operator.Empty;
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
        }

        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!condition() && DateTime.UtcNow < deadline)
                Thread.Sleep(20);
            Assert.True(condition());
        }

        private static LoginInfoViewModel LogIn(string userName, string password)
        {
            var login = new LoginInfoViewModel { UserName = userName, Password = password };
            login.LoginCommand.Execute(null);
            WaitFor(() => !login.IsBusy);
            return login;
        }

        /// <summary>
        /// The server list starts with the configured server, whose version the stand-in tells;
        /// an address already listed or a server that does not answer is refused. (The callback of
        /// an answering server also holds the dialog of a too old one, a WPF window, which Mono
        /// cannot compile: that path is not run.)
        /// </summary>
        [Fact]
        public void ServerListChecksTheServerAgainstTheStandIn()
        {
            var login = new LoginInfoViewModel();
            WaitFor(() => RenvenorContext.Instance.OriginalSmartServiceVersion != null);
            Assert.Equal("3.0.0.0", RenvenorContext.Instance.OriginalSmartServiceVersion);
            var sites = login.MultiSites;
            Assert.True(sites.SelectedEndPointAddressInfo.IsDefault);
            Assert.Same(sites.SelectedEndPointAddressInfo, RenvenorContext.Instance.CurrentEndPointAddressInfo);

            sites.CreateEndpointCommand.Execute(null);
            var address = new Uri(fixture.Server.BaseAddress);
            sites.EndpointAdressText = "127.0.0.1";
            sites.EndpointPort = address.Port.ToString();
            sites.CurrentEditingEndpointAddressInfo.Path = "";
            sites.TestNewEndpointCommand.Execute(null);
            Assert.True(sites.ShowEndPointAlreadyExists);

            sites.EndpointPort = "1";
            sites.TestNewEndpointCommand.Execute(null);
            WaitFor(() => sites.ShowEndPointNotAccessible);
            Assert.False(sites.CurrentEditingEndpointAddressInfo.Approved);
            Assert.False(sites.IsButtonSaveVisible);
            Assert.Single(sites.EndPointAddressInfos);
        }

        /// <summary>
        /// The start reads the client's settings (the ServerConfig.xml shipped beside the program,
        /// pointed at the stand-in) before the login: the login's server list starts on its address,
        /// and the login reaches that server. (The configuration service finds the program's folder
        /// through Silverlight's Application.Host, which Mono cannot compile: the test's service runs
        /// the service's query on a folder of its own.)
        /// </summary>
        [Fact]
        public void TheStartReadsTheServerAddressBeforeTheLogin()
        {
            var folder = Path.Combine(Path.GetTempPath(), "desktop-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The memory storage keeps the list of the other tests' server (and their lists' handlers) for the process.
            IDataStorage servers = new MemoryStorage();
            servers.Remove(IsolatedStorageFileName.EndPointAddressInfos.ToString());
            LoginInfoViewModel login = null;
            try
            {
                var shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DesktopClient", "ServerConfig.xml"));
                File.WriteAllText(Path.Combine(folder, "ServerConfig.xml"), shipped.Replace("http://127.0.0.1:8801/SmartService", fixture.Server.SmartServiceAddress));
                ServiceProvider.Instance.Register<IConfigurationService>(c => new FolderConfiguration(new Uri(folder + "/").AbsoluteUri));
                ServerConfig.ServerConfigs.Clear();
                RenvenorContext.Instance.OriginalEndpointAddress = null;

                new LoadServerConfigQuery().Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();

                Assert.Equal(fixture.Server.SmartServiceAddress, ServerConfig.Get(ServerConfigKeys.MockEndPointServiceAddress));
                login = LogIn("admin", "admin");
                Assert.Equal(fixture.Server.SmartServiceAddress, login.MultiSites.SelectedEndPointAddressInfo.OriginalString);
                Assert.False(login.ErrorMessageIsVisible);
                Assert.True(fixture.Server.HasSession("admin"));
            }
            finally
            {
                login?.MultiSites.Dispose();
                servers.Remove(IsolatedStorageFileName.EndPointAddressInfos.ToString());
                Directory.Delete(folder, true);
            }
        }

        private sealed class FolderConfiguration : IConfigurationService
        {
            private readonly string folder;

            public FolderConfiguration(string folder)
            {
                this.folder = folder;
            }

            public IAsyncData<IRestResponse> GetConfig()
            {
                var query = typeof(BaseEntrapassRest).Assembly.GetType("Renvenor.Entrapass.Client.Services.Queries.Config.GetConfigRestQuery");
                return ((BaseEntrapassRest)Activator.CreateInstance(query, true)).Execute(folder);
            }
        }

        [Fact]
        public void LoginAsAdminPutsTheOperatorInTheContext()
        {
            var login = LogIn("admin", "admin");

            Assert.False(login.ErrorMessageIsVisible);
            var signedIn = RenvenorContext.Instance.Operator;
            Assert.Equal("1", signedIn.OperatorId);
            Assert.NotEqual(Guid.Empty, signedIn.SdKey);
            Assert.True(signedIn.IsMenuOperationEventEnabled);
            Assert.False(signedIn.IsMenuOperationCardEnabled);
            Assert.True(fixture.Server.HasSession("admin"));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheServersMessage()
        {
            var login = LogIn("admin", "wrong");

            // The view model is no longer busy just before it shows the error.
            WaitFor(() => login.ErrorMessageIsVisible);
            Assert.Equal("The user name or password is not valid.", login.ErrorMessage);
            Assert.Same(Operator.Empty, RenvenorContext.Instance.Operator);
        }

        [Fact]
        public void ChangePasswordAndForgottenPasswordReachTheServer()
        {
            LogIn("clerk", "clerk");
            var change = new ChangePasswordViewModel { OldPassword = "wrong", NewPassword = "clerk2" };
            change.ChangePasswordCommand.Execute(null);
            WaitFor(() => change.ErrorMessageIsVisible);
            Assert.Equal("The current password is not valid.", change.ErrorMessage);

            WindowResult? closed = null;
            change.OnClose.Subscribe(args => closed = args.WindowResult);
            change.OldPassword = "clerk";
            change.ChangePasswordCommand.Execute(null);
            WaitFor(() => closed != null);
            Assert.Equal(WindowResult.OK, closed);
            Assert.False(LogIn("clerk", "clerk2").ErrorMessageIsVisible);

            var forgotten = new ForgottenPasswordViewModel { Email = "nobody@example.com" };
            forgotten.SendCommand.Execute(null);
            WaitFor(() => !forgotten.IsBusy);
            Assert.Equal(ForgottenWindowStateEnum.Send, forgotten.ForgottenWindowState);

            forgotten.Email = "clerk@example.com";
            forgotten.SendCommand.Execute(null);
            WaitFor(() => forgotten.ForgottenWindowState == ForgottenWindowStateEnum.OK);
        }

        [Fact]
        public void MenusShowWhatTheRightsAllow()
        {
            LogIn("guard", "guard");

            var operation = new OperationInfoViewModel();
            Assert.Equal(new[] { TypeItemInfoView.EVENT, TypeItemInfoView.DOOR }, operation.DisplayedItemInfoViews.Select(item => item.Type).ToArray());
            Assert.Empty(new ConfigurationInfoViewModel().DisplayedItemInfoViews);
            Assert.Empty(new HardwareSetupInfoViewModel().DisplayedItemInfoViews);
        }

        [Fact]
        public void LogoutEndsTheSessionAndTheMainPageWelcome()
        {
            LogIn("night", "night");
            Assert.True(fixture.Server.HasSession("night"));
            var main = new MainViewModel();
            Assert.True(main.IsWelcomeMessageVisible);

            new LogoutCommand(RenvenorContext.Instance).Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();

            Assert.False(fixture.Server.HasSession("night"));
            Assert.Same(Operator.Empty, RenvenorContext.Instance.Operator);
            Assert.False(main.IsWelcomeMessageVisible);
        }
    }
}
