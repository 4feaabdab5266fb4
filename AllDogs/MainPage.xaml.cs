/*
 * Code-behind of the breed list page. It loads breeds through its view model when the list is
 * empty. A tap opens a picture page for the chosen breed, first asking which sub-breed when there
 * are several.
 */
using AllDogs.Interfaces;
using AllDogs.ViewModel;
using AllDogs.Views;
using System;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AllDogs
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            MainPageViewModel v = this.BindingContext as MainPageViewModel;
            // Loading only on a zero count keeps a return from a picture page from fetching the
            // whole list again.
            if (v.Racas.Count == 0) await v.ListaRacas();
            MyBusy.IsRunning = false;
        }

        private async void MyList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Model.GrupoRacas g;
            if ((g = (e.Item as Model.GrupoRacas)) == null) return;


            string raca = g.Racas;
            string subraca = "";
            // With one sub-breed or none, subraca stays empty, so the picture page uses the
            // breed-level address. A cancelled sheet returns before any navigation.
            if (g.SubRacas.Count > 1)
            {
                string action = await this.DisplayActionSheet("Select breed:", "Cancel", null, g.SubRacas.ToArray());
                if (action == "Cancel") return;
                subraca = action;
            }
            PageAllDogsViewModel vm = new PageAllDogsViewModel(raca, subraca);

            var AllDogsPage = new PageAllDogs { BindingContext = vm };

            await this.Navigation.PushAsync(AllDogsPage);
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            await DependencyService.Get<IRateApp>().GoAsync();
        }
    }
}
