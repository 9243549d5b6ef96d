/*
 * Models the answers of a question. AnswerItem is one entry with a text format, and Answer is the
 * set of entries plus the question's multimedia objects. BooleanItem and BooleanAnswer implement
 * both for true/false sentences. Answer keeps a media list and a QmakeMultimediaCollection built
 * from it, and the MediaObjects setter rebuilds the collection whenever the list is replaced.
 * BooleanAnswer stores its items as AnswerItem but casts each one to BooleanItem, its accessors
 * take 1-based positions, and cloning it copies both the item list and the media list item by
 * item.
 */
using System;
using System.Collections.Generic;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    using System.Collections.Generic;

    /// <summary>
    /// Generic AnswerItem
    /// </summary>
    public abstract class AnswerItem : ICloneable
    {
        /// <summary>
        /// Format of the entry's text; IsNullOrEmpty and ConverTextTo read it to decide how to
        /// treat that text.
        /// </summary>
        protected QmakeTextFormat textFormat;
        //------------------------------
        public AnswerItem()
        {
            // New entries assume RTF text until TextFormat is changed or ConverTextTo runs.
            textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
        }
        //------------------------------
        public QmakeTextFormat TextFormat
        {
            get { return textFormat; }
            set { textFormat = value; }
        }
        //------------------------------
            
        public abstract bool IsNullOrEmpty();
        public abstract void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat);
        public abstract object Clone();
    }

    /// <summary>
    /// Generico di risposta di una domanda
    /// </summary>
    public abstract class Answer : ICloneable
    {
        public const int HINT_REM_MAX_TEXT_LEN = 1024; // lunghezza massima del testo
        
        private int curr; //valore che rappresenta della risposta del quesito
        protected List<QmakeMultimedia> mediaObjects;
        private QmakeMultimediaCollection mediaManager;
        //------------------------------
        public Answer()
        {
            // Starts at 1, and NewMultimedia uses it as the second number in generated image
            // names.
            curr = 1;
            mediaObjects = new List<QmakeMultimedia>();
            // The manager is created from this same list, and the setter below recreates it when
            // the list is replaced, so the two are always set together.
            mediaManager = new QmakeMultimediaCollection(mediaObjects);            
        }
        //------------------------------
        public int Curr
        {
            get { return curr; }
            set { curr = value; }
        }
        public List<QmakeMultimedia> MediaObjects
        {
            get { return mediaObjects; }
            set
            {
                mediaObjects = value;
                mediaManager = new QmakeMultimediaCollection(mediaObjects);
            }
        }
        public QmakeMultimediaCollection MediaManager { get { return mediaManager; } }
        //------------------------------
        public abstract int GetAnsType();

        /// <summary>
        /// Numero delle risposte presenti per questo quesito
        /// </summary>
        /// <returns></returns>
        public abstract int Num();
        public abstract AnswerItem NewAnswer();
        public abstract void RemoveAnswer(int nAns);

        /// <summary>
        /// Scambia due risposte
        /// </summary>
        /// <param name="fromAns"></param>
        /// <param name="toAns"></param>
        /// <returns></returns>
        public abstract void SwapAnswer(int fromAns, int toAns);

        /// <summary>
        /// Ritorna tutte le risposte
        /// </summary>
        /// <returns></returns>
        public abstract List<AnswerItem> Items();
        public abstract void SetItems(List<AnswerItem> items);

        /// <summary>
        /// Converte il testo della risposta nel nuovo formato
        /// </summary>
        /// <param name="newTextFormat"></param>
        public abstract void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat);


        //----------------------------------------------------
        public QmakeMultimedia NewMultimedia(int qstNum, System.Drawing.Image image)
        {
            QmakeMultimedia multimedia = new QmakeMultimedia();
            string name = "img"; // image name prefix
            // For example, qstNum 5 and Curr 2 give "img_005_02". GetNewName may return a
            // different name or null, and null aborts the creation.
            name = name + "_" + qstNum.ToString("D3") + "_" + Curr.ToString("D2");
            name = MediaManager.GetNewName(name);            
            // The object is added to MediaObjects only when a name was obtained and
            // CreateFromImage succeeds. Otherwise the method returns null and leaves the list
            // unchanged.
            if (name != null && multimedia.CreateFromImage(name, image))
            {
                MediaObjects.Add(multimedia);
                return multimedia;
            }
            return null;
        }
        /// <summary>
        /// rimuovi alla fine dell'editazione i file relativi alle multimedialità
        /// </summary>
        public void DeleteTempFile()
        {
            // Each media object removes its own temporary file; the list itself is left as it is.
            foreach (QmakeMultimedia mediaDocument in MediaObjects)
            {                
                mediaDocument.DeleteTempFile();
            }
        }

        public abstract void RemoveMultimedia(string mediaName);
        public abstract object Clone();
    }



    /// <summary>
    ///  Boolean Items
    /// </summary>    
    public class BooleanItem : AnswerItem, ICloneable
    {
        //------------------------------
        public BooleanItem()
        {
            sentence = "";
            trueAns = false;
        }

        /// <summary>
        /// Boolean Item
        /// </summary>
        /// <param name="sentence">Sentence informations</param>
        /// <param name="isTrue">isTrue E | V</param>
        public BooleanItem(string sentence, bool isTrue)
        {
            this.sentence = sentence;
            this.trueAns = isTrue;
        }
        //------------------------------

        string sentence;
        public string Sentence
        {
            get { return sentence; }
            set { sentence = value; }
        }
        bool trueAns;
        public bool IsTrue
        {
            get { return trueAns; }
            set { trueAns = value; }
        }
        //------------------------------
        public override bool IsNullOrEmpty()
        {
            string text;
            // RTF is reduced to plain text first, so markup with no visible text still counts as
            // empty.
            if (this.textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                text = Utility.RtfToTextBasic(this.sentence);
            else
                text = this.sentence;
            return String.IsNullOrEmpty(text);
        }
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // Nothing happens when the text is empty or already in the requested format. Otherwise
            // the converter is built from the current text and format, and the stored format is
            // updated after the conversion.
            if (!this.IsNullOrEmpty() && this.textFormat != newTextFormat)
            {                
                TextFormatConverter text = new TextFormatConverter(this.sentence, this.textFormat, ansFormat);
                if (newTextFormat == QmakeTextFormat.QMAKE_TXT_TEXT)
                    this.sentence = text.GetPlainText();
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                    this.sentence = text.GetRTF();
                else if (newTextFormat == QmakeTextFormat.QMAKE_TXT_HTML)
                    this.sentence = text.GetHTML();
                this.textFormat = newTextFormat;
            }
        }
        //------------------------------
        public string PlainSentence
        {
            get
            {
                // Recomputed from the current sentence and format on every read; nothing is
                // cached.
                TextFormatConverter text = new TextFormatConverter(this.sentence, this.textFormat);
                return text.GetPlainText();
            }
        }
        public override object Clone()
        {
            // The fields are a string, a bool and an enum, so the shallow copy shares nothing that
            // can change.
            return MemberwiseClone();
        }
    }

    public class BooleanAnswer : Answer, ICloneable
    {
        //------------------------------
        public BooleanAnswer()
        {
            // Items are held as AnswerItem to fit the base signatures, and every method that
            // touches them casts to BooleanItem.
            items = new List<AnswerItem>();
        }
        //------------------------------
        private List<AnswerItem> items;

        public override int GetAnsType() { return (int)QuestionType.QMAKE_BOOLEAN; }
        public override int Num() { return items.Count; }

        public override List<AnswerItem> Items()
        {
            return items;
        }

        public override void SetItems(List<AnswerItem> items)
        {
            // Keeps the given list itself, so later changes made through the caller's reference
            // show up here.
            this.items = items;
        }

        public override AnswerItem NewAnswer()
        {
            BooleanItem item = new BooleanItem();
            this.items.Add(item);
            return item;
        }

        public override void RemoveAnswer(int nAns)
        {
            // Positions are 1-based; 0, negative numbers and positions past the end are ignored.
            if (nAns > 0 && nAns <= this.items.Count)
                this.items.RemoveAt(nAns - 1);
        }
        public override void SwapAnswer(int fromAns, int toAns)
        {
            // Positions are also 1-based here, but there is no bounds check. An out-of-range
            // position throws from the List indexer, and an entry that is not a BooleanItem throws
            // on the cast.
            BooleanItem itemFrom = (BooleanItem)this.items[fromAns - 1];
            BooleanItem itemTo = (BooleanItem)this.items[toAns - 1];
            this.items[fromAns - 1] = itemTo;
            this.items[toAns - 1] = itemFrom;
        }    
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // Each item converts itself, and an item of another type would throw on the cast.
            foreach (AnswerItem item in this.items)
                ((BooleanItem)item).ConverTextTo(newTextFormat, ansFormat);
        }
        public override void RemoveMultimedia(string mediaName)
        {
            // Media references in sentences are upper-case names in double square brackets, so
            // "img_005_02" removes every "[[IMG_005_02]]". The sentence text is matched
            // case-sensitively.
            string expString = "[[" + mediaName.ToUpper() + "]]";            
            foreach (BooleanItem item in this.items)
            {                
                if (item.Sentence.Contains(expString))
                    item.Sentence = item.Sentence.Replace(expString, "");
            }            
        }
        //----------------------------------------------------        
        public void SetSentence(int num, string phrase, bool isTrue)
        {
            // An out-of-range position leaves the items unchanged without raising an error.
            int index = num - 1;
            if ((index >= 0) && (index < items.Count))
            {
                ((BooleanItem)items[index]).Sentence = phrase;
                ((BooleanItem)items[index]).IsTrue = isTrue;
            }
        }
        public BooleanItem GetSentence(int num)
        {
            int index = num - 1;
            // An out-of-range position returns null instead of throwing.
            if ((index >= 0) && (index < items.Count))
                return (BooleanItem)items[index];
            return null;
        }
        /// <summary>
        /// ritorna la frase in posizione num
        /// </summary>
        /// <param name="num">indice della frase [1..sizeOfSentences()]</param>
        /// <returns>stringa della frase</returns>
        public string GetPhrase(int num)
        {
            int index = num - 1;
            if ((index >= 0) && (index < items.Count))
                return ((BooleanItem)items[index]).Sentence;
            return null;
        }
        /// <summary>
        /// setta la frase in posizione num
        /// </summary>
        /// <param name="num">indice della frase [1..sizeOfSentences()]</param>
        /// <param name="phrase">frase da settare</param>
        public void SetPhrase(int num, string phrase)
        {
            int index = num - 1;
            if ((index >= 0) && (index < items.Count))
                ((BooleanItem)items[index]).Sentence = phrase;
        }
        /// <summary>
        /// Verifica se la frase in posizione num e' vera
        /// </summary>
        /// <param name="num">indice della frase [1..sizeOfSentences()]</param>        
        /// <returns>stato di vero (isPhrase) della frase</returns>
        public bool IsTruePhrase(int num) //richiede una frase
        {
            int index = num - 1;
            // An out-of-range position reads as false, the same result as a false sentence.
            return (index >= 0) && (index < items.Count) && ((BooleanItem)items[index]).IsTrue;
        }
        /// <summary>
        /// setta lo stato di una frase in posizione num
        /// </summary>
        /// <param name="num">indice della frase [1..sizeOfSentences()]</param>
        /// <param name="isTrue">state di verità della frase</param>
        public void TruePhrase(int num, bool isTrue)
        {
            int index = num - 1;
            if ((index >= 0) && (index < items.Count))
                ((BooleanItem)items[index]).IsTrue = isTrue;
        }
        public override object Clone()
        {
            // MemberwiseClone alone would leave the copy sharing the item list, the media list and
            // the manager with this object. The steps below give the copy its own cloned items and
            // media, and the MediaObjects setter also builds a fresh manager for it.
            object obj = MemberwiseClone();

            // Copia anche gli other objects...
            Answer answer = (Answer)obj;
            List<AnswerItem> newItems = new List<AnswerItem>();
            foreach (AnswerItem item in this.Items())
                newItems.Add((AnswerItem)item.Clone());
            answer.SetItems(newItems);

            List<QmakeMultimedia> newMultimedia = new List<QmakeMultimedia>();
            foreach (QmakeMultimedia multimedia in this.MediaObjects)
                newMultimedia.Add((QmakeMultimedia)multimedia.Clone());
            answer.MediaObjects = newMultimedia;
            // -----------
            return obj;
        }
    }
}
