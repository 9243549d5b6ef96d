/*
 * Models one quiz question: its texts in one shared text format, its weight, category and filter
 * flags, attached media, slides, and an Answer object whose concrete class follows the question
 * type. Changing Type replaces the answer with a new empty one of the matching class.
 * NewAnswerItem, CurrAnswerTextFormat and SingleRightAnswer cast Answer to the class chosen for
 * the current type, so type and answer must stay in step. ConvertTextTo rewrites every text
 * through TextFormatConverter and can pass the change on to the answer. Clone copies media, answer
 * and slides so the copy can be edited on its own, which QuestionsCollection's Copy/Paste relies
 * on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using QuizFaber.Common;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    [Serializable]
    public class Question : IDisposable, ICloneable
    {
        public const int MAX_QUESTION_WEIGHT = 99999;

        private Int16 _num;             // this is the unique number for a question
        private string text;            // the text of question
        private string name;            // a name for the question
        private bool include;           // true if question is activated
        private QuestionType type;      // type of the question
        private int weight;             // weight question
        private QmakeTextFormat textFormat;		// text format
        private bool sortAns;           // true if questions is sorted
        private string textAbove;       // text before question/answer
        private string textBelow;       // text after question/answer
        private string remark;          // text that explains the question/answer
        private bool putSeparator;      // true if put separtor else false
        protected Answer answer;        // answer list for MultiAns, bool and FillGap

        private List<QmakeMultimedia> mediaObjects;      // multimedia objects attached 
        /// <summary>
        /// Built over mediaObjects and rebuilt by the MediaObjects setter, so it always wraps the
        /// list the question currently holds.
        /// </summary>
        private QmakeMultimediaCollection mediaManager;
        private string categoryName;    // category name
        private bool includedIntoCategory;
        private bool includedByFilter;
        private int timeToAnswer;       // constrained time to answer
        private Slides slides;

        /// <summary>
        /// num becomes the key under which QuestionsCollection stores this question.
        /// </summary>
        public Question(Int16 num)
        {
            this._num = num;
            // default values
            include = true;
            // type must be set before NewAnswer runs, because NewAnswer picks the answer class
            // from it; the default type produces a ChoiceAnswer.
            type = QuestionType.QMAKE_MULTIANS;
            weight = 1;
            textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
            sortAns = false;

            text = "";
            textAbove = "";
            textBelow = "";
            name = "";
            remark = "";

            putSeparator = true;            // default put separator
            mediaObjects = new List<QmakeMultimedia>();
            // The manager gets the same list instance, so media added through MediaObjects are
            // visible to it.
            mediaManager = new QmakeMultimediaCollection(mediaObjects);

            // New questions start in the standard category and pass both the category check and
            // the filter check.
            categoryName = Category.STANDARD_CAT;
            includedIntoCategory = true;
            includedByFilter = true;
            timeToAnswer = 0;
            slides = new Slides();

            this.answer = NewAnswer();
        }

        public Int16 Num
        {
            get
            {
                return _num;
            }
            set
            {
                _num = value;
            }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool Include
        {
            get { return include; }
            set { include = value; }
        }
        public QuestionType Type
        {
            get { return type; }
            // Assigning the same type keeps the existing answer. A different type discards the
            // answer, with all its items, for a new empty answer of the new class.
            set
            {
                QuestionType oldType = type;

                type = value;

                if (oldType != type)
                    this.NewAnswer();
            }
        }
        public int Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        public QmakeTextFormat TextFormat
        {
            get { return textFormat; }
            set { textFormat = value; }
        }
        public bool SortAns
        {
            get { return sortAns; }
            set { sortAns = value; }
        }
        public string TextAbove
        {
            get { return textAbove; }
            set { textAbove = value; }
        }
        public string TextBelow
        {
            get { return textBelow; }
            set { textBelow = value; }
        }
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }
        public bool PutSeparator
        {
            get { return putSeparator; }
            set { putSeparator = value; }
        }
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }
        public bool IsIncludedIntoCategory
        {
            get { return includedIntoCategory; }
            set { includedIntoCategory = value; }
        }
        public bool IsIncludedByFilter
        {
            get { return includedByFilter; }
            set { includedByFilter = value; }
        }
        public Answer Answer
        {
            get { return answer; }
        }
        public List<QmakeMultimedia> MediaObjects
        {
            get { return mediaObjects; }
            set
            {
                mediaObjects = value;
                // The list and the manager are replaced together, so the manager never refers to a
                // previous list.
                mediaManager = new QmakeMultimediaCollection(mediaObjects);
            }
        }

        public QmakeMultimediaCollection MediaManager
        {
            get { return mediaManager; }
        }
        public int TimeToAnswer
        {
            get { return timeToAnswer; }
            set { timeToAnswer = value; }
        }

        public Slides QuestionSlides
        {
            get { return slides; }
            set { slides = value; }
        }

        /// <summary>
        /// Each read converts the text again from the current textFormat without a layout format;
        /// PlainTextAbove and PlainTextBelow work the same way.
        /// </summary>
        public string PlainText
        {
            get
            {
                TextFormatConverter textFormatCvrtr = new TextFormatConverter(text, textFormat);
                return textFormatCvrtr.GetPlainText();
            }
        }
        public string PlainTextAbove
        {
            get
            {
                TextFormatConverter textFormatCvrtr = new TextFormatConverter(textAbove, textFormat);
                return textFormatCvrtr.GetPlainText();
            }
        }
        public string PlainTextBelow
        {
            get
            {
                TextFormatConverter textFormatCvrtr = new TextFormatConverter(textBelow, textFormat);
                return textFormatCvrtr.GetPlainText();
            }
        }
        public void ConvertTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat qstFormat, QmakeStrFormat qstBeforeAfterFormat, QmakeStrFormat qstRemarkFormat, QmakeStrFormat ansFormat = null)
        {
            // The four texts are converted only when the format actually changes. They all share
            // textFormat, so each converter reads its text in the old format and applies its own
            // layout style.
            if (this.TextFormat != newTextFormat)
            {
                TextFormatConverter questConvrtr = new TextFormatConverter(text, this.textFormat, qstFormat);
                TextFormatConverter aboveQstnCvrtr = new TextFormatConverter(textAbove, this.textFormat, qstBeforeAfterFormat);
                TextFormatConverter belowQstnCvrtr = new TextFormatConverter(textBelow, this.textFormat, qstBeforeAfterFormat);
                TextFormatConverter remarkCvrtr = new TextFormatConverter(remark, this.textFormat, qstRemarkFormat);

                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                {
                    this.Text = questConvrtr.GetPlainText();
                    this.TextAbove = aboveQstnCvrtr.GetPlainText();
                    this.TextBelow = belowQstnCvrtr.GetPlainText();
                    this.Remark = remarkCvrtr.GetPlainText();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    this.Text = questConvrtr.GetRTF();
                    this.TextAbove = aboveQstnCvrtr.GetRTF();
                    this.TextBelow = belowQstnCvrtr.GetRTF();
                    this.Remark = remarkCvrtr.GetRTF();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
                {
                    this.Text = questConvrtr.GetHTML();
                    this.TextAbove = aboveQstnCvrtr.GetHTML();
                    this.TextBelow = belowQstnCvrtr.GetHTML();
                    this.Remark = remarkCvrtr.GetHTML();
                }
                // Updated after the conversions so that they still read the old format. A target
                // format that matches no branch leaves the texts unchanged but still relabels
                // them.
                this.TextFormat = newTextFormat;
            }
            // The answer is converted whenever ansFormat is given, even if the question texts were
            // already in the target format, because each answer item keeps its own format.
            if (ansFormat != null)
            {
                this.answer.ConverTextTo(newTextFormat, ansFormat);
            }
        }
        /// <summary>
        /// Builds an empty answer for the current type and both stores it in the answer field and
        /// returns it. A type missing from the switch leaves answer null.
        /// </summary>
        protected Answer NewAnswer()
        {
            Answer answer = null;

            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:         // multiple answer
                    answer = new ChoiceAnswer();
                    break;

                case QuestionType.QMAKE_BOOLEAN:          // true / false
                    answer = new BooleanAnswer();
                    break;

                case QuestionType.QMAKE_OPENANS:          // open - answer
                    answer = new OpenAnswer();
                    break;

                case QuestionType.QMAKE_CUSTOMQST:          // custom
                    answer = new CustomAnswer();
                    break;

                case QuestionType.QMAKE_FILLGAP:          // fillgap
                    answer = new FillGapAnswer();
                    break;

                case QuestionType.QMAKE_MATCHING:
                    answer = new MatchingAnswer();
                    break;

                default:
                    break;
            }

            this.answer = answer;

            return answer;
        }
        public AnswerItem NewAnswerItem()
        {
            // New items take the question's own text format by default.
            return NewAnswerItem(this.textFormat);
        }
        public AnswerItem NewAnswerItem(QmakeTextFormat format)
        {
            AnswerItem answerItem = null;

            // The casts hold as long as the answer was created for the current type, which the
            // Type setter ensures. Open, fill-gap and custom questions get no item, and null is
            // returned.
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    answerItem = (ChoiceAnswerItem)(((ChoiceAnswer)this.Answer)).NewAnswer();
                    answerItem.TextFormat = format;
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    answerItem = (BooleanItem)((BooleanAnswer)this.Answer).NewAnswer();
                    answerItem.TextFormat = format;
                    break;

                case QuestionType.QMAKE_MATCHING:
                    answerItem = (PairNames)((MatchingAnswer)this.Answer).NewAnswer();
                    answerItem.TextFormat = format;
                    break;

                case QuestionType.QMAKE_CUSTOMQST:          // custom
                    break;

                default:
                    break;
            }

            return answerItem;
        }
        public void RemoveAnswer(int numAns)
        {
            this.Answer.RemoveAnswer(numAns);
        }

        public void SwapAnswer(int fromAns, int toAns)
        {
            this.Answer.SwapAnswer(fromAns, toAns);
        }
        /// <summary>
        /// Moves an answer by successive adjacent swaps, shifting the answers in between by one
        /// place. Moving 1 to 3 swaps 1 with 2 and then 2 with 3, so the former answers 2 and 3
        /// become 1 and 2. Equal numbers do nothing.
        /// </summary>
        public void MoveTo(Int16 sourceNum, Int16 destNum)
        {
            if (sourceNum < destNum)
            {
                for (int s = sourceNum; s < destNum; s++)
                {
                    this.Answer.SwapAnswer(s, s + 1);
                }
            }
            else if (sourceNum > destNum)
            {
                for (int s = sourceNum; s > destNum; s--)
                {
                    this.Answer.SwapAnswer(s, s - 1);
                }
            }
        }
        public QmakeTextFormat CurrAnswerTextFormat
        {
            get
            {
                switch (type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                    case QuestionType.QMAKE_BOOLEAN:
                    case QuestionType.QMAKE_MATCHING:
                        // Curr is treated as 1-based. A value outside the item list throws; the
                        // null check only covers a null entry.
                        int curr = this.Answer.Curr;
                        AnswerItem answerItem = this.Answer.Items()[curr - 1];
                        if (answerItem != null)
                            return answerItem.TextFormat;
                        break;

                    case QuestionType.QMAKE_FILLGAP:
                        // A fill-gap answer keeps one format for the whole answer rather than one
                        // per item.
                        return ((FillGapAnswer)(this.Answer)).TextFormat;

                    default:
                        break;
                }

                // Open, custom and unrecognised types, and a null current item, report plain text.
                return QmakeTextFormat.QMAKE_TXT_TEXT;
            }
            set
            {
                // Mirrors the getter: only the current item, or the whole fill-gap answer,
                // changes, and other types ignore the value.
                switch (type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                    case QuestionType.QMAKE_BOOLEAN:
                    case QuestionType.QMAKE_MATCHING:
                        int curr = this.Answer.Curr;
                        AnswerItem answerItem = this.Answer.Items()[curr - 1];
                        if (answerItem != null)
                            answerItem.TextFormat = value;
                        break;

                    case QuestionType.QMAKE_FILLGAP:
                        ((FillGapAnswer)(this.Answer)).TextFormat = value;
                        break;

                    case QuestionType.QMAKE_OPENANS:	// useless
                        break;

                    default:
                        break;
                }
            }
        }
        public bool SingleRightAnswer
        {
            // False for every type other than multiple answer; the setter ignores values for those
            // types.
            get { return type == QuestionType.QMAKE_MULTIANS && ((ChoiceAnswer)(this.Answer)).SingleAns; }
            set
            {
                if (type == QuestionType.QMAKE_MULTIANS)
                {
                    ((ChoiceAnswer)(this.Answer)).SingleAns = value;
                }
            }
        }
        public static QuestionType GetTypeOfQuestion(int type)
        {
            // Maps a stored numeric code to a question type. The codes 0, 1 and 101 all map to
            // multiple answer, and so does any unrecognised code.
            switch (type)
            {
                case 0:
                    return QuestionType.QMAKE_MULTIANS;
                case 1:
                    return QuestionType.QMAKE_MULTIANS;
                case 101:
                    return QuestionType.QMAKE_MULTIANS;
                case 2:
                    return QuestionType.QMAKE_BOOLEAN;
                case 3:
                    return QuestionType.QMAKE_OPENANS;
                case 4:
                    return QuestionType.QMAKE_FILLGAP;
                case 5:
                    return QuestionType.QMAKE_MATCHING;
                case 6:
                    return QuestionType.QMAKE_CUSTOMQST;
                default:
                    return QuestionType.QMAKE_MULTIANS;
            }
        }

        public QmakeMultimedia GetMultimedia(string name)
        {
            // Matches case-insensitively by lower-casing both names and returns the first match,
            // or null. A null name throws.
            foreach (QmakeMultimedia qmm in mediaObjects)
                if (qmm.Name.ToLower() == name.ToLower())
                    return qmm;
            return null;
        }

        public QmakeMultimedia NewMultimedia(Image image)
        {
            QmakeMultimedia qm = new QmakeMultimedia();
            string aux = "img";

            // The base name is "img_" followed by the number padded to three digits, so question 7
            // gives "img_007". MediaManager.GetNewName turns it into the name actually used, and a
            // null result stops the creation.
            aux = aux + '_' + Num.ToString("D3");
            aux = MediaManager.GetNewName(aux);
            if (aux != null && qm.CreateFromImage(aux, image))
            {
                // The media object is added only after the image was stored successfully;
                // otherwise null is returned and nothing is attached.
                MediaObjects.Add(qm);
                return qm;
            }
            return null;
        }

        /// <summary>
        /// Deletes temp-file of each qmm
        /// Temp-files are in the downloading directory of QmakeProject
        /// </summary>
        public void DeleteTempFile()
        {
            foreach (QmakeMultimedia qmm in MediaObjects)
            {
                qmm.DeleteTempFile();
            }
            // The answer's own temp files are removed as well.
            this.Answer.DeleteTempFile();
        }
        public bool IsNullOrEmpty()
        {
            string strValue;

            // RTF markup is removed first, so formatting-only RTF counts as empty; whitespace-only
            // text also counts as empty.
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                strValue = Utility.RtfToTextBasic(this.text);
            else
                strValue = this.text;

            return String.IsNullOrEmpty(strValue) || strValue.Trim().Length == 0;
        }
        /// <summary>
        /// Has nothing to release; QuestionsCollection still calls it on removal and disposal.
        /// </summary>
        public void Dispose()
        {
        }
        public object Clone()
        {
            // MemberwiseClone leaves the clone sharing the media list, manager, answer and slides
            // with the original, and each of these is replaced below. Num is copied as it is, so a
            // caller that inserts the clone elsewhere must set it.
            object cloned = MemberwiseClone();

            Question cloned2= (Question)cloned;

            List<QmakeMultimedia> mediaObjects = new List<QmakeMultimedia>();
            foreach (QmakeMultimedia mediaObject in MediaObjects)
            {
                mediaObjects.Add((QmakeMultimedia)mediaObject.Clone());
            }
            // Going through the setter also builds a new media manager over the new list, instead
            // of keeping the original's manager.
            cloned2.MediaObjects = mediaObjects;

            cloned2.answer = (Answer)this.Answer.Clone();

            cloned2.QuestionSlides = (Slides)slides.Clone();
            
            return cloned;
        }
    }
}
