extern alias StandIn;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renvenor.Entrapass.Web.UI.Host;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Renvenor.Tests.WebUI
{
    /// <summary>
    /// The Web UI program run by its Main in an application domain of its own (so that it is the
    /// entry assembly, as the system list and check expect), against the SmartService stand-in,
    /// with the user space in a temp folder. Tests act on its window through a driver in that domain.
    /// </summary>
    public sealed class WebUiHost : IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "webui-" + Guid.NewGuid().ToString("N"));
        private readonly string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly Thread programThread;
        private readonly WebUiDriver driver;

        public WebUiHost()
        {
            Server.Start();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renvenor.Entrapass.Web.UI.Host.exe");
            var domain = AppDomain.CreateDomain("Web UI", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = program + ".config" });
            programThread = new Thread(() => domain.ExecuteAssembly(program));
            programThread.SetApartmentState(ApartmentState.STA);
            programThread.IsBackground = true;
            programThread.Start();
            driver = (WebUiDriver)domain.CreateInstanceAndUnwrap(typeof(WebUiDriver).Assembly.FullName, typeof(WebUiDriver).FullName);
            WaitFor(form => form.RootPanel.GetChildrenCount() > 0);
        }

        public StandIn::SmartService.Server Server { get; } = new StandIn::SmartService.Server();

        public string ConfigHome => configHome;

        /// <summary>
        /// Runs the function on the program's UI thread, in its domain (it must capture nothing).
        /// </summary>
        public T Run<T>(Func<MainForm, T> function) => driver.Run(function);

        public T Run<TArgument, T>(Func<MainForm, TArgument, T> function, TArgument argument) => driver.Run(function, argument);

        /// <summary>
        /// Waits until the condition, read on the program's UI thread, holds.
        /// </summary>
        public void WaitFor(Func<MainForm, bool> condition)
        {
            var until = DateTime.Now + Timeout;
            while (!driver.Run(condition))
            {
                Pause(until);
            }
        }

        public void WaitFor(Func<MainForm, string, bool> condition, string argument)
        {
            var until = DateTime.Now + Timeout;
            while (!driver.Run(condition, argument))
            {
                Pause(until);
            }
        }

        private void Pause(DateTime until)
        {
            var error = driver.Error;
            if (error != null)
            {
                throw new InvalidOperationException("The Web UI failed: " + error);
            }

            if (DateTime.Now > until)
            {
                throw new TimeoutException("The Web UI did not reach the expected state.");
            }

            Thread.Sleep(50);
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }

            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>The embedded resource of an image, such as a converter gives.</summary>
        public static Nevron.Nov.NEmbeddedResource Resource(object image) => ((image as Nevron.Nov.Graphics.NImage)?.ImageSource as Nevron.Nov.Graphics.NEmbeddedResourceImageSource)?.ResourceRef.Resource;

        /// <summary>The screen of that type on top of a tab's navigation (the last such tab).</summary>
        public static T Screen<T>(MainForm form) where T : class
            => form.MainTab.GetTabViewModels().Select(t => t.FirstItem.View?.Navigation.PeekView()).OfType<T>().LastOrDefault();

        /// <summary>
        /// From the system list: adds the stand-in as the system, then logs in as that operator and
        /// waits for the main shell.
        /// </summary>
        public void LogIn(string userName, string password)
        {
            WaitFor(form => Current(form) is Renvenor.Entrapass.Web.UI.Login.SystemView);
            Run(Type, new[] { "nameTextBox", "Stand-in" });
            Run(Type, new[] { "attachedServerTextBox", Server.BaseAddress });
            Run(Click, "okButton");
            WaitFor(form => Current(form) is Renvenor.Entrapass.Web.UI.Login.LoginView);
            Run(Type, new[] { "usernameTextBox", userName });
            Run(Type, new[] { "passwordTextBox", password });
            Run(Click, "okButton");
            WaitFor(form => form.MainTab != null && form.MainTab.GetTabViewModels().Any());
        }

        private static Renvenor.Entrapass.Web.UI.IView Current(MainForm form) => Field<Renvenor.Entrapass.Web.UI.IView>(form, "systemListView").Navigation.PeekView();

        private static bool Type(MainForm form, string[] fieldAndText)
        {
            Field<Nevron.Nov.UI.NTextBox>(Current(form), fieldAndText[0]).Text = fieldAndText[1];
            return true;
        }

        private static bool Click(MainForm form, string button)
        {
            Field<Nevron.Nov.UI.NButtonBase>(Current(form), button).DoClick();
            return true;
        }

        public void Dispose()
        {
            driver.Run(form =>
            {
                form.Close();
                return true;
            });
            programThread.Join(Timeout);
            Server.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
            if (Directory.Exists(configHome))
            {
                Directory.Delete(configHome, true);
            }
        }
    }

    /// <summary>
    /// Lives in the program's domain and calls into its main window on the UI thread.
    /// </summary>
    public class WebUiDriver : MarshalByRefObject
    {
        private bool watching;

        public string Error { get; private set; }

        public T Run<T>(Func<MainForm, T> function)
        {
            var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (form == null || !form.IsHandleCreated)
            {
                return default(T);
            }

            if (!watching)
            {
                watching = true;
                form.Invoke(new Action(() => Application.ThreadException += (s, e) => Error = e.Exception.ToString()));
            }

            return (T)form.Invoke(function, form);
        }

        public T Run<TArgument, T>(Func<MainForm, TArgument, T> function, TArgument argument)
            => Run(form => function(form, argument));

        public override object InitializeLifetimeService() => null;
    }

    /// <summary>
    /// Runs a class's tests in the order of their names.
    /// </summary>
    public class ByNameOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
            => testCases.OrderBy(t => t.TestMethod.Method.Name);
    }
}
