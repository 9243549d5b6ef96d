using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace Qmake.Engine.Questions
{
    /// <summary>
    /// Base comune per la produzione dell'HTML e del javascript del quiz:
    /// conversione dei testi, file multimediali, lettura/scrittura dei template,
    /// cifratura dei valori (XXTea con la password generata per il quiz, decodificata da DecodeString in security.js)
    /// </summary>
    public abstract class QmakeHtmlBase
    {
        protected QmakeQuizParams quizParams;
        protected QmakeOptions quizOptions;
        protected string quizDir;
        protected string mediaDir;
        protected bool questSlide;

        public QmakeHtmlBase(QmakeQuizParams quizParams, QmakeOptions quizOptions)
        {
            this.quizParams = quizParams;
            this.quizOptions = quizOptions;
            this.quizDir = quizParams.QuizDir;
            this.mediaDir = quizParams.MediaDir;
            this.questSlide = quizOptions.Questions.QuestSlide;
        }

        /// <summary>
        /// Converte un testo (semplice, HTML o RTF) in HTML; con cssClass il risultato e' racchiuso in un div di quella classe
        /// </summary>
        /// <param name="text">Testo da convertire</param>
        /// <param name="fmt">Formato del testo</param>
        /// <param name="cssClass">Classe CSS (null = nessuna)</param>
        /// <param name="questNum">Numero della domanda</param>
        /// <param name="ansNum">Numero della risposta (0 = la domanda)</param>
        /// <param name="part">Parte del testo (testo, sopra, sotto, commento, intro, epilogo, slide)</param>
        /// <param name="quizDir">Cartella del quiz</param>
        /// <param name="mediaDir">Cartella dei media (relativa al quiz)</param>
        protected string GetHTML(string text, QmakeTextFormat fmt, string cssClass, int questNum, int ansNum, int part, string quizDir, string mediaDir)
        {
            string html = "";
            if (String.IsNullOrEmpty(text))
                return html;

            switch (fmt)
            {
                case QmakeTextFormat.QMAKE_TXT_HTML:
                    html = text;
                    break;
                case QmakeTextFormat.QMAKE_TXT_RTF:
                    // le immagini dell'RTF restano nell'HTML (data URI)
                    if (!Utility.RtfToHTML(text, out html))
                        LOGS.WriteError(String.Format("RTF not converted: question {0}, answer {1}, part {2}", questNum, ansNum, part));
                    break;
                default:
                    Utility.TextToHTML(text, out html);
                    break;
            }

            if (!String.IsNullOrEmpty(cssClass))
                html = "<div class=\"" + cssClass + "\">" + html + "</div>";
            return html;
        }

        /// <summary>
        /// Un testo puo' contenere sezioni alternative "{{html|testo}}":
        /// la prima parte e' per la pagina, la seconda per il testo semplice (report, risultati)
        /// </summary>
        protected string ChooseFromAlternativeSections(string text, bool plain)
        {
            if (String.IsNullOrEmpty(text))
                return text;
            return Regex.Replace(text, @"\{\{(.*?)\|(.*?)\}\}", m => plain ? m.Groups[2].Value : m.Groups[1].Value, RegexOptions.Singleline);
        }

        /// <summary>
        /// Sostituisce i tag [[NOME]] dei media con il loro HTML
        /// </summary>
        protected string GetHTMLWithMediaTag(List<QmakeMultimedia> mediaObjects, string html, string mediaDir)
        {
            if (String.IsNullOrEmpty(html) || mediaObjects == null)
                return html;
            foreach (QmakeMultimedia media in mediaObjects)
            {
                string tag = "[[" + media.Name.ToUpper() + "]]";
                html = Regex.Replace(html, Regex.Escape(tag), media.GetHTML(mediaDir).Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            return html;
        }

        /// <summary>
        /// Toglie i tag [[...]] dei media da un testo semplice
        /// </summary>
        protected string RemoveMultimediaTags(string text)
        {
            if (String.IsNullOrEmpty(text))
                return text;
            return Regex.Replace(text, @"\[\[[^\[\]]*\]\]", "");
        }

        /// <summary>
        /// Copia i file dei media importati (non quelli collegati) nella cartella indicata
        /// </summary>
        protected bool CopyMultimedia(List<QmakeMultimedia> mediaObjects, string dir)
        {
            if (mediaObjects == null)
                return true;
            foreach (QmakeMultimedia media in mediaObjects)
            {
                if (media.Import == QmakeMediaImportType.QMAKE_MM_LINK || String.IsNullOrEmpty(media.FileName))
                    continue;
                string dest = Path.Combine(dir, Path.GetFileName(media.FileName));
                if (!Utility.CopyFile(media.FileName, dest))
                    return false;
                if (!quizParams.QuizNamesList.Contains(dest))
                    quizParams.QuizNamesList.Add(dest);
            }
            return true;
        }

        protected string ReadText(string fileName)
        {
            return File.ReadAllText(fileName, Encoding.UTF8);
        }

        protected void WriteText(string fileName, string text)
        {
            if (!Utility.WriteText(fileName, text))
                throw new IOException("File not written: " + fileName);
        }

        /// <summary>
        /// Charset delle pagine: quello scelto dall'utente oppure quello della lingua (chiave CHARSET)
        /// </summary>
        protected string GetCurrentCharset(QmakeLanguage language)
        {
            if (quizParams.UseDefCharset && !String.IsNullOrEmpty(quizParams.DefCharset))
                return quizParams.DefCharset;
            if (language != null && language.Table.ContainsKey("CHARSET"))
                return language.Table["CHARSET"];
            return "utf-8";
        }

        /// <summary>
        /// Tag audio dei suoni del quiz (copiati in media da QmakeGenerator)
        /// </summary>
        protected Dictionary<string, string> GetSoundsDictionary()
        {
            QmakeOptionsSounds sounds = quizOptions.Sounds;
            bool play = !sounds.ExcludeAllSounds;
            return new Dictionary<string, string>
            {
                { "HTML_SOUND_OK", play ? GetAudioTag("idSoundOk", sounds.OkSound, false) : "" },
                { "HTML_SOUND_ERR", play ? GetAudioTag("idSoundErr", sounds.ErrSound, false) : "" },
                { "HTML_SOUND_WARN", play ? GetAudioTag("idSoundWarn", sounds.WarnSound, false) : "" },
                { "HTML_SOUND_BACKGROUND", play ? GetAudioTag("idSoundBackground", sounds.BackgroundSound, true) : "" },
            };
        }

        private string GetAudioTag(string id, string soundFile, bool loop)
        {
            if (String.IsNullOrEmpty(soundFile))
                return "";
            return String.Format("<audio id=\"{0}\" src=\"../{1}/{2}\" preload=\"auto\"{3}></audio>",
                id, mediaDir, Path.GetFileName(soundFile), loop ? " loop autoplay" : "");
        }

        /// <summary>
        /// Codice javascript del bottone OK della domanda
        /// </summary>
        protected string GetOnClickOkButton(int questIndex)
        {
            return "onOkButtonClick(InitQuestion" + (questIndex + 1).ToString() + ")";
        }

        /// <summary>
        /// Cifra un testo: escape come la funzione javascript escape(), poi XXTea (base64).
        /// Il javascript lo legge con unescape(DecodeString(...))
        /// </summary>
        protected string EncryptString(string text, string password)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || "@*_+-./".IndexOf(c) >= 0)
                    escaped.Append(c);
                else if (c < 256)
                    escaped.AppendFormat("%{0:X2}", (int)c);
                else
                    escaped.AppendFormat("%u{0:X4}", (int)c);
            }
            return XXTea.Encrypt(escaped.ToString(), password);
        }

        protected string GetDecodeWeightJsCall(int weight, int questNum)
        {
            return GetDecodeNumberJsCall(weight, questNum, 0, 0, Question.MAX_QUESTION_WEIGHT);
        }

        protected string GetDecodeNumberJsCall(int value, int questNum)
        {
            return GetDecodeNumberJsCall(value, questNum, 0, Int32.MinValue, Int32.MaxValue);
        }

        /// <summary>
        /// Chiamata javascript DecodeNumber: il numero e' cifrato sommato ad un numero di controllo e preceduto
        /// da un carattere casuale; fuori dall'intervallo [min,max] DecodeNumber restituisce -2 (password errata)
        /// </summary>
        protected string GetDecodeNumberJsCall(int value, int questNum, int index, int min, int max)
        {
            int control = questNum * 100 + index;
            string plain = Utility.GeneratePassword(1, 1) + ((long)value + control).ToString();
            return String.Format("DecodeNumber(\"{0}\", {1}, {2}, {3})", XXTea.Encrypt(plain, quizParams.AutoPassword), control, min, max);
        }

        protected string GetJSVariableName(string name)
        {
            return CustomQuestionType.GetNameAsParameter(name);
        }

        /// <summary>
        /// Riporta nell'HTML il testo dei gap "[...]" com'e' nel testo semplice
        /// (la conversione in HTML puo' codificare i caratteri dentro le parentesi)
        /// </summary>
        protected string PreserveGaps(string html, string plain)
        {
            MatchCollection plainGaps = Regex.Matches(plain ?? "", @"\[[^\[\]]*\]");
            int i = 0;
            return Regex.Replace(html ?? "", @"\[[^\[\]]*\]", m => i < plainGaps.Count ? plainGaps[i++].Value : m.Value);
        }

        /// <summary>
        /// Permutazione casuale degli indici 0..num-1
        /// </summary>
        protected int[] Reshuffle(int num)
        {
            int[] order = new int[num];
            for (int i = 0; i < num; i++)
                order[i] = i;
            Random rnd = new Random();
            for (int i = num - 1; i > 0; i--)
            {
                int j = rnd.Next(i + 1);
                int tmp = order[i];
                order[i] = order[j];
                order[j] = tmp;
            }
            return order;
        }
    }
}
