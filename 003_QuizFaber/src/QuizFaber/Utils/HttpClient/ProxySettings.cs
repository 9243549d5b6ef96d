/*
 * Holds the user's proxy choice and manual proxy details. FtpClient and HttpClient read NeedProxy
 * to decide whether to use a proxy, and AutoDetectSettings to choose between the system proxy and
 * Url and Port with Username, Password and Domain. Defaults are auto-detect, port 8080 and empty
 * strings.
 */
using System.Net;

namespace QuizFaber.Utils.HttpClient
{
    /// <summary>
    /// Values are implicit: AUTO_DETECT is 0, so default(HttpClientUseProxy) also means
    /// auto-detect.
    /// </summary>
    public enum HttpClientUseProxy
    {
        AUTO_DETECT,
        ALWAYS,
        NEVER,
    };

    public class ProxySettings
    {
        // Proxy client settings
        public string Url
        {
            get;
            set;
        }
        public ushort Port
        {
            get;
            set;
        }
        public string Domain
        {
            get;
            set;
        }
        public string Username
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }

        public bool AutoDetectSettings
        {
            get;
            set;
        }

        public bool SavePassword
        {
            get;
            set;
        }

        public HttpClientUseProxy NeedProxy
        {
            get;
            set;
        }

        public ProxySettings()
        {
            Url = "";
            Port = 8080;
            Domain = "";
            Username = "";
            Password = "";

            SavePassword = false;
            AutoDetectSettings = true;
            NeedProxy = HttpClientUseProxy.AUTO_DETECT;
        }

        // astrae il WebProxy dalle impostazioni salvate di quizfaber
        public WebProxy GetWebProxy()
        {
            NetworkCredential credentials = new NetworkCredential(Username, Password);

            WebProxy p = new WebProxy(Url, Port)
            {
                Credentials = credentials
            };

            return p;
        }
    }
}
