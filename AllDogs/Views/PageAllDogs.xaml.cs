/*
 * Picture page for one breed. It prepares an ad when built and loads pictures through its
 * BindingContext view model on each appearance, then stops the busy indicator. It asks for the ad
 * on leaving.
 */
using AllDogs.Interfaces;
using AllDogs.ViewModel;
using System;
using System.Net.Http;
using Xamarin.Forms;

namespace AllDogs.Views
{
    public partial class PageAllDogs : ContentPage
    {
        PageAllDogsViewModel vm;
        public PageAllDogs()
        {
            InitializeComponent();
            DependencyService.Get<IShowAd>().IniAd();



        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // BindingContext must already be a PageAllDogsViewModel; MainPage sets it in the
            // initializer before pushing the page.
            vm = this.BindingContext as PageAllDogsViewModel;
            await vm.ListaAllDogsAsync();
            MyBusy.IsRunning = false;

        }

        protected override void OnDisappearing()
        {
            vm = null;
            // Every exit asks for the ad; AndroidAd shows it only when ready, every sixth time.
            DependencyService.Get<IShowAd>().ShowAd();
            base.OnDisappearing();

        }
    }
}
