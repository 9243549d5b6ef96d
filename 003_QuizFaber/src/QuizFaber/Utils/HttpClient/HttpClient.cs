/*
 * Fetches text from web servers and unwraps encrypted replies. IsConnectionAvailable probes for
 * connectivity. The three-output ReadResponse sends http URLs through HttpWebRequest and https
 * URLs through System.Net.Http.HttpClient, both with auto-detected proxy settings. The
 * six-argument ReadResponse sends a GET, or a JSON POST, with an optional bearer token and records
 * the status code and headers. GetBody pulls the text of an HTML body, and DecryptBodyResponse
 * decodes Base64 AES-CBC data. Failures are mostly reported as false plus an error message and are
 * logged rather than thrown.
 */
using HtmlAgilityPack;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Net;
using System.Net.Http;
using System.Text;

namespace QuizFaber.Utils.HttpClient
{
    public class HttpClient
    {
        /// <summary>
        /// Checks for a network interface first, then opens an endpoint that answers 204 with no
        /// content; only whether the stream opens matters. Any exception, including an error
        /// status, gives false.
        /// </summary>
        static public bool IsConnectionAvailable()
        {
            bool isOnline = false;

            try
            {
                if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
                {
                    using (WebClient webClient = new WebClient())
                    using (Stream strm = webClient.OpenRead("http://google.com/generate_204"))
                    {
                        isOnline = true;
                    }
                }
            }
            catch
            {
                isOnline = false;
            }
            return isOnline;
        }

        public bool ReadResponse(string requestUrl, out string responseStr, out string errMsg)
        {
            ProxySettings proxySettings = new ProxySettings();
            proxySettings.NeedProxy = HttpClientUseProxy.AUTO_DETECT;
            proxySettings.AutoDetectSettings = true;

            if (requestUrl.StartsWith("https://"))
                return ReadHttpsResponse(requestUrl, proxySettings, out responseStr, out errMsg);
            else
                return ReadHttpResponse(requestUrl, proxySettings, out responseStr, out errMsg);
        }

        bool ReadHttpResponse(string requestUrl, ProxySettings proxySettings, out string responseStr, out string errMsg)
        {
            errMsg = "";
            responseStr = "";
            string urlRequest = requestUrl;

            if (!requestUrl.StartsWith("http://") && !requestUrl.StartsWith("https://"))
                urlRequest = "http://" + requestUrl;

            try
            {
                // Create the web request 
                HttpWebRequest request = WebRequest.Create(urlRequest) as HttpWebRequest;

                // Set values for the request back 
                request.Accept = "text/html";
                request.UserAgent = "QuizFaber user agent";

                // setting proxy
                bool needProxy;
                // Same proxy decision as FtpClient.SetProxy: NEVER skips, ALWAYS configures,
                // AUTO_DETECT compares the default proxy's answer with the URL string.
                if (proxySettings.NeedProxy == HttpClientUseProxy.NEVER) needProxy = false;
                else if (proxySettings.NeedProxy == HttpClientUseProxy.ALWAYS) needProxy = true;
                else needProxy = !object.Equals(WebRequest.DefaultWebProxy.GetProxy(new Uri(urlRequest)), urlRequest);

                if (needProxy)
                {
                    IWebProxy proxy;
                    if (proxySettings.AutoDetectSettings)
                    {
                        // Resolves the request's default proxy for this URI and pins it as a fixed
                        // WebProxy that uses the logged-on user's credentials.
                        proxy = request.Proxy;
                        if (proxy != null)
                        {
                            string proxyaddress = proxy.GetProxy(request.RequestUri).ToString();
                            request.UseDefaultCredentials = true;
                            request.Proxy = new WebProxy(proxyaddress, false);
                            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        }
                        else
                        {
                            errMsg = "Unable to connect to \"" + requestUrl + "\" : cannot auto-detect proxy settings";
                            return false;
                        }
                    }
                    else
                    {
                        if (proxySettings.Url == "" || proxySettings.Port == 0)
                        {
                            errMsg = "Unable to connect to \"" + requestUrl + "\" : invalid proxy settings";
                            return false;
                        }
                        proxy = new WebProxy(proxySettings.Url, proxySettings.Port);
                        proxy.Credentials = new NetworkCredential(proxySettings.Username, proxySettings.Password, proxySettings.Domain);
                        request.Proxy = proxy;
                    }
                }

                // Get response 
                using (StreamReader reader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()))
                {
                    // Read the content. 
                    responseStr = reader.ReadToEnd();
                    return true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                LOGS.WriteError(ex);
            }

            return false;
        }

        /// <summary>
        /// Fetches an https URL with System.Net.Http.HttpClient, routing it through a handler when
        /// a proxy is needed.
        /// </summary>
        bool ReadHttpsResponse(string requestUrl, ProxySettings proxySettings, out string responseStr, out string errMsg)
        {
            errMsg = "";
            responseStr = "";

            try
            {
                // SecurityProtocol is process-wide, so allowing TLS 1.0 to 1.2 here also affects
                // later ServicePointManager connections in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                System.Net.Http.HttpClient httpClient;

                bool needProxy;
                if (proxySettings.NeedProxy == HttpClientUseProxy.NEVER) needProxy = false;
                else if (proxySettings.NeedProxy == HttpClientUseProxy.ALWAYS) needProxy = true;
                else needProxy = !object.Equals(WebRequest.DefaultWebProxy.GetProxy(new Uri(requestUrl)), requestUrl);

                if (needProxy)
                {
                    IWebProxy proxy;
                    HttpClientHandler httpClientHandler;

                    if (proxySettings.AutoDetectSettings)
                    {
                        // Unlike the http path, this takes the system proxy directly instead of
                        // the request's proxy.
                        proxy = WebRequest.GetSystemWebProxy();
                        if (proxy != null)
                        {
                            httpClientHandler = new HttpClientHandler()
                            {
                                Proxy = proxy
                            };
                            httpClientHandler.PreAuthenticate = true;
                            httpClientHandler.UseDefaultCredentials = false;
                            httpClientHandler.Credentials = CredentialCache.DefaultCredentials;
                        }
                        else
                        {
                            errMsg = "Unable to connect to \"" + requestUrl + "\" : cannot auto-detect proxy settings";
                            return false;
                        }
                    }
                    else
                    {
                        if (proxySettings.Url == "" || proxySettings.Port == 0)
                        {
                            errMsg = "Unable to connect to \"" + requestUrl + "\" : invalid proxy settings";
                            return false;
                        }
                        proxy = new WebProxy(proxySettings.Url, proxySettings.Port);
                        proxy.Credentials = new NetworkCredential(proxySettings.Username, proxySettings.Password, proxySettings.Domain);
                        httpClientHandler = new HttpClientHandler()
                        {
                            Proxy = proxy
                        };
                    }

                    // Passing true makes the client dispose the handler when the client itself is
                    // disposed.
                    httpClient = new System.Net.Http.HttpClient(httpClientHandler, true);
                }
                else
                {
                    httpClient = new System.Net.Http.HttpClient();
                }
                // Blocks until the async call finishes. GetStringAsync throws HttpRequestException
                // on a non-success status, which the catch turns into false.
                responseStr = httpClient.GetStringAsync(requestUrl).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                LOGS.WriteError(ex);
            }

            return false;
        }

        /// <summary>
        /// Codice di stato HTTP dell'ultima risposta letta con ReadResponse(url, postJson, accessToken, ...)
        /// </summary>
        public HttpStatusCode GetStatus
        {
            get { return status; }
        }

        /// <summary>
        /// 0 is not a defined HttpStatusCode and here means that no response was received.
        /// </summary>
        private HttpStatusCode status = 0;

        /// <summary>
        /// Legge la risposta di un server: GET se postJson e' null, altrimenti POST del JSON;
        /// se accessToken non e' vuoto lo invia come "Authorization: Bearer".
        /// </summary>
        public bool ReadResponse(string requestUrl, string postJson, string accessToken, out string responseBody, out HttpClientHeaders headers, out string errMsg)
        {
            errMsg = "";
            responseBody = "";
            headers = new HttpClientHeaders();
            // Reset on every call, so a failure with no response at all, such as a DNS error or a
            // timeout, leaves status at 0.
            status = 0;

            string urlRequest = requestUrl;
            if (!requestUrl.StartsWith("http://") && !requestUrl.StartsWith("https://"))
                urlRequest = "http://" + requestUrl;

            try
            {
                // The TLS protocols are changed only when the target is https.
                if (urlRequest.StartsWith("https://"))
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                HttpWebRequest request = WebRequest.Create(urlRequest) as HttpWebRequest;
                request.Accept = "application/json, text/html";
                request.UserAgent = "QuizFaber user agent";
                if (!string.IsNullOrEmpty(accessToken))
                    request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + accessToken);

                // null means GET. An empty string still sends a POST, with a zero-length body.
                if (postJson != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(postJson);
                    request.Method = "POST";
                    request.ContentType = "application/json; charset=utf-8";
                    // ContentLength is the UTF-8 byte count, not the character count; "é" counts
                    // as 2 bytes.
                    request.ContentLength = data.Length;
                    using (Stream reqStream = request.GetRequestStream())
                    {
                        reqStream.Write(data, 0, data.Length);
                    }
                }
                else
                {
                    request.Method = "GET";
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    status = response.StatusCode;
                    headers.ContentType = response.ContentType;
                    headers.Server = response.Server;
                    responseBody = reader.ReadToEnd();
                    return true;
                }
            }
            catch (WebException ex)
            {
                // For an HTTP error status such as 404, the exception carries the response, so
                // status and headers are filled even though the method returns false; callers can
                // read GetStatus to tell the cases apart.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    status = response.StatusCode;
                    headers.ContentType = response.ContentType;
                    headers.Server = response.Server;
                }
                errMsg = ex.Message;
                LOGS.WriteError(ex);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                LOGS.WriteError(ex);
            }

            return false;
        }

        /// <summary>
        /// Parses the text with HtmlAgilityPack and takes the InnerText of the first body element.
        /// One leading newline is dropped and the rest is trimmed, so "&lt;body&gt;\n OK
        /// \n&lt;/body&gt;" yields "OK". Returns null when there is no body element.
        /// </summary>
        public string GetBody(string response)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(response);

            HtmlNode body = doc.DocumentNode.SelectSingleNode("//body");
            if (body != null)
            {
                string s = body.InnerText;
                if (s.StartsWith("\n"))
                    s = s.Substring(1);
                return s.Trim();
            }
            return null;
        }

        /// <summary>
        /// Convert.FromBase64String runs outside any try here, so a body that is not valid Base64
        /// throws FormatException to the caller instead of returning false.
        /// </summary>
        public bool DecryptBodyResponse(string bodyResponse, out string clearText, out string errMsg)
        {
            // Both strings are UTF-8 encoded into bytes, so they must encode to exactly 32 and 16
            // bytes to fit the 256-bit key and the 128-bit block.
            string IVString = "IV_PLACEHOLDER16";
            string KeyString = "AES_KEY_PLACEHOLDER_32_CHARS_XXX";

            byte[] cypher = Convert.FromBase64String(bodyResponse);

            return DecryptRJ256(cypher, KeyString, IVString, out clearText, out errMsg);
        }
        /// <summary>
        /// Decrypts with AES in CBC mode using zero padding. The decryptor leaves any trailing zero
        /// bytes of the last block in place, and only the text up to the first line break is
        /// returned. Any failure is logged and gives false with errMsg set.
        /// </summary>
        bool DecryptRJ256(byte[] cypher, string KeyString, string IVString, out string clearText, out string errMsg)
        {
            clearText = "";
            errMsg = "";
            bool success = false;
            AesManaged rijalg = new AesManaged();
            try
            {
                var encoder = new System.Text.UTF8Encoding();
                byte[] Key = encoder.GetBytes(KeyString);      //32 bytes
                byte[] IV = encoder.GetBytes(IVString);

                rijalg.Padding = PaddingMode.Zeros;
                rijalg.Mode = CipherMode.CBC;

                rijalg.KeySize = 256;
                rijalg.BlockSize = 128;
                // Setting a key or IV of the wrong length throws CryptographicException, which the
                // catch below handles.
                rijalg.Key = Key;
                rijalg.IV = IV;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = rijalg.CreateDecryptor(Key, IV);

                // Create the streams used for decryption.
                MemoryStream msDecrypt = new MemoryStream(cypher);
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                    {
                        // Read the decrypted bytes from the decrypting stream
                        // and place them in a string.
                        clearText = srDecrypt.ReadLine();
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                LOGS.WriteError(ex);
            }
            finally
            {
                // Releases the AES object whether or not decryption succeeded.
                rijalg.Clear();
            }
            return success;
        }
    }
}
