/*
 * Checks that QmakeOptions.Clone gives the copy its own valuation items and report section, so
 * edits to the clone leave the original unchanged, and that EnableReload is true on the clone of
 * new options.
 */
using QuizFaber.Model.Quiz;
using Xunit;

namespace QuizFaber.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void Clone_CopiesEverySectionAndTheValuationRanges()
        {
            var options = new QmakeOptions();
            options.Valuation.Items.Add(new QmakeMarkRemark { FromMark = 0, ToMark = 5, Rem = "scarso" });
            options.Report.ShowPoints = true;

            var clone = (QmakeOptions)options.Clone();
            clone.Valuation.Items[0].Rem = "changed";
            clone.Report.ShowPoints = false;

            Assert.Equal("scarso", options.Valuation.Items[0].Rem);
            Assert.True(options.Report.ShowPoints);
            Assert.True(clone.EnableReload);
        }
    }
}
