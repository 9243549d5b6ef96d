/*
 * Implements the helper contract over SFTP with SSH.NET, keeping one SftpClient between Open and
 * Close. Open connects with the configured address, user name and password. The other operations
 * use that client directly, so they need Open first and throw a NullReferenceException before it
 * or after Close.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using QuizFaber.Common.Net;
using Renci.SshNet;
using Renci.SshNet.Sftp;


namespace QuizFaber.Common.FTP
{
    public class SFTPHelper : BaseFTPHelper
    {
        SftpClient client;
        public SFTPHelper(ProxySettings proxySettings, FtpSettings ftpSettings) : base(proxySettings, ftpSettings)
        {
            //non so perchè ma non renderizza se uso questa direttamente, quindi lo istanzio e distruggo nelle funzionio
            client = null;
        }

        public override void Open()
        {
            // A second Open keeps the existing connection instead of reconnecting.
            if (client == null)
            {
               client = new SftpClient(_ftpSettings.Address, _ftpSettings.Username, _ftpSettings.Password);
               client.Connect();
            }
        }

        public override void Close()
        {
            // A later call finds the field null and does nothing.
            if (client != null)
            {
                client.Disconnect();
                client.Dispose();
                client = null;
            }
        }


        public override void Dispose()
        {
            Close();
        }

        public override bool CreateDirectory(string remoteDirName)
        {
            client.CreateDirectory(remoteDirName);
            return true;
        }


        public override bool CopyFile(string localFileName, string remoteDir, string subDir)
        {
            // Changes the client's working directory to remoteDir and uploads under the local
            // file's bare name; subDir is not used. The 4 KB buffer size stays on the client for
            // later transfers.
            client.ChangeDirectory(remoteDir);

            using (var fileStream = new FileStream(localFileName, FileMode.Open))
            {
                client.BufferSize = 4 * 1024; // bypass Payload error large files
                client.UploadFile(fileStream, Path.GetFileName(localFileName), null);
            }
            return true;
        }

        public override bool CheckExistDir(string remoteDirName, out bool isFound)
        {
            // Any exception from the listing, not just a missing directory, sets isFound to false;
            // the method returns true in every case.
            isFound = true;
            try
            {
                client.ListDirectory(remoteDirName);
            }
            catch (Exception)
            {

                isFound = false;
            }
            
            
            return true;
        }

        public override List<string>  ListDirectory(string remoteDirName)
        {
            List<String> result = new List<string>();
            // Entries are filtered to directories by their attributes rather than by parsing text,
            // and FixDirectoryList removes the "." and ".." entries the listing can include.
            result = client.ListDirectory(remoteDirName).ToList().Where(d => d.IsDirectory).Select(s => s.Name).ToList();
            result = FixDirectoryList(result);
            return result;
        }
    }
}
