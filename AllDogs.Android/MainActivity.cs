/*
 * Launcher activity that starts the Xamarin.Forms app. It sets the tab and toolbar layouts, runs
 * the base setup, registers itself with CrossCurrentActivity, starts Flurry analytics, and then
 * initializes Forms and loads App.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

using Xamarin.Forms.Platform.Android;
using Plugin.CurrentActivity;
using Flurry.Ads;
using Android.Content;
using Android.Net;

namespace AllDogs.Android
{
    [Activity(Label = "AllDogs", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // These layouts are set before base.OnCreate so the base activity can use them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);
            // The ad and rate-app services read the current activity and context from here, so
            // this must run before they are used.
            CrossCurrentActivity.Current.Init(this, bundle);

            Flurry.Analytics.FlurryAgent.Init(this, "YOUR_FLURRY_API_KEY");

            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
