using System;
using System.Collections.Generic;
using System.Linq;
using MySoft.Data;
using Elvelix.Interface.Model;
using Elvelix.Interface.Repositories;
using Elvelix.Repository.Model;

namespace Elvelix.Repository
{
	/// <summary>
	/// 文章数据访问层
	/// </summary>
	public class PostRepository : IPostRepository
	{
		/// <summary>
		/// 初始化连接
		/// </summary>
		/// <param name="repository"></param>
		public PostRepository(SessionRepository repository)
		{
			// The comment repository is built on the same SessionRepository, so both repositories
			// work through one session source.
			this.repository = repository;
			this.comment_repository = new CommentRepository(repository);
		}

		#region IPostRepository 成员

		/// <summary>
		/// 取得所有文章信息
		/// </summary>
		/// <returns></returns>
		public IList<IPosts> GetList()
		{
			// This returns every type and status that is not deleted, newest post time first, with
			// no paging.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.ToList();

			// The entities are converted to PostsModel and returned through the IPosts interface.
			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="status"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostStatus status, int pageNumber, int pageSize)
		{
			// pageNumber is passed straight to ToList, which is the same call the top-n overloads
			// make with 1 for the first page.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostType type, PostStatus status, int pageNumber, int pageSize)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostType type, int pageNumber, int pageSize)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostType type, PostStatus status)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="top"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostType type, PostStatus status, int top)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetTop(top)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="status"></param>
		/// <param name="top"></param>
		/// <returns></returns>
		public IList<IPosts> GetList(PostStatus status, int top)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetTop(top)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostAuthor == userId && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="top"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostType type, PostStatus status, int top, int userId)
		{
			// The first page of size top is the same as the top n rows, so top is passed as the
			// page size and page 1 is read.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.PostAuthor == userId && Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(top)
				.ToList(1);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostType type, PostStatus status, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.PostAuthor == userId && Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostType type, PostStatus status, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.PostAuthor == userId && Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostType type, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostAuthor == userId && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="status"></param>
		/// <param name="top"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostStatus status, int top, int userId)
		{
			// The first page of size top stands in for the top n rows, as in the overload above.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.PostAuthor == userId && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(top)
				.ToList(1);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="status"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByUser(PostStatus status, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == status && Posts._.PostAuthor == userId && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByHot(PostType type, PostStatus status, int pageNumber, int pageSize)
		{
			// Rows are ordered by Hits, highest first, so paging walks from the most-viewed posts
			// down.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.Hits.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 根据参数返回文章列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="status"></param>
		/// <param name="top"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByHot(PostType type, PostStatus status, int top)
		{
			// Rows are ranked by Hits descending instead of time. The first page of size top gives
			// the top most-viewed posts.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false)
				.OrderBy(Posts._.Hits.Desc)
				.GetPage(top)
				.ToList(1);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得类别下的文章列表
		/// </summary>
		/// <param name="classifyId"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int pageSize)
		{
			// Because the WHERE tests Term_Classify_ID, only posts that have a relationship row
			// for this category are returned. Only published, non-deleted posts are included,
			// whatever the post type.
			var query = repository.GetSession().From<Posts>()
				.LeftJoin<Term_Relationship>(Posts._.ID == Term_Relationship._.ObjectID)
				.Where(Term_Relationship._.Term_Classify_ID == classifyId && Posts._.PostStatus == PostStatus.Publish && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage<Posts>(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得类别下的文章列表
		/// </summary>
		/// <param name="classifyId"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByClassify(int classifyId, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.LeftJoin<Term_Relationship>(Posts._.ID == Term_Relationship._.ObjectID)
				.Where(Term_Relationship._.Term_Classify_ID == classifyId && Posts._.PostStatus == PostStatus.Publish && Posts._.IsDeleted == false && Posts._.PostAuthor == userId)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage<Posts>(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得文章搜索列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="key"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int pageSize)
		{
			// The key is wrapped in % on both sides, so it matches anywhere in the title. An empty
			// key matches every title. A % or _ inside the key also acts as a LIKE wildcard.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostTitle.Like("%" + key + "%") && Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得文章搜索列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="key"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListBySearch(PostType type, string key, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostTitle.Like("%" + key + "%") && Posts._.PostType == type && Posts._.IsDeleted == false && Posts._.PostAuthor == userId)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 返回最近的文章
		/// </summary>
		/// <param name="type"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public IList<IPosts> GetListOfRecent(PostType type, int count)
		{
			// Only published posts are included, capped at count and newest first.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.PostStatus == PostStatus.Publish && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetTop(count)
				.ToList();

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 返回文章
		/// </summary>
		/// <param name="type"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="pageSize"></param>
		/// <param name="pageNumber"></param>
		/// <returns></returns>
		public IList<IPosts> GetListByPostTime(PostType type, DateTime startDate, DateTime endDate, int pageSize, int pageNumber)
		{
			// Both bounds are inclusive. A post whose time equals endDate exactly is included, so
			// a month range ending at 2013-05-31 00:00 leaves out later posts on that day. Only
			// published posts count.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostTimeGMT >= startDate && Posts._.PostTimeGMT <= endDate && Posts._.PostStatus == PostStatus.Publish && Posts._.PostType == type && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 按年月汇总日志
		/// </summary>
		/// <returns></returns>
		public IList<DateTime> GetListGroupByDate()
		{
			// Only published posts that are not deleted add months, newest first, as the archive
			// lists them.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostStatus == PostStatus.Publish && Posts._.PostType == PostType.Post && Posts._.IsDeleted == false)
				.OrderBy(Posts._.PostTimeGMT.Desc)
				.ToList();
			var list = new List<DateTime>();

			foreach (var post in query)
			{
				// Each post time is reduced to the first day of its month, so 2013-05-17 14:30 and
				// 2013-05-02 09:00 both become 2013-05-01 and count as one month.
				var date = new DateTime(post.PostTimeGMT.Year, post.PostTimeGMT.Month, 1);
				// List.Contains is a linear scan, so months are de-duplicated in the order rows
				// arrive, newest first. An empty table gives an empty list.
				if (!list.Contains(date))
				{
					list.Add(date);
				}
			}

			return list;
		}

		/// <summary>
		/// 返回已删除文章的列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int pageSize)
		{
			// Deleted posts are ordered by ModifiedTime rather than post time, so the most
			// recently changed ones come first.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.IsDeleted == true)
				.OrderBy(Posts._.ModifiedTime.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		/// <summary>
		/// 返回已删除文章的列表
		/// </summary>
		/// <param name="type"></param>
		/// <param name="pageNumber"></param>
		/// <param name="pageSize"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public IList<IPosts> GetListOfDeleted(PostType type, int pageNumber, int pageSize, int userId)
		{
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.IsDeleted == true && Posts._.PostAuthor == userId)
				.OrderBy(Posts._.ModifiedTime.Desc)
				.GetPage(pageSize)
				.ToList(pageNumber);

			return query.ConvertTo<PostsModel, IPosts>();
		}

		#endregion

		#region IPostRepository 成员

		/// <summary>
		/// 取得文章信息一条记录。
		/// </summary>
		/// <returns></returns>
		public IPosts Get(int postid)
		{
			// Unlike the lookup by short name, this lookup by ID does not filter IsDeleted, so a
			// soft-deleted post can still be loaded by its ID.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.ID == postid)
				.ToSingle();

			return query.ToIEntity<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得文章信息一条记录。
		/// </summary>
		/// <returns></returns>
		public IPosts Get(string shortName)
		{
			// Deleted posts are excluded here, so a short name held by a deleted post returns the
			// same result as a name that does not exist.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.PostShortName == shortName && Posts._.IsDeleted == false)
				.ToSingle();

			return query.ToIEntity<PostsModel, IPosts>();
		}

		/// <summary>
		/// 得到数量
		/// </summary>
		/// <returns></returns>
		public int GetCount(PostType type)
		{
			// This counts all statuses of the type and only leaves out deleted posts. It does not
			// match the status-filtered lists, so use the overload with status when paging those.
			return repository.GetSession().Count<Posts>(Posts._.PostType == type && Posts._.IsDeleted == false);
		}

		/// <summary>
		/// 得到数量
		/// </summary>
		/// <returns></returns>
		public int GetCount(PostType type, int userId)
		{
			return repository.GetSession().Count<Posts>(Posts._.PostType == type && Posts._.IsDeleted == false && Posts._.PostAuthor == userId);
		}

		/// <summary>
		/// 文章数量
		/// </summary>
		/// <param name="classifyId"></param>
		/// <returns></returns>
		public int GetCountByClassify(int classifyId)
		{
			// This uses the same join and filter as GetListByClassify, so the count lines up with
			// its pages.
			return repository.GetSession().From<Posts>()
				.LeftJoin<Term_Relationship>(Posts._.ID == Term_Relationship._.ObjectID)
				.Where(Term_Relationship._.Term_Classify_ID == classifyId && Posts._.PostStatus == PostStatus.Publish && Posts._.IsDeleted == false)
				.Count();
		}

		/// <summary>
		/// 文章数量
		/// </summary>
		/// <param name="classifyId"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public int GetCountByClassify(int classifyId, int userId)
		{
			return repository.GetSession().From<Posts>()
				.LeftJoin<Term_Relationship>(Posts._.ID == Term_Relationship._.ObjectID)
				.Where(Term_Relationship._.Term_Classify_ID == classifyId && Posts._.PostStatus == PostStatus.Publish && Posts._.IsDeleted == false && Posts._.PostAuthor == userId)
				.Count();
		}

		/// <summary>
		/// 文章数量
		/// </summary>
		/// <param name="type"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public int GetCountBySearch(PostType type, string key)
		{
			// This uses the same filter as the search list without the user, so the count and the
			// list agree for paging.
			return repository.GetSession().From<Posts>()
				.Where(Posts._.PostTitle.Like("%" + key + "%") && Posts._.PostType == type && Posts._.IsDeleted == false)
				.Count();
		}

		/// <summary>
		/// 文章数量
		/// </summary>
		/// <param name="type"></param>
		/// <param name="key"></param>
		/// <param name="userId"></param>
		/// <returns></returns>
		public int GetCountBySearch(PostType type, string key, int userId)
		{
			return repository.GetSession().From<Posts>()
				.Where(Posts._.PostTitle.Like("%" + key + "%") && Posts._.PostType == type && Posts._.IsDeleted == false && Posts._.PostAuthor == userId)
				.Count();
		}

		/// <summary>
		/// 返回已删除文章的数量
		/// </summary>
		/// <returns></returns>
		public int GetCountOfDeleted(PostType type)
		{
			// Only IsDeleted is checked here; status is ignored. This matches GetListOfDeleted.
			return repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.IsDeleted == true)
				.Count();
		}

		/// <summary>
		/// 返回已删除文章的数量
		/// </summary>
		/// <returns></returns>
		public int GetCountOfDeletedByUser(PostType type, int userId)
		{
			return repository.GetSession().From<Posts>()
				.Where(Posts._.PostType == type && Posts._.IsDeleted == true && Posts._.PostAuthor == userId)
				.Count();
		}

		/// <summary>
		/// 得到数量
		/// </summary>
		/// <param name="type">文章类型</param>
		/// <returns></returns>
		public int GetCount(PostType type, PostStatus status)
		{
			return repository.GetSession().Count<Posts>(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false);
		}

		/// <summary>
		/// 得到数量
		/// </summary>
		/// <param name="type">文章类型</param>
		/// <returns></returns>
		public int GetCount(PostType type, PostStatus status, int userId)
		{
			return repository.GetSession().Count<Posts>(Posts._.PostType == type && Posts._.PostStatus == status && Posts._.IsDeleted == false && Posts._.PostAuthor == userId);
		}

		/// <summary>
		/// 返回文章数量
		/// </summary>
		/// <param name="type"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public int GetCountByPostTime(PostType type, DateTime startDate, DateTime endDate)
		{
			// This uses the same inclusive range and filter as GetListByPostTime, so the two stay
			// in step for paging.
			return repository.GetSession().Count<Posts>(Posts._.PostTimeGMT >= startDate && Posts._.PostTimeGMT <= endDate && Posts._.PostStatus == PostStatus.Publish && Posts._.PostType == type && Posts._.IsDeleted == false);
		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="post"></param>
		/// <param name="isUpdate"></param>
		public void Save(IPosts post, bool isUpdate)
		{
			var m_post = post.ToEntity<Posts>();

			// On update the two post time columns are attached; on insert they are detached. The
			// choice rests only on isUpdate, so callers must pass the right flag for a new or an
			// existing post.
			if (isUpdate) m_post.Attach(Posts._.PostTime, Posts._.PostTimeGMT);
			else m_post.Detach(Posts._.PostTime, Posts._.PostTimeGMT);

			// One Save call serves both insert and update; what it does is decided by the entity
			// state set above.
			repository.GetSession().Save(m_post);
		}

		/// <summary>
		/// 删除文章
		/// </summary>
		/// <param name="id"></param>
		public void Delete(int id)
		{
			// Unlike DeleteByAuthor, this removes the row outright. The post will not appear in
			// the deleted lists afterwards.
			repository.GetSession().Delete<Posts>(Posts._.ID == id);
		}

		/// <summary>
		/// 将作者的文章标记为已删除
		/// </summary>
		/// <param name="userId"></param>
		public void DeleteByAuthor(int userId)
		{
			// This is a soft delete. It sets IsDeleted on every post by the author, whatever its
			// type or status. The rows stay in the table and then appear in GetListOfDeleted and
			// GetCountOfDeleted.
			repository.GetSession().Update<Posts>(Posts._.IsDeleted, true, Posts._.PostAuthor == userId);
		}

		/// <summary>
		/// 得到上一篇文章信息
		/// </summary>
		/// <param name="postId"></param>
		/// <returns></returns>
		public IPosts GetPrevPost(int postId)
		{
			// "Previous" means the nearest lower ID, not the nearest earlier post time. Only
			// published, non-deleted posts of type Post qualify, so pages and drafts are skipped.
			// Ordering by ID descending makes ToSingle take the closest one, for example ID 9 when
			// IDs 3, 7 and 9 lie below 10.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.ID < postId && Posts._.PostStatus == PostStatus.Publish && Posts._.PostType == PostType.Post && Posts._.IsDeleted == false)
				.OrderBy(Posts._.ID.Desc)
				.ToSingle();

			return query.ToIEntity<PostsModel, IPosts>();
		}

		/// <summary>
		/// 取得下一篇文章信息
		/// </summary>
		/// <param name="postId"></param>
		/// <returns></returns>
		public IPosts GetNextPost(int postId)
		{
			// This mirrors GetPrevPost. The nearest higher ID wins because of the ascending order,
			// for example ID 12 for 10 when IDs 12 and 15 exist.
			var query = repository.GetSession().From<Posts>()
				.Where(Posts._.ID > postId && Posts._.PostStatus == PostStatus.Publish && Posts._.PostType == PostType.Post && Posts._.IsDeleted == false)
				.OrderBy(Posts._.ID.Asc)
				.ToSingle();

			return query.ToIEntity<PostsModel, IPosts>();
		}
		#endregion

		/// <summary>
		/// 成员声明
		/// </summary>
		private SessionRepository repository;
		private CommentRepository comment_repository;
	}
}
