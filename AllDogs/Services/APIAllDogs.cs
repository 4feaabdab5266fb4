/*
 * Fetches every picture address for a breed, or for a breed and sub-breed when SubRaca is set. It
 * fills the given view model's AllDogs list and title.
 */
using AllDogs.Model;
using AllDogs.ViewModel;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace AllDogs.Services
{
    class APIAllDogs
    {
        public async Task AllDogsAsync(PageAllDogsViewModel mvm)
        {

            HttpClient cliente = new HttpClient();
            // For example, Raca "hound" with SubRaca "afghan" gives Endereco +
            // "breed/hound/afghan/images"; an empty SubRaca drops that segment.
            Uri DogsAPI = mvm.SubRaca == "" ? new Uri(APIRacas.Endereco + "breed/" + mvm.Raca + "/images")
                                         : new Uri(APIRacas.Endereco + "breed/" + mvm.Raca + "/" + mvm.SubRaca + "/images");

            HttpResponseMessage response = await cliente.GetAsync(DogsAPI);


            // The list is cleared after the request returns but before the status check, so a
            // failed response leaves it empty and the title unchanged.
            if (mvm.AllDogs.Count > 0)
                mvm.AllDogs.Clear();


            if (response.IsSuccessStatusCode)
            {
                var responsecontent = await response.Content.ReadAsStringAsync();

                AllDogsAPI result = JsonConvert.DeserializeObject<AllDogsAPI>(responsecontent);


                IList<string> fotos = result.Message;
                mvm.Titulo = mvm.Raca + "/" + mvm.SubRaca + "(" + fotos.Count.ToString() + ")";
                foreach (var i in fotos)
                {
                    mvm.AllDogs.Add(i);
                }


            }
        }
    }
}
