/*
 * Uploads a list of local files to an FTP server under a configured remote directory and rebuilds
 * their subfolder layout there. CopyFiles drives the run. It first fixes the proxy settings that
 * every later request uses and makes sure the base remote directory exists. Then, for each file,
 * it creates any missing remote folders through CheckExistDir and CreateDir before calling
 * CopyFile. Every request builds its URL with GetRemoteUrl and goes through SetProxy. Each remote
 * helper clears and then fills the shared error fields, so after a false result HasError,
 * ErrorMessage and ErrorDescription describe the step that stopped the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using static QuizFaber.GUI.DLG;

namespace QuizFaber.Utils.FTP
{
    public class FtpClient
    {
        /// <summary>
        /// Supplies address, directory and credentials to every request; it is set only in the
        /// constructor.
        /// </summary>
        FtpSettings ftpSettings = null;
        ProxySettings proxySettings;
        /// <summary>
        /// Counts the files uploaded in the current CopyFiles run. It is reset at the start of the
        /// run and incremented only after a successful upload, so after a failure it tells how many
        /// files got through.
        /// </summary>
        int numOfPublishedFiles = 0;

        /// <summary>
        /// _errMsg holds the short message and _errDescr the full exception text; both describe
        /// only the latest remote operation.
        /// </summary>
        string _errMsg;
        string _errDescr;

        /// <summary>
        /// Proxy defaults to auto-detect here, but CopyFiles replaces these settings before any
        /// request is sent.
        /// </summary>
        public FtpClient(FtpSettings ftpSettings)
        {
            this.ftpSettings = ftpSettings;
            _errMsg = null;
            _errDescr = null;
            this.numOfPublishedFiles = 0;
            this.proxySettings = new ProxySettings();
            this.proxySettings.NeedProxy = HttpClientUseProxy.AUTO_DETECT;
            this.proxySettings.AutoDetectSettings = true;
        }

        public int NumOfPublishedFiles
        {
            get
            {
                return numOfPublishedFiles;
            }
        }

        /// <summary>
        /// Returns false at the first failure and leaves the error fields set. bw must not be null,
        /// since progress is reported for every file with a percentage of 0 and only the text
        /// changing. rootDir is the local folder whose relative layout is copied under
        /// ftpSettings.Directory.
        /// </summary>
        public bool CopyFiles(BackgroundWorker bw, string rootDir, List<string> localListFilename, ProxySettings proxy)
        {
            bool isFound;
            // Relative remote folders already checked or created in this run, keyed like
            // "img/icons", so each folder is queried at most once.
            Hashtable subDirStored = new Hashtable();
            numOfPublishedFiles = 0;

            // imposto le impostazioni di proxy
            if (proxy != null)
                this.proxySettings = proxy;
            else
            {
                // A null proxy falls back to the same auto-detect defaults as the constructor.
                this.proxySettings = new ProxySettings();
                this.proxySettings.NeedProxy = HttpClientUseProxy.AUTO_DETECT;
                this.proxySettings.AutoDetectSettings = true;
            }


            // Check if main directory exists
            if (!CheckExistDir(ftpSettings.Directory, out isFound))
                return false;

            // A missing base directory is created before any file is sent.
            if (!isFound)
            {
                if (!CreateDir(ftpSettings.Directory))
                    return false;
            }


            foreach (var localFileName in localListFilename)
            {
                string progressString = ResourceManager.GetString("STR_COPYING");
                // The index shown is 1-based. With 10 files and 2 already published, the text ends
                // "(3/10)".
                bw.ReportProgress(0, progressString + ": " + Path.GetFileName(localFileName) + " (" + (numOfPublishedFiles + 1).ToString() + "/" + localListFilename.Count.ToString() + ")");

                // Worked example: rootDir "C:\quiz" and file "C:\quiz\img\icons\a.png" give
                // "C:\quiz\img\icons", then "\img\icons", then "img\icons", and finally
                // "img/icons". A file directly in rootDir yields an empty string and takes the
                // else branch.
                string localSubDir = Path.GetDirectoryName(localFileName);
                localSubDir = localSubDir.Replace(rootDir, "");
                if (localSubDir.StartsWith(Path.DirectorySeparatorChar.ToString()))
                    localSubDir = localSubDir.Remove(0, 1);
                localSubDir = localSubDir.Replace(Path.DirectorySeparatorChar, '/');
                if (!string.IsNullOrEmpty(localSubDir))
                {
                    if (!subDirStored.ContainsKey(localSubDir))
                    {
                        // For "img/icons" this checks "img" first and then "img/icons", each
                        // prefixed by GetRemoteDirectory, so parents are created before children.
                        string partialDir = "";
                        foreach (string part in localSubDir.Split('/'))
                        {
                            partialDir = partialDir + part;
                            if (!subDirStored.ContainsKey(partialDir))
                            {
                                // The folder is recorded before the remote check; if the check or
                                // the creation fails, the whole run returns anyway.
                                subDirStored[partialDir] = "found";
                                if (!CheckExistDir(GetRemoteDirectory() + partialDir, out isFound))
                                    return false;
                                if (!isFound)
                                {
                                    if (!CreateDir(GetRemoteDirectory() + partialDir))
                                        return false;
                                }
                            }
                            // The separator is appended after each part so that the next part
                            // extends the current path.
                            partialDir = partialDir + "/";
                        }
                    }

                    // Passing the subfolder makes the remote name Directory/img/icons/a.png.
                    if (!CopyFile(localFileName, localSubDir))
                        return false;
                }
                else
                {
                    if (!CopyFile(localFileName, null))
                        return false;
                }

                // Reached only after a successful upload, so the count never includes a failed
                // file.
                numOfPublishedFiles++;
            }
            return true;
        }

        /// <summary>
        /// Uploads one file to GetRemoteUrl plus GetRemoteFileName. The whole file is read into
        /// memory and its length is sent as ContentLength. If the server answers NotLoggedIn, the
        /// upload is retried once through WebClient with the same credentials, and the error fields
        /// are cleared when that retry succeeds.
        /// </summary>
        bool CopyFile(string localFileName, string subDir)
        {
            bool blnSuccess = false;

            _errMsg = null;
            _errDescr = null;

            string fname = GetRemoteFileName(localFileName, subDir);
            string url = GetRemoteUrl();
            string furl = url + fname;

            try
            {
                FtpWebRequest request = WebRequest.Create(furl) as FtpWebRequest;
                request.Method = WebRequestMethods.Ftp.UploadFile;

                if (!SetProxy(request, url))
                    return false;

                // Normalize converts both strings to Unicode form C. CreateDir and CheckExistDir
                // pass the credentials as stored.
                request.Credentials = new NetworkCredential(ftpSettings.Username.Normalize(), ftpSettings.Password.Normalize());
                byte[] fileContents;
                string fileExtension = Path.GetExtension(localFileName).ToLower();
                // Substring match on the lowercased extension: ".htm", ".html", ".js", ".json" and
                // ".css" all select text mode.
                if (fileExtension.Contains("htm") || fileExtension.Contains("js") || fileExtension.Contains("css"))
                {
                    // Text mode only changes the FTP transfer type; the bytes sent are exactly
                    // those read from disk, as in the binary branch.
                    request.UseBinary = false;
                    fileContents = File.ReadAllBytes(localFileName); // as written: the BOM tells the browser the pages are UTF-8
                }
                else
                {
                    request.UseBinary = true;
                    fileContents = File.ReadAllBytes(localFileName);
                }

                request.ContentLength = fileContents.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(fileContents, 0, fileContents.Length);
                requestStream.Close();

                // GetResponse completes the transfer and throws WebException on an FTP error
                // reply, which the catch below handles.
                FtpWebResponse response = request.GetResponse() as FtpWebResponse;

                response.Close();

                blnSuccess = true;
            }
            catch (Exception ex)
            {

                _errMsg = ex.Message;
                _errDescr = ex.ToString();

                if (ex is WebException)
                {
                    WebException webException = (WebException)ex;
                    // Only a reply with status NotLoggedIn (530) triggers the fallback; any other
                    // error keeps its message and the method returns false.
                    if (webException.Response != null && ((FtpWebResponse)webException.Response).StatusCode == FtpStatusCode.NotLoggedIn)
                    {
                        try
                        {
                            using (WebClient client = new WebClient())
                            {
                                client.Credentials = new NetworkCredential(ftpSettings.Username.Normalize(), ftpSettings.Password.Normalize());
                                client.UploadFile(furl, WebRequestMethods.Ftp.UploadFile, localFileName);
                            }
                            _errMsg = null;
                            _errDescr = null;
                            blnSuccess = true;
                        }
                        catch (Exception ex2)
                        {
                            _errMsg = ex2.Message;
                            _errDescr = ex2.ToString();
                        }
                    }
                }
            }
            return blnSuccess;
        }

        /// <summary>
        /// Sends MakeDirectory for url plus remoteDirName and returns true on any reply that does
        /// not throw. Otherwise it returns false with the exception text stored.
        /// </summary>
        bool CreateDir(string remoteDirName)
        {
            bool blnSuccess = false;
            _errMsg = null;
            _errDescr = null;

            string url = GetRemoteUrl();
            string furl = url + remoteDirName;

            try
            {
                FtpWebRequest request = WebRequest.Create(furl) as FtpWebRequest;
                request.Method = WebRequestMethods.Ftp.MakeDirectory;

                if (!SetProxy(request, url))
                    return false;

                request.Credentials = new NetworkCredential(ftpSettings.Username, ftpSettings.Password);

                FtpWebResponse response = request.GetResponse() as FtpWebResponse;

                blnSuccess = true;
                response.Close();
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
            }

            return blnSuccess;
        }

        /// <summary>
        /// Lists the remote directory to learn whether it exists. A listing means found. A 550
        /// reply (ActionNotTakenFileUnavailable) means not found, still counts as success and
        /// clears the errors. Any other WebException returns false with the errors set, and other
        /// exception types propagate to the caller.
        /// </summary>
        bool CheckExistDir(string remoteDirName, out bool isFound)
        {
            bool blnSuccess = false;
            isFound = false;

            _errMsg = null;
            _errDescr = null;

            string url = GetRemoteUrl();
            string furl = url + remoteDirName;

            // The trailing slash makes the URL name a directory for the listing.
            if (!furl.EndsWith("/"))
                furl = furl + "/";

            try
            {
                FtpWebRequest request = WebRequest.Create(furl) as FtpWebRequest;
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                if (!SetProxy(request, url))
                    return false;

                request.Credentials = new NetworkCredential(ftpSettings.Username, ftpSettings.Password);

                using (FtpWebResponse response = request.GetResponse() as FtpWebResponse)
                {
                    isFound = true;
                }
                blnSuccess = true;
            }
            catch (WebException ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();

                if (ex.Response != null)
                {
                    if (((FtpWebResponse)ex.Response).StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        isFound = false;
                        _errMsg = null;
                        _errDescr = null;
                        blnSuccess = true;
                    }
                }
            }

            return blnSuccess;
        }

        /// <summary>
        /// Configures the proxy on one request from proxySettings. NEVER leaves the request's proxy
        /// untouched. ALWAYS configures a proxy. AUTO_DETECT compares what the system default proxy
        /// returns for the URL with the URL string. On failure only _errMsg is set, and callers
        /// return false, so HasError becomes true.
        /// </summary>
        bool SetProxy(FtpWebRequest request, string remoteUrl)
        {
            bool needProxy;
            if (proxySettings.NeedProxy == HttpClientUseProxy.NEVER) needProxy = false;
            else if (proxySettings.NeedProxy == HttpClientUseProxy.ALWAYS) needProxy = true;
            else needProxy = !object.Equals(WebRequest.DefaultWebProxy.GetProxy(new Uri(remoteUrl)), remoteUrl);

            if (needProxy)
            {
                IWebProxy proxy;
                if (proxySettings.AutoDetectSettings)
                {
                    // Takes the request's default proxy, resolves the proxy address for this URI
                    // and replaces it with a fixed WebProxy at that address that uses the
                    // logged-on user's credentials.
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
                        _errMsg = "Unable to connect to \"" + remoteUrl + "\" : cannot auto-detect proxy settings";
                        return false;
                    }
                }
                else
                {
                    // Manual mode needs both a non-empty Url and a non-zero Port.
                    if (proxySettings.Url == "" || proxySettings.Port == 0)
                    {
                        _errMsg = "Unable to connect to \"" + remoteUrl + "\" : invalid proxy settings";
                        return false;
                    }
                    proxy = new WebProxy(proxySettings.Url, proxySettings.Port);
                    proxy.Credentials = new NetworkCredential(proxySettings.Username, proxySettings.Password, proxySettings.Domain);
                    request.Proxy = proxy;
                }
            }

            return true;
        }

        string GetRemoteUrl()
        {
            string url = ftpSettings.Address;
            if (!url.ToLower().StartsWith("ftp://"))
                url = "ftp://" + url;
            if (!url.EndsWith("/"))
                url = url + "/";
            return url;
        }

        /// <summary>
        /// Example: Directory "quiz", subDir "img/icons" and file "C:\x\a.png" give
        /// "quiz/img/icons/a.png"; with Directory "" the result is "img/icons/a.png". The result is
        /// appended to GetRemoteUrl.
        /// </summary>
        string GetRemoteFileName(string localFileName, string subDir)
        {
            string fname = ftpSettings.Directory;
            if (!fname.EndsWith("/") && !fname.Equals("/") && !fname.Equals(""))
                fname = fname + "/";

            if (subDir != null)
                fname = fname + subDir + "/" + Path.GetFileName(localFileName);
            else
                fname = fname + Path.GetFileName(localFileName);

            return fname;
        }

        /// <summary>
        /// Uses the same slash rule as GetRemoteFileName but leaves out the file name, so that
        /// relative folders can be appended, for example "quiz/" plus "img".
        /// </summary>
        string GetRemoteDirectory()
        {
            string fname = ftpSettings.Directory;
            if (!fname.EndsWith("/") && !fname.Equals("/") && !fname.Equals(""))
                fname = fname + "/";

            return fname;
        }





        /// <summary>
        /// Reflects only the last remote operation, because each helper clears both fields before
        /// it starts.
        /// </summary>
        public bool HasError
        {
            get
            {
                return !string.IsNullOrEmpty(_errDescr) || !string.IsNullOrEmpty(_errMsg);
            }
        }

        /// <summary>
        /// The setters let callers clear or replace the stored error themselves.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
            set
            {
                _errMsg = value;
            }
        }

        public string ErrorDescription
        {
            get
            {
                return _errDescr;
            }
            set
            {
                _errDescr = value;
            }
        }
    }
}
