/*
 * Tests the Common helpers with xUnit: settings saved as JSON and read back, HTML reduced to text,
 * URLs built from host, port, path and query pairs, a log file filtered by level, and a PDF export
 * whose metadata is rewritten into a second file. xUnit makes a new instance for each test, so the
 * constructor gives every test its own temporary folder and Dispose deletes it with all its
 * contents. The log test changes the static logger's level and folder and sets them back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;
using QuizFaber.Common.Export;
using QuizFaber.Common.Utils;
using Xunit;

namespace QuizFaber.Tests.Common
{
    public class CommonTests : IDisposable
    {
        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens, so each test gets a separate folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qftest_" + Guid.NewGuid().ToString("N"));

        public CommonTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive because the tests leave files in the folder, and a
            // non-recursive delete of a folder that is not empty throws.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The settings type for the IniFile round trip holds a scalar and a list, so the test
        /// checks that both survive serialisation.
        /// </summary>
        public class Settings
        {
            public string WorkingDir { get; set; }
            public List<string> Recents { get; set; }
        }

        [Fact]
        public void IniFile_WritesAndReadsBackJson()
        {
            var ini = new IniFile(dir, "QuizFaber");
            Assert.True(ini.WriteFile<Settings>(new Settings { WorkingDir = "/home/prof", Recents = new List<string> { "a.xqz", "b.xqz" } }));
            // The file is named after the second constructor argument with the .ini extension,
            // inside the given folder.
            Assert.True(File.Exists(Path.Combine(dir, "QuizFaber.ini")));

            Settings back = ini.OpenFile<Settings>();
            Assert.Equal("/home/prof", back.WorkingDir);
            Assert.Equal(new[] { "a.xqz", "b.xqz" }, back.Recents);
            // Reading a settings file that does not exist returns null instead of throwing.
            Assert.Null(new IniFile(dir, "missing").OpenFile<Settings>());
        }

        [Fact]
        public void HtmlToText_KeepsTextDropsScriptsAndEntities()
        {
            string text = new HtmlToText().ConvertHtml("<html><head><style>p{}</style><script>var x=1;</script></head><body><p>Caf&eacute; &amp; th&eacute;</p><b>2 &lt; 3</b></body></html>");
            // Style and script contents are dropped and entities are decoded. The paragraph adds a
            // leading newline, and the bold text follows the paragraph text with no separator.
            Assert.Equal("\nCafé & thé2 < 3", text);
        }

        [Fact]
        public void NetUtility_ComposesUrlsWithPortPathAndParameters()
        {
            var pars = new List<Tuple<string, string>> { Tuple.Create("id", "7"), Tuple.Create("name", "a b&c") };
            // Query values are percent-encoded: the space becomes %20 and & becomes %26, so the
            // second value cannot split the query string.
            Assert.Equal("http://localhost:3000/api/quiz?id=7&name=a%20b%26c", NetUtility.ComponeURL("localhost", 3000, "api/quiz", pars));
            // With host "::" and no port, the URL falls back to localhost, and the leading slash
            // of the path is not doubled.
            Assert.Equal("http://localhost/x", NetUtility.ComponeURL("::", (int?)null, "/x"));
            // A host that already has a scheme keeps it, its trailing slash is dropped, and port
            // 443 does not appear in the result.
            Assert.Equal("https://host.example/q", NetUtility.ComponeURL("https://host.example/", (int?)443, "q"));
            // In the four-argument overload with host "::", the third argument supplies the scheme
            // and address, and the port is appended to it.
            Assert.Equal("http://127.0.0.1:8080/q", NetUtility.ComponeURL("::", 8080, "http://127.0.0.1", "q"));
        }

        [Fact]
        public void Logs_WritesFiltersByLevelAndClears()
        {
            // The static logger is pointed at the test folder. The finally block points it back to
            // the temporary folder so later code logs where it expects.
            LOGS.SetLogDir(dir, "test.log");
            string file = Path.Combine(dir, "test.log");
            try
            {
                LOGS.level = DebugLevel.LEVEL_FULL;
                LOGS.WriteLine("prima riga");
                // At LEVEL_ONLY_ERRORS, WriteLine writes nothing, but WriteError still writes its
                // text after the "ERROR :" prefix.
                LOGS.level = DebugLevel.LEVEL_ONLY_ERRORS;
                LOGS.WriteLine("riga nascosta");
                LOGS.WriteError("errore grave");
                string text = File.ReadAllText(file);
                Assert.Contains("prima riga", text);
                Assert.DoesNotContain("riga nascosta", text);
                Assert.Contains("ERROR :errore grave", text);

                // Clearing removes the log file itself rather than emptying it.
                LOGS.ClearLogFile();
                Assert.False(File.Exists(file));
            }
            finally
            {
                LOGS.level = DebugLevel.LEVEL_FULL;
                LOGS.SetLogDir(Path.GetTempPath(), "QuizFaber.log");
            }
        }

        [Fact]
        public void ExportPDF_WritesRowsAndMetadata()
        {
            string file = Path.Combine(dir, "quiz.pdf");
            var pdf = new ExportPDF("serif", "Helvetica", 12);
            Assert.True(pdf.Open(file));
            pdf.WriteRow("Il mio quiz", QmakeExportFontType.TITLE_FONT);
            pdf.NewLine();
            pdf.WriteRow("1) Quanto fa 2+2?");
            pdf.Close();

            string outFile = Path.Combine(dir, "quiz2.pdf");
            // The metadata is written into a new file. The author field comes back as the author
            // and the organisation joined by " @ ".
            Assert.True(ExportPDF.ChangeMetadata(file, outFile, "Titolo", "Matematica", "Mario", "Scuola"));
            var reader = new PdfReader(outFile);
            // Decoding as ASCII is enough here because every string the test searches for is plain
            // ASCII.
            string content = System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1));
            Assert.Contains("Il mio quiz", content);
            Assert.Contains("Quanto fa 2+2?", content);
            Assert.Equal("Titolo", reader.Info["Title"]);
            Assert.Equal("Mario @ Scuola", reader.Info["Author"]);
            reader.Close();
        }
    }
}
