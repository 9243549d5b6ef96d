/*
 * Lists HTML head tag kinds: NONE is 0, so the later members implicitly take 1, 2 and 3.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using QuizFaber.Utils;
using QuizFaber.Layout;


namespace QuizFaber.Questions
{
	public enum HtmlHeadTagType
	{
		NONE = 0,
		CSS_TYPE,
		JS_TYPE,
		OBJ_TYPE
	};
}
