/*
 * Stores outbound mail records through a session from the injected SessionRepository, converting
 * each interface model to a MailOutbond entity before saving. GetUnSendList supplies the mails
 * still to send, and MakeSuccess and MakeFailure record each attempt's outcome through Save in
 * update mode.
 */
using System;
using MySoft.Data;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Model;
using Elvelix.Repository.Model;

namespace Elvelix.Repository
{
    public class MailOutbondRepository : IMailOutbondRepository
    {
        private SessionRepository repository;
        public MailOutbondRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        public void AddMail(IMailOutbond mail)
        {
            repository.GetSession().Save(mail.ToEntity<MailOutbond>());
        }

        public void Save(IMailOutbond mail, bool isUpdate)
        {
            var entity = mail.ToEntity<MailOutbond>();
            // The add-time fields are attached for updates and detached otherwise, the only
            // difference between the two save paths.
            if (isUpdate)
            {
                entity.Attach(MailOutbond._.AddTime, MailOutbond._.AddTimeGMT);
            }
            else
            {
                entity.Detach(MailOutbond._.AddTime, MailOutbond._.AddTimeGMT);
            }
            repository.GetSession().Save(entity);
        }

        public System.Collections.Generic.IList<IMailOutbond> GetUnSendList()
        {
            var query = repository.GetSession().From<MailOutbond>();
            // Selects unsent mails whose RetryCount is still above zero.
            var where = MailOutbond._.IsSend == false;
            if (where != WhereClip.False)
            {
                where &= MailOutbond._.RetryCount > 0;
            }
            return query.Where(where).ToList().ConvertTo<Elvelix.Interface.Model.MailOutBondModel, Elvelix.Interface.Model.IMailOutbond>();
        }

        public void MakeSuccess(IMailOutbond mail)
        {
            // Send time is stored in UTC.
            mail.SendTime = DateTime.Now.ToUniversalTime();
            mail.IsSend = true;
            Save(mail, true);
        }

        public void MakeFailure(IMailOutbond mail)
        {
            // Each failure uses one retry: a RetryCount of 1 becomes 0, and GetUnSendList stops
            // returning the mail.
            mail.RetryCount -= 1;
            Save(mail, true);
        }
    }
}
