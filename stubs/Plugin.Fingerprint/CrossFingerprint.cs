// Stand-in for Plugin.Fingerprint. Without an activity (no device) it answers as a device without a
// reader. On the device stand-in the reader is there with an enrolled finger: a scan shows the
// registered dialog fragment, and the user's answer on the device gives the result.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Plugin.Fingerprint.Abstractions;
using Plugin.Fingerprint.Dialog;

namespace Plugin.Fingerprint.Abstractions
{
    public enum FingerprintAvailability
    {
        Available,
        NoSensor
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,
        Succeeded,
        FallbackRequested,
        Failed,
        Canceled,
        NotAvailable
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }
        public string CancelTitle { get; set; }
        public string FallbackTitle { get; set; }
        public bool AllowAlternativeAuthentication { get; set; }
    }

    public class FingerprintAuthenticationResult
    {
        public FingerprintAuthenticationResultStatus Status { get; set; }
    }
}

namespace Plugin.Fingerprint.Dialog
{
    public class FingerprintDialogFragment : DialogFragment
    {
    }
}

namespace Plugin.Fingerprint
{
    public class CrossFingerprint
    {
        private static Func<Activity> _activityResolver = () => null;
        private static Type _dialogType = typeof(FingerprintDialogFragment);

        public static CrossFingerprint Current { get; } = new CrossFingerprint();

        public static void SetCurrentActivityResolver(Func<Activity> resolver)
        {
            _activityResolver = resolver;
        }

        public static void SetDialogFragmentType<T>() where T : FingerprintDialogFragment
        {
            _dialogType = typeof(T);
        }

        public Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false)
        {
            // Availability here rests only on whether the activity resolver gives an activity; the
            // real plugin asks the device's fingerprint hardware whether a sensor and an enrolled
            // finger exist.
            return Task.FromResult(_activityResolver() == null ? FingerprintAvailability.NoSensor : FingerprintAvailability.Available);
        }

        public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration config)
        {
            if (_activityResolver() == null)
                return new FingerprintAuthenticationResult { Status = FingerprintAuthenticationResultStatus.NotAvailable };

            var dialog = (FingerprintDialogFragment)Activator.CreateInstance(_dialogType);
            dialog.OnCreateView(new Android.Views.LayoutInflater(), null, null);
            var buttons = new[] { "touch the sensor", "another finger", config.CancelTitle ?? "Cancel", config.FallbackTitle ?? "Use fallback" };
            // The result comes from the button chosen on the device screen, not from a scan by a
            // sensor as in the real plugin.
            var choice = await DeviceScreen.Ask(new[] { $"[fingerprint] {config.Reason}" }, buttons);
            // A dismissed dialog (-1) counts as its Cancel button, index 2.
            var status = new[]
            {
                FingerprintAuthenticationResultStatus.Succeeded, FingerprintAuthenticationResultStatus.Failed,
                FingerprintAuthenticationResultStatus.Canceled, FingerprintAuthenticationResultStatus.FallbackRequested
            }[choice < 0 ? 2 : choice];
            return new FingerprintAuthenticationResult { Status = status };
        }
    }
}
