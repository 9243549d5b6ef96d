/*
 * Lets the user type or pick a directory on an FTP server and stores it in the FTP settings. Write
 * builds a tree with a root node named after the server address and one child for each directory
 * handed to Init. Each child gets a placeholder subnode so it shows an expand arrow before its
 * contents are known. Expanding or double-clicking a node lists its subdirectories through
 * QmakeFtpClient, and alreadyOpenedDirs makes sure each path is listed only once. Clicking a node
 * copies its path tag into the text box. OK checks that the path exists, offers to create it, and
 * only then calls Read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using QuizFaber.Common.Utils;
using QuizFaber.Publish;
using QuizFaber.Utils;
using QuizFaber.Properties;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.MakeQuiz
{
    /// <summary>
    /// FTP directory dialog.
    /// </summary>
    public partial class FtpDirectoryDlg : BaseDialog
    {
        /// <summary>
        /// Used as both the text and tag of placeholder nodes. BeforeExpand recognizes a
        /// placeholder by this text in a node's first child.
        /// </summary>
        private const string NODE_TEXT_FAKE = "fake";
        
        private FtpSettings ftpSettings;
        private ProxySettings proxySettings;
        /// <summary>
        /// Top-level directory names from the caller. Each becomes a child of the root, with the
        /// bare name as its path tag.
        /// </summary>
        List<string> directories;

        /// <summary>
        /// Directories which have been already enumerated.
        /// </summary>
        private Dictionary<string, bool> alreadyOpenedDirs;

        // dir imgs
        private ImageList _imageList;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FtpDirectoryDlg() : base(QmakeHelp.TopicId.IDH_DEPLOY_QUIZ_FTP)
        {
            InitializeComponent();
            // Keyed by a node's path tag. Only the presence of a key is tested; the value is never
            // read.
            alreadyOpenedDirs = new Dictionary<string, bool>();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, QuizFaber.Common.Constants.QUIZFABER_CULTURE);
            }
            // images
            _imageList = new ImageList();
            // Add order sets the indexes used in Write and OpenSubdirectory: 0 is the folder image
            // and 1 is the world image for the root.
            _imageList.Images.Add("Open", Resources.folder);
            _imageList.Images.Add("World", Resources.world);
            tvDirectory.ImageList = _imageList;
        }

        /// <summary>
        /// Init FTP directory dialog.
        /// </summary>
        public void Init(FtpSettings ftpSettings, ProxySettings proxySettings, List<string> directories)
        {
            base.Init();

            this.ftpSettings = ftpSettings;
            this.proxySettings = proxySettings;
            this.directories = directories;
            Write();
        }

        /// <summary>
        /// Read settings.
        /// </summary>
        protected override void Read()
        {
            ftpSettings.Directory = tbFtpDirectory.Text;
        }

        /// <summary>
        /// Write ftp directory settings.
        /// </summary>
        protected override void Write()
        {
            tbFtpDirectory.Text = ftpSettings.Directory;

            // add root node
            TreeNode rootNode = new TreeNode(ftpSettings.Address);
            // An empty tag makes both expand handlers skip listing for the root, so its children
            // come only from the directories list. Clicking the root clears the text box.
            rootNode.Tag = "";
            rootNode.ImageIndex = 1;
            rootNode.SelectedImageIndex = 1;
            tvDirectory.Nodes.Add(rootNode);

            TreeNode childNode;
            foreach (string dir in directories)
            {
                childNode = new TreeNode(dir);
                childNode.Tag = dir;
                rootNode.Nodes.Add(childNode);
                childNode.ImageIndex = 0;
                childNode.SelectedImageIndex = 0;
                // The placeholder is the only child at this point, so it sits at index 0, where
                // BeforeExpand looks for it.
                AddFakeNode(childNode);
            }
            rootNode.Expand();
        }

        #region OK/Cancel

        /// <summary>
        /// OK button clicked.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // If verification fails, the dialog stays open and the typed path is kept.
            if (VerifyDirectory())
            {
                DialogResult = DialogResult.OK;
                Read();
                Close();
            }
        }

        /// <summary>
        /// Cancel button clicked.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Private functions

        private bool VerifyDirectory()
        {
            // A whitespace-only path counts as empty. The warning names the field using the
            // label's text.
            if (tbFtpDirectory.Text.Trim().Length == 0)
            {
                DLG.ShowWarning(String.Format(DLG.ResourceManager.GetString("ERR_EMPTY_FIELD"), labelDir.Text));
                return false;
            }

            // check if directory exists
            QmakeFtpClient client = new QmakeFtpClient(ftpSettings);
            Cursor.Current = Cursors.WaitCursor;
            bool bDirExists;
            bool bOK = client.CheckExistDir(tbFtpDirectory.Text, proxySettings, out bDirExists);
            Cursor.Current = Cursors.Default;
            // False means the check itself failed, for example because the connection failed, so
            // bDirExists is not trusted.
            if (!bOK)
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_CONNECT_FTP"));
                return false;
            }
            if (!bDirExists)
            {
                // Answering No keeps the dialog open. Answering Yes creates the directory, and the
                // path is accepted only if creation succeeds.
                if (DLG.ShowQueryYesNo(String.Format(resourceManager.GetString("DLG_ASK_DIR_NOT_FOUND_CREATE"), tbFtpDirectory.Text)) == DialogResult.No)
                {
                    return false;
                }
                // create directory on FTP Server
                Cursor.Current = Cursors.WaitCursor;
                bool bCreated = client.CreateDirectory(tbFtpDirectory.Text, proxySettings);
                Cursor.Current = Cursors.Default;
                if (!bCreated)
                {
                    DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_CONNECT_FTP"));
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Event methods

        private void tvDirectory_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            tbFtpDirectory.Text = (string)(node.Tag);
        }

        private void tvDirectory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            string remoteDir = (string)node.Tag;
            // A failed listing is not recorded, so a later double-click or expand tries again. The
            // placeholder is not removed here; BeforeExpand removes it when the node is expanded.
            if (!String.IsNullOrEmpty(remoteDir) && !alreadyOpenedDirs.ContainsKey(remoteDir))
            {
                if (OpenSubdirectory(node, remoteDir))
                {
                    alreadyOpenedDirs.Add(remoteDir, true);
                }
            }
        }

        private void tvDirectory_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            string remoteDir = (string)node.Tag;
            // is it the fake node ?
            if (node.Nodes.Count > 0 && node.Nodes[0].Text == NODE_TEXT_FAKE)
            {
                // yes => remove it
                node.Nodes.RemoveAt(0);
            }
            // The placeholder is removed before listing, so real children take its place. If
            // listing fails, the node is left with no children.
            if (!String.IsNullOrEmpty(remoteDir) && !alreadyOpenedDirs.ContainsKey(remoteDir))
            {
                if (OpenSubdirectory(node, remoteDir))
                {
                    alreadyOpenedDirs.Add(remoteDir, true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Open directory which is identified by its path <code>remoteDir</code>. This directory
        /// is a child of current directory.
        /// </summary>
        private bool OpenSubdirectory(TreeNode parentNode, string remoteDir)
        {
            bool bResult = false;
            QmakeFtpClient client = new QmakeFtpClient(ftpSettings);
            Cursor.Current = Cursors.WaitCursor;
            List<string> children = client.GetListDirectory(remoteDir, proxySettings);
            Cursor.Current = Cursors.Default;
            // Null means the listing failed: an error is shown and false is returned, so the
            // caller does not mark the path as opened. An empty list returns true and adds no
            // nodes.
            if (children != null)
            {
                TreeNode node;
                foreach (string child in children)
                {
                    node = new TreeNode(child);
                    // A child's path is its parent's tag, a slash and its name. For example,
                    // parent tag "www" with child "img" gives "www/img".
                    node.Tag = (String)parentNode.Tag + "/" + child;
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    parentNode.Nodes.Add(node);
                    AddFakeNode(node);
                }
                bResult = true;
            }
            else
            {
                DLG.ShowError(resourceManager.GetString("DLG_ERROR_DURING_CONNECT_FTP"));
            }
            return bResult;
        }

        /// <summary>
        /// Add fake node to display the left expand arrow.
        /// </summary>
        private int AddFakeNode(TreeNode treeNode)
        {
            TreeNode fakeNode = new TreeNode(NODE_TEXT_FAKE);
            fakeNode.Tag = NODE_TEXT_FAKE;
            // Returns the index from Nodes.Add, which callers ignore.
            return treeNode.Nodes.Add(fakeNode);
        }
    }
}
