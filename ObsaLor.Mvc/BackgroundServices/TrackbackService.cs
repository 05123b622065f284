/*
 * Sends queued outgoing trackback pings. Run takes each unsent entry, and Send fixes up its target
 * URL and posts title, url, blog_name and excerpt as a form. SendPing reads the XML reply. An
 * entry is marked successful only when the reply's root has an error child equal to "0". A non-"0"
 * reply, an unreadable reply or any exception marks it failed.
 */
using ObsaLor.Interface.Model;
using ObsaLor.Task;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Web;

namespace ObsaLor.Mvc.BackgroundServices {
    /// <summary>
    /// Class TrackbackService .
    /// </summary>
    public class TrackbackService:ITask {
        public void Run() {
            var pinglist = SF.TrackbackOutbondService.GetUnSendList();
            foreach(var trackback in pinglist) {
                Send(trackback);
            }
        }
        //post trackback
        private void Send(ITrackbackOutbond trackback) {
            // An entry with a null or empty TrackUrl is neither marked successful nor failed.
            if(!string.IsNullOrEmpty(trackback.TrackUrl)) {
                if(!trackback.TrackUrl.StartsWith("http://",System.StringComparison.InvariantCultureIgnoreCase) &&
                    !trackback.TrackUrl.StartsWith("https://",System.StringComparison.InvariantCultureIgnoreCase)) {
                    trackback.TrackUrl = "http://" + trackback.TrackUrl;
                }
                // Each value is URL-encoded on its own, so an & or = inside a title or excerpt
                // cannot split or add form fields.
                if (SendPing(trackback.TrackUrl, string.Format("title={0}&url={1}&blog_name={2}&excerpt={3}",
                        HttpUtility.UrlEncode(trackback.Title),
                        HttpUtility.UrlEncode(trackback.Url),
                        HttpUtility.UrlEncode(trackback.BlogName),
                        HttpUtility.UrlEncode(trackback.Excerpt)
                    ))) {
                    SF.TrackbackOutbondService.MakeSuccess(trackback);
                }
                else {
                    SF.TrackbackOutbondService.MakeFailure(trackback);
                }
            }
        }

        private bool SendPing(string trackurl, string parameters) {
            HttpWebResponse response = null;
            StreamReader sr = null;
            try{ 
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(trackurl);
                byte[] bs = Encoding.UTF8.GetBytes(parameters);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the byte count of the UTF-8 body, which differs from the
                // character count for non-ASCII text.
                request.ContentLength = bs.Length;
                request.KeepAlive = false;
                using(Stream reqstream = request.GetRequestStream()) {
                    reqstream.Write(bs, 0, bs.Length);
                }

                response = (HttpWebResponse)request.GetResponse();
                // The reply is decoded with Encoding.Default, the platform's default code page,
                // not with UTF-8.
                sr = new StreamReader(response.GetResponseStream(), Encoding.Default);
                var result = sr.ReadToEnd();
                sr.Close();
                response.Close();

                var strReader = new StringReader(result);
                var xmlReader = new XmlTextReader(strReader);
                // With no resolver and DTDs ignored, the parser does not fetch external resources
                // named in the reply.
                xmlReader.XmlResolver = null;
                xmlReader.DtdProcessing = DtdProcessing.Ignore;
                var xdoc = XDocument.Load(xmlReader);
                // Example: the root of <response><error>0</error></response> gives true, and
                // <error>1</error> gives false. A root with no error child falls through to false.
                var element = xdoc.Root.Element("error");
                if(element != null) {
                    return element.Value.Equals("0");
                }

            }catch{
            }
            finally {
                if (sr!=null) {
                    sr.Close();
                }
                if (response!=null) {
                    response.Close();
                }
            }
            // Reached when the error element is missing, and after any exception swallowed by the
            // empty catch, such as a network error or malformed XML.
            return false;
        }
    }
}
