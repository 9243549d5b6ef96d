// Stand-in for ESCommon.Rtf (RTF document writer), which no package registry serves.
// Written from the calls in 001_Common/src/Common/Export/ExportRTF.cs: only what they use.

using System;
using System.Collections.Generic;

namespace ESCommon.Rtf
{
    /// <summary>
    /// Character formatting of a piece of text (flags: Bold | Italic).
    /// </summary>
    [Flags]
    public enum RtfCharacterFormatting
    {
        Regular = 0,
        Bold = 1,
        Italic = 2
    }

    /// <summary>
    /// Horizontal alignment of a paragraph.
    /// </summary>
    public enum RtfTextAlign
    {
        Left,
        Center
    }

    /// <summary>
    /// A font of the document font table.
    /// </summary>
    public class RtfFont
    {
        public RtfFont(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Paragraph formatting: font size in points and alignment.
    /// </summary>
    public class RtfParagraphFormatting
    {
        public RtfParagraphFormatting(int fontSize, RtfTextAlign align)
        {
            FontSize = fontSize;
            Align = align;
        }

        public int FontSize { get; private set; }

        public RtfTextAlign Align { get; private set; }
    }

    /// <summary>
    /// A run of text with its character formatting.
    /// </summary>
    public class RtfFormattedText
    {
        public RtfFormattedText(string text, RtfCharacterFormatting formatting)
        {
            Text = text ?? "";
            Formatting = formatting;
        }

        public string Text { get; private set; }

        public RtfCharacterFormatting Formatting { get; private set; }
    }

    /// <summary>
    /// A paragraph: text runs and paragraph breaks, all with the same paragraph formatting.
    /// </summary>
    public class RtfFormattedParagraph
    {
        // elementi del paragrafo: RtfFormattedText, oppure null per un'interruzione di paragrafo
        private readonly List<RtfFormattedText> items = new List<RtfFormattedText>();

        public RtfFormattedParagraph(RtfParagraphFormatting formatting)
        {
            Formatting = formatting ?? new RtfParagraphFormatting(12, RtfTextAlign.Left);
        }

        public RtfParagraphFormatting Formatting { get; private set; }

        internal IList<RtfFormattedText> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Append plain (regular) text.
        /// </summary>
        public void AppendText(string text)
        {
            items.Add(new RtfFormattedText(text, RtfCharacterFormatting.Regular));
        }

        /// <summary>
        /// Append formatted text.
        /// </summary>
        public void AppendText(RtfFormattedText text)
        {
            if (text != null)
                items.Add(text);
        }

        /// <summary>
        /// Append a paragraph break: what follows starts a new paragraph with the same formatting.
        /// A paragraph holding only a break is one empty line.
        /// </summary>
        public void AppendParagraph()
        {
            items.Add(null);
        }
    }

    /// <summary>
    /// An RTF document: font table and paragraphs.
    /// </summary>
    public class RtfDocument
    {
        public RtfDocument()
        {
            FontTable = new List<RtfFont>();
            Contents = new List<RtfFormattedParagraph>();
        }

        public List<RtfFont> FontTable { get; private set; }

        public List<RtfFormattedParagraph> Contents { get; private set; }
    }
}
