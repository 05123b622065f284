/*
 * Sends the mail outbox. Run loads every unsent message and the site's SMTP settings once, then
 * Send delivers each message with those settings. Each message is marked as sent or failed by the
 * Boolean result of the send. The MailTo value holds several recipients separated by semicolons.
 */
using Elvelix.Interface.Model;
using ObsaLor.Mail;
using ObsaLor.Task;

namespace ObsaLor.Mvc.BackgroundServices {
    /// <summary>
    /// define the mail backgroudnd services.
    /// </summary>
    public class MailService:ITask {
        public void Run() {
            var maillist = SF.MailOutbondService.GetUnSendList();
            var site = SF.SysConfigService.GetSite();
            foreach(var mail in maillist) {
                Send(mail, site);
            }
        }

        private void Send(IMailOutbond mail, Site site) {
            if (SmtpMail.CreateInstance(site.SmtpServer, site.MailUserName, site.MailPassword, site.MailDisplayName,
                    site.SmtpPort, site.SmtpSSL).Send(mail.MailTitle, mail.MailBody, mail.MailTo.Split(';'))) {
                SF.MailOutbondService.MakeSuccess(mail);
            }
            else {
                SF.MailOutbondService.MakeFailure(mail);
            }
        }
    }
}
