/*
 * Forwards each call for outbound trackback records to its repository unchanged: saving one,
 * listing unsent ones, and marking one as succeeded or failed. No state is kept besides the
 * repository.
 */
using System.Collections.Generic;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class TrackbackOutbondService : ITrackbackOutbondService
    {
        #region 属性和构造器

        private ITrackbackOutbondRepository trackbackOutbond_repository;

        public TrackbackOutbondService(ITrackbackOutbondRepository trackbackOutbondRepository)
        {
            this.trackbackOutbond_repository = trackbackOutbondRepository;
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// isUpdate goes straight through, so the choice between insert and update rests with the
        /// caller and the repository.
        /// </summary>
        public void Save(ITrackbackOutbond trackback, bool isUpdate)
        {
            this.trackbackOutbond_repository.Save(trackback, isUpdate);
        }

        public IList<ITrackbackOutbond> GetUnSendList()
        {
            return this.trackbackOutbond_repository.GetUnSendList();
        }

        public void MakeSuccess(ITrackbackOutbond trackback)
        {
            this.trackbackOutbond_repository.MakeSuccess(trackback);
        }

        public void MakeFailure(ITrackbackOutbond trackback)
        {
            this.trackbackOutbond_repository.MakeFailure(trackback);
        }

        #endregion
    }
}
