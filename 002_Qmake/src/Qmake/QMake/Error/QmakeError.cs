/*
 * Holds a quiz error code with message, description and argument.
 */
using QuizFaber.Model.Quiz;

namespace Qmake
{
    public class QmakeError
    {
        public QmakeQuizCodeError errorCode;
        public string errMsg;
        public string errDescr;
        public string errArg;
    }
}
