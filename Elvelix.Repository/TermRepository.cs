/*
 * Stores and reads terms, the classify rows that put a term under a classify string such as "tags"
 * or "post", and the relationship rows that link an object id (for example a post id) to one
 * classify row. Every method asks the shared SessionRepository for a session and runs a
 * MySoft.Data query or save on it. Entity results are converted to the interface model types with
 * ConvertTo or ToIEntity before they are returned. Write methods save the term first and then
 * re-read it by short name to obtain its database ID before any classify row that points to it is
 * created. Statistics come from two database views that combine these tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elvelix.Interface.Repositories;
using MySoft.Data;
using Elvelix.Repository.Model;

using iModel = Elvelix.Interface.Model;

namespace Elvelix.Repository
{
    public class TermRepository : ITermRepository
    {
        /// <summary>
        /// Source of sessions for every query here; GetSession() is called again for each query and
        /// save rather than held in a field.
        /// </summary>
        SessionRepository repository;

        /// <summary>
        /// The repository is stored as given with no null check, so a null argument only fails at
        /// the first query.
        /// </summary>
        public TermRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        #region TermRepository Members

        /// <summary>
        /// 根据帖子的Id 获得相关的标签
        /// </summary>
        /// <param name="postId">Post的ID</param>
        /// <returns></returns>
        public IList<iModel.ITerm_Classify> GetClassifyListOfTagByPost(int postId)
        {
            // Tags are the classify rows whose Classify string is "tags", the same literal
            // GetTagCloud filters on.
            return GetClassifyListByPost(postId, "tags");
        }

        /// <summary>
        /// 根据帖子的ID 获得相关的分类
        /// </summary>
        /// <param name="postId"></param>
        /// <returns></returns>
        public IList<iModel.ITerm_Classify> GetClassifyListOfCategoryByPost(int postId)
        {
            // Categories are stored under the classify string "post", not under a separate
            // category value.
            return GetClassifyListByPost(postId, "post");
        }

       
        /// <summary>
        /// 获得分类列表，根据Classify
        /// </summary>
        /// <param name="classify"></param>
        /// <returns></returns>
        public IList<iModel.ITerm_Classify> GetClassifyListByClass(string classify)
        {
            // Returns every classify row whose Classify equals the argument exactly, in no
            // particular order.
            return repository.GetSession().From<Model.Term_Classify>()
                .Where(Model.Term_Classify._.Classify == classify)
                .ToList().ConvertTo<iModel.Term_ClassifyModel, iModel.ITerm_Classify>();
        }

        /// <summary>
        /// Starts from the relationship rows for the object and joins each to its classify row. The
        /// Classify filter then keeps only rows of the requested kind. Only Term_Classify columns
        /// are selected, so each result row maps straight to a Term_Classify entity.
        /// </summary>
        public IList<Elvelix.Interface.Model.ITerm_Classify> GetClassifyListByPost(int postId, string classify)
        {
            return repository.GetSession().From<Model.Term_Relationship>()
                    .LeftJoin<Model.Term_Classify>(Term_Relationship._.Term_Classify_ID == Term_Classify._.ID)
                    .Where(Term_Relationship._.ObjectID == postId && (Term_Classify._.Classify == classify))
                    .Select(Model.Term_Classify._.All)
                    .ToList<Model.Term_Classify>()
                    .ConvertTo<iModel.Term_ClassifyModel, iModel.ITerm_Classify>();
        }

        /// <summary>
        /// 获得分类列表，根据Classify
        /// </summary>
        /// <param name="classify"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public IList<iModel.ITerm_Classify> GetClassifyListByClass(string classify,int pageSize,int pageIndex)
        {
            // Newest classify rows come first by AddTime; GetPage splits the result into pages of
            // pageSize rows, and pageIndex picks which page ToList returns.
            return repository.GetSession().From<Model.Term_Classify>().Where(Model.Term_Classify._.Classify == classify)
                    .OrderBy(Term_Classify._.AddTime.Desc)
                    .GetPage(pageSize)
                    .ToList(pageIndex)
                    .ConvertTo<iModel.Term_ClassifyModel, iModel.ITerm_Classify>();
        }

        /// <summary>
        /// 根据分类编号获得单个的分类
        /// </summary>
        /// <param name="classifyId"></param>
        /// <returns></returns>
        public iModel.ITerm_Classify GetClassifyById(int classifyId)
        {
            // Looks up one classify row by its own primary key, not by the term it points to.
            return repository.GetSession().From<Model.Term_Classify>().Where(Model.Term_Classify._.ID == classifyId)
                .ToSingle().ToIEntity<iModel.Term_ClassifyModel, iModel.ITerm_Classify>();
        }
        /// <summary>
        /// 根据术语编号获得单个的分类,一个术语只属于一个分类
        /// </summary>
        /// <param name="termId"></param>
        /// <returns></returns>
        public iModel.ITerm_Classify GetClassifyByTermId(int termId)
        {
            // Matches on TermID across every Classify value and takes the single row ToSingle
            // returns.
            return repository.GetSession().From<Model.Term_Classify>().Where(Model.Term_Classify._.TermID == termId)
                .ToSingle().ToIEntity<iModel.Term_ClassifyModel, iModel.ITerm_Classify>();
        }


        /// <summary>
        /// 根据分类获得某个分类的总数
        /// </summary>
        /// <param name="classify"></param>
        /// <returns></returns>
        public int GetClassifyCountByClass(string classify)
        {
            // Uses the same filter as GetClassifyListByClass, so it gives the total that its paged
            // overload splits into pages.
            return repository.GetSession().From<Model.Term_Classify>()
                .Where(Model.Term_Classify._.Classify == classify)
                .Count();
        }

        /// <summary>
        /// 创建分类术语
        /// </summary>
        /// <param name="termName"></param>
        /// <param name="termShortName"></param>
        /// <param name="termDescription"></param>
        /// <param name="classify"></param>
        public bool AddTermClassify(string termName, string termShortName, string termDescription, string classify)
        {
            // TermShortName is the identity key for a term. When a term with this short name
            // already exists, it is reused and the passed termName and termDescription are
            // ignored.
            Model.Terms entity = repository.GetSession().From<Model.Terms>().Where(Model.Terms._.TermShortName == termShortName).ToSingle();
            if (entity == null)
            {
                #region 添加术语
                // A new term gets both local and UTC times for creation and modification, all
                // taken at this moment.
                entity = new Terms()
                {
                    AddTime = DateTime.Now,
                    AddTimeGMT = DateTime.UtcNow,
                    ModifiedTime = DateTime.Now,
                    ModifiedTimeGMT = DateTime.UtcNow,
                    TermDescription = termDescription,
                    TermName = termName,
                    TermShortName = termShortName
                };
                repository.GetSession().Save(entity);
                #endregion
            }
            //检查重复，如果有重复数据则不能添加
            //一个术语只能属于一个分类;术语是唯一的，term_classify 是频繁改变的

            iModel.ITerms term = GetTermsByName(entity.TermShortName);//找到刚刚添加的术语，此时有ID
            // Duplicates are checked on the (TermID, classify) pair. One term may sit under
            // several classify strings, but only once under each. Example: adding "csharp" as
            // "tags" twice makes the second call find the pair and write nothing.
            if (!repository.GetSession().Exists<Term_Classify>(
                Term_Classify._.TermID ==term.ID && Term_Classify._.Classify == classify))//不存在则添加
            {
                // The classify row only references the term by TermID; name and description live
                // on the Terms row.
                Model.Term_Classify cla = new Term_Classify()
                    {
                        AddTime = DateTime.Now,
                        AddTimeGMT = DateTime.UtcNow,
                        Classify = classify,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.UtcNow,
                        TermID = term.ID,
                    };
                repository.GetSession().Save(cla);
                
                // Returns true only when a new classify row was saved. A false result means the
                // pair already existed, which in turn means the term row already existed, because
                // a freshly created term cannot have a classify row yet.
                return true;
            }
            return false;
        }
        /// <summary>
        /// 修改分类术语
        /// </summary>
        /// <param name="id"></param>
        /// <param name="termName"></param>
        /// <param name="termShortName"></param>
        /// <param name="termDescription"></param>

        public bool UpdateTermClassify(int id, string termName, string termShortName, string termDescription)
        {
            // id is the classify row's ID; the term to edit is reached through its TermID.
            Model.Term_Classify entity = repository.GetSession().From<Term_Classify>().Where(Term_Classify._.ID == id).ToSingle();
            if (entity != null)
            {
                #region 修改术语
                // Edits the shared Terms row, so the new name shows under every classify row that
                // points to this term. The referenced term must exist, and the classify string
                // itself is left unchanged.
                Model.Terms term = repository.GetSession().From<Terms>().Where(Terms._.ID == entity.TermID).ToSingle();
                term.TermName = termName;
                term.TermShortName = termShortName;
                // A null description keeps the stored one, while an empty string replaces it.
                if(termDescription!=null)
                    term.TermDescription = termDescription;
                term.ModifiedTime = DateTime.Now;
                term.ModifiedTimeGMT = DateTime.UtcNow;
                repository.GetSession().Save(term);
                #endregion

                // Returns false only when no classify row has the given id.
                return true;
            }
            return false;
        }

  
       
        /// <summary>
        /// 删除分类术语
        /// </summary>
        /// <param name="id"></param>
        public void DeleteTermClassify(int id)
        {
            //先删除Term_Classify表中的项目
            repository.GetSession().Delete<Term_Classify>(Term_Classify._.ID == id);
            //再删除Term_Relationship项目中的项目
            repository.GetSession().Delete<Term_Relationship>(Term_Relationship._.Term_Classify_ID == id);
        }


        /// <summary>
        /// 根据术语名称在Term_Classify表中查找一个记录
        /// </summary>
        /// <param name="termName"></param>
        /// <param name="classify"></param>
        /// <param name="createNew"></param>
        /// <returns></returns>
        public iModel.ITerm_Classify GetTermClassifyByName(string termName, string classify,bool createNew)
        {
            
            // Matches on TermName here, whereas AddTermClassify and GetTermsByName match on
            // TermShortName.
            iModel.ITerms terms = repository.GetSession().From<Model.Terms>()
                .Where(Model.Terms._.TermName == termName)
                .ToSingle().ToIEntity<iModel.TermsModel, iModel.ITerms>();
       
            if(terms==null)
            {
                // A term created this way uses termName as its short name as well and has an empty
                // description.
                if (createNew)
                {
                    //在Terms中创建新记录
                    Model.Terms t = new Terms()
                    {
                        AddTime = DateTime.Now,
                        AddTimeGMT = DateTime.UtcNow,
                        ModifiedTime = DateTime.Now,
                        ModifiedTimeGMT = DateTime.UtcNow,
                        TermDescription = "",
                        TermName = termName,
                        TermShortName = termName
                    };
                    repository.GetSession().Save<Model.Terms>(t);
                    // Re-reads the term by short name after the save, so the returned model
                    // carries the generated ID that the classify row needs.
                    terms = GetTermsByName(t.TermShortName);
                }
            }
            // terms is null only when no term matched and createNew was false, in which case the
            // method returns null.
            if (terms != null)
            {
                // Looks for the classify row of this (term, classify) pair, the same pair
                // AddTermClassify treats as unique.
                Model.Term_Classify entity = repository.GetSession().From<Model.Term_Classify>().Where(Term_Classify._.TermID == terms.ID && Term_Classify._.Classify == classify)
                    .ToSingle();
                //在Term_Classify里找到对应的实体
                if (entity ==null)
                {
                    // With createNew false, a term that exists but has no row under this classify
                    // is not given one.
                    if (createNew)
                    {
                        //创建新的Term_Classify实体
                        entity = new Term_Classify()
                        {
                            AddTime = DateTime.Now,
                            AddTimeGMT = DateTime.UtcNow,
                            Classify = classify,
                            ModifiedTime = DateTime.Now,
                            ModifiedTimeGMT = DateTime.UtcNow,
                            TermID = terms.ID,
                        };
                        repository.GetSession().Save<Model.Term_Classify>(entity);
                        // Re-queried after the save so the returned entity includes its generated
                        // ID.
                        entity = repository.GetSession().From<Model.Term_Classify>().Where(Term_Classify._.TermID == terms.ID && Term_Classify._.Classify == classify)
                            .ToSingle();
                    }
                }
                return entity.ToIEntity<iModel.Term_ClassifyModel,iModel.ITerm_Classify>();
            }
            return null;
        }

        #endregion

        #region 关系部分

        /// <summary>
        /// 获得对象对应分类的ID
        /// </summary>
        /// <param name="objId"></param>
        /// <returns></returns>
        public int GetClassifyIdByRelationObjectId(int objId)
        {
            // Takes the single relationship ToSingle returns for the object, whatever its
            // classify. A post with several tags and a category yields just one of their IDs, and
            // 0 means the object has no relationship.
            Model.Term_Relationship entity =
                repository.GetSession().From<Term_Relationship>()
                .Where(Term_Relationship._.ObjectID == objId).ToSingle();
            if (entity!= null)
                return entity.Term_Classify_ID;
            return 0;
        }
        /// <summary>
        /// 根据分类ID获得他们的相关信息
        /// </summary>
        /// <param name="classifyId"></param>
        /// <returns></returns>
        public IList<iModel.ITerm_Relationship> GetRelationShipsByClassifyId(int classifyId)
        {
            // Lists every object linked to the classify row, for example every post carrying one
            // tag.
            return repository.GetSession().From<Term_Relationship>().Where(Term_Relationship._.Term_Classify_ID == classifyId)
                .ToList()
                .ConvertTo<iModel.Term_RelationshipModel, iModel.ITerm_Relationship>();
        }

        /// <summary>
        /// The view carries both ObjectID and Classify, so a post id with "tags" returns only that
        /// post's tag links.
        /// </summary>
        public IList<iModel.IView_TermClassifyWithRelationship> GetRelationshipsByObjectId(int objectId, string classify)
        {
            return repository.GetSession().From<View_TermClassifyWithRelationship>()
                .Where(View_TermClassifyWithRelationship._.ObjectID == objectId && View_TermClassifyWithRelationship._.Classify == classify)
                .ToList()
                .ConvertTo<iModel.View_TermClassifyWithRelationshipModel,iModel.IView_TermClassifyWithRelationship>();
        }
        /// <summary>
        /// Adds a link between an object and a classify row, keeping at most one row per pair.
        /// </summary>
        public void AddRelationShip(int objId, int classifyId)
        {
            // Deleting the pair before inserting it keeps the operation repeatable: calling it
            // twice for post 5 and classify 3 still leaves one row.
            repository.GetSession().Delete<Term_Relationship>(Term_Relationship._.ObjectID == objId && Term_Relationship._.Term_Classify_ID == classifyId);
            repository.GetSession().Save<Term_Relationship>(new Term_Relationship() { ObjectID = objId, Term_Classify_ID = classifyId });
           
        }

        /// <summary>
        /// Removes every link of the object under one classify string, leaving its links under
        /// other classify strings in place.
        /// </summary>
        public void RemoveRelationShip(int objId,string classify)
        {

            //第一步：根据objid 和分类源 查找到RelationShip
            //第二步：删除Relationship中的关系
            var results = repository.GetSession().From<View_TermClassifyWithRelationship>().Where(View_TermClassifyWithRelationship._.ObjectID == objId && View_TermClassifyWithRelationship._.Classify == classify).ToList();
           
            foreach (var result in results)
            {
                // The view row's ID is used as the Term_Classify_ID when deleting each matching
                // relationship.
                repository.GetSession().Delete<Term_Relationship>(Term_Relationship._.ObjectID == objId && Term_Relationship._.Term_Classify_ID == result.ID);

            }

        }
        #endregion

    
    

        #region 统计部分
        /// <summary>
        /// 根据分类获得总数
        /// </summary>
        /// <param name="classifyId"></param>
        /// <returns></returns>
        public int GetRelationshipCountByClassify(int classifyId)
        {
            // Counts relationship rows for the classify row, which is the number of objects linked
            // to it.
            return repository.GetSession().From<Term_Relationship>().Where(Term_Relationship._.Term_Classify_ID == classifyId)
                .Count();
        }

        /// <summary>
        /// 获得标签云
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public IList<iModel.IView_TermClassifyStat> GetTagCloud(int top)
        {
            // The classify string is fixed to "tags"; rows are ordered by ObjectCount descending
            // and GetTop keeps the first top rows.
            return repository.GetSession().From<View_TermClassifyStat>().Where(View_TermClassifyStat._.Classify == "tags")
                .OrderBy(View_TermClassifyStat._.ObjectCount.Desc).GetTop(top)
                .ToList().ConvertTo<iModel.View_TermClassifyStatModel, iModel.IView_TermClassifyStat>();

        }

        public IList<iModel.IView_TermClassifyStat> GetClassifyStatsByClass(string classify)
        {
            // Uses the same ordering as GetTagCloud, but for any classify string and with no row
            // limit.
            return repository.GetSession().From<View_TermClassifyStat>().Where(View_TermClassifyStat._.Classify == classify)
                .OrderBy(View_TermClassifyStat._.ObjectCount.Desc)
                .ToList().ConvertTo<iModel.View_TermClassifyStatModel, iModel.IView_TermClassifyStat>();
        }


        /// <summary>
        /// 根据名称查找术语统计
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public iModel.IView_TermClassifyStat GetClassifyStatByTermShortName(string shortName)
        {
            // Looks up stats by TermShortName, the same key AddTermClassify uses to identify a
            // term.
            return repository.GetSession().From<View_TermClassifyStat>()
                .Where(View_TermClassifyStat._.TermShortName == shortName)
                .ToSingle().ToIEntity<iModel.View_TermClassifyStatModel, iModel.IView_TermClassifyStat>();
        }

        /// <summary>
        /// 根据术语分类统计
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public iModel.IView_TermClassifyStat GetClassifyStatByClassifyId(int id)
        {
            // Filters the stats view on its ID column with the given classify ID.
            return repository.GetSession().From<View_TermClassifyStat>()
                .Where(View_TermClassifyStat._.ID == id)
                .ToSingle().ToIEntity<iModel.View_TermClassifyStatModel, iModel.IView_TermClassifyStat>();
        }
        #endregion

        #region 获得术语
        /// <summary>
        /// 根据术语编号查找术语
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public iModel.ITerms GetTermById(int id)
        {
            // Looks up one term by primary key and returns it as the interface model.
            return repository.GetSession().From<Model.Terms>()
                .Where(Model.Terms._.ID == id)
                .ToSingle().ToIEntity<iModel.TermsModel, iModel.ITerms>();
        }
        /// <summary>
        /// 根据术语名称查找术语
        /// </summary>
        /// <param name="termShortName"></param>
        /// <returns></returns>
        public iModel.ITerms GetTermsByName(string termShortName)
        {
            // AddTermClassify and GetTermClassifyByName call this after saving a term to read back
            // its generated ID.
            return repository.GetSession().From<Model.Terms>()
               .Where(Model.Terms._.TermShortName == termShortName)
               .ToSingle().ToIEntity<iModel.TermsModel, iModel.ITerms>();
        }
        #endregion
    }

}
