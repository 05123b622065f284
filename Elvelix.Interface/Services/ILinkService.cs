/*
 * Declares the link service: lists, paging with counts, classify filters, lookups by id or name,
 * save and delete.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// ILinkService.     
    /// </summary>        
    public interface ILinkService
    {



        /// <summary>
        /// Returns LinkInfo items, not the ILinks items that the paged overload returns.
        /// </summary>
        IList<LinkInfo> GetList();


        /// <summary>
        /// Returns a single LinkInfo, while the repository method of the same name returns a list.
        /// </summary>
        LinkInfo GetListByShortName(string link_short_name);


        IList<ILinks> GetList(int page_number, int page_size);


        int GetCount();


        IList<ILinks> GetListByClassify(int classify_id, int page_number, int page_size);

        int GetCountByClassify(int classify_id);

        ILinks Get(int id);

        ILinks Get(string linkName);

        void Save(ILinks link, bool isUpdate);

        void DeleteLink(int id);

    }
}
