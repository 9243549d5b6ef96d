/*
 * Lists, checks and creates folders on the publishing server. Each public method opens a fresh
 * connection through GetHelper, runs one operation, then closes it, so no connection outlives a
 * call. Exceptions are logged and turned into a failure value: null for the listing, false for the
 * other two. Callers must test that value, because no exception reaches them.
 */
using System;
using System.Collections.Generic;

using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils;

namespace QuizFaber.Publish
{
    /// <summary>
    /// Cartelle del server FTP/SFTP di pubblicazione (dialogo delle cartelle remote): elenco, verifica, creazione
    /// </summary>
    public class QmakeFtpClient
    {
        private FtpSettings ftpSettings;

        public QmakeFtpClient(FtpSettings ftpSettings)
        {
            this.ftpSettings = ftpSettings;
        }

        /// <summary>
        /// Le sottocartelle di una cartella remota; null in caso di errore
        /// </summary>
        public List<string> GetListDirectory(string remoteDir, ProxySettings proxySettings)
        {
            try
            {
                // A new helper is built for each call; the using block disposes it on every path.
                using (BaseFTPHelper helper = GetHelper(proxySettings))
                {
                    helper.Open();
                    List<string> dirs = helper.ListDirectory(remoteDir);
                    // If the operation throws, this Close is skipped and only disposal releases
                    // the connection.
                    helper.Close();
                    return dirs;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                // Null marks a failure, so callers can tell it apart from a folder that has no
                // subfolders.
                return null;
            }
        }

        /// <summary>
        /// Verifica se una cartella remota esiste; false in caso di errore
        /// </summary>
        public bool CheckExistDir(string remoteDir, ProxySettings proxySettings, out bool isFound)
        {
            // Assigned before the try so the out parameter has a value on the exception path,
            // which returns false.
            isFound = false;
            try
            {
                using (BaseFTPHelper helper = GetHelper(proxySettings))
                {
                    helper.Open();
                    bool result = helper.CheckExistDir(remoteDir, out isFound);
                    helper.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                return false;
            }
        }

        /// <summary>
        /// Crea una cartella remota; false in caso di errore
        /// </summary>
        public bool CreateDirectory(string remoteDir, ProxySettings proxySettings)
        {
            try
            {
                using (BaseFTPHelper helper = GetHelper(proxySettings))
                {
                    helper.Open();
                    bool result = helper.CreateDirectory(remoteDir);
                    helper.Close();
                    return result;
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                return false;
            }
        }

        private BaseFTPHelper GetHelper(ProxySettings proxySettings)
        {
            // Only the SFTP protocol selects SFTPHelper; every other Protocol value falls through
            // to FTPHelper.
            if (ftpSettings.Protocol == FtpProtocol.SFTP)
            {
                return new SFTPHelper(proxySettings, ftpSettings);
            }
            return new FTPHelper(proxySettings, ftpSettings, null);
        }
    }
}
