/*
 * Declares the data-access contract for comments: paged lists filtered by status, type, post or
 * user, the matching counts, top-N lists, trackbacks, and fetching, saving and deleting single
 * comments. Most list overloads have a count overload with the same filter, which a pager needs to
 * work out the number of pages.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Repositories
{
    /// <summary>         
    /// ICommentRepository.     
    /// </summary>        
    public interface ICommentRepository
    {
        IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize);
        IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize, int postId);

        IList<IComments> GetList(int pageNumber, int pageSize);
        IList<IComments> GetList(int pageNumber, int pageSize, int postId);

        /// <summary>
        /// Unlike the status and unfiltered overloads above, the CommentType overloads take
        /// pageSize before pageNumber. Both are int, so swapping them at a call site still
        /// compiles.
        /// </summary>
        IList<IComments> GetList(CommentType type, int pageSize, int pageNumber);
        IList<IComments> GetListByUser(CommentStatus status, int pageNumber, int pageSize, int userId);
        IList<IComments> GetListByUser(int pageNumber, int pageSize, int userId);
        IList<IComments> GetListByUser(CommentType type, int pageSize, int pageNumber, int userId);

        IList<IComments> GetCommentList(CommentStatus status, int pageNumber, int pageSize);
        IList<IComments> GetCommentList(CommentStatus status, int pageNumber, int pageSize, int postId);

        int GetCount();
        int GetCount(CommentStatus status);
        int GetCommentCount(CommentStatus status);
        int GetCountByUser(int userId);
        int GetCountByUser(CommentStatus status, int userId);
        int GetCount(CommentStatus status, int postId);
        int GetCommentCount(CommentStatus status, int postId);
        int GetCount(int postId);
        int GetCount(CommentType type);
        int GetCountByUser(CommentType type, int userId);

        IList<IComments> GetListTop(int top);
        IList<IComments> GetListTopByUser(int top, int userId);
        /// <summary>
        /// Takes the post id only, with no page arguments.
        /// </summary>
        IList<IComments> GetTrackbacks(int postid);
        bool IsReviewedAuthor(string author);
        void RecalculationPostComments(int postId);

        /// <summary>
        /// One Save covers both insert and update, and isUpdate selects which one is requested.
        /// </summary>
        void Save(IComments comment, bool isUpdate);
        IComments Get(int id);
        void Delete(int id);
        void DeleteByPost(int postId);


    }
}
