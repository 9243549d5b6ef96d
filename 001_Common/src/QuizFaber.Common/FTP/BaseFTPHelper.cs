/*
 * Defines the connection and path settings shared by the FTP helpers and the abstract contract
 * they implement. A caller fills an FtpSettings and a ProxySettings, passes both to a concrete
 * helper, and calls Open. It then uses CreateDirectory, CheckExistDir, ListDirectory or CopyFile,
 * and finishes with Close or Dispose. The base class turns the configured address and directory
 * into remote paths and URLs. It also cleans raw directory listings before subclasses return them.
 * Both settings objects are held by reference, so later changes made by the caller are seen by the
 * helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuizFaber.Common.Net;


namespace QuizFaber.Common.FTP
{
    public enum FtpProtocol { FTP = 0, FTP_SSL = 1, SFTP = 2 }

    public enum FtpTransferMode { ACTIVE = 0, PASSIVE = 1, DEFAULT = 2 }

    /// <summary>
    /// The constructor defaults give plain FTP in active mode with empty strings, so the path
    /// helpers below do not meet a null Address or Directory unless a caller sets one.
    /// </summary>
    public class FtpSettings : ICloneable
    {
        public String Address { get; set; }
        public String Directory { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }
        public FtpProtocol Protocol { get; set; }
        public FtpTransferMode TransferMode { get; set; }
        public FtpSettings()
        {
            this.Protocol = FtpProtocol.FTP;
            this.Address = "";
            this.Directory = "";
            this.Username = "";
            this.Password = "";
            this.TransferMode = FtpTransferMode.ACTIVE;

        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; every member is a string or an enum, so the copy
        /// and the original share no mutable state.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }

    public abstract class BaseFTPHelper : IDisposable
    {
        protected readonly FtpSettings _ftpSettings;
        protected readonly ProxySettings _proxySettings;

        public BaseFTPHelper(ProxySettings proxySettings, FtpSettings ftpSettings)
        {
            this._proxySettings = proxySettings;
            this._ftpSettings = ftpSettings;
        }

        public abstract void Open();


        public abstract void Close();


        public abstract Boolean CreateDirectory(String remoteDirName);

        public abstract Boolean CopyFile(String localFileName, String remoteDir, String subDir);

        public abstract Boolean CheckExistDir(String remoteDirName, out Boolean isFound);

        public abstract List<String> ListDirectory(String remoteDirName);
        /// <summary>
        /// Ottiene la directory di destinazione
        /// </summary>
        public String GetRemoteDirectory()
        {
            String remoteDirectory = _ftpSettings.Directory;
            if (!remoteDirectory.StartsWith("/") && !remoteDirectory.Equals("/") && !remoteDirectory.Equals(""))
            {
                remoteDirectory = "/" + remoteDirectory;
            }
            if (!remoteDirectory.EndsWith("/") && !remoteDirectory.Equals("/") && !remoteDirectory.Equals(""))
            {
                remoteDirectory += "/";
            }
            return remoteDirectory;
        }

        protected String GetRemoteUrl()
        {
            string remoteUrl = _ftpSettings.Address;
            if (!remoteUrl.ToLower().StartsWith("ftp://"))
            {
                remoteUrl = "ftp://" + remoteUrl;
            }
            if (!remoteUrl.EndsWith("/"))
            {
                remoteUrl += "/";
            }
            return remoteUrl;
        }

        /// <summary>
        /// Costruisce il nome remoto del file con relativo percorso
        /// </summary>
        protected String GetRemoteFileName(String localFileName, String subDir)
        {
            String remoteFileName;

            remoteFileName = _ftpSettings.Directory;
            if (!remoteFileName.EndsWith("/") && !remoteFileName.Equals("/") && !remoteFileName.Equals(""))
            {
                remoteFileName += "/";
            }
            if (subDir != null)
            {
                remoteFileName += (subDir + "/" + Path.GetFileName(localFileName));
            }
            else
            {
                remoteFileName += Path.GetFileName(localFileName);
            }

            return remoteFileName;
        }

        /// <summary>
        /// Drops the "." and ".." entries, blank lines and duplicates, then sorts with the default
        /// string comparer. The two Remove calls change the list passed in before a new list is
        /// returned.
        /// </summary>
        protected List<string> FixDirectoryList(List<string> list)
        {
            list.Remove(".");
            list.Remove("..");
            list = list.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            list = list.OrderBy(d => d).ToList();
            return list;
        }


        public virtual void Dispose()
        {
        }
    }
}
