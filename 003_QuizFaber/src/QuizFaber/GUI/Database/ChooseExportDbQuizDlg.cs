using System.Windows.Forms;

using QuizFaber.Utils.Help;

namespace QuizFaber.GUI.Database
{
    /// <summary>
    /// Scelta del quiz del database da sostituire con il quiz esportato, oppure un nuovo quiz (ID 0)
    /// </summary>
    public class ChooseExportDbQuizDlg : ChooseImportDbQuizDlg
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public ChooseExportDbQuizDlg() : base(QmakeHelp.TopicId.IDH_DATABASE_EXPORT)
        {
            Name = "ChooseExportDbQuizDlg";
            Text = "Exporter le quiz dans la base de données";
            lblChoose.Text = "Choisissez le quiz à remplacer, ou un nouveau quiz :";
        }

        protected override void Write()
        {
            base.Write();
            // un nuovo quiz: ExportDB(0, ...) lo crea
            lvQuizzes.Items.Insert(0, new ListViewItem(new string[] { "", GetString("LABEL_NEW_DB_QUIZ") }) { Tag = 0 });
        }
    }
}
