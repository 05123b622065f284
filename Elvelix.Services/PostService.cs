/*
 * Serves post lists, counts and single posts from a post repository. Every paged overload fills
 * the page size from the site setting ShowPosts, so callers pass only a page number, while the
 * "Top" overloads pass the caller's count and read no setting. Most methods forward straight to
 * the repository. Delete also removes the post's comments through the comment repository, and
 * UpdateHits re-reads a post before incrementing and saving it. Settings come from an internal
 * SysConfigService, so a changed ShowPosts takes effect once its cached site record is reset.
 */
using System;
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class PostService : IPostService
    {
        #region 属性和构造器

		private ITermRepository term_repository;
		private IPostRepository post_repository;
		private ICommentRepository comment_repository;
        /// <summary>
        /// Built in the constructor; each paged overload below calls its GetSite for ShowPosts,
        /// which reads through the shared site cache.
        /// </summary>
        private SysConfigService config_servcie;
        private TermService term_service;

        public PostService(IPostRepository postRepository, ITermRepository termRepository, ISysConfigRepository configRepository, ICommentRepository commentRepository)
        {
			this.term_repository = termRepository;
			this.post_repository = postRepository;
			this.comment_repository = commentRepository;
            this.config_servcie = new SysConfigService(configRepository);
            this.term_service = new TermService(termRepository);
        }

        #endregion

        #region 接口实现

		public IList<IPosts> GetList()
		{ 
			return this.post_repository.GetList();
		}

        /// <summary>
        /// 获取文章列表
        /// </summary>
        public IList<IPosts> GetListTop(PostType type, PostStatus status, int top)
        {
            // Here top is passed as a row count in a three-argument repository call. The paged
            // overload with the same first two parameters instead passes a page number plus
            // ShowPosts.
            return this.post_repository.GetList(type ,status, top);
        }

        /// <summary>
        /// 获取文章列表
        /// </summary>
        public IList<IPosts> GetList(PostType type, PostStatus status)
        {
            return this.post_repository.GetList(type ,status);
        }

        /// <summary>
        /// 获取文章列表
        /// </summary>
        /// <param name="pageNumber">当前页码</param>
        public IList<IPosts> GetList(PostType type, PostStatus status, int pageNumber)
        {
             // The page size comes from ShowPosts on every call, so changing that setting changes
             // which posts fall on a given page number.
             return this.post_repository.GetList(type ,status, pageNumber ,config_servcie.GetSite().ShowPosts);
        }

        /// <summary>
        /// 获取文章列表
        /// </summary>
        /// <param name="pageNumber">当前页码</param>
        public IList<IPosts> GetList(PostType type, int pageNumber)
        {
			return this.post_repository.GetList(type, pageNumber, config_servcie.GetSite().ShowPosts);
        }

		public IList<IPosts> GetListTop(PostStatus status, int top)
		{
			return this.post_repository.GetList(status, top);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetList(PostStatus status, int pageNumber)
		{
			return this.post_repository.GetList(status, pageNumber, config_servcie.GetSite().ShowPosts);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		public IList<IPosts> GetListByUser(int userId)
		{
			return this.post_repository.GetListByUser(userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		public IList<IPosts> GetListTopByUser(PostType type, PostStatus status, int top, int userId)
		{
			// The top count goes to the four-argument GetListByUser overload, while the paged
			// variant below uses the five-argument one with ShowPosts.
			return this.post_repository.GetListByUser(type, status, top, userId);
		}
		
		/// <summary>
		/// 获取文章列表
		/// </summary>
		public IList<IPosts> GetListByUser(PostType type, PostStatus status, int userId)
		{
			return this.post_repository.GetListByUser(type, status, userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByUser(PostType type, PostStatus status, int pageNumber, int userId)
		{
			return this.post_repository.GetListByUser(type, status, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByUser(PostType type, int pageNumber, int userId)
		{
			return this.post_repository.GetListByUser(type, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		public IList<IPosts> GetListTopByUser(PostStatus status, int top, int userId)
		{
			return this.post_repository.GetListByUser(status, top, userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByUser(PostStatus status, int pageNumber, int userId)
		{
			return this.post_repository.GetListByUser(status, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取热门文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByHot(PostType type, PostStatus status, int pageNumber)
		{
			// No sorting happens here; the order that makes the list "hot" comes from the
			// repository, and paging uses ShowPosts like the other lists.
			return this.post_repository.GetListByHot(type, status, pageNumber, config_servcie.GetSite().ShowPosts);
		}

		/// <summary>
		/// 获取热门文章列表
		/// </summary>
		public IList<IPosts> GetListTopByHot(PostType type, PostStatus status, int top)
		{
			return this.post_repository.GetListByHot(type, status, top);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="classifyId">词条分类ID</param>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByClassify(int classifyId, int pageNumber)
		{
			return this.post_repository.GetListByClassify(classifyId, pageNumber, config_servcie.GetSite().ShowPosts);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="classifyId">词条分类ID</param>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int userId)
		{
			return this.post_repository.GetListByClassify(classifyId, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="key">关键字</param>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListBySearch(PostType type ,string key, int pageNumber)
		{
			// The key is passed on exactly as given, with no trimming or empty check in this
			// class.
			return this.post_repository.GetListBySearch(type, key, pageNumber, config_servcie.GetSite().ShowPosts);
		}

		/// <summary>
		/// 获取文章列表
		/// </summary>
		/// <param name="key">关键字</param>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int userId)
		{
			return this.post_repository.GetListBySearch(type, key, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取删除的文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListOfDeleted(PostType type, int pageNumber)
		{
			// Deleted posts are paged with the same ShowPosts size as the live lists, so page
			// numbers line up with the other admin lists.
			return this.post_repository.GetListOfDeleted(type, pageNumber, config_servcie.GetSite().ShowPosts);
		}

		/// <summary>
		/// 获取删除的文章列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		public IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int userId)
		{
			return this.post_repository.GetListOfDeleted(type, pageNumber, config_servcie.GetSite().ShowPosts, userId);
		}

		/// <summary>
		/// 获取指定发布时间范围的文章列表
		/// </summary>
		public IList<IPosts> GetListByPostTime(PostType type, DateTime startDate, DateTime endDate, int pageNumber)
		{
			// The repository takes the page size before the page number here, the reverse of the
			// other paged calls in this class.
			return this.post_repository.GetListByPostTime(type, startDate, endDate, config_servcie.GetSite().ShowPosts, pageNumber);
		}

		/// <summary>
		/// 获取文章存档
		/// </summary>
		public IList<DateTime> GetListGroupByDate()
		{
			// Returns one date for each archive group, as the repository forms the groups.
			return this.post_repository.GetListGroupByDate();
		}

		/// <summary>
		/// 获取文章数
		/// </summary>
		public int GetCount(PostType type)
		{
			// These counts pair with the paged lists; e.g. 45 posts with ShowPosts 10 gives 5
			// pages.
			return this.post_repository.GetCount(type);
		}

		/// <summary>
		/// 获取文章数
		/// </summary>
		public int GetCount(PostType type, int userId)
		{
			return this.post_repository.GetCount(type, userId);
		}

		/// <summary>
		/// 获取文章数
		/// </summary>
		public int GetCount(PostType type, PostStatus status)
		{
			return this.post_repository.GetCount(type, status);
		}

		/// <summary>
		/// 获取文章数
		/// </summary>
		public int GetCount(PostType type, PostStatus status, int userId)
		{
			return this.post_repository.GetCount(type, status, userId);
		}

		/// <summary>
		/// 根据词条分类获取文章数
		/// </summary>
		/// <param name="classifyId">词条分类ID</param>
		public int GetCountByClassify(int classifyId)
		{
			return this.post_repository.GetCountByClassify(classifyId);
		}

		/// <summary>
		/// 根据词条分类获取文章数
		/// </summary>
		/// <param name="classifyId">词条分类ID</param>
		public int GetCountByClassify(int classifyId, int userId)
		{
			return this.post_repository.GetCountByClassify(classifyId, userId);
		}

		/// <summary>
		/// 根据搜索关键字获取文章数
		/// </summary>
		public int GetCountBySearch(PostType type ,string key)
		{
			return this.post_repository.GetCountBySearch(type, key);
		}

		/// <summary>
		/// 根据搜索关键字获取文章数
		/// </summary>
		public int GetCountBySearch(PostType type, string key, int userId)
		{
			return this.post_repository.GetCountBySearch(type, key, userId);
		}

		/// <summary>
		/// 根据删除标记获取文章总数
		/// </summary>
		public int GetCountOfDeleted(PostType type)
		{
			return this.post_repository.GetCountOfDeleted(type);
		}

		/// <summary>
		/// 根据删除标记获取文章总数
		/// </summary>
		public int GetCountOfDeletedByUser(PostType type, int userId)
		{
			return this.post_repository.GetCountOfDeletedByUser(type, userId);
		}

		/// <summary>
		/// 根据指定发布时间范围的文章总数
		/// </summary>
		public int GetCountByPostTime(PostType type, DateTime startDate, DateTime endDate)
		{
			return this.post_repository.GetCountByPostTime(type, startDate, endDate);
		}

        /// <summary>
        /// 根据主键获取文章
        /// </summary>
        /// <param name="postid">主键</param>
        public IPosts Get(int postid)
        {
			return this.post_repository.Get(postid);
        }

        /// <summary>
        /// 根据ShortName获取文章
        /// </summary>
        /// <param name="shortName">文章ShortName</param>
        public IPosts Get(string shortName)
        {
			return post_repository.Get(shortName);
        }

        /// <summary>
        /// 根据主键删除文章
        /// </summary>
        /// <param name="id">文章主键</param>
        public void Delete(int id)
        {
            // The post is deleted before its comments; if the post delete throws, the comment
            // delete is never reached and the comments remain.
            this.post_repository.Delete(id);

            this.comment_repository.DeleteByPost(id);
        }

		/// <summary>
		/// 删除指定作者的文章
		/// </summary>
		/// <param name="userId">作者ID</param>
		public void DeleteByAuthor(int userId)
		{
			// Unlike Delete, this calls only the post repository and makes no comment deletion.
			this.post_repository.DeleteByAuthor(userId);
		}

        /// <summary>
        /// 保存文章
        /// </summary>
        /// <param name="post">Post实例</param>
        /// <param name="isUpdate">是否更新</param>
        public void Save(IPosts post, bool isUpdate)
        {
			// isUpdate is passed straight to the repository; UpdateHits relies on this with true.
			this.post_repository.Save(post, isUpdate);
        }

        /// <summary>
        /// 增加文章点击次数
        /// </summary>
        public void UpdateHits(IPosts post) 
        {
            //重新获取文章实体
            IPosts p = this.Get(post.ID);
            // The post is re-read by ID so the increment applies to the stored hit count rather
            // than to the caller's object, whose other unsaved changes are not written. If Get
            // returns null for that ID, this line throws NullReferenceException.
            p.Hits++;

            this.Save(p, true);
        }

		public IPosts GetPrevPost(int postId)
		{
			// Which post counts as previous or next, and what comes back at either end, is left to
			// the repository.
			return this.post_repository.GetPrevPost(postId);
		}

		public IPosts GetNextPost(int postId)
		{
			return this.post_repository.GetNextPost(postId);
		}

        #endregion
    }
}
