/*
 * Holds the options of a find or replace run, together with the cursor and results that
 * QmakeSearchText reads and updates between calls. The caller sets the text, direction, case and
 * word options and the scenario, then passes the object to Init. After each successful Search it
 * reads LastQstFound plus either LastAnsFound or LastAnsItemFound, and IsLeftOrRight for matching
 * pairs.
 */
using QuizFaber.Model.Questions;

namespace QuizFaber.Search
{
    public class QmakeSearchTextParams
    {
        private QmakeSearchMode mode;
        private bool forward;
        private bool caseInsensitive;
        private bool singleWord;
        private string textToFind;
        private string textToReplace;
        /// <summary>
        /// Init overwrites both cursor values, setting the answer position to 0.
        /// </summary>
        private int lastQuestNum;
        private int lastAnswerNum;
        private QmakeScenario scenario;
        private Question lastQstFound;
        /// <summary>
        /// A fill-gap hit sets LastAnsFound, a hit on any other answer type sets LastAnsItemFound,
        /// and both are null after a question-text hit.
        /// </summary>
        private Answer lastAnsFound;
        private AnswerItem lastAnsItemFound;
        private QmakeLeftOrRight isLeftOrRight;

        public QmakeSearchTextParams()
        {
            mode = QmakeSearchMode.FIND;
            forward = true;
            caseInsensitive = true;
            singleWord = false;
            textToFind = "";
            textToReplace = "";
            lastQuestNum = 1;
            lastAnswerNum = 1;
            scenario = null;
            lastQstFound = null;
            lastAnsFound = null;
            lastAnsItemFound = null;
            isLeftOrRight = QmakeLeftOrRight.NONE;
        }

        public QmakeSearchMode Mode { get { return mode; } set { mode = value; } }
        public bool Forward { get { return forward; } set { forward = value; } }
        public bool CaseInsensitive { get { return caseInsensitive; } set { caseInsensitive = value; } }
        public bool SingleWord { get { return singleWord; } set { singleWord = value; } }
        public string TextToFind { get { return textToFind; } set { textToFind = value; } }
        public string TextToReplace { get { return textToReplace; } set { textToReplace = value; } }
        public int LastQuestNum { get { return lastQuestNum; } set { lastQuestNum = value; } }
        public int LastAnswerNum { get { return lastAnswerNum; } set { lastAnswerNum = value; } }
        public QmakeScenario Scenario { get { return scenario; } set { scenario = value; } }

        public Question LastQstFound { get { return lastQstFound; } set { lastQstFound = value; } }
        public Answer LastAnsFound { get { return lastAnsFound; } set { lastAnsFound = value; } }
        public AnswerItem LastAnsItemFound { get { return lastAnsItemFound; } set { lastAnsItemFound = value; } }
        public QmakeLeftOrRight IsLeftOrRight { get { return isLeftOrRight; } set { isLeftOrRight = value; } }

    }
}
