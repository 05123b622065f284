/*
 * Reads and writes link records through MySoft.Data sessions taken from the shared
 * SessionRepository, and converts each Links entity to the ILinks model before returning it. Links
 * belong to categories through a chain of tables: a Term_Classify row points to a Terms row, and
 * Term_Relationship rows tie a Term_Classify row to object IDs, which are Links IDs. The unpaged
 * lists follow that chain with joins. Classify-based paging instead asks TermRepository for the
 * relationships and then filters Links by the collected IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Repository.Model;
using Elvelix.Interface.Model;
using MySoft.Data;
using Elvelix.Interface.Repositories;

namespace Elvelix.Repository
{
    public class LinkRepository : ILinkRepository
    {
        /// <summary>
        /// Supplies the session for every query here; the same instance is handed to the
        /// TermRepository built in the constructor, so both repositories work through one
        /// SessionRepository.
        /// </summary>
        private SessionRepository repository;
        private TermRepository term_repository;

        public LinkRepository(SessionRepository repository)
        {
            this.repository = repository;
            this.term_repository = new TermRepository(repository);
        }

        #region ILinkRepository Members

        public IList<ILinks> GetList()
        {
            // The joins run Term_Classify, Terms, Term_Relationship, Links and keep only rows
            // whose classify is "links". Only the Links columns are selected, so a link tied to
            // two such terms comes back once per relationship row. Rows are ordered with the
            // newest AddTimeGMT first.
            var ret = repository.GetSession()
                .From<Term_Classify>()
                .InnerJoin<Terms>(Term_Classify._.TermID == Terms._.ID)
                .InnerJoin<Term_Relationship>(Term_Classify._.ID == Term_Relationship._.Term_Classify_ID)
                .InnerJoin<Links>(Term_Relationship._.ObjectID == Links._.ID)
                .Where(Term_Classify._.Classify == "links")
                .OrderBy(Links._.AddTimeGMT.Desc)
                .Select(Links._.All).ToList<Links>();
            return ret.ConvertTo<LinksModel, ILinks>();
        }

        public IList<ILinks> GetListByShortName(string linkShortName)
        {
            // Starts from an empty condition and ANDs in the classify filter; a null or empty
            // short name adds nothing more, which gives the same result as GetList().
            var where = WhereClip.None;
            where &= Term_Classify._.Classify == "links";

            if (!string.IsNullOrEmpty(linkShortName))
            {
                where &= Terms._.TermShortName == linkShortName;
            }

            var ret = repository.GetSession()
                .From<Term_Classify>()
                .InnerJoin<Terms>(Term_Classify._.TermID == Terms._.ID)
                .InnerJoin<Term_Relationship>(Term_Classify._.ID == Term_Relationship._.Term_Classify_ID)
                .InnerJoin<Links>(Term_Relationship._.ObjectID == Links._.ID)
                .Where(where)
                .OrderBy(Links._.AddTimeGMT.Desc)
                .Select(Links._.All).ToList<Links>();
            return ret.ConvertTo<LinksModel, ILinks>();
        }

        public IList<ILinks> GetList(int page_number, int page_size)
        {
            // Pages over every Links row, not only those under the "links" classify, ordered by
            // AddTime rather than AddTimeGMT; GetCount counts the same unfiltered set, so the two
            // can be used together for page totals.
            var ret = repository.GetSession()
                .From<Links>()
                .OrderBy(Links._.AddTime.Desc)
                .GetPage(page_size)
                .ToList(page_number);

            return ret.ConvertTo<LinksModel, ILinks>();
        }

        public int GetCount()
        {
            return repository.GetSession()
                .From<Links>()
                .Count();
        }


        #endregion


        #region ILinkRepository Members


        public IList<ILinks> GetListByClassify(int classify_id, int page_number, int page_size)
        {
            // The ObjectID of each relationship under this classify is taken as a Links ID;
            // duplicates collapse in the IN filter, so ObjectIDs 3, 7, 7 match at most two links.
            IList<ITerm_Relationship> ships = term_repository.GetRelationShipsByClassifyId(classify_id);

            List<int> ids = new List<int>();
            foreach (ITerm_Relationship item in ships)
            {
                ids.Add(item.ObjectID);
            }

            // No ordering is applied here, so the order of rows within a page is whatever the
            // database returns.
            var ret = repository.GetSession()
                .From<Links>()
                .Where(Links._.ID.In(ids.ToArray()))                
                .GetPage(page_size)
                .ToList(page_number);

            return ret.ConvertTo<LinksModel, ILinks>();
        }

        public int GetCountByClassify(int classify_id)
        {
            // Builds the same ID set as GetListByClassify, so this count matches the rows that
            // method pages through.
            IList<ITerm_Relationship> ships = term_repository.GetRelationShipsByClassifyId(classify_id);

            List<int> ids = new List<int>();
            foreach (ITerm_Relationship item in ships)
            {
                ids.Add(item.ObjectID);
            }

            return repository.GetSession()
                .From<Links>()
                .Where(Links._.ID.In(ids.ToArray()))
                .Count();
        }

        #endregion




        #region ILinkRepository Members

        public ILinks Get(int id)
        {
            var ret = repository.GetSession()
                .From<Links>()
                .Where(Links._.ID == id)
                .ToSingle();
            return ret.ToIEntity<LinksModel, ILinks>();
        }

        public ILinks Get(string linkName)
        {
            // Matches the Linkname column exactly, with no trimming and no classify filter.
            var ret = repository.GetSession()
                .From<Links>()
                .Where(Links._.Linkname == linkName)
                .ToSingle();
            return ret.ToIEntity<LinksModel, ILinks>();
        }

        public void Save(ILinks link, bool isUpdate)
        {
            Links item = link.ToEntity<Links>();

            // The insert and update paths differ only in whether the two add-time fields are
            // attached or detached before the same Save call.
            if (isUpdate)
                item.Attach(Links._.AddTime, Links._.AddTimeGMT);
            else
                item.Detach(Links._.AddTime, Links._.AddTimeGMT);

            repository.GetSession().Save<Links>(item);
        }

        public void DeleteLink(int id)
        {
            repository.GetSession().Delete<Links>(Links._.ID == id);
        }


        #endregion
    }
}
