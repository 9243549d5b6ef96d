/*
 * Writes the quiz as indented XML with plain texts only: a quiz root carrying a generator
 * attribute, then the title, an optional profile, the intro, the questions with their answers, and
 * the epilogue. XmlWriter escapes texts and attributes. Two flags add optional parts: the options
 * flag adds the profile, weight, category and remarks, and the right-answer flag adds right, true
 * and solution attributes to answers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Esportazione del quiz in un file XML (testi senza formattazione):
    /// &lt;quiz&gt; con titolo, introduzione, domande con le loro risposte ed epilogo
    /// </summary>
    public class QmakeExportXML : QmakeExportBase
    {
        public QmakeExportXML(QmakeSettings settings, QmakeImportExportQuizParams exportParams)
            : base(settings, exportParams)
        {
        }

        public override int Export()
        {
            try
            {
                QmakeScenario scenario = exportParams.Scenario;
                XmlWriterSettings xmlSettings = new XmlWriterSettings();
                xmlSettings.Indent = true;
                // UTF-8 without a byte order mark.
                xmlSettings.Encoding = new UTF8Encoding(false);

                List<Question> questions = IncludedQuestions();
                using (XmlWriter writer = XmlWriter.Create(exportParams.FileName, xmlSettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("quiz");
                    // Attributes must come before any child element, so generator is written right
                    // after the start tag.
                    writer.WriteAttributeString("generator", QmakeExportContent.CopyrightText());

                    writer.WriteElementString("title", scenario.Title ?? "");
                    // When included, every profile field is written, an empty one as an empty
                    // element, unlike the HTML export, which skips empty fields.
                    if (exportParams.ExportOptions && scenario.Options.Profile.Include)
                    {
                        writer.WriteStartElement("profile");
                        writer.WriteElementString("author", scenario.Options.Profile.Author ?? "");
                        writer.WriteElementString("corporation", scenario.Options.Profile.Corporation ?? "");
                        writer.WriteElementString("argument", scenario.Options.Profile.Argument ?? "");
                        writer.WriteElementString("year", scenario.Options.Profile.Year ?? "");
                        writer.WriteEndElement();
                    }
                    writer.WriteElementString("intro", QmakeExportContent.PlainText(scenario.IntroText, scenario.Quiz.IntroTextFormat));

                    writer.WriteStartElement("questions");
                    int numQst = 0;
                    foreach (Question qst in questions)
                    {
                        numQst++;
                        writer.WriteStartElement("question");
                        // 1-based position among the included questions.
                        writer.WriteAttributeString("num", numQst.ToString());
                        // The enum name of the type, for example QMAKE_MULTIANS.
                        writer.WriteAttributeString("type", qst.Type.ToString());
                        if (exportParams.ExportOptions)
                        {
                            writer.WriteAttributeString("weight", qst.Weight.ToString());
                            writer.WriteAttributeString("category", qst.CategoryName ?? "");
                        }
                        // above, below and remark go through WriteText and are left out when
                        // empty; text is always written.
                        WriteText(writer, "above", QmakeExportContent.PlainText(qst.TextAbove, qst.TextFormat));
                        writer.WriteElementString("text", QmakeExportContent.PlainText(qst.Text, qst.TextFormat));

                        foreach (QmakeExportAnswer ans in QmakeExportContent.GetAnswers(qst, MarkRight))
                        {
                            writer.WriteStartElement("answer");
                            // All answer attributes come before WriteString, because XmlWriter
                            // rejects attributes once an element has content.
                            if (ans.Label.Length > 0)
                            {
                                writer.WriteAttributeString("label", ans.Label);
                            }
                            // right and true are exclusive: multiple-answer questions get right,
                            // true/false questions get true, and other types get neither.
                            if (MarkRight && qst.Type == QuestionType.QMAKE_MULTIANS)
                            {
                                writer.WriteAttributeString("right", ans.IsRight ? "true" : "false");
                            }
                            else if (MarkRight && qst.Type == QuestionType.QMAKE_BOOLEAN)
                            {
                                writer.WriteAttributeString("true", ans.IsRight ? "true" : "false");
                            }
                            // A non-null solution is always written, so an empty one still gives
                            // solution="".
                            if (MarkRight && ans.Solution != null)
                            {
                                writer.WriteAttributeString("solution", ans.Solution);
                            }
                            if (exportParams.ExportOptions && !String.IsNullOrEmpty(ans.Remark))
                            {
                                writer.WriteAttributeString("remark", ans.Remark);
                            }
                            writer.WriteString(ans.PlainText);
                            writer.WriteEndElement();
                        }

                        WriteText(writer, "below", QmakeExportContent.PlainText(qst.TextBelow, qst.TextFormat));
                        if (exportParams.ExportOptions)
                        {
                            WriteText(writer, "remark", QmakeExportContent.PlainText(qst.Remark, qst.TextFormat));
                        }
                        writer.WriteEndElement();
                    }
                    // Closes questions; the epilogue follows and then the quiz root is closed.
                    writer.WriteEndElement();

                    writer.WriteElementString("epilogue", QmakeExportContent.PlainText(scenario.EpilogueText, scenario.Quiz.EpilogueTextFormat));
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

                // Reached only after the writer has been disposed; an exception sets the error
                // through SetError, which returns -1.
                numOfQuestions = questions.Count;
                return numOfQuestions;
            }
            catch (Exception ex)
            {
                return SetError(ex);
            }
        }

        /// <summary>
        /// Scrive un elemento di testo solo se il testo non e' vuoto
        /// </summary>
        private static void WriteText(XmlWriter writer, string name, string text)
        {
            // Needs a non-null text; every caller passes the result of PlainText.
            if (text.Length > 0)
            {
                writer.WriteElementString(name, text);
            }
        }
    }
}
