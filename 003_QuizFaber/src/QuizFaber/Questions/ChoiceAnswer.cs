/*
 * Declares the two choice-answer kinds, with fixed values 0 and 1.
 */
using System.Windows.Forms;
using QuizFaber.Utils;


namespace QuizFaber.Questions
{
	public enum ChoiceAnswerType
	{
		QMAKE_ANS_TYPE_PT		= 0,
		QMAKE_ANS_TYPE_RW		= 1
	};
    
}
