/*
 * Declares the four HTML notification kinds, each named in lowercase.
 */
namespace Qmake.Model
{
    public enum TypeOfHtmlNotification
    {
        info,
        success,
        danger,
        warning
    }
}
