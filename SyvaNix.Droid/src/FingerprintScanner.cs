/*
 * Implements the shared fingerprint interface on Android and registers it with the Xamarin.Forms
 * DependencyService through the assembly attribute. HasReader points the fingerprint plugin at the
 * current activity, registers the custom dialog fragment type and queries availability.
 * Authenticate sets the activity resolver again, builds a request from the caller's texts and
 * returns the result status as an int. The custom dialog type is set only in HasReader.
 */
using SyvaNix.Interfaces;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint.Dialog;
using System;
using System.Threading.Tasks;

[assembly: Xamarin.Forms.Dependency(typeof(SyvaNix.Droid.Interfaces.FingerprintScanner))]

namespace SyvaNix.Droid.Interfaces
{
    public class FingerprintScanner : IFingerprintScannerInterface
    {
        public async Task<FingerprintAvailability> HasReader()
        {
            CrossFingerprint.SetCurrentActivityResolver(() => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
            CrossFingerprint.SetDialogFragmentType<MyCustomDialogFragment>();
            // Passing false checks availability for fingerprint alone, without counting
            // alternative device authentication.
            return await CrossFingerprint.Current.GetAvailabilityAsync(false);
        }

        public async Task<int> Authenticate(string msg, string cancelText, string fallbackText)
        {
            CrossFingerprint.SetCurrentActivityResolver(() => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);

            // AllowAlternativeAuthentication lets the user fall back to the device credential
            // instead of a fingerprint.
            var request = new AuthenticationRequestConfiguration(msg)
            {
                AllowAlternativeAuthentication = true,
                CancelTitle = cancelText,
                FallbackTitle = fallbackText
            };

            var result = await CrossFingerprint.Current.AuthenticateAsync(request);
            // Callers receive the plugin's result status as its numeric enum value.
            return (int)result.Status;
        }

        /// <summary>
        /// Overrides OnCreateView only to defer to the base, so it shows the plugin's default
        /// dialog layout.
        /// </summary>
        public class MyCustomDialogFragment : FingerprintDialogFragment
        {
            public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
            {
                return base.OnCreateView(inflater, container, savedInstanceState);
            }
        }
    }
}
