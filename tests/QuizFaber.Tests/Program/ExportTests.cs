using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using HtmlAgilityPack;
using iTextSharp.text.pdf;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;

namespace QuizFaber.Tests
{
    // File > Export > File and File > Print, through QmakeScenario as the main window calls it
    public class ExportTests : IDisposable
    {
        private static readonly string[] Questions = { "Capitale de la France", "Nombres pairs", "Vrai ou faux", "Decrivez votre ville", "Completez", "Associez" };

        private readonly string dir = Path.Combine(Path.GetTempPath(), "qf_export_" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // a quiz with a question of each type (texts in RTF, HTML and plain text) and one excluded question
        private static QmakeScenario SampleScenario()
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.Title = "Quiz de test";
            scenario.Quiz.IntroTextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
            scenario.IntroText = "<p>Bienvenue au <b>quiz</b></p>";
            scenario.Quiz.EpilogueTextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            scenario.EpilogueText = "Au revoir";

            ChoiceAnswer single = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, @"{\rtf1\ansi Capitale de la {\b France} ?\par}", QmakeTextFormat.QMAKE_TXT_RTF).Answer;
            single.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Paris", true, true, 1, 0, "", "Oui", QmakeTextFormat.QMAKE_TXT_TEXT);
            single.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Lyon", true, false, 0, 0, "", "Non", QmakeTextFormat.QMAKE_TXT_TEXT);
            ChoiceAnswer multi = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "<p>Nombres <i>pairs</i> ?</p>", QmakeTextFormat.QMAKE_TXT_HTML).Answer;
            multi.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "2", false, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            multi.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "3", false, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            multi.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "4", false, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            BooleanAnswer boolean = (BooleanAnswer)Add(scenario, QuestionType.QMAKE_BOOLEAN, "Vrai ou faux ?", QmakeTextFormat.QMAKE_TXT_TEXT).Answer;
            boolean.Items().Add(new BooleanItem("Le ciel est bleu", true) { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            boolean.Items().Add(new BooleanItem("La neige est noire", false) { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            Add(scenario, QuestionType.QMAKE_OPENANS, "Decrivez votre ville.", QmakeTextFormat.QMAKE_TXT_TEXT);
            FillGapAnswer gap = (FillGapAnswer)Add(scenario, QuestionType.QMAKE_FILLGAP, "Completez", QmakeTextFormat.QMAKE_TXT_TEXT).Answer;
            gap.Phrase = "Le [chat] mange la [souris]";
            gap.TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT;
            MatchingAnswer matching = (MatchingAnswer)Add(scenario, QuestionType.QMAKE_MATCHING, "Associez", QmakeTextFormat.QMAKE_TXT_TEXT).Answer;
            matching.Items().Add(new PairNames("Italie", "Rome") { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            matching.Items().Add(new PairNames("Espagne", "Madrid") { TextFormat = QmakeTextFormat.QMAKE_TXT_TEXT });
            Add(scenario, QuestionType.QMAKE_OPENANS, "Question exclue", QmakeTextFormat.QMAKE_TXT_TEXT).Include = false;
            return scenario;
        }

        private static Question Add(QmakeScenario scenario, QuestionType type, string text, QmakeTextFormat format)
        {
            Question q = scenario.NewQuestion(type, type == QuestionType.QMAKE_MULTIANS);
            q.TextFormat = format;
            q.Text = text;
            return q;
        }

        private QmakeImportExportQuizParams Params(QmakeScenario scenario, QmakeExportFormat format, bool rightAnswers)
        {
            QmakeImportExportQuizParams p = new QmakeImportExportQuizParams { Scenario = scenario, ExportFormat = format, ExportRightAnswer = rightAnswers };
            p.FileName = Path.Combine(dir, "quiz." + p.GetExtension());
            return p;
        }

        [Theory]
        [InlineData(QmakeExportFormat.PLAIN_TEXT)]
        [InlineData(QmakeExportFormat.XML)]
        [InlineData(QmakeExportFormat.HTML)]
        [InlineData(QmakeExportFormat.EXCEL)]
        [InlineData(QmakeExportFormat.CSV)]
        [InlineData(QmakeExportFormat.PDF)]
        [InlineData(QmakeExportFormat.RTF)]
        public void QuizExportsToEachFormatAndReadsBack(QmakeExportFormat format)
        {
            QmakeScenario scenario = SampleScenario();
            QmakeImportExportQuizParams p = Params(scenario, format, true);

            Assert.Equal(6, scenario.Export(p));
            Assert.False(scenario.Exporter.HasError(), scenario.Exporter.ErrorDescription);
            Assert.Equal(6, scenario.Exporter.NumOfQuestions);
            Assert.Equal(p.FileName, scenario.Exporter.FileName);

            string text;
            switch (format)
            {
                case QmakeExportFormat.XML:
                    {
                        XElement quiz = XDocument.Load(p.FileName).Root;
                        Assert.Equal("Quiz de test", (string)quiz.Element("title"));
                        List<XElement> answers = quiz.Descendants("answer").ToList();
                        Assert.Equal("true", (string)answers.Single(a => a.Value == "Paris").Attribute("right"));
                        Assert.Equal("false", (string)answers.Single(a => a.Value == "Lyon").Attribute("right"));
                        Assert.Equal("Rome", (string)answers.Single(a => a.Value == "Italie").Attribute("solution"));
                        text = string.Join("\n", quiz.Descendants("question").Select(q => (string)q.Element("text")));
                        break;
                    }
                case QmakeExportFormat.HTML:
                    {
                        HtmlDocument html = new HtmlDocument();
                        html.Load(p.FileName);
                        Assert.Equal(6, html.DocumentNode.SelectNodes("//li[@class='question']").Count);
                        Assert.Equal(new[] { "Paris", "2", "4" }, html.DocumentNode.SelectNodes("//li[@class='right']")
                            .Select(li => Regex.Match(li.InnerText, @"^\w\) (\w+)").Groups[1].Value));
                        text = HtmlEntity.DeEntitize(html.DocumentNode.InnerText);
                        break;
                    }
                case QmakeExportFormat.EXCEL:
                    {
                        XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
                        List<string[]> rows = XDocument.Load(p.FileName).Descendants(ss + "Row")
                            .Select(r => r.Elements(ss + "Cell").Select(c => c.Value).ToArray()).Where(r => r.Length > 2).ToList();
                        Assert.Equal(new[] { "1", "Capitale de la France ?", "A", "Paris", "Lyon" }, rows[0]);
                        Assert.Equal("A,C", rows[1][2]);
                        text = string.Join("\n", rows.Select(r => string.Join(";", r)));
                        break;
                    }
                case QmakeExportFormat.CSV:
                    {
                        string[] lines = File.ReadAllLines(p.FileName);
                        Assert.Equal(6, lines.Length);
                        Assert.Equal("1;Capitale de la France ?;A;Paris;Lyon", lines[0]);
                        Assert.Equal("3;Vrai ou faux ?;A;Le ciel est bleu;La neige est noire", lines[2]);
                        text = string.Join("\n", lines);
                        break;
                    }
                case QmakeExportFormat.PDF:
                    text = PdfText(p.FileName);
                    break;
                case QmakeExportFormat.RTF:
                    text = Utility.RtfToTextBasic(File.ReadAllText(p.FileName));
                    break;
                default:
                    text = File.ReadAllText(p.FileName);
                    break;
            }

            foreach (string question in Questions)
            {
                Assert.Contains(question, text);
            }
            Assert.DoesNotContain("Question exclue", text);
            if (format == QmakeExportFormat.PLAIN_TEXT || format == QmakeExportFormat.PDF || format == QmakeExportFormat.RTF)
            {
                // the RTF reader turns runs of spaces into alternate no-break spaces
                text = Regex.Replace(text, "[ \u00A0]+", " ");
                foreach (string row in new[] { "Bienvenue au quiz", "[X] A) Paris", "[ ] B) Lyon", "[X] V [ ] F A) Le ciel est bleu", "Le [chat] mange la [souris]", "1) Italie = Rome", "Au revoir" })
                {
                    Assert.Contains(row, text);
                }
            }
        }

        [Fact]
        public void WithoutRightAnswersNothingIsMarkedAndGapsAreHidden()
        {
            QmakeScenario scenario = SampleScenario();
            QmakeImportExportQuizParams p = Params(scenario, QmakeExportFormat.PLAIN_TEXT, false);

            Assert.Equal(6, scenario.Export(p));
            string text = File.ReadAllText(p.FileName);
            Assert.DoesNotContain("[X]", text);
            Assert.Contains("[ ] A) Paris", text);
            Assert.Contains("Le ________ mange la ________", text);
            Assert.DoesNotContain("Italie = Rome", text);
            Assert.Contains("1) Italie", text);
            Assert.Matches(@"[AB]\) Rome", text);
        }

        [Fact]
        public void ExportErrorIsReported()
        {
            QmakeScenario scenario = SampleScenario();
            QmakeImportExportQuizParams p = Params(scenario, QmakeExportFormat.CSV, true);
            p.FileName = Path.Combine(dir, "missing", "quiz.csv");

            Assert.Equal(-1, scenario.Export(p));
            Assert.True(scenario.Exporter.HasError());
            Assert.NotNull(scenario.ErrorMessage);
        }

        // --- print ---

        // draws the pages of the print job as the main window's PrintPage handler does, one bitmap per page
        private static List<Bitmap> PrintPages(QmakeScenario scenario, QmakeImportExportQuizParams p, bool forQuiz)
        {
            List<Bitmap> pages = new List<Bitmap>();
            scenario.BeginPrint(p, forQuiz);
            bool more = true;
            while (more)
            {
                Assert.True(pages.Count < 50);
                Bitmap page = new Bitmap(850, 1100);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    PrintPageEventArgs ev = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    Assert.True(scenario.Print(ev), scenario.ErrorDescription);
                    more = ev.HasMorePages;
                }
                pages.Add(page);
            }
            return pages;
        }

        // the horizontal bands of a page that hold ink (the printed lines), as [top, bottom) pixel rows
        private static List<int[]> InkBands(Bitmap page)
        {
            List<int[]> bands = new List<int[]>();
            int start = -1;
            for (int y = 0; y <= page.Height; y++)
            {
                bool ink = y < page.Height && Enumerable.Range(0, page.Width).Any(x => page.GetPixel(x, y).GetBrightness() < 0.5f);
                if (ink && start < 0)
                    start = y;
                else if (!ink && start >= 0)
                {
                    bands.Add(new[] { start, y });
                    start = -1;
                }
            }
            return bands;
        }

        [Fact]
        public void PrintMarksTheRightAnswersOnlyInTheTeachersVersion()
        {
            QmakeScenario scenario = new QmakeScenario(new QmakeSettings());
            scenario.Title = "Quiz de test";
            ChoiceAnswer choice = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "Capitale de la France ?", QmakeTextFormat.QMAKE_TXT_TEXT).Answer;
            foreach (string city in new[] { "Lyon", "Paris", "Nice" })
                choice.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, city, true, city == "Paris", 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);

            // as the main window sets them (ShowPrintDlg): teacher's version with right answers, examinee's without
            QmakeImportExportQuizParams teacherParams = new QmakeImportExportQuizParams { Scenario = scenario, ExportRightAnswer = true, ExportOptions = true };
            QmakeImportExportQuizParams examineeParams = new QmakeImportExportQuizParams { Scenario = scenario, ExportRightAnswer = false, ExportOptions = false };
            Bitmap teacher = PrintPages(scenario, teacherParams, false).Single();
            Bitmap examinee = PrintPages(scenario, examineeParams, true).Single();

            // title, question, A) Lyon, B) Paris, C) Nice: only the line of Paris differs; each line is compared
            // from its own top, since the bold line may be taller and move the lines after it
            List<int[]> bands = InkBands(teacher);
            List<int[]> examineeBands = InkBands(examinee);
            Assert.Equal(5, bands.Count);
            Assert.Equal(5, examineeBands.Count);
            bool[] differs = bands.Zip(examineeBands, (t, e) => t[1] - t[0] != e[1] - e[0] || Enumerable.Range(0, t[1] - t[0])
                .Any(dy => Enumerable.Range(0, teacher.Width).Any(x => teacher.GetPixel(x, t[0] + dy) != examinee.GetPixel(x, e[0] + dy)))).ToArray();
            Assert.Equal(new[] { false, false, false, true, false }, differs);
        }

        [Fact]
        public void PrintBreaksAQuizOfManyQuestionsIntoPagesWithinTheMargins()
        {
            QmakeScenario scenario = SampleScenario();
            for (int i = 0; i < 40; i++)
            {
                ChoiceAnswer choice = (ChoiceAnswer)Add(scenario, QuestionType.QMAKE_MULTIANS, "Question " + i, QmakeTextFormat.QMAKE_TXT_TEXT).Answer;
                choice.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Oui", true, true, 1, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
                choice.NewAnswer(ChoiceAnswerType.QMAKE_ANS_TYPE_RW, "Non", true, false, 0, 0, "", "", QmakeTextFormat.QMAKE_TXT_TEXT);
            }

            List<Bitmap> pages = PrintPages(scenario, new QmakeImportExportQuizParams { Scenario = scenario }, false);

            Assert.True(pages.Count >= 3, pages.Count + " pages");
            foreach (Bitmap page in pages)
            {
                List<int[]> bands = InkBands(page);
                Assert.NotEmpty(bands);
                Assert.True(bands.First()[0] >= 100 && bands.Last()[1] <= 1000 + 2, "ink outside the margins");
            }
        }

        // the text shown by a PDF: the strings of the text operators of each page, one line per Tj/TJ
        private static string PdfText(string fileName)
        {
            StringBuilder text = new StringBuilder();
            PdfReader reader = new PdfReader(fileName);
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                string content = Encoding.GetEncoding("ISO-8859-1").GetString(reader.GetPageContent(page));
                foreach (Match op in Regex.Matches(content, @"(\[(?<s>.*?)\]\s*TJ|(?<s>\((?:\\.|[^\\)])*\))\s*Tj)", RegexOptions.Singleline))
                {
                    foreach (Match s in Regex.Matches(op.Groups["s"].Value, @"\(((?:\\.|[^\\)])*)\)"))
                        text.Append(Regex.Replace(s.Groups[1].Value, @"\\(.)", "$1"));
                    text.Append('\n');
                }
            }
            reader.Close();
            return text.ToString();
        }
    }
}
