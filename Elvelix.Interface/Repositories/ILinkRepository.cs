/*
 * Declares data access for links: full or paged lists, lists by classify id with their counts,
 * lookups by id or name, and save and delete.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// ILinkRepository.     
    /// </summary>        
    public interface ILinkRepository
    {
        IList<ILinks> GetList();
        IList<ILinks> GetList(int page_number, int page_size);
        /// <summary>
        /// Returns a list even though the lookup is by short name.
        /// </summary>
        IList<ILinks> GetListByShortName(string link_short_name);
        IList<ILinks> GetListByClassify(int classify_id, int page_number, int page_size);
        int GetCount();
        int GetCountByClassify(int classify_id);

        ILinks Get(int id);
        ILinks Get(string linkName);

        /// <summary>
        /// The isUpdate flag chooses between updating an existing link and adding a new one.
        /// </summary>
        void Save(ILinks link, bool isUpdate);
        void DeleteLink(int id);

    }
}
