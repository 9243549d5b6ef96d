/*
 * Groups the per-platform browser path lists under the JSON keys "windows" and "linux".
 */
using Newtonsoft.Json;     // for JsonProperty

namespace QuizFaber
{
    public class BrowserRegistry
    {
        [JsonProperty("windows")]
        public BrowserPathRegistry Windows { get; set; }
        [JsonProperty("linux")]
        public BrowserPathRegistry Linux { get; set; }

    }
}
