/*
 * Saves one CustomQuestionType to an XML file and loads one back into the same instance, using the
 * inherited SaveObject and ReadObject for the element content. Both methods reset _errMsg and
 * _errDescr, catch any exception into them and return false, so callers check the bool and then
 * read the error fields.
 */
using System.Xml;

using QuizFaber.Common;
using QuizFaber.Model.Questions;

namespace QuizFaber.Loader
{
    public class CustomQstLoader : LoaderBase
    {
        private CustomQuestionType customQst;
        public CustomQstLoader(CustomQuestionType customQst)
        {
            this.customQst = customQst;
        }

        public bool ExportCustomQst(string fileName)
        {
            // Clearing first means the error fields describe only this call.
            _errMsg = null;
            _errDescr = null;
            try
            {
                var tempFileName = System.IO.Path.GetTempFileName();
                using (System.IO.FileStream fs = System.IO.File.Create(tempFileName))
                {
                    var settings = new XmlWriterSettings { Indent = true, Encoding = System.Text.Encoding.UTF8 };
                    using (XmlWriter writer = XmlWriter.Create(fs, settings))
                    {
                        // Passing true writes standalone="yes" in the XML declaration, and the
                        // root element wraps whatever SaveObject emits.
                        writer.WriteStartDocument(true);
                        WriteHeaderComments(writer);
                        writer.WriteStartElement("customQuestion");
                        SaveObject(writer, customQst);
                        writer.WriteEndElement();
                    }
                }
                // The copy runs after both using blocks have closed, so the writer is flushed and
                // the temp file complete; the target is overwritten only once the whole document
                // was written.
                System.IO.File.Copy(tempFileName, fileName, true);
                System.IO.File.Delete(tempFileName);
            }
            catch (System.Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }
            return true;
        }

        public bool ImportCustomQst(string fileName)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                using (System.IO.FileStream fs = System.IO.File.OpenRead(fileName))
                {
                    var settings = new XmlReaderSettings();
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (var reader = XmlReader.Create(fs, settings))
                    {
                        // With ConformanceLevel.Document set above, input that is not a single XML
                        // document fails while reading; ReadObject fills customQst in place.
                        ReadObject(reader, customQst, "customquestion");
                    }
                }
            }
            catch (System.Exception ex)
            {
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }
            return true;
        }
    }
}
