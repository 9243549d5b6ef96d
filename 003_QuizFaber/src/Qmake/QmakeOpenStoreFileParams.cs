/*
 * Holds the options for opening or storing a quiz file: the file name, the password, whether the
 * file is encrypted and whether a restore is wanted. Both constructors leave the file name empty
 * and restore off.
 */
namespace QuizFaber
{
    public class QmakeOpenStoreFileParams
    {
        private string fileName;
        private bool doRestore;

        private string password;

        private bool isCrypted;

        public QmakeOpenStoreFileParams()
        {
            this.fileName = "";
            this.password = "";
            this.isCrypted = false;
            this.doRestore = false;
        }
        /// <summary>
        /// The password and encryption flag come from the caller; the file name is set later
        /// through FileName.
        /// </summary>
        public QmakeOpenStoreFileParams(string password, bool isCrypted)
        {
            this.fileName = "";
            this.password = password;
            this.isCrypted = isCrypted;
            this.doRestore = false;
        }


        public string FileName
        {
            set { this.fileName = value; }
            get { return this.fileName; }
        }

        public string Password
        {
            set { this.password = value; }
            get { return this.password; }
        }

        public bool IsCrypted
        {
            set { this.isCrypted = value; }
            get { return this.isCrypted; }
        }

        public bool Restore
        {
            set { this.doRestore = value; }
            get { return this.doRestore; }
        }


    }
}
