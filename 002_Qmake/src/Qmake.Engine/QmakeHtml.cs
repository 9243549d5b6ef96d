/*
 * Declares the error codes a quiz build can report, starting with NONE.
 */
namespace Qmake
{
    public enum QmakeQuizCodeError
    {
        NONE,
        QMAKE_HTML_NO_MAKE
    }
}
