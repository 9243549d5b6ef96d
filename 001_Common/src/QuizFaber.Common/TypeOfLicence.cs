/*
 * Two licence kinds, each with a display name in its Description attribute.
 */
using System.ComponentModel;

namespace QuizFaber.Common
{
    public enum TypeOfLicence
    {
        [Description("Freeware")]
        FREEWARE = 0,
        [Description("Commercial")]
        COMMERCIAL = 1
    }
}
