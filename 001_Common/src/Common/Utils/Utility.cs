using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using QuizFaber.Common.Extensions;
using QuizFaber.Common.Processes;

namespace QuizFaber.Common.Utils
{
    /// <summary>
    /// Funzioni di utilita' generali: colori, conversioni di testo (RTF, HTML, testo semplice),
    /// file e cartelle, numeri casuali, ambiente di esecuzione.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Caratteri usati per le password generate (solo lettere e cifre: la password finisce in codice JavaScript)
        /// </summary>
        private const string PASSWORD_CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Indirizzo per le donazioni PayPal
        /// </summary>
        private const string PAYPAL_DONATE_URL = "https://www.paypal.com/cgi-bin/webscr";

        private static readonly string[] IMAGE_EXTENSIONS = { ".bmp", ".gif", ".jpg", ".jpeg", ".jpe", ".png", ".tif", ".tiff", ".ico", ".svg", ".webp" };
        private static readonly string[] HTML_EXTENSIONS = { ".htm", ".html", ".xhtml", ".shtml" };

        private static readonly Random rnd = new Random();
        private static readonly object rndLock = new object();

        #region ENVIRONMENT

        /// <summary>
        /// Versione del programma mostrata all'utente (es. "4.0 build 20")
        /// </summary>
        public static string QuizFaberVersion
        {
            get
            {
                if (string.IsNullOrEmpty(Constants.QUIZFABER_SUBVERSION))
                {
                    return Constants.QUIZFABER_VERSION;
                }
                return Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION;
            }
        }

        /// <summary>
        /// Nome della lingua (come in qmakelang.xml) usata di default nei quiz generati,
        /// scelta in base alla cultura dell'interfaccia.
        /// </summary>
        public static string QuizFaberDefLanguageForHTML
        {
            get
            {
                switch (Constants.QUIZFABER_CULTURE)
                {
                    case "it":
                        return "italiano";
                    case "fr":
                        return "francais";
                    default:
                        return "english";
                }
            }
        }

        /// <summary>
        /// True if the program runs under the Mono runtime.
        /// </summary>
        public static bool IsRunningOnMono()
        {
            // The Mono.Runtime type exists only when running under Mono.
            return Type.GetType("Mono.Runtime") != null;
        }

        /// <summary>
        /// Folders listed in the PATH environment variable.
        /// </summary>
        public static List<string> GetEnvironmentPaths()
        {
            List<string> paths = new List<string>();
            try
            {
                string envPath = Environment.GetEnvironmentVariable("PATH");
                if (!string.IsNullOrEmpty(envPath))
                {
                    foreach (string p in envPath.Split(Path.PathSeparator))
                    {
                        // Surrounding spaces and quotes are removed. Duplicates are compared
                        // case-sensitively, and the first one found is kept.
                        string path = p.Trim().Trim('"');
                        if (path.Length > 0 && !paths.Contains(path))
                        {
                            paths.Add(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return paths;
        }

        /// <summary>
        /// True if at least one printer is installed.
        /// </summary>
        public static bool ExistPrinters()
        {
            try
            {
                // Any error while listing printers counts as no printers.
                return PrinterSettings.InstalledPrinters.Count > 0;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// True if a process with the given name is running.
        /// </summary>
        public static bool CheckProcessRunning(string processName)
        {
            return ProcessHelper.CheckProcessRunning(processName);
        }

        /// <summary>
        /// Apre nel browser la pagina PayPal per una donazione a QuizFaber.
        /// </summary>
        /// <param name="itemName">Descrizione della donazione mostrata da PayPal</param>
        public static bool DonatePayPal(string itemName)
        {
            // Each value is URL-escaped. A null itemName is replaced by the program name.
            string url = PAYPAL_DONATE_URL + "?cmd=_donations"
                + "&business=" + Uri.EscapeDataString(Constants.PAYPAL_EMAIL)
                + "&item_name=" + Uri.EscapeDataString(itemName ?? Constants.QUIZFABER_NAME)
                + "&currency_code=EUR";
            return ProcessHelper.OpenDocument(url);
        }

        #endregion

        #region URL

        public static string ComponeURL(string address, int? port, string path = null, List<Tuple<string, string>> getParameters = null)
        {
            return NetUtility.ComponeURL(address, port, path, getParameters);
        }

        public static string ComponeURL(string address, int port, string defaultAddress, string path = null, List<Tuple<string, string>> getParameters = null)
        {
            return NetUtility.ComponeURL(address, port, defaultAddress, path, getParameters);
        }

        #endregion

        #region COLORS

        /// <summary>
        /// Colore nel formato Win32 COLORREF (0x00BBGGRR)
        /// </summary>
        public static ulong RGB(int red, int green, int blue)
        {
            // Each component keeps only its low 8 bits. Example: RGB(255, 128, 0) = 0x008000FF...
            // 0x0080FF, which is 33023.
            uint r = (uint)(red & 0xFF);
            uint g = (uint)(green & 0xFF);
            uint b = (uint)(blue & 0xFF);
            return r | (g << 8) | (b << 16);
        }

        public static int Red(ulong color)
        {
            return (int)(color & 0xFF);
        }

        public static int Green(ulong color)
        {
            return (int)((color >> 8) & 0xFF);
        }

        public static int Blue(ulong color)
        {
            return (int)((color >> 16) & 0xFF);
        }

        /// <summary>
        /// Colore COLORREF in formato HTML/CSS "#RRGGBB"
        /// </summary>
        public static string GetHTMLColor(ulong color)
        {
            // The order is reversed from the COLORREF layout: 0x0080FF gives "#FF8000".
            return string.Format("#{0:X2}{1:X2}{2:X2}", Red(color), Green(color), Blue(color));
        }

        #endregion

        #region RANDOM

        /// <summary>
        /// Returns a copy of the array with the elements in random order.
        /// </summary>
        public static int[] SwapElements(int[] elements)
        {
            if (elements == null)
            {
                return null;
            }
            return elements.Shuffle().ToArray();
        }

        /// <summary>
        /// Returns the numbers 0..count-1 in random order (each one once), as bytes:
        /// callers use them as positions into a 256 elements array.
        /// </summary>
        public static byte[] GetRandomInt(int count)
        {
            // Zero or a negative count gives an empty array.
            if (count <= 0)
            {
                return new byte[0];
            }
            // 256 is allowed and gives every value from 0 to 255 once.
            if (count > 256)
            {
                throw new ArgumentOutOfRangeException("count", "At most 256 distinct values fit in a byte");
            }
            return Enumerable.Range(0, count).Shuffle().Select(n => (byte)n).ToArray();
        }

        /// <summary>
        /// Random password of letters and digits, with length between minLength and maxLength.
        /// </summary>
        public static string GeneratePassword(int minLength, int maxLength)
        {
            // The lengths are adjusted rather than rejected: minimum at least 1, and maximum at
            // least the minimum.
            if (minLength < 1)
            {
                minLength = 1;
            }
            if (maxLength < minLength)
            {
                maxLength = minLength;
            }

            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // The length range is inclusive at both ends. Example: min 6, max 8 gives
                // GetSecureRandom(rng, 3) in 0..2, so the length is 6, 7 or 8.
                int length = minLength + GetSecureRandom(rng, maxLength - minLength + 1);
                StringBuilder sb = new StringBuilder(length);
                for (int i = 0; i < length; i++)
                {
                    sb.Append(PASSWORD_CHARS[GetSecureRandom(rng, PASSWORD_CHARS.Length)]);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Numero casuale uniforme in [0, max)
        /// </summary>
        private static int GetSecureRandom(RNGCryptoServiceProvider rng, int max)
        {
            // With max 0 or 1 the only possible result is 0, and skipping the loop avoids a modulo
            // by zero.
            if (max <= 1)
            {
                return 0;
            }
            byte[] buffer = new byte[4];
            // Rejection sampling: only values below the largest multiple of max are kept, so every
            // residue is equally likely. Example with max = 62: uint.MaxValue % 62 = 3, limit =
            // 4294967292 = 62 × 69273666, so the 3 top values are drawn again and each result has
            // 69273666 sources.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            }
            while (value >= limit);
            return (int)(value % (uint)max);
        }

        #endregion

        #region STRINGS

        public static string FirstCharToUpper(string input)
        {
            return StringExtensions.FirstCharToUpper(input);
        }

        /// <summary>
        /// Sostituisce in un colpo solo tutti i segnaposto del testo.
        /// Ogni chiave del dizionario viene cercata racchiusa tra i delimitatori
        /// (di default "{KEY}"); con delimitatori "" le chiavi sono cercate cosi' come sono.
        /// I valori inseriti non vengono a loro volta sostituiti.
        /// </summary>
        /// <param name="text">Testo (template)</param>
        /// <param name="values">Chiave → valore</param>
        /// <param name="delimiters">"" = nessuno; 1 carattere = stesso prima e dopo; 2 caratteri = apertura e chiusura</param>
        public static string MultipleReplace(string text, Dictionary<string, string> values, string delimiters = "{}")
        {
            if (string.IsNullOrEmpty(text) || values == null || values.Count == 0)
            {
                return text;
            }

            string open = "";
            string close = "";
            if (!string.IsNullOrEmpty(delimiters))
            {
                // One character serves as both opening and closing delimiter ("%" gives "%KEY%").
                // With more than two characters only the first and last are used.
                open = delimiters.Substring(0, 1);
                close = delimiters.Substring(delimiters.Length - 1, 1);
            }

            Dictionary<string, string> tokens = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> kv in values)
            {
                // An empty key is skipped. With empty delimiters it would add an empty alternative
                // that matches at every position.
                if (!string.IsNullOrEmpty(kv.Key))
                {
                    tokens[open + kv.Key + close] = kv.Value ?? "";
                }
            }
            // This happens when every key was null or empty.
            if (tokens.Count == 0)
            {
                return text;
            }

            // le chiavi piu' lunghe prima, cosi' "{A_B}" non viene preso come "{A"
            string pattern = string.Join("|", tokens.Keys.OrderByDescending(k => k.Length).Select(k => Regex.Escape(k)));
            // This is a single pass over the original text, so a value that itself contains
            // "{KEY}" is inserted literally. The lookup cannot miss because every match is one of
            // the token strings, compared ordinally.
            return Regex.Replace(text, pattern, m => tokens[m.Value]);
        }

        /// <summary>
        /// Escapes a string to be placed inside a JavaScript string literal
        /// (delimited by ' or "), also inside a script tag.
        /// </summary>
        public static string GetJSStringValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            StringBuilder sb = new StringBuilder(value.Length + 16);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    // U+2028 and U+2029 are line terminators in older JavaScript, and a raw one
                    // ends the string literal.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    // Only "</" is escaped, as "<\/". A '/' anywhere else is valid in a JavaScript
                    // string and is copied as is.
                    case '/':
                        // "</script>" chiuderebbe il tag script
                        if (i > 0 && value[i - 1] == '<')
                        {
                            sb.Append("\\/");
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                    default:
                        if (c < 0x20)
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Durata in secondi come stringa: "mm:ss" (o "h:mm:ss") con i secondi, altrimenti "hh:mm".
        /// </summary>
        public static string GetTimeStringFromSec(int seconds, bool showSeconds)
        {
            if (seconds < 0)
            {
                seconds = 0;
            }
            // Example: 3725 s is 1 h, 2 min, 5 s. That gives "1:02:05" with seconds and "01:02"
            // without. Leftover seconds are dropped, not rounded, and hours have no upper limit.
            int hours = seconds / 3600;
            int minutes = (seconds % 3600) / 60;
            int secs = seconds % 60;

            if (showSeconds)
            {
                if (hours > 0)
                {
                    return string.Format("{0}:{1:00}:{2:00}", hours, minutes, secs);
                }
                return string.Format("{0:00}:{1:00}", minutes, secs);
            }
            return string.Format("{0:00}:{1:00}", hours, minutes);
        }

        /// <summary>
        /// Numero (0-based) della colonna in stile Excel: "A" → 0, "B" → 1, "AA" → 26. -1 se non valida.
        /// </summary>
        public static int ColumnNumberFromString(string column)
        {
            if (string.IsNullOrEmpty(column))
            {
                return -1;
            }
            string s = column.Trim().ToUpperInvariant();
            if (s.Length == 0)
            {
                return -1;
            }

            int number = 0;
            foreach (char c in s)
            {
                if (c < 'A' || c > 'Z')
                {
                    return -1;
                }
                // Bijective base 26 where A = 1 and Z = 26, with 1 subtracted at the end. Example:
                // "AB" gives 1 × 26 + 2 = 28, so 27.
                number = number * 26 + (c - 'A' + 1);
            }
            return number - 1;
        }

        /// <summary>
        /// Nome della colonna in stile Excel da un numero 0-based: 0 → "A", 1 → "B", 26 → "AA".
        /// </summary>
        public static string ColumnStringFromNumber(int number)
        {
            if (number < 0)
            {
                return "";
            }
            string s = "";
            // The inverse of ColumnNumberFromString. Example: 27 gives n = 28, rem 1 ('B'), then n
            // = 1, rem 0 ('A'), so "AB".
            int n = number + 1;
            while (n > 0)
            {
                int rem = (n - 1) % 26;
                s = (char)('A' + rem) + s;
                n = (n - 1) / 26;
            }
            return s;
        }

        /// <summary>
        /// Controllo sintattico di base del codice JavaScript: stringhe (' " `) e commenti chiusi,
        /// parentesi ( ) [ ] { } bilanciate.
        /// </summary>
        /// <param name="code">Il codice</param>
        /// <param name="error">Descrizione del primo errore trovato (con la riga), altrimenti ""</param>
        public static bool CheckJavascriptValidity(string code, out string error)
        {
            error = "";
            code = code ?? "";
            Stack<Tuple<char, int>> brackets = new Stack<Tuple<char, int>>();
            int line = 1;
            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];
                char next = i + 1 < code.Length ? code[i + 1] : '\0';
                if (c == '\n')
                {
                    line++;
                }
                else if (c == '/' && next == '/')
                {
                    // When there is no newline the comment runs to the end of the code. Otherwise
                    // the loop's i++ steps past the newline, which is why the line is counted
                    // here.
                    i = code.IndexOf('\n', i);
                    if (i < 0)
                        break;
                    line++;
                }
                else if (c == '/' && next == '*')
                {
                    int end = code.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    if (end < 0)
                        return JsError(line, "unterminated comment", out error);
                    line += code.Substring(i, end - i).Count(x => x == '\n');
                    i = end + 1;
                }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    int startLine = line;
                    // fino alla chiusura; '\' salta il carattere seguente, a capo solo nei template
                    for (i++; i < code.Length && code[i] != c; i++)
                    {
                        // A backslash skips the following character, even a newline. A skipped
                        // newline is still counted by the check below.
                        if (code[i] == '\\')
                            i++;
                        else if (code[i] == '\n' && c != '`')
                            break;
                        if (i < code.Length && code[i] == '\n')
                            line++;
                    }
                    // Reaching the end, or an unescaped newline in a ' or " string, leaves i not
                    // on the closing quote. The error reports the line where the string began.
                    if (i >= code.Length || code[i] != c)
                        return JsError(startLine, "unterminated string", out error);
                }
                else if ("([{".IndexOf(c) >= 0)
                {
                    brackets.Push(Tuple.Create(c, line));
                }
                else if (")]}".IndexOf(c) >= 0)
                {
                    // A closer matches only if it sits at the same index in ")]}" as the opener at
                    // the top of the stack does in "([{".
                    if (brackets.Count == 0 || "([{".IndexOf(brackets.Peek().Item1) != ")]}".IndexOf(c))
                        return JsError(line, "unexpected '" + c + "'", out error);
                    brackets.Pop();
                }
            }
            if (brackets.Count > 0)
                return JsError(brackets.Peek().Item2, "'" + brackets.Peek().Item1 + "' is never closed", out error);
            return true;
        }

        private static bool JsError(int line, string message, out string error)
        {
            error = "Line " + line + ": " + message;
            return false;
        }

        #endregion

        #region TEXT CONVERSIONS

        /// <summary>
        /// Testo semplice contenuto in un documento RTF (senza formattazione, tabelle di font/colori, immagini).
        /// Se il testo non e' RTF viene restituito cosi' com'e'.
        /// </summary>
        public static string RtfToTextBasic(string rtf)
        {
            if (string.IsNullOrEmpty(rtf))
            {
                return "";
            }
            if (!IsRtf(rtf))
            {
                return rtf;
            }
            try
            {
                // RTF -> HTML (RtfPipe) -> testo; ogni paragrafo (e ogni \line) inizia con "\n"
                string html = Regex.Replace(RtfPipe.Rtf.ToHtml(rtf), @"<br\s*/?>", "<p></p>");
                // TrimStart removes every leading newline, including empty paragraphs at the top
                // of the document.
                return new HtmlToText().ConvertHtml(html).TrimStart('\n');
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            // On a conversion error the result is empty, not the original text.
            return "";
        }

        /// <summary>
        /// Documento RTF con il testo dato (font Arial 10).
        /// </summary>
        public static string TextToRtfBasic(string text)
        {
            return BuildRtf(text, null, Color.Empty, Color.Empty);
        }

        /// <summary>
        /// Documento RTF con il testo dato, nel font e nei colori di testo e di sfondo dati.
        /// </summary>
        public static string TextToRtfBasic(string text, Font font, Color fkColor, Color bkColor)
        {
            return BuildRtf(text, font, fkColor, bkColor);
        }

        /// <summary>
        /// Converte un documento RTF in HTML (RtfPipe). Un testo non RTF viene convertito come testo semplice.
        /// </summary>
        public static bool RtfToHTML(string rtf, out string html)
        {
            html = "";
            if (string.IsNullOrEmpty(rtf))
            {
                return true;
            }
            if (!IsRtf(rtf))
            {
                return TextToHTML(rtf, out html);
            }
            try
            {
                html = RtfPipe.Rtf.ToHtml(rtf);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Converte un testo semplice in HTML: caratteri speciali codificati e a capo come &lt;br /&gt;.
        /// </summary>
        public static bool TextToHTML(string text, out string html)
        {
            html = "";
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            try
            {
                string encoded = WebUtility.HtmlEncode(text);
                // Encoding comes first so the inserted <br /> is not escaped. CR LF and lone CR
                // are normalised first so that each line break gives exactly one <br />.
                html = encoded.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />" + Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Rende un testo HTML indipendente dalla codifica: i caratteri non ASCII
        /// diventano riferimenti numerici (&amp;#NNN;), il markup resta invariato.
        /// </summary>
        public static bool HTMLToHTML(string html, out string htmlOut)
        {
            htmlOut = "";
            if (string.IsNullOrEmpty(html))
            {
                return true;
            }
            try
            {
                StringBuilder sb = new StringBuilder(html.Length + 32);
                for (int i = 0; i < html.Length; i++)
                {
                    char c = html[i];
                    // ASCII, including markup and existing entities, passes through unchanged.
                    if (c < 0x80)
                    {
                        sb.Append(c);
                    }
                    else if (char.IsHighSurrogate(c) && i + 1 < html.Length && char.IsLowSurrogate(html[i + 1]))
                    {
                        // A surrogate pair becomes one reference to the full code point. Example:
                        // U+1F600 gives "&#128512;". A lone surrogate is written with its own
                        // value below.
                        sb.Append("&#").Append(char.ConvertToUtf32(c, html[i + 1])).Append(';');
                        i++;
                    }
                    else
                    {
                        sb.Append("&#").Append((int)c).Append(';');
                    }
                }
                htmlOut = sb.ToString();
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        private static bool IsRtf(string text)
        {
            // Leading whitespace is allowed, but the "{\rtf" signature is matched
            // case-sensitively.
            return text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal);
        }

        /// <summary>
        /// Scrive il documento RTF; font null = Arial 10, colori vuoti = non indicati
        /// </summary>
        private static string BuildRtf(string text, Font font, Color fkColor, Color bkColor)
        {
            string fontName = font != null ? font.Name : "Arial";
            // RTF \fs is in half-points: 10 pt gives 20, 12 pt gives 24.
            int fontSize = font != null ? (int)Math.Round(font.SizeInPoints * 2) : 20;
            bool hasFk = !fkColor.IsEmpty;
            // A fully transparent background (alpha 0) is treated as no background.
            bool hasBk = !bkColor.IsEmpty && bkColor.A > 0;

            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\ansicpg1252\\deff0");
            // These characters would end or break the font table group, so they are removed from
            // the name.
            sb.Append("{\\fonttbl{\\f0\\fnil\\fcharset0 ").Append(fontName.Replace("\\", "").Replace("{", "").Replace("}", "").Replace(";", "")).Append(";}}");
            if (hasFk || hasBk)
            {
                // The colour table starts with ";" so entry 0 is the default colour. The
                // foreground is always entry 1 and the background entry 2, which \cf1 and
                // \highlight2 below rely on.
                sb.Append("{\\colortbl ;");
                // When only a background is given, black fills entry 1 so that the background
                // still lands at index 2.
                Color fk = hasFk ? fkColor : Color.Black;
                sb.AppendFormat("\\red{0}\\green{1}\\blue{2};", fk.R, fk.G, fk.B);
                if (hasBk)
                {
                    sb.AppendFormat("\\red{0}\\green{1}\\blue{2};", bkColor.R, bkColor.G, bkColor.B);
                }
                sb.Append("}");
            }
            sb.Append("\r\n\\viewkind4\\uc1\\pard");
            if (hasFk || hasBk)
            {
                sb.Append("\\cf1");
            }
            if (hasBk)
            {
                sb.Append("\\highlight2");
            }
            sb.Append("\\f0\\fs").Append(fontSize.ToString(CultureInfo.InvariantCulture));
            if (font != null)
            {
                if (font.Bold) sb.Append("\\b");
                if (font.Italic) sb.Append("\\i");
                if (font.Underline) sb.Append("\\ul");
                if (font.Strikeout) sb.Append("\\strike");
            }
            // The space ends the last control word, so text that starts with a letter or digit is
            // not read as part of it.
            sb.Append(' ');

            string t = text ?? "";
            for (int i = 0; i < t.Length; i++)
            {
                char c = t[i];
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '{': sb.Append("\\{"); break;
                    case '}': sb.Append("\\}"); break;
                    case '\t': sb.Append("\\tab "); break;
                    // CR LF yields one \par, not two. A lone CR or LF also yields one.
                    case '\r':
                        if (i + 1 < t.Length && t[i + 1] == '\n')
                        {
                            i++;
                        }
                        sb.Append("\\par\r\n");
                        break;
                    case '\n': sb.Append("\\par\r\n"); break;
                    default:
                        if (c < 0x80)
                        {
                            sb.Append(c);
                        }
                        else
                        {
                            // \uN con N a 16 bit con segno, '?' per i lettori senza Unicode
                            sb.Append("\\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                        }
                        break;
                }
            }
            // The closing \par ends the last paragraph before the group is closed.
            sb.Append("\\par\r\n}");
            return sb.ToString();
        }

        #endregion

        #region FILES

        /// <summary>
        /// True if the file exists and is not a plain XML document
        /// (a quiz saved with a password is stored encrypted, not as XML).
        /// </summary>
        public static bool IsEncrypted(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return false;
                }
                // The true argument lets a byte order mark choose the decoding. Otherwise UTF-8 is
                // used.
                using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8, true))
                {
                    int c;
                    while ((c = reader.Read()) >= 0)
                    {
                        // The BOM character and whitespace are skipped. The first other character
                        // decides: '<' means XML. An empty or whitespace-only file counts as not
                        // encrypted.
                        if (!char.IsWhiteSpace((char)c) && c != 0xFEFF)
                        {
                            return c != '<';
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// True if the name (the part after the last folder separator) is a valid file name
        /// on Windows and on this system.
        /// </summary>
        public static bool IsValidFilename(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName.Trim().Length == 0)
            {
                return false;
            }
            // With no separator LastIndexOfAny returns -1, so the whole string is taken as the
            // name.
            string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            // Names made only of dots and spaces, such as ".." or " . ", are rejected.
            if (name.Trim().Trim('.').Length == 0)
            {
                return false;
            }
            // The name is valid only if GetValidFileName leaves it unchanged.
            return name.GetValidFileName() == name;
        }

        public static bool IsRecognisedImageFile(string fileName)
        {
            return HasExtension(fileName, IMAGE_EXTENSIONS);
        }

        public static bool IsHTML(string fileName)
        {
            return HasExtension(fileName, HTML_EXTENSIONS);
        }

        public static bool IsPDF(string fileName)
        {
            return HasExtension(fileName, new string[] { ".pdf" });
        }

        private static bool HasExtension(string fileName, string[] extensions)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            try
            {
                // The comparison ignores case: "photo.JPG" is recognised. Any error is logged and
                // gives false.
                string ext = Path.GetExtension(fileName).ToLowerInvariant();
                return extensions.Contains(ext);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Dimensioni in pixel di un file immagine
        /// </summary>
        public static bool GetImageSize(string fileName, out int width, out int height)
        {
            width = 0;
            height = 0;
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return false;
                }
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (Image img = Image.FromStream(fs, false, false))
                {
                    width = img.Width;
                    height = img.Height;
                }
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Immagine salvata in formato PNG
        /// </summary>
        public static byte[] ImageToByteArray(Image image)
        {
            if (image == null)
            {
                return null;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return null;
        }

        /// <summary>
        /// Immagine da un array di byte (PNG, JPEG, BMP, GIF, ICO...); null se i dati non sono un'immagine
        /// </summary>
        public static Image ByteArrayToImage(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (Image img = Image.FromStream(ms))
                {
                    // copia: l'immagine letta da stream richiede lo stream aperto
                    return new Bitmap(img);
                }
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return null;
        }

        /// <summary>
        /// Contenuto di un file; null se non si puo' leggere
        /// </summary>
        public static byte[] ReadFile(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                {
                    return null;
                }
                return File.ReadAllBytes(fileName);
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return null;
        }

        public static bool WriteFile(string fileName, byte[] data)
        {
            try
            {
                CreateParentDir(fileName);
                // Null data writes an empty file.
                File.WriteAllBytes(fileName, data ?? new byte[0]);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Scrive un file di testo in UTF-8 (con BOM, cosi' browser ed Excel riconoscono la codifica)
        /// </summary>
        public static bool WriteText(string fileName, string text)
        {
            try
            {
                CreateParentDir(fileName);
                File.WriteAllText(fileName, text ?? "", new UTF8Encoding(true));
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Cancella un file; true anche se il file non esiste
        /// </summary>
        public static bool DeleteFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Svuota una cartella (file e sottocartelle); la cartella resta
        /// </summary>
        public static bool DeleteAllFilesIntoFolder(string folder)
        {
            bool ok = true;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                // A missing folder counts as already empty.
                return true;
            }
            // A failed file does not stop the loop. It only turns the result to false.
            foreach (string file in Directory.GetFiles(folder))
            {
                try
                {
                    // The read-only attribute is cleared first, because File.Delete fails on
                    // read-only files.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                    ok = false;
                }
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                    ok = false;
                }
            }
            return ok;
        }

        public static bool CreateDirIfNotExist(string folder)
        {
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Copia un file (sovrascrive la destinazione, crea la cartella di destinazione)
        /// </summary>
        public static bool CopyFile(string sourceFileName, string destFileName)
        {
            try
            {
                // Paths are compared ignoring case where the folder separator is '\\' and
                // case-sensitively elsewhere.
                StringComparison cmp = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                if (string.Equals(Path.GetFullPath(sourceFileName), Path.GetFullPath(destFileName), cmp))
                {
                    // When source and destination are the same file nothing is copied, and the
                    // result only tells whether the file exists.
                    return File.Exists(sourceFileName);
                }
                CreateParentDir(destFileName);
                // An existing destination is overwritten.
                File.Copy(sourceFileName, destFileName, true);
                return true;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        /// <summary>
        /// Copia i file indicati da una cartella all'altra.
        /// </summary>
        /// <param name="fileNames">Nomi dei file (senza cartella)</param>
        /// <param name="sourceDir">Cartella di origine</param>
        /// <param name="destDir">Cartella di destinazione (creata se manca)</param>
        /// <param name="copiedFiles">Se non null, riceve i percorsi dei file copiati</param>
        /// <returns>Numero dei file copiati</returns>
        public static int CopyFiles(string[] fileNames, string sourceDir, string destDir, List<string> copiedFiles)
        {
            int count = 0;
            // If the destination folder cannot be created nothing is copied.
            if (fileNames == null || !CreateDirIfNotExist(destDir))
            {
                return 0;
            }
            foreach (string name in fileNames)
            {
                string dest = Path.Combine(destDir, name);
                if (CopyFile(Path.Combine(sourceDir, name), dest))
                {
                    if (copiedFiles != null)
                    {
                        copiedFiles.Add(dest);
                    }
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Copia i file di testo indicati sostituendo i segnaposto "{KEY}" con i valori (vedi MultipleReplace).
        /// </summary>
        /// <returns>Numero dei file copiati</returns>
        public static int CopyFilesWithSubstitution(string[] fileNames, string sourceDir, string destDir, Dictionary<string, string> values, List<string> copiedFiles)
        {
            int count = 0;
            if (fileNames == null || !CreateDirIfNotExist(destDir))
            {
                return 0;
            }
            foreach (string name in fileNames)
            {
                try
                {
                    string dest = Path.Combine(destDir, name);
                    string text = File.ReadAllText(Path.Combine(sourceDir, name));
                    // The output is always UTF-8 with BOM and uses the default "{}" delimiters,
                    // whatever the encoding of the source. A failure on one file is logged and the
                    // others are still copied.
                    File.WriteAllText(dest, MultipleReplace(text, values), new UTF8Encoding(true));
                    if (copiedFiles != null)
                    {
                        copiedFiles.Add(dest);
                    }
                    count++;
                }
                catch (Exception ex)
                {
                    LOGS.WriteError(ex);
                }
            }
            return count;
        }

        /// <summary>
        /// Copia tutti i file (non le sottocartelle) di una cartella in un'altra.
        /// </summary>
        /// <param name="copiedFiles">Percorsi dei file copiati (mai null)</param>
        /// <returns>True se la cartella di origine esiste e tutti i file sono stati copiati</returns>
        public static bool CopyAllFilesFromFolder(string sourceDir, string destDir, out List<string> copiedFiles)
        {
            copiedFiles = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(sourceDir) || !Directory.Exists(sourceDir))
                {
                    LOGS.WriteError("Folder not found : " + sourceDir);
                    return false;
                }
                if (!CreateDirIfNotExist(destDir))
                {
                    return false;
                }
                bool ok = true;
                // Only files at the top level are copied, and a failed copy does not stop the
                // others.
                foreach (string file in Directory.GetFiles(sourceDir))
                {
                    string dest = Path.Combine(destDir, Path.GetFileName(file));
                    if (CopyFile(file, dest))
                    {
                        copiedFiles.Add(dest);
                    }
                    else
                    {
                        ok = false;
                    }
                }
                return ok;
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
            }
            return false;
        }

        private static void CreateParentDir(string fileName)
        {
            // GetFullPath gives a relative name its folder. GetDirectoryName returns null for a
            // root, and no folder is created then.
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        #endregion
    }
}
