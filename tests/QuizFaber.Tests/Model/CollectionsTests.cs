/*
 * Tests the slide list's name rules and ordering operations, which work by slide name. Also checks
 * that the custom question types return the script and style file names of a named type.
 */
using System.Linq;
using QuizFaber.Model.Questions;
using Xunit;

namespace QuizFaber.Tests
{
    public class SlidesTests
    {
        private static Slides Make(params string[] names)
        {
            var slides = new Slides();
            foreach (var name in names)
                slides.AddSlide(new Slide { Name = name });
            return slides;
        }

        private static string Names(Slides slides) => string.Join(",", slides.Items.Select(s => s.Name));

        [Fact]
        public void AddSlide_RefusesASecondSlideWithTheSameName()
        {
            var slides = Make("a");
            // Names are compared ignoring case, so "A" is refused next to "a" and the list keeps
            // its single slide.
            Assert.False(slides.AddSlide(new Slide { Name = "A" }));
            Assert.Single(slides.Items);
        }

        [Fact]
        public void InsertBefore_PutsTheSlideInFrontOfTheNamedOne()
        {
            var slides = Make("a", "b");
            slides.InsertBefore("b", new Slide { Name = "x" });
            Assert.Equal("a,x,b", Names(slides));
        }

        [Fact]
        public void SwapAndRemove_ChangeTheOrder()
        {
            var slides = Make("a", "b", "c");
            // Swapping a and c turns a,b,c into c,b,a. Removing b leaves c,a, and a second removal
            // of b finds nothing and returns false.
            slides.Swap("a", "c");
            Assert.True(slides.RemoveSlide("b"));
            Assert.False(slides.RemoveSlide("b"));
            Assert.Equal("c,a", Names(slides));
        }
    }

    public class CustomQuestionsTests
    {
        [Fact]
        public void GetScriptsAndStyles_GiveTheFileNamesOfTheNamedType()
        {
            var type = new CustomQuestionType { Name = "drag" };
            type.JsItems.Items.Add(new CustomHeadTag { FileName = "drag.js" });
            type.CssItems.Items.Add(new CustomHeadTag { FileName = "drag.css" });
            var custom = new CustomQuestions();
            custom.AddCustomQuestion(type);

            Assert.True(custom.Exist("drag"));
            Assert.Equal(new[] { "drag.js" }, custom.GetScripts("drag"));
            Assert.Equal(new[] { "drag.css" }, custom.GetStyles("drag"));
            // An unknown type gives an empty sequence rather than null.
            Assert.Empty(custom.GetScripts("other"));
        }
    }
}
