using Android.App;
using Android.OS;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SyvaNix.Droid
{
    /// <summary>
    /// The launcher's activity: it hosts Xamarin.Forms and loads the shared App.
    /// </summary>
    [Activity(Label = "SyvaNix", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The fingerprint plug-in finds the activity for its dialog through CurrentActivity.
            CrossCurrentActivity.Current.Init(this, bundle);
            Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
