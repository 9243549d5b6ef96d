using System;
using System.Collections.Generic;

using QuizFaber.Common;
using QuizFaber.Common.Export;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;

namespace QuizFaber.Export
{
    /// <summary>
    /// Una risposta da esportare/stampare: etichetta (A, B, ... oppure 1, 2, ...), testo con il suo formato,
    /// se e' giusta (risposta multipla) o vera (vero/falso), e l'eventuale soluzione (associazione)
    /// </summary>
    internal class QmakeExportAnswer
    {
        public string Label;
        public string Text;
        public QmakeTextFormat Format;
        public bool IsRight;
        public string Solution;
        public string Remark;

        /// <summary>
        /// New answers start not right, with no solution and no remark. The GetAnswers cases fill
        /// these in where they apply.
        /// </summary>
        public QmakeExportAnswer(string label, string text, QmakeTextFormat format)
        {
            this.Label = label;
            this.Text = text;
            this.Format = format;
            this.IsRight = false;
            this.Solution = null;
            this.Remark = null;
        }

        /// <summary>
        /// testo della risposta senza formattazione
        /// </summary>
        public string PlainText
        {
            get { return QmakeExportContent.PlainText(Text, Format); }
        }

        /// <summary>
        /// testo della risposta in HTML
        /// </summary>
        public string HtmlText
        {
            get { return QmakeExportContent.HtmlText(Text, Format); }
        }
    }

    /// <summary>
    /// Una riga di testo da scrivere (testo semplice, PDF, RTF) o da stampare.
    /// Una riga con testo null e' una riga vuota.
    /// </summary>
    internal class QmakeExportRow
    {
        public string Text;
        public QmakeExportFontType FontType;
        public int Level;          // rientro: 0 domanda, 1 risposta
        public bool IsRight;       // riga di una risposta giusta segnata (versione del docente)

        public QmakeExportRow(string text, QmakeExportFontType fontType, int level, bool isRight)
        {
            this.Text = text;
            this.FontType = fontType;
            this.Level = level;
            this.IsRight = isRight;
        }

        public bool IsEmpty
        {
            // Only null counts as empty. An empty string is a real row with no text.
            get { return Text == null; }
        }
    }

    /// <summary>
    /// Contenuto del quiz comune a tutte le esportazioni e alla stampa:
    /// domande incluse, risposte di ogni tipo di domanda, righe di testo.
    /// </summary>
    internal static class QmakeExportContent
    {
        public const string RIGHT_MARK = "[X]";
        public const string EMPTY_MARK = "[ ]";
        public const string TRUE_LABEL = "V";
        public const string FALSE_LABEL = "F";
        public const string OPEN_ANSWER_LINE = "____________________________________________________________";

        /// <summary>
        /// Le domande da esportare, in ordine di numero
        /// </summary>
        public static List<Question> IncludedQuestions(QmakeImportExportQuizParams exportParams)
        {
            List<Question> questions = new List<Question>();
            // Questions keep the scenario's order, and exportParams decides which numbers are
            // included.
            foreach (Question qst in exportParams.Scenario.Questions)
            {
                if (exportParams.IsIncluded(qst.Num))
                {
                    questions.Add(qst);
                }
            }
            return questions;
        }

        /// <summary>
        /// Testo semplice da un testo RTF, HTML o semplice
        /// </summary>
        public static string PlainText(string text, QmakeTextFormat format)
        {
            // Null or empty input gives "", so callers can test Length without checking for null.
            if (String.IsNullOrEmpty(text))
            {
                return "";
            }
            TextFormatConverter converter = new TextFormatConverter(text, format);
            // Line ends become LF and the outer whitespace is removed, so AddRows gets clean
            // lines.
            return converter.GetPlainText().Replace("\r\n", "\n").Trim();
        }

        /// <summary>
        /// Testo HTML da un testo RTF, HTML o semplice
        /// </summary>
        public static string HtmlText(string text, QmakeTextFormat format)
        {
            if (String.IsNullOrEmpty(text))
            {
                return "";
            }
            TextFormatConverter converter = new TextFormatConverter(text, format);
            return converter.GetHTML();
        }

        /// <summary>
        /// Le risposte di una domanda.
        /// Se markRight e' true la soluzione e' esplicita (frase con le parole nei gap, coppie associate,
        /// parametri della domanda personalizzata), altrimenti si presenta la domanda come a chi risponde
        /// (gap nascosti, colonna destra in ordine casuale, nessun parametro).
        /// </summary>
        public static List<QmakeExportAnswer> GetAnswers(Question qst, bool markRight)
        {
            List<QmakeExportAnswer> answers = new List<QmakeExportAnswer>();
            int n = 0;

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    foreach (ChoiceAnswerItem item in qst.Answer.Items())
                    {
                        // Labels start at index 0 and are built by Utility.ColumnStringFromNumber,
                        // one per item in list order.
                        QmakeExportAnswer ans = new QmakeExportAnswer(Utility.ColumnStringFromNumber(n++), item.Text, item.TextFormat);
                        ans.IsRight = item.Correct;
                        // The remark uses the answer's text format. An empty remark gives "",
                        // which GetRows skips.
                        ans.Remark = PlainText(item.Remark, item.TextFormat);
                        answers.Add(ans);
                    }
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    foreach (BooleanItem item in qst.Answer.Items())
                    {
                        QmakeExportAnswer ans = new QmakeExportAnswer(Utility.ColumnStringFromNumber(n++), item.Sentence, item.TextFormat);
                        ans.IsRight = item.IsTrue;
                        answers.Add(ans);
                    }
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer fillGap = (FillGapAnswer)qst.Answer;
                        string phrase = fillGap.PlainPhrase;
                        if (!markRight)
                        {
                            phrase = FillGapAnswer.GetPhraseWithGaps(phrase, fillGap.Type);
                        }
                        // An empty label makes GetRows write the phrase without the "label) "
                        // prefix.
                        answers.Add(new QmakeExportAnswer("", phrase, QmakeTextFormat.QMAKE_TXT_TEXT));
                    }
                    break;

                case QuestionType.QMAKE_MATCHING:
                    {
                        MatchingAnswer matching = (MatchingAnswer)qst.Answer;
                        foreach (PairNames pair in matching.Items())
                        {
                            // Matching pairs are numbered from 1 because n is incremented before
                            // use.
                            n++;
                            QmakeExportAnswer ans = new QmakeExportAnswer(n.ToString(), pair.LeftItem, pair.TextFormat);
                            if (markRight)
                            {
                                ans.Solution = pair.RightItem;
                            }
                            answers.Add(ans);
                        }
                        // Without the solution, the right-hand items follow the numbered left
                        // items as a separate list, lettered from A in random order. The two lists
                        // therefore use different label styles, and the reader pairs them by hand.
                        if (!markRight)
                        {
                            // colonna destra in ordine casuale
                            n = 0;
                            foreach (string rightItem in matching.GetAllRightItemsRandomly())
                            {
                                answers.Add(new QmakeExportAnswer(Utility.ColumnStringFromNumber(n++), rightItem, QmakeTextFormat.QMAKE_TXT_TEXT));
                            }
                        }
                    }
                    break;

                case QuestionType.QMAKE_CUSTOMQST:
                    // Without the solution a custom question has no answer rows, because its
                    // parameters would reveal the answer.
                    if (markRight)
                    {
                        foreach (CustomAnswerItem item in ((CustomAnswer)qst.Answer).Params)
                        {
                            QmakeExportAnswer ans = new QmakeExportAnswer("", item.ParamName, QmakeTextFormat.QMAKE_TXT_TEXT);
                            ans.Solution = item.ParamValue;
                            answers.Add(ans);
                        }
                    }
                    break;

                case QuestionType.QMAKE_OPENANS:
                // Open answers have no answer rows. GetRows adds writing lines for them instead
                // when forQuiz is set.
                default:
                    break;
            }

            return answers;
        }

        /// <summary>
        /// Le etichette delle risposte giuste (o delle frasi vere), separate da virgola
        /// </summary>
        public static string RightLabels(List<QmakeExportAnswer> answers)
        {
            string res = "";
            foreach (QmakeExportAnswer ans in answers)
            {
                if (ans.IsRight)
                {
                    if (res.Length > 0)
                        res += ",";
                    res += ans.Label;
                }
            }
            return res;
        }

        /// <summary>
        /// Testo semplice di una risposta, con la soluzione se richiesta: "sinistra = destra", "parametro = valore"
        /// </summary>
        public static string AnswerPlainText(QmakeExportAnswer ans, bool markRight)
        {
            string text = ans.PlainText;
            // Solution is set only when markRight is true, so this check is a second guard on the
            // same condition. Example: "capital = Rome".
            if (markRight && ans.Solution != null)
            {
                text += " = " + ans.Solution;
            }
            return text;
        }

        /// <summary>
        /// Stringa che identifica il programma (riga di copyright)
        /// </summary>
        public static string CopyrightText()
        {
            return Constants.QUIZFABER_NAME + " " + Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION;
        }

        /// <summary>
        /// Le righe del quiz: titolo, profilo (se richiesto), introduzione, domande con risposte, epilogo.
        /// Nella versione del docente (markRight) le risposte giuste sono segnate;
        /// nella versione per chi risponde (forQuiz) le domande aperte hanno le righe per scrivere.
        /// </summary>
        public static List<QmakeExportRow> GetRows(QmakeImportExportQuizParams exportParams, bool markRight, bool forQuiz, bool withCopyright)
        {
            List<QmakeExportRow> rows = new List<QmakeExportRow>();
            QmakeScenario scenario = exportParams.Scenario;

            // titolo
            AddRows(rows, scenario.Title, QmakeExportFontType.TITLE_FONT, 0, false);

            // profilo del quiz (se il quiz lo mostra)
            if (exportParams.ExportOptions && scenario.Options.Profile.Include)
            {
                AddRows(rows, scenario.Options.Profile.Author, QmakeExportFontType.NORMAL_FONT, 0, false);
                AddRows(rows, scenario.Options.Profile.Corporation, QmakeExportFontType.NORMAL_FONT, 0, false);
                AddRows(rows, scenario.Options.Profile.Argument, QmakeExportFontType.NORMAL_FONT, 0, false);
                AddRows(rows, scenario.Options.Profile.Year, QmakeExportFontType.NORMAL_FONT, 0, false);
            }
            // The blank line after the title is added even when the title and profile produced no
            // rows.
            rows.Add(NewLine());

            // introduzione
            string intro = PlainText(scenario.IntroText, scenario.Quiz.IntroTextFormat);
            // Intro and epilogue get a trailing blank line only when they have text.
            if (intro.Length > 0)
            {
                AddRows(rows, intro, QmakeExportFontType.INTRO_EPI_FONT, 0, false);
                rows.Add(NewLine());
            }

            // domande
            int numQst = 0;
            foreach (Question qst in IncludedQuestions(exportParams))
            {
                // The number counts only the included questions, so the printed numbers are
                // consecutive even when qst.Num has gaps.
                numQst++;
                AddRows(rows, PlainText(qst.TextAbove, qst.TextFormat), QmakeExportFontType.NORMAL_FONT, 0, false);
                AddRows(rows, numQst.ToString() + ") " + PlainText(qst.Text, qst.TextFormat), QmakeExportFontType.QUESTION_FONT, 0, false);

                List<QmakeExportAnswer> answers = GetAnswers(qst, markRight);
                foreach (QmakeExportAnswer ans in answers)
                {
                    string text = AnswerPlainText(ans, markRight);
                    if (ans.Label.Length > 0)
                    {
                        text = ans.Label + ") " + text;
                    }

                    bool isRight = false;
                    if (qst.Type == QuestionType.QMAKE_MULTIANS)
                    {
                        // Only a marked right choice flags the row, and only in the teacher
                        // version.
                        isRight = markRight && ans.IsRight;
                        text = (isRight ? RIGHT_MARK : EMPTY_MARK) + " " + text;
                    }
                    else if (qst.Type == QuestionType.QMAKE_BOOLEAN)
                    {
                        // A true/false row shows both boxes and marks V when the sentence is true,
                        // F when it is false, e.g. "[X] V  [ ] F   A) text". The marks live only
                        // in the text, so isRight stays false for these rows.
                        text = ((markRight && ans.IsRight) ? RIGHT_MARK : EMPTY_MARK) + " " + TRUE_LABEL + "  " +
                               ((markRight && !ans.IsRight) ? RIGHT_MARK : EMPTY_MARK) + " " + FALSE_LABEL + "   " + text;
                    }
                    AddRows(rows, text, QmakeExportFontType.ANSWER_FONT, 1, isRight);

                    // An answer remark goes one level deeper than its answer, at level 2, and is
                    // written only when options are exported.
                    if (exportParams.ExportOptions && !String.IsNullOrEmpty(ans.Remark))
                    {
                        AddRows(rows, ans.Remark, QmakeExportFontType.NORMAL_FONT, 2, false);
                    }
                }

                if (qst.Type == QuestionType.QMAKE_OPENANS && forQuiz)
                {
                    // At least one writing line is always printed, even when the option is zero or
                    // negative.
                    int numOfRows = Math.Max(1, scenario.Options.Questions.NumOfRowsOpenAnswer);
                    for (int r = 0; r < numOfRows; r++)
                    {
                        rows.Add(new QmakeExportRow(OPEN_ANSWER_LINE, QmakeExportFontType.ANSWER_FONT, 1, false));
                    }
                }

                AddRows(rows, PlainText(qst.TextBelow, qst.TextFormat), QmakeExportFontType.NORMAL_FONT, 0, false);
                // The question remark is indented at answer level and, like the profile, appears
                // only when options are exported.
                if (exportParams.ExportOptions)
                {
                    AddRows(rows, PlainText(qst.Remark, qst.TextFormat), QmakeExportFontType.NORMAL_FONT, 1, false);
                }
                rows.Add(NewLine());
            }

            // epilogo
            string epilogue = PlainText(scenario.EpilogueText, scenario.Quiz.EpilogueTextFormat);
            if (epilogue.Length > 0)
            {
                AddRows(rows, epilogue, QmakeExportFontType.INTRO_EPI_FONT, 0, false);
                rows.Add(NewLine());
            }

            if (withCopyright)
            {
                rows.Add(new QmakeExportRow(CopyrightText(), QmakeExportFontType.COPY_FONT, 0, false));
            }

            return rows;
        }

        /// <summary>
        /// Aggiunge una riga per ogni linea del testo (nulla se il testo e' vuoto)
        /// </summary>
        private static void AddRows(List<QmakeExportRow> rows, string text, QmakeExportFontType fontType, int level, bool isRight)
        {
            // Null, empty or whitespace-only text adds no rows, so optional parts such as the text
            // above or below simply disappear.
            if (String.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return;
            }
            // CRLF is turned into LF before splitting, so no line keeps a stray '\r'. Trailing
            // spaces are cut, but leading spaces are kept as indentation.
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                rows.Add(new QmakeExportRow(line.TrimEnd(), fontType, level, isRight));
            }
        }

        /// <summary>
        /// A row with null text is the blank-line marker that IsEmpty reports.
        /// </summary>
        private static QmakeExportRow NewLine()
        {
            return new QmakeExportRow(null, QmakeExportFontType.NORMAL_FONT, 0, false);
        }
    }
}
