/*
 * Declares a data-access contract that returns the whole list of jobs, with no paging or filter.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// IJobRepository.     
    /// </summary>        
    public interface IJobRepository
    {
        IList<IJob> GetList();
    }
}
