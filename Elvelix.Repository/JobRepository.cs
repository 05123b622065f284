/*
 * Fetches Job records through a session from the injected SessionRepository and hands them back as
 * IJob values, mapped with JobModel as the intermediate type.
 */
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface.Model;
using MySoft.Data;
using Elvelix.Repository.Model;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class JobRepository : IJobRepository
    {
        private SessionRepository repository;

        public JobRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        public IList<IJob> GetList()
        {
            // ToList is called with no condition applied, so each call materialises every Job that
            // From<Job>() yields before conversion.
            return repository.GetSession().From<Job>().ToList().ConvertTo<JobModel, IJob>();
        }
    }
}
