extern alias Desktop;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Desktop::Renvenor.Entrapass.Business.Commands.Operators;
using Desktop::Renvenor.Entrapass.Business.Contexts;
using Desktop::Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Enums;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.ViewModels.Configuration.AccessLevel;
using Renvenor.Entrapass.ViewModels.Configuration.Operators;
using Renvenor.Entrapass.ViewModels.Configuration.Site;
using Renvenor.Entrapass.ViewModels.Enums;
using Xunit;

namespace Renvenor.Tests.DesktopClient
{
    /// <summary>
    /// The SmartService stand-in with the records of the access levels, operators and site
    /// configuration screens: a site with two doors, a schedule and a template of its doors.
    /// </summary>
    public sealed class AccessLevelsAndOperatorsFixture : SmartServiceFixture
    {
        private const string Seed = @"<Seed>
  <Operators>
    <Operator><ID>1</ID><OperatorID>1</OperatorID><UserName>admin</UserName><Password>admin</Password><OperatorName>Administrator</OperatorName><LanguageCode>en</LanguageCode></Operator>
  </Operators>
  <Resource Path=""ObjectDescriptions"">
    <ObjectDescription><ID>1</ID><PrimaryName>Access level name</PrimaryName><SecondaryName>Second name</SecondaryName></ObjectDescription>
  </Resource>
  <Resource Path=""Sites"" List=""Light"" Component=""53 Site"">
    <Site><ID>1</ID><Description>Main site</Description></Site>
  </Resource>
  <Resource Path=""Sites/1/Doors"" List=""Light"">
    <Door><ID>1</ID><Description>Front door</Description></Door>
    <Door><ID>2</ID><Description>Back door</Description></Door>
  </Resource>
  <Resource Path=""Schedules"" List=""Light"" OwnedBy=""SiteID"" Component=""52 Schedule"">
    <Schedule><ID>1</ID><Description1>Always</Description1><SiteID>1</SiteID><Extended>false</Extended></Schedule>
    <Schedule><ID>2</ID><Description1>Office hours</Description1><SiteID>1</SiteID><Extended>false</Extended></Schedule>
  </Resource>
  <Resource Path=""FloorGroups"" List=""Light"" OwnedBy=""SiteID"" />
  <Resource Path=""AccessLevelsTemplate"" List=""AccessLevelsTemplateList"" Filter=""dataroot=SiteID"">
    <AccessLevelTemplate><ID>1</ID><DoorID>1</DoorID><SiteID>1</SiteID><ExtendedSchedule>false</ExtendedSchedule></AccessLevelTemplate>
    <AccessLevelTemplate><ID>2</ID><DoorID>2</DoorID><SiteID>1</SiteID><ExtendedSchedule>false</ExtendedSchedule></AccessLevelTemplate>
  </Resource>
  <Resource Path=""AccessLevels"" List=""Light"" OwnedBy=""GatewaySiteID"">
    <AccessLevel><ID>1</ID><GatewaySiteID>1</GatewaySiteID><PrimaryName>All doors</PrimaryName><AllValid>true</AllValid><AllSchedule>1</AllSchedule><AllFloorGroup>0</AllFloorGroup></AccessLevel>
  </Resource>
  <Resource Path=""SecurityLevels"" List=""Light"">
    <SecurityLevel><ID>1</ID><Description>Installer</Description></SecurityLevel>
    <SecurityLevel><ID>2</ID><Description>Guard</Description></SecurityLevel>
  </Resource>
  <Resource Path=""Workspaces"" List=""Light"">
    <Workspace><ID>1</ID><Description>All</Description></Workspace>
    <Workspace><ID>2</ID><Description>Lobby</Description></Workspace>
  </Resource>
  <Resource Path=""OperatorInfos"" PutAnswersId=""true"" Component=""45 Operator"" IdElement=""OperatorID"">
    <OperatorInfo><ID>1</ID><OperatorID>1</OperatorID><OperatorName>Administrator</OperatorName><OperatorLoginName>admin</OperatorLoginName><FkOperatorConfig>1</FkOperatorConfig><FkOperatorFilter>1</FkOperatorFilter></OperatorInfo>
  </Resource>
  <Resource Path=""OperatorPictures"" Pictures=""true"" />
  <Resource Path=""Clusters"" Component=""38 Cluster"" Columns=""DESCRIPTION=PrimaryName"">
    <Cluster><ID>1</ID><PrimaryName>Head office</PrimaryName><SecondaryName>Siege social</SecondaryName></Cluster>
  </Resource>
</Seed>";

        public AccessLevelsAndOperatorsFixture()
            : base(Seed)
        {
        }
    }

    /// <summary>
    /// The access level, operator and site configuration view models started as App does, with the
    /// operator logged in by the login command, against the SmartService stand-in. The windows they
    /// open go through the WPF window service, which Mono cannot load: the tests act on the window
    /// view models as the screens' commands build them.
    /// </summary>
    public class AccessLevelsAndOperatorsTests : IClassFixture<AccessLevelsAndOperatorsFixture>
    {
        public AccessLevelsAndOperatorsTests(AccessLevelsAndOperatorsFixture fixture)
        {
            SmartServiceFixture.StartClient(fixture.Server);
            new LoginCommand(RenvenorContext.Instance, "admin", "admin").Execute().Timeout(TimeSpan.FromSeconds(30)).Wait();
        }

        private static async Task Until(Func<bool> condition)
        {
            for (var waited = 0; !condition(); waited += 50)
            {
                Assert.True(waited < 30000, "timed out");
                await Task.Delay(50);
            }
        }

        private static Task<WindowResultArgs> Closing(Entrapass.ViewModels.ChildWindowViewModelBase window)
        {
            return window.OnClose.FirstAsync().Timeout(TimeSpan.FromSeconds(30)).ToTask();
        }

        /// <summary>
        /// A new access level gets the site's template doors (as the add command builds it); one
        /// door is given a schedule, and the list loaded again shows it with its doors and schedule.
        /// </summary>
        [Fact]
        public async Task AccessLevelWithDoorsAndScheduleIsAddedAndReadBack()
        {
            var accessLevels = new AccessLevelViewModel();
            await Until(() => accessLevels.CurrentAccessLevelItems != null && accessLevels.SchedulesList.Count == 2 && accessLevels.Templates.Length == 2);
            Assert.Equal("All doors", accessLevels.CurrentAccessLevel.Name);
            Assert.Equal(new[] { "Back door", "Front door" }, accessLevels.CurrentAccessLevelItems.Select(i => i.DoorInfo.Description));
            var site = accessLevels.SelectedGatewaySiteInfo;
            var accessLevel = new AccessLevelInfo(site.IsGlobal) { GatewaySiteId = site.Id, PrimaryName = "Night staff" };
            accessLevel.AccessLevelItems.AddRange(accessLevels.Templates.Select((t, i) => new AccessLevelItemInfo(site.IsGlobal)
            {
                Id = (i + 1).ToString(), DoorID = t.DoorId, ScheduleID = "0", FloorGroupID = "0", AllowExtendedSchedule = t.IsExtendedSchedule
            }));
            var window = new AccessLevelDetailsViewModel
            {
                CurrentAccessLevel = accessLevel, WindowMode = ChildWindowMode.Add, SchedulesList = accessLevels.SchedulesList, CurrentGatewaySiteInfo = site
            };
            window.Load();
            await Until(() => window.DescriptionPrimaryName != null);
            Assert.Equal("Access level name", window.DescriptionPrimaryName);
            window.CurrentAccessLevel.AccessLevelItems[1].ScheduleInfo = accessLevels.SchedulesList.Single(s => s.PrimaryName == "Office hours");
            var closed = Closing(window);

            window.Save();

            var result = await closed;
            Assert.Equal(WindowResult.OK, result.WindowResult);
            accessLevels.AutoSelectAccessLevelId = (string)result.Value;
            accessLevels.RegenerateAccessInfoList();
            await Until(() => accessLevels.AccessLevelInfoList.Count == 2 && accessLevels.CurrentAccessLevelItems != null
                              && accessLevels.CurrentAccessLevel.Id == (string)result.Value);
            Assert.Equal(new[] { "All doors", "Night staff" }, accessLevels.AccessLevelInfoList.Select(a => a.PrimaryName));
            var items = accessLevels.CurrentAccessLevelItems.ToList();
            Assert.Equal(new[] { "Front door", "Back door" }, items.Select(i => i.DoorInfo.Description));
            Assert.Null(items[0].ScheduleInfo);
            Assert.Equal("Office hours", items[1].ScheduleInfo.PrimaryName);
        }

        /// <summary>
        /// An operator added in the operator window with a security level and a workspace is
        /// listed by the operators' screen and loaded with them.
        /// </summary>
        [Fact]
        public async Task OperatorWithSecurityLevelAndWorkspaceIsAdded()
        {
            var operators = new OperatorsViewModel();
            await Until(() => operators.OperatorRows != null && operators.SecurityLevels != null && operators.Workspaces != null);
            Assert.Equal(new[] { "Administrator" }, operators.OperatorRows.Select(o => o.OperatorName));
            var window = new OperatorWindowViewModel(new OperatorItemInfo(new OperatorInfoDTO()), ChildWindowMode.Add);
            await Until(() => window.SecurityLevels != null && window.Workspaces != null);
            window.CurrentOperator.OperatorName = "Night guard";
            window.CurrentOperator.OperatorLoginName = "night";
            window.CurrentOperator.OperatorPassword = "night";
            window.CurrentOperator.FkOperatorConfig = window.SecurityLevels.Single(l => l.Description == "Guard").Id;
            window.CurrentOperator.FkOperatorFilter = window.Workspaces.Single(w => w.Description == "Lobby").Id;
            var closed = Closing(window);

            window.Save();

            Assert.Equal(WindowResult.OK, (await closed).WindowResult);
            operators.LoadOperatorsList(true);
            await Until(() => operators.OperatorRows.Count == 2);
            Assert.Equal(new[] { "Administrator", "Night guard" }, operators.OperatorRows.Select(o => o.OperatorName));
            // Selecting a row clears the operator's thumbnail (a WPF image, which Mono cannot
            // load) before it loads the operator as below.
            operators.LoadOperatorItem(operators.OperatorRows.Single(o => o.OperatorName == "Night guard").OperatorID.ToString());
            await Until(() => operators.CurrentOperator != null && operators.CurrentOperator.OperatorName == "Night guard");
            Assert.Equal("night", operators.CurrentOperator.OperatorLoginName);
            Assert.Equal(2, operators.CurrentOperator.FkOperatorConfig);
            Assert.Equal(2, operators.CurrentOperator.FkOperatorFilter);
        }

        /// <summary>
        /// The operators' list filtered by e-mail while its operators have none (the seed's
        /// administrator): they are left out of the list.
        /// </summary>
        [Fact]
        public async Task OperatorsWithoutEmailAreLeftOutByTheEmailFilter()
        {
            var operators = new OperatorsViewModel();
            await Until(() => operators.OperatorRows != null);

            operators.SelectedFilter = operators.Filters.Single(f => f.Item1 == "EMAIL");

            Assert.Empty(operators.OperatorRows);
        }

        /// <summary>
        /// The site configuration page's view model, loaded as the page's Loaded event does.
        /// </summary>
        private static ConfigurationSiteViewModel Loaded(ConfigurationSiteViewModel sites)
        {
            sites.LoadPage();
            return sites;
        }

        /// <summary>
        /// The site configuration lists the sites without their connections; a site renamed there
        /// is saved (as its save command does once the names are valid) and listed by its new name.
        /// Its save and cancel commands' CanExecute goes through Indeed's ObserveOnDispatcher, which
        /// Mono does not implement.
        /// </summary>
        [Fact]
        public async Task SiteConfigurationIsChanged()
        {
            var sites = Loaded(new ConfigurationSiteViewModel());
            await Until(() => sites.SelectedCluster != null && sites.SelectedCluster.ClusterInfo != null);
            Assert.Equal(0, sites.SelectedCluster.NumberOfConnections);
            sites.SelectedCluster.ClusterInfo.PrimaryName = "Main office";
            Assert.True(sites.SelectedCluster.HasChanged);
            var saved = false;

            sites.SelectedCluster.SaveCluster(_ => saved = true, _ => { });

            await Until(() => saved);
            var reloaded = Loaded(new ConfigurationSiteViewModel());
            await Until(() => reloaded.SelectedCluster != null);
            Assert.Equal("Main office", reloaded.SelectedCluster.Description);
        }
    }
}
