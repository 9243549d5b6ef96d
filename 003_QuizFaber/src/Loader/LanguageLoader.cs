/*
 * Loads and saves the translation tables kept in the caller's list of QmakeLanguage objects, using
 * an XML layout of language elements that hold ITEM key/value pairs. LoadLanguages clears the
 * shared list and refills it through ReadLanguages, a single forward-only XmlReader pass.
 * SaveLanguages writes the same list with one SaveLang call per language, and it always writes to
 * the per-user file fixed by the constructor, not to the file that was loaded. Each returns false
 * on an exception and leaves the details in the inherited error fields, which it resets at the
 * start of every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using QuizFaber.Model.Quiz;
using QuizFaber.Common.Utils;
using QuizFaber.Common.FileSystem;

namespace QuizFaber.Loader
{
    public class LanguageLoader : LoaderBase
    {
        private List<QmakeLanguage> languages;
        private String userLangFilename;

        /// <summary>
        /// Creates the QuizFaber folder under local application data if it is missing, so that a
        /// later save has somewhere to copy into, and fixes the user file path there. No file is
        /// read here.
        /// </summary>
        public LanguageLoader(List<QmakeLanguage> languages)
        {
            this.languages = languages;

            String appDir = Path.Combine(EnvironmentDirectory.GetLocalApplicationData(), "QuizFaber");
            if (!Directory.Exists(appDir))
            {
                Directory.CreateDirectory(appDir);
            }
            this.userLangFilename = Path.Combine(appDir, "qmakelang.xml");
        }

        public String UserLangFilename
        {
            get
            {
                return this.userLangFilename;
            }
        }

        /// <summary>
        /// Returns true only if the whole document is read without an exception. Because the list
        /// is cleared first, a failure part-way through leaves it holding only the languages
        /// completed before the error.
        /// </summary>
        public bool LoadLanguages(String fileName)
        {
            _errMsg = null;
            _errDescr = null;
            languages.Clear();
            try
            {
                using (StreamReader file = new StreamReader(fileName, Encoding.UTF8))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (XmlReader reader = XmlReader.Create(file, settings))
                    {
                        ReadLanguages(reader, languages);
                    }
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                _errMsg = e.Message;
                _errDescr = e.ToString();
                return false;
            }
            return true;
        }

        private void ReadLanguages(XmlReader reader, List<QmakeLanguage> languages)
        {
            // Holds the language whose start tag was seen last, so ITEM elements that come before
            // any language tag are ignored by the null check below.
            QmakeLanguage lang = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    // Names are compared in lower case, so the upper-case ITEM, KEY and VALUE that
                    // SaveLang writes are recognised on reload.
                    if (reader.Name.ToLower() == "language")
                    {
                        lang = new QmakeLanguage();
                        while (reader.MoveToNextAttribute())
                        {
                            switch (reader.Name.ToLower())
                            {
                                case "name":
                                    lang.Name = reader.Value;
                                    break;
                                case "code":
                                    lang.Code = reader.Value;
                                    break;
                            }
                        }
                    }
                    else if (reader.Name.ToLower() == "item" && lang != null)
                    {
                        String key = null;
                        String value = null;
                        while (reader.MoveToNextAttribute())
                        {
                            // Attributes may come in either order, and whichever of key or value
                            // is read second triggers the store. An item missing one of them is
                            // skipped, and a repeated key overwrites the earlier entry.
                            switch (reader.Name.ToLower())
                            {
                                case "key":
                                    key = reader.Value.Trim();
                                    if (value != null)
                                    {
                                        lang.Table[key] = value;
                                    }
                                    break;
                                case "value":
                                    value = reader.Value.Trim();
                                    // Apostrophes become &apos; only when the first one is past
                                    // position 0. For example, "l'ora" becomes "l&apos;ora", while
                                    // "'ora" is kept unchanged.
                                    if (value.IndexOf("'") > 0)
                                    {
                                        value = value.Replace("'", "&apos;");
                                    }
                                    if (key != null)
                                    {
                                        lang.Table[key] = value;
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // A language is added only when its closing tag is read, after all of its
                    // items have been stored.
                    if (reader.Name.ToLower() == "language")
                    {
                        languages.Add(lang);
                    }
                }
            }
        }

        /// <summary>
        /// Writes to a temporary file and copies it over the user file only once the XML is
        /// complete, so an exception while writing leaves any existing user file as it was.
        /// </summary>
        public bool SaveLanguages()
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                String tmpPath = Path.GetTempFileName();
                using (FileStream fStream = File.Create(tmpPath))
                {
                    XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 };
                    using (XmlWriter writer = XmlWriter.Create(fStream, settings))
                    {
                        writer.WriteStartDocument(true);
                        WriteHeaderComments(writer);
                        writer.WriteStartElement("quizfaber");
                        foreach (QmakeLanguage lang in languages)
                        {
                            SaveLang(writer, lang);
                        }
                        writer.WriteEndElement();
                        writer.WriteEndDocument();
                    }
                }
                File.Copy(tmpPath, userLangFilename, true);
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

        private void SaveLang(XmlWriter writer, QmakeLanguage lang)
        {
            writer.WriteStartElement("language");
            writer.WriteAttributeString("name", lang.Name);
            writer.WriteAttributeString("code", lang.Code);

            foreach (var pair in lang.Table)
            {
                String key = pair.Key;
                String value = pair.Value;

                writer.WriteStartElement("ITEM");
                writer.WriteAttributeString("KEY", key);
                writer.WriteAttributeString("VALUE", value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
