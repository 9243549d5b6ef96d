/*
 * Models a quiz project for page generation. QmakeQuiz owns the question collection, categories,
 * custom question types and options, plus a QmakeQuizParams that holds the output folder, the
 * language tables and the question filter. Visibility is worked out in two passes.
 * ComputeQuestionsFiltering sets each question's IsIncludedByFilter from the filter in QuizParams,
 * and ComputeCategoriesFiltering hands the questions to Categories. NumOfVisibleQuestions and
 * GetCustomQuestionTypesInQuiz read those flags, so they reflect only the last run of both passes.
 * QmakeResultItem turns the raw answer codes of one result row into readable text through
 * localized labels from a QmakeLanguage.
 */
using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;

namespace QuizFaber.Model.Quiz {
    /// <summary>
    /// Settings for one generation run: output paths, loaded languages and which of them is the
    /// default, the question filter and page options. Clone gives the copy its own filter, names
    /// list and language objects.
    /// </summary>
    public class QmakeQuizParams: ICloneable {
        string quizFileName;
        string quizDir;
        string mediaDir;
        List<string> quizNamesList;
        bool runAfterMake;
        bool openFolderAfterMake;
        string defLanguageName;

        QmakeQstFilter filter;

        List<QmakeLanguage> languages;

        bool useShortcut;
        string shortcutFileName;

        string defCharset;
        bool useDefCharset;

        string autoPassword;

        bool hasSeparator;
        bool isAnswersOnSameLine;


        public QmakeQuizParams() {
            this.quizFileName = "";
            this.quizDir = "";
            this.mediaDir = "media";
            this.quizNamesList = new List<string>();
            this.runAfterMake = true;
            this.openFolderAfterMake = false;
            // GetDefLanguage looks this name up in Languages, so it returns null until a language
            // with a matching name has been added.
            this.defLanguageName = Utility.QuizFaberDefLanguageForHTML;

            this.filter = new QmakeQstFilter();
            this.languages = new List<QmakeLanguage>();

            this.useShortcut = false;
            // Only used when UseShortcut is true; see GetMainHTMLFileToOpen.
            this.shortcutFileName = "index.html";
            this.runAfterMake = true;
            this.defCharset = "utf-8";
            this.useDefCharset = false;
            


        }

        public string QuizFileName { get => quizFileName; set => quizFileName = value; }
        public string QuizDir { get => quizDir; set =>quizDir = value; }
        public string MediaDir { get => mediaDir; set => mediaDir = value; }
        public List<String> QuizNamesList { get => quizNamesList; set => quizNamesList = value; }
        public bool RunAfterMake { get => runAfterMake; set => runAfterMake = value; }
        public bool OpenFolderAfterMake { get => openFolderAfterMake; set => openFolderAfterMake = value; }
        public string DefLanguageName { get => defLanguageName; set => defLanguageName = value; }
        public QmakeQstFilter Filter { get => filter; set => filter = value; }
        public List<QmakeLanguage> Languages { get => languages; set => languages = value; }
        public bool UseShortcut { get => useShortcut; set => useShortcut = value; }
        public string ShortcutFileName { get => shortcutFileName; set => shortcutFileName = value; }
        public string DefCharset { get => defCharset; set => defCharset = value; }
        public bool UseDefCharset { get => useDefCharset; set => useDefCharset = value; }
        public string AutoPassword { get=>autoPassword; set=>autoPassword = value; }
        public bool HasSeparator { get => hasSeparator; set => hasSeparator = value; }
        public bool IsAnswersOnSameLine { get => isAnswersOnSameLine; set => isAnswersOnSameLine = value; }

        /// <summary>
        /// Empties only the two lists, in place, so any code holding those list references sees
        /// them empty; paths, flags and the filter keep their values.
        /// </summary>
        public void Clear() {
            this.QuizNamesList.Clear();
            this.Languages.Clear();

        }

        /// <summary>
        /// The main page name is fixed inside QuizDir, whatever ShortcutFileName says.
        /// </summary>
        public string GetMainHTMLFilename() {
            return Path.Combine(this.quizDir, "index.html");
        }

        public string GetShortcutHTMLFilename() {
            // Appends ".html" unless the name already ends in .htm or .html in any case. For
            // example, "start" in QuizDir "out" gives "out/start.html" (with the platform
            // separator), while "Start.HTM" is kept as is. An empty or null name yields "".
            if (!String.IsNullOrEmpty(this.shortcutFileName)) { 
                string fnShortcut = Path.Combine(this.QuizDir, this.ShortcutFileName);
                if (!(fnShortcut.ToUpper().EndsWith(".HTM") || fnShortcut.ToUpper().EndsWith(".HTML"))) {
                    fnShortcut += ".html";
                }
                return fnShortcut;
            }
            else
                return "";
        }

        public string GetMainHTMLFileToOpen() {
            if (this.UseShortcut) {
                return this.GetShortcutHTMLFilename();
            } else {
                return this.GetMainHTMLFilename();
            }
        }

        /// <summary>
        /// Case-insensitive match on Name, and the first match wins. Returns null when nothing
        /// matches. ToLower is called on langName, so it must not be null.
        /// </summary>
        public QmakeLanguage GetLanguage(string langName) {
            foreach (QmakeLanguage lang in this.Languages) {
                if (lang.Name.ToLower() == langName.ToLower()) {
                    return lang;
                }
            }
            return null;
        }

        public QmakeLanguage GetDefLanguage() {
            return GetLanguage(this.DefLanguageName);
        }

        /// <summary>
        /// Lookup order is the default language first, then the fixed fallbacks below. A key
        /// missing from all of them gives the literal "[text not found]" rather than null.
        /// </summary>
        public string GetLocalizedString(string key) {
            QmakeLanguage defl = GetDefLanguage();
            if (defl != null && defl.Table.ContainsKey(key)) {
                return defl.Table[key];
            } else {
                // Fallback languages are found by name among the loaded Languages, so they help
                // only if they have actually been loaded.
                List<string> basicLangNames = new List<string>() { "english", "italiano" };
                foreach (string lnm in basicLangNames) {
                    QmakeLanguage lg = GetLanguage(lnm);
                    if (lg != null && lg.Table.ContainsKey(key)) {
                        return lg.Table[key];
                    }
                }
            }
            return "[text not found]";
        }

        public object Clone() {

            // MemberwiseClone copies the strings and flags; the three reference fields below are
            // then replaced so the copy shares no list or filter with the source.
            object cloneObj = this.MemberwiseClone();
            QmakeQuizParams cloned = (QmakeQuizParams)cloneObj;
            cloned.Filter = (QmakeQstFilter)this.Filter.Clone();

            cloned.QuizNamesList = new List<string>();
            foreach (string lnm in this.QuizNamesList) {
                cloned.QuizNamesList.Add(lnm);
            }

            cloned.Languages = new List<QmakeLanguage>();
            foreach (QmakeLanguage srclang in Languages) {
                cloned.Languages.Add((QmakeLanguage)srclang.Clone());
            }

            // cloneObj and cloned refer to the same object, so the replaced fields are part of
            // what is returned.
            return cloneObj;
        }


    }

    /// <summary>
    /// Question filter rule read by QmakeQuiz.ComputeQuestionsFiltering. QstMin and QstMax bound
    /// question numbers for the MIN_MAX type, and QstNum gives the subset size for SUBSET. All
    /// fields are values, so MemberwiseClone makes a full copy.
    /// </summary>
    public class QmakeQstFilter: ICloneable {
        private QmakeFilterType type;
        private int qstMax;
        private int qstMin;
        private int qstNum;

        public QmakeQstFilter() {
            this.type = QmakeFilterType.QMAKE_FILTER_QST_NONE;
            this.qstMax = 0;
            this.qstMin = 0;
            this.qstNum = 0;
        }

        public QmakeFilterType Type {
            get => type;
            set => type = value;
        }

        public int QstMax {
            get => qstMax;
            set => qstMax = value;
        }

        public int QstMin {
            get => qstMin;
            set => qstMin = value;
        }

        public int QstNum {
            get => qstNum;
            set => qstNum = value;
        }

        public object Clone() {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// A quiz document whose ICollection members and Dispose forward to the Questions collection,
    /// so enumerating the quiz enumerates its questions.
    /// </summary>
    public class QmakeQuiz: ICollection, IDisposable {

        public QuestionsCollection Questions;
        public string FileName { get; set; }
        public string Title { get; set; }
        public string IntroText { get; set; }
        public QmakeTextFormat IntroTextFormat { get; set; }
        public string EpilogueText { get; set; }
        public QmakeTextFormat EpilogueTextFormat { get; set; }
        public short NumOfQuestions { get; set; }
        public QmakeOptions Options { get; set; }
        public QmakeQuizParams QuizParams { get; set; }
        public Categories Categories { get; set; }

        public CustomQuestions CustomQst { get; set; }

        /// <summary>
        /// The collections must exist before Clear runs, because Clear calls Clear on each of them.
        /// The same format is used for both the intro and the epilogue.
        /// </summary>
        public QmakeQuiz(QmakeTextFormat format, bool sortAns) {
            this.Options = new QmakeOptions(sortAns);
            this.Questions = new QuestionsCollection();
            this.QuizParams = new QmakeQuizParams();
            this.Categories = new Categories();
            this.CustomQst = new CustomQuestions();
            this.IntroTextFormat = format;
            this.EpilogueTextFormat = format;
            this.Clear();
        }

        /// <summary>
        /// Resets the file name, title, question count and the four collections. Intro and epilogue
        /// text, their formats and Options are left untouched. It returns true in every case.
        /// </summary>
        public bool Clear() {
            this.FileName = null;
            this.Title = "";
            this.NumOfQuestions = 0;
            this.Questions.Clear();
            this.CustomQst.Clear();
            this.Categories.Clear();
            this.QuizParams.Clear();
            return true;
        }

        /// <summary>
        /// False after Clear, which sets FileName to null; an empty string still counts as having a
        /// file name.
        /// </summary>
        public bool HasFilename {
            get => FileName != null;
        }

        public String Name {
            get {
                return Path.GetFileNameWithoutExtension(this.FileName);
            }
        }

        /// <summary>
        /// Counts by the Include flag alone; filter and category flags are not considered here.
        /// </summary>
        public short NumOfIncludedQuestions {
            get {
                short num = 0;
                foreach (Question q in this.Questions) {
                    if (q.Include) {
                        num++;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// Needs all three flags. IsIncludedByFilter and IsIncludedIntoCategory are set by
        /// ComputeQuestionsFiltering and ComputeCategoriesFiltering, so run both first or the count
        /// uses stale flags.
        /// </summary>
        public short NumOfVisibleQuestions {
            get {
                short num = 0;
                foreach (Question q in Questions) {
                    if (q.Include && q.IsIncludedByFilter && q.IsIncludedIntoCategory) {
                        num++;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// Starts at 1, so an empty quiz, or one whose questions all have no answers, reports 1.
        /// </summary>
        public short MaxNumOfAnswers {
            get {
                short maxAnsNum = 1;
                short ansNum;
                foreach (Question q in Questions) {
                    ansNum = (short)q.Answer.Num();
                    if (ansNum > maxAnsNum) {
                        maxAnsNum = ansNum;
                    }
                }
                return maxAnsNum;
            }
        }

        /// <summary>
        /// Case-insensitive name match over every question, including ones with Include off.
        /// </summary>
        public int CountQuestInCategory(string categoryName) {
            int num = 0;
            foreach (Question q in Questions) {
                if (q.CategoryName.ToLower().Equals(categoryName.ToLower())) {
                    num++;
                }
            }
            return num;
        }

        public List<Question> GetQuestsInCategory(string categoryName) {
            List<Question> quests = new List<Question>();

            foreach (Question q in Questions) {
                if (q.CategoryName.ToLower().Equals(categoryName.ToLower())) {
                    quests.Add(q);
                }
            }
            return quests;
        }

        public bool RemoveCategory(string categoryName) {
            return this.Categories.RemoveCategory(categoryName);
        }

        public bool AddCategory(string categoryName) {
            return this.Categories.AddCategory(new Category(categoryName));
        }

        public bool AddCategory(Category category) {
            return this.Categories.AddCategory(category);
        }

        public Category FindCategory(string categoryName) {
            return this.Categories.Find(categoryName);
        }

        /// <summary>
        /// Adds only categories whose name is not already present, so existing entries win on a
        /// name clash.
        /// </summary>
        void MergeCategories(Categories categories) {
            foreach (Category category in categories.Items) {
                if (!this.Categories.Exist(category.Name)) {
                    this.Categories.AddCategory(category);
                }
            }
        }

        void MergeCustomQuestionTypes(CustomQuestions customQuestionTypes) {
            foreach (CustomQuestionType customQuestionType in customQuestionTypes.Items) {
                if (!this.CustomQst.Exist(customQuestionType.Name)) {
                    this.CustomQst.AddCustomQuestion(customQuestionType);
                }
            }
        }

        /// <summary>
        /// Builds the full slide name list just to test whether it is non-empty.
        /// </summary>
        public bool HasSlides() {
            return this.GetSlidesName.Count > 0;
        }

        /// <summary>
        /// Slide names across all questions, in question order then slide order; duplicate names
        /// are kept.
        /// </summary>
        public List<string> GetSlidesName {
            get {
                List<string> slidesName = new List<string>();
                foreach (Question q in Questions) {
                    foreach (Slide s in q.QuestionSlides.Items) {
                        slidesName.Add(s.Name);
                    }
                }
                return slidesName;
            }
        }

        public int GetMaxNumOfSlides {
            get {
                int maxNum = 0;
                foreach (Question q in Questions) {
                    int num = q.QuestionSlides.Items.Count;
                    if (num > maxNum) {
                        maxNum = num;
                    }
                }
                return maxNum;
            }
        }

        /// <summary>
        /// Collects up to three names per slide: the HTML file for external slides, the speech
        /// file, and the document file when the document has a link name. Empty HTML and speech
        /// names are skipped.
        /// </summary>
        public List<String> GetSlideFileNames {
            get {
                List<string> fileNames = new List<string>();
                foreach (Question q in Questions) {
                    foreach (Slide s in q.QuestionSlides.Items) {
                        if (s.IsExternal && !string.IsNullOrEmpty(s.HtmlFileName)) {
                            fileNames.Add(s.HtmlFileName);
                        }
                        if (!string.IsNullOrEmpty(s.SpeechFileName)) {
                            fileNames.Add(s.SpeechFileName);
                        }
                        if (!String.IsNullOrEmpty(s.Doc.LinkName)) {
                            fileNames.Add(s.Doc.DocFileName);
                        }
                    }
                }
                return fileNames;
            }
        }

        /// <summary>
        /// Moves slide slideNameFrom next to slideNameTo, matching names case-insensitively. Within
        /// one question the two slides swap places; across questions the source slide is inserted
        /// before the target and removed from its own question. Returns false when either name is
        /// not found.
        /// </summary>
        public bool MoveSlideTo(string slideNameFrom, string slideNameTo) {
            Question qFrom = null;
            Slide s = null;

            // The break leaves only the inner loop. The scan goes on through later questions, and
            // a later slide with the same name replaces the match.
            foreach (Question q in Questions) {
                foreach (Slide s1 in q.QuestionSlides.Items) {
                    if (s1.Name.ToLower() == slideNameFrom.ToLower()) {
                        qFrom = q;
                        s = s1;
                        break;
                    }
                }
            }

            if (s == null) {
                return false;
            }

            foreach (Question q in Questions) {
                foreach (Slide s1 in q.QuestionSlides.Items) {
                    if (s1.Name.ToLower() == slideNameTo.ToLower()) {
                        // Questions are compared by Num to decide between a swap within one
                        // question and a move between two questions.
                        if (q.Num != qFrom.Num) {
                            q.QuestionSlides.InsertBefore(slideNameTo, s);
                            qFrom.QuestionSlides.RemoveSlide(slideNameFrom);
                        } else {
                            q.QuestionSlides.Swap(slideNameFrom, slideNameTo);
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets IsIncludedByFilter for each included question from the filter type in QuizParams.
        /// Questions with Include off always end up false, and an unrecognised filter type leaves
        /// every question false.
        /// </summary>
        public void ComputeQuestionsFiltering() {
            Question q;
            bool incl;
            int j = 1;
            // One slot per included question, filled with their Num values in collection order.
            int[] visibQuestNum = new int[this.NumOfIncludedQuestions];
            int k = 0;
            foreach (Question quest in Questions) {
                if (quest.Include) {
                    visibQuestNum[k] = quest.Num;
                    k++;
                }
                // Every flag is cleared first, so only questions picked in the loop below end up
                // true.
                quest.IsIncludedByFilter = false;
            }

            // The array returned by Utility.SwapElements is used only by the SUBSET branch.
            int[] visibQuestNumSwp = Utility.SwapElements(visibQuestNum);

            foreach (Question quest in this.Questions) {
                if (quest.Include) {
                    incl = false;
                    q = quest;
                    if (this.QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_NONE) {
                        incl = true;
                    } else if (this.QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_EVEN) {
                        // j counts included questions from 1, so EVEN and ODD work by position
                        // among included questions, not by Num. With included questions at
                        // positions 1 to 4, EVEN keeps the 2nd and 4th.
                        incl = (j % 2 == 0);
                    } else if (this.QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_ODD) {
                        incl = (j % 2 != 0);
                    } else if (this.QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_MIN_MAX) {
                        // MIN_MAX compares Num inclusively: QstMin 3 and QstMax 5 keep questions
                        // numbered 3, 4 and 5.
                        if (quest.Num >= this.QuizParams.Filter.QstMin && quest.Num <= this.QuizParams.Filter.QstMax) {
                            incl = true;
                        }
                    } else if (this.QuizParams.Filter.Type == QmakeFilterType.QMAKE_FILTER_QST_SUBSET) {
                        // SUBSET keeps the first QstNum positions. With QstNum 3 the questions
                        // marked are the ones looked up by entries 0, 1 and 2 of the swapped
                        // array, not the current questions.
                        if (j <= this.QuizParams.Filter.QstNum) {
                            incl = true;
                            // The flag is set on the question looked up here, which can differ
                            // from quest.
                            q = this.Questions[visibQuestNumSwp[j - 1]];
                        }
                    }
                    if (incl) {
                        q.IsIncludedByFilter = true;
                    }
                    j++;
                }
            }
        }

        public void ComputeCategoriesFiltering() {
            this.Categories.ComputeIncludedQuestionsIntoCategory(this.Questions);
        }

        /// <summary>
        /// Maps 0 to plain text, 1 to HTML and 2 to RTF; any other value falls back to plain text.
        /// </summary>
        public static QmakeTextFormat GetTextFormat(int type) {
            switch (type) {
                case 0:
                    return QmakeTextFormat.QMAKE_TXT_TEXT;
                case 1:
                    return QmakeTextFormat.QMAKE_TXT_HTML;
                case 2:
                    return QmakeTextFormat.QMAKE_TXT_RTF;
                default:
                    return QmakeTextFormat.QMAKE_TXT_TEXT;
            }
        }

        /// <summary>
        /// Returns the custom question types used by visible questions, each name at most once, in
        /// first-seen order.
        /// </summary>
        public List<CustomQuestionType> GetCustomQuestionTypesInQuiz() {
            List<string> customQuestionTypesNamesInQuiz = new List<string>();
            List<CustomQuestionType> customQuestionTypesInQuiz = new List<CustomQuestionType>();

            foreach (Question q in Questions) {
                if (q.Include && q.IsIncludedByFilter && q.IsIncludedIntoCategory && q.Type == QuestionType.QMAKE_CUSTOMQST) {
                    // Questions of type QMAKE_CUSTOMQST are expected to carry a CustomAnswer; any
                    // other answer type makes this cast throw.
                    CustomAnswer ans = (CustomAnswer)q.Answer;
                    string customQuestionTypeName = ans.Name;
                    // The name is recorded before the lookup, so a name not found in CustomQst is
                    // skipped and not looked up again. Contains compares names case-sensitively.
                    if (!customQuestionTypesNamesInQuiz.Contains(customQuestionTypeName)) {
                        customQuestionTypesNamesInQuiz.Add(customQuestionTypeName);
                        CustomQuestionType foundQuestionType = this.CustomQst.Find(customQuestionTypeName);
                        if (foundQuestionType != null) {
                            customQuestionTypesInQuiz.Add(foundQuestionType);
                        }
                    }
                }
            }

            return customQuestionTypesInQuiz;
        }

        /// <summary>
        /// Does nothing when the intro is empty or already in the target format. Otherwise it
        /// converts from the current format with the given string format and records the new
        /// format.
        /// </summary>
        public void ConvertFormatIntroText(QmakeTextFormat newTextFormat, QmakeStrFormat strFormat) {
            if (!String.IsNullOrEmpty(this.IntroText) && this.IntroTextFormat != newTextFormat) {
                QuizFaber.Model.Questions.TextFormatConverter tf = new QuizFaber.Model.Questions.TextFormatConverter(this.IntroText, this.IntroTextFormat, strFormat);
                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT) {
                    this.IntroText = tf.GetPlainText();
                } else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF) {
                    this.IntroText = tf.GetRTF();
                } else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML) {
                    this.IntroText = tf.GetHTML();
                }
                this.IntroTextFormat = newTextFormat;
            }
        }

        /// <summary>
        /// Same steps as ConvertFormatIntroText, applied to the epilogue text and its format.
        /// </summary>
        public void ConvertFormatEpilogueText(QmakeTextFormat newTextFormat, QmakeStrFormat strFormat) {
            if (!String.IsNullOrEmpty(this.EpilogueText) && this.EpilogueTextFormat != newTextFormat) {
                QuizFaber.Model.Questions.TextFormatConverter tf = new QuizFaber.Model.Questions.TextFormatConverter(this.EpilogueText, this.EpilogueTextFormat, strFormat);
                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT) {
                    this.EpilogueText = tf.GetPlainText();
                } else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF) {
                    this.EpilogueText = tf.GetRTF();
                } else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML) {
                    this.EpilogueText = tf.GetHTML();
                }
                this.EpilogueTextFormat = newTextFormat;
            }
        }

        #region "Implement the ICollection interface."

        public bool IsSynchronized { get => Questions.IsSynchronized; }

        public int Count { get => Questions.Count; }

        public void CopyTo(Array array, int index) {
            Questions.CopyTo(array, index);
        }

        public Object SyncRoot {
            get {
                return Questions.SyncRoot;
            }
        }

        public IEnumerator GetEnumerator() {
            return Questions.GetEnumerator();
        }

        public void Dispose() {
            Questions.Dispose();
        }

        #endregion

    }



    /// <summary>
    /// One answered question in a result: the question type code, the raw selected answers joined
    /// by " ; ", a weight, and a validity code with its localized text.
    /// </summary>
    public class QmakeResultItem {
        public int TypeOfQuest { get; set; }
        public string SelectedAnswers { get; set; }
        public string Response { get; set; }
        public double Weight { get; set; }
        public string ShortTextQuestion { get; set; }
        public int Valid { get; set; }
        public string ValidExplanation { get; set; }

        public QmakeResultItem() {
            this.TypeOfQuest = 0;
            this.SelectedAnswers = "";
            this.Response = "";
            this.Weight = 1;
            this.ShortTextQuestion = "";
            this.Valid = 0;
            this.ValidExplanation = "";
        }

        /// <summary>
        /// Properties not set here keep their defaults: null for ShortTextQuestion and
        /// ValidExplanation, and 0 for Valid.
        /// </summary>
        public QmakeResultItem(int typeOfQuest, string selectedAnswers, string response, double weight) {
            this.TypeOfQuest = typeOfQuest;
            this.SelectedAnswers = selectedAnswers;
            this.Response = response;
            this.Weight = weight;
        }

        /// <summary>
        /// Rewrites SelectedAnswers in place; question types other than multi-answer and boolean
        /// are left unchanged.
        /// </summary>
        public void NormalizeSelectedAnswers(QmakeLanguage language) {
            QuestionType qt = Question.GetTypeOfQuestion(this.TypeOfQuest);
            if (qt == QuestionType.QMAKE_MULTIANS) {
                string normalizedAns = "";
                char ch = 'A';
                // Multi-answer: each element is a 0/1 flag for the option at that position,
                // lettered from A. For example, "1 ; 0 ; 1" becomes "A ; C", and no "1" flags
                // gives "".
                string[] els = this.SelectedAnswers.Split(new string[] { " ; " }, StringSplitOptions.None);
                foreach (string el in els) {
                    if (el == "1") {
                        if (normalizedAns.Length > 0) {
                            normalizedAns += " ; ";
                        }
                        normalizedAns += ch.ToString();
                    }
                    ch++;
                }
                this.SelectedAnswers = normalizedAns;
            } else if (qt == QuestionType.QMAKE_BOOLEAN) {
                string normalizedAns = "";
                // Boolean: "1" and "0" become the true and false labels, so "1 ; 0" becomes "<true
                // label> ; <false label>". Any other element adds only the separator.
                string[] els = this.SelectedAnswers.Split(new string[] { " ; " }, StringSplitOptions.None);
                foreach (string el in els) {
                    if (normalizedAns.Length > 0) {
                        normalizedAns += " ; ";
                    }
                    if (el == "1") {
                        normalizedAns += language.GetLocalizedString("LABEL_TRUE");
                    } else if (el == "0") {
                        normalizedAns += language.GetLocalizedString("LABEL_FALSE");
                    }
                }
                this.SelectedAnswers = normalizedAns;
            }
        }

        /// <summary>
        /// Maps the Valid code to its localized label, and any unknown code to "". All four labels
        /// are fetched before the code is checked.
        /// </summary>
        public void SetValidExplanation(QmakeLanguage language) {
            string rightLab = language.GetLocalizedString("LABEL_RIGHT_ANSWER");
            string wrongLab = language.GetLocalizedString("LABEL_WRONG_ANSWER");
            string partiallyLab = language.GetLocalizedString("LABEL_PARTIALLY_CORRECT_ANSWER");
            string nvalLab = language.GetLocalizedString("LABEL_NOT_VALUATED");

            if (this.Valid == QmakeAnswer.QMAKE_VALIDANS_RIGHT) {
                this.ValidExplanation = rightLab;
            } else if (this.Valid == QmakeAnswer.QMAKE_VALIDANS_WRONG) {
                this.ValidExplanation = wrongLab;
            } else if (this.Valid == QmakeAnswer.QMAKE_VALIDANS_NOT_VALUATED) {
                this.ValidExplanation = nvalLab;
            } else if (this.Valid == QmakeAnswer.QMAKE_VALIDANS_PARTIAL) {
                this.ValidExplanation = partiallyLab;
            } else {
                this.ValidExplanation = "";
            }
        }

    }

    /// <summary>
    /// Summary fields for a result set; all start empty or zero.
    /// </summary>
    public class QmakeResultHeader {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string Argument { get; set; }
        public int Duration { get; set; }
        public int NumOfQuestions { get; set; }

        public QmakeResultHeader() {
            this.Name = "";
            this.Title = "";
            this.Author = "";
            this.Argument = "";
            this.Duration = 0;
            this.NumOfQuestions = 0;
        }
    }
}
