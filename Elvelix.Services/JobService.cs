/*
 * Forwards GetList to the job repository unchanged; the service adds no filtering or state of its
 * own.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class JobService : IJobService
    {
        #region 属性和构造器

		private IJobRepository job_repository;

		public JobService(IJobRepository jobRepository)
        {
			this.job_repository = jobRepository;
        }

        #endregion

        #region 公开方法

		public IList<IJob> GetList()
		{
			return this.job_repository.GetList();
		}

        	#endregion
    }
}
