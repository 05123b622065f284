/*
 * Reads and updates comment rows through a MySoft.Data session taken from the injected
 * SessionRepository on every call. Count methods and paged, top-N or full list methods filter
 * Comments by status, type, post, or by the author of the commented post through a left join to
 * Posts. List methods order rows by CommentTimeGMT with the newest first and map each entity to
 * IComments via CommentsModel. Save, Delete and DeleteByPost each finish by calling
 * RecalculationPostComments, so every write made here is followed by a refresh of the post's
 * stored comment count.
 */
using System;
using System.Collections.Generic;
using MySoft.Data;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Repository.Model;

namespace Elvelix.Repository
{
    public class CommentRepository : ICommentRepository
    {
        /// <summary>
        /// Session source shared by all methods; no session is cached, since each query calls
        /// GetSession() again.
        /// </summary>
        private SessionRepository repository;

        public CommentRepository(SessionRepository repository)
        {
            this.repository = repository;
        }

        #region ICommentRepository
        public int GetCount()
        {
            return repository.GetSession().From<Model.Comments>().Count();
        }

        /// <summary>
        /// The join on PostID and the filter on Posts.PostAuthor count comments left on posts
        /// written by userId, not comments written by that user. A comment with no matching post
        /// has a null PostAuthor, so the filter drops it despite the left join.
        /// </summary>
        public int GetCountByUser(int userId)
        {
            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(Model.Posts._.PostAuthor == userId)
                .Count();
        }

        public int GetCount(CommentStatus status)
        {
            return repository.GetSession().Count<Model.Comments>(Model.Comments._.CommentStatus == status);
        }

        /// <summary>
        /// Keeps only CommentType.Comment. GetCommentCount(status, postId) instead excludes only
        /// Trackback, so any other type is counted there but not here.
        /// </summary>
        public int GetCommentCount(CommentStatus status)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.CommentType == CommentType.Comment;

            return repository.GetSession().Count<Model.Comments>(where);
        }

        /// <summary>
        /// Counts the comments with this status on the user's posts.
        /// </summary>
        public int GetCountByUser(CommentStatus status, int userId)
        {
            // This condition mixes Posts and Comments columns, so it only works on the joined
            // query below.
            WhereClip where = Model.Posts._.PostAuthor == userId;
            where = where && Model.Comments._.CommentStatus == status;

            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(where)
                .Count();
        }

        public int GetCount(CommentStatus status, int postId)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.PostID == postId;

            return repository.GetSession().From<Model.Comments>().Where(where).Count();
        }

        /// <summary>
        /// Excludes trackbacks but keeps every other type. With CommentStatus.Reviewed, this is the
        /// number RecalculationPostComments writes to the post.
        /// </summary>
        public int GetCommentCount(CommentStatus status, int postId)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.PostID == postId;
            where = where && Model.Comments._.CommentType != CommentType.Trackback;

            return repository.GetSession().From<Model.Comments>().Where(where).Count();
        }

        public int GetCount(int postId)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.PostID == postId).Count();
        }

        public int GetCount(CommentType type)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.CommentType == type).Count();
        }

        public int GetCountByUser(CommentType type, int userId)
        {
            WhereClip where = Model.Comments._.CommentType == type;
            where = where && Model.Posts._.PostAuthor == userId;

            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(where)
                .Count();
        }

        /// <summary>
        /// GetPage(pageSize) splits the ordered result into pages of pageSize rows, and
        /// ToList(pageNumber) returns the page with that number. This pattern is shared by every
        /// paged list below.
        /// </summary>
        public IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.CommentStatus == status).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize, int postId)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.PostID == postId;

            return repository.GetSession().From<Model.Comments>().Where(where).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// Leaves out comments still in the Inited status and returns at most top rows, newest
        /// first.
        /// </summary>
        public IList<IComments> GetListTop(int top)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.CommentStatus != CommentStatus.Inited)
                 .OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetTop(top).ToList().ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetListTopByUser(int top, int userId)
        {
            WhereClip where = Model.Comments._.CommentStatus != CommentStatus.Inited;
            where = where && Model.Posts._.PostAuthor == userId;

            return repository.GetSession().From<Model.Comments>()
                 .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                 .Where(where).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetTop(top).ToList().ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetList(int pageNumber, int pageSize)
        {
            return repository.GetSession().From<Model.Comments>().OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetList(int pageNumber, int pageSize, int postId)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.PostID == postId).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// Unlike the other paged overloads, this one takes pageSize before pageNumber, so callers
        /// must pass the size first.
        /// </summary>
        public IList<IComments> GetList(CommentType type, int pageSize, int pageNumber)
        {
            return repository.GetSession().From<Model.Comments>().Where(Model.Comments._.CommentType == type).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetListByUser(CommentStatus status, int pageNumber, int pageSize, int userId)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Posts._.PostAuthor == userId;

            // Select(Model.Comments._.All) limits the result columns to the Comments table, so the
            // joined Posts columns do not enter the CommentsModel mapping.
            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(where)
                .OrderBy(Model.Comments._.CommentTimeGMT.Desc)
                .Select(Model.Comments._.All)
                .GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetListByUser(int pageNumber, int pageSize, int userId)
        {
            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(Model.Posts._.PostAuthor == userId)
                .OrderBy(Model.Comments._.CommentTimeGMT.Desc)
                .Select(Model.Comments._.All)
                .GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// pageSize comes before pageNumber here as well, matching GetList(CommentType, ...) rather
        /// than the other user overloads.
        /// </summary>
        public IList<IComments> GetListByUser(CommentType type, int pageSize, int pageNumber, int userId)
        {
            WhereClip where = Model.Comments._.CommentType == type;
            where = where && Model.Posts._.PostAuthor == userId;

            return repository.GetSession().From<Model.Comments>()
                .LeftJoin<Model.Posts>(Model.Comments._.PostID == Model.Posts._.ID)
                .Where(where)
                .OrderBy(Model.Comments._.CommentTimeGMT.Desc)
                .Select(Model.Comments._.All)
                .GetPage(pageSize).ToList(pageNumber).ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// Returns every comment type except Trackback, matching the filter used by
        /// GetCommentCount(status, postId).
        /// </summary>
        public IList<IComments> GetCommentList(CommentStatus status, int pageNumber, int pageSize)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.CommentType != CommentType.Trackback;

            return repository.GetSession().From<Model.Comments>()
                .Where(where).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber)
                .ConvertTo<CommentsModel, IComments>();
        }

        public IList<IComments> GetCommentList(CommentStatus status, int pageNumber, int pageSize, int postId)
        {
            WhereClip where = Model.Comments._.CommentStatus == status;
            where = where && Model.Comments._.PostID == postId;
            where = where && Model.Comments._.CommentType != CommentType.Trackback;

            return repository.GetSession().From<Model.Comments>()
                .Where(where).OrderBy(Model.Comments._.CommentTimeGMT.Desc).GetPage(pageSize).ToList(pageNumber)
                .ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// Returns all trackbacks of the post, newest first, without paging.
        /// </summary>
        public IList<IComments> GetTrackbacks(int postid)
        {
            WhereClip where = Model.Comments._.PostID == postid;
            where = where && Model.Comments._.CommentType == CommentType.Trackback;
            return repository.GetSession().From<Model.Comments>()
                .Where(where).OrderBy(Model.Comments._.CommentTimeGMT.Desc).ToList()
                .ConvertTo<CommentsModel, IComments>();
        }

        /// <summary>
        /// Converts the interface object to an entity. isUpdate only decides whether CommentTime
        /// and CommentTimeGMT are marked with Attach or with Detach before the save.
        /// </summary>
        public void Save(IComments comment, bool isUpdate)
        {
            Model.Comments entity = comment.ToEntity<Model.Comments>();

            //判断是否更新
            if (isUpdate)
            {
                entity.Attach(Model.Comments._.CommentTime, Model.Comments._.CommentTimeGMT);
            }
            else
            {
                entity.Detach(Model.Comments._.CommentTime, Model.Comments._.CommentTimeGMT);
            }

            repository.GetSession().Save(entity);

            // The save may change the comment's status or type, so the post's reviewed count is
            // recomputed from the PostID on the passed-in object.
            RecalculationPostComments(comment.PostID);
        }

        /// <summary>
        /// True when at least one Reviewed comment has an Author equal to the given string. The
        /// match is on the exact value passed in.
        /// </summary>
        public bool IsReviewedAuthor(string author)
        {
            WhereClip where = Model.Comments._.Author == author;
            where = where && Model.Comments._.CommentStatus == CommentStatus.Reviewed;

            return repository.GetSession().Exists<Model.Comments>(where);
        }

        /// <summary>
        /// Recomputes the count instead of incrementing it, so repeated calls give the same result.
        /// For example, a post with 3 reviewed comments, 1 reviewed trackback and 2 comments in
        /// other statuses gets Posts.Comments = 3.
        /// </summary>
        public void RecalculationPostComments(int postId)
        {
            int count = GetCommentCount(CommentStatus.Reviewed, postId);

            // Writes the single Comments column of the Posts row whose ID is postId. If no such
            // post exists, no row is changed.
            this.repository.GetSession().Update<Model.Posts>(Model.Posts._.Comments, count, Model.Posts._.ID == postId);
        }

        public IComments Get(int id)
        {
            // Delete treats a null result as a missing id.
            Model.Comments entity = repository.GetSession().From<Model.Comments>().Where(Model.Comments._.ID == id).ToSingle();
            return entity.ToIEntity<CommentsModel, IComments>();
        }

        public void DeleteByPost(int postId)
        {
            // Removes every comment of the post, trackbacks included. The recount that follows
            // then stores 0 in the post's Comments column.
            repository.GetSession().Delete<Model.Comments>(Model.Comments._.PostID == postId);
            RecalculationPostComments(postId);
        }

        public void Delete(int id)
        {
            // The comment is loaded first to learn its PostID before the row is gone. An unknown
            // id leaves both tables untouched.
            IComments comment = this.Get(id);
            if (comment != null)
            {
                repository.GetSession().Delete<Model.Comments>(Model.Comments._.ID == id);
                // Only the post that owned the deleted comment is recounted.
                RecalculationPostComments(comment.PostID);
            }
        }
        #endregion
    }
}
