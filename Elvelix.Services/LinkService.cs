/*
 * Combines link categories from the term repository with links from the link repository, and
 * forwards the paging, counting, fetch, save and delete calls for links unchanged. The two
 * LinkInfo builders pair a category record with its links, matched through the category's
 * TermShortName.
 */
using System.Collections.Generic;
using Elvelix.Interface.Services;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Model;

namespace Elvelix.Services
{
    public class LinkService : ILinkService
    {
        #region 属性和构造器

        private ITermRepository term_repository;
        private ILinkRepository link_repository;

        public LinkService(ITermRepository termRepository,
            ILinkRepository linkRepository)
        {
            this.term_repository = termRepository;
            this.link_repository = linkRepository;
        }

        #endregion

        #region 接口实现

        /// <summary>
        /// Makes one link query for each category returned for the "links" class, so repository
        /// calls grow with the category count. Each category yields one LinkInfo in the order the
        /// term repository returns them.
        /// </summary>
        public IList<LinkInfo> GetList()
        {
            List<LinkInfo> links = new List<LinkInfo>();
            var list = term_repository.GetClassifyStatsByClass("links");
            foreach (var l in list)
            {
                LinkInfo entity = new LinkInfo();
                entity.LinkCatetory = l;
                entity.Links = link_repository.GetListByShortName(l.TermShortName);

                links.Add(entity);
            }

            return links;
        }

        /// <summary>
        /// Links and the category record are looked up separately by the same short name. If no
        /// category matches, LinkCatetory holds whatever the term repository returns, while Links
        /// is still filled.
        /// </summary>
        public LinkInfo GetListByShortName(string linkShortName)
        {
			LinkInfo info = new LinkInfo();
			info.Links = this.link_repository.GetListByShortName(linkShortName);
			info.LinkCatetory = this.term_repository.GetClassifyStatByTermShortName(linkShortName);
			return info;
        }

        public IList<ILinks> GetList(int page_number, int page_size)
        {
            return this.link_repository.GetList(page_number, page_size);
        }

        public int GetCount()
        {
            return this.link_repository.GetCount();
        }

        public IList<ILinks> GetListByClassify(int classify_id, int page_number, int page_size)
        {
            return this.link_repository.GetListByClassify(classify_id, page_number, page_size);
        }

        public int GetCountByClassify(int classify_id)
        {
            return this.link_repository.GetCountByClassify(classify_id);
        }

        public ILinks Get(int id)
        {
            return this.link_repository.Get(id);
        }

        public ILinks Get(string linkName)
        {
            return this.link_repository.Get(linkName);
        }

        public void Save(ILinks link, bool isUpdate)
        {
            this.link_repository.Save(link, isUpdate);
        }

        public void DeleteLink(int id)
        {
            this.link_repository.DeleteLink(id);
        }

        #endregion
    }
}
