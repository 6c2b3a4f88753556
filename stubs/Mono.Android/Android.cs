// Stand-in for the parts of the Android API (Mono.Android) that SyvaNix.Droid and the plug-in
// stand-ins call. No Android runs here: the device stand-in (Xamarin.Forms.Platform.Android)
// gives the screen through DeviceScreen, where the device shows lines and asks the user.
using System;
using System.Threading.Tasks;

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
    }

    public class ViewGroup : View
    {
    }

    public class LayoutInflater : Java.Lang.Object
    {
    }
}

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; }
    }

    public class Context : Java.Lang.Object
    {
        /// <summary>
        /// Shows what the device does with the intent: the dialer shows the number it would dial.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            var data = intent.Data?.ToString() ?? "";
            DeviceScreen.Line(intent.Action == Intent.ActionDial && data.StartsWith("tel:")
                ? $"[dialer] ready to dial {data.Substring(4)}"
                : $"[activity] {intent.Action} {data}");
        }
    }

    /// <summary>
    /// The device's screen: the device stand-in points these at its text screen and its prompts.
    /// </summary>
    public static class DeviceScreen
    {
        public static Action<string> Line = Console.WriteLine;

        /// <summary>
        /// Shows a dialog with its lines and buttons and gives the index of the button chosen.
        /// </summary>
        public static Func<string[], string[], Task<int>> Ask = (lines, buttons) => Task.FromResult(buttons.Length - 1);
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Android.Content.Context
    {
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// What the system does when it starts the activity.
        /// </summary>
        public void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }

    public class DialogFragment : Java.Lang.Object
    {
        public virtual Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            return new Android.Views.View();
        }
    }
}
