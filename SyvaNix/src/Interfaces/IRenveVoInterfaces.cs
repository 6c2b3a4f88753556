/*
 * Contract for device services: safe-area and layout margins, placing a phone call, the current
 * culture, and saving and reading a password.
 */
using System.Globalization;
using SyvaNix.Models;
using Xamarin.Forms;

namespace SyvaNix.Interfaces
{
    public interface IRenveVoInterfaces
    {
        MarginBounds GetSafeArea();
        /// <summary>
        /// return Layout Margins (sides of the screen) 
        /// </summary>
        MarginBounds GetLayoutMargins();
        void Call(string phoneNumber, string name);
        CultureInfo GetCurrentCulture();
        GeneralModel SavePassword(string password);
        GeneralModel GetPassword();
    }
}
