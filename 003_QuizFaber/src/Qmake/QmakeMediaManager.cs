/*
 * Handles multimedia placeholders written into rich text as "[[NAME]]". Names inside the brackets
 * are matched, ignoring case, against the media collection given to the constructor. The static
 * helpers find the placeholder around a caret position or insert a new one in upper case.
 * BalanceSquareBrackets keeps the last text and RTF of the box between calls: the first call only
 * records them, and later calls restore the last RTF whenever the counts of "[[" and "]]" differ,
 * which undoes an edit that breaks a placeholder. Removal, search and counting all scan from each
 * "[[" to the next "]]".
 */
using Khendys.Controls;

using QuizFaber.Model.Quiz;
using QuizFaber.Loader;

using System;
using System.Linq;
using System.Drawing;

namespace QuizFaber
{
    public class QmakeMediaManager
    {
        private QmakeMultimediaCollection mediaObjects;

        /// <summary>
        /// Snapshot of the box contents in its last balanced state; it stays null until the first
        /// BalanceSquareBrackets call, which only fills it.
        /// </summary>
        private string lastText;
        private string lastRtf;

        /// <summary>
        /// True only inside BalanceSquareBrackets, while the box may be rewritten.
        /// </summary>
        private bool isBalancing;

        protected string _errMsg;
        protected string _errDescr;

        public QmakeMediaManager(QmakeMultimediaCollection aMediaObjects)
        {
            this.mediaObjects = aMediaObjects;
            this.lastText = null;
            this.lastRtf = null;
            this.isBalancing = false;
            _errMsg = null;
            _errDescr = null;
        }


        public bool IsBalancing
        {
            get { return this.isBalancing; }
        }

        /// <summary>
        /// Returns the first media object whose name equals the given one ignoring case, or null
        /// when none matches; name must not be null.
        /// </summary>
        private QmakeMultimedia GetMultimedia(string name)
        {
            foreach (QmakeMultimedia obj in this.mediaObjects.GetMediaObjects())
                if ((obj.Name.ToLower() == name.ToLower()))
                    return obj;
            return null;
        }

        /// <summary>
        /// Restituisce l'oggetto multimediale indicato dalla stringa selezionata
        /// </summary>
        /// <param name="selectedText"></param>
        /// <returns></returns>
        public QmakeMultimedia GetMultimediaFrom(string selectedText)
        {
            // The delimiters are stripped only when the text is longer than four characters and
            // wrapped in both, so "[[]]" yields null; for "[[PIC]]" (length 7) the name is
            // Substring(2, 3) = "PIC".
            int len1 = "[[".Length;
            int len2 = "]]".Length;

            if (selectedText.Length > (len1 + len2))
                if (selectedText.StartsWith("[[") && selectedText.EndsWith("]]"))
                {
                    string name = selectedText.Substring(len1, selectedText.Length - len2 - len1);
                    return GetMultimedia(name);
                }
            return null;
        }

        /// <summary>
        /// Finds the placeholder enclosing pos and returns its bounds, with end just past "]]". For
        /// "ab[[PIC]]cd" and pos 5, the last "[[" before pos is at 2 and the next "]]" from pos is
        /// at 7, giving start 2 and end 9. pos must lie within 0..text.Length.
        /// </summary>
        public static bool GetMultimediaBorders(string text, int pos, out int start, out int end)
        {
            start = -1;
            end = -1;

            // Occurrences are counted by how much the text shrinks when the delimiter is removed:
            // "a[[X]]b" shrinks from 7 to 5 characters, so it has one "[[". Unequal counts mean a
            // placeholder is broken, and no bounds are reported.
            int nOpen = (text.Length - text.Replace("[[", "").Length)/"[[".Length;
            int nClose = (text.Length - text.Replace("]]", "").Length)/"]]".Length;

            if (nOpen != nClose)
                return false;

            int spos = text.Substring(0, pos).LastIndexOf("[[");
            if (spos != -1)
            {
                string substr = text.Substring(spos, pos - spos);

                // A "]]" between the last "[[" and pos means the caret is past a closed
                // placeholder, not inside one.
                if (substr.IndexOf("]]") != -1)
                    return false;

                // A caret sitting between the two closing brackets is not treated as inside.
                if (substr.EndsWith("]"))
                    return false;
            }

            int epos = text.Substring(pos).IndexOf("]]");

            int len1 = "[[".Length;
            int len2 = "]]".Length;

            // The index was found in the tail starting at pos, so adding pos turns it into an
            // index in the whole text.
            if (epos != -1)
                epos += pos;// spostamento effettivo della posizione

            if ((spos != -1) && (epos != -1) && (spos < epos))
            {
                start = spos;
                end = epos + len2;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inserisce l'oggetto multimediale nella casella di testo
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="name"></param>
        /// <param name="currFont"></param>
        public static void InsertMultimediaIntoTextBox(ExRichTextBox textBox, string name, Font currFont)
        {
            // Replaces the current selection, or inserts at the caret, with the placeholder; the
            // upper-cased name is still matched by the case-insensitive lookups.
            textBox.SelectedText = "[[" + name.ToUpper() + "]]";
        }

        /// <summary>
        /// Se rileva la presenza di una parentesi quadra mai chiusa o aperta, cancella quella mancante
        /// </summary>
        /// <param name="textbox"></param>
        public void BalanceSquareBrackets(ExRichTextBox textbox)
        {
            // The first call has nothing to compare with, so it only takes the snapshot.
            if (this.lastText == null)
            {
                this.lastText = textbox.Text;
                this.lastRtf = textbox.Rtf;
                return;
            }

            this.isBalancing = true;
            string text = textbox.Text;
            if (text != null)
            {
                int nOpen = (text.Length - text.Replace("[[", "").Length) / "[[".Length;
                int nClose = (text.Length - text.Replace("]]", "").Length) / "]]".Length;

                if (nOpen != nClose)
                {
                    // Assigning Rtf replaces the content, so the caret position is saved first and
                    // put back after the last balanced RTF is restored.
                    int selSt = textbox.SelectionStart;
                    textbox.Rtf = this.lastRtf;
                    textbox.SelectionStart = selSt;
                }

                // The snapshot is refreshed whether or not a restore happened, so the next
                // unbalanced edit rolls back only to this state.
                this.lastText = textbox.Text;
                this.lastRtf = textbox.Rtf;
            }
            this.isBalancing = false;
        }

        /// <summary>
        /// Deletes from the box every placeholder whose inner name equals name ignoring case,
        /// working on the live text.
        /// </summary>
        public void RemoveMultimedia(ExRichTextBox textBox, string name)
        {

            string text = textBox.Text;
            int start = 0;
            int end = 0;

            int len1 = "[[".Length;
            int len2 = "]]".Length;

            while ((start != -1) && (end != -1) && (start <= end) && (end <= text.Length))
            {
                // Each search for "[[" starts at the last "]]" seen, so a placeholder whose name
                // did not match is skipped as a whole.
                start = text.IndexOf("[[", end);
                if (start != -1)
                {
                    end = text.IndexOf("]]", start);
                    // The inner name starts after "[[" and, since both delimiters are two
                    // characters, has length end - start - 2; for "[[X]]" at index 0 that is
                    // Substring(2, 1).
                    if ((end != -1) && (text.Substring(start + len1, (end - start) - len2).ToUpper() == name.ToUpper()))
                    {
                        textBox.Select(start, (end - start) + len2);
                        textBox.Delete();
                        // After a delete the text is read again and the search resumes at the
                        // deletion point, so a following placeholder that shifted into that spot
                        // is still checked.
                        text = textBox.Text;
                        end = start;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one placeholder's name matches ignoring case. Each examined
        /// placeholder is cut out of a working copy and the search restarts from the beginning. The
        /// scan stops at a "[[" that has no "]]" after it.
        /// </summary>
        public bool FindMultimedia(string text, string name)
        {
            string tmptext = text;
            int start = tmptext.IndexOf("[[");
            int end;
            int len1 = "[[".Length;
            int len2 = "]]".Length;

            while (start != -1)
            {
                end = tmptext.IndexOf("]]", start);
                if ((start != -1) && (end != -1) && (start < end))
                {
                    if (tmptext.Substring(start + len1, (end - start) - len2).ToUpper() == name.ToUpper())
                        return true;
                    tmptext = tmptext.Substring(0, start) + tmptext.Substring(end + len2);
                }
                else
                    break;

                start = tmptext.IndexOf("[[");
            }
            return false;
        }

        /// <summary>
        /// Uses the same scan as FindMultimedia but counts every match; for "[[A]]x[[a]]" and name
        /// "A" it returns 2.
        /// </summary>
        public int CountMultimedia(string text, string name)
        {
            int nOccur = 0;

            string tmptext = text;
            int start = tmptext.IndexOf("[[");
            int end;
            int len1 = "[[".Length;
            int len2 = "]]".Length;

            while (start != -1)
            {
                end = tmptext.IndexOf("]]", start);
                if ((start != -1) && (end != -1) && (start < end))
                {
                    if (tmptext.Substring(start + len1, (end - start) - len2).ToUpper() == name.ToUpper())
                        nOccur++;
                    tmptext = tmptext.Substring(0, start) + tmptext.Substring(end + len2);
                }
                else
                    break;

                start = tmptext.IndexOf("[[");
            }
            return nOccur;
        }

        /// <summary>
        /// True when either the message or the description is non-empty.
        /// </summary>
        public bool HasError
        {
            get
            {
                return (!String.IsNullOrEmpty(_errDescr) || !String.IsNullOrEmpty(_errMsg));
            }
        }

        public String ErrorMessage
        {
            get { return _errMsg; }
        }

        public String ErrorDescription
        {
            get { return _errDescr; }
        }
    }

}
