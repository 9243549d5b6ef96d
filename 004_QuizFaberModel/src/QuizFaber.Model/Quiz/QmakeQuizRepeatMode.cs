/*
 * Lists three quiz repeat modes, valued zero to two.
 */
namespace QuizFaber.Model.Quiz
{
	public enum QmakeQuizRepeatMode
	{
		QMAKE_NO_REPEAT_QUIZ = 0,
		QMAKE_MAN_REPEAT_QUIZ = 1,
		QMAKE_AUTO_REPEAT_QUIZ = 2
	}
}
