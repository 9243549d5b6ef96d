/*
 * Names two generation modes: full output, or output without valuation.
 */
namespace Qmake
{
    public enum GenerationType
    {
        FULL, WITH_NO_VALUATION
    };
}
