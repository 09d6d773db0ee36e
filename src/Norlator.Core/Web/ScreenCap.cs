using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Norlator.Core
{
    public class ScreenCap
    {
        public ScreenCap()
        {
            ScreenCaps = new List<ScreenCaps>();
        }
        [JsonProperty("customerID")]
        public string CustomerID { get; set; }

        [JsonProperty("authkey")]
        public string Authkey { get; set; }

        [JsonProperty("default_browser")]
        public string DefaultBrowser 
        {
            get
            {
                return "Safari";
            }
        }

        [JsonProperty("ip")]
        public string IP { get; set; }
        [JsonProperty("operating_system")]
        public string OperatingSystem
        {
            get
            {
                return "OSX";
            }
        }
        [JsonProperty("operating_system_version")]
        public string OperatingSystemVersion { get; set; }
        [JsonProperty("version")]
        public string Version 
        {
            get
            {
                return "2";
            }
        }
        [JsonProperty("screencaps")]
        public List<ScreenCaps> ScreenCaps { get; set; }
    }

    public class ScreenCaps
    {
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("url_ip")]
        public string UrlIP { get; set; }
        [JsonProperty("data")]
        public string Data { get; set; }
        [JsonProperty("html")]
        public string Html { get; set; }
    }
}
