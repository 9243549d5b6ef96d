/*
 * Entries of a layout's Formats list. Each has a display name, which QmakeLayout uses to find the
 * entry, and a CSS class name passed to the nested format's GetCSS. The two subclasses carry
 * either a text format or a table format. Each subclass's Clone goes through a copy constructor
 * that also clones the nested format, so copies never share it; the base Clone is a shallow
 * MemberwiseClone.
 */
using System;
using Newtonsoft.Json;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Layout
{
    public class QmakeLayoutFormat : ICloneable
    {
        public string DisplayName { get; set; }
        public string ClassName { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class QmakeLayoutStrFormat : QmakeLayoutFormat
    {
        public QmakeStrFormat StrFormat { get; set; }

        // per la lettura da file .xqs (JSON): il formato letto sovrascrive quello predefinito
        [JsonConstructor]
        private QmakeLayoutStrFormat() : this((string)null)
        {
        }

        /// <summary>
        /// The private JSON constructor reaches this overload by casting null to string, because a
        /// bare null would match this constructor and the copy constructor equally.
        /// </summary>
        public QmakeLayoutStrFormat(string defaultFontName)
        {
            Clear(defaultFontName);
        }

        /// <summary>
        /// Used by Clone; the source's StrFormat must not be null.
        /// </summary>
        public QmakeLayoutStrFormat(QmakeLayoutStrFormat format)
        {
            this.DisplayName = format.DisplayName;
            this.ClassName = format.ClassName;
            this.StrFormat = (QmakeStrFormat)format.StrFormat.Clone();
        }

        public void Clear(string defaultFontName)
        {
            StrFormat = new QmakeStrFormat(defaultFontName);
        }

        public override object Clone()
        {
            return new QmakeLayoutStrFormat(this);
        }
    }

    public class QmakeLayoutTableFormat : QmakeLayoutFormat
    {
        public QmakeTableFormat TableFormat { get; set; }

        public QmakeLayoutTableFormat()
        {
            Clear();
        }


        /// <summary>
        /// Used by Clone; the source's TableFormat must not be null.
        /// </summary>
        public QmakeLayoutTableFormat(QmakeLayoutTableFormat format)
        {
            this.DisplayName = format.DisplayName;
            this.ClassName = format.ClassName;
            this.TableFormat = (QmakeTableFormat)format.TableFormat.Clone();
        }
        public void Clear()
        {
            TableFormat = new QmakeTableFormat();
        }

        public override object Clone()
        {
            return new QmakeLayoutTableFormat(this);
        }
    }
}
