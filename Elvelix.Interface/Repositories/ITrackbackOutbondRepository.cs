/*
 * Declares storage for outgoing trackbacks. GetUnSendList reads the pending ones, MakeFailure or
 * MakeSuccess records a send result, and Save writes an item, with isUpdate choosing update or
 * insert.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// ITrackbackOutbondRepository.     
    /// </summary>        
    public interface ITrackbackOutbondRepository
    {
        IList<ITrackbackOutbond> GetUnSendList();
        void MakeFailure(ITrackbackOutbond trackback);
        void MakeSuccess(ITrackbackOutbond trackback);
        void Save(ITrackbackOutbond trackback, bool isUpdate);
    }
}
