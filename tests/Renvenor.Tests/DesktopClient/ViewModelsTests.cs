extern alias Desktop;

using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Indeed.Services;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels;
using Renvenor.Entrapass.ViewModels.Commands.StandardErrorNotifier;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Login.Messaging;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The desktop client's view models started as App does (Business, Client and ViewModels modules),
    /// against the SmartService stand-in. The window and navigation services are WPF types, which
    /// Mono cannot load: what they show is not run here.
    /// </summary>
    public class ViewModelsTests : IClassFixture<SmartServiceFixture>
    {
        public ViewModelsTests(SmartServiceFixture fixture)
        {
            ServerConfig.Set(ServerConfigKeys.EndPointServiceAddress, fixture.Server.SmartServiceAddress);
            Desktop::Renvenor.Entrapass.Business.Module.Initialize();
            Entrapass.Client.Module.Initialize();
            Entrapass.ViewModels.Module.Initialize();
        }

        /// <summary>
        /// A refused request comes as the server's error, not as an exception; the notifier's error
        /// dialog shows the server's message. (The dialog is opened through the WPF window service,
        /// which Mono cannot load.)
        /// </summary>
        [Fact]
        public async Task ServerErrorShowsAsTheNotifiersMessage()
        {
            var answer = await ServiceProvider.Instance.Resolve<IDoorService>().ArmDoorById(Guid.NewGuid(), "1")
                .Timeout(TimeSpan.FromSeconds(30));

            var error = Assert.IsType<StandardErrorDTO>(answer);
            var dialog = BaseStandardErrorNotifier.ErrorDialog(answer);
            Assert.Equal(DialogWindowMode.Error, dialog.Mode);
            Assert.Equal(error.Message, dialog.Content);
            Assert.Null(BaseStandardErrorNotifier.ErrorDialog(RestResponse.Empty));
        }

        [Fact]
        public void ModulesRegisterTheContextsTheViewModelsResolve()
        {
            Assert.Same(RenvenorContext.Instance, ServiceProvider.Instance.ResolveNamed<IContext>("RenvenorContext"));
            Assert.Same(new SelectableViewModel<string>().RenvenorContext, RenvenorContext.Instance);
            Assert.NotNull(LoginMessagingService.Instance);
            Assert.Same(LoginMessagingService.Instance, LoginMessagingService.Instance);
        }
    }
}
