using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Plugin.CurrentActivity;
using SyvaNix.Droid;
using SyvaNix.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyvaNix.Tests
{
    /// <summary>
    /// Before any test: a settings folder of the tests' own, and the service stand-in on a free
    /// loopback port that RENVEVO_SERVICE_URL points at.
    /// </summary>
    internal static class Harness
    {
        public static string ServiceUrl;

        [ModuleInitializer]
        internal static void Init()
        {
            var home = Path.Combine(Path.GetTempPath(), "syvanix-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ServiceUrl = $"http://127.0.0.1:{port}/RenveVoRest/api/v2/renvevo/";
            Environment.SetEnvironmentVariable("RENVEVO_SERVICE_URL", ServiceUrl);
            var service = typeof(Backoffice).Assembly.EntryPoint;
            new Thread(() => service.Invoke(null, new object[] { new[] { "--urls", $"http://127.0.0.1:{port}" } })) { IsBackground = true }.Start();
            using (var client = new HttpClient())
                for (var i = 0; i < 100; i++)
                {
                    try
                    {
                        client.GetAsync(ServiceUrl + "Downline/none/202612/").Wait();
                        return;
                    }
                    catch (AggregateException)
                    {
                        Thread.Sleep(100);
                    }
                }
        }

        /// <summary>
        /// A first start: every setting back at its default.
        /// </summary>
        public static void ClearSettings()
        {
            Settings.PerformedInitialSetup = false;
            Settings.UseFingerprintScanner = false;
            Settings.UseMapsWhenAvailable = true;
            Settings.SendUsageStatistics = false;
            Settings.ShouldSaveUserName = false;
            Settings.SavedUserName = "";
            Settings.SavedPassword = "";
            Settings.MainSettings = "";
        }
    }

    /// <summary>
    /// The app on the device stand-in, started by its launcher activity and driven through
    /// Xamarin.Forms' public controller calls.
    /// </summary>
    internal static class Ui
    {
        public static void Start(bool reader = true)
        {
            Phone.Screen = TextWriter.Null;
            if (reader)
            {
                new MainActivity().PerformCreate(null);
                return;
            }
            // A device without a fingerprint reader: no activity hosts the plug-in's dialog.
            CrossCurrentActivity.Current.Activity = null;
            Forms.Init(new Android.App.Activity(), null);
            Phone.Start(new App());
        }

        public static Page Page => Phone.CurrentPage;

        public static T Find<T>(Func<T, bool> match = null) where T : Element =>
            Page.Descendants().OfType<T>().Where(e => !(e is VisualElement v) || v.IsVisible).First(e => match == null || match(e));

        public static Label Label(string text) => Find<Label>(l => l.Text == text);

        public static void Idle() => Phone.RunUntilIdle();

        public static void Type(int entry, string text)
        {
            Page.Descendants().OfType<Entry>().ElementAt(entry).Text = text;
        }

        public static void Click(string text)
        {
            Find<Button>(b => b.Text == text).SendClicked();
            Idle();
        }

        public static void Tap(View view)
        {
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view);
            Idle();
        }

        public static void Toolbar(string text)
        {
            ((IMenuItemController)Page.ToolbarItems.First(t => t.Text.StartsWith(text))).Activate();
            Idle();
        }

        public static void Row(int index)
        {
            Find<ListView>().NotifyRowTapped(index, null);
            Idle();
        }

        /// <summary>
        /// Taps a month of 2026 on the periods page: 0 is December.
        /// </summary>
        public static void Period(int month)
        {
            Find<ListView>().NotifyRowTapped(0, month, null);
            Idle();
        }

        public static object[] Rows => Find<ListView>().ItemsSource.Cast<object>().ToArray();

        public static string Dialog => Phone.OpenPrompt == null ? null : string.Join(" / ", Phone.OpenPrompt.Lines);

        public static void Answer(string button)
        {
            Phone.OpenPrompt.Choose(button);
            Idle();
        }

        /// <summary>
        /// Signs Ann in on a fresh start and opens the periods page.
        /// </summary>
        public static void SignIn(string user = "ann.carter", string password = "Spring2026")
        {
            Harness.ClearSettings();
            Settings.PerformedInitialSetup = true;
            Start();
            Type(0, user);
            Type(1, password);
            Click("Login");
        }

        /// <summary>
        /// Signs in, picks December 2026 and taps the menu entry with this title.
        /// </summary>
        public static void OpenReport(string menuTitle, int period = 0)
        {
            SignIn();
            Period(period);
            Row(Array.FindIndex(Rows, r => ((Pages.MainMenuPage.MenuItem)r).Title == menuTitle));
        }
    }
}
