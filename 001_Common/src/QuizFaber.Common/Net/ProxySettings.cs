/*
 * Holds the proxy configuration for outgoing requests and builds a WebProxy from it. The defaults
 * select automatic detection with the system settings, with port 8080 prefilled and an empty host
 * and empty credentials.
 */
using System.Net;
using System.Windows;

namespace QuizFaber.Common.Net
{
    public enum HttpClientUseProxy { ALWAYS = 0, NEVER = 1, AUTO_DETECT = 2 }

    public class ProxySettings
    {
        public string Url { get; set; }
        public ushort Port { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool AutoDetectSettings { get; set; }
        public bool SavePassword { get; set; }
        /// <summary>
        /// NeedProxy decides whether a proxy is used at all; AutoDetectSettings then chooses
        /// between the system settings and Url/Port.
        /// </summary>
        public HttpClientUseProxy NeedProxy { get; set; }

        /// <summary>
        /// Costruttore di default della classe ProxySettings
        /// </summary>
        public ProxySettings()
        {
            this.Url = "";
            this.Port = 8080;
            this.Domain = "";
            this.Username = "";
            this.Password = "";            
            this.SavePassword = false;
            this.AutoDetectSettings = true;
            this.NeedProxy = HttpClientUseProxy.AUTO_DETECT;
        }

        /// <summary>
        /// Restituisce un oggetto WebProxy con le impostazioni del proxy
        /// </summary>
        public WebProxy GetWebProxy()
        {
            // Domain is not passed into these credentials. Port widens from ushort to int, so its
            // value stays within 0 to 65535.
            var credentials = new NetworkCredential(this.Username, this.Password);
            WebProxy proxy = new WebProxy(this.Url, (int)this.Port);
            proxy.Credentials = credentials;
            return proxy;
        }
    }
}
