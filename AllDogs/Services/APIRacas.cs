/*
 * Builds the main breed list. It fetches the breed to sub-breed map, sorts it by breed name, and
 * awaits one random picture per breed before adding that breed's GrupoRacas to the given
 * collection. The pictures are fetched one at a time inside the loop, so the collection grows
 * entry by entry rather than all at once.
 */
using AllDogs.Interfaces;
using AllDogs.Model;
using AllDogs.ViewModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace AllDogs.Services
{
    class APIRacas
    {
        /// <summary>
        /// Base address of the dog API: the setting DOG_API, else dog.ceo.
        /// </summary>
        public static string Endereco => Environment.GetEnvironmentVariable("DOG_API") ?? "https://dog.ceo/api/";

        public async Task BuscaRacasAsync(ObservableCollection<GrupoRacas> Racas)
        {
            // Emptying the caller's collection first keeps a repeated call from duplicating
            // entries.
            if (Racas.Count > 0)
                Racas.Clear();


            HttpClient cliente = new HttpClient();
            Uri DogsAPI = new Uri(Endereco + "breeds/list/all");

            try
            {
                HttpResponseMessage response = await cliente.GetAsync(DogsAPI);
                if (response.IsSuccessStatusCode)
                {
                    var responsecontent = await response.Content.ReadAsStringAsync();

                    JObject jsonObj = JObject.Parse(responsecontent);

                    // The breed map is the "message" property, wherever it stands in the response.
                    JToken racasToken = jsonObj["message"];
                    Dictionary<string, object> dictObj = racasToken.ToObject<Dictionary<string, object>>();
                    var racasOrdenadas = dictObj.OrderBy(o => o.Key);
                    foreach (var kvp in racasOrdenadas)
                    {

                        // Each value is read as an array of sub-breed names; an empty array gives
                        // an entry whose SubRacas list is empty.
                        var subRacasJson = kvp.Value as JArray;
                        // A non-success picture response gives an empty Foto and the breed is
                        // still added. A thrown exception ends the whole loop at the catch below.
                        string foto = await FotoAleatoriaRacaAsync(kvp.Key);
                        if (subRacasJson.HasValues)
                        {

                            List<string> subr = new List<string>();


                            foreach (var sub in subRacasJson)
                            {
                                subr.Add(sub.ToString());
                            }

                            Racas.Add(new GrupoRacas(kvp.Key, subr, foto));
                        }
                        else
                        {
                            Racas.Add(new GrupoRacas(kvp.Key, foto));
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether network, parsing or a picture request, becomes a toast with
                // the exception message, and the entries already added stay.
                DependencyService.Get<IToast>().LongAlert(ex.Message);
            }






        }
        public async Task<string> FotoAleatoriaRacaAsync(string raca)
        {
            // Stays empty when the status is not a success, so callers get "" in that case instead
            // of an exception.
            string f = "";
            HttpClient cliente = new HttpClient();
            Uri DogsAPI = new Uri(Endereco + "breed/" + raca + "/images/random");

            HttpResponseMessage response = await cliente.GetAsync(DogsAPI);
            if (response.IsSuccessStatusCode)
            {
                var responsecontent = await response.Content.ReadAsStringAsync();
                RandomDogAPI result = JsonConvert.DeserializeObject<RandomDogAPI>(responsecontent);
                f = result.Message;
            }

            return f;
        }

    }
}
