/*
 * Opens this app's store page so the user can rate it, and is registered as the IRateApp
 * dependency. It tries the Play Store app URI first, then the Play Store web page, then the Amazon
 * appstore page, moving on only when the previous launch finds no activity.
 */
using AllDogs.Interfaces;
using Android.App;
using Android.Content;
using Android.Net;
using System;
using System.Threading.Tasks;
using Uri = Android.Net.Uri;

[assembly: Xamarin.Forms.Dependency(typeof(AllDogs.Android.AndroidRateApp))]

namespace AllDogs.Android
{
    internal class AndroidRateApp : IRateApp
    {
        public async Task GoAsync()
        {
            Context context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;
            var packageName = context.PackageName;
            var uri = Uri.Parse("market://details?id=" + packageName);
            var goToMarket = new Intent(Intent.ActionView, uri);
            // NewTask is needed because the intent is started from the application context rather
            // than an activity.
            goToMarket.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewDocument | ActivityFlags.MultipleTask | ActivityFlags.NewTask);
            try
            {
                context.StartActivity(goToMarket);
            }
            catch (ActivityNotFoundException)
            {
                try
                {
                    context.StartActivity(new Intent(Intent.ActionView,
                        Uri.Parse("http://play.google.com/store/apps/details?id=" + packageName)));
                }
                catch (ActivityNotFoundException)
                {
                    // If this last launch also throws ActivityNotFoundException, the exception
                    // reaches the caller.
                    context.StartActivity(new Intent(Intent.ActionView,
                        Uri.Parse("http://www.amazon.com/gp/mas/dl/android?p=" + packageName)));
                }
            }
            // Nothing is actually awaited; this only completes the returned task.
            await Task.CompletedTask;
        }
    }
}
