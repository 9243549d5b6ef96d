using System;
using System.Windows.Forms;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Search;
using QuizFaber.Utils;
using QuizFaber.Utils.Help;

namespace QuizFaber.GUI
{
    /// <summary>
    /// Trova e sostituisci nei testi delle domande e delle risposte (QmakeSearchText).
    /// Trovato il testo, OK indica la domanda e la risposta da mostrare; i parametri conservano
    /// la posizione, cosi' la ricerca successiva riprende da li'.
    /// </summary>
    public partial class FindReplaceDlg : BaseDialog
    {
        private QmakeSearchTextParams searchParams;
        private QmakeSearchText search = new QmakeSearchText();

        /// <summary>
        /// Domanda in cui e' stato trovato il testo
        /// </summary>
        public int NumOfQuestion { get; private set; }

        /// <summary>
        /// Risposta in cui e' stato trovato il testo (0 = nel testo della domanda)
        /// </summary>
        public int NumOfAnswer { get; private set; }

        /// <summary>
        /// Costruttore.
        /// </summary>
        public FindReplaceDlg() : base(QmakeHelp.TopicId.IDH_FIND_REPLACE)
        {
            InitializeComponent();
            if (Utility.IsRunningOnMono())
            {
                RuntimeLocalizer.ChangeCulture(this, Constants.QUIZFABER_CULTURE);
            }
        }

        /// <summary>
        /// Inizializza con i parametri della ricerca (modo FIND o REPLACE, scenario, ultima posizione trovata).
        /// </summary>
        public void Init(QmakeSearchTextParams searchParams)
        {
            base.Init();
            this.searchParams = searchParams;
            Write();
        }

        #region Read / Write

        protected override void Write()
        {
            bool replace = searchParams.Mode == QmakeSearchMode.REPLACE;
            Text = GetString(replace ? "DLG_REPLACE" : "DLG_FIND");
            tbFind.Text = searchParams.TextToFind;
            tbReplace.Text = searchParams.TextToReplace;
            cbMatchCase.Checked = !searchParams.CaseInsensitive;
            cbWholeWord.Checked = searchParams.SingleWord;
            rbForward.Checked = searchParams.Forward;
            rbBackward.Checked = !searchParams.Forward;
            lblReplace.Visible = tbReplace.Visible = btnReplace.Visible = btnReplaceAll.Visible = replace;
            if (!replace)
            {
                btnCancel.Top = btnReplace.Top;
            }
        }

        protected override void Read()
        {
            searchParams.TextToFind = tbFind.Text;
            searchParams.TextToReplace = tbReplace.Text;
            searchParams.CaseInsensitive = !cbMatchCase.Checked;
            searchParams.SingleWord = cbWholeWord.Checked;
            searchParams.Forward = rbForward.Checked;
        }

        #endregion

        #region Buttons

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext(false);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            FindNext(true);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            if (!HasTextToFind())
            {
                return;
            }
            Read();
            search.Init(searchParams);
            int num = search.ReplaceAll();
            if (num > 0)
            {
                searchParams.Scenario.HasChanges = true;
            }
            DLG.ShowInfo(String.Format(GetString("DLG_NUM_OF_REPLACEMENT"), num));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Private functions

        private bool HasTextToFind()
        {
            if (tbFind.Text.Length == 0)
            {
                DLG.ShowWarning(GetString("DLG_INSERT_TEXT_TO_FIND"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cerca dopo l'ultima posizione trovata (stesso testo) o dall'inizio; con replace sostituisce
        /// prima il testo trovato l'ultima volta. Trovato: OK con la domanda e la risposta.
        /// </summary>
        private void FindNext(bool replace)
        {
            if (!HasTextToFind())
            {
                return;
            }
            bool goOn = searchParams.LastQstFound != null && searchParams.TextToFind == tbFind.Text;
            Question qst = searchParams.LastQstFound;
            Answer ans = searchParams.LastAnsFound;
            AnswerItem item = searchParams.LastAnsItemFound;
            QmakeLeftOrRight side = searchParams.IsLeftOrRight;
            int numQst = searchParams.LastQuestNum;
            int numAns = searchParams.LastAnswerNum;

            Read();
            search.Init(searchParams);
            if (goOn)
            {
                if (replace)
                {
                    ReplaceFound(qst, ans, item, side);
                }
                if (searchParams.Forward)
                {
                    search.MoveToForward(numQst, numAns);
                }
                else
                {
                    search.MoveToBackward(numQst, numAns);
                }
            }
            bool found = search.Search();
            if (found && goOn && searchParams.LastQuestNum == numQst && searchParams.LastAnswerNum == numAns)
            {
                // the text shown last time: go to the next one
                found = search.Search();
            }
            if (!found)
            {
                searchParams.LastQstFound = null;
                DLG.ShowInfo(GetString("DLG_TEXT_NOT_FOUND"));
                return;
            }
            NumOfQuestion = searchParams.LastQuestNum;
            NumOfAnswer = searchParams.LastAnswerNum;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sostituisce il testo nella domanda o nella risposta trovata l'ultima volta.
        /// </summary>
        private void ReplaceFound(Question qst, Answer ans, AnswerItem item, QmakeLeftOrRight side)
        {
            if (item is ChoiceAnswerItem choice)
            {
                choice.Text = search.Replace(choice.Text);
            }
            else if (item is BooleanItem sentence)
            {
                sentence.Sentence = search.Replace(sentence.Sentence);
            }
            else if (item is PairNames pair)
            {
                if (side != QmakeLeftOrRight.RIGHT)
                {
                    pair.LeftItem = search.Replace(pair.LeftItem);
                }
                if (side != QmakeLeftOrRight.LEFT)
                {
                    pair.RightItem = search.Replace(pair.RightItem);
                }
            }
            else if (ans is FillGapAnswer gap)
            {
                gap.Phrase = search.Replace(gap.Phrase);
            }
            else
            {
                qst.Text = search.Replace(qst.Text);
            }
            searchParams.Scenario.HasChanges = true;
        }

        #endregion
    }
}
