using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using Xunit;

namespace QuizFaber.Tests
{
    public class TextFormatConverterTests
    {
        private static string Squeeze(string s) => string.Join(" ", s.Split(new[] { ' ', '\r', '\n', '\t' }, System.StringSplitOptions.RemoveEmptyEntries));

        [Fact]
        public void Html_ToPlainText_DropsTheTags()
        {
            var converter = new TextFormatConverter("<p>Ciao <b>mondo</b></p>", QmakeTextFormat.QMAKE_TXT_HTML);
            Assert.Equal("Ciao mondo", Squeeze(converter.GetPlainText()));
        }

        [Fact]
        public void Text_ToRtf_AndBack_KeepsTheText()
        {
            string rtf = new TextFormatConverter("Ciao mondo", QmakeTextFormat.QMAKE_TXT_TEXT).GetRTF();
            Assert.StartsWith(@"{\rtf", rtf);
            Assert.Equal("Ciao mondo", Squeeze(new TextFormatConverter(rtf, QmakeTextFormat.QMAKE_TXT_RTF).GetPlainText()));
        }

        [Fact]
        public void Rtf_ToHtml_KeepsTheTextAndTheBold()
        {
            string html = new TextFormatConverter(@"{\rtf1\ansi\deff0 Ciao {\b mondo}}", QmakeTextFormat.QMAKE_TXT_RTF).GetHTML();
            Assert.Contains("Ciao", html);
            Assert.Matches("<(b|strong)[^>]*>mondo</(b|strong)>", html);
        }

        [Fact]
        public void Html_ToRtf_CarriesThePlainText()
        {
            string rtf = new TextFormatConverter("<p>Ciao <i>mondo</i></p>", QmakeTextFormat.QMAKE_TXT_HTML).GetRTF();
            Assert.Equal("Ciao mondo", Squeeze(new TextFormatConverter(rtf, QmakeTextFormat.QMAKE_TXT_RTF).GetPlainText()));
        }

        [Fact]
        public void SameFormat_ReturnsTheTextUnchanged_AndTextGoesIntoHtml()
        {
            Assert.Equal("<p>x</p>", new TextFormatConverter("<p>x</p>", QmakeTextFormat.QMAKE_TXT_HTML).GetHTML());
            Assert.Equal(@"{\rtf1 x}", new TextFormatConverter(@"{\rtf1 x}", QmakeTextFormat.QMAKE_TXT_RTF).GetRTF());
            Assert.Equal("x", new TextFormatConverter("x", QmakeTextFormat.QMAKE_TXT_TEXT).GetPlainText());
            Assert.Contains("Ciao mondo", new TextFormatConverter("Ciao mondo", QmakeTextFormat.QMAKE_TXT_TEXT).GetHTML());
        }
    }
}
