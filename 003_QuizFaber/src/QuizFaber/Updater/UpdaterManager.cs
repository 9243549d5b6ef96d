/*
 * Checks a remote catalog for a newer release of the running application and starts an external
 * installer for a downloaded package. ProductInfo describes one catalog entry and compares entries
 * by their name fields or by a numeric version code. CheckUpdate builds an entry from the
 * application's constants and queries the update server. It has the body decrypted and read by an
 * UpdateLoader given this manager, looks the entry up by name in the catalog, and flags an update
 * when the server's version code is higher. InstallUpdate then needs that entry plus FileName, and
 * Clear drops the state and deletes the file. Errors are recorded for ErrorMessage and
 * ErrorDescription.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Loader;
using QuizFaber.Utils;
using QuizFaber.Utils.HttpClient;

namespace QuizFaber.Updater
{
    // This class represent an informations about application
    public class ProductInfo
    {
        public string LastVersion { get; set; }
        public string LastVersionStage { get; set; }
        public string LastVersionCode { get; set; }
        /// <summary>
        /// Set to the time of construction by both constructors.
        /// </summary>
        public DateTime PublishDate { get; set; }
        public string DownloadUrl { get; set; }
        public string Licence { get; set; }
        public string ProductName { get; set; }
        public string ProductSpec { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Text fields start as empty strings, so GetFullName and IsEqualTo can call methods on
        /// them. The licence defaults to FREEWARE.
        /// </summary>
        public ProductInfo()
        {
            ProductName = "";
            ProductSpec = "";
            LastVersion = "";
            LastVersionStage = "";
            LastVersionCode = "";
            PublishDate = DateTime.Now;
            DownloadUrl = "";
            Licence = "FREEWARE";
            Note = "";
        }

        public ProductInfo(string name, string spec, string version, string stage, string versionCode, string licence)
        {
            ProductName = name;
            ProductSpec = spec;
            LastVersion = version;
            LastVersionStage = stage;
            LastVersionCode = versionCode;
            PublishDate = DateTime.Now;
            DownloadUrl = "";
            Licence = licence;
            Note = "";
        }

        public string GetFullName()
        {
            // Fields are joined with single spaces, so an empty spec or stage leaves a double or
            // trailing space.
            return ProductName + " " + ProductSpec + " " + LastVersion + " " + LastVersionStage;
        }

        public string GetDownloadFileName()
        {
            // Takes the last path segment of DownloadUrl. If that segment contains '?', the text
            // between the first and second '?' is returned instead. Example: "setup.exe?pkg.zip"
            // gives "pkg.zip".
            var fileName = Path.GetFileName(DownloadUrl);
            if (fileName.Contains("?"))
                fileName = fileName.Split('?')[1];
            return fileName;
        }

        public bool IsEqualTo(ProductInfo otherProduct)
        {
            // Case-insensitive on name, spec, version, stage and licence. LastVersionCode, dates
            // and the URL are not compared.
            if (ProductName.ToLower() == otherProduct.ProductName.ToLower() &&
                ProductSpec.ToLower() == otherProduct.ProductSpec.ToLower() &&
                LastVersion.ToLower() == otherProduct.LastVersion.ToLower() &&
                LastVersionStage.ToLower() == otherProduct.LastVersionStage.ToLower() &&
                Licence.ToLower() == otherProduct.Licence.ToLower())
                return true;
            else
                return false;
        }

        public bool IsGreaterThan(ProductInfo otherProduct)
        {

            try
            {
                int version, otherVersion;
                // Only the version codes are compared, as integers. If either code is not a whole
                // number the result is false, so such a code never counts as newer. Example: "120"
                // against "115" is true, and "1.2.0" against "115" is false.
                if (int.TryParse(LastVersionCode, out version) && int.TryParse(otherProduct.LastVersionCode, out otherVersion))
                {
                    return (version > otherVersion);
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
    }

    public class UpdaterManager
    {
        /// <summary>
        /// GetProductFromCatalog appends the query string to this endpoint.
        /// </summary>
        private string UPDATESERVER_URL = Constants.QUIZFABER_WEBSITE + "/download/checkupdate.php";

        // Catalog of the product in the server updater DB
        private List<ProductInfo> catalog;

        // Current Server Date
        private DateTime serverDate;

        // True if the product exist in catalog
        private bool existUpdate;

        // This is the product to be updated, field initialized after CheckUpdate successful
        private ProductInfo productToDownloadInstall;

        // Downloaded file installation, field initialized successfull call to DownloadUpdate function
        private string fileName;

        // Intern error message
        protected string _errMsg;
        /// <summary>
        /// Set only when InstallUpdate catches an exception, whereas _errMsg is overwritten by each
        /// catalog query.
        /// </summary>
        protected string _errDescr;

        public UpdaterManager()
        {
            catalog = new List<ProductInfo>();
            serverDate = DateTime.Now;
            productToDownloadInstall = null;
            fileName = null;
            existUpdate = false;
        }

        // Cleaning field and delete downloaded file
       public void Clear()
        {
            // The catalog and selection are reset before any file work.
            catalog.Clear();
            productToDownloadInstall = null;
            existUpdate = false;
            // If Delete throws, the error is logged and fileName keeps its value.
            try
            {
                if (fileName != null)
                    File.Delete(fileName);
                fileName = null;
            }
            catch (Exception ex) 
            { 
                LOGS.WriteError(ex); 
            }
        }

        public DateTime ServerDate 
        { get { return serverDate; } set { serverDate = value; } }

        public string FileName
        { get { return fileName; } set { fileName = value; } }

        public ProductInfo ProductToDownloadInstall
        { get { return productToDownloadInstall; } }

        public bool ExistUpdate
        { get { return existUpdate; } }

         public Uri DownloadUri
        {
            get 
            {
                // Null until CheckUpdate has selected an entry.
                if (productToDownloadInstall != null)
                    return new Uri(productToDownloadInstall.DownloadUrl);
                else
                    return null;
            }
        }

        /// <summary>
        /// Duplicates are kept, and Find returns the first one with a matching name.
        /// </summary>
        public void Add(ProductInfo product)
        { 
            catalog.Add(product);
        }

        public ProductInfo New() 
        { 
            // The new entry has default values and is already in the catalog when returned.
            ProductInfo product = new ProductInfo();
            catalog.Add(product);
            return product;
        }

        public ProductInfo Find(string productName)
        {
            foreach (ProductInfo product in catalog)
            {
                // Case-insensitive name match. Returns null when no entry matches.
                if (product.ProductName.ToLower() == productName.ToLower())
                    return product;
            }
            return null;
        }

        // Check if product exist in remote database
        public bool CheckUpdate()
        {
            // Any earlier result is dropped before the query. existUpdate is assigned only when
            // the entry is found, and otherwise keeps its earlier value.
            productToDownloadInstall = null;
            catalog.Clear();
            productToDownloadInstall = null;
            fileName = null;

            ProductInfo product = new ProductInfo(Constants.QUIZFABER_NAME, Constants.QUIZFABER_NAME_SPEC,
                                        Constants.QUIZFABER_VERSION, Constants.QUIZFABER_SUBVERSION, 
                                        Constants.QUIZFABER_VERSIONCODE, Constants.QUIZFABER_LICENCE);

            if (GetProductFromCatalog(product, out productToDownloadInstall))
            {
                // The server entry counts as an update only if its version code parses higher than
                // this build's.
                existUpdate = productToDownloadInstall.IsGreaterThan(product);
                return existUpdate;
            }
            return false; 
        }

        private bool GetProductFromCatalog(ProductInfo myProduct, out ProductInfo productInfo)
        {
            // Each step runs only if the one before succeeded: the transport read, then body
            // extraction, decryption, parsing, and the lookup by product name. Whichever step
            // fails leaves its reason in _errMsg.
            HttpClient cli = new HttpClient();
            productInfo = null;

            string resp, bodyResp;
            string req = UPDATESERVER_URL + "?";
            req += "language=" + Constants.QUIZFABER_LANGUAGE + "&";
            req += "licence=" + Constants.QUIZFABER_LICENCE + "&";
            req += "spec=" + Constants.QUIZFABER_NAME_SPEC;

            if (cli.ReadResponse(req, out resp, out _errMsg))
            {
                bodyResp = cli.GetBody(resp);
                if (bodyResp == null)
                {
                    _errMsg = "Error in body response";
                    return false;
                }
                // DecriptBody Response
                string decryptResp;
                if (cli.DecryptBodyResponse(bodyResp, out decryptResp, out _errMsg))
                {
                    UpdateLoader loader = new UpdateLoader(this);
                    // Find then searches this manager's catalog, which CheckUpdate cleared before
                    // the query.
                    if (loader.ReadXML(decryptResp))
                    {
                        productInfo = Find(myProduct.ProductName);
                        if (productInfo != null)
                            return true;
                        else
                            _errMsg = "Product not found into catalog";
                    }
                    else
                        _errMsg = loader.ErrorMessage;
                }
            }
            return false;
        }

        // Install Updater and terminate QFabEditor process
        public bool InstallUpdate()
        {
            // Without both a selected entry and a file path the method returns false and records
            // no error.
            if (productToDownloadInstall != null && fileName != null)
            {
                try
                {
                    string exeName = Path.Combine(WinUtility.GetExecutablePath(), "installlauncher.exe");
                    // The package path is wrapped in quotes so that a path with spaces reaches the
                    // launcher as one argument.
                    string param = "999 \"" + fileName + "\"";
                    ProcessHelper.OpenFile(exeName,  param);
                 
                    // wait the update startup
                    bool startUp = false;
                    // Polls at most 60 times at 50 ms, about 3 seconds, for the launcher process.
                    // The method returns true whether or not the process was seen.
                    for (int i=0; !startUp && i < 60; i++)
                    {
                        Thread.Sleep(50);
                        startUp = ProcessHelper.CheckProcessRunning("installlauncher");
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    _errMsg = ex.Message;
                    _errDescr = ex.ToString();
                    LOGS.WriteError(ex);
                }
            }
            return false;
        }

        public bool HasError
        {
            // True when either message is non-empty.
            get { return !string.IsNullOrEmpty(_errDescr) || !string.IsNullOrEmpty(_errMsg); }
        }

        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        public string ErrorDescription
        {
            get { return _errDescr; }
        }
    }
}
