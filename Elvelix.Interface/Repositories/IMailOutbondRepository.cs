/*
 * Declares storage for outgoing mail. AddMail adds an item, GetUnSendList reads the pending ones,
 * and MakeFailure or MakeSuccess records how one send went.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// IMailOutbondRepository.     
    /// </summary>        
    public interface IMailOutbondRepository
    {


        void AddMail(IMailOutbond mail);
        IList<IMailOutbond> GetUnSendList();
        void MakeFailure(IMailOutbond mail);
        void MakeSuccess(IMailOutbond mail);
        /// <summary>
        /// Save with isUpdate is a separate way to write a mail item alongside AddMail.
        /// </summary>
        void Save(IMailOutbond mail, bool isUpdate);
    }
}
