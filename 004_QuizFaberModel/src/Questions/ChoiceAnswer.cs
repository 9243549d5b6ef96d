using System;
using System.Collections.Generic;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Risposta della domanda a risposta multipla (una o più giuste)
    /// </summary>
    public class ChoiceAnswer : Answer, ICloneable
    {

        /// <summary>
        /// Memorizza il tipo di risposta multipla
        /// </summary>
        private ChoiceAnswerType typeOfAns;     // Tipo di risposta multipla


        /// <summary>
        /// Indica se ci può essere una solo risposta o più risposte valide
        /// </summary>
        private bool singleAns;                 // Indica se ci può essere una solo risposta o più risposte valide


        /// <summary>
        /// Lista con le possibili risposte
        /// </summary>
        private List<AnswerItem> items;         // Lista con le possibili risposte



        #region Untility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public ChoiceAnswer()
        {
            // A new answer starts as type QMAKE_ANS_TYPE_RW and allows several right items. Its
            // item list starts empty.
            typeOfAns = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
            singleAns = false;
            items     = new List<AnswerItem>();
        }


        /// <summary>
        /// Restituisce il tipo di risposta (passing or wrong)
        /// </summary>
        /// <returns>
        /// Tipo di risposta (QMAKE_ANS_TYPE_PT or QMAKE_ANS_TYPE_RW)
        /// </returns>
        public override int GetAnsType()
        {
            return (int)this.Type;
        }


        /// <summary>
        /// Restituisce il tipo passando il tipo come intero
        /// </summary>
        /// <param name="type">Intero=Enumerativo</param>
        /// <returns>
        /// Tipo enmerato
        /// </returns>
        public static ChoiceAnswerType GetType(int type)
        {
            // Maps a stored integer to the enum: 0 is PT and 1 is RW. Any other value, such as -1
            // or 5, falls back to RW, which is also the constructor's default.
            switch (type)
            {
                case 0 : return ChoiceAnswerType.QMAKE_ANS_TYPE_PT;
                case 1 : return ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
                default: return ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
            }
        }

        #endregion


        #region Property Methods
        /// <summary>
        /// Tipo di risposta multipla
        /// </summary>
        public ChoiceAnswerType Type 
        { 
            get { return typeOfAns; }
            set { typeOfAns = value; }
        }
        
        /// <summary>
        /// Indica se ci può essere una solo risposta o più risposte valide
        /// </summary>
        public bool SingleAns 
        { 
            get { return singleAns; }
            set { singleAns = value; }
        }

        #endregion


        #region AnswerItems Methods
        /// <summary>
        /// Restituisce il numero di risposte diponibili
        /// </summary>
        /// <returns>
        /// Numero di risposte diponibili
        /// </returns>
        public override int Num()
        {
            return items.Count;
        }


        /// <summary>
        /// Elenco delle possibili risposte
        /// </summary>
        /// <returns>
        /// Elenco delle risposte
        /// </returns>
        public override List<AnswerItem> Items()
        {
            // Returns the live list, not a copy, so adding or removing items through it changes
            // this answer directly.
            return items;
        }


        /// <summary>
        /// Aggiorna l'elenco delle risposte
        /// </summary>
        /// <param name="items">Elenco delle risposte</param>
        public override void SetItems(List<AnswerItem> items)
        {
            // Keeps the caller's list by reference. The other members cast every element to
            // ChoiceAnswerItem, so the list must hold only that type.
            this.items = items;
        }


        /// <summary>
        /// Restituisce il riferimento ad una nuova risposta, aggiungendo ad esso in lista
        /// </summary>
        /// <returns>
        /// Riferimento alla nuova risposta di classe ChoiceAnswerItem
        /// </returns>
        public override AnswerItem NewAnswer()
        {
            // The item is created with its default values and appended at the end, so its 1-based
            // number equals Num() afterwards.
            ChoiceAnswerItem ansEl = new ChoiceAnswerItem();
            items.Add(ansEl);
            return ansEl;
        }


        /// <summary>
        /// Crea una nuova risposta, aggiungendo ad essa in lista. Inoltre aggiorna i
        /// parametri generali sulla risposta multipla stessa
        /// </summary>
        /// <param name="type">Tipo di risposta</param>
        /// <param name="ans">Testo della risposta</param>
        /// <param name="singleAns">Indica se ammette solo una risposta singola</param>
        /// <param name="isTrue">Indica se è corretta</param>
        /// <param name="pointsIn">Punteggio se corretta</param>
        /// <param name="pointsOut">Punteggio se non corretta</param>
        /// <param name="hint">Suggerimento per la risposta</param>
        /// <param name="rem">Suggeimento finale alla risposta</param>
        /// <param name="format">Formato di testo della risposta</param>
        /// <returns>Riferimento alla risposta</returns>
        public ChoiceAnswerItem NewAnswer(ChoiceAnswerType type, string ans, bool singleAns, bool isTrue,
                                          int pointsIn, int pointsOut, string hint, string rem,
                                          QmakeTextFormat format)
        {
            ChoiceAnswerItem ansEl = new ChoiceAnswerItem(ans, hint, rem, pointsIn, pointsOut, isTrue, format);
            // Type and singleAns belong to the whole answer and are overwritten on every call.
            // After several calls, the values from the last call apply.
            this.typeOfAns         = type;
            this.singleAns         = singleAns;
            items.Add(ansEl);
            return ansEl;
        }


        /// <summary>
        /// Rimozione di una risposta
        /// </summary>
        /// <param name="nAns">Identificativo della risposta</param>
        public override void RemoveAnswer(int nAns)
        {
            // Positions are 1-based. A value of 0, a negative value or a value above the count is
            // silently ignored. Later items shift down by one.
            if (nAns > 0 && nAns <= items.Count)
                items.RemoveAt(nAns - 1);
        }


        /// <summary>
        /// Scambia di posizione una risposta
        /// </summary>
        /// <param name="fromAns">Identificativo di partenza della risposta</param>
        /// <param name="toAns">Identificativo di destinazione della risposta</param>
        public override void SwapAnswer(int fromAns, int toAns)
        {
            // Both positions are 1-based and are indexed without a range check, so each must lie
            // in 1..Num(). Swapping a position with itself leaves the list unchanged.
            ChoiceAnswerItem item = (ChoiceAnswerItem)items[fromAns - 1];
            ChoiceAnswerItem toItem = (ChoiceAnswerItem)items[toAns - 1];
            items[fromAns - 1] = toItem;
            items[toAns - 1]   = item;
        }

        /// <summary>
        /// Restituisce l'indirizzo di una risposta
        /// </summary>
        /// <param name="num">Numero della risposta (1..n)</param>
        /// <returns>
        /// Indirizzo della risposta, null se non esiste
        /// </returns>
        public ChoiceAnswerItem GetAnswer(int num)
        {
            // Converts the 1-based number to a list index. For example, num 1 reads items[0],
            // while 0 or Num()+1 return null.
            int nAns = num - 1;
            if (nAns >= 0 && nAns < items.Count)
                return (ChoiceAnswerItem)items[nAns];
            else
                return null;
        }


        /// <summary>
        /// Restituisce l'indirizzo dell'ultima risposta
        /// </summary>
        /// <returns>
        /// Indirizzo della risposta, null se non esiste
        /// </returns>
        public ChoiceAnswerItem GetLastAnswer()
        {
            if (items.Count > 0)
                return (ChoiceAnswerItem)items[items.Count - 1];
            else
                return null;
        }


        /// <summary>
        /// Restituisce l'indirizzo della prima risposta
        /// </summary>
        /// <returns>
        /// Indirizzo della risposta, null se non esiste
        /// </returns>
        public ChoiceAnswerItem GetFirstAnswer()
        {
            if (items.Count > 0)
                return (ChoiceAnswerItem)items[0];
            else
                return null;
        }


        /// <summary>
        /// Restituisce il valore di verità sulla presenza di almeno
        /// una citazione vera. E' importante per verificare la corretezza degli
        /// item della risposta
        /// </summary>
        /// <returns>
        /// True per almeno una risposta vera
        /// </returns>
        public bool ExistAtLeastOneRightAnswer()
        {
            // Stops at the first item marked correct. An empty list returns false.
            bool isFind = false;
            foreach (AnswerItem item in items)
            {
                ChoiceAnswerItem checkItem = (ChoiceAnswerItem)item;
                if (checkItem.Correct == true)
                {
                    isFind = true;
                    break;
                }
            }

            return isFind;
        }


        /// <summary>
        /// Restituisce il valore di verità sulla presenza di una
        /// citazione singola vera. E' importante per verificare la corretezza degli
        /// item della risposta
        /// </summary>
        /// <returns>
        /// True se è presente una sola citazione ritenuta vera
        /// </returns>
        public bool ExistOneRightAnswer()
        {
            int numRight = 0;
            foreach (AnswerItem item in items)
            {
                ChoiceAnswerItem checkItem = (ChoiceAnswerItem)item;
                if (checkItem.Correct == true)
                    ++numRight;
            }

            // True only when exactly one item is correct. No correct items, or two or more, both
            // give false.
            return numRight == 1;
        }


        /// <summary>
        /// Imposta come vera solo una citazione, passando il suo numero
        /// </summary>
        /// <param name="nAns">Numero della citazione (da 1 a n)</param>
        public void SetCorrect(int nAns)
        {
            // Numbers run from 1 in list order. For three items and nAns = 2 the flags become
            // false, true, false. A value outside 1..count clears every item.
            int cnt = 1;
            foreach (ChoiceAnswerItem item in items)
            {
                if (cnt == nAns)
                    item.Correct = true;
                else
                    item.Correct = false;

                ++cnt;
            }
        }


        #endregion


        /// <summary>
        /// Converte le risposte nel formato specificato
        /// </summary>
        /// <param name="newTextFormat">Formato di risposta da convertire</param>
        /// <param name="ansFormat">Formato di risposta</param>
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // Each item converts itself. Items whose text is empty or already in the target format
            // are left unchanged.
            foreach (AnswerItem answer in items)
            {
                ChoiceAnswerItem item = (ChoiceAnswerItem)answer;
                item.ConverTextTo(newTextFormat, ansFormat);
            }
        }



        /// <summary>
        /// Rimuove tutte le referenze al media dichiarato
        /// </summary>
        /// <param name="mediaName">Nome del media</param>
        public override void RemoveMultimedia(string mediaName)
        {
            // Cerca il tag e lo rimuove
            string tag = "[[" + mediaName.ToUpper() + "]]";
            // The tag is built from the upper-cased name and matched case-sensitively, so a tag
            // written in lower case in the text stays. Every occurrence in every item is removed.
            foreach(ChoiceAnswerItem item in items)
            {
                if (item.Text.Contains(tag))
                    item.Text = item.Text.Replace(tag, "");
            }
            
        }


        /// <summary>
        /// Esegue il clone di questa risposta multipla
        /// </summary>
        public override object Clone()
        {
            // Clona questo oggetto
            object obj     = this.MemberwiseClone();
            // After MemberwiseClone the copy shares the item list and the media list with this
            // answer. Both are replaced below so that edits on the clone do not reach the
            // original.
            Answer checkin = (Answer)obj;

            // Copia profonda della lista delle risposte
            List<AnswerItem> check = new List<AnswerItem>();
            foreach (AnswerItem item in Items())
            {
                // Each item is cloned on its own, so its text, points and correct flag can change
                // on the clone independently.
                check.Add((AnswerItem)item.Clone());
            }

            checkin.SetItems(check);

            // Copia profonda dei multimedia
            List<QmakeMultimedia> medias = new List<QmakeMultimedia>();
            foreach (QmakeMultimedia media in MediaObjects)
            {
                medias.Add((QmakeMultimedia)media.Clone());
            }
            checkin.MediaObjects = medias;

            return obj;
        }
    }
}
