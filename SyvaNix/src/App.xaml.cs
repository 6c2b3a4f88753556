/*
 * Sets up the app at launch: it picks the resource culture from a platform service, chooses the
 * first page by whether initial setup has been done, and on start launches App Center with
 * analytics and crash reporting for Android and iOS.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SyvaNix.Helpers;
using SyvaNix.Interfaces;
using SyvaNix.Pages;
using SyvaNix.ResourceFiles;


namespace SyvaNix
{
    public partial class App : Application
    {
        public App()
        {
            // The culture is set before InitializeComponent and before the pages are built, so any
            // localized Strings they read use it.
            Strings.Culture = DependencyService.Get<IRenveVoInterfaces>().GetCurrentCulture();
            InitializeComponent();
            
            // Both branches wrap the start page in a NavigationPage so it can push further pages.
            MainPage = !Settings.PerformedInitialSetup
                ? new NavigationPage(new NewUserStartupPage())
                : new NavigationPage(new LogonPage());
        }

        protected override void OnStart()
        {
            AppCenter.Start("android=<android-app-secret>;ios=<ios-app-secret>",
                  typeof(Analytics), typeof(Crashes));
        }
    }
}
