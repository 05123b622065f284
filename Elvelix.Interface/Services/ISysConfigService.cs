/*
 * Declares the config service: page sizes for comments and posts, the Site, a reset of the site
 * cache, and updating a key.
 */
using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// ISysConfigService.     
    /// </summary>        
    public interface ISysConfigService
    {
        int GetCommentPageSize();
        int GetPostPageSize();

        Site GetSite();
        void ResetSiteCache();
        /// <summary>
        /// Takes no blog id, unlike ISysConfigRepository.UpdateConfig.
        /// </summary>
        void UpdateConfig(string configKey, string configValue);
    }
}
