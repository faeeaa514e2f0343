/*
 * Plain data holders for a product's version and for a version-check response read from JSON.
 */
using System;
using Newtonsoft.Json;

namespace SyviRen.Communication.API.KmaUpdater
{
    public class KaraokeProductVersion
    {
        public string ProductName { get; set; }
        public string Version { get; set; }
    }

    public class KaraokeVersionResponse
    {
        /// <summary>
        /// Envelope matching JSON whose payload sits under a "value" key. Deserialize into
        /// RootObject and read Value; the lowercase property names below map the inner fields.
        /// </summary>
        public class RootObject
        {
            [JsonProperty(PropertyName = "value")]
            public KaraokeVersionResponse Value { get; set; }
        }


        [JsonProperty(PropertyName = "forced")]
        public bool Forced { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "version")]
        public string Version { get; set; }
    }
}
