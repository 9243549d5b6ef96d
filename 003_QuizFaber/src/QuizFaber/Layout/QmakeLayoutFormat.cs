using System;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Layout
{
    public class QmakeLayoutFormat : ICloneable
    {
        public string DisplayName { get; set; }
        public string ClassName { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    public class QmakeLayoutStrFormat : QmakeLayoutFormat
    {
        public QmakeStrFormat StrFormat { get; set; }

        public QmakeLayoutStrFormat(string defaultFontName)
        {
            Clear(defaultFontName);
        }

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

        public new object Clone()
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

        public new object Clone()
        {
            return new QmakeLayoutTableFormat(this);
        }
    }
}
