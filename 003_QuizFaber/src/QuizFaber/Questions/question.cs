/*
 * Models one quiz question and a numbered, reorderable set of questions. A Question keeps its text
 * with a format tag, its media list and slides, and an Answer object whose concrete class follows
 * the question type. That Answer is rebuilt whenever the type changes, and item-level calls such
 * as NewAnswerItem, RemoveAnswer and MoveTo are forwarded to it. QuestionsCollection stores
 * questions in a SortedList keyed by question number and keeps each key equal to the question's
 * Num through every insert, shift, swap and removal. Copy and Paste use one cloned question held
 * in the collection as a clipboard, which Paste consumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuizFaber.Layout;
using QuizFaber.Utils;
using System.Drawing;

namespace QuizFaber.Questions
{
    #region Question-Class
    public class Question : IDisposable, ICloneable
    {
        #region Variables
        private short _num;
        private string text;
        private string name;
        private bool include;
        private QuestionType type;
        private int weight;
        private QmakeTextFormat textFormat;
        private bool sortAns;
        private string textAbove;
        private string textBelow;
        private string remark;
        private bool putSeparator;
        /// <summary>
        /// Replaced only through NewAnswer or Clone, so its concrete class matches type; it is left
        /// null for a type that NewAnswer has no case for.
        /// </summary>
        protected Answer answer;
        private List<QmakeMultimedia> mediaObjects;
        private QmakeMediaManager mediaManager;
        private string categoryName;
        private bool includedIntoCategory;
        private bool includedByFilter;
        private int timeToAnswer;
        private Slides slides;
        #endregion Variables

        #region Costruttori e distruttori

        /// <summary>
        /// Componete per la gestione delle domande
        /// </summary>
        /// <param name="num">numero della domanda</param>
        public Question(short num)
        {
            _num = num;
            include = true;
            type = QuestionType.QMAKE_MULTIANS;
            weight = 1;
            textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
            sortAns = false;
            text = "";
            textAbove = "";
            textBelow = "";
            name = "";
            remark = "";
            putSeparator = true;
            mediaObjects = new List<QmakeMultimedia>();
            mediaManager = new QmakeMediaManager(mediaObjects);
            categoryName = Category.STANDARD_CAT;
            includedIntoCategory = true;
            includedByFilter = true;
            timeToAnswer = 0;
            slides = new Slides();
            // Must run after type is set, because NewAnswer picks the Answer class from type; a
            // new question therefore starts with an empty ChoiceAnswer.
            answer = NewAnswer();
        }
        #endregion Costruttori e distruttori

		#region Prop√©t√©s
        /// <summary>
        /// restituisce il numero della domanda
        /// </summary>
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

        /// <summary>
        /// testo della domanda
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set 
            {
                text = value;
            }
        }

        /// <summary>
        /// nome della domanda
        /// </summary>
        public string Name
        {
            get 
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// restituisce true se la domanda √É √© valida
        /// </summary>
        public bool Include
        {
            get
            {
                return include;
            }
            set
            {
                include = value;
            }
        }

        public QuestionType Type
        {
            get
            {
                return type;
            }
            set
            {
                // Only a real change of type rebuilds the answer, and the previous answer items
                // are dropped; NewAnswer stores the new Answer itself, so its return value isn't
                // needed here. Setting the same type keeps the existing items.
                QuestionType tmpType = type;
                type = value;
                if (tmpType != type)
                {
                    NewAnswer();
                }
            }
        }

        public int Weight
        {
            get
            {
                return weight;
            }
            set
            {
                weight = value;
            }
        }

        public QmakeTextFormat TextFormat
        {
            get
            {
                return textFormat;
            }
            set
            {
                textFormat = value;
            }
        }

        public bool SortAns
        {
            get
            {
                return sortAns;
            }
            set
            {
                sortAns = value;
            }
        }

        public string TextAbove
        {
            get
            {
                return textAbove;
            }
            set
            {
                textAbove = value;
            }
        }

        public string TextBelow
        {
            get
            {
                return textBelow;
            }
            set
            {
                textBelow = value;
            }
        }

        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = value;
            }
        }

        public bool PutSeparator
        {
            get
            {
                return putSeparator;
            }
            set
            {
                putSeparator = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return categoryName;
            }
            set
            {
                categoryName = value;
            }
        }

        public bool IsIncludedIntoCategory
        {
            get
            {
                return includedIntoCategory;
            }

            set
            {
                includedIntoCategory = value;
            }
        }

        public bool IsIncludedByFilter
        {
            get
            {
                return includedByFilter;
            }
            set
            {
                includedByFilter = value;
            }
        }

        /// <summary>
        /// No setter: the answer changes only when Type changes or through Clone.
        /// </summary>
        public Answer Answer
        {
            get 
            {
                return answer;
            }
        }


        public List<QmakeMultimedia> MediaObjects
        {
            get
            {
                return mediaObjects;
            }
            set
            {
                mediaObjects = value;
                // Rebuilds the media manager over the new list, so it never keeps working on a
                // list the question no longer holds.
                mediaManager = new QmakeMediaManager(mediaObjects);
            }
        }

        public QmakeMediaManager MediaManager
        {
            get 
            {
                return mediaManager;
            }
        }

        public int TimeToAnswer
        {
            get
            {
                return timeToAnswer;
            }
            set
            {
                timeToAnswer = value;
            }
        }

        public Slides QuestionSlides
        {
            get
            {
                return slides;
            }
            set
            {
                slides = value;
            }
        }

        public string PlainText
        {
            get 
            {
                // Converts on each read and leaves text and textFormat unchanged.
                TextFormatConverter txtConv = new TextFormatConverter(text, textFormat);
                return txtConv.GetPlainText();
            }
        }

        #endregion Prop√©t√©s

        #region Metodi e funzioni
        /// <summary>
        /// Rewrites the question text into newTextFormat using qstFormat, then passes ansFormat to
        /// the answer for its own items. The question text is converted only when its format
        /// differs, but the answer is asked every time, since its items keep their own formats.
        /// Example: RTF text with newTextFormat QMAKE_TXT_HTML goes through GetHTML, and TextFormat
        /// becomes HTML.
        /// </summary>
        public void ConvertTextTo(QmakeTextFormat newTextFormat,
            QmakeStrFormat qstFormat, QmakeStrFormat ansFormat)
        {
            if (TextFormat != newTextFormat)
            {
                TextFormatConverter txtConv = new TextFormatConverter(text, textFormat,
                                                                      qstFormat);
                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                {
                    Text = txtConv.GetPlainText();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    Text = txtConv.GetRTF();
                }
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
                {
                    Text = txtConv.GetHTML();

                }
                TextFormat = newTextFormat; 
            }
            answer.ConverTextTo(newTextFormat, ansFormat);
        }

        /// <summary>
        /// Creates an empty Answer matching the current type and stores it in answer, discarding
        /// the old one; the returned object is the same instance. A type without a case here leaves
        /// answer null.
        /// </summary>
        protected Answer NewAnswer()
        {
            Answer newAns = null;
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    newAns = new ChoiceAnswer();
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    newAns = new BooleanAnswer();
                    break;
                case QuestionType.QMAKE_OPENANS:
                    newAns = new OpenAnswer();
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    newAns = new CustomAnswer();
                    break;
                case QuestionType.QMAKE_FILLGAP:
                    newAns = new FillGapAnswer();
                    break;
                case QuestionType.QMAKE_MATCHING:
                    newAns = new MatchingAnswer();
                    break;
            }
            answer = newAns;
            return newAns;
        }

        /// <summary>
        /// The new item takes the question's own text format.
        /// </summary>
        public AnswerItem NewAnswerItem()
        {
            return NewAnswerItem(textFormat); 
        }

        /// <summary>
        /// Adds a new item to the current answer and returns it with its format set. The casts rely
        /// on answer matching type, which the Type setter keeps true. Fill-gap, open and custom
        /// questions get null, and nothing is added to them.
        /// </summary>
        public  AnswerItem NewAnswerItem(QmakeTextFormat format)
        {
            AnswerItem newAnsI = null;
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    ChoiceAnswer chA = (ChoiceAnswer)this.Answer;
                    newAnsI = (ChoiceAnswerItem)chA.NewAnswer();
                    newAnsI.TextFormat = format;
                    break;
                case QuestionType.QMAKE_BOOLEAN:
                    BooleanAnswer bA = (BooleanAnswer)this.Answer;
                    newAnsI = (BooleanItem)bA.NewAnswer();
                    newAnsI.TextFormat = format;
                    break;
                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer mA = (MatchingAnswer)this.Answer;
                    newAnsI = (PairNames)mA.NewAnswer();
                    newAnsI.TextFormat = format;
                    break;
                case QuestionType.QMAKE_CUSTOMQST:
                    break;
            }
            return newAnsI;
        }
        
        /// <summary>
        /// Numbering and range handling belong to the concrete Answer; MatchingAnswer, for example,
        /// ignores an out-of-range number on removal.
        /// </summary>
        public void RemoveAnswer(int numAns)
        {
            this.Answer.RemoveAnswer(numAns);
        }
       
        public void SwapAnswer(int fromAns, int toAns)
        {
            this.Answer.SwapAnswer(fromAns, toAns);
        }

        /// <summary>
        /// Sposta la risposta
        /// </summary>
        /// <param name="sourceNum">risposta da spostare</param>
        /// <param name="destNum">nuovo numero della risposta</param>
        public void MoveTo(short sourceNum, short destNum)
        {
            // Moves an item through a chain of adjacent swaps, so the items in between shift by
            // one. Example: sourceNum 2 and destNum 5 swap (2,3), (3,4), (4,5); the item at 2 ends
            // at 5, and the items that were at 3 to 5 move to 2 to 4. Equal numbers do nothing.
            if (sourceNum < destNum)
            {
                for (int i = sourceNum; i < destNum ; i++)
                {
                    this.Answer.SwapAnswer(i, i + 1);
                }
            }
            else if (destNum < sourceNum)
            {
                for (int i = sourceNum; i > destNum; i--)
                {
                    this.Answer.SwapAnswer(i, i - 1);
                }
            }
        }

        /// <summary>
        /// Reads or sets the format of the answer item that Answer.Curr points to; the code treats
        /// Curr as 1-based by subtracting one before indexing Items(). Fill-gap answers carry a
        /// single format of their own. Every other type reads as plain text and ignores the setter.
        /// </summary>
        public QmakeTextFormat CurrAnswerTextFormat
        {
            get
            {
                switch (type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                    case QuestionType.QMAKE_BOOLEAN:
                    case QuestionType.QMAKE_MATCHING:
                        int currAns = this.Answer.Curr;
                        AnswerItem ansItem = this.Answer.Items()[currAns - 1];
                        // Curr must name an existing item, because indexing outside Items() throws
                        // before this point; the check only handles a null entry stored in the
                        // list.
                        if (ansItem != null)
                        {
                            return ansItem.TextFormat;
                        }
                        break;
                    case QuestionType.QMAKE_FILLGAP:
                        return ((FillGapAnswer)this.Answer).TextFormat;
                }
                return QmakeTextFormat.QMAKE_TXT_TEXT;
            }

            set
            {
                switch (type)
                {
                    case QuestionType.QMAKE_MULTIANS:
                    case QuestionType.QMAKE_BOOLEAN:
                    case QuestionType.QMAKE_MATCHING:
                        int currAns = this.Answer.Curr;
                        AnswerItem ansItem = this.Answer.Items()[currAns - 1];
                        if (ansItem != null)
                        {
                            ansItem.TextFormat = value;
                        }
                        break;
                    case QuestionType.QMAKE_FILLGAP:
                        ((FillGapAnswer)this.Answer).TextFormat = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Only multiple-choice answers have this flag. Other types read false, and setting it on
        /// them is ignored.
        /// </summary>
        public bool SingleRightAnswer
        {
            get
            {
                if (type == QuestionType.QMAKE_MULTIANS)
                {
                     ChoiceAnswer choice = ((ChoiceAnswer)this.Answer);
                     return choice.SingleAns;
                }
                return false;
            }
            set
            {
                if (type == QuestionType.QMAKE_MULTIANS)
                {
                    ChoiceAnswer choice = ((ChoiceAnswer)this.Answer);
                    choice.SingleAns = value;
                }
            }
        }
        #endregion Metode e funzioni

        /// <summary>
        /// Dato un intero restituisce il tipo di domanda
        /// </summary>
        /// <param name="type">valore intero</param>
        /// <returns>tipo di domanda</returns>
        public static QuestionType GetTypeOfQuestion(int type)
        {
            // Values 0 and 1 both give a multiple-choice question, and any value outside 0 to 6
            // falls back to it as well, so this never throws.
            switch (type)
            {
                case 0:
                    return QuestionType.QMAKE_MULTIANS;
                case 1:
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

        /// <summary>
        /// Return QmakeMultimedia object or null if not found
        /// </summary>
        /// <param name="name">name of media without extension</param>
        /// <returns>QmakeMultimedia object or null</returns>
        public QmakeMultimedia GetMultimedia(String name)
        {
            // Matches the name case-insensitively by lower-casing both sides and returns the first
            // match in list order. name must not be null, since ToLower is called on it.
            foreach (QmakeMultimedia media in mediaObjects)
            {
                if (media.Name.ToLower() == name.ToLower())
                {
                    return media;
                }
            }
            return null;
        }

        /// <summary>
        /// Create a new multimedia and return the object
        /// </summary>
        /// <returns>new multimedia object or NULL</returns>
        public QmakeMultimedia NewMultimedia(Image image)
        {
            // Builds a base name from the question number padded to three digits, so question 7
            // gives img_007, and lets MediaManager.GetNewName turn it into the name actually used.
            // The object joins MediaObjects only if a name came back and CreateFromImage
            // succeeded; otherwise null is returned and the list is unchanged.
            QmakeMultimedia mediaObj = new QmakeMultimedia();
            string name = "img";
            name += "_" + this.Num.ToString("D3");
            name = MediaManager.GetNewName(name);
            if (name != null && mediaObj.CreateFromImage(name, image))
            {
                MediaObjects.Add(mediaObj);
                return mediaObj;
            }

            return null;
        }

        /// <summary>
        /// Delete temp file on the question
        /// </summary>
        public void DeleteTempFile()
        {
            // Cleans up the question's own media first, then the answer's.
            foreach (QmakeMultimedia media in MediaObjects)
            {
                media.DeleteTempFile();
            }
            this.Answer.DeleteTempFile();
        }

        public bool IsNullOrEmpty()
        {
            string tmpText;
            // RTF markup is stripped before the test, so formatting alone doesn't count as text;
            // text made only of whitespace also counts as empty.
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
            {
                tmpText = Utility.RtfToTextBasic(this.text);
            }
            else 
            {
                tmpText = this.text;
            }
            return (String.IsNullOrEmpty(tmpText) || tmpText.Trim().Length == 0);
        }
        #region IDisposable Members

        /// <summary>
        /// Releases nothing, though QuestionsCollection still calls it when removing or disposing
        /// questions.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies the fields, then the mutable parts are replaced so the copy
        /// shares no list or answer with the original. Each media object is cloned into a new list,
        /// which is set through the MediaObjects setter so a matching media manager is built. The
        /// answer and the slides are cloned as well.
        /// </summary>
        public object Clone()
        {
            object cloned;
            cloned = this.MemberwiseClone();
            Question q = (Question)cloned;
            List<QmakeMultimedia> tmpMediaObjs = new List<QmakeMultimedia>();
            foreach(QmakeMultimedia media in MediaObjects)
            {
                tmpMediaObjs.Add((QmakeMultimedia)media.Clone());
            }
            q.MediaObjects = tmpMediaObjs;
            q.answer = (Answer)this.Answer.Clone();
            q.QuestionSlides = (Slides)slides.Clone();
            return cloned;
        }

        #endregion
    }
    #endregion

    #region QuestionCollection-Class
    public class QuestionsCollection : ICollection, IDisposable
    {
        /// <summary>
        /// Keyed by question number as an int, in ascending order. Each key must equal its
        /// question's Num, and every renumbering method below updates both together. SortedList.Add
        /// throws on a duplicate key, so a number must be freed before it is reused.
        /// </summary>
        private SortedList _questionsList = new SortedList();
        /// <summary>
        /// Clipboard for Copy and Paste: it holds a clone, not the original, and is cleared after
        /// one Paste or by Clear.
        /// </summary>
        private Question qstCopied;

        #region Costruttori e distruttori
        public QuestionsCollection()
        {
            qstCopied = null;
        }
        #endregion Costruttori e distruttori

        #region Methods
        public void Clear()
        {
            qstCopied = null;
            this._questionsList.Clear();
        }

        public void InsertQuestion(Question question)
        {
            // Keys the question by its current Num; inserting a number already present throws
            // ArgumentException.
            this._questionsList.Add((int)question.Num, question);
        }

        /// <summary>
        /// Adds offset to every number at or above fromNum and rekeys each question. Walking the
        /// keys from the highest down means that, for a positive offset, each new key is already
        /// free because the higher ones moved first. Example: keys 1,2,3 with fromNum 2 and offset
        /// 1: 3 becomes 4, then 2 becomes 3, leaving 2 free for the insert that follows in Paste or
        /// New.
        /// </summary>
        public void ShiftNumQuestion(int fromNum, int offset)
        {
            int index = this._questionsList.Count;

            for (int i = index - 1; i >= 0; i--)
            {
                int num = (int)this._questionsList.GetKey(i);
                if (num >= fromNum)
                {
                    int newNum = num + offset;
                    Question qst = (Question)this._questionsList[num];
                    qst.Num =  (short) newNum;
                    this._questionsList.Remove(num);
                    this._questionsList.Add(newNum, qst);
                }
            }
        }

        /// <summary>
        /// Removes the question numbered num and closes the gap by moving each later question down
        /// one. An unknown number does nothing, since the indexer returns null for it. Example:
        /// keys 1,2,3,4 with 2 removed: 3 becomes 2, then 4 becomes 3.
        /// </summary>
        public void RemoveQuestion(int num)
        {
            Question qst = this[num];
            if (qst == null)
            {
                return;
            }
            qst.DeleteTempFile();
            qst.Dispose();
            this._questionsList.Remove(num);
            // Keys are collected first because ChangeNum modifies the SortedList, which would
            // invalidate an enumeration of Keys. Ascending order ensures the slot key−1 has always
            // just been vacated.
            List<int> tmpList = new List<int>();
            foreach (int key in this._questionsList.Keys)
            {
                if (key > num)
                {
                    tmpList.Add(key);
                }
            }

            foreach (int key in tmpList)
            {
                ChangeNum(key, key - 1);
            }
        }

        /// <summary>
        /// Rekeys one question and updates its Num to match. oldNum must exist and newNum must be
        /// free, or the call fails.
        /// </summary>
        public  void ChangeNum(int oldNum, int newNum)
        {
            Question qst = this[oldNum];
            this._questionsList.Remove(oldNum);
            qst.Num = (short) newNum;
            this._questionsList.Add(newNum, qst);
        }

        /// <summary>
        /// Both keys are removed before either is added again, so neither Add meets a duplicate
        /// key; both numbers must exist.
        /// </summary>
        public void Swap(int srcNum, int destNum)
        {
            Question srcQst = this[srcNum];
            Question destQst = this[destNum];
            this._questionsList.Remove(srcNum);
            this._questionsList.Remove(destNum);
            srcQst.Num = (short)destNum;
            this._questionsList.Add(destNum, srcQst);
            destQst.Num = (short)srcNum;
            this._questionsList.Add(srcNum, destQst);
        }


        #endregion Methods

        #region Properties
        /// <summary>
        /// SortedList returns null for a missing key, so an unknown number gives null rather than
        /// throwing.
        /// </summary>
        public Question this[int num]
        {
            get
            {
                return this._questionsList[num] as Question;
            }
        }

        /// <summary>
        /// Lowest-numbered question, or null when the collection is empty.
        /// </summary>
        public Question First
        {
            get
            {
                if (this._questionsList.Count == 0)
                {
                    return null;
                }
                return this._questionsList.GetByIndex(0) as Question;
            }
        }

        /// <summary>
        /// Highest-numbered question, or null when the collection is empty.
        /// </summary>
        public Question Last
        {
            get
            {
                if (this._questionsList.Count == 0)
                {
                    return null;
                }
                return this._questionsList.GetByIndex(this._questionsList.Count - 1) as Question;
            }
        }
        #endregion Properties

        #region Metode e funzioni
        /// <summary>
        /// Stores a clone, so later edits to the source question don't reach the pasted copy.
        /// numQst must exist, or Clone is called on null.
        /// </summary>
        public void Copy(short numQst)
        {
            this.qstCopied = (Question)this[numQst].Clone();
        }

        /// <summary>
        /// Frees numQst by shifting that number and all higher ones up by one, then inserts the
        /// clipboard question there. The clipboard is then cleared, so a second Paste without a new
        /// Copy returns false.
        /// </summary>
        public bool Paste(short numQst)
        {
            if (this.qstCopied != null)
            {
                ShiftNumQuestion(numQst, 1);
                qstCopied.Num = numQst;
                this._questionsList.Add((int)numQst, qstCopied);
                qstCopied = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts a blank question at numQst the same way Paste does, moving existing questions
        /// from numQst upward; it always returns true.
        /// </summary>
        public bool New(short numQst)
        {
            Question qst = new Question(numQst);
            ShiftNumQuestion(numQst, 1);
            this._questionsList.Add((int)numQst, qst);
            return true;
        }
        #endregion Metode e funzioni

        #region Collection Memebers

        public int Count
        {
            get
            {
                return this._questionsList.Count;
            }
        }

        /// <summary>
        /// Copy the current instance object in the target array.
        /// </summary>
        /// <param name="array">target array</param>
        /// <param name="index">Index of the array.</param>
        public void CopyTo(Array array, int index)
        {
            // SortedList.CopyTo writes DictionaryEntry pairs of number and question, not bare
            // Question objects.
            this._questionsList.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get
            {
                return this._questionsList.IsSynchronized;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates the questions in ascending number order.
            return this._questionsList.Values.GetEnumerator();
        }

        public object SyncRoot
        {
            get
            {
                return this._questionsList.SyncRoot;
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes every question, then empties the list once the enumeration is finished.
        /// </summary>
        public void Dispose()
        {
            foreach (Question qst in this)
            {
                qst.Dispose();
            }
            this._questionsList.Clear();
        }
        #endregion
    }
    #endregion QuestionsCollection-Class
}
