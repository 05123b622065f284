/*
 * Persists outbound trackback records through a session and tracks their delivery: an entry is
 * pending while unsent with retries left. Success stamps a UTC send time and marks it sent,
 * failure spends one retry, and both re-save through the update path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObsaLor.Interface.Repositories;
using ObsaLor.Interface.Model;
using ObsaLor.Repository.Model;

namespace ObsaLor.Repository
{
    public class TrackbackOutbondRepository : ITrackbackOutbondRepository
    {
        private SessionRepository repository;
        public TrackbackOutbondRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        #region ITrackbackOutbondRepository Members

        public void Save(ObsaLor.Interface.Model.ITrackbackOutbond trackback, bool isUpdate)
        {
            TrackbackOutbond entity = trackback.ToEntity<TrackbackOutbond>();
            // MakeSuccess and MakeFailure pass true here because the record already exists.
            if (isUpdate) entity.Attach();
            repository.GetSession().Save(entity);
        }

        public IList<ITrackbackOutbond> GetUnSendList()
        {
            // A record with RetryCount 1 that fails once drops to 0 and no longer appears here.
            return repository.GetSession()
                .From<TrackbackOutbond>()
                .Where(TrackbackOutbond._.IsSend == false && TrackbackOutbond._.RetryCount > 0)
                .ToList()
                .ConvertTo<TrackbackOutbond, ITrackbackOutbond>();
        }

        public void MakeSuccess(ITrackbackOutbond trackback)
        {
            trackback.SendTime = DateTime.Now.ToUniversalTime();
            trackback.IsSend = true;
            this.Save(trackback, true);
        }

        public void MakeFailure(ITrackbackOutbond trackback)
        {
            // No lower bound is enforced, so repeated calls can go below zero.
            trackback.RetryCount -= 1;
            this.Save(trackback, true);
        }

        #endregion
    }
}
