/*
 * Declares a service that returns the full list of jobs.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// IJobService.     
    /// </summary>        
    public interface IJobService
    {
        IList<IJob> GetList();
		
    }
}
