using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace QuizFaber.Common.Extensions
{
    /// <summary>
    /// Metodi di estensione per le stringhe
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Caratteri non ammessi nei nomi di file: quelli del sistema piu' quelli di Windows,
        /// cosi' il nome resta valido anche se il file viene copiato su un altro sistema.
        /// </summary>
        private static readonly char[] INVALID_FILENAME_CHARS =
            Path.GetInvalidFileNameChars().Union(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' }).ToArray();

        /// <summary>
        /// Returns the string with the first character in upper case ("firefox" → "Firefox").
        /// </summary>
        public static string FirstCharToUpper(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            return char.ToUpper(input[0]) + input.Substring(1);
        }

        /// <summary>
        /// Returns the string cut to at most maxLength characters.
        /// </summary>
        public static string WithMaxLength(this string value, int maxLength)
        {
            if (value == null || maxLength < 0 || value.Length <= maxLength)
                return value;
            return value.Substring(0, maxLength);
        }

        /// <summary>
        /// Returns a valid file name: characters not allowed in file names
        /// (on Windows or on this system) and control characters are replaced by '_'.
        /// </summary>
        public static string GetValidFileName(this string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;

            StringBuilder sb = new StringBuilder(fileName.Length);
            foreach (char c in fileName)
            {
                if (char.IsControl(c) || Array.IndexOf(INVALID_FILENAME_CHARS, c) >= 0)
                    sb.Append('_');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the string without any white space character.
        /// </summary>
        public static string RemoveAllSpaces(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// Replaces only the first occurrence of search (ordinal comparison).
        /// </summary>
        public static string ReplaceFirst(this string text, string search, string replace)
        {
            return ReplaceFirstAt(text, search, replace, 0);
        }

        /// <summary>
        /// Replaces the first occurrence of search found at or after startIndex (ordinal comparison).
        /// If startIndex is outside the string, or search is not found, the string is returned unchanged.
        /// </summary>
        public static string ReplaceFirstAt(this string text, string search, string replace, int startIndex)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(search) || startIndex < 0 || startIndex >= text.Length)
                return text;

            int pos = text.IndexOf(search, startIndex, StringComparison.Ordinal);
            if (pos < 0)
                return text;
            return text.Substring(0, pos) + (replace ?? "") + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Returns the positions of all the (non overlapping) occurrences of value (ordinal comparison).
        /// </summary>
        public static List<int> AllIndexesOf(this string text, string value)
        {
            List<int> indexes = new List<int>();
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(value))
                return indexes;

            int pos = text.IndexOf(value, StringComparison.Ordinal);
            while (pos >= 0)
            {
                indexes.Add(pos);
                pos = text.IndexOf(value, pos + value.Length, StringComparison.Ordinal);
            }
            return indexes;
        }
    }

    /// <summary>
    /// Metodi di estensione per le collezioni
    /// </summary>
    public static class EnumerableExtensions
    {
        private static readonly Random rnd = new Random();
        private static readonly object rndLock = new object();

        /// <summary>
        /// Returns the elements in random order (Fisher-Yates on a copy; the source is not changed).
        /// </summary>
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            T[] items = source.ToArray();
            lock (rndLock)
            {
                for (int i = items.Length - 1; i > 0; i--)
                {
                    int j = rnd.Next(i + 1);
                    T tmp = items[i];
                    items[i] = items[j];
                    items[j] = tmp;
                }
            }
            return items;
        }

        /// <summary>
        /// Returns a new list with a clone of each element.
        /// </summary>
        public static List<T> Clone<T>(this IEnumerable<T> source) where T : ICloneable
        {
            if (source == null)
                return null;
            return source.Select(item => item == null ? item : (T)item.Clone()).ToList();
        }
    }
}
