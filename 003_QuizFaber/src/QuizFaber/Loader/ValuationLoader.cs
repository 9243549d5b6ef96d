/*
 * Saves and loads the valuation settings held in the shared options object as an XML file. Export
 * writes an indented UTF-8 document to a temporary file and then copies it over the target. That
 * document has a Valuation root holding an Items list, with one entry per mark remark. Import
 * reads the file back through ReadObject into the same Valuation object. Both methods clear the
 * inherited error fields first. On any exception they store its message and full text there and
 * return false.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Loader
{
    public class ValuationLoader : LoaderBase
    {
        private QmakeOptions options;

        public ValuationLoader(QmakeOptions options)
        {
            this.options = options;
        }

        public bool ExportValuation(string fileName)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                // Because the document goes to a temporary file first, the target is overwritten
                // only after the whole document has been written without an exception.
                string fileNameTmp = Path.GetTempFileName();

                // Schreiben der xml-Datei in eine temporäre Datei
                using (FileStream fs = File.Create(fileNameTmp))
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.Encoding = Encoding.UTF8;
                    using (XmlWriter writer = XmlWriter.Create(fs, settings))
                    {
                        // Comments and white space
                        writer.WriteStartDocument(true);
                        WriteHeaderComments(writer);

                        writer.WriteStartElement("Valuation");

                        writer.WriteStartElement("Items");
                        foreach (QmakeMarkRemark item in options.Valuation.Items)
                        {
                            SaveObjectItemArray(writer, item);
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }

                File.Copy(fileNameTmp, fileName, true);
                File.Delete(fileNameTmp);
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }

            return true;
        }

        public bool ImportValuation(string fileName)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                using (FileStream fs = File.OpenRead(fileName))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Document conformance makes the reader reject input that is not a single
                    // well-formed XML document, so import fails and returns false instead.
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        ReadObject(reader, options.Valuation, "Valuation");
                    }
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }

            return true;
        }

    }
}
