using System;

namespace QuizFaber.Common.Utils.RtfToText
{
    /// <summary>
    /// Riconoscimento dei testi in formato RTF
    /// </summary>
    public static class RtfToText
    {
        /// <summary>
        /// Determina se il testo e' un documento RTF (inizia con "{\rtf")
        /// </summary>
        public static bool IsStringRFTFormat(string text)
        {
            return !string.IsNullOrEmpty(text) && text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal);
        }
    }
}
