/*
 * Implements the FTP and FTPS side of the helper contract with FtpWebRequest, using one request
 * per operation. Each public operation builds its target URL from GetRemoteUrl plus a relative
 * path. It then obtains a configured request from GetRequest (method, SSL, proxy, credentials),
 * waits for the response and closes it. No connection state survives between calls, so Open and
 * Close have nothing to do. Failures surface as exceptions; the errors turned into ordinary
 * results are a 550 reply in CheckExistDir and a not-logged-in reply during upload, which is
 * retried through WebClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using QuizFaber.Common.Net;


namespace QuizFaber.Common.FTP
{
    public class FTPHelper : BaseFTPHelper
    {

        #region Costanti

        private const int FTP_TIMEOUT = 1000;   // 1 secondo

        #endregion

        #region Attributi

        /// <summary>
        /// Path of the client certificate file, loaded on every request when the protocol is
        /// FTP_SSL and not read for plain FTP.
        /// </summary>
        private readonly string certificateFileName;

        #endregion

        #region Costruttori

        public FTPHelper(ProxySettings proxySettings, FtpSettings ftpSettings, string certificateFileName) : base(proxySettings, ftpSettings)
        {
            this.certificateFileName = certificateFileName;
        }

        #endregion

        #region Metodi

        /// <summary>
        /// Every operation opens and closes its own request, so Open and Close are empty and can be
        /// called in any order.
        /// </summary>
        public override void Open()
        {
        }

        public override void Close()
        {
        }

        /// <summary>
        /// Create Directory on remote server
        /// </summary>
        /// <param name="remoteDirName"></param>
        /// <returns>true if everything ok</returns>
        public override bool CreateDirectory(string remoteDirName)
        {
            // Sends MKD for the path under the server root. Any error reply comes back as a
            // WebException thrown by GetResponse, so the method returns true only when a response
            // arrives.
            string remoteUrl = GetRemoteUrl();
            String remoteDirectory = remoteUrl + remoteDirName;
            FtpWebRequest request = GetRequest(remoteUrl, WebRequestMethods.Ftp.MakeDirectory, remoteDirectory);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                response.Close();
                request.Abort();
            }

            return true;
        }

        /// <summary>
        /// Copy file to remote directory
        /// </summary>
        /// <param name="localFileName"></param>
        /// <param name="remoteDir"></param>
        /// <param name="subDir"></param>
        /// <returns>true if everything ok</returns>
        public override bool CopyFile(string localFileName, string remoteDir, string subDir)
        {
            // L'upload potrebbe ritornare un errore, nel caso che sia NotLoggedIn lo ritento con WebClient che pare si comporti meglio
            // a quanto vedo in rete non del tutto funzionante su tutti i sistemi,su alcuni va subito su altri no, ma con il try-catch lo gestisco
            // coome se fosse un comportamento standard
            bool result = false;

            // The upload URL is the server root plus Directory, subDir and the local file name;
            // remoteDir plays no part in building it.
            String remoteFileName = GetRemoteFileName(localFileName, subDir);
            string remoteUrl = GetRemoteUrl();
            String remoteDownloadFileName = remoteUrl + remoteFileName;

            try
            {
                FtpWebRequest request = GetRequest(remoteUrl, WebRequestMethods.Ftp.UploadFile, remoteDownloadFileName);

                // Turning KeepAlive off closes the connection after this request, and binary mode
                // sends the bytes unchanged, which matters for images and other non-text files.
                request.KeepAlive = false;
                request.UseBinary = true;
                // The whole file is read into memory so that ContentLength can be set before the
                // request stream is opened. A missing file throws here, and the catch below throws
                // that exception again.
                Byte[] fileContent = File.ReadAllBytes(localFileName);

                request.ContentLength = fileContent.Length;

                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(fileContent, 0, fileContent.Length);
                    requestStream.Close();
                }

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    response.Close();
                    request.Abort();
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception that is not a WebException carrying a response, such as a file
                // read error, is thrown again.
                if (ex is WebException)
                {
                    WebException exx = (WebException)ex;
                    if (exx.Response != null)
                    {
                        // Only a NotLoggedIn (530) reply triggers the retry. WebClient uploads the
                        // file again to the same URL, using the same user name and password passed
                        // through Normalize. Any failure of that retry propagates to the caller.
                        if (((FtpWebResponse)exx.Response).StatusCode == FtpStatusCode.NotLoggedIn)
                        {
                            using (WebClient webClient = new WebClient())
                            {
                                webClient.Credentials = new NetworkCredential(_ftpSettings.Username.Normalize(), _ftpSettings.Password.Normalize());

                                webClient.UploadFile(remoteDownloadFileName, WebRequestMethods.Ftp.UploadFile, localFileName);
                            }
                            result = true;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }

            }

            return result;
        }

        /// <summary>
        /// Check if remote directory exists
        /// </summary>
        /// <param name="remoteDirName"></param>
        /// <returns>true if everything ok</returns>
        public override bool CheckExistDir(string remoteDirName, out bool isFound)
        {
            // Probes the directory with an NLST request: any reply means found, and a 550 reply
            // means not found. Both of these cases return true with isFound set; any other error,
            // or an error without a response, is thrown.
            bool result = false;
            isFound = false;

            string remoteUrl = GetRemoteUrl();
            String remoteDirectory = remoteUrl + remoteDirName;
            if (!remoteDirectory.EndsWith("/"))
            {
                remoteDirectory += "/";
            }

            try
            {
                FtpWebRequest request = GetRequest(remoteUrl, WebRequestMethods.Ftp.ListDirectory, remoteDirectory);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    response.Close();
                    request.Abort();
                    isFound = true;
                }

                result = true;
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    if (((FtpWebResponse)ex.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        isFound = false;
                        result = true;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }
            }


            return result;
        }


        /// <summary>
        /// Get content of remote directory
        /// </summary>
        /// <param name="remoteDirName"></param>
        /// <returns>folder list</returns>
        public override List<string>  ListDirectory(string remoteDirName)
        {
            // Fetches two listings: NLST for bare names and LIST for full lines. A name is kept
            // when some LIST line ends with it and that line begins with "d", the directory flag
            // of Unix-style listings. For example, "drwxr-xr-x ... img" keeps "img", while a line
            // starting with "-" drops a file.
            string remoteUrl = GetRemoteUrl();
            String remoteDirectory = remoteUrl + remoteDirName;
            if (!remoteDirectory.EndsWith("/"))
            {
                remoteDirectory += "/";
            }

            string content = ReadRequest(remoteDirectory, remoteUrl, WebRequestMethods.Ftp.ListDirectory);
            // Splitting on both CRLF and LF handles either line ending; any empty entries this
            // leaves are removed later by FixDirectoryList.
            List<string> allDirectories = new List<string>(content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));

            content = ReadRequest(remoteDirectory, remoteUrl, WebRequestMethods.Ftp.ListDirectoryDetails);
            List<string> alldetails = new List<string>(content.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));

            var onlyDirectories = new List<String>();
            for (int i = 0; i < allDirectories.Count; i++)
            {
                var detailofdirectory = alldetails.FirstOrDefault(d => d.EndsWith(allDirectories[i]));
                if (detailofdirectory != null && detailofdirectory.StartsWith("d"))
                {
                    onlyDirectories.Add(allDirectories[i]);
                }
            }

            return FixDirectoryList(new List<String>(onlyDirectories));


        }

        /// <summary>
        /// Lettura di una richiesta
        /// </summary>
        
        private string ReadRequest(string remotePath, string remoteUrl, string method)
        {
            // Returns the entire response body, read as text with StreamReader's default UTF-8
            // decoding, after closing the response and aborting the request.
            FtpWebRequest request = GetRequest(remoteUrl, method, remotePath);

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                var result = reader.ReadToEnd();
                response.Close();
                request.Abort();
                return result;
            }


        }

        /// <summary>
        /// Ottiene un oggetto di tipo FtpWebRequest già completo di protocollo ed eventuali parametri proxy
        /// </summary>
        private FtpWebRequest GetRequest(string remoteUrl, string method, string remoteObjectName)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(remoteObjectName);
            request.Method = method;
            SetTransferMode(request);
            SetTimeout(request, FTP_TIMEOUT);
            EnableSSL(request);
            if (!SetProxy(request, remoteUrl))
                throw new WebException("Proxy required but not available", WebExceptionStatus.ProxyNameResolutionFailure);

            request.Credentials = new NetworkCredential(_ftpSettings.Username, _ftpSettings.Password);

            return request;
        }

        
        private void EnableSSL(FtpWebRequest request)
        {
            // For FTP_SSL only, this turns on TLS and accepts the server certificate only when
            // validation reports no policy errors. It also attaches the client certificate read
            // from certificateFileName and requests mutual authentication. The callback is added
            // to the process-wide ServicePointManager, so it applies to every HTTPS and FTPS
            // connection in the application, not just this request.
            if (_ftpSettings.Protocol == FtpProtocol.FTP_SSL)
            {
                request.EnableSsl = true;
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(
                (sender, certificate, chain, policyErrors) => { return policyErrors == SslPolicyErrors.None; });

                // The X509Certificate constructor throws if the file cannot be read, so an FTP_SSL
                // operation fails before GetResponse is reached.
                X509Certificate certificate = new X509Certificate(certificateFileName);
                request.ClientCertificates.Add(certificate);


                request.AuthenticationLevel = AuthenticationLevel.MutualAuthRequested;
                request.ImpersonationLevel = TokenImpersonationLevel.Identification;
            }
        }

        private void SetTransferMode(FtpWebRequest request)
        {
        }

        private void SetTimeout(FtpWebRequest request, int timeout)
        {
        }

        /// <summary>
        /// Returns false only when a proxy is wanted but cannot be configured, and GetRequest turns
        /// that into an exception. NEVER leaves the request's default proxy untouched, and ALWAYS
        /// forces a proxy. AUTO_DETECT asks the system default proxy and treats the answer as no
        /// proxy when it returns the server address itself.
        /// </summary>
        private bool SetProxy(FtpWebRequest request, string remoteUrl)
        {
            bool useProxy;

            if (_proxySettings.NeedProxy == HttpClientUseProxy.NEVER)
            {
                useProxy = false;
            }
            else if (_proxySettings.NeedProxy == HttpClientUseProxy.ALWAYS)
            {
                useProxy = true;
            }
            else
            {
                useProxy = !Object.Equals(WebRequest.DefaultWebProxy.GetProxy(new Uri(remoteUrl)), remoteUrl);
            }

            if (useProxy)
            {
                IWebProxy proxy;
                // With AutoDetectSettings, the system proxy's address for this URI is wrapped in a
                // new WebProxy that uses the logged-on user's default credentials. Without a
                // system proxy there is nothing to use, and the call fails.
                if (_proxySettings.AutoDetectSettings)
                {
                    proxy = request.Proxy;

                    if (proxy != null)
                    {
                        string url = proxy.GetProxy(request.RequestUri).ToString();
                        //Impostazione del pass-through
                        request.UseDefaultCredentials = true;
                        //crea una nuova istanza di WebProxy
                        request.Proxy = new WebProxy(url, false);
                        //impostazione delle credenziali
                        request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Manual settings need both a host and a non-zero port. The ProxySettings
                    // defaults (empty Url, port 8080) fail here because Url is empty; otherwise
                    // the credentials include Domain.
                    if (_proxySettings.Url == "" || _proxySettings.Port == 0)
                    {
                        return false;
                    }

                    proxy = new WebProxy(_proxySettings.Url, _proxySettings.Port);
                    proxy.Credentials = new NetworkCredential(_proxySettings.Username, _proxySettings.Password,
                        _proxySettings.Domain);
                    request.Proxy = proxy;
                }
            }

            return true;
        }

        /// <summary>
        /// Close does nothing in this class, so disposing releases no resources.
        /// </summary>
        public override void Dispose()
        {
            Close();
        }

        #endregion
    }
}
