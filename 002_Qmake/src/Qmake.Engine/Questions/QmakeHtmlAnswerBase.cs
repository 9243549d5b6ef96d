/*
 * Collects the javascript that one question's answer adds to the generated quiz page and returns
 * each piece as text. A subclass fills the protected fields while it adds its answer, and
 * GetHtmlDiv supplies that answer's markup. The page is then assembled from these getters, which
 * return "" for any piece the subclass never set.
 */
using System;
using System.Collections.Generic;
using Qmake.Model;
using QuizFaber.Model.Quiz;

namespace Qmake.Engine.Questions
{
    /// <summary>
    /// Base delle risposte: HTML della risposta e javascript della domanda
    /// (funzione InitQuestionN, definizioni globali, codice al caricamento, altre funzioni)
    /// </summary>
    public abstract class QmakeHtmlAnswerBase : QmakeHtmlBase
    {
        protected JavascriptFunction jsInitQuestion;
        protected JavascriptCodeBlock jsBlockDefinitions;
        protected JavascriptCodeBlock jsOnLoadBlock;
        /// <summary>
        /// The list starts empty rather than null, so GetJsOtherFunctions can loop over it without
        /// a check.
        /// </summary>
        protected List<JavascriptFunction> jsOtherJsFunctions;

        public QmakeHtmlAnswerBase(QmakeQuizParams quizParams, QmakeOptions quizOptions)
            : base(quizParams, quizOptions)
        {
            jsInitQuestion = null;
            jsBlockDefinitions = null;
            jsOnLoadBlock = null;
            jsOtherJsFunctions = new List<JavascriptFunction>();
        }

        public abstract string GetHtmlDiv(int questIndex);

        public string GetJsBlockDefinition()
        {
            return jsBlockDefinitions != null ? jsBlockDefinitions.GetCodeBlock() : "";
        }

        public string GetJsOnLoadBlock()
        {
            return jsOnLoadBlock != null ? jsOnLoadBlock.GetCodeBlock() : "";
        }

        public string GetJsInitQuestion()
        {
            return jsInitQuestion != null ? jsInitQuestion.GetFunction() : "";
        }

        /// <summary>
        /// Each function is followed by a newline; with no functions the result is "".
        /// </summary>
        public string GetJsOtherFunctions()
        {
            string functions = "";
            foreach (JavascriptFunction fn in jsOtherJsFunctions)
                functions += fn.GetFunction() + Environment.NewLine;
            return functions;
        }
    }
}
