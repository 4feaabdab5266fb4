/*
 * State for one breed's picture page: the breed and optional sub-breed chosen on the main page,
 * plus the picture addresses and a title. APIAllDogs fills both the addresses and the title when
 * ListaAllDogsAsync runs.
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
    class PageAllDogsViewModel : INotifyPropertyChanged
    {
        private string _Titulo;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Titulo
        {
            get
            { return _Titulo; }
            set
            {
                if (_Titulo != value)
                    _Titulo = value;
                // The notification sits outside the if, so it fires on every set. APIAllDogs sets
                // the title as Raca/SubRaca(count), for example "hound/afghan(2)", or "boxer/(5)"
                // with no sub-breed.
                NotifyPropertyChanged("Titulo");
            }
        }



        public ObservableCollection<String> AllDogs { get; set; }
        public string Raca { get; set; }
        public string SubRaca { get; set; }
        public PageAllDogsViewModel(string _raca, string _subraca)
        {

            AllDogs = new ObservableCollection<string>();
            this.Raca = _raca;
            // An empty _subraca is what APIAllDogs reads as "no sub-breed" when it builds the
            // address.
            this.SubRaca = _subraca;
        }
        public async Task ListaAllDogsAsync()

        {
            APIAllDogs DogsAPI = new APIAllDogs();
            await DogsAPI.AllDogsAsync(this);
        }


    }
}
