/*
 * Renders one quiz question into its own HTML page and JavaScript file. AddQuestion converts the
 * question's texts to HTML and copies its media. One of the Add*Answer methods then builds the
 * type-specific answer renderer and stores it in htmlAnswer. CopyPage fills page_template.html
 * with the markup from GetHtmlDiv. CopyScript fills page_template.js with the answer's generated
 * script blocks. AddQuestion must run first, because the answer builders read PlainTextAlt and
 * QuestionIndex. An answer builder must succeed before GetHtmlDiv or CopyScript runs, since both
 * dereference htmlAnswer. Every file written is appended to quizParams.QuizNamesList.
 */
using Qmake.Model;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Qmake.Engine.Questions
{
  public class QmakeHtmlQuestion : QmakeHtmlBase
  {
    /// <summary>
    /// Set by exactly one Add*Answer call and read when the page markup and script blocks are
    /// produced; null until then.
    /// </summary>
    private QmakeHtmlAnswerBase htmlAnswer;
    private QmakeHtmlSlide htmlSlides;
    /// <summary>
    /// True only for a multiple-choice question flagged as single-answer; GetHtmlDiv uses it to
    /// decide whether the OK button may be omitted.
    /// </summary>
    private bool isSingleAns;

    public string HtmlText { get; set; }
    public string PlainTextAlt { get; set; }
    public string RemarkText { get; set; }
    public string HtmlTextAbove { get; set; }
    public string HtmlTextBelow { get; set; }
    public Question Quest { get; set; }
    public int QuestionIndex { get; set; }

    public QmakeHtmlQuestion(QmakeQuizParams quizParams, QmakeOptions quizOptions, bool questSlide)
      : base(quizParams, quizOptions)
    {
      htmlAnswer = null;
      htmlSlides = null;
      this.questSlide = questSlide;
    }

    public QmakeHtmlAnswerBase Answer { get { return htmlAnswer; } }

    public bool AddQuestion(Question quest, int questIndex)
    {

      Quest = quest;
      QuestionIndex = questIndex;
      // For a QMAKE_MULTIANS question the answer is cast to ChoiceAnswer to read SingleAns; every
      // other type yields false.
      isSingleAns = (quest.Type == QuestionType.QMAKE_MULTIANS) && (quest.Answer as ChoiceAnswer).SingleAns;
      // The sixth argument tags the converted part: 0 here for the main text, then 1, 2 and 3 for
      // the text above, the text below and the remark.
      HtmlText = GetHTML(quest.Text, quest.TextFormat, "class_qst_format text_full_width", quest.Num, 0, 0, quizDir, mediaDir);
      HtmlText = ChooseFromAlternativeSections(HtmlText, false);
      HtmlText = GetHTMLWithMediaTag(quest.MediaObjects, HtmlText, mediaDir);
      // The plain-text form is later embedded in the generated initializer, so it is flattened and
      // escaped by GetPlainText.
      PlainTextAlt = GetPlainText(quest);
      PlainTextAlt = ChooseFromAlternativeSections(PlainTextAlt, true);
      HtmlTextAbove = GetHTML(quest.TextAbove, quest.TextFormat, null, quest.Num, 0, 1, quizDir, mediaDir);
      HtmlTextBelow = GetHTML(quest.TextBelow, quest.TextFormat, null, quest.Num, 0, 2, quizDir, mediaDir);
      RemarkText = GetHTML(quest.Remark, quest.TextFormat, null, quest.Num, 0, 3, quizDir, mediaDir);
      // Every double quote in the remark is backslash-escaped; GetHtmlDiv later places this
      // escaped form in the remark span.
      RemarkText = RemarkText.Replace("\"", "\\\"");
      // The texts are already set when media copying fails, but the false result reports the
      // question as not added.
      if (!CopyMultimedia(quest.MediaObjects, Path.Combine(quizDir, mediaDir)))
      {
        return false;
      }
      return true;
    }

    public bool CopyPage(string exePath, Question quest, string quizTitle, string quizIntroText, string quizEpilogueText,
                         CustomQuestions customQuestions)
    {
      string pagesFolder = Path.Combine(exePath, "pages");
      string pagesFolderDest = Path.Combine(quizDir, "pages");
      try
      {
        string pageTemplatePath = Path.Combine(pagesFolder, "page_template.html");
        string pageTemplateText = ReadText(pageTemplatePath);
        // Pages are numbered from 1 and zero-padded to five digits. For example, QuestionIndex 0
        // gives page 1, "00001", page_00001.html and page_00001.js. PadLeft never truncates, so
        // page 123456 keeps all six digits.
        int page = QuestionIndex + 1;
        string digits = page.ToString().PadLeft(5, '0');
        string pageFileName = string.Format("page_{0}.html", digits);
        string scriptFileName = string.Format("page_{0}.js", digits);
        string scriptDivTag = "";
        string styleDivTag = "";
        // Only custom question types pull in extra files; the links are relative to the pages
        // folder, so they point at the sibling scripts and styles folders.
        if (quest.Type == QuestionType.QMAKE_CUSTOMQST)
        {
          string customName = (quest.Answer as CustomAnswer).Name;
          foreach (string scriptFile in customQuestions.GetScripts(customName))
          {
            scriptDivTag += string.Format(@"<script src='../scripts/{0}'></script>", scriptFile) + Environment.NewLine;
          }
          foreach (string styleFile in customQuestions.GetStyles(customName))
          {
            styleDivTag += string.Format(@"<link rel='stylesheet' href='../styles/{0}'>", styleFile) + Environment.NewLine;
          }
        }
        // HTML fragments
        string quizIntroTextHtml = GetHTML(quizIntroText, QmakeTextFormat.QMAKE_TXT_RTF, null, 0, 0, (int)HtmlPart.Intro, quizDir, mediaDir);
        string quizEpilogueTextHtml = GetHTML(quizEpilogueText, QmakeTextFormat.QMAKE_TXT_RTF, null, 0, 0, (int)HtmlPart.Epilogue, quizDir, mediaDir);
        // Dictionary
        Dictionary<string, string> templateTags = new Dictionary<string, string>
        {
          { "PANEL-BODY", GetHtmlDiv(customQuestions) },
          { "SCRIPT_NAME", scriptFileName },
          { "TEXT_INTRO", quizIntroTextHtml },
          { "TEXT_EPILOGUE", quizEpilogueTextHtml },
          { "QUIZ_QUESTION_NUM", page.ToString() },
          { "CUSTOM_SCRIPTS_FILES", scriptDivTag },
          { "CUSTOM_STYLES_FILES",  styleDivTag },
          { "TEXT_QUIZ_TITLE", quizParams.QuizFileName },
          { "TEXT_QUIZ_DESCRIPTION", quizTitle },
          { "TEXT_QF_VERSION", QuizFaber.Common.Constants.QUIZFABER_SHORT_VERSION },
          { "HTML_LANG", quizParams.GetDefLanguage().Code },
          { "HTML_CHARSET", GetCurrentCharset(quizParams.GetDefLanguage()) },
        };
        // ToDictionary throws on a duplicate key. If a language table entry has the same name as a
        // tag above, the exception reaches the catch and the page is not written.
        templateTags = templateTags.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
        templateTags = templateTags.Concat(GetSoundsDictionary()).ToDictionary(x => x.Key, x => x.Value);
        pageTemplateText = Utility.MultipleReplace(pageTemplateText, templateTags);
        string destFile = Path.Combine(pagesFolderDest, pageFileName);
        WriteText(destFile, pageTemplateText);
        // The written path is recorded so the list of generated files includes this page.
        quizParams.QuizNamesList.Add(destFile);
      }
      catch (Exception ex)
      {
        // Any failure, such as a missing template or a write error, is logged and reported as
        // false rather than propagated.
        LOGS.WriteError(ex);
        return false;
      }
      return true;
    }

    public bool CopyScript(string exePath, Question quest)
    {
      string pagesFolder = Path.Combine(exePath, "pages");
      // The template is read from the program's pages folder, but the filled script goes to the
      // quiz's scripts folder under the same page_NNNNN.js name that CopyPage puts in SCRIPT_NAME.
      string pagesFolderDest = Path.Combine(quizDir, "scripts");
      try
      {
        string pageTemplatePath = Path.Combine(pagesFolder, "page_template.js");
        string pageTemplateText = ReadText(pageTemplatePath);
        int page = QuestionIndex + 1;
        string digits = page.ToString().PadLeft(5, '0');
        string scriptFileName = string.Format("page_{0}.js", digits);
        // Converts minutes to milliseconds, for example 2 to 120000. The int arithmetic is
        // unchecked, so this holds up to 35791 minutes.
        int questTime = quest.TimeToAnswer * 60 * 1000;
        // Dictionary
        Dictionary<string, string> templateTags = new Dictionary<string, string>
        {
          { "TEXT_QF_VERSION", QuizFaber.Common.Constants.QUIZFABER_SHORT_VERSION },
          { "TEXT_QF_EMAIL", QuizFaber.Common.Constants.QUIZFABER_EMAIL },
          { "TEXT_QF_SCRIPT_LICENCE", QuizFaber.Common.Constants.QUIZFABER_SCRIPT_LICENCE },
          { "QUIZ_QUESTION_INDEX", QuestionIndex.ToString() },
          { "QUIZ_QUESTION_TIME", questTime.ToString() },
          { "QUIZ_CODE_GENERATED_DEFINITIONS", htmlAnswer.GetJsBlockDefinition() },
          { "QUIZ_CODE_GENERATED_ON_LOAD", htmlAnswer.GetJsOnLoadBlock() },
          { "QUIZ_CODE_GENERATED_INITQUESTION", htmlAnswer.GetJsInitQuestion() },
          { "QUIZ_CODE_GENERATED_FUNCTIONS", htmlAnswer.GetJsOtherFunctions() },
        };
        templateTags = templateTags.Concat(quizParams.GetDefLanguage().Table).ToDictionary(x => x.Key, x => x.Value);
        pageTemplateText = Utility.MultipleReplace(pageTemplateText, templateTags);
        string destFile = Path.Combine(pagesFolderDest, scriptFileName);
        WriteText(destFile, pageTemplateText);
        quizParams.QuizNamesList.Add(destFile);
      }
      catch (Exception ex)
      {
        LOGS.WriteError(ex);
        return false;
      }
      return true;
    }

    public bool AddChoiceAnswer(Question quest, int questNum)
    {
      // Sorting is enabled if either the question's SortAns or the quiz-wide RandAnswers is set.
      // The item count is passed so the renderer knows how many answers to lay out.
      QmakeHtmlMultiAns answ = new QmakeHtmlMultiAns(quizParams, quizOptions, quest.SortAns | quizOptions.RandAnswers, quest.Answer.Items().Count);
      // ChoiceAnswer
      ChoiceAnswer choiceAns = quest.Answer as ChoiceAnswer;
      answ.AddAnswer(choiceAns, questNum, questSlide);
      answ.AddJsInitQuestion(quest, choiceAns, PlainTextAlt, questNum, QuestionIndex);
      // Of the choice, boolean, open and fill-gap builders, only the choice variant fills the
      // definitions block.
      answ.AddJsDefinitions(quest);
      htmlAnswer = answ;
      return true;
    }

    public bool AddBooleanAnswer(Question quest, int questNum)
    {
      QmakeHtmlBooleanAns answ = new QmakeHtmlBooleanAns(quizParams, quizOptions);
      // BooleanAnswer
      BooleanAnswer boolAns = quest.Answer as BooleanAnswer;
      answ.AddAnswer(boolAns, questNum, questSlide);
      answ.AddJsInitQuestion(quest, boolAns, PlainTextAlt, questNum, QuestionIndex);
      htmlAnswer = answ;
      return true;
    }

    public bool AddOpenAnswer(Question quest, int questNum)
    {
      QmakeHtmlOpenAns answ = new QmakeHtmlOpenAns(quizParams, quizOptions);
      // OpenAnswer
      OpenAnswer openAns = quest.Answer as OpenAnswer;
      // The open answer has no AddAnswer step; its markup comes entirely from its own GetHtmlDiv.
      answ.AddJsInitQuestion(quest, openAns, PlainTextAlt, questNum, QuestionIndex);
      htmlAnswer = answ;
      return true;
    }

    public bool AddCustomTypeAnswer(Question quest, int questNum, CustomQuestions customQuestions)
    {
      QmakeHtmlCustomType answ = new QmakeHtmlCustomType(quizParams, quizOptions);
      // CustomAnswer
      CustomAnswer customAns = quest.Answer as CustomAnswer;
      string customAnsName = customAns.Name;
      // An unknown custom type name returns false and leaves htmlAnswer as it was.
      if (customQuestions.Exist(customAnsName))
      {
        CustomQuestionType custom = customQuestions.Find(customAnsName);
        answ.AddAnswer(customAns, custom, QuestionIndex, questSlide);
        answ.AddJsInitQuestion(quest, customAns, custom, PlainTextAlt, questNum, QuestionIndex);
        // Custom answers receive QuestionIndex for their markup, while the initializer also gets
        // questNum.
        answ.AddJsBlockDefinitions(customAns, questNum, QuestionIndex, custom);
        htmlAnswer = answ;
        return true;
      }
      return false;
    }

    public bool AddFillGapAnswer(Question quest, int questNum)
    {
      QmakeHtmlFillGap answ = new QmakeHtmlFillGap(quizParams, quizOptions);
      // FillGapAnswer
      FillGapAnswer fillGapAns = quest.Answer as FillGapAnswer;
      answ.AddAnswer(fillGapAns, questNum, questSlide);
      answ.AddJsInitQuestion(quest, fillGapAns, PlainTextAlt, questNum, QuestionIndex);
      htmlAnswer = answ;
      return true;
    }

    public bool AddMatchingAnswer(Question quest, int questNum)
    {
      QmakeHtmlMatching answ = new QmakeHtmlMatching(quizParams, quizOptions);
      // MatchingAnswer
      MatchingAnswer matching = quest.Answer as MatchingAnswer;
      answ.AddAnswer(matching, questNum, questSlide);
      answ.AddJsInitQuestion(quest, matching, PlainTextAlt, questNum, QuestionIndex);
      // Matching answers fill all four script slots used by CopyScript: definitions, on-load code,
      // the initializer and the extra functions.
      answ.AddJsBlockDefinitions(QuestionIndex);
      answ.AddJsOnLoadBlock(matching, QuestionIndex);
      answ.AddOtherJsFunctions(matching, QuestionIndex);
      htmlAnswer = answ;
      return true;
    }


    public bool AddSlides(Question quest)
    {
      htmlSlides = new QmakeHtmlSlide(quizParams, quizOptions);
      htmlSlides.AddSlides(quest);
      return true;
    }

    /// <summary>
    /// The body is built in a fixed order: six feedback blocks (success, fail, partially correct,
    /// completed, warning, error), an optional remark, the optional text above, the question text
    /// followed by the answer markup, the optional text below, and finally the OK button. Every
    /// block id is built from its prefix and QuestionIndex, keeping ids unique across pages.
    /// </summary>
    public string GetHtmlDiv(CustomQuestions customQuestions)
    {
      string htmlDiv = "";
      // Message: right
      HtmlNotification messRight = new HtmlNotification(quizParams.GetLocalizedString("LABEL_RIGHT_ANSWER"), TypeOfHtmlNotification.success);
      htmlDiv += messRight.GetHtml("divSuccess", QuestionIndex) + Environment.NewLine;
      // Message: wrong
      HtmlNotification messWrong = new HtmlNotification(quizParams.GetLocalizedString("LABEL_WRONG_ANSWER"), TypeOfHtmlNotification.danger);
      htmlDiv += messWrong.GetHtml("divFail", QuestionIndex) + Environment.NewLine;
      // Message: partially correct
      HtmlNotification messPartiallyCorrect = new HtmlNotification(quizParams.GetLocalizedString("LABEL_PARTIALLY_CORRECT_ANSWER"), TypeOfHtmlNotification.warning);
      htmlDiv += messPartiallyCorrect.GetHtml("divPartiallyCorrect", QuestionIndex) + Environment.NewLine;
      // Message: completed
      HtmlNotification messCompleted = new HtmlNotification(quizParams.GetLocalizedString("LABEL_COMPLETED_ANSWER"), TypeOfHtmlNotification.info);
      htmlDiv += messCompleted.GetHtml("divInfo", QuestionIndex) + Environment.NewLine;
      // Message: warning
      HtmlNotificationWarning messWarning = new HtmlNotificationWarning();
      string labelWarning = quizParams.GetLocalizedString("LABEL_WARNING");
      htmlDiv += messWarning.GetHtml(labelWarning, "divWarning", "idWarningMsg", QuestionIndex) + Environment.NewLine;
      // Message: error
      HtmlNotificationError messError = new HtmlNotificationError();
      string labelError = quizParams.GetLocalizedString("LABEL_ERROR");
      htmlDiv += messError.GetHtml(labelError, "divError", "idErrorMsg", QuestionIndex) + Environment.NewLine;

      // RemarkText
      if (!string.IsNullOrEmpty(RemarkText))
      {
        HtmlNotification messRemark = new HtmlNotification(
          new HtmlTag("span", RemarkText)
          {
            Attributes = new List<HtmlTagAttribute>() { new HtmlTagAttribute() { Name = "class", Value = "class_remarks" } }
          }.GetHtmlTag(), TypeOfHtmlNotification.info);
        htmlDiv += messRemark.GetHtml("divQuestionFeedback", QuestionIndex) + Environment.NewLine;
      }

      // HtmlTextAbove
      if (!string.IsNullOrEmpty(HtmlTextAbove))
      {
        HtmlTag tagText = new HtmlTag("p", HtmlTextAbove) {
          Attributes = new List<HtmlTagAttribute>() {
              new HtmlTagAttribute(){ Name = "class", Value = "class_before_after_qst_format"} }
        };
        htmlDiv += tagText.GetHtmlTag() + Environment.NewLine;
      }

      // HtmlText
      HtmlTag tag = new HtmlTag("p", HtmlText);
      // htmlAnswer must have been set by an Add*Answer call, or this line throws.
      htmlDiv += tag.GetHtmlTag() + htmlAnswer.GetHtmlDiv(QuestionIndex) + Environment.NewLine;

      // HtmlTextBelow
      if (!string.IsNullOrEmpty(HtmlTextBelow))
      {
        HtmlTag tagText = new HtmlTag("p", HtmlTextBelow) {
          Attributes = new List<HtmlTagAttribute>() {
            new HtmlTagAttribute(){ Name = "class", Value = "class_before_after_qst_format"} }
        };
        htmlDiv += tagText.GetHtmlTag() + Environment.NewLine;
      }

      // Confirm button
      if (IsCustomQuestionWithOkButton(customQuestions))
      {
        if (!quizOptions.Questions.NoButtonConfirm ||
          (quizOptions.Questions.NoButtonConfirm && !isSingleAns))
        {
          // This reads the quiz-wide slide option, not the questSlide value passed to the
          // constructor.
          if (quizOptions.Questions.QuestSlide)
          {
            htmlDiv += GetHtmlOkButton() + Environment.NewLine;
          }
          else if (quizOptions.Questions.ConfirmEachQst)
          {
            // The OK button is showed after each question
            htmlDiv += GetHtmlOkButton() + Environment.NewLine;
          }
        }
      }

      return htmlDiv;
    }

    /// <summary>
    /// Returns true for every non-custom question and for custom names not found in
    /// customQuestions. Only a known custom type can turn the button off. Quest must already be set
    /// by AddQuestion.
    /// </summary>
    private bool IsCustomQuestionWithOkButton(CustomQuestions customQuestions)
    {
      if (Quest.Type == QuestionType.QMAKE_CUSTOMQST)
      {
        string customAnsName = (Quest.Answer as CustomAnswer).Name;
        CustomQuestionType custom = customQuestions.Find(customAnsName);
        if(custom != null)
        {
          return custom.IncludeConfirmButton;
        }
      }
      return true;
    }

    private string GetHtmlOkButton()
    {
      string htmlDiv = "";
      // The id idOkButton plus QuestionIndex gives each page's button a distinct id; its click
      // handler comes from GetOnClickOkButton for the same index.
      HtmlTag tag = new HtmlTag("button", "OK")
      {
        Attributes = new List<HtmlTagAttribute>() {
            new HtmlTagAttribute(){ Name = "type", Value = "button"},
            new HtmlTagAttribute(){ Name = "id", Value = "idOkButton" + QuestionIndex.ToString() },
            new HtmlTagAttribute(){ Name = "class", Value = "btn btn-primary" },
            new HtmlTagAttribute(){ Name = "onclick", Value = GetOnClickOkButton(QuestionIndex) } }
      };

      HtmlTag tagPar = new HtmlTag("p", null)
      {
        InnerHtml = tag.GetHtmlTag(),
        Attributes = new List<HtmlTagAttribute>()
         {
            new HtmlTagAttribute(){ Name = "class", Value = "text-center"}
         }
      };
      htmlDiv += tagPar.GetHtmlTag();
      return htmlDiv;
    }

    /// <summary>
    /// Wraps the same body that GetHtmlDiv produces in a panel whose heading reads labelQuestion
    /// followed by numOfQuest, for example "Question 3". numOfQuest also forms the panel id and is
    /// separate from QuestionIndex.
    /// </summary>
    public string GetHtmlDivNoSlide(string labelQuestion, int numOfQuest, CustomQuestions customQuestions)
    {

      HtmlTag tagPanel = new HtmlTag("div")
      {
        Attributes = new List<HtmlTagAttribute>()
          {
            new HtmlTagAttribute(){ Name = "class", Value = "panel panel-primary"},
            new HtmlTagAttribute(){ Name = "id", Value = "idPanel" + numOfQuest.ToString()}
          }
      };

      HtmlTag tagHeaderPanel = new HtmlTag("div")
      {
        Attributes = new List<HtmlTagAttribute>()
          {
            new HtmlTagAttribute(){ Name = "class", Value = "panel-heading"}
          }
      };

      HtmlTag tagBodyPanel = new HtmlTag("div", GetHtmlDiv(customQuestions))
      {
        Attributes = new List<HtmlTagAttribute>()
          {
            new HtmlTagAttribute(){ Name = "class", Value = "panel-body"}
          }
      };

      HtmlTag question = new HtmlTag("b", labelQuestion + " " + numOfQuest.ToString());
      tagHeaderPanel.InnerHtml = question.GetHtmlTag();
      tagPanel.InnerHtml = tagHeaderPanel.GetHtmlTag() + tagBodyPanel.GetHtmlTag();
      return tagPanel.GetHtmlTag();
    }

    /// <summary>
    /// Returns an empty string when the question has no Text. Otherwise PlainText is flattened to
    /// one line by turning newlines, carriage returns and tabs into spaces. Its double quotes are
    /// escaped so it fits inside a JavaScript string literal, and angle brackets become entities
    /// before multimedia tags are removed.
    /// </summary>
    private string GetPlainText(Question question)
    {
      string text = "";
      if (question.Text != null)
      {
        text = question.PlainText;
        text = text.Replace('\n', ' ');
        text = text.Replace('\r', ' ');
        text = text.Replace('\t', ' ');
        text = text.Replace("\"", "\\\"");
        text = text.Replace(">", "&gt;");
        text = text.Replace("<", "&lt;");
        text = RemoveMultimediaTags(text);
      }
      return text;
    }
  }
}
