/*
 * Declares data access for configuration. It reads all config entries or a Site, and updates a
 * single key for a given blog id.
 */
using System.Collections.Generic;
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// ISysConfigRepository.     
    /// </summary>        
    public interface ISysConfigRepository
    {

        IList<ISysConfig> GetList();
        Site GetSite();
        /// <summary>
        /// Takes a blogId, which ISysConfigService.UpdateConfig does not.
        /// </summary>
        void UpdateConfig(int blogId, string configKey, string configValue);
    }
}
