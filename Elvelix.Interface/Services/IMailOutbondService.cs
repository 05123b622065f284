/*
 * Declares the mail outbox service: add a mail, read unsent mails, and record failure or success.
 * It has no Save method.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// IMailOutbondService.     
    /// </summary>        
    public interface IMailOutbondService
    {
        void AddMail(IMailOutbond mail);
        IList<IMailOutbond> GetUnSendList();
        void MakeFailure(IMailOutbond mail);
        void MakeSuccess(IMailOutbond mail);
    }
}
