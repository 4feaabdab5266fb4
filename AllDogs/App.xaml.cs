/*
 * Hosts the main page in a navigation stack, shows a toast at start when no connection is found,
 * and empties the main page's breed collection when the app sleeps.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AllDogs.Views;
using AllDogs.ViewModel;
using AllDogs.Helpers;
using AllDogs.Interfaces;

namespace AllDogs
{
    public partial class App : Application
    {
        private MainPage mp;
        private MainPageViewModel v;

        public App()
        {
            InitializeComponent();
            mp = new MainPage();
            MainPage = new NavigationPage(mp);
        }
        protected override void OnStart()
        {
            VerificaRede rede = new VerificaRede();
            if (rede.DoIHaveInternet() == false)
            {
                DependencyService.Get<IToast>().LongAlert("No Internet Connection !!!");
            }
            rede = null;
            this.v = mp.BindingContext as MainPageViewModel;


        }

        /// <summary>
        /// Clearing Racas matters because MainPage.OnAppearing fetches only on a zero count, so the
        /// next appearance loads the whole list again.
        /// </summary>
        protected override void OnSleep()
        {
            // Handle when your app sleeps
            v.Racas.Clear();

        }

        protected override void OnResume()
        {
        }
    }
}
