// Stand-ins for Plugin.CurrentActivity and Flurry's Android SDK, which this machine cannot have:
// only the members AllDogs calls. An interstitial is fetched at once; displaying it prints it.
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static CurrentActivity Current { get; } = new CurrentActivity();
    }

    public class CurrentActivity
    {
        public Activity Activity { get; private set; }

        public Context AppContext { get; private set; }

        public void Init(Activity activity, Bundle bundle)
        {
            Activity = activity;
            AppContext = Application.Context;
        }
    }
}

namespace Flurry.Analytics
{
    public static class FlurryAgent
    {
        public static void Init(Context context, string apiKey) => Console.WriteLine("Analytics started");
    }
}

namespace Flurry.Ads
{
    public class ErrorEventArgs : EventArgs { }

    public class FlurryAdInterstitial
    {
        readonly string adSpace;

        public FlurryAdInterstitial(Context context, string adSpace) => this.adSpace = adSpace;

        public event EventHandler Fetched, Close, AppExit;
        public event EventHandler<ErrorEventArgs> Error;

        public bool IsReady { get; private set; }

        /// <summary>
        /// Fetched is raised at once, before IsReady is set, with no request made; the SDK fetches
        /// over the network and reports later.
        /// </summary>
        public void FetchAd()
        {
            Fetched?.Invoke(this, EventArgs.Empty);
            IsReady = true;
        }

        public void DisplayAd()
        {
            Console.WriteLine("Ad: " + adSpace);
            Close?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() => IsReady = false;
    }
}
