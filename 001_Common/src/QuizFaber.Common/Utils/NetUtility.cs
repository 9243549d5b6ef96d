/*
 * Provides static helpers for checking e-mail addresses and web URLs and for assembling HTTP URLs
 * from host, port, path and query values. Another helper pulls plain text out of an HTML page.
 * Both ComponeURL overloads follow the same steps (scheme, trailing slash, port, path) and pass
 * the result to ConcatParameterUrl for the query string.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Windows;
using HtmlAgilityPack;


namespace QuizFaber.Common.Utils
{
    public class NetUtility
    {

        /// <summary>
        /// Relies on MailAddress parsing: any exception it throws, including for null or empty
        /// input, becomes false.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static Boolean IsValidURL(String uriName)
        {
            Uri uriResult;

            string uri = uriName;
            if (!uri.ToLower().StartsWith("http://") && !uri.ToLower().StartsWith("https://"))
            {
                uri = "http://" + uriName;
            }
            return Uri.TryCreate(uri, UriKind.Absolute, out uriResult)
            && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        }

        public static string ComponeURL(string address, int? port, string path = null, List<Tuple<string, string>> getParameters = null)
        {
            string url;
            if (address == "::")
            {
                url = "http://localhost";
            }
            else if (!address.StartsWith("http://") && !address.StartsWith("https://"))
            {
                url = "http://" + address;
            }
            else
            {
                url = address;
            }
            // Removing one trailing slash keeps the port and path from following a double slash.
            if (url.EndsWith("/")) url = url.Remove(url.Length - 1);

            if (port != null && !(port == 443 && address.StartsWith("https://")) && !(port == 80 && address.StartsWith("http://")))
            {
                url += (":" + port.ToString());
            }

            if (!string.IsNullOrEmpty(path))
            {
                // A path with or without a leading slash is joined to the URL with a single slash.
                if (path.StartsWith("/"))
                {
                    url += path;
                }
                else
                {
                    url = url + "/" + path;
                }
            }

            return ConcatParameterUrl(url, getParameters);

        }

        public static string ComponeURL(string address, int port, string defaultAddress, string path = null, List<Tuple<string, string>> getParameters = null)
        {
            string url;
            if (address == "::")
            {
                url = defaultAddress;
            }
            else if (!address.StartsWith("http://") && !address.StartsWith("https://"))
            {
                url = "http://" + address;
            }
            else
            {
                url = address;
            }
            if (url.EndsWith("/")) url = url.Remove(url.Length - 1);

            if (port != 443 || !address.StartsWith("https://"))
            {
                if (port != 80 || !address.StartsWith("http://"))
                {
                    url = url + ":" + port.ToString();
                }
            }
            if (!string.IsNullOrEmpty(path))
            {
                if (path.StartsWith("/"))
                {
                    url += path;
                }
                else
                {
                    url = url + "/" + path;
                }
            }
            return ConcatParameterUrl(url, getParameters);

        }

        /// <summary>
        /// The first pair is preceded by "?" and the rest by "&amp;". Names are added as they are
        /// and only values are escaped, so [("a","x y"),("b","")] yields "?a=x%20y&amp;b=". A null
        /// or empty list leaves the URL unchanged.
        /// </summary>
        private static string ConcatParameterUrl(string url, List<Tuple<string, string>> getParameters = null)
        {
            var result = url;
            if (getParameters != null)
            {
                var index = 0;
                foreach (var para in getParameters)
                {
                    if (index == 0)
                    {
                        result += "?";
                    }
                    else
                    {
                        result += "&";
                    }
                    result += (para.Item1 + "=");
                    if (!string.IsNullOrEmpty(para.Item2))
                    {
                        result += Uri.EscapeDataString(para.Item2);
                    }
                    index++;
                }
            }
            return result;
        }

        /// <summary>
        /// Parses the HTML with HtmlAgilityPack and returns the first body element's text without
        /// tags, trimmed. It returns null when the document has no body element.
        /// </summary>
        public static string GetBody(string response)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(response);
            var target = doc.DocumentNode.SelectSingleNode("//body");
            if (target != null)
            {
                var bodyText = target.InnerText;
                if (bodyText.StartsWith("\n"))
                {
                    bodyText = bodyText.Substring(1);
                }
                return bodyText.Trim();
            }
            else
            {
                return null;
            }
        }
    }
}
