/*
 * Reads a Moodle XML quiz file into a scenario and writes a scenario's questions back out as
 * Moodle XML. Import walks the root's question elements in document order. Category entries set
 * the category for the questions that follow, and each other supported type goes through
 * ImportQuestion, which creates the question with scenario.NewQuestion and fills its answer by
 * type. Export streams to a temporary file through an XmlWriter, skipping questions that CanExport
 * rejects and writing a category entry whenever the category changes between consecutive exported
 * questions. Both operations first reset the error fields and the question count, and report
 * failure as false with the exception message and full text in _errMsg and _errDescr.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using QuizFaber.Common.Extensions;
using QuizFaber.Common.Utils;
using QuizFaber.Loader;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;

namespace QuizFaber.Moodle
{
    /// <summary>
    /// Importazione ed esportazione delle domande nel formato XML di Moodle
    /// (multichoice, truefalse, essay, cloze, matching) attraverso MoodleConverter.
    /// </summary>
    /// <remarks>
    /// Corrispondenze:
    /// - multichoice: scelta multipla (fraction &gt; 0 = risposta giusta, feedback = commento);
    /// - truefalse: vero/falso con una frase (il testo della domanda);
    /// - essay: risposta aperta;
    /// - cloze: riempimento, i gap {1:MULTICHOICE:...} / {1:SHORTANSWER:...} diventano [..];
    ///   il nome della domanda Moodle e' il testo della domanda, il testo Moodle la frase con i gap;
    /// - matching: corrispondenze (subquestion = colonna sinistra, answer = colonna destra);
    /// - category: la categoria (ultima parte del percorso) delle domande seguenti.
    /// </remarks>
    public class MoodleLoader : LoaderBase
    {
        /// <summary>
        /// Prefix written before every exported category name; on import GetCategoryName keeps only
        /// the last path segment, so "$course$/Storia" round-trips to "Storia" while parent
        /// segments of deeper paths are dropped.
        /// </summary>
        private const string MOODLE_COURSE_CATEGORY = "$course$/";
        /// <summary>
        /// Limit passed to WithMaxLength for imported category names and for question names built
        /// from the question text on export.
        /// </summary>
        private const int MAX_NAME_LENGTH = 80;

        /// <summary>
        /// lo scenario in cui importare, o da esportare
        /// </summary>
        private QmakeScenario scenario;

        /// <summary>
        /// domande non esportate, con il motivo (chiave della tabella delle stringhe)
        /// </summary>
        private List<QmakeWarning> notExportedQst;

        /// <summary>
        /// numero di domande importate o esportate
        /// </summary>
        private int numOfQuestions;

        public MoodleLoader(QmakeScenario scenario)
        {
            this.scenario = scenario;
            this.notExportedQst = new List<QmakeWarning>();
            this.numOfQuestions = 0;
        }

        /// <summary>
        /// Domande non esportate nell'ultima esportazione
        /// </summary>
        public List<QmakeWarning> NotExportedQst
        {
            get { return notExportedQst; }
        }

        /// <summary>
        /// Numero di domande importate o esportate nell'ultima operazione
        /// </summary>
        public int NumOfQuestions
        {
            get { return numOfQuestions; }
        }

        #region Importazione

        /// <summary>
        /// Importa le domande di un file XML di Moodle nello scenario
        /// </summary>
        public bool LoadMoodle(string fileName)
        {
            // Cleared so that a successful call leaves no error from an earlier call.
            _errMsg = null;
            _errDescr = null;
            numOfQuestions = 0;

            try
            {
                // PreserveWhitespace keeps the whitespace inside question and answer texts;
                // malformed XML makes Load throw, which the catch below turns into a false result.
                XDocument doc = XDocument.Load(fileName, LoadOptions.PreserveWhitespace);
                // Only the local name is checked, so a namespaced <quiz> root is still accepted.
                if (doc.Root == null || doc.Root.Name.LocalName != "quiz")
                {
                    _errMsg = "XML Error: " + fileName + " is not a Moodle XML file";
                    _errDescr = _errMsg;
                    return false;
                }

                // Carried across iterations: each question takes the category of the latest
                // category entry before it, and a category entry whose path yields null (for
                // example "$course$/") resets it to null.
                string categoryName = null;
                foreach (XElement element in doc.Root.Elements("question"))
                {
                    // A missing type attribute becomes "" and goes to the converter like any other
                    // unknown type.
                    string type = (string)element.Attribute("type") ?? "";
                    if (type == "category")
                    {
                        categoryName = GetCategoryName(GetText(element.Element("category")));
                        if (!string.IsNullOrEmpty(categoryName))
                        {
                            scenario.AddCategory(categoryName);
                        }
                        continue;
                    }

                    // Types the converter maps to QMAKE_HIDDENQST are logged and skipped without
                    // counting.
                    QuestionType qstType = MoodleConverter.GetQFQuestionType(type);
                    if (qstType == QuestionType.QMAKE_HIDDENQST)
                    {
                        LOGS.WriteLine("Moodle question type not imported : " + type);
                        continue;
                    }

                    // ImportQuestion returns false only when a cloze conversion fails, which
                    // happens before any question is created.
                    if (ImportQuestion(element, qstType, categoryName))
                    {
                        numOfQuestions++;
                    }
                }

                // Tests the scenario's total, which also counts questions that were present before
                // this import.
                if (scenario.NumOfQuestions > 0)
                {
                    scenario.Num = 1;
                }
            }
            catch (Exception e)
            {
                // Questions and categories added before the exception are not removed here.
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }

            return true;
        }

        private bool ImportQuestion(XElement element, QuestionType qstType, string categoryName)
        {
            string name = GetText(element.Element("name"));
            XElement textElement = element.Element("questiontext");
            string text = GetText(textElement);
            QmakeTextFormat format = GetFormat(textElement);

            // The cloze text is converted before NewQuestion so that a failed conversion returns
            // without adding an empty question to the scenario.
            string phrase = null;
            FillGapAnswerType fillGapType = FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;
            if (qstType == QuestionType.QMAKE_FILLGAP)
            {
                bool conversionDone;
                phrase = MoodleConverter.TranslateClozeToFillTheGap(text, out fillGapType, out conversionDone);
                if (!conversionDone || phrase == null)
                {
                    LOGS.WriteLine("Moodle cloze question not converted : " + name);
                    return false;
                }
            }

            Question qst = scenario.NewQuestion(qstType, GetBool(element, "single", false));
            qst.Name = name;
            qst.TextFormat = format;
            qst.Text = text;
            qst.Remark = GetText(element.Element("generalfeedback"));
            // The grade is rounded and floored at 1: "0.4" gives 0 and then 1, "2.5" gives 2 under
            // Math.Round's default to-even rounding, and a missing element gives 1.
            qst.Weight = Math.Max(1, (int)Math.Round(GetDouble(element, "defaultgrade", 1)));
            // Moodle's hidden flag is the inverse of Include; export writes it back as "1" or "0".
            qst.Include = !GetBool(element, "hidden", false);
            // The question's current SortAns is the default, so a missing element keeps the value
            // set by NewQuestion.
            qst.SortAns = GetBool(element, "shuffleanswers", qst.SortAns);
            if (!string.IsNullOrEmpty(categoryName))
            {
                qst.CategoryName = categoryName;
            }

            switch (qstType)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer choiceAns = (ChoiceAnswer)qst.Answer;
                        choiceAns.Type = ChoiceAnswerType.QMAKE_ANS_TYPE_RW;
                        // Every answer element becomes an item; any positive rounded fraction
                        // counts as correct, so a partial-credit answer of 50 becomes fully right
                        // while "0.4" rounds to 0 and is wrong.
                        foreach (XElement ansElement in element.Elements("answer"))
                        {
                            ChoiceAnswerItem item = (ChoiceAnswerItem)qst.NewAnswerItem(GetFormat(ansElement));
                            item.Text = GetText(ansElement);
                            item.Correct = GetFraction(ansElement) > 0;
                            item.Remark = GetText(ansElement.Element("feedback"));
                        }
                    }
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    {
                        // la frase da valutare e' il testo della domanda
                        bool isTrue = false;
                        // Only an answer whose trimmed text is "true" in any case decides the
                        // result; its positive fraction makes the sentence true, and with no such
                        // answer it stays false.
                        foreach (XElement ansElement in element.Elements("answer"))
                        {
                            if (GetText(ansElement).Trim().ToLower() == "true")
                            {
                                isTrue = GetFraction(ansElement) > 0;
                            }
                        }
                        BooleanItem item = (BooleanItem)qst.NewAnswerItem(format);
                        item.Sentence = text;
                        item.IsTrue = isTrue;
                    }
                    break;

                // The converted gap sentence becomes the answer phrase and the Moodle name becomes
                // the question text, the reverse of the export mapping.
                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer fillAns = (FillGapAnswer)qst.Answer;
                        fillAns.Phrase = phrase;
                        fillAns.Type = fillGapType;
                        fillAns.TextFormat = format;
                        qst.Text = name;
                    }
                    break;

                case QuestionType.QMAKE_MATCHING:
                    // Each subquestion's text is the left item and its nested answer's text the
                    // right item; a missing answer element gives "". Types without a case here
                    // keep only the common fields set above.
                    foreach (XElement subElement in element.Elements("subquestion"))
                    {
                        PairNames pair = (PairNames)qst.NewAnswerItem(GetFormat(subElement));
                        pair.LeftItem = GetText(subElement);
                        pair.RightItem = GetText(subElement.Element("answer"));
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Nome della categoria: ultima parte del percorso ("$course$/Quiz/Storia" → "Storia")
        /// </summary>
        private static string GetCategoryName(string path)
        {
            // "$course$/Quiz/Storia" splits into three parts and yields "Storia"; "/" yields no
            // parts and returns null.
            if (string.IsNullOrEmpty(path)) return null;

            string[] parts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;

            string name = parts[parts.Length - 1].Trim();
            // A last segment wrapped in dollar signs, such as "$course$" alone, names no real
            // category and gives null.
            if (name.StartsWith("$") && name.EndsWith("$")) return null;
            return name.WithMaxLength(MAX_NAME_LENGTH);
        }

        /// <summary>
        /// Testo dell'elemento &lt;text&gt; figlio
        /// </summary>
        private static string GetText(XElement element)
        {
            // Returns "" rather than null for a missing element or <text> child, so callers can
            // Trim and compare without null checks.
            if (element == null) return "";
            XElement text = element.Element("text");
            return text != null ? text.Value : "";
        }

        private static QmakeTextFormat GetFormat(XElement element)
        {
            // A missing element or format attribute passes null to the converter.
            string format = element != null ? (string)element.Attribute("format") : null;
            return MoodleConverter.GetQFTextFormat(format);
        }

        /// <summary>
        /// Rounds the fraction attribute with invariant culture: "33.33333" gives 33, "-50" gives
        /// -50, and a missing or unparsable value gives 0.
        /// </summary>
        private static int GetFraction(XElement element)
        {
            double fraction;
            string value = (string)element.Attribute("fraction") ?? "0";
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out fraction))
            {
                return (int)Math.Round(fraction);
            }
            return 0;
        }

        private static bool GetBool(XElement element, string name, bool defValue)
        {
            XElement child = element.Element(name);
            if (child == null) return defValue;

            // Only "true" or "1", trimmed and in any case, are true; any other value that is
            // present, including an empty one, gives false rather than defValue.
            string value = child.Value.Trim().ToLower();
            return value == "true" || value == "1";
        }

        private static double GetDouble(XElement element, string name, double defValue)
        {
            XElement child = element.Element(name);
            double value;
            // A child that is present but not a number also falls back to defValue.
            if (child != null && double.TryParse(child.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defValue;
        }

        #endregion

        #region Esportazione

        /// <summary>
        /// Esporta le domande incluse dello scenario nel file XML di Moodle exportParams.FileName;
        /// le domande che Moodle non puo' rappresentare vanno in NotExportedQst
        /// </summary>
        public bool SaveMoodle(QmakeImportExportQuizParams exportParams)
        {
            // Resets the error fields, the count and the rejected list, so both properties
            // describe only this export.
            _errMsg = null;
            _errDescr = null;
            numOfQuestions = 0;
            notExportedQst.Clear();

            try
            {
                // The whole document is written to a temporary file first, and the target file is
                // overwritten only after writing finished without an exception.
                string tmpFile = Path.GetTempFileName();
                using (FileStream fs = File.Create(tmpFile))
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    // UTF-8 without a byte order mark.
                    settings.Encoding = new UTF8Encoding(false);
                    using (XmlWriter writer = XmlWriter.Create(fs, settings))
                    {
                        writer.WriteStartDocument();
                        writer.WriteStartElement("quiz");

                        // Starts at null, so a first question without a category writes no
                        // category entry; a category repeated after a different one is written
                        // again.
                        string lastCategory = null;
                        foreach (Question qst in exportParams.Scenario.Questions)
                        {
                            // Questions left out by IsIncluded are skipped silently and are not
                            // added to NotExportedQst.
                            if (!exportParams.IsIncluded(qst.Num)) continue;

                            string reason;
                            if (!CanExport(qst, out reason))
                            {
                                // The reason is a string-table key that the caller looks up.
                                notExportedQst.Add(new QmakeWarning((uint)qst.Num, reason));
                                continue;
                            }

                            if (qst.CategoryName != lastCategory)
                            {
                                WriteCategory(writer, qst.CategoryName);
                                lastCategory = qst.CategoryName;
                            }

                            // WriteQuestion writes nothing when it returns false, so a rejected
                            // question leaves no partial element.
                            if (WriteQuestion(writer, qst))
                            {
                                numOfQuestions++;
                            }
                            else
                            {
                                notExportedQst.Add(new QmakeWarning((uint)qst.Num, "DLG_EXPORT_ERROR_MOODLE_CONV"));
                            }
                        }

                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                }
                // Overwrites an existing target, then removes the temporary file.
                File.Copy(tmpFile, exportParams.FileName, true);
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
        /// Domande che Moodle non rappresenta: tipi senza corrispondenza,
        /// vero/falso con piu' di una frase
        /// </summary>
        private bool CanExport(Question qst, out string reason)
        {
            reason = null;
            // A type with no Moodle name cannot be exported; a true/false question must have
            // exactly one item because Moodle's truefalse holds a single statement.
            if (MoodleConverter.GetMoodleQuestionType(qst.Type) == null)
            {
                reason = "DLG_EXPORT_ERROR_MOODLE_TYPE";
                return false;
            }
            if (qst.Type == QuestionType.QMAKE_BOOLEAN && qst.Answer.Num() != 1)
            {
                reason = "DLG_EXPORT_ERROR_MOODLE_CONV";
                return false;
            }
            return true;
        }

        private void WriteCategory(XmlWriter writer, string categoryName)
        {
            writer.WriteStartElement("question");
            writer.WriteAttributeString("type", "category");
            writer.WriteStartElement("category");
            // A null category name gives "$course$/", which import maps back to no category.
            writer.WriteElementString("text", MOODLE_COURSE_CATEGORY + categoryName);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Scrive la domanda; false se la conversione non riesce (nulla viene scritto)
        /// </summary>
        private bool WriteQuestion(XmlWriter writer, Question qst)
        {
            bool status;
            // status is checked at the end of the branches and reflects whichever GetHTML call
            // last produced questionText.
            string questionText = MoodleConverter.GetHTML(qst.Text, qst.TextFormat, out status);
            List<int> fractions = null;

            if (qst.Type == QuestionType.QMAKE_MULTIANS)
            {
                // One fraction per choice item, read by index in the same order as Items() below;
                // null rejects the question before anything is written.
                fractions = MoodleConverter.ConvertMultiAnswersToFraction((ChoiceAnswer)qst.Answer);
                if (fractions == null) return false;
            }
            else if (qst.Type == QuestionType.QMAKE_BOOLEAN)
            {
                // The Moodle question text is the single item's sentence rather than qst.Text;
                // CanExport guarantees exactly one item.
                BooleanItem item = (BooleanItem)qst.Answer.Items()[0];
                questionText = MoodleConverter.GetHTML(item.Sentence, item.TextFormat, out status);
            }
            else if (qst.Type == QuestionType.QMAKE_FILLGAP)
            {
                FillGapAnswer fillAns = (FillGapAnswer)qst.Answer;
                bool conversionDone;
                // The gap sentence is converted to cloze and then to HTML; the question text is
                // not written as questiontext, matching how import stores the Moodle name as the
                // text.
                string cloze = MoodleConverter.TranslateFillTheGapToCloze(fillAns.Phrase, fillAns.TextFormat, fillAns.Type, out conversionDone);
                if (!conversionDone || cloze == null) return false;
                questionText = MoodleConverter.GetHTML(cloze, fillAns.TextFormat, out status);
            }
            // Every false return happens before the first write, so a failed conversion emits
            // nothing.
            if (!status) return false;

            string name = qst.Name;
            if (string.IsNullOrEmpty(name))
            {
                // Without a name, the plain text with line breaks turned into spaces, trimmed and
                // limited to MAX_NAME_LENGTH, is used instead.
                name = qst.PlainText.Replace("\r", " ").Replace("\n", " ").Trim().WithMaxLength(MAX_NAME_LENGTH);
            }

            writer.WriteStartElement("question");
            writer.WriteAttributeString("type", MoodleConverter.GetMoodleQuestionType(qst.Type));

            writer.WriteStartElement("name");
            writer.WriteElementString("text", name);
            writer.WriteEndElement();

            WriteHtmlText(writer, "questiontext", questionText);
            WriteHtmlText(writer, "generalfeedback", MoodleConverter.GetHTML(qst.Remark, qst.TextFormat, out status));
            writer.WriteElementString("defaultgrade", qst.Weight.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("hidden", qst.Include ? "0" : "1");

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        ChoiceAnswer choiceAns = (ChoiceAnswer)qst.Answer;
                        writer.WriteElementString("single", choiceAns.SingleAns ? "true" : "false");
                        writer.WriteElementString("shuffleanswers", qst.SortAns ? "true" : "false");
                        writer.WriteElementString("answernumbering", "abc");
                        int i = 0;
                        foreach (ChoiceAnswerItem item in choiceAns.Items())
                        {
                            // fractions[i] belongs to the i-th item because both follow Items()
                            // order.
                            WriteAnswer(writer, fractions[i],
                                MoodleConverter.GetHTML(item.Text, item.TextFormat, out status),
                                MoodleConverter.GetHTML(item.Remark, item.TextFormat, out status));
                            i++;
                        }
                    }
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    {
                        BooleanItem item = (BooleanItem)qst.Answer.Items()[0];
                        // Two answers are written with 100 on the one matching IsTrue, which
                        // import reads back through the fraction of the "true" answer.
                        WriteAnswer(writer, item.IsTrue ? 100 : 0, "true", "");
                        WriteAnswer(writer, item.IsTrue ? 0 : 100, "false", "");
                    }
                    break;

                case QuestionType.QMAKE_OPENANS:
                    // An open-answer question gets one empty answer with fraction 0.
                    WriteAnswer(writer, 0, "", "");
                    break;

                case QuestionType.QMAKE_MATCHING:
                    // Only the left item is converted to HTML; the right item is written as plain
                    // text, and import reads both back as text.
                    writer.WriteElementString("shuffleanswers", qst.SortAns ? "true" : "false");
                    foreach (PairNames pair in qst.Answer.Items())
                    {
                        writer.WriteStartElement("subquestion");
                        writer.WriteAttributeString("format", "html");
                        writer.WriteElementString("text", MoodleConverter.GetHTML(pair.LeftItem, pair.TextFormat, out status));
                        writer.WriteStartElement("answer");
                        writer.WriteElementString("text", pair.RightItem ?? "");
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    break;
            }

            writer.WriteEndElement();
            return true;
        }

        private void WriteHtmlText(XmlWriter writer, string name, string html)
        {
            writer.WriteStartElement(name);
            writer.WriteAttributeString("format", "html");
            // A null text is written as an empty <text> element.
            writer.WriteElementString("text", html ?? "");
            writer.WriteEndElement();
        }

        private void WriteAnswer(XmlWriter writer, int fraction, string text, string feedback)
        {
            writer.WriteStartElement("answer");
            // The fraction is written as an invariant-culture integer, for example "100", which
            // GetFraction parses back unchanged.
            writer.WriteAttributeString("fraction", fraction.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("format", "html");
            writer.WriteElementString("text", text ?? "");
            writer.WriteStartElement("feedback");
            writer.WriteAttributeString("format", "html");
            writer.WriteElementString("text", feedback ?? "");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion
    }
}
