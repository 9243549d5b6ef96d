/*
 * Parses an update description supplied as an XML string and feeds it into the UpdaterManager
 * given to the constructor. ReadXML walks the elements in document order. It converts a date
 * element's text with GetDateTime, from month/day/year hour:min:sec in UTC to local time, and
 * stores it as the server date. For each product element it takes a fresh ProductInfo from the
 * manager and lets the inherited ReadObject fill it. A date that cannot be converted stops the
 * walk and returns false, and any exception is reported with an "XML Error" prefix in the
 * inherited error fields.
 */
using System;
using System.IO;
using System.Xml;
using QuizFaber.Common.Utils;
using QuizFaber.Updater;

namespace QuizFaber.Loader
{
    public class UpdateLoader : LoaderBase
    {
        UpdaterManager updaterManager;

        public UpdateLoader(UpdaterManager updaterManager)
        {
            this.updaterManager = updaterManager;
        }

        public bool ReadXML(String xml)
        {
            _errMsg = null;
            _errDescr = null;
            try
            {
                Stream stream = GenerateStreamFromString(xml);
                using (stream)
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.ConformanceLevel = ConformanceLevel.Document;
                    using (XmlReader reader = XmlReader.Create(stream, settings))
                    {
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name.ToLower())
                                {
                                    case "date":
                                        // Moves from the date start tag to its text node, whose
                                        // Value holds the date string.
                                        reader.Read();
                                        DateTime serverDate;
                                        if (GetDateTime(reader.Value, out serverDate))
                                        {
                                            updaterManager.ServerDate = serverDate;
                                        }
                                        else
                                        {
                                            // When the date string only has the wrong shape,
                                            // GetDateTime sets no message, so the error fields
                                            // stay null even though false is returned.
                                            return false;
                                        }
                                        break;
                                    case "product":
                                        ProductInfo product = updaterManager.New();
                                        ReadObject(reader, product, "product");
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _errMsg = "XML Error: " + e.Message;
                _errDescr = e.ToString();
                return false;
            }
            return true;
        }

        private bool GetDateTime(String dateStr, out DateTime dateTime)
        {
            // This is the output on every failing path, so callers must check the return value
            // rather than this value.
            dateTime = DateTime.Now;
            // Expects exactly one space between date and time. Two spaces, for example, give three
            // parts, and the method returns false without a message.
            String[] parts = dateStr.Split(' ');
            if (parts.Length == 2)
            {
                String[] datestr = parts[0].Split('/');
                String[] timestr = parts[1].Split(':');
                if (datestr.Length == 3 && timestr.Length == 3)
                {
                    int month, day, year, hour, min, sec;
                    try
                    {
                        // Fields are read as month, day and year, then hour, minute and second.
                        // For example, a time part of 10:05:07 splits into 10, 5 and 7.
                        month = Convert.ToInt32(datestr[0]);
                        day = Convert.ToInt32(datestr[1]);
                        year = Convert.ToInt32(datestr[2]);
                        hour = Convert.ToInt32(timestr[0]);
                        min = Convert.ToInt32(timestr[1]);
                        sec = Convert.ToInt32(timestr[2]);
                    }
                    catch (InvalidCastException e)
                    {
                        _errMsg = dateStr + " : " + e.Message;
                        _errDescr = e.ToString();
                        LOGS.WriteError(e);
                        return false;
                    }
                    try
                    {
                        // The numbers are taken as UTC and converted to the machine's local time.
                        // Out-of-range values such as month 13 make the constructor throw, and the
                        // catch below handles it.
                        DateTime serverDate = new DateTime(year, month, day, hour, min, sec, DateTimeKind.Utc);
                        dateTime = serverDate.ToLocalTime();
                        return true;
                    }
                    catch (Exception e)
                    {
                        _errMsg = dateStr + " : " + e.Message;
                        _errDescr = e.ToString();
                        LOGS.WriteError(e);
                        return false;
                    }
                }
            }
            return false;
        }
    }
}
