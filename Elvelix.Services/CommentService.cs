/*
 * Applies site settings to new comments on top of a comment repository, and forwards list, count,
 * fetch, save and delete calls to that repository unchanged. AddComment has its own logic: it
 * stamps the client IP, replaces the content through HtmlDeal, then picks a status before
 * inserting. It bases that status on the comment type, the site's semicolon-separated blacklist
 * and audit keyword strings, the link-audit flag and the author's review history. Site settings
 * come from an internal SysConfigService that reads through CacheHelper, so a setting changed by
 * SysConfigService.UpdateConfig is seen here once that cache entry is cleared.
 */
using System;
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Interface.Services;

namespace Elvelix.Services
{
    public class CommentService : ICommentService
    {
        #region 属性和构造器

        private ICommentRepository comment_repository;
        private ISysConfigRepository config_repository;
        private SysConfigService config_service;

        public CommentService(ICommentRepository commentRepository, ISysConfigRepository configRepository)
        {
            this.comment_repository = commentRepository;
            this.config_service = new SysConfigService(configRepository);
        }

        #endregion

        #region 接口实现

		public IList<IComments> GetList(int pageNumber, int pageSize)
		{
			return this.comment_repository.GetList(pageNumber, pageSize);
		}

		public IList<IComments> GetList(CommentStatus status, int pageNumber, int pageSize)
		{
			return this.comment_repository.GetList(status, pageNumber, pageSize);
		}

		public IList<IComments> GetList(int postId, int pageNumber, int pageSize)
		{ 
			// The repository overload takes postId last, after pageNumber and pageSize, unlike
			// this method's own parameter order.
			return this.comment_repository.GetList(pageNumber, pageSize ,postId);
		}

        /// <summary>
        /// Here pageSize comes before pageNumber and is passed in that order, while the
        /// neighbouring overloads take pageNumber first.
        /// </summary>
        public IList<IComments> GetList(CommentType type, int pageSize, int pageNumber)
        {
            return this.comment_repository.GetList(type, pageSize, pageNumber);
        }

		public IList<IComments> GetListByUser(CommentStatus status, int pageNumber, int pageSize, int userId)
		{
			return this.comment_repository.GetListByUser(status, pageNumber, pageSize, userId);
		}

		public IList<IComments> GetListByUser(int pageNumber, int pageSize, int userId)
		{
			return this.comment_repository.GetListByUser(pageNumber, pageSize, userId);
		}

		public IList<IComments> GetListByUser(CommentType type, int pageSize, int pageNumber, int userId)
		{
			return this.comment_repository.GetListByUser(type, pageSize, pageNumber, userId);
		}

		public IList<IComments> GetApprovedListTop(int top)
		{
			// Takes the first page of approved comments with top as the page size, e.g. top 10
			// gives the 10 rows of page 1.
			return this.comment_repository.GetCommentList(CommentStatus.Approved, 1, top);
		}
		
		public IList<IComments> GetListTop(int top)
		{
			return this.comment_repository.GetListTop(top);
		}
		
		public IList<IComments> GetListTopByUser(int top, int userId)
		{
			return this.comment_repository.GetListTopByUser(top, userId);
		}

		/// <summary>
		/// 获取评论列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		/// <param name="count">评论总数</param>
		/// <param name="postId">文章ID</param>
		public IList<IComments> GetApprovedListWithCount(int pageNumber, out int count, int postId)
		{
			return this.GetListWithCount(CommentStatus.Approved, pageNumber, out count, postId);
		}

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <returns>评论是否需要管理员进行审核</returns>
        public bool AddComment(IComments comment)
        {
            //获取初始化数据
            comment.AuthorIP = HttpDeal.GetClientIP();
            // The content is replaced before JoinToString builds the text that the keyword and
            // link checks examine, so those checks see the processed content rather than the raw
            // input.
            comment.CommentContent = HtmlDeal.RemoveUnsafeCode(comment.CommentContent);
			Site config = this.config_service.GetSite();

            //判断是否为回复或trackback
            string commentString = comment.JoinToString();
            // The first matching branch wins. A Normal comment is approved at once and skips every
            // check below. Other types are tested against the blacklist first, so text holding
            // both a blacklisted word and an audit keyword ends up SilentRemove. Because && binds
            // tighter than ||, the Pending test is three alternatives: an audit keyword, a link
            // when AuditCommentWithLink is set, or an author not yet reviewed when
            // NoAuditWhenCommented is set.
            if (comment.CommentType == (int)CommentType.Normal)
                comment.CommentStatus = (int)CommentStatus.Approved;
            else if (CheckIsInBlack(commentString, config))//评论中是否存在黑名单关键字
                comment.CommentStatus = (int)CommentStatus.SilentRemove;
            else if (CheckIsInKeywordsList(commentString, config) ||//需要进行评论审核的关键字
                config.AuditCommentWithLink && HtmlDeal.HasUrlLink(commentString) ||//评论是否包含链接
                config.NoAuditWhenCommented && !comment_repository.IsReviewedAuthor(comment.Author))//首次评论者
                comment.CommentStatus = (int)CommentStatus.Pending;
            else
                comment.CommentStatus = (int)CommentStatus.Approved;

            //插入评论
			comment_repository.Save(comment, false);

			// True only for Pending, so an approved and a silently removed comment both return
			// false.
			return comment.CommentStatus == (int)CommentStatus.Pending;
        }

        public void Save(IComments comment ,bool isUpdate)
        {
            this.comment_repository.Save(comment, isUpdate);
        }

		public int GetCount()
		{
			return this.comment_repository.GetCount();
		}

		public int GetCount(CommentStatus status)
		{
			return this.comment_repository.GetCount(status);
		}

		public int GetCountByUser(int userId)
		{
			return this.comment_repository.GetCountByUser(userId);
		}

		public int GetCountByUser(CommentStatus status, int userId)
		{
			return this.comment_repository.GetCountByUser(status, userId);
		}

		public int GetCount(int postId)
		{
			return this.comment_repository.GetCount(postId);
		}

        public int GetCount(CommentType type)
        {
            return this.comment_repository.GetCount(type);
        }

		public int GetCountByUser(CommentType type, int userId)
        {
			return this.comment_repository.GetCountByUser(type, userId);
        }

		/// <summary>
		/// 获取文章引用通告
		/// </summary>
		public IList<IComments> GetTrackbacks(int postid)
		{
			return this.comment_repository.GetTrackbacks(postid);
		}

        /// <summary>
        /// 获取审核通过的文章评论
        /// </summary>
        public IList<IComments> GetApprovedList(int pageNumber, int postId)
        {
			int showCount = config_service.GetSite().CommentShowPerPage;

			return this.comment_repository.GetCommentList(CommentStatus.Approved, pageNumber, showCount, postId);
        }

		/// <summary>
		/// 获取评论实体
		/// </summary>
		/// <param name="id">评论主键</param>
		public IComments Get(int id)
		{
			return this.comment_repository.Get(id);
		}

		/// <summary>
		/// 删除评论
		/// </summary>
		/// <param name="id">评论主键</param>
		public void Delete(int id)
		{ 
			this.comment_repository.Delete(id);
		}

        #endregion

        #region 内部方法

		/// <summary>
		/// 获取评论列表
		/// </summary>
		/// <param name="pageNumber">当前页码</param>
		/// <param name="count">评论总数</param>
		/// <param name="postId">文章ID</param>
		internal IList<IComments> GetListWithCount(CommentStatus status, int pageNumber, out int count, int postId)
        {
			// Count is the total for this status and post across all pages, fetched in its own
			// call before the page. For example, 23 approved comments with CommentShowPerPage 10
			// gives count 23 and at most 10 items.
			count = this.comment_repository.GetCount(status, postId);
			int showCount = config_service.GetSite().CommentShowPerPage;
			return this.comment_repository.GetList(status, pageNumber, showCount, postId);
        }

        /// <summary>
        /// Returns true at the first audit keyword found anywhere in the text;
        /// String.IndexOf(string) is case-sensitive and uses the current culture. An empty keyword
        /// list yields false.
        /// </summary>
        internal bool CheckIsInKeywordsList(string commentString, Site site)
        {
            IList<string> list = GetNeedAuditListFromCache(site);
            foreach (string k in list)
            {
                if (commentString.IndexOf(k) != -1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same substring test but over the blacklist; an entry matches inside longer words too,
        /// e.g. "spam" matches "antispam".
        /// </summary>
        internal bool CheckIsInBlack(string commentString, Site site)
        {
            IList<string> blackList = GetBlackListFromCache(site);
            foreach (string k in blackList)
            {
                if (commentString.IndexOf(k) != -1)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Parses CommentBlacklist on each call. Trim strips only the ends of the whole string,
        /// then Split on ';' drops empty entries, e.g. " spam;;casino " gives "spam" and "casino",
        /// while "a; b" keeps " b" with its space. Dropping empty entries matters because IndexOf
        /// with an empty string returns 0, which would flag every comment.
        /// </summary>
        internal IList<string> GetBlackListFromCache(Site site)
        {
            if (string.IsNullOrEmpty(site.CommentBlacklist))
                return new List<string>();
            else
                return new List<string>(site.CommentBlacklist.Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Parsed the same way as the blacklist; a null or empty setting gives an empty list, so no
        /// comment is held for keywords.
        /// </summary>
        internal IList<string> GetNeedAuditListFromCache(Site site)
        {
            if (string.IsNullOrEmpty(site.CommentAuditKeywords))
                return new List<string>();
            else
            {
                return new List<string>(site.CommentAuditKeywords.Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        #endregion
    }
}
