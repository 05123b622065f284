using System;
using System.Net;
using System.Net.Mail;

namespace ObsaLor.Mail
{
    /// <summary>
    /// Sends mail through an SMTP server with System.Net.Mail.
    /// </summary>
    public class SmtpMail
    {
        private string server, userName, password, displayName;
        private int port;
        private bool ssl;

        /// <summary>
        /// userName is also the sender address; an empty userName sends without signing in.
        /// </summary>
        public static SmtpMail CreateInstance(string server, string userName, string password, string displayName, int port, bool ssl)
        {
            return new SmtpMail { server = server, userName = userName, password = password, displayName = displayName, port = port, ssl = ssl };
        }

        /// <summary>
        /// Sends one mail to all the addresses; returns false instead of throwing when it fails.
        /// </summary>
        public bool Send(string title, string body, string[] to)
        {
            try
            {
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(server, port))
                {
                    message.From = new MailAddress(userName, displayName);
                    foreach (string address in to)
                        if (address.Trim().Length > 0)
                            message.To.Add(address.Trim());
                    message.Subject = title;
                    message.Body = body;
                    message.IsBodyHtml = true;
                    client.EnableSsl = ssl;
                    if (!string.IsNullOrEmpty(password))
                        client.Credentials = new NetworkCredential(userName, password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
