/*
 * Shows a long-duration Android toast with the given message, registered as the IToast dependency
 * for shared Xamarin.Forms code.
 */
using Android.App;
using Android.Widget;
using AllDogs.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(AllDogs.Android.AndroidToast))]

namespace AllDogs.Android
{
    class AndroidToast : IToast
    {
        public void LongAlert(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
        }
    }
}
