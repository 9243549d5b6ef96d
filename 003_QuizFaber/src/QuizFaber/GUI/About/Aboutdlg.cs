/*
 * Shows the program name, version, licence, the Mono runtime version when running on Mono, and a
 * website link. The constructor builds the designer controls and, on Mono, reapplies the program
 * culture to them. Only then does it call Write, which fills every label from constants, localized
 * strings and the version utility.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Processes;
using QuizFaber.Common.Utils;
using QuizFaber.Properties;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.About
{
    /// <summary>
    /// Informazioni su QuizFaber: nome, versione, licenza, versione di Mono, sito web
    /// </summary>
    public partial class Aboutdlg : BaseDialog
    {
        public Aboutdlg() : base(QmakeHelp.TopicId.IDH_LICENZA)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
            Write();
        }

        protected override void Write()
        {
            pbLogo.Image = Resources.logo;
            labelName.Text = (Constants.QUIZFABER_NAME + " " + Constants.QUIZFABER_NAME_SPEC).Trim();
            labelVersion.Text = GetString("TXT_COPYRIGHT") + " " + Utility.QuizFaberVersion;
            labelLicence.Text = GetString("LABEL_LICENCE") + " : " + Constants.QUIZFABER_LICENCE
                + (Constants.QUIZFABER_RD_VERS ? " - " + GetString("LABEL_RD_VERSION") : "");
            // Off Mono the label is blanked rather than hidden, so GetMonoVersion is never
            // reached.
            labelMono.Text = Utility.IsRunningOnMono() ? GetString("LABEL_MONO_VERSION") + " : " + GetMonoVersion() : "";
            linkWebsite.Text = Constants.QUIZFABER_WEBSITE;
        }

        /// <summary>
        /// Versione di Mono (Mono.Runtime.GetDisplayName, metodo interno)
        /// </summary>
        private static string GetMonoVersion()
        {
            // Reached only under Mono; when the non-public static method is not found, the version
            // shown is an empty string.
            MethodInfo displayName = Type.GetType("Mono.Runtime").GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
            return displayName != null ? (string)displayName.Invoke(null, null) : "";
        }

        private void linkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the same address that the link shows.
            ProcessHelper.OpenDocument(Constants.QUIZFABER_WEBSITE);
        }
    }
}
