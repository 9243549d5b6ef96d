/*
 * Top or bottom position; zero, the default value, is TOP.
 */
namespace SelleDor.Model.Quiz.Options
{
    public enum QmakePositionType
    {
        TOP = 0,
        BOTTOM = 1
    }
}
