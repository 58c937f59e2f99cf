/*
 * Serializes objects to XML strings with XmlSerializer, deserializes them back, and appends text
 * lines to a daily log file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.CalraNia
{
    public static class Utility
    {
        /// <summary>
        /// Returns the object's XML as a string, or an empty string on any failure, including a
        /// null argument, because o.GetType() throws inside the try.
        /// </summary>
        public static string GetXMLRequest(object o)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                XmlSerializer serializer = new XmlSerializer(o.GetType());
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding the default xsi and xsd declarations to the root element.
                    ns.Add("", "");
                    serializer.Serialize(memoryStream, o, ns);
                    // Rewinds the stream so that XmlDocument.Load reads from the start instead of
                    // from the end of what was just written.
                    memoryStream.Position = 0;
                    doc.Load(memoryStream);
                    return doc.InnerXml;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            return "";

        }

        public static T DeserializeXMLToObject<T>(string XmlFile)
        {
            T result = default(T);
            // Null or empty input returns default(T), which is null for reference types, without
            // attempting to parse.
            if (string.IsNullOrEmpty(XmlFile))
            {
                return default(T);
            }


            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (TextReader reader = new StringReader(XmlFile))
                {
                    result = (T)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                // Any parse or type-mismatch error is replaced by a plain Exception that carries
                // no message and no inner exception.
                throw new Exception();
            }

            return result;
        }

        public static void WriteLog(string strLog)
        {
            FileStream objFilestream = null;
            DirectoryInfo objDirInfo = null;
            string strPath = @"C:\Logs\";
            // The file name uses today's local date, so all calls on one day append to the same
            // file.
            strPath += $"Log-{DateTime.Today.ToString("MM-dd-yyyy")}.txt";
            FileInfo objFileInfo = new FileInfo(strPath);
            objDirInfo = new DirectoryInfo(objFileInfo.DirectoryName);
            // Creates the directory first, since creating a file in a missing folder would fail.
            if (!objDirInfo.Exists)
                objDirInfo.Create();

            if (!objFileInfo.Exists)
            {
                objFilestream = objFileInfo.Create();
            }
            else
            {
                objFilestream = new FileStream(strPath, FileMode.Append);
            }
            var objStreamWriter = new StreamWriter(objFilestream);
            objStreamWriter.WriteLine(strLog);
            // Closing the writer flushes the line and also closes the underlying FileStream.
            objStreamWriter.Close();
        }
    }
}
