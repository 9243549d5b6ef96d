/*
 * Builds the two pieces an open (free-text) question needs: a generated JavaScript initializer and
 * the HTML text box it reads from. AddJsInitQuestion creates a Question with one Answer, and that
 * Answer takes its comment at runtime from the element with id "comment" plus questionIndex.
 * GetHtmlDiv emits a textarea with that id inside a form. Both calls must receive the same
 * question index, or the script's lookup finds no element.
 */
using Qmake.Model;
using System;
using System.Collections.Generic;

namespace Qmake.Engine.Questions
{
  public class QmakeHtmlOpenAns : QmakeHtmlAnswerBase
  {
    public QmakeHtmlOpenAns(QuizFaber.Model.Quiz.QmakeQuizParams quizParams, QuizFaber.Model.Quiz.QmakeOptions quizOptions)
      : base(quizParams, quizOptions)
    {
    }

    public void AddJsInitQuestion(QuizFaber.Model.Questions.Question quest,
      QuizFaber.Model.Questions.OpenAnswer openAns, string plainTextAlt,
      int questNum, int questionIndex)
    {
      // The function name uses questNum, while the element lookup below uses questionIndex; the
      // two numbers are kept apart.
      jsInitQuestion = new JavascriptFunction("InitQuestion" + questNum.ToString(), "");
      jsInitQuestion.HeadRemark = "Code generated function";

      jsInitQuestion.AddBodyLine("const type = {0}", Enum.GetName(typeof(QuizFaber.Model.Questions.QuestionType), quest.Type));
      jsInitQuestion.AddBodyLine("const questionIndex = {0}", questionIndex.ToString());
      jsInitQuestion.AddBodyLine("var weight = {0}", GetDecodeWeightJsCall(quest.Weight, questNum));
      jsInitQuestion.AddBodyLine("var numOfAnswers = 0");
      jsInitQuestion.AddBodyLine("var question = new Question(type, weight, numOfAnswers)");
      // Empties the answers array so that the one answer pushed below is the only entry.
      jsInitQuestion.AddBodyLine("question.answers.length = 0");
      // The text is placed inside a double-quoted JavaScript literal, so plainTextAlt must already
      // have its double quotes escaped and no line breaks.
      jsInitQuestion.AddBodyLine("question.shortTextQuestion = \"{0}\"", plainTextAlt);
      jsInitQuestion.AddBodyLine("var comment = $('#comment' + questionIndex).val()");
      jsInitQuestion.AddBodyLine("var answer = new Answer(0,0,1,0,comment)");
      jsInitQuestion.AddBodyLine("question.answers.push(answer)");
      jsInitQuestion.AddBodyLine("return question");
    }

    public override string GetHtmlDiv(int questIndex)
    {
      HtmlTag tagForm = new HtmlTag("form");
      HtmlTag tagDiv = new HtmlTag("div");
      tagDiv.Attributes = new List<HtmlTagAttribute>();
      tagDiv.Attributes.Add(new HtmlTagAttribute() { Name = "class", Value = "form-group" });
      HtmlTag tagLabel = new HtmlTag("label");
      tagLabel.Attributes = new List<HtmlTagAttribute>();
      // The label's "for" and the textarea's id share the value "comment" plus the index, which
      // ties the label to the box.
      tagLabel.Attributes.Add(new HtmlTagAttribute() { Name = "for", Value = "comment" + questIndex.ToString() });
      HtmlTag tagText = new HtmlTag("textarea");
      tagText.Attributes = new List<HtmlTagAttribute>();
      tagText.Attributes.Add(new HtmlTagAttribute() { Name = "class", Value = "form-control" });
      tagText.Attributes.Add(new HtmlTagAttribute() { Name = "rows", Value = "5" });
      tagText.Attributes.Add(new HtmlTagAttribute() { Name = "id", Value = "comment" + questIndex.ToString() });

      tagDiv.InnerHtml = tagLabel.GetHtmlTag() + tagText.GetHtmlTag();
      tagForm.InnerHtml = tagDiv.GetHtmlTag();
      return tagForm.GetHtmlTag();
    }
  }
}
