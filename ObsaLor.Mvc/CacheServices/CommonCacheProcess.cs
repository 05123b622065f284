/*
 * Provides read-through caching for sidebar and listing data. Each getter looks up a fixed key in
 * the CommonCache singleton. Only when that lookup yields null does it load the data from the
 * matching SF service and store it. Entries expire after the site's CacheExpire minutes, as set up
 * in CommonCache, or earlier through ResetCategoryListByPost or SetExpire. All instances share one
 * cache, so the list cached by one caller is the same object handed to every later caller until it
 * expires.
 */
using System;
using System.Collections.Generic;
using Elvelix.Interface.Model;
using Elvelix;

namespace ObsaLor.Mvc.CacheServices
{
    /// <summary>
    /// 公共缓存操作类
    /// </summary>
    public class CommonCacheProcess
    {
        /// <summary>
        /// 获取 最新的文章 为结果
        /// </summary>
        /// <param name="count">获取的数量</param>
        /// <returns>最新的文章</returns>
        public IList<IPosts> GetPostListOfRecent(int count)
        {
            // The key does not include count, so the first call after a miss fixes the list size.
            // If that call loads 10 posts, a later call asking for 5 still gets those 10 until the
            // entry expires. A null result from the service is not cached, so the next call loads
            // again.
            var posts = CommonCache.Instance.Get<IList<IPosts>>("GetPostListOfRecent");
            if (posts == null)
            {
                posts = SF.PostService.GetListTop(PostType.Post, PostStatus.Publish, count);
                CommonCache.Instance.Set("GetPostListOfRecent", posts);
            }
            return posts;
        }

        /// <summary>
        /// 获取“页面”列表记录
        /// </summary>
        /// <returns>页面列表</returns>
        public IList<IPosts> GetPageList()
        {
            var postPages = CommonCache.Instance.Get<IList<IPosts>>("GetPageList");
            if (postPages == null)
            {
                postPages = SF.PostService.GetList(PostType.Page,PostStatus.Publish);
                CommonCache.Instance.Set("GetPageList", postPages);
            }
            return postPages;
        }

        /// <summary>
        /// 热门文章
        /// </summary>
        public IList<IPosts> GetPostListOfHot(int top)
        {
            // As with recent posts, top is not part of the key. Only the top value of the call
            // that filled the cache counts.
            var postOfHot = CommonCache.Instance.Get<IList<IPosts>>("GetPostListOfHot");
            if (postOfHot == null)
            {
                postOfHot = SF.PostService.GetListTopByHot(PostType.Post, PostStatus.Publish, top);
                CommonCache.Instance.Set("GetPostListOfHot", postOfHot);
            }
            return postOfHot;
        }

        /// <summary>
        /// 获取“文章归档”的列表
        /// </summary>
        /// <returns>文章归档列表</returns>
        public IList<DateTime> GetPostDateList()
        {
            var listByDate = CommonCache.Instance.Get<IList<DateTime>>("GetPostDateList");
            if (listByDate == null)
            {
                listByDate = SF.PostService.GetListGroupByDate();
                CommonCache.Instance.Set("GetPostDateList", listByDate);
            }
            return listByDate;
        }

        /// <summary>
        /// 文章类型
        /// </summary>
        public IList<IView_TermClassifyStat> CategoryListByPost()
        {
            var termCategoryList = CommonCache.Instance.Get<IList<IView_TermClassifyStat>>("CategoryListByPost");
            if (termCategoryList == null)
            {
                termCategoryList = SF.TermService.GetCategoryStatList();
                CommonCache.Instance.Set("CategoryListByPost", termCategoryList);
            }
            return termCategoryList;
        }

        /// <summary>
        /// 重置 文章类目 缓存
        /// </summary>
        public static void ResetCategoryListByPost()
        {
            // The method is static, so code that changes categories can drop this one entry
            // without an instance. The next CategoryListByPost call then reloads the statistics.
            CommonCache.Instance.Remove("CategoryListByPost");
        }



        /// <summary>
        /// 获取首页标签云
        /// </summary>
        /// <returns>首页标签云的列表</returns>
        public IList<TagCloud> GetTagClouds()
        {
            var tagCloud = CommonCache.Instance.Get<IList<TagCloud>>("GetTagClouds");
            if (tagCloud == null)
            {
                tagCloud = SF.TermService.GetTagCloud();
                CommonCache.Instance.Set("GetTagClouds", tagCloud);
            }
            return tagCloud;
        }

        /// <summary>
        /// 获取审核通过的最新的前几条评论
        /// </summary>
        /// <param name="top">前几条</param>
        /// <returns>审核通过的最新的前几条评论</returns>
        public IList<IComments> GetTopApprovedList(int top)
        {
            // The top argument is likewise ignored while a cached list exists.
            var listTop = CommonCache.Instance.Get<IList<IComments>>("GetTopApprovedList");
            if (listTop == null)
            {
                listTop = SF.CommentService.GetApprovedListTop(top);
                CommonCache.Instance.Set("GetTopApprovedList", listTop);
            }
            return listTop;
        }

        /// <summary>
        /// 获取所有的有效链接列表
        /// </summary>
        /// <returns>所有的有效链接列表</returns>
        public IList<LinkInfo> GetAllLinks()
        {
            var linkList = CommonCache.Instance.Get<IList<LinkInfo>>("GetAllLinks");
            if (linkList == null)
            {
                linkList = SF.LinkService.GetList();
                CommonCache.Instance.Set("GetAllLinks", linkList);
            }
            return linkList;
        }

        /// <summary>
        /// 清空系统内的缓存
        /// </summary>
        /// <remarks>清空后，下次加载时将重新读取一次数据</remarks>
        public void SetExpire()
        {
            // Removes every key in the shared CommonCache, not only the keys named in this class.
            // Each getter then reloads its data on its next call.
            CommonCache.Instance.Clear();
        }
    }
}
