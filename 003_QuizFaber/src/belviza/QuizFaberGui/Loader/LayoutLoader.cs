/*
 * Saves and loads a layout object as XML through the LoaderBase helpers. Failures are reported
 * through _errMsg and _errDescr with a false return instead of exceptions. Export writes the whole
 * document to a temporary file and only then copies it over the target, so the target is replaced
 * only after writing succeeds.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;

using QuizFaber.Layout;

namespace QuizFaber.Loader
{
	/// <summary>
	/// Classe per la gestione dei layout
	/// </summary>
	public class LayoutLoader : LoaderBase
	{
		/// <summary>
		/// Shared with the caller: import fills this object in place, and export serializes it.
		/// </summary>
		QmakeLayout layout;

		public LayoutLoader(QmakeLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>
		/// export layout
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <returns></returns>
		public bool ExportLayout(string fileName)
		{
			// Cleared first so a successful call leaves no stale message from an earlier one.
			_errMsg = null;
			_errDescr = null;

			try
			{
				string tmpFile = Path.GetTempFileName();
				using (FileStream stream = File.Create(tmpFile))
				{
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.Encoding = Encoding.UTF8;

					XmlWriter writer = XmlWriter.Create(stream, settings);
					writer.WriteStartDocument(true);
					WriteHeaderComments(writer);
					writer.WriteStartElement("layout");
					//scrivi layout
					SaveObject(writer, layout);
					writer.WriteEndElement();
					// Closing the writer flushes the document into the stream before the using
					// block closes the file.
					writer.Close();

				}
				// Overwrites any existing target, then removes the temporary copy.
				File.Copy(tmpFile, fileName, true);
				File.Delete(tmpFile);
			}
			catch (Exception e)
			{
				_errMsg = e.Message;
				_errDescr = e.ToString();
				return false;
			}

			return true;
		}

		/// <summary>
		/// import layout
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <returns></returns>
		public bool ImportLayout(string fileName)
		{
			_errMsg = null;
			_errDescr = null;
			try
			{
				// Open the stream and read it back.
				using (FileStream stream = File.OpenRead(fileName))
				{
					XmlReaderSettings settings = new XmlReaderSettings();
					// Document conformance requires a single root element, which ReadObject
					// expects to be named "layout".
					settings.ConformanceLevel = ConformanceLevel.Document;

					using (XmlReader reader = XmlReader.Create(stream, settings))
					{
						ReadObject(reader, layout, "layout");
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
