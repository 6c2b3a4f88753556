/*
 * Gives Android platform services to shared code through DependencyService: it opens the dialer,
 * reports the current culture, and returns fixed placeholder results for the password and
 * layout-inset members.
 */
using Android.Content;
using Android.Net;
using SyvaNix.Interfaces;
using SyvaNix.Models;
using System;
using System.Globalization;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(SyvaNix.Droid.Interfaces.RenveVoInterfaces))]

namespace SyvaNix.Droid.Interfaces
{
    public class RenveVoInterfaces : Java.Lang.Object, IRenveVoInterfaces
    {
        public void Call(String phoneNumber, String name)
        {
            try
            {
                // A "tel:" URI with ActionDial opens the dialer with the number filled in but does
                // not place the call.
                Android.Net.Uri number = Android.Net.Uri.Parse(String.Format("tel:{0}", phoneNumber));
                Intent intent = new Intent(Intent.ActionDial, number);
                Forms.Context.StartActivity(intent);
            }
            catch (Exception) { }
        }

        public CultureInfo GetCurrentCulture()
        {
            return CultureInfo.CurrentCulture;
        }

        public GeneralModel SavePassword(string password)
        {
            // Returns the same code 0 result whatever password is given.
            return new GeneralModel(0, "Not implemented");
        }

        public GeneralModel GetPassword()
        {
            return new GeneralModel(0, "Not implemented");
        }

        public MarginBounds GetSafeArea()
        {
            // Default MarginBounds reports no insets on Android.
            return new MarginBounds();
        }

        public MarginBounds GetLayoutMargins()
        {
            return new MarginBounds();
        }
    }
}
