/*
 * Declares data access for posts. Lists are filtered by type, status, user, classify, search key
 * or post time, and each comes in a top-N or a paged form. Most filters have a count overload with
 * the same arguments. Get, Save, Delete and previous/next navigation handle single posts.
 */
using System;
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// IPostRepository.     
    /// </summary>        
    public interface IPostRepository
    {
        IPosts Get(int postid);
        IPosts Get(string shortName);
        IList<IPosts> GetList();
        /// <summary>
        /// With type and status, one trailing int means a top-N list, while two trailing ints mean
        /// page number and page size. Only the number of arguments tells these overloads apart.
        /// </summary>
        IList<IPosts> GetList(PostType type, PostStatus status, int top);
        IList<IPosts> GetList(PostType type, PostStatus status);
        IList<IPosts> GetList(PostType type, PostStatus status, int pageNumber, int pageSize);
        /// <summary>
        /// This overload and the next both take ints after one enum. The compiler picks by the
        /// enum, so passing a PostType or a PostStatus selects a different query.
        /// </summary>
        IList<IPosts> GetList(PostType type, int pageNumber, int pageSize);
        IList<IPosts> GetList( PostStatus status, int top);
        IList<IPosts> GetList( PostStatus status, int pageNumber, int pageSize);
        IList<IPosts> GetListByUser(int userId);
        /// <summary>
        /// In the by-user overloads userId always comes last. GetListByUser(type, status, 5, 2) is
        /// therefore a top-5 list for user 2.
        /// </summary>
        IList<IPosts> GetListByUser(PostType type, PostStatus status, int top, int userId);
        IList<IPosts> GetListByUser(PostType type, PostStatus status, int userId);
        IList<IPosts> GetListByUser(PostType type, PostStatus status, int pageNumber, int pageSize, int userId);
        IList<IPosts> GetListByUser(PostType type, int pageNumber, int pageSize, int userId);
        IList<IPosts> GetListByUser(PostStatus status, int top, int userId);
        IList<IPosts> GetListByUser(PostStatus status,int pageNumber, int pageSize, int userId);

        IList<IPosts> GetListByHot(PostType type, PostStatus status, int pageNumber, int pageSize);
        IList<IPosts> GetListByHot(PostType type, PostStatus status, int top);
        IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int pageSize);
        IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int pageSize, int userId);
        /// <summary>
        /// The deleted-post lists take a PostType but no PostStatus.
        /// </summary>
        IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int pageSize);
        IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int pageSize, int userId);
        IList<IPosts> GetListOfRecent(PostType type, int count);
        IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int pageSize);
        IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int pageSize, int userId);
        
        /// <summary>
        /// pageSize comes before pageNumber here, the reverse of the other paged overloads in this
        /// interface.
        /// </summary>
        IList<IPosts> GetListByPostTime(PostType type, DateTime startDate, DateTime endDate, int pageSize, int pageNumber);

        /// <summary>
        /// Returns dates rather than posts.
        /// </summary>
        IList<DateTime> GetListGroupByDate();
        void Save(IPosts post, bool isUpdate);

        void Delete(int id);
        /// <summary>
        /// Deletes by user id rather than by post id.
        /// </summary>
        void DeleteByAuthor(int userId);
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
        /// Takes the same type and date range as GetListByPostTime, without the paging arguments.
        /// </summary>
        int GetCountByPostTime(PostType type, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Works from a post id, and previous and next are separate calls.
        /// </summary>
        IPosts GetPrevPost(int postId);
        IPosts GetNextPost(int postId);
    }
}
