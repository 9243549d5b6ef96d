/*
 * Reads and writes a quiz scenario as an XML document, in plain form or encrypted with a password.
 * Saving walks the scenario's quiz through WriteQuiz, which emits each section in turn and
 * delegates nested objects to the base class's SaveObject; loading parses the file into an
 * XDocument and ReadQuiz fills the same scenario back through ReadObject and the typed
 * GetValue/GetAttribute helpers. Every public method clears _errMsg and _errDescr, catches any
 * exception, logs it and returns false, so callers test the bool and then read the error fields.
 * Opening an encrypted file takes three calls in order: LoadEncryptedData, then SaveDecryptedQuiz
 * to get a temporary plain file, then LoadQuiz on that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using QuizFaber.Common;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Loader
{
    /// <summary>
    /// Lettura e scrittura del file di quiz XQZ (XML), anche cifrato con una password.
    /// </summary>
    /// <remarks>
    /// Struttura del file:
    /// <code>
    /// &lt;quizfaber version="4.0" stage="build 20"&gt;
    ///   &lt;title/&gt; &lt;intro format=""/&gt; &lt;epilogue format=""/&gt;
    ///   &lt;params/&gt; &lt;options/&gt; &lt;layout/&gt; &lt;categories/&gt; &lt;customQuestions/&gt;
    ///   &lt;questions&gt;
    ///     &lt;question num="1" type="QMAKE_MULTIANS"&gt; ... &lt;answer&gt; ... &lt;/answer&gt; &lt;/question&gt;
    ///   &lt;/questions&gt;
    /// &lt;/quizfaber&gt;
    /// </code>
    /// Parametri, opzioni, layout, categorie, tipi di domanda personalizzati, slide e voci
    /// delle risposte sono scritti per riflessione (LoaderBase); i media incorporati nel quiz
    /// (HasData) portano con se' il contenuto del file in base64.
    /// Il file cifrato contiene il testo XML cifrato con XXTea (base64): non inizia con '&lt;'.
    /// </remarks>
    public class QmakeLoader : LoaderBase
    {
        /// <summary>
        /// Local name of the document element; LoadQuiz rejects any file whose root does not match
        /// it through IsName.
        /// </summary>
        private const string ROOT_ELEMENT = "quizfaber";

        /// <summary>
        /// lo scenario da caricare o salvare
        /// </summary>
        private QmakeScenario scenario;

        /// <summary>
        /// Every load and save works on this one scenario: loading overwrites its quiz, layout,
        /// version and stage in place, and saving reads them.
        /// </summary>
        public QmakeLoader(QmakeScenario scenario)
        {
            this.scenario = scenario;
        }

        #region Apertura e salvataggio

        /// <summary>
        /// Carica il quiz da un file XQZ (non cifrato) nello scenario
        /// </summary>
        public bool LoadQuiz(string fileName)
        {
            // Reset first so a previous failure's message does not survive a successful call.
            _errMsg = null;
            _errDescr = null;

            try
            {
                XDocument doc;
                using (FileStream fs = File.OpenRead(fileName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        // PreserveWhitespace keeps the text nodes exactly as stored, including the
                        // leading and trailing blanks of RTF and HTML bodies that would otherwise
                        // be dropped.
                        doc = XDocument.Load(reader, LoadOptions.PreserveWhitespace);
                    }
                }

                // An empty or foreign XML file fails here with a readable message instead of
                // reaching ReadQuiz and partly clearing the scenario.
                if (doc.Root == null || !IsName(doc.Root.Name.LocalName, ROOT_ELEMENT))
                {
                    _errMsg = "XML Error: " + fileName + " is not a QuizFaber quiz";
                    _errDescr = _errMsg;
                    return false;
                }

                ReadQuiz(doc.Root);
            }
            catch (Exception e)
            {
                // Short message for the user, full exception text with stack trace for the
                // details.
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Salva il quiz dello scenario nel file XQZ
        /// </summary>
        public bool SaveQuiz(string fileName)
        {
            _errMsg = null;
            _errDescr = null;

            try
            {
                // The document is built in a temporary file and only then copied over the target,
                // so an exception while writing leaves the existing quiz file untouched.
                string tmpFile = Path.GetTempFileName();
                using (FileStream fs = File.Create(tmpFile))
                {
                    WriteQuiz(fs, Encoding.UTF8);
                }
                // Overwrite is true, so an existing file at fileName is replaced.
                File.Copy(tmpFile, fileName, true);
                File.Delete(tmpFile);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Salva il quiz dello scenario nel file XQZ cifrato con la password
        /// </summary>
        public bool SaveEncryptedQuiz(string fileName, string password)
        {
            _errMsg = null;
            _errDescr = null;

            try
            {
                string xml;
                using (MemoryStream ms = new MemoryStream())
                {
                    // UTF-8 without a byte order mark: a leading BOM would stay in the decoded
                    // string, and since char.IsWhiteSpace is false for it, TrimStart would not
                    // remove it and SaveDecryptedQuiz would then reject the decrypted text as not
                    // starting with '<'.
                    WriteQuiz(ms, new UTF8Encoding(false));
                    xml = Encoding.UTF8.GetString(ms.ToArray());
                }

                string data = XXTea.Encrypt(xml, password);

                string tmpFile = Path.GetTempFileName();
                // Written as ASCII, so any character outside ASCII in the encrypted string would
                // be replaced with '?'; the encrypted text must therefore be plain ASCII for
                // decryption to work.
                File.WriteAllText(tmpFile, data, Encoding.ASCII);
                File.Copy(tmpFile, fileName, true);
                File.Delete(tmpFile);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Legge il contenuto (cifrato) di un file XQZ cifrato
        /// </summary>
        public bool LoadEncryptedData(string fileName, out string data)
        {
            _errMsg = null;
            _errDescr = null;
            data = null;

            try
            {
                // Trim drops surrounding blanks and line breaks, for example a trailing newline
                // added by an editor, so only the payload reaches XXTea.Decrypt.
                data = File.ReadAllText(fileName).Trim();
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decifra il contenuto di un file XQZ cifrato e lo scrive in un file temporaneo,
        /// da aprire con LoadQuiz (e poi da cancellare)
        /// </summary>
        /// <param name="data">contenuto cifrato</param>
        /// <param name="password">la password</param>
        /// <param name="tmpFile">il file temporaneo con il quiz in chiaro</param>
        /// <returns><c>false</c> se la password e' sbagliata o il file non e' scrivibile</returns>
        public bool SaveDecryptedQuiz(string data, string password, out string tmpFile)
        {
            _errMsg = null;
            _errDescr = null;
            tmpFile = null;

            try
            {
                // Decrypt runs inside the try, so an exception on bad input ends up in the error
                // fields like any other failure.
                string xml = XXTea.Decrypt(data, password);

                // con una password sbagliata non si ottiene un documento XML
                if (string.IsNullOrEmpty(xml) || !xml.TrimStart().StartsWith("<"))
                {
                    // The message comes from the GUI resources because the user sees it as a
                    // wrong-password error.
                    _errMsg = QuizFaber.GUI.DLG.ResourceManager.GetString("ERR_CRYPTED_FILE");
                    _errDescr = _errMsg;
                    return false;
                }

                // The caller owns this file: it is meant to be passed to LoadQuiz and deleted
                // afterwards, and nothing here removes it.
                tmpFile = Path.GetTempFileName();
                // No BOM, matching the bytes that were encrypted, so the temporary file holds the
                // same document SaveEncryptedQuiz produced.
                File.WriteAllText(tmpFile, xml, new UTF8Encoding(false));
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        #endregion

        #region Scrittura

        /// <summary>
        /// Writes the whole document to the given stream; the caller chooses the encoding, which is
        /// also the one declared in the XML header. Section order here is only for readability:
        /// ReadQuiz finds each section by name, and only the order of the question elements matters
        /// on reload.
        /// </summary>
        private void WriteQuiz(Stream stream, Encoding encoding)
        {
            QmakeQuiz quiz = scenario.Quiz;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = encoding;
            // conserva i ritorni a capo \r\n dei testi (RTF)
            settings.NewLineHandling = NewLineHandling.Entitize;

            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                // true writes standalone="yes" in the declaration.
                writer.WriteStartDocument(true);
                WriteHeaderComments(writer);

                // The version and stage attributes record the program that wrote the file; on load
                // they are copied into the scenario.
                writer.WriteStartElement(ROOT_ELEMENT);
                writer.WriteAttributeString("version", Constants.QUIZFABER_VERSION);
                writer.WriteAttributeString("stage", Constants.QUIZFABER_SUBVERSION);

                // Null values are skipped by WriteValue, so a missing title simply has no element
                // and is read back as an empty string.
                WriteValue(writer, "title", quiz.Title);
                WriteText(writer, "intro", quiz.IntroText, quiz.IntroTextFormat);
                WriteText(writer, "epilogue", quiz.EpilogueText, quiz.EpilogueTextFormat);

                WriteParams(writer, quiz.QuizParams);

                writer.WriteStartElement("options");
                SaveObject(writer, quiz.Options);
                writer.WriteEndElement();

                writer.WriteStartElement("layout");
                SaveObject(writer, scenario.Layout);
                writer.WriteEndElement();

                writer.WriteStartElement("categories");
                SaveObject(writer, quiz.Categories);
                writer.WriteEndElement();

                writer.WriteStartElement("customQuestions");
                SaveObject(writer, quiz.CustomQst);
                writer.WriteEndElement();

                writer.WriteStartElement("questions");
                // Questions are written in list order; on reload a question without a num
                // attribute takes its position in this sequence as its number.
                foreach (Question qst in quiz.Questions)
                {
                    WriteQuestion(writer, qst);
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Parametri del quiz (le lingue si caricano da qmakelang.xml e non si salvano)
        /// </summary>
        private void WriteParams(XmlWriter writer, QmakeQuizParams quizParams)
        {
            writer.WriteStartElement("params");
            // Each parameter is a separate child element; a null string is omitted and on reload
            // the object keeps whatever value it already had.
            WriteValue(writer, "QuizFileName", quizParams.QuizFileName);
            WriteValue(writer, "QuizDir", quizParams.QuizDir);
            WriteValue(writer, "MediaDir", quizParams.MediaDir);
            WriteValue(writer, "RunAfterMake", quizParams.RunAfterMake);
            WriteValue(writer, "OpenFolderAfterMake", quizParams.OpenFolderAfterMake);
            WriteValue(writer, "DefLanguageName", quizParams.DefLanguageName);
            WriteValue(writer, "UseShortcut", quizParams.UseShortcut);
            WriteValue(writer, "ShortcutFileName", quizParams.ShortcutFileName);
            WriteValue(writer, "DefCharset", quizParams.DefCharset);
            WriteValue(writer, "UseDefCharset", quizParams.UseDefCharset);
            WriteValue(writer, "AutoPassword", quizParams.AutoPassword);
            WriteValue(writer, "HasSeparator", quizParams.HasSeparator);
            WriteValue(writer, "IsAnswersOnSameLine", quizParams.IsAnswersOnSameLine);

            // One item element per name, in list order; an empty list still writes an empty
            // QuizNamesList element.
            writer.WriteStartElement("QuizNamesList");
            foreach (string name in quizParams.QuizNamesList)
            {
                WriteValue(writer, ITEM_ELEMENT, name);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Filter");
            SaveObject(writer, quizParams.Filter);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private void WriteQuestion(XmlWriter writer, Question qst)
        {
            writer.WriteStartElement("question");
            // The type is written as the enum member name, which ReadQuestion parses back into a
            // QuestionType before anything else.
            writer.WriteAttributeString("num", qst.Num.ToString());
            writer.WriteAttributeString("type", qst.Type.ToString());

            WriteValue(writer, "name", qst.Name);
            WriteText(writer, "text", qst.Text, qst.TextFormat);
            WriteValue(writer, "textAbove", qst.TextAbove);
            WriteValue(writer, "textBelow", qst.TextBelow);
            WriteValue(writer, "remark", qst.Remark);
            WriteValue(writer, "include", qst.Include);
            WriteValue(writer, "weight", qst.Weight);
            WriteValue(writer, "sortAns", qst.SortAns);
            WriteValue(writer, "putSeparator", qst.PutSeparator);
            WriteValue(writer, "category", qst.CategoryName);
            WriteValue(writer, "timeToAnswer", qst.TimeToAnswer);

            WriteMedia(writer, qst.MediaObjects);

            writer.WriteStartElement("slides");
            SaveObject(writer, qst.QuestionSlides);
            writer.WriteEndElement();

            // A question with no answer object is saved without an answer element, and
            // ReadQuestion then leaves the answer alone.
            if (qst.Answer != null)
            {
                WriteAnswer(writer, qst);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The answer element carries type-specific attributes, then its media, then one body: a
        /// phrase for fill-gap, a params list for custom questions, an items list for all other
        /// types. A true/false answer gets no attributes, because no case of the switch matches it.
        /// </summary>
        private void WriteAnswer(XmlWriter writer, Question qst)
        {
            Answer answer = qst.Answer;

            writer.WriteStartElement("answer");
            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    // The cast assumes the answer object matches the question type; a mismatch
                    // throws InvalidCastException, which SaveQuiz catches and reports.
                    ChoiceAnswer choiceAns = (ChoiceAnswer)answer;
                    writer.WriteAttributeString("type", choiceAns.Type.ToString());
                    writer.WriteAttributeString("single", ValueToString(choiceAns.SingleAns));
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    FillGapAnswer fillAns = (FillGapAnswer)answer;
                    writer.WriteAttributeString("type", fillAns.Type.ToString());
                    break;

                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer matchAns = (MatchingAnswer)answer;
                    writer.WriteAttributeString("type", matchAns.Type.ToString());
                    writer.WriteAttributeString("leftIsFixed", ValueToString(matchAns.LeftIsFixed));
                    break;

                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer customAns = (CustomAnswer)answer;
                    // A null name is written as an empty attribute, and ReadAnswer also uses "" as
                    // its default, so null and empty are the same after a reload.
                    writer.WriteAttributeString("name", customAns.Name ?? "");
                    break;
            }

            // Media are written before the body, but ReadAnswer finds each child by name, so this
            // order is not needed for reading.
            WriteMedia(writer, answer.MediaObjects);

            if (qst.Type == QuestionType.QMAKE_FILLGAP)
            {
                FillGapAnswer fillAns = (FillGapAnswer)answer;
                // Fill-gap answers keep their content in the phrase alone, so their items, if any,
                // are not written.
                WriteText(writer, "phrase", fillAns.Phrase, fillAns.TextFormat);
            }
            else if (qst.Type == QuestionType.QMAKE_CUSTOMQST)
            {
                writer.WriteStartElement("params");
                foreach (CustomAnswerItem param in ((CustomAnswer)answer).Params)
                {
                    writer.WriteStartElement(ITEM_ELEMENT);
                    SaveObject(writer, param);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            else if (answer.Items() != null)
            {
                // scelta multipla, vero/falso, corrispondenze
                writer.WriteStartElement("items");
                // Each item is serialised through SaveObject into its own item element; ReadItems
                // later rebuilds them as the concrete type given by the question type.
                foreach (AnswerItem item in answer.Items())
                {
                    writer.WriteStartElement(ITEM_ELEMENT);
                    SaveObject(writer, item);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Oggetti multimediali; quelli incorporati nel quiz (HasData) portano il contenuto del file
        /// </summary>
        private void WriteMedia(XmlWriter writer, List<QmakeMultimedia> mediaObjects)
        {
            // Every media object produces an item element, even when it has no embedded content.
            writer.WriteStartElement("media");
            foreach (QmakeMultimedia media in mediaObjects)
            {
                writer.WriteStartElement(ITEM_ELEMENT);
                SaveObject(writer, media);
                // Content is embedded only when the object is marked as embedded and its file
                // still exists; otherwise only the descriptive fields are saved and nothing is
                // read from disk.
                if (media.HasData && !string.IsNullOrEmpty(media.FileName) && File.Exists(media.FileName))
                {
                    // The byte array goes through ValueToString like any other value; ReadMedia
                    // turns it back with StringToValue on the data element.
                    WriteValue(writer, "data", File.ReadAllBytes(media.FileName));
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        private void WriteText(XmlWriter writer, string name, string text, QmakeTextFormat format)
        {
            writer.WriteStartElement(name);
            // The format attribute is always written, so GetFormat can restore it even when the
            // text is empty.
            writer.WriteAttributeString("format", format.ToString());
            writer.WriteString(text ?? "");
            writer.WriteEndElement();
        }

        private void WriteValue(XmlWriter writer, string name, object value)
        {
            // Null values produce no element at all, which makes the reader fall back to its
            // default for that field.
            if (value != null)
            {
                writer.WriteElementString(name, ValueToString(value));
            }
        }

        #endregion

        #region Lettura

        /// <summary>
        /// Rebuilds the scenario from the root element. Questions, custom questions and categories
        /// are emptied first, so nothing from the previously loaded quiz is merged into the new
        /// one; objects read through ReadObject keep their current values for any field the file
        /// does not contain.
        /// </summary>
        private void ReadQuiz(XElement root)
        {
            QmakeQuiz quiz = scenario.Quiz;
            // le lingue dei parametri restano quelle caricate (qmakelang.xml)
            quiz.Questions.Clear();
            quiz.CustomQst.Clear();
            quiz.Categories.Items.Clear();

            // Missing attributes keep the scenario's current values as defaults.
            scenario.Version = GetAttribute(root, "version", scenario.Version);
            scenario.Stage = GetAttribute(root, "stage", scenario.Stage);

            quiz.Title = GetValue(root, "title", "");
            quiz.IntroText = GetValue(root, "intro", "");
            // The format is read from the same element as the text; if the element is missing, the
            // current format stays.
            quiz.IntroTextFormat = GetFormat(root.Element("intro"), quiz.IntroTextFormat);
            quiz.EpilogueText = GetValue(root, "epilogue", "");
            quiz.EpilogueTextFormat = GetFormat(root.Element("epilogue"), quiz.EpilogueTextFormat);

            ReadObject(root.Element("params"), quiz.QuizParams);
            ReadObject(root.Element("options"), quiz.Options);
            ReadObject(root.Element("layout"), scenario.Layout);
            ReadObject(root.Element("categories"), quiz.Categories);
            ReadObject(root.Element("customQuestions"), quiz.CustomQst);

            XElement questions = root.Element("questions");
            if (questions != null)
            {
                foreach (XElement qstElement in questions.Elements("question"))
                {
                    // Default number is position plus one: the third question element without a
                    // num attribute becomes question 3.
                    Question qst = ReadQuestion(qstElement, (short)(quiz.Questions.Count + 1));
                    quiz.Questions.InsertQuestion(qst);
                }
            }
            // Cast to short, so the count is kept in the field's short range.
            quiz.NumOfQuestions = (short)quiz.Questions.Count;

            // scenario.Num is set to 1 only when at least one question was read; an empty quiz
            // leaves it as it was.
            if (quiz.NumOfQuestions > 0)
            {
                scenario.Num = 1;
            }
        }

        private Question ReadQuestion(XElement element, short defNum)
        {
            // The default number is used both when num is missing and when its value cannot be
            // converted.
            short num = GetAttribute(element, "num", defNum);
            Question qst = new Question(num);

            // il tipo per primo: crea la risposta del tipo giusto
            qst.Type = GetAttribute(element, "type", QuestionType.QMAKE_MULTIANS);

            // Text fields fall back to an empty string; the other fields fall back to the values
            // the new Question already holds.
            qst.Name = GetValue(element, "name", "");
            qst.Text = GetValue(element, "text", "");
            qst.TextFormat = GetFormat(element.Element("text"), qst.TextFormat);
            qst.TextAbove = GetValue(element, "textAbove", "");
            qst.TextBelow = GetValue(element, "textBelow", "");
            qst.Remark = GetValue(element, "remark", "");
            qst.Include = GetValue(element, "include", qst.Include);
            qst.Weight = GetValue(element, "weight", qst.Weight);
            qst.SortAns = GetValue(element, "sortAns", qst.SortAns);
            qst.PutSeparator = GetValue(element, "putSeparator", qst.PutSeparator);
            qst.CategoryName = GetValue(element, "category", qst.CategoryName);
            qst.TimeToAnswer = GetValue(element, "timeToAnswer", qst.TimeToAnswer);

            // Media and slides are read into the lists owned by the new question; a missing
            // element leaves the media list empty.
            ReadMedia(element.Element("media"), qst.MediaObjects);
            ReadObject(element.Element("slides"), qst.QuestionSlides);

            XElement ansElement = element.Element("answer");
            // Both conditions are needed: a file may lack the answer element, and qst.Answer may
            // be null for this question type.
            if (ansElement != null && qst.Answer != null)
            {
                ReadAnswer(ansElement, qst);
            }

            return qst;
        }

        private void ReadAnswer(XElement element, Question qst)
        {
            Answer answer = qst.Answer;

            // Media are read first and for every type, matching WriteAnswer, which writes them for
            // every answer.
            ReadMedia(element.Element("media"), answer.MediaObjects);

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    ChoiceAnswer choiceAns = (ChoiceAnswer)answer;
                    choiceAns.Type = GetAttribute(element, "type", choiceAns.Type);
                    choiceAns.SingleAns = GetAttribute(element, "single", choiceAns.SingleAns);
                    ReadItems<ChoiceAnswerItem>(element.Element("items"), answer.Items());
                    break;

                // True/false answers have no attributes, so only their items are read.
                case QuestionType.QMAKE_BOOLEAN:
                    ReadItems<BooleanItem>(element.Element("items"), answer.Items());
                    break;

                case QuestionType.QMAKE_MATCHING:
                    MatchingAnswer matchAns = (MatchingAnswer)answer;
                    matchAns.Type = GetAttribute(element, "type", matchAns.Type);
                    matchAns.LeftIsFixed = GetAttribute(element, "leftIsFixed", matchAns.LeftIsFixed);
                    ReadItems<PairNames>(element.Element("items"), answer.Items());
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    FillGapAnswer fillAns = (FillGapAnswer)answer;
                    fillAns.Type = GetAttribute(element, "type", fillAns.Type);
                    fillAns.Phrase = GetValue(element, "phrase", "");
                    // The phrase format is read from the phrase element itself, not from the
                    // answer element.
                    fillAns.TextFormat = GetFormat(element.Element("phrase"), fillAns.TextFormat);
                    break;

                case QuestionType.QMAKE_CUSTOMQST:
                    CustomAnswer customAns = (CustomAnswer)answer;
                    customAns.Name = GetAttribute(element, "name", "");
                    // Cleared before filling so parameters already held by the answer are not
                    // duplicated; every child of params is read whatever its name.
                    customAns.Params.Clear();
                    XElement paramsElement = element.Element("params");
                    if (paramsElement != null)
                    {
                        foreach (XElement item in paramsElement.Elements())
                        {
                            CustomAnswerItem param = new CustomAnswerItem();
                            ReadObject(item, param);
                            customAns.Params.Add(param);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the contents of the list with one new T per child element, regardless of child
        /// names; a missing element leaves the list empty. The list must be the answer's own, as
        /// returned by Items(), for the result to stay in the answer.
        /// </summary>
        private void ReadItems<T>(XElement element, List<AnswerItem> items) where T : AnswerItem, new()
        {
            items.Clear();
            if (element == null) return;

            foreach (XElement itemElement in element.Elements())
            {
                T item = new T();
                ReadObject(itemElement, item);
                items.Add(item);
            }
        }

        /// <summary>
        /// Oggetti multimediali; il contenuto dei media incorporati torna in un file della cartella temporanea
        /// </summary>
        private void ReadMedia(XElement element, List<QmakeMultimedia> mediaObjects)
        {
            // Cleared even when the element is missing, so a question without media ends up with
            // none.
            mediaObjects.Clear();
            if (element == null) return;

            foreach (XElement item in element.Elements())
            {
                QmakeMultimedia media = new QmakeMultimedia();
                // ReadObject fills the descriptive fields first; FileName is then replaced below
                // when embedded content is present.
                ReadObject(item, media);

                XElement data = item.Element("data");
                if (data != null)
                {
                    byte[] bytes = (byte[])StringToValue(data.Value, typeof(byte[]));
                    // Only the last part of the stored path is kept; if FileName has none, the
                    // media name is used instead.
                    string fileName = Path.GetFileName(media.FileName);
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = Path.GetFileName(media.Name);
                    }
                    // Embedded content is placed in the temporary folder under its own file name,
                    // for example "photo.jpg" from "C:\quiz\media\photo.jpg".
                    media.FileName = Path.Combine(EnvironmentDirectory.GetTempFolder(), fileName);
                    // A file of the same name with identical bytes is simply reused; only
                    // differing content needs a separate folder.
                    if (bytes != null && File.Exists(media.FileName) && !File.ReadAllBytes(media.FileName).SequenceEqual(bytes))
                    {
                        // il nome e' gia' usato da un altro quiz aperto (es. importazione): cartella propria,
                        // il nome del file resta quello del media nel quiz generato
                        string subDir = Path.Combine(EnvironmentDirectory.GetTempFolder(), Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(subDir);
                        media.FileName = Path.Combine(subDir, fileName);
                    }
                    // HasData is true only when the bytes were decoded and the file was written,
                    // so a failed write marks the media as not embedded.
                    media.HasData = bytes != null && Utility.WriteFile(media.FileName, bytes);
                }

                mediaObjects.Add(media);
            }
        }

        /// <summary>
        /// Converts the text of a named child element to T; a missing element or a value
        /// StringToValue returns as null both give defValue. element.Value joins all text inside
        /// the element, descendants included.
        /// </summary>
        private static T GetValue<T>(XElement parent, string name, T defValue)
        {
            XElement element = parent.Element(name);
            if (element == null) return defValue;

            object value = StringToValue(element.Value, typeof(T));
            return value != null ? (T)value : defValue;
        }

        /// <summary>
        /// Same conversion as GetValue, but for an attribute of the element itself.
        /// </summary>
        private static T GetAttribute<T>(XElement element, string name, T defValue)
        {
            XAttribute attr = element.Attribute(name);
            if (attr == null) return defValue;

            object value = StringToValue(attr.Value, typeof(T));
            return value != null ? (T)value : defValue;
        }

        /// <summary>
        /// Accepts a null element, so callers can pass the result of Element(...) directly for an
        /// optional text node.
        /// </summary>
        private static QmakeTextFormat GetFormat(XElement element, QmakeTextFormat defValue)
        {
            return element != null ? GetAttribute(element, "format", defValue) : defValue;
        }

        #endregion
    }
}
