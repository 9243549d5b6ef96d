/*
 * Holds one platform's relative and absolute browser path lists, mapped from the JSON keys
 * "relative" and "absolute".
 */
using System.Collections.Generic;
using Newtonsoft.Json;     // for JsonProperty

namespace QuizFaber
{
    public class BrowserPathRegistry
    {
        [JsonProperty("relative")]
        public List<string> RelativePaths { get; set; }
        [JsonProperty("absolute")]
        public List<string> AbsolutePaths { get; set; }
    }
}
