/*
 * Holds the FTP connection data that FtpClient reads; all four strings start empty rather than
 * null, so FtpClient's string calls on a fresh instance do not hit a null.
 */
namespace QuizFaber.Utils.FTP
{
    public class FtpSettings
    {
        public string Address
        {
            get;
            set;
        }
        public string Directory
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

        public FtpSettings()
        {
            Address = "";
            Directory = "";
            Username = "";
            Password = "";
        }
    }
}
