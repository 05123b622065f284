/*
 * Stores outbound trackback records through the session from the given SessionRepository and
 * tracks whether each was delivered. GetUnSendList returns unsent records that still have retries
 * left. Callers report each attempt through MakeSuccess or MakeFailure, which change the passed
 * model and save it with isUpdate set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface;
using Elvelix.Repository.Model;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class TrackbackOutbondRepository : ITrackbackOutbondRepository
    {
        private SessionRepository repository;

        public TrackbackOutbondRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        public void Save(Interface.Model.ITrackbackOutbond trackback, bool isUpdate)
        {
            TrackbackOutbond entity = trackback.ToEntity<TrackbackOutbond>();
            if (isUpdate)
                entity.Attach();

            repository.GetSession().Save<TrackbackOutbond>(entity);
        }

        public IList<Interface.Model.ITrackbackOutbond> GetUnSendList()
        {
            // Only records with RetryCount above zero are returned, so a record whose count has
            // reached 0 is no longer picked up.
            var ret = repository.GetSession().From<TrackbackOutbond>().Where(TrackbackOutbond._.IsSend == false && TrackbackOutbond._.RetryCount > 0).ToList();
            return ret.ConvertTo<TrackbackOutbondModel, ITrackbackOutbond>();
        }

        public void MakeSuccess(Interface.Model.ITrackbackOutbond trackback)
        {
            // The send time is stored in UTC, not local time.
            trackback.SendTime = DateTime.Now.ToUniversalTime();
            trackback.IsSend = true;

            this.Save(trackback, true);
        }

        public void MakeFailure(Interface.Model.ITrackbackOutbond trackback)
        {
            // Each failure uses up one retry. A record starting at 3 stops appearing in
            // GetUnSendList after three failures.
            trackback.RetryCount -= 1;

            this.Save(trackback, true);
        }
    }
}
