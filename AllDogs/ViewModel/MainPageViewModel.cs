/*
 * Holds the main page's breed collection and a loading flag with change notification. ListaRacas
 * fills the collection in place through APIRacas, so anything watching Racas sees each breed as it
 * is added.
 */
using AllDogs.Model;
using AllDogs.Services;
using AllDogs.Views;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Net.Http;

namespace AllDogs.ViewModel
{
    class MainPageViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }


        private bool _IsLoading = true;


        public MainPageViewModel()
        {
            // Created once here; App.OnSleep and BuscaRacasAsync clear this instance rather than
            // replace it.
            Racas = new ObservableCollection<GrupoRacas>();
        }
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public ObservableCollection<GrupoRacas> Racas { get; set; }


        public async Task ListaRacas()
        {
            APIRacas DogsAPI = new APIRacas();
            await DogsAPI.BuscaRacasAsync(Racas);
        }
    }
}
