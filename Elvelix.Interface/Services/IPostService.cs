/*
 * Declares the post service. Paged methods take only pageNumber, so the page size is settled
 * inside the implementation. Top-N methods get a Top suffix, because without pageSize their
 * signatures would otherwise match the paged ones.
 */
using System;
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// IPostService.     
    /// </summary>        
    public interface IPostService
    {
        IPosts Get(int postid);
        IPosts Get(string shortName);
        IList<IPosts> GetList();
        /// <summary>
        /// Same argument types as GetList(type, status, pageNumber). Only the name tells a top-N
        /// list apart from a page.
        /// </summary>
        IList<IPosts> GetListTop(PostType type, PostStatus status, int top);
        IList<IPosts> GetList(PostType type, PostStatus status);
        IList<IPosts> GetList(PostType type, PostStatus status, int pageNumber);
        IList<IPosts> GetList(PostType type, int pageNumber);
        IList<IPosts> GetListTop(PostStatus status, int top);
        IList<IPosts> GetList(PostStatus status, int pageNumber);
        IList<IPosts> GetListByUser(int userId);
        IList<IPosts> GetListTopByUser(PostType type, PostStatus status, int top, int userId);
        IList<IPosts> GetListByUser(PostType type, PostStatus status, int userId);
        /// <summary>
        /// The page number comes before userId. GetListTopByUser takes top in the same position.
        /// </summary>
        IList<IPosts> GetListByUser(PostType type, PostStatus status, int pageNumber, int userId);
        IList<IPosts> GetListByUser(PostType type, int pageNumber, int userId);
        IList<IPosts> GetListTopByUser(PostStatus status, int top, int userId);
        IList<IPosts> GetListByUser(PostStatus status,int pageNumber, int userId);

        /// <summary>
        /// Returns dates rather than posts.
        /// </summary>
        IList<DateTime> GetListGroupByDate();
        IList<IPosts> GetListByHot(PostType type, PostStatus status, int pageNumber);
        IList<IPosts> GetListTopByHot(PostType type, PostStatus status, int top);
        IList<IPosts> GetListByClassify(int classifyId, int pageNumber);
        IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int userId);

        IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber);
        IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int userId);


        IList<IPosts> GetListOfDeleted(PostType type, int pageNumber);
        IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int userId);

        /// <summary>
        /// Only the page number is taken, unlike the repository, which takes the page size as well.
        /// </summary>
        IList<IPosts> GetListByPostTime(PostType type, DateTime startDate, DateTime endDate, int pageNumber);


        void Save(IPosts post, bool isUpdate);
        /// <summary>
        /// Takes the whole post rather than an id.
        /// </summary>
        void UpdateHits(IPosts post);

        int GetCount(PostType type);
        int GetCount(PostType type, int userId);
        int GetCount(PostType type, PostStatus status);
        int GetCount(PostType type, PostStatus status, int userId);

        int GetCountByClassify(int classifyId);
        int GetCountByClassify(int classifyId, int userId);

        int GetCountBySearch(PostType type, string key);
        int GetCountBySearch(PostType type, string key, int userId);
        int GetCountOfDeleted(PostType type);
        int GetCountOfDeletedByUser(PostType type, int userId);

        /// <summary>
        /// Counts with the same type and date range that GetListByPostTime pages through.
        /// </summary>
        int GetCountByPostTime(PostType type, DateTime startDate, DateTime endDate);

        void Delete(int id);
        void DeleteByAuthor(int userId);

        IPosts GetPrevPost(int postId);
        IPosts GetNextPost(int postId);
    }
}
