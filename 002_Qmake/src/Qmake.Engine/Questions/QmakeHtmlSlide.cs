/*
 * Turns a question's slides into page entries and copies the files those slides use into the quiz
 * media folder. AddSlides records one HtmlSlidePage per slide, in order, then calls CopySlideFiles
 * for the same question. An external slide stores a mediaDir-relative path and a link type. Any
 * other slide stores HTML converted from its text.
 */
using QuizFaber.Common.Utils;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using System;
using System.Collections.Generic;
using System.IO;

namespace Qmake.Engine.Questions
{
    public class HtmlSlidePage
    {
        public string TextHtml { get; set; }
        /// <summary>
        /// 0 for converted text or an unrecognised external file, 1 for an image, 2 for HTML and 3
        /// for PDF, following the checks in AddSlides.
        /// </summary>
        public int LinkType { get; set; }

        public HtmlSlidePage(){}
    }

    public class QmakeHtmlSlide : QmakeHtmlBase
    {
        private List<HtmlSlidePage> htmlSlidePages;

        public QmakeHtmlSlide(QmakeQuizParams quizParams, QmakeOptions quizOptions) : base(quizParams, quizOptions)
        {
            htmlSlidePages = new List<HtmlSlidePage>();
        }

        public void AddSlides(Question quest)
        {
            int i = 0;
            foreach (Slide item in quest.QuestionSlides.Items)
            {
                HtmlSlidePage thisSlide = new HtmlSlidePage();
                thisSlide.LinkType = 0;
                if (item.IsExternal)
                {
                    // External slides keep only the file name, joined to mediaDir with "/", which
                    // matches where CopySlideFiles puts the file.
                    thisSlide.TextHtml = mediaDir + "/" + Path.GetFileName(item.HtmlFileName);
                    if (Utility.IsRecognisedImageFile(item.HtmlFileName))
                        thisSlide.LinkType = 1;
                    else if (Utility.IsHTML(item.HtmlFileName))
                        thisSlide.LinkType = 2;
                    else if (Utility.IsPDF(item.HtmlFileName))
                        thisSlide.LinkType = 3;
                }
                else
                {
                    // HtmlPart.Slide + i gives each slide of a question its own part number, e.g.
                    // the third slide uses Slide + 2.
                    thisSlide.TextHtml = GetHTML(item.Text, item.TextFormat, null, quest.Num, 0, (int)HtmlPart.Slide + i, quizDir, mediaDir);
                    thisSlide.LinkType = 0;
                }
                i++;
                htmlSlidePages.Add(thisSlide);
            }
            CopySlideFiles(quest);
        }

        /// <summary>
        /// Copies each collected file into quizDir/mediaDir under its own file name. It returns
        /// false at the first failed copy, leaving earlier copies in place.
        /// </summary>
        private bool CopySlideFiles(Question quest)
        {
            foreach (string sourceFileName in GetSlideFileNames(quest))
            {
                string destinationFileName = Path.Combine(Path.Combine(quizDir, mediaDir), Path.GetFileName(sourceFileName));
                if (!Utility.CopyFile(sourceFileName, destinationFileName))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Gathers the external slide file, the speech file and the document file for each slide. A
        /// document is added whenever Doc.LinkName is non-empty, and the path taken is
        /// Doc.DocFileName.
        /// </summary>
        private List<string> GetSlideFileNames(Question quest)
        {
            List<string> myList = new List<string>();
            foreach (Slide item in quest.QuestionSlides.Items)
            {
                if (item.IsExternal && !String.IsNullOrEmpty(item.HtmlFileName))
                    myList.Add(item.HtmlFileName);
                if (!String.IsNullOrEmpty(item.SpeechFileName))
                    myList.Add(item.SpeechFileName);
                if (!String.IsNullOrEmpty(item.Doc.LinkName))
                    myList.Add(item.Doc.DocFileName);
            }
            return myList;
        }
    }
}
