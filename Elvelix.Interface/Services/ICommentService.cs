/*
 * Declares the comment service used above the repository. Most methods take the same arguments as
 * ICommentRepository, but some argument orders differ. It also adds approved-only lists and
 * AddComment.
 */
using System.Collections.Generic;

using Elvelix.Interface.Model;

namespace Elvelix.Interface.Services
{
    /// <summary>         
    /// CommentService.     
    /// </summary>        
    public interface ICommentService
    {

        IList<IComments> GetList(int pageNumber, int pageSize);

        IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize);

        /// <summary>
        /// postId comes first here, while the repository's matching overloads put postId last. All
        /// three are int.
        /// </summary>
        IList<IComments> GetList(int postId, int pageNumber, int pageSize);

        /// <summary>
        /// The CommentType overloads take pageSize before pageNumber, as the repository does.
        /// </summary>
        IList<IComments> GetList(CommentType type, int pageSize, int pageNumber);
        IList<IComments> GetListByUser(CommentStatus status, int pageNumber, int pageSize, int userId);
        IList<IComments> GetListByUser(int pageNumber, int pageSize, int userId);
        IList<IComments> GetListByUser(CommentType type, int pageSize, int pageNumber, int userId);

        /// <summary>
        /// Takes no page size, so the implementation decides how many comments are on a page.
        /// </summary>
        IList<IComments> GetApprovedList(int pageNumber, int postId);
        /// <summary>
        /// Returns one page and also gives the total count through count, so no separate count call
        /// is needed.
        /// </summary>
        IList<IComments> GetApprovedListWithCount(int pageNumber, out int count, int postId);

        int GetCount(CommentStatus status);
        int GetCount();
        int GetCount(int postId);
        int GetCount(CommentType type);
        int GetCountByUser(int userId);
        int GetCountByUser(CommentStatus status, int userId);
        int GetCountByUser(CommentType type, int userId);

        IList<IComments> GetApprovedListTop(int top);
        IList<IComments> GetListTop(int top);
        IList<IComments> GetListTopByUser(int top, int userId);




        void Save(IComments comment, bool isUpdate);

        IList<IComments> GetTrackbacks(int postid);

        IComments Get(int id);

        /// <summary>
        /// AddComment returns a bool and is separate from Save.
        /// </summary>
        bool AddComment(IComments comment);

        void Delete(int id);
    }
}
