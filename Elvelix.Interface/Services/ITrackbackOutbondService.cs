/*
 * Declares the trackback outbox service: read unsent items, record failure or success, and save
 * with an update-or-insert flag.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// ITrackbackOutbond.     
    /// </summary>        
    public interface ITrackbackOutbondService
    {
        IList<ITrackbackOutbond> GetUnSendList();
        void MakeFailure(ITrackbackOutbond trackback);
        void MakeSuccess(ITrackbackOutbond trackback);
        void Save(ITrackbackOutbond trackback, bool isUpdate);
    }
}
