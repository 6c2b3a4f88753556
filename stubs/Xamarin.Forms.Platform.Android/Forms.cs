// Stand-in for Xamarin.Forms' Android platform (Forms.Init, FormsAppCompatActivity): it gives
// Xamarin.Forms what a platform gives it, and shows the application on the device stand-in
// (Phone), whose screen is text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Phone.Loop.Attach();
            if (IsInitialized)
                return;
            IsInitialized = true;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DeviceScreen.Line = Phone.Line;
            DeviceScreen.Ask = Phone.Ask;
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (page, args) =>
            {
                var buttons = args.Accept == null ? new[] { args.Cancel } : new[] { args.Accept, args.Cancel };
                Phone.Ask(new[] { $"[alert] {args.Title}", args.Message }, buttons)
                    .ContinueWith(t => args.SetResult(args.Accept != null && t.Result == 0), TaskContinuationOptions.ExecuteSynchronously);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(Forms), Page.ActionSheetSignalName, (page, args) =>
            {
                var buttons = new[] { args.Destruction }.Concat(args.Buttons ?? new string[0]).Concat(new[] { args.Cancel })
                    .Where(b => b != null).ToArray();
                Phone.Ask(new[] { $"[choose] {args.Title}" }, buttons)
                    .ContinueWith(t => args.SetResult(t.Result < 0 ? null : buttons[t.Result]), TaskContinuationOptions.ExecuteSynchronously);
            });
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Phone.Loop.IsMainThread;

            /// <summary>
            /// Always Light here; Xamarin.Forms on Android reads the device's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action)
            {
                Phone.Loop.Post(_ => action(), null);
            }

            /// <summary>
            /// Its timer methods do nothing, so no ticks reach animations; Xamarin.Forms on Android
            /// ticks with the display's frames.
            /// </summary>
            public Ticker CreateTicker()
            {
                return new NoTicker();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            public string GetHash(string input)
            {
                return GetMD5Hash(input);
            }

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Large: return 22;
                    default: return 18;
                }
            }

            public Color GetNamedColor(string name)
            {
                return Color.Default;
            }

            /// <summary>
            /// Empty stream for any uri, with no request made; Xamarin.Forms downloads the uri.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                return Task.FromResult<Stream>(new MemoryStream());
            }

            /// <summary>
            /// Throws here; Xamarin.Forms gives the app's isolated storage.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication()
            {
                throw new NotSupportedException();
            }

            public void OpenUriAction(Uri uri)
            {
                Phone.Line($"[browser] opens {uri}");
            }

            /// <summary>
            /// Callbacks run only while RunUntilIdle drives the main loop, not on their own as on
            /// Android's main thread.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Phone.Loop.Post(__ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null), null, interval, interval);
            }

            public void QuitApplication()
            {
                Phone.Quit = true;
            }

            /// <summary>
            /// Fixed 100 by 20 for any view and constraints; Xamarin.Forms measures the native
            /// view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                return new SizeRequest(new Size(100, 20));
            }
        }

        private class NoTicker : Ticker
        {
            protected override void DisableTimer()
            {
            }

            protected override void EnableTimer()
            {
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        /// <summary>
        /// Starts the application and shows its main page on the device.
        /// </summary>
        public void LoadApplication(Application application)
        {
            Phone.Start(application);
        }
    }
}
