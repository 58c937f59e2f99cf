extern alias Desktop;

using System;
using System.Reactive.Linq;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.ViewModels.Login;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The stand-in with a field technician who may work in two accounts; the second holds no
    /// card menu right.
    /// </summary>
    public class TechnicianFixture : SmartServiceFixture
    {
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>5</ID><OperatorID>5</OperatorID><UserName>tech</UserName><Password>tech</Password><OperatorName>Field technician</OperatorName><LanguageCode>en</LanguageCode><OperationUserMenu>Enable</OperationUserMenu><TechnicianLoginAccounts><TechnicianLoginAccount><AccountID>11</AccountID><AccountName>North</AccountName></TechnicianLoginAccount><TechnicianLoginAccount><AccountID>12</AccountID><AccountName>South</AccountName></TechnicianLoginAccount></TechnicianLoginAccounts></Operator>
  </Operators>
  <Resource Path=""GetIsManagedAccess"" Single=""true"">
    <IsManagedAccess><SmartServiceVersion>3.0.0.0</SmartServiceVersion><ConnectionName>Stand-in</ConnectionName></IsManagedAccess>
  </Resource>
</Seed>";

        public TechnicianFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The technician account window: a field technician switches its session to one of its
    /// accounts. (Its logout closes the window it is given, a WPF type, which Mono cannot
    /// compile: that path is not run.)
    /// </summary>
    public class TechnicianAccountTests : IClassFixture<TechnicianFixture>
    {
        public TechnicianAccountTests(TechnicianFixture fixture)
        {
            SmartServiceFixture.StartClient(fixture.Server);
            RenvenorContext.Instance.OriginalEndpointAddress = fixture.Server.BaseAddress;
            RenvenorContext.Instance.CurrentEndPointAddressInfo = null;
            new LoginCommand(RenvenorContext.Instance, "tech", "tech").Execute().Wait();
        }

        /// <summary>
        /// The window's switch command goes through Indeed's ObserveOnDispatcher (its CanExecute),
        /// which Mono does not implement: the test runs what the command runs, the Business switch
        /// and the window's answer handler (internal to the view models).
        /// </summary>
        [Fact]
        public void SwitchToAnAccountSetsTheOperatorsCurrentAccount()
        {
            var window = new TechnicianAccountViewModel();
            Assert.Equal(new[] { "North", "South" }, window.Accounts.ConvertAll(a => a.AccountName).ToArray());
            WindowResult? closed = null;
            window.OnClose.Subscribe(args => closed = args.WindowResult);

            var answer = new FieldTechAccountsCommand(window.Accounts[1]).Apply(RenvenorContext.Instance).Wait();
            var handler = typeof(TechnicianAccountViewModel).Assembly.GetType("Renvenor.Entrapass.ViewModels.Commands.Operators.HandleTechSwitchAccountResponseCommand");
            handler.GetMethod("Apply", new[] { typeof(TechnicianAccountViewModel) }).Invoke(Activator.CreateInstance(handler, answer), new object[] { window });

            var signedIn = RenvenorContext.Instance.Operator;
            Assert.Equal("12", signedIn.CurrentAccount.ID);
            Assert.Equal(12, signedIn.AccountID);
            Assert.Equal(WindowResult.OK, closed);
        }
    }
}
