/*
 * Forwards each call for outgoing mail records to the mail repository unchanged: adding a record,
 * listing unsent ones, and marking one as succeeded or failed. It keeps no state besides that
 * repository.
 */
using System.Collections.Generic;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class MailOutbondService : IMailOutbondService
    {
        #region 属性和构造器

        private IMailOutbondRepository mailOutbond_repository;

        public MailOutbondService(IMailOutbondRepository mailOutbondRepository)
        {
            this.mailOutbond_repository = mailOutbondRepository;
        }

        #endregion

        #region 接口实现

        public void AddMail(IMailOutbond mail)
        {
            this.mailOutbond_repository.AddMail(mail);
        }

        /// <summary>
        /// The service does no filtering here; what counts as unsent is decided entirely by the
        /// repository.
        /// </summary>
        public IList<IMailOutbond> GetUnSendList()
        {
            return this.mailOutbond_repository.GetUnSendList();
        }

        public void MakeSuccess(IMailOutbond mail)
        {
            this.mailOutbond_repository.MakeSuccess(mail);
        }

        public void MakeFailure(IMailOutbond mail)
        {
            this.mailOutbond_repository.MakeFailure(mail);
        }

        #endregion
    }
}
