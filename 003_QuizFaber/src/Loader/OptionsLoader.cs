/*
 * Exports the QmakeOptions object given to the constructor to an XML file under an options root
 * element, and imports such a file back into that same object. The per-property work is left to
 * the inherited SaveObject and ReadObject. Both methods return false on any exception and leave
 * the message and full exception text in the inherited error fields.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Loader
{
    public class OptionsLoader : LoaderBase
    {
        private QmakeOptions options;

        public OptionsLoader(QmakeOptions options)
        {
            this.options = options;
        }

        public bool ExportOptions(String fileName)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                // The XML goes to a temporary file, which is copied over the target only after
                // writing finishes, so an exception midway does not change an existing target
                // file.
                String tmpPath = Path.GetTempFileName();
                using (FileStream fStream = File.Create(tmpPath))
                {
                    XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 };
                    using (XmlWriter writer = XmlWriter.Create(fStream, settings))
                    {
                        writer.WriteStartDocument(true);
                        WriteHeaderComments(writer);
                        writer.WriteStartElement("options");
                        SaveObject(writer, this.options);
                        writer.WriteEndElement();
                    }
                }
                File.Copy(tmpPath, fileName, true);
                File.Delete(tmpPath);
            }
            catch (Exception e)
            {
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }
            return true;
        }

        public bool ImportOptions(String fileName)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                using (FileStream fStream = File.OpenRead(fileName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (XmlReader reader = XmlReader.Create(fStream, settings))
                    {
                        // Reads under the same options root name that ExportOptions writes, and
                        // fills the instance passed to the constructor in place rather than a new
                        // object.
                        ReadObject(reader, options, "options");
                    }
                }
            }
            catch (Exception e)
            {
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }
            return true;
        }

    }
}
