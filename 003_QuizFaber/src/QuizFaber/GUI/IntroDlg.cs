/*
 * A splash form showing an image, the program name and the version. It closes when its timer is
 * stopped by a click on any control in the panel. The timer starts only once the form is shown.
 */
using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Properties;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Schermata iniziale (logo, nome e versione): si chiude da sola dopo poco o con un clic
    /// </summary>
    public partial class IntroDlg : BaseDialog
    {
        public IntroDlg() : base(QmakeHelp.TopicId.IDH_INTRO)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
            pbIntro.Image = Resources.intro;
            // Trim drops the trailing space when the name suffix is empty.
            labelName.Text = (Constants.QUIZFABER_NAME + " " + Constants.QUIZFABER_NAME_SPEC).Trim();
            labelVersion.Text = GetString("TXT_COPYRIGHT") + " " + Utility.QuizFaberVersion;
            // un clic in qualunque punto chiude
            foreach (Control control in panel.Controls)
            {
                // Only the panel's direct child controls get this handler; the panel itself and
                // the form are not hooked here.
                control.Click += new EventHandler(Intro_Close);
            }
        }

        private void IntroDlg_Shown(object sender, EventArgs e)
        {
            // Starting on Shown rather than in the constructor makes the countdown begin once the
            // form is visible.
            timer.Start();
        }

        private void Intro_Close(object sender, EventArgs e)
        {
            // Stops the timer before closing, so it does not keep ticking for a closed form.
            timer.Stop();
            Close();
        }
    }
}
