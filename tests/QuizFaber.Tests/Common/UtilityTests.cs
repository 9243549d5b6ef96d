/*
 * Checks Utility's static helpers, together with XXTea and ExportRTF. It covers conversions
 * between text, RTF and HTML, token replacement, packed colours, shuffling, spreadsheet column
 * names, an encryption round trip and an RTF export read back as text. Each test builds its own
 * inputs, and the only file is a temporary one deleted before the assertions run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuizFaber.Common.Export;
using QuizFaber.Common.Security;
using QuizFaber.Common.Utils;
using Xunit;

namespace QuizFaber.Tests.Common
{
    public class UtilityTests
    {
        [Fact]
        public void TextRtfHtml_ConversionsKeepTheText()
        {
            string rtf = Utility.TextToRtfBasic("Città di Roma\nseconda riga");
            Assert.StartsWith("{\\rtf1", rtf);
            // Line endings and surrounding whitespace are normalised before comparing. The
            // accented à must survive the round trip through RTF.
            Assert.Equal("Città di Roma\nseconda riga", Utility.RtfToTextBasic(rtf).Replace("\r\n", "\n").Trim());
            Assert.Equal("A\nB", Utility.RtfToTextBasic(@"{\rtf1\ansi A\line B}").Trim());
            // Input that does not start as RTF comes back unchanged.
            Assert.Equal("testo semplice", Utility.RtfToTextBasic("testo semplice"));

            Assert.True(Utility.RtfToHTML(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Uno {\b due}\par}", out string html));
            Assert.Contains("Uno", html);
            // Either <b> or <strong> is accepted for the bold group.
            Assert.Matches("<(b|strong)>due</(b|strong)>", html);

            Assert.True(Utility.TextToHTML("a < b\nc", out string html2));
            // The < is escaped as an entity and the newline becomes a <br tag, whatever form the
            // tag closes with.
            Assert.Contains("a &lt; b<br", html2);
        }

        [Fact]
        public void MultipleReplace_ReplacesKnownTokensOnly()
        {
            var values = new Dictionary<string, string> { { "QUIZ", "Storia" }, { "QUIZ_NUM", "3" } };
            // Only keys of the dictionary are replaced. {QUIZ} is not matched inside {QUIZ_NUM},
            // and the unknown {OTHER} stays as written.
            Assert.Equal("Storia (3) {OTHER}", Utility.MultipleReplace("{QUIZ} ({QUIZ_NUM}) {OTHER}", values));
        }

        [Fact]
        public void Colors_PackAsColorrefAndPrintAsHtml()
        {
            ulong c = Utility.RGB(255, 128, 1);
            // The colour is packed with red in the low byte: 255, 128, 1 gives 0x0180FF.
            // GetHTMLColor writes the components back in the order red, green, blue.
            Assert.Equal(0x0180FFUL, c);
            Assert.Equal(new[] { 255, 128, 1 }, new[] { Utility.Red(c), Utility.Green(c), Utility.Blue(c) });
            Assert.Equal("#FF8001", Utility.GetHTMLColor(c));
        }

        [Fact]
        public void SwapElements_IsAPermutation()
        {
            int[] input = Enumerable.Range(0, 50).ToArray();
            int[] output = Utility.SwapElements(input);
            Assert.Equal(input, output.OrderBy(n => n));
            // With 50 elements, a shuffle that returns the original order is very unlikely, so
            // this assertion catches a shuffle that does nothing.
            Assert.NotEqual(input, output);
        }

        [Fact]
        public void ColumnNames_ConvertBothWays()
        {
            // Columns count from zero: A is 0, and AB is 26 + 1 = 27.
            Assert.Equal(0, Utility.ColumnNumberFromString("A"));
            Assert.Equal(27, Utility.ColumnNumberFromString("AB"));
            Assert.Equal("AB", Utility.ColumnStringFromNumber(27));
        }

        [Fact]
        public void XXTea_RoundTripsAndRejectsAnotherKey()
        {
            string cipher = XXTea.Encrypt("Risposta: è giusta!", "0123456789abcdef");
            Assert.NotEqual("Risposta: è giusta!", cipher);
            Assert.Equal("Risposta: è giusta!", XXTea.Decrypt(cipher, "0123456789abcdef"));
            // Decrypting with a different key must not return the plaintext.
            Assert.NotEqual("Risposta: è giusta!", XXTea.Decrypt(cipher, "another password"));
        }

        [Fact]
        public void ExportRTF_WritesAFileThatReadsBack()
        {
            string file = Path.GetTempFileName();
            var rtf = new ExportRTF("swiss", "Arial", 12);
            Assert.True(rtf.Open(file));
            rtf.WriteRow("Il mio quiz", QmakeExportFontType.TITLE_FONT);
            rtf.NewLine();
            // The braces must be escaped in the RTF and must come back as literal braces after
            // conversion to text.
            rtf.WriteRow("1) Quanto fa {2+2}?");
            rtf.Close();

            string text = Utility.RtfToTextBasic(File.ReadAllText(file));
            File.Delete(file);
            Assert.Contains("Il mio quiz", text);
            Assert.Contains("1) Quanto fa {2+2}?", text);
        }
    }
}
