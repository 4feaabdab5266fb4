/*
 * JSON shape of the breed image list response: a status and the picture addresses.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AllDogs.Model
{
    public class AllDogsAPI

    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]

        public IList<string> Message { get; set; }
    }
}
