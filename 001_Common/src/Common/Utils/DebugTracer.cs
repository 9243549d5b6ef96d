/*
 * Declares the debug trace levels as an enum.
 */
namespace QuizFaber.Common.Utils
{
	/// <summary>
	/// Values run 0 to 3 in declaration order, so LEVEL_DEBUG is 3.
	/// </summary>
	public enum DebugLevel {LEVEL_FULL = 0, LEVEL_ONLY_WARNINGS_AND_ERRORS, LEVEL_ONLY_ERRORS, LEVEL_DEBUG };
}
