/*
 * A background task that sends the blog's pending outbound trackbacks and records whether each one
 * succeeded. Run fetches the unsent list once and hands each entry to Send. Send puts a scheme on
 * the target URL and builds a form-encoded body. SendPing posts that body and reads the XML reply,
 * returning true only when the root's error child is exactly "0". The outcome is then recorded
 * through the outbound service.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.Services;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Elvelix.Mvc.BackgroundServices
{
    public class TrackbackService : ObsaLor.Task.ITask
    {
        /// <summary>
        /// call to run task.
        /// </summary>
        public void Run()
        {
            // The list is read once per run, and its entries are sent one after another on this
            // thread, each waiting for its reply.
            IList<ITrackbackOutbond> list = IOC.IOCContainer.Instance.Resolve<ITrackbackOutbondService>().GetUnSendList();
            foreach (ITrackbackOutbond trackback in list)
            {
                this.Send(trackback);
            }
        }

        /// <summary>
        /// send trackback.
        /// </summary>
        private void Send(ITrackbackOutbond trackback)
        {
            ITrackbackOutbondService service = IOC.IOCContainer.Instance.Resolve<ITrackbackOutbondService>();

            // A null or empty target skips the entry entirely, so neither MakeSuccess nor
            // MakeFailure is called for it.
            if (!string.IsNullOrEmpty(trackback.TrackUrl))
            {
                if (!trackback.TrackUrl.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) &&
                    !trackback.TrackUrl.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
                {
                    trackback.TrackUrl = "http://" + trackback.TrackUrl;
                }

                //send trackback.
                if (this.SendPing(trackback.TrackUrl, string.Format("title={0}&url={1}&blog_name={2}&excerpt={3}",
                    System.Web.HttpUtility.UrlEncode(trackback.Title),
                    System.Web.HttpUtility.UrlEncode(trackback.Url),
                    System.Web.HttpUtility.UrlEncode(trackback.BlogName),
                    System.Web.HttpUtility.UrlEncode(trackback.Excerpt))))
                {
                    // Reached only when the reply parsed and its error element held "0".
                    service.MakeSuccess(trackback);
                }
                else
                {
                    // Every other outcome ends here: a bad URL, a network or HTTP error, a reply
                    // that is not XML, a missing error element or a nonzero code.
                    service.MakeFailure(trackback);
                }
            }
        }

        /// <summary>
        /// send ping.
        /// </summary>
        private bool SendPing(string trackurl, string parameters)
        {
            // These are declared outside the try so that the finally block can close them on paths
            // that throw before the explicit Close calls.
            HttpWebResponse response = null;
            StreamReader readStream = null;
            try
            {
                // A malformed URL makes Create throw, and the empty catch below turns that into a
                // false return.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(trackurl);
                byte[] postData = System.Text.Encoding.UTF8.GetBytes(parameters);

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The length is the UTF-8 byte count, not the character count: "é" in a title is 2
                // bytes, and URL-encoded it is 6.
                request.ContentLength = postData.Length;
                request.KeepAlive = false;

                using (Stream outputstream = request.GetRequestStream())
                {
                    outputstream.Write(postData, 0, postData.Length);
                }

                // HttpWebRequest throws a WebException for error status codes, so a 404 or 500
                // reply goes to the catch and returns false.
                response = (HttpWebResponse)request.GetResponse();
                // The reply is decoded with the machine's default encoding, not with a charset
                // from the response headers.
                readStream = new StreamReader(response.GetResponseStream(), System.Text.Encoding.Default);

                string xml = readStream.ReadToEnd();
                readStream.Close();
                response.Close();

                //read response.
                // DTDs are ignored and no resolver is set, so the reply cannot make the reader
                // load outside resources.
                XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
                XDocument document = XDocument.Load(reader);
                // Only a direct child of the root named error is read. For example,
                // <response><error>0</error></response> gives true, <error>1</error> gives false,
                // and a reply with no such child falls through to return false.
                XElement element = document.Root.Element("error");
                if (element != null)
                {
                    // The comparison is exact, so text such as " 0" with surrounding whitespace
                    // counts as failure.
                    return element.Value.Equals("0");
                }
            }
            catch
            {
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }

            // Reached when the reply has no error element, or when any exception was swallowed
            // above.
            return false;
        }
    }
}
