/*
 * One breed entry for the main list, with its sub-breed names and a picture address, plus the
 * shape of the single random picture response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AllDogs.Model
{
    public class GrupoRacas
    {
        public string Racas { get; set; }
        public List<string> SubRacas { get; set; }
        public string Foto { get; set; }

        public GrupoRacas()
        { SubRacas = new List<string>(); }

        public GrupoRacas(string racas, string foto)
        {
            SubRacas = new List<string>();
            Racas = racas;
            Foto = foto;
        }
        public GrupoRacas(string racas, List<string> subracas, string foto)
        {
            // Keeps the caller's list instead of copying it. The other constructors start SubRacas
            // empty, so the tap handler can always read Count.
            SubRacas = subracas;
            Racas = racas;
            Foto = foto;
        }
    }
    class RandomDogAPI

    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]

        public string Message { get; set; }
    }
}
