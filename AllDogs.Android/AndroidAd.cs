/*
 * Shows a Flurry interstitial ad on Android and is registered as the Xamarin.Forms dependency for
 * IShowAd. IniAd creates the ad on the current activity and fetches it, and the ad is displayed as
 * soon as it is fetched. After that, ShowAd displays a ready ad only on every sixth call. An
 * error, close or app-exit event unhooks all handlers and destroys the ad.
 */
using AllDogs.Interfaces;
using System;
using Flurry.Ads;
using Android.App;

[assembly: Xamarin.Forms.Dependency(typeof(AllDogs.Android.AndroidAd))]

namespace AllDogs.Android
{
    class AndroidAd : IShowAd
    {
        FlurryAdInterstitial MyAd;
        public void IniAd()
        {
            try
            {
                Activity a = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                MyAd = new FlurryAdInterstitial(a, "AllDogsAd");
                MyAd.Error += MyAd_Error;
                MyAd.Close += MyAd_Close;
                MyAd.AppExit += MyAd_AppExit;
                MyAd.Fetched += MyAd_Fetched;
                // The Fetched handler below displays the ad once it arrives.
                MyAd.FetchAd();
            }
            catch (Exception ex)
            {
                // Any setup failure is swallowed here, which can leave MyAd null; ShowAd checks
                // for that before using it.
                string mens = ex.Message;
            }
        }

        private void MyAd_Fetched(object sender, EventArgs e)
        {
            MyAd.DisplayAd();
        }

        /// <summary>
        /// This counter is shared by all instances and starts at 5, so the first ShowAd call brings
        /// it to 6 and can display. After a display it resets to 0, so the sixth call after that
        /// reaches 6 again.
        /// </summary>
        static int c = 5;
        public void ShowAd()
        {
            c++;
            if (MyAd != null && MyAd.IsReady && c >= 6) //si el anuncio está cargado, lo mostramos
            {
                c = 0;
                MyAd.DisplayAd();
            }
        }

        private void MyAd_AppExit(object sender, EventArgs e)
        {
            TerminaAd();
        }

        private void MyAd_Close(object sender, EventArgs e)
        {
            TerminaAd();
        }

        private void MyAd_Error(object sender, ErrorEventArgs e)
        {
            TerminaAd();
        }

        void TerminaAd()
        {
            if (MyAd != null)
            {
                MyAd.Error -= MyAd_Error;
                MyAd.Close -= MyAd_Close;
                MyAd.AppExit -= MyAd_AppExit;
                MyAd.Fetched -= MyAd_Fetched;
                MyAd.Destroy();  //liberamos memoria
            }
        }

    }
}
