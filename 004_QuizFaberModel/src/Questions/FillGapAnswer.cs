using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Model.Questions
{
    /// <summary>
    /// Risposta della domanda a riempimento
    /// </summary>
    public class FillGapAnswer : Answer, ICloneable
    {
        /// <summary>
        /// Lunghezza massima della stringa da inserire
        /// </summary>
        public const short GAP_LEN = 80;   // Lunghezza massima della stringa da inserire



        /// <summary>
        /// Memorizza la fase con cui inizializzare lo spazio da
        /// riempire
        /// </summary>
        private string phrase;     // Fase con cui inizializzare lo spazio da riempire


        /// <summary>
        /// Indica se va precompilata la domanda
        /// </summary>
        private FillGapAnswerType type;      // Specifica se va precompilata la domanda


        /// <summary>
        /// Format del testo della frase di risposta
        /// </summary>
        private QmakeTextFormat textFormat;        // Format del testo della frase di risposta


        #region Utility Methods
        /// <summary>
        /// Costruttore
        /// </summary>
        public FillGapAnswer()
        {
            // A new answer hides its gaps and expects the phrase in RTF.
            phrase   = "";
            type     = FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;
            textFormat = QmakeTextFormat.QMAKE_TXT_RTF;
        }


        /// <summary>
        /// Restituisce il tipo di risposta (passing or wrong)
        /// </summary>
        /// <returns>
        /// Tipo di risposta
        /// </returns>
        public override int GetAnsType()
        {
            return (int)this.Type;
        }


        /// <summary>
        /// Restituisce il numero di risposte disponibili
        /// </summary>
        /// <returns>
        /// Numero di risposte diponibili. Ritorna sempre 0
        /// </returns>
        public override int Num()
        {
            // The gaps live inside the phrase rather than in answer items. So Num, Items and
            // NewAnswer return 0 or null, and the other list members do nothing.
            return 0;
        }


        /// <summary>
        /// Elenco delle possibili risposte. Deve essere implementato nelle classi derivate
        /// </summary>
        /// <returns>
        /// Elenco delle risposte, null
        /// </returns>
        public override List<AnswerItem> Items()
        {
            return null;
        }


        /// <summary>
        /// Aggiorna l'elenco delle risposte
        /// </summary>
        /// <param name="items">Elenco delle risposte</param>
        public override void SetItems(List<AnswerItem> items)
        {
        }

        /// <summary>
        /// Restituisce il riferimento ad una nuova risposta, aggiungendo ad esso in lista
        /// </summary>
        /// <returns>
        /// Sempre null
        /// </returns>
        public override AnswerItem NewAnswer()
        {
            return null;
        }


        /// <summary>
        /// Rimozione di una risposta
        /// </summary>
        /// <param name="nAns">Identificativo della risposta</param>
        public override void RemoveAnswer(int nAns)
        {
        }


        /// <summary>
        /// Scambia di posizione una risposta
        /// </summary>
        /// <param name="fromAns">Identificativo di partenza della risposta</param>
        /// <param name="toAns">Identificativo di destinazione della risposta</param>
        public override void SwapAnswer(int fromAns, int toAns)
        {
        }



        /// <summary>
        /// Restituisce il tipo di risposta (gap nascosto o aperto)
        /// </summary>
        /// <param name="type">Intero=Enumerativo</param>
        /// <returns>
        /// Tipo enmerato
        /// </returns>
        public static FillGapAnswerType GetType(int type)
        {
            // 0 is HIDE and 1 is OPEN. Any other value falls back to HIDE, the constructor's
            // default.
            switch (type)
            {
                case 0: return FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;
                case 1: return FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN;
                default: return FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;
            }
        }


        /// <summary>
        /// Restituisce la frase aggiornata come illustrare all'utente o con i gap come linea
        /// o con le parole del gap in ordine casuale
        /// </summary>
        /// <param name="text">Frase da convertire</param>
        /// <param name="typeOfGap">Tipo del gap</param>
        /// <returns>Frase con i gap convertiti</returns>
        public static string GetPhraseWithGaps(string text, FillGapAnswerType typeOfGap)
        {
            // Each [..] pair is replaced in turn. HIDE swaps the whole gap, brackets included, for
            // a line of underscores. OPEN keeps the brackets and reorders the comma-separated
            // entries inside. A '[' with no ']' after it is left as is and ends the scan.
            string phrase = text;
            string gap;
            int    gapStart = 0;
            int    gapEnd   = 0;
            while (gapStart >= 0 && gapEnd >= 0)
            {
                gapStart = phrase.IndexOf('[', gapEnd);
                if (gapStart >= 0)
                {
                    gapEnd = phrase.IndexOf(']', gapStart);
                    if (gapEnd >= 0 && gapEnd > gapStart)
                    {
                        int reduce = 0;
                        if (typeOfGap == FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE)
                            gap = "________";
                        else
                        {
                            gap = phrase.Substring(gapStart + 1, gapEnd - gapStart - 1);
                            gap = "[" + GetListOfGapsWithRandomOrder(gap, out reduce) + "]";
                        }
                        int len  = phrase.Length;
                        phrase   = phrase.Substring(0, gapStart) + gap +
                                phrase.Substring(gapEnd + 1, len - gapEnd - 1);
                        // The next search starts at the last character of the inserted text, so
                        // the brackets added by OPEN are not scanned again. Example: in "A [x] B"
                        // with HIDE, gapStart is 2, the 8-character line goes in, and the search
                        // resumes at 2 + 8 - 1 = 9.
                        gapEnd   = gapStart + gap.Length - 1;
                    }
                }
            }
            return phrase;
        }


        /// <summary>
        /// Restituisce una stringa con
        /// i gap separati dalla virgola riordinati in modo casuale
        /// </summary>
        /// <param name="gapsText">Stringa con separato da virgole di gap da riordinare</param>
        /// <param name="numOfComma">Restituisce il numero di virgole escaped nella stringa di gap (tipicamente 0)</param>
        /// <returns>I gap riordinati in modo casuale</returns>
        private static string GetListOfGapsWithRandomOrder(string gapsText, out int numOfComma)
        {
            // A doubled comma ",," stands for a literal comma inside an entry. The number of such
            // pairs is returned through numOfComma.
            numOfComma = Regex.Matches(gapsText, ",,").Count;

            // Fase 1: Split per virgole
            string[] checkGaps = gapsText.Replace(",,", "_THIS_IS_A_COMMA_DO_NOT_REMOVE_IT_").Split(new char[] { ',' });
            // The doubled commas were swapped for a marker before splitting, so they are not taken
            // as separators. Here the marker turns back into a single comma. Example: "a,,b,c"
            // gives "a,b" and "c".
            for(int i=0;i<checkGaps.Length;i++)
            {
                checkGaps[i] = checkGaps[i].Replace("_THIS_IS_A_COMMA_DO_NOT_REMOVE_IT_", ",");
            }
            
            // Fase 2: Dichiarazione lista auxiliaria e calcolo valori interi a caso
            Array checkIn = Array.CreateInstance(typeof(string), 256);
            // The slot array has one entry for each possible byte value. Each gap is written at
            // the slot given by its byte from GetRandomInt.
            byte[] rndNum = Utility.GetRandomInt(checkGaps.Length);

            // Fase 3: Assegnamento random
            for (int i = 0; i < checkGaps.Length; i++)
            {
                checkIn.SetValue(checkGaps[i], rndNum[i]);
            }

            // Fase 4: Concatenamento del risultato
            string res = "";
            // Slots are read in ascending order and empty ones are skipped, so the output order
            // follows the random bytes.
            for (int i = 0; i < 256; i++)
            {
                if (checkIn.GetValue(i) != null)
                {
                    if (res.Length > 0)
                        res += ",";
                    res += checkIn.GetValue(i)?.ToString();
                }
            }

            return res;
        }


        /// <summary>
        /// Mostra la frase da testare senza i tag [[MEDIA]]
        /// </summary>
        /// <returns>Frase priva dei tag multimediali</returns>
        public string PlainPhraseWithoutMediaTag()
        {
            // Tags are built from upper-cased media names and matched case-sensitively. Only tags
            // of media listed in MediaObjects are removed.
            string checkPhrase = this.PlainPhrase;
            foreach (QmakeMultimedia media in this.MediaObjects)
            {
                string tag = "[[" + media.Name.ToUpper() + "]]";
                if (checkPhrase.Contains(tag))
                    checkPhrase = checkPhrase.Replace(tag, "");
            }

            return checkPhrase;
        }


        /// <summary>
        /// Controlla la corretezza sintattica della stringa di risposta
        /// </summary>
        /// <param name="message">Messaggio di risposta</param>
        /// <returns>True se la sintassi è corretta</returns>
        public bool CheckSyntax(out string message)
        {
            message = "";

            // Trasforma il testo con origine sorgente RTF in testo
            // privo di formattazione
            string checkText;
            // Brackets are checked on the visible text, not on the RTF markup.
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                checkText = Common.Utils.Utility.RtfToTextBasic(phrase);
            else
                checkText = phrase;

            // Rimuovi tutti i tag dei media. Si tratta di tag da ignorare e che non hanno impatto
            // sulla validità della sintassi
            foreach (QmakeMultimedia media in this.MediaObjects)
            {
                // Media tags are written as [[NAME]]. Left in place, each would add two of each
                // bracket to the counts below.
                string tag = "[[" + media.Name.ToUpper() + "]]";
                if (checkText.Contains(tag))
                    checkText = checkText.Replace(tag, "");
            }

            // Controlla la presenza di tag valida
            int countLeft  = checkText.Split(new char[] { '[' }).Length - 1;
            // Splitting on a character yields one more part than there are occurrences. For
            // example, "a[b]c[d]" split on '[' gives 3 parts, so there are 2 opening brackets. A
            // phrase with no brackets at all has no gap.
            int countRight = checkText.Split(new char[] { ']' }).Length - 1;
            if (countLeft == 0 && countRight == 0)
            {
                message = "WARN_FILLGAP_ANSWER_EMPTY";
                return false;
            }

            // Controlla la presenza di parentesi appaiate
            if (countLeft != countRight)
            {
                message = "WARN_FILLGAP_ANSWER_MISMATCH_BRACKET";
                return false;
            }

            // Controlla la sintassi dei gap
            bool isCorrect   = true;
            int  checkLeft   = 0;
            int  checkRight  = 0;
            // Each pass takes the first '[' and the first ']' and cuts the text after that ']'.
            // Equal counts are not enough. "]a[" has one of each but the ']' comes first. "[a[b]]"
            // leaves a lone ']' after the first cut. Both are reported as mismatched.
            while (checkLeft >= 0 && checkRight >= 0)
            {
                checkLeft  = checkText.IndexOf('[');
                checkRight = checkText.IndexOf(']');
                if (checkRight == -1 && checkLeft == -1)
                    break;
                else if (checkRight == -1 || checkLeft == -1 || checkLeft > checkRight)
                {
                    isCorrect = false;
                    break;
                }

                checkText = checkText.Substring(checkRight + 1);
            }

            if (!isCorrect)
            {
                message = "WARN_FILLGAP_ANSWER_MISMATCH_BRACKET";
                return false;
            }

            // Tutto corretto, restituisce true
            return true;
        }


        /// <summary>
        /// Restituisce l'elenco dei gap presenti all'interno della frase
        /// </summary>
        /// <returns>Lista dei gap</returns>
        public List<string> GetGaps()
        {
            // Crea la lista da ritornare
            List<string> gaps = new List<string>();

            // Trasforma l'testo con origine sorgente RTF in testo
            // privo di formattazione
            string    checkText;
            int       numGap = 1;
            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                checkText = Common.Utils.Utility.RtfToTextBasic(phrase);
            else
                checkText = phrase;

            // Rimuovi tutti i tag dei media. Si tratta di tag da ignorare e che non hanno impatto
            // sulla validità della sintassi
            foreach (QmakeMultimedia media in this.MediaObjects)
            {
                string tag = "[[" + media.Name.ToUpper() + "]]";
                if (checkText.Contains(tag))
                    checkText = checkText.Replace(tag, "");
            }

            // Cerca i valori delle parentesi
            int checkLeft = 0;
            int checkRight = 0;
            // Expects a phrase that passes CheckSyntax, since each pass pairs the first '[' with
            // the first ']'. Entries are numbered from 1: "The [cat] sat on the [mat]" gives
            // "1-cat" and "2-mat".
            while (checkLeft >= 0 && checkRight >= 0)
            {
                checkLeft = checkText.IndexOf('[');
                checkRight = checkText.IndexOf(']');
                if (checkRight == -1 && checkLeft == -1)
                    break;
                gaps.Add(numGap.ToString() + "-" + checkText.Substring(checkLeft + 1, checkRight - checkLeft - 1));
                ++numGap;
                checkText = checkText.Substring(checkRight + 1);
            }

            return gaps;
        }


        /// <summary>
        /// Restituisce le parole disponibili all'interno di un gap
        /// </summary>
        /// <param name="gap">Gap da analizzare</param>
        /// <returns>Elenco delle parole</returns>
        public List<string> GetWordsFromGap(string gap)
        {
            // Inizializza gli oggetti di lavoro
            Random checkRand = new Random();
            List<string> words = new List<string>();

            // Riporta la virgola da normale a escaped
            string[] checkGaps = gap.Replace(",,", "_THIS_IS_A_COMMA_DO_NOT_REMOVE_IT_").Split(new char[] { ',' });
            // Inside a gap, ',' separates entries and ',,' is a literal comma, as in
            // GetListOfGapsWithRandomOrder.
            for (int i = 0; i < checkGaps.Length; i++)
            {
                checkGaps[i] = checkGaps[i].Replace("_THIS_IS_A_COMMA_DO_NOT_REMOVE_IT_", ",");
            }

            // Per tutti i gap (occorrenze in tag)
            foreach (string checkGap in checkGaps)
            {
                // Effettua lo split delle parole
                List<string> checkWords = checkGap.Split(new char[] { '|' }).ToList();
                // '|' lists alternatives for one entry, and one of them is picked at random. For
                // example, "red|blue,green" gives either "red" or "blue", followed by "green".
                // Words are trimmed.
                if (checkWords.Count > 1)
                {
                    int idxWord = checkRand.Next(0, checkWords.Count);
                    words.Add(checkWords[idxWord].Trim());
                }
                else
                    words.Add(checkGap.Trim());
            }

            return words;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Testo in chiaro della frase di risposta (priva di formattazione)
        /// </summary>
        public string PlainPhrase
        {
            get
            {
                // Converted on every read with nothing cached.
                TextFormatConverter converter = new TextFormatConverter(phrase, textFormat);
                return converter.GetPlainText();
            }
        }

        /// <summary>
        /// Frase con cui inizializzare lo spazio da riempire
        /// </summary>
        public string Phrase
        {
            get { return phrase; }
            set { phrase = value; }
        }
        
        /// <summary>
        /// Specifica se va precompilata la domanda
        /// </summary>
        public FillGapAnswerType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        /// <summary>
        /// Format del testo della frase di risposta
        /// </summary>
        public QmakeTextFormat TextFormat
        {
            get { return textFormat; }
            set { textFormat = value; }
        }
        #endregion


        /// <summary>
        /// Converte la risposta nel formato specificato
        /// </summary>
        /// <param name="newTextFormat">Formato di risposta da convertire</param>
        /// <param name="ansFormat">Formato di risposta</param>
        public override void ConverTextTo(QmakeTextFormat newTextFormat, QmakeStrFormat ansFormat)
        {
            // The converter reads the phrase in its current format, so textFormat is changed only
            // after the new phrase is stored.
            if (this.TextFormat != newTextFormat)
            {
                TextFormatConverter converter = new TextFormatConverter(phrase, textFormat, ansFormat);
                switch (newTextFormat)
                {
                    case QmakeTextFormat.QMAKE_TXT_TEXT:
                        this.phrase = converter.GetPlainText();
                        break;
                    case QmakeTextFormat.QMAKE_TXT_RTF:
                        this.phrase = converter.GetRTF();
                        break;
                    case QmakeTextFormat.QMAKE_TXT_HTML:
                        this.phrase = converter.GetHTML();
                        break;
                }
                textFormat = newTextFormat;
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
            // The tag uses the upper-cased name and is matched case-sensitively. Every occurrence
            // is removed.
            if (this.phrase.Contains(tag))
                this.phrase = this.phrase.Replace(tag, "");
        }


        /// <summary>
        /// Esegue il clone di questa risposta a riempimento
        /// </summary>
        public override object Clone()
        {
            // Clona questo oggetto
            object obj = this.MemberwiseClone();
            // After MemberwiseClone the clone shares the media list. The list is replaced with
            // copies of each media object, so edits on the clone do not reach the original.
            Answer checkin = (Answer)obj;

            // Multimedia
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
